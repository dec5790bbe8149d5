/*
 * Carries the inputs of an eligibility check: patient ids as a string, as a list and as a single
 * id, plus the user, an optional check id, a message and the patient's payers.
 */
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Billing.Shared.DTOs
{
    public class EligibilityParamsDTO
    {
        /// <summary>
        /// Every property except PatientPayers is set here, so PatientPayers stays null until it is
        /// assigned after construction.
        /// </summary>
        public EligibilityParamsDTO(string patientIdsStr,
            List<int> patientIds,
            int patientId, 
            int userId, 
            int? eligibilityCheckId, 
            string message
            )
        {
            PatientIdsStr = patientIdsStr;
            PatientIds = patientIds;
            PatientId = patientId;
            UserId = userId;
            EligibilityCheckId = eligibilityCheckId;
            Message = message;
        }

        public string PatientIdsStr { get; set; }
        public List<int> PatientIds { get; set; }
        public int PatientId { get; set; }
        public int UserId { get; set; }
        public int? EligibilityCheckId { get; set; }
        public string Message { get; set; }
        public List<PatientPayerItem> PatientPayers { get; set; }
    }
}
