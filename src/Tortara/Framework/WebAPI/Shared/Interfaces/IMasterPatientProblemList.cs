/*
 * Contract for a patient's problem list: read it, save a problem and get it back, and delete one;
 * also lists the master problems and statuses.
 */
using System.Collections.Generic;
using Tortara.Framework.WebAPI.Shared.Counseling.MasterProblemList;

namespace Tortara.Framework.WebAPI.Shared.Interfaces
{
    public interface IMasterPatientProblemList
    {
        List<MasterPatientProblem> GetProblemListForPatient(int patientID);
        MasterPatientProblem SaveProblemForPatient(MasterPatientProblem toSave);
        void DeleteProblemForPatient(MasterPatientProblem toDelete);
        List<MasterMasterProblemListEntry> GetMasterProblemList();
        List<MasterProblemStatus> GetProblemStatuses();
    }
}
