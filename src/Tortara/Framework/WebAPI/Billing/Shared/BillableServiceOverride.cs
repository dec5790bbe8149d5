/*
 * Stores overrides of a billable service detail within one billing episode: charge option and
 * schedule day, patient and third-party rates, and a line note with its qualifier.
 */
namespace Tortara.Framework.WebAPI.Billing.Shared
{
    public class BillableServiceOverride
    {
        public int Id { get; set; }

        public int BillingEpisodeNaturalId { get; set; }

        public int BillableServiceDtlId { get; set; }

        public int ChargeOptionId { get; set; }

        public int MonthlyChargeDay { get; set; }

        public int DaysOfWeekId { get; set; }

        /// <summary>
        /// Rates here are float, while the charge types use decimal.
        /// </summary>
        public float PatientRate { get; set; }

        public float ThirdPartyRate { get; set; }

        public int LineNoteQualifierId { get; set; }

        public string LineNoteQualifierDescription { get; set; }

        public string LineNoteQualifierCode { get; set; }

        public string LineNote { get; set; }

    }
}
