/*
 * Contract for loading, saving and checking for a patient's dose information, and for listing
 * schedule types.
 */
using System.Collections.Generic;
using Tortara.Framework.WebAPI.Pharmacy.Shared.DoseInformation;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Interfaces
{
    public interface IDoseInfoMgr
    {
        DoseInfo GetDoseInfo(int patientID);
        List<ScheduleType> GetScheduleTypes();
        int SaveDoseInfo(DoseInfo doseItem);
        bool ExistsDoseInformation(int patientID);
    }
}
