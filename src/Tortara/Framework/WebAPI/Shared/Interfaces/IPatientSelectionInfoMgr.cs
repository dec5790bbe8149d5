/*
 * Contract for patient selection lists filtered by inactive flag, counselor and phase type, with
 * variants for patients without dosing info, random events and billing. Site IDs are passed as a
 * single string.
 */
using Tortara.Framework.WebAPI.Core.Shared;

namespace Tortara.Framework.WebAPI.Shared.Interfaces
{
    public interface IPatientSelectionInfoMgr
    {
        PatientSelections GetPatients(bool includeInactive, int counselorID, int phaseType, int? drug_screen_group_id = null,
            bool? includePatientsWithoutDosingInfo = null, string site_ids = null);
        PatientSelections GetNoDoseInfoPatients(bool includeInactive, int counselorID, int phaseType, string site_ids, int? drug_screen_group_id = null);
        PatientSelections GetPatientsForRandomEvent(bool includeInactive, int counselorID, int phaseType, int clinic_group_id, string site_ids, int dsgroup_id);
        PatientSelections GetPatientsForBilling(bool includeInactive, int counselorID, int phaseType, string site_ids, int payer, int siteGroup);
    }
}
