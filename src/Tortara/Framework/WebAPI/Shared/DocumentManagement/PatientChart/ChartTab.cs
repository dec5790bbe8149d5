/*
 * Holds a chart tab's integer id and its name as plain settable properties, with no behavior.
 */
namespace Tortara.Framework.WebAPI.Shared.DocumentManagement.PatientChart
{
    /// <summary>
    /// Summary description for ChartTab.
    /// </summary>
    public class ChartTab
    {

        public ChartTab()
        {
        }

        #region Properties

        public int TabID { get; set; }

        public string TabName { get; set; }

        #endregion
    }
}
