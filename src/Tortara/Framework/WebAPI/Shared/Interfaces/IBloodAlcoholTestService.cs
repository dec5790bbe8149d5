/*
 * Contract to list blood alcohol test types, list a patient's results with deleted ones optionally
 * included, and save one result, which returns an integer.
 */
using Tortara.Framework.WebAPI.Shared.DrugScreen.BloodAlcoholHistory;
using System.Collections.Generic;
namespace Tortara.Framework.WebAPI.Shared.Interfaces
{
    public interface IBloodAlcoholTestService
    {
        List<BloodAlcoholTestType> GetBloodAlcoholTestTypes();
        List<BloodAlcoholTestResult> GetBloodAlcoholTestResults(int patientID, bool includeDeleted);
        int SaveBloodAlcoholTestResults(BloodAlcoholTestResult result);
    }
}
