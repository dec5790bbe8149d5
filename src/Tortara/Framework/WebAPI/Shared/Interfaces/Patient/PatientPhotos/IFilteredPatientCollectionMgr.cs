/*
 * Returns patients filtered by counselor, clinic group, phase, photo requirement and active state.
 * Every filter is nullable.
 */
using System;

namespace Tortara.Framework.WebAPI.Shared.Interfaces.Patient.PatientPhotos
{
    public interface IFilteredPatientCollectionMgr
    {
        FilteredPatientCollection GetPatients (int? counselor, int? clinic_group, int? phase, Boolean? photo_required, Boolean? active_only);
    }
}
