/*
 * Contract that loads a patient's pharmacy prescriptions, capped by count and oldest date and
 * optionally including cancelled ones, or maps them from a supplied DataSet.
 */
using System;
using System.Data;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Prescriptions;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Interfaces
{
    public interface IPharmacyPrescriptionCollectionMgr
    {
        PharmacyPrescriptionCollection FillProperties(DataSet dataSet);
        PharmacyPrescriptionCollection GetPharmacyPrescriptionCollection(int patientID, int maximumNumberOfScripts, DateTime oldestScriptToRetrieve, bool viewCancelledScripts);
    }
}
