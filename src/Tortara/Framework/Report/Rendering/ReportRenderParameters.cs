/*
 * Carries the settings for rendering one report, filled in by the caller. GetURLForReport reads
 * AssemblyName, which is placed right after the server address. It also reads ReportParameters,
 * whose entries become query pairs ordered by ParamSequenceNumber.
 */
using Tortara.Framework.WebAPI.Shared;
using System.Collections.Generic;

namespace Tortara.Framework.Report.Rendering
{
    public class ReportRenderParameters
    {
        public int ReportID { get; set; }
        public int ReportTypeID { get; set; }
        public string ReportTitle { get; set; }
        public string AssemblyName { get; set; }
        public List<ReportParameterInfo> ReportParameters { get; set; }
        public ReportMargins Margins { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
        public bool IsLandscape { get; set; }
        public ReportRenderingExtensions RenderingFormat { get; set; }
        public ReportRenderImageOutputFormats ImageRenderOutputFormat { get; set; }
        public RemoteCorprorateReportRunParameters remoteCorpReportParams { get; set; }
        public bool interactive { get; set; }
        public bool signable { get; set; }
    }
}
