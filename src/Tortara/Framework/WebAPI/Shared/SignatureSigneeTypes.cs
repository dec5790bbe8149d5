/*
 * Who signs a record, by role or by person, numbered 1 to 6.
 */
namespace Tortara.Framework.WebAPI.Shared
{
    public enum SignatureSigneeTypes
    {
        Patient = 1,
        EnteredBy = 2,
        JobRole = 3,
        Counselor = 4,
        SpecificUser = 5,
        ServiceProvidedBy = 6
    }
}
