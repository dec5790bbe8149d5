/*
 * Contract to read, save and delete a patient's other medication information; save and delete take
 * the whole object and return an int.
 */
using Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Interfaces
{
    public interface IOtherMedicationInfoMgr
    {
        OtherMedicationInfo GetOtherMedicationInfo(int patientID);
        int SaveOtherMedicationInfo(OtherMedicationInfo otherMedicationInfo);
        int DeleteOtherMedicationInfo(OtherMedicationInfo otherMedicationInfo);
    }
}
