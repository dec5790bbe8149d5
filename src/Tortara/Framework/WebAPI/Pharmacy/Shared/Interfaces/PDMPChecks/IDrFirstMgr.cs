/*
 * Contract returning a PDMP response object for a patient, requested on behalf of a user.
 */
using Tortara.Framework.WebAPI.Pharmacy.Shared.PDMP.DrFirst;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Interfaces.PDMPChecks
{
    public interface IDrFirstMgr
    {
        PDMPResponse GetDrFirstPDMPResponse(int patientID, int userID);
    }
}
