/*
 * A plain list of PharmacyPrescription objects with no behaviour added beyond List.
 */
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Prescriptions
{
    public class PharmacyPrescriptionCollection : List<PharmacyPrescription>
    {
        private readonly string CLASS_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString();
    }
}
