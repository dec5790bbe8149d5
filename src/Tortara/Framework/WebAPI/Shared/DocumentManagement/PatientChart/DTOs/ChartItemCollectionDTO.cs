/*
 * Carries a chart section, a patient id and a date range for a request; the dates stay strings and
 * are not parsed here.
 */
namespace Tortara.Framework.WebAPI.Shared.DocumentManagement.PatientChart.DTOs
{
    public class ChartItemCollectionDTO
    {
        public ChartItemCollectionDTO() { }

        public ChartSection chartSection { get; set; }
        public int patientID { get; set; }
        public string fromDate { get; set; }
        public string toDate { get; set; }
    }
}
