/*
 * Holds one patient assessment: dates, who modified it, reason, withdrawal severity, signing state
 * and the answered items in COWS. ScoreTotal is a stored value, while GetScoreTotal computes a sum
 * from the items, and nothing shown keeps the two in step.
 */
using System;
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Shared.Classes.COWS
{

    public class PatientCOWSAssessment
    {
        public int Id { get; set; }
        public DateTime COWSDate { get; set; }

        public DateTime ModifiedDate { get; set; }
        public int ModifiedById { get; set; }
        public string ModifiedByName { get; set; }
        public int ScoreTotal { get; set; }
        public int ReasonId { get; set; }
        public string ReasonDescription { get; set; }
        public int WithdrawalSeverityId { get; set; }
        public string WithdrawalSeverity {get;set; }
        public string WithrdawalSeverityHexValue {get;set; }
        public int PatientId { get; set; }
        public int Signed { get; set; }

        public List<COWSResponseItem> COWS {get;set;}

        public PatientCOWSAssessment() { }

        /// <summary>
        /// Copies every property except Id, which stays 0. The COWS list is shared with the source,
        /// not duplicated.
        /// </summary>
        public PatientCOWSAssessment(PatientCOWSAssessment assessment)
        {
            this.COWSDate = assessment.COWSDate;
            this.ModifiedDate = assessment.ModifiedDate;
            this.ModifiedById = assessment.ModifiedById;
            this.ModifiedByName = assessment.ModifiedByName;
            this.ScoreTotal = assessment.ScoreTotal;
            this.ReasonId = assessment.ReasonId;
            this.ReasonDescription = assessment.ReasonDescription;
            this.WithdrawalSeverityId = assessment.WithdrawalSeverityId;
            this.WithdrawalSeverity = assessment.WithdrawalSeverity;
            this.WithrdawalSeverityHexValue = assessment.WithrdawalSeverityHexValue;
            this.PatientId = assessment.PatientId;
            this.Signed = assessment.Signed;
            this.COWS = assessment.COWS;
        }

        /// <summary>
        /// Adds up the Score of each item; items scoring 1, 2 and 4 give 7, and an empty list gives
        /// 0. A null COWS list throws NullReferenceException.
        /// </summary>
        public int GetScoreTotal()
        {
            int scoreTotal = 0;

            foreach (COWSResponseItem item in COWS)
            {
                scoreTotal += item.Score;
            }

            return scoreTotal;
        }
    
    }
}
