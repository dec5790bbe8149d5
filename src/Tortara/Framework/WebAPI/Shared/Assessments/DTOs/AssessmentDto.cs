/*
 * Internal assessment data class whose only member is an empty parameterless constructor.
 */
using Tortara.Framework.WebAPI.Shared.Classes.CodeTables;
using Tortara.Framework.WebAPI.Shared.PatientProfile;

namespace Tortara.Framework.WebAPI.Shared.Assessments.DTOs
{
    class AssessmentDto
    {
        public AssessmentDto() {}

    }
}
