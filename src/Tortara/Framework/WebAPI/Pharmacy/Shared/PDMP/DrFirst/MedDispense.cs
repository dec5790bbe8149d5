/*
 * Describes one dispensed medication: the drug, supply and dates, quantity, refills, and the
 * prescriber and pharmacy on record. Dates and daysSupply are strings, while totalRefills is an
 * int that stays 0 when not set.
 */
namespace Tortara.Framework.WebAPI.Pharmacy.Shared.PDMP.DrFirst
{
    public class MedDispense
    {
        public Drug drug { get; set; }
        public string daysSupply { get; set; }
        public string note { get; set; }
        public string substitutions { get; set; }
        public string writtenDate { get; set; }
        public string lastFillDate { get; set; }
        public Quantity quantity { get; set; }
        public int totalRefills { get; set; }
        public HistoricalPrescriber historicalPrescriber { get; set; }
        public HistoricalPharmacy historicalPharmacy { get; set; }
    }
}
