/*
 * Carries a report's description and run settings as a property bag: identifiers, title and
 * description, procedure and sort defaults, signing and patient details, flags for remote and
 * local running, and its parameter list. Every member is an auto-property with no logic. Reference
 * members such as reportParameters and remoteCorpReportParams stay null until a caller assigns
 * them.
 */
using Tortara.Framework.Report.Rendering;
using Tortara.Framework.WebAPI.Shared;
using System.Collections.Generic;

namespace Tortara.Framework.Report
{
    public class ReportInfo
    {
        public int reportId { get; set; }
        public int reportType { get; set; }
        public string reportTitle { get; set; }
        public string reportDescription { get; set; }
        public string reportAssemblyName { get; set; }
        public string procName { get; set; }
        public string defaultSortByValue { get; set; }
        public int defaultOrder { get; set; }
        public int signatureCount { get; set; }
        public int typeId { get; set; }
        public int itemStatus { get; set; }
        public bool interactive { get; set; }
        public bool signable { get; set; }
        public bool patientReport { get; set; }
        public int documentSubtypeId { get; set; }
        public string documentSubtypeDescription { get; set; }
        public int patientId { get; set; }
        public string patientDisplayId { get; set; }
        public bool remoteReport { get; set; }
        public RemoteCorprorateReportRunParameters remoteCorpReportParams { get; set; }
        public List<ReportParameterInfo> reportParameters { get; set; }
        public bool localReport { get; set; }
    }
}
