/*
 * Contract returning a patient's last dose, looked up by patient ID.
 */
namespace Tortara.Framework.WebAPI.Pharmacy.Shared
{
    public interface ILastDoseMgr
    {
        DoseInformation.LastDose GetLastDose(int patientID);
    }
}
