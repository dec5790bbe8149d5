/*
 * Carries the two string names of an assessment type; AssessmentReturnModel.Type holds one of
 * these.
 */
using Solsalio.Integration.ASAM_Continuum;

namespace Solsalio.Integration.ASAM_Continuum.Models
{
    public class AssessmentTypeModel
	{
		public string WellKnownName { get; set; }
		public string DisplayName { get; set; }
	}
}
