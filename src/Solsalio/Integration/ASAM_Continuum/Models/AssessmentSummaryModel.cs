/*
 * Holds a patient's name and id plus the created and completed times of one assessment; unset
 * times read as DateTime.MinValue.
 */
using System;

namespace Solsalio.Integration.ASAM_Continuum.Models
{
    public class AssessmentSummaryModel
    {
        public string PatientFirstName { get; set; }
        public string PatientLastName { get; set; }
        public string PatientId { get; set; }
        public System.DateTime CompletedTimestamp { get; set; }
        public System.DateTime CreatedTimestamp { get; set; }
    }
}
