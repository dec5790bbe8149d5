/*
 * Describes an assessment template as a list of questions, each holding its possible responses.
 * The copy constructors here copy references rather than lists, so a copied template or question
 * shares its lists with the source.
 */
using System.Collections.Generic;


namespace Tortara.Framework.WebAPI.Shared.Classes.COWS
{
    public class COWSAssessmentTemplate
    {
        public List<COWSQuestion> Questions { get; set; }
        
        public COWSAssessmentTemplate() { }

        public COWSAssessmentTemplate(COWSAssessmentTemplate template)
        {
            this.Questions = template.Questions;
        }
    }

    public class COWSQuestion
    {
        public int Id { get; set; }
        public string Question { get; set; }
        public string Direction { get; set; }
        public List<COWSResponse> Responses { get; set; }

        public COWSQuestion() { }

        /// <summary>
        /// Id is not copied, so the new question has Id 0 until it is set.
        /// </summary>
        public COWSQuestion(COWSQuestion question)
        {
            this.Question = question.Question;
            this.Direction = question.Direction;
            this.Responses = question.Responses;
        }
    }

    public class COWSResponse
    {
        public int Id { get; set; }
        public int QuestionId { get; set; }
        public string Description { get; set; }
        public int ResponseScore { get; set; }

        private string _fullResponse = "";
        /// <summary>
        /// The getter always rebuilds the text from ResponseScore and Description. A value given to
        /// the setter is replaced on the next read.
        /// </summary>
        public string FullResponse
        {
            get
            {
                return BuildFullResponse();
            }
            set
            {
                _fullResponse = value;
            }
        }

        public COWSResponse() { }

        /// <summary>
        /// Id is not copied, so the copy has Id 0.
        /// </summary>
        public COWSResponse(COWSResponse response)
        {
            this.QuestionId = response.QuestionId;
            this.Description = response.Description;
            this.ResponseScore = response.ResponseScore;
        }

        /// <summary>
        /// Stores and returns the score, a dash and the description; a score of 2 with description
        /// "mild" gives "2 - mild".
        /// </summary>
        public string BuildFullResponse()
        {
            this._fullResponse = this.ResponseScore.ToString() + " - " + this.Description;
            return this._fullResponse;
        }
    }
}
