/*
 * Holds the connection and reporting settings that GetRenderRequiredPreferences reads from
 * preferences. ReportServer becomes the start of the URL built by GetURLForReport, and
 * ReportWebServiceTimeout is the only numeric field; the rest stay as preference text.
 */
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Core.Shared.Preferences;

namespace Tortara.Framework.Report.Rendering
{
    public class ReportRenderingRequiredPreferences
    {
        public string DBUser { get; set; }
        public string DBPassword { get; set; }
        public int ReportWebServiceTimeout { get; set; }
        public string ReportPrintDPI { get; set; }
        public string ReportDomain { get; set; }
        public string ReportingPassword { get; set; }
        public string ReportingUser { get; set; }
        public string ReportServer { get; set; }
        public string ReportRoot { get; set; }
    }
}
