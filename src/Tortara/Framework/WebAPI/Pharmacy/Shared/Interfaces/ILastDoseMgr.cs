/*
 * Contract that looks up a patient's last dose by patient ID.
 */
using Tortara.Framework.WebAPI.Pharmacy.Shared.DoseInformation;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Interfaces
{
    public interface ILastDoseMgr
    {
        LastDose GetLastDose(int patientID);
    }
}
