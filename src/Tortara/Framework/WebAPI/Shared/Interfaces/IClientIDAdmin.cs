/*
 * Contract for patient ID administration: change the display ID, activate or inactivate, delete,
 * and list patients with inactive and deleted ones optional.
 */
using System.Collections.Generic;
using Tortara.Framework.WebAPI.Shared.PatientIDAdmin;

namespace Tortara.Framework.WebAPI.Shared.Interfaces
{
    public interface IClientIDAdmin
    {
        int ChangePatientDisplayID(ClientIDAdminDTO dto);
        int ActivateInactivatePatient(ClientIDAdminDTO dto);
        int DeletePatient(ClientIDAdminDTO dto);
        List<ClientIDAdminDTO> GetPatientList(bool includeInactive, bool includeDeleted);
    }
}
