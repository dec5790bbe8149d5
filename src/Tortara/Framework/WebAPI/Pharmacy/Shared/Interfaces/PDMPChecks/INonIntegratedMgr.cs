/*
 * Contract returning a PDMP Uri; it takes neither patient nor user.
 */
using System;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Interfaces.PDMPChecks
{
    public interface INonIntegratedMgr
    {
        Uri GetNonIntegratedPDMPUri();
    }
}
