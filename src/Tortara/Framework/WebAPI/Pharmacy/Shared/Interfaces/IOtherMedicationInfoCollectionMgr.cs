/*
 * Contract returning the collection of a patient's other medication information, by patient ID.
 */
using Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Interfaces
{
    public interface IOtherMedicationInfoCollectionMgr
    {
        OtherMedicationInfoCollection GetOtherMedicationInfoCollection(int patientID);
    }
}
