/*
 * Carries one chart item together with a user id, with no behavior.
 */
namespace Tortara.Framework.WebAPI.Shared.DocumentManagement.PatientChart.DTOs
{
    public class ConvertChartItemDataTransferObject
    {
        public ConvertChartItemDataTransferObject() { }

        public ChartItem chartItem { get; set; }
        public int userID { get; set; }
    }
}
