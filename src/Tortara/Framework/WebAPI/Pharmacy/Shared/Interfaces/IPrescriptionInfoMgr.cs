/*
 * Contract to fetch a patient's prescription information for a date and drug type, count matches
 * for validation, and save it.
 */
using System;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Prescriptions;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Interfaces
{
    public interface IPrescriptionInfoMgr
    {
        PrescriptionInfo GetPrescriptionInfo(int patientID, DateTime date, int drug_type_id);
        int GetPrescriptionInfoCountValidation(PrescriptionInfo prescriptionInfo);
        int SavePrescriptionInfo(PrescriptionInfo prescriptionInfo);
    }
}
