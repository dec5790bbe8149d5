/*
 * Narrows a patient selection for billing by receiver format, payer, patient, counselor, phase
 * type and clinic group, each with display text.
 */
namespace Tortara.Framework.WebAPI.Billing.Shared
{
    public class BillingPatientSelectFilter
    {
        public BillingPatientSelectFilter()
        {
        }

        /// <summary>
        /// Each id filter is nullable, so null leaves that criterion unset. PatientActive is a
        /// plain bool, so it always carries a value, false by default.
        /// </summary>
        public int? ReceiverFormatID { get; set; }

        public string ReceiverOrganizationName { get; set; }

        public int? PayerId { get; set; }

        public string PayerName { get; set; }

        public int? PatientId { get; set; }

        public string PatientDisplayId { get; set; }

        public string PatientLastName { get; set; }

        public string PatientFirstName { get; set; }

        public bool PatientActive { get; set; }

        public int? CounselorId { get; set; }

        public string CounselorLastName { get; set; }

        public string CounselorFirstName { get; set; }

        public int? PhaseTypeId { get; set; }

        public string PhaseTypeDescription { get; set; }

        public int? ClinicGroupId { get; set; }

        public string ClinicGroupName { get; set; }
    }
}
