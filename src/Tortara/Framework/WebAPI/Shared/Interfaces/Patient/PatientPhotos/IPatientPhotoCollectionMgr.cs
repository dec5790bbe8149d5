/*
 * Gets a photo collection for a FilteredPatientCollection, and updates photos or grace periods
 * from a photo collection, each update returning an int.
 */
using Tortara.Framework.WebAPI.Shared.PatientPhotos;

namespace Tortara.Framework.WebAPI.Shared.Interfaces.Patient.PatientPhotos
{
  public interface IPatientPhotoCollectionMgr
  {
    PatientPhotoCollection GetCollection(FilteredPatientCollection patientList);
    int UpdatePatientPhotos(PatientPhotoCollection patientPhotos);
    int UpdateGracePeriods(PatientPhotoCollection patientPhotos);

  }
}
