/*
 * Records one answered question as a question id, a chosen response id and its score. The copy
 * constructor copies every field except Id, which stays 0.
 */
namespace Tortara.Framework.WebAPI.Shared.Classes.COWS
{
    public class COWSResponseItem
    {
        public int Id { get; set; }
        public int QuestionId { get; set; }
        public int ResponseId { get; set; }
        public int Score { get; set; }

        public COWSResponseItem() { }

        public COWSResponseItem(COWSResponseItem item)
        {
            this.QuestionId = item.QuestionId;
            this.ResponseId = item.ResponseId;
            this.Score = item.Score;
        }



    }
}
