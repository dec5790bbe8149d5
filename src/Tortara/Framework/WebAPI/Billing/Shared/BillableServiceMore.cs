/*
 * Holds further settings for a billable service journal entry: a units cap per period, charge date
 * preference, expected amount, drug code export choice, ordering provider, GL accounts, CLIA
 * number, rate code and the UseMinutesOn837 flag.
 */
namespace Tortara.Framework.WebAPI.Billing.Shared
{
    public class BillableServiceMore
    {
        public int JournalId { get; set; }

        public int NaturalId { get; set; }

        public int BillableServiceJournalId { get; set; }

        public float MaxUnitsPerPeriod { get; set; }

        /// <summary>
        /// The charge date preference and the drug code export setting each come as an id, a code
        /// and a description.
        /// </summary>
        public int ChargeDatePreferenceId { get; set; }

        public string ChargeDatePreference { get; set; }

        public string ChargeDatePreferenceDesc { get; set; }

        public float ExpectedAmount { get; set; }

        public int ExportDrugCodeDataId { get; set; }

        public string ExportDrugCodeData { get; set; }

        public string ExportDrugCodeDataDesc { get; set; }

        public string ServiceDescription { get; set; }

        public int OrderingProviderNaturalId { get; set; }

        public string CreditGLAccountRevenue { get; set; }

        public string DebitGLAccountPayment { get; set; }

        public string CLIANumber { get; set; }

        public string RateCode { get; set; }

        public bool UseMinutesOn837 { get; set; }

    }
}
