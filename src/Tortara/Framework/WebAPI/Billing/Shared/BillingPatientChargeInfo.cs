/*
 * Describes the charge setup for one patient: payer, billable service header, detail and service
 * with their names, patient and payer rates, charge schedule settings, an override flag and a
 * validation level.
 */
namespace Tortara.Framework.WebAPI.Billing.Shared
{
    public class BillingPatientChargeInfo
    {
        public int PatientId { get; set; }

        public int PayerId { get; set; }

        public string PayerName { get; set; }

        public int BillableServiceHdrId { get; set; }

        public string BillableServiceHdrDescription { get; set; }

        public int BillableServiceDtlId { get; set; }

        public string BillableServiceDtlDescription { get; set; }

        public int BillableServiceId { get; set; }

        public string BillableServiceName { get; set; }

        public decimal PatientRate { get; set; }

        public decimal PayerRate { get; set; }

        public int ChargeOptionId { get; set; }

        public int DaysOfWeekId { get; set; }

        public int MonthlyChargeDay { get; set; }

        public bool IsOverride { get; set; }

        public int ValidationLevelId { get; set; }


        /// <summary>
        /// Strings start empty rather than null and numbers start at zero. IsOverride starts true,
        /// so a new instance counts as an override until a caller clears it.
        /// </summary>
        public BillingPatientChargeInfo()
        {
            PatientId = 0;
            PayerId = 0;
            PayerName = "";
            BillableServiceHdrId = 0;
            BillableServiceHdrDescription = "";
            BillableServiceDtlId = 0;
            BillableServiceDtlDescription = "";
            BillableServiceId = 0;
            BillableServiceName = "";
            PatientRate = 0m;
            PayerRate = 0m;
            ChargeOptionId = 0;
            DaysOfWeekId = 0;
            MonthlyChargeDay = 0;
            IsOverride = true;
            ValidationLevelId = 0;
        }

    }
}
