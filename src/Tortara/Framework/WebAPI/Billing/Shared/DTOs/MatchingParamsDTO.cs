/*
 * Eleven bool switches, each false unless set: UserSpecifiedParams plus one switch per matching
 * field, running from the claim and service line ids through name parts and dates to the procedure
 * code and modifier.
 */
namespace Tortara.Framework.WebAPI.Billing.Shared.DTOs
{
    public class MatchingParamsDTO
    {
        public bool UserSpecifiedParams { get; set; }
        public bool ClaimId { get; set; }
        public bool ServiceLineNaturalId { get; set; }
        public bool SubscriberIdCode { get; set; }
        public bool PatientLastName { get; set; }
        public bool PatientFirstName { get; set; }
        public bool PatientMiddleName { get; set; }
        public bool FromDate { get; set; }
        public bool ToDate { get; set; }
        public bool ProcedureCode { get; set; }
        public bool Modifier { get; set; }
    }
}
