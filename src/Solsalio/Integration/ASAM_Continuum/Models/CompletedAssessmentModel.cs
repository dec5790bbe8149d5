/*
 * Describes one completed assessment: Guid keys for the assessment and the patient, its completion
 * time, type and name, and int fields for report and score presence and for report document ids.
 */
using System;

namespace Solsalio.Integration.ASAM_Continuum.Models
{
    public class CompletedAssessmentModel
    {
        public Guid AssessmentKey { get; set; }
        public DateTime CompletedTimeStamp { get; set; }
        public Guid PatientKey { get; set; }
        public string PatientProviderId { get; set; }
        public string Type { get; set; }
        public string AssessmentName { get; set; }
        public int DetailReportPresent { get; set; }
        public int NarrativeReportPresent { get; set; }
        public int ReportDetailDocId { get; set; }
        public int ReportNarrativeDocId { get; set; }
        public int AssessmentDataPresent { get; set; }
        public int ScoreSummaryPresent { get; set; }
        public int ScoreDetailPresent { get; set; }
    }
}
