/*
 * Contract returning a PDMP address as a Uri for a patient and user.
 */
using System;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Interfaces.PDMPChecks
{
    public interface ILogicoyMgr
    {
        Uri GetLogicoyPDMPUri(int patientID, int userID);
    }
}
