/*
 * Carries the fields for one pump dispense log update: patient, dose and take-on dates, dose
 * number and amount, status and site.
 */
namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing.BatchPumpDispense
{
    public class UpdatePumpDispenseLogDTO
    {
        /// <summary>
        /// Dates, dose number and amount arrive as strings and are stored unparsed, so whoever
        /// builds this object decides their format.
        /// </summary>
        public UpdatePumpDispenseLogDTO(int patientId, string doseDate, string takeOnDate, string doseNumber, string doseAmount, string status, int siteId)
        {
            this.PatientId = patientId;
            this.DoseDate = doseDate;
            this.TakeOnDate = takeOnDate;
            this.DoseNumber = doseNumber;
            this.DoseAmount = doseAmount;
            this.Status = status;
            this.SiteId = siteId;
        }

        public int PatientId { get; set; }
        public string DoseDate { get; set; }
        public string TakeOnDate { get; set; }
        public string DoseNumber { get; set; }
        public string DoseAmount { get; set; }
        public string Status { get; set; }
        public int SiteId { get; set; }
    }
}
