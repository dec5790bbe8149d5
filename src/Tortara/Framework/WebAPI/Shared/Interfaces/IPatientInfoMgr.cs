/*
 * Contract to load a patient's info, save it as a given user, or clear it.
 */
using Tortara.Framework.WebAPI.Shared.PatientProfile;

namespace Tortara.Framework.WebAPI.Shared.Interfaces
{
    public interface IPatientInfoMgr
    {
        PatientInfo GetPatient(int patientID);
        PatientInfo SavePatient(PatientInfo patient, int userID);
        PatientInfo ClearProperties(PatientInfo patientInfo);
    }
}
