/*
 * Pairs an assessment's type description with the Guid key that identifies the assessment.
 */
using Solsalio.Integration.ASAM_Continuum;

namespace Solsalio.Integration.ASAM_Continuum.Models
{
    public class AssessmentReturnModel
    {
        public AssessmentTypeModel Type { get; set; }
        public System.Guid Key { get; set; }
    }
}
