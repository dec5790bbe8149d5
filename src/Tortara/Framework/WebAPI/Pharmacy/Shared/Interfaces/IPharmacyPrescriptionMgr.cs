/*
 * Contract to read one pharmacy prescription by ID or from a DataSet, and to save one, returning
 * the prescription object.
 */
using System.Data;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Prescriptions;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Interfaces
{
    public interface IPharmacyPrescriptionMgr
    {
        PharmacyPrescription FillProperties(DataSet dataSet);
        PharmacyPrescription GetPharmacyPrescription(int pharmacyPrescriptionID);
        Prescriptions.PharmacyPrescription SavePharmacyPrescription(Prescriptions.PharmacyPrescription pharmacyPrescription);
    }
}
