/*
 * Bundles render parameters with required rendering preferences; both stay null until assigned.
 */
using Tortara.Framework.Report.Rendering;
using Tortara.Framework.WebAPI.Shared;

namespace Tortara.Framework.Report
{
    public class ReportingDTO
    {
        public ReportRenderParameters ReportRenderParameters { get; set; }
        public ReportRenderingRequiredPreferences ReportRenderingRequiredPreferences { get; set; }
    }
}
