/*
 * Manages patient statuses: fetch one by int or Guid id, enumerate all of them, and save or delete
 * one. Save and delete return nothing.
 */
using System;
using System.Collections.Generic;
using Tortara.Framework.WebAPI.Shared.Patient;

namespace Tortara.Framework.WebAPI.Shared.Interfaces.Patient
{
  public interface IPatientStatusMgr
  {
    PatientStatus GetPatientStatus(int id);
    PatientStatus GetPatientStatus(Guid id);
    IEnumerable<PatientStatus> GetPatientStatuses();

    void SavePatientStatus(PatientStatus status);
    void DeletePatientStatus(PatientStatus status);
  }


}
