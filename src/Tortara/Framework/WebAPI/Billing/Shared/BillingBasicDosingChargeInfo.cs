/*
 * Summarizes dosing charges for one payer in two groups, per-dose and periodic. Each group has
 * patient and payer rates, a billable service id and an override flag. The periodic group also has
 * a charge option and day-of-week or day-of-month settings with a description.
 */
namespace Tortara.Framework.WebAPI.Billing.Shared
{
    public class BillingBasicDosingChargeInfo
    {
        public int PayerId { get; set; }

        public string PayerName { get; set; }

        public decimal PerDosePatientRate { get; set; }

        public decimal PerDosePayerRate { get; set; }

        public int PerDoseBsNid { get; set; }

        public bool PerDoseIsOverride { get; set; }

        public int PeriodicChargeOptionId { get; set; }

        public string PeriodicChargeOptionDesc { get; set; }

        public int PeriodicChargeDOWId { get; set; }

        public int PeriodicChargeDOM { get; set; }

        public string PeriodicChargeDayDesc { get; set; }

        public decimal PeriodicPatientRate { get; set; }

        public decimal PeriodicPayerRate { get; set; }

        public int PeriodicBSNid { get; set; }

        public bool PeriodicIsOverride { get; set; }

        /// <summary>
        /// Sets every field explicitly. Strings start empty rather than null, so callers can read
        /// PayerName and the description fields without null checks, and numbers and flags start at
        /// zero and false.
        /// </summary>
        public BillingBasicDosingChargeInfo()
        {
            PayerId = 0;
            PayerName = "";
            PerDosePatientRate = 0m;
            PerDosePayerRate = 0m;
            PerDoseBsNid = 0;
            PerDoseIsOverride = false;
            PeriodicChargeOptionId = 0;
            PeriodicChargeOptionDesc = "";
            PeriodicChargeDOWId = 0;
            PeriodicChargeDOM = 0;
            PeriodicChargeDayDesc = "";
            PeriodicPatientRate = 0m;
            PeriodicPayerRate = 0m;
            PeriodicBSNid = 0;
            PeriodicIsOverride = false;
        }

    }
}
