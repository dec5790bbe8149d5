/*
 * Carries the result shown for a batch pump dispense screen: an overall status, the patient count,
 * lists of indices grouped by outcome, and the ids of affected source bottles.
 */
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing.BatchPumpDispense
{
    public class BatchPumpDispenseScreenDTO
    {
        /// <summary>
        /// The lists are stored as given, not copied. The properties are get-only, so the
        /// references stay fixed, but callers can still change what the lists contain.
        /// </summary>
        public BatchPumpDispenseScreenDTO(BatchPumpDispenseScreenStatus screenStatus, int totalPatientCount, List<int> indicesSuccessfullyDosed, List<int> indicesNotDosed, List<int> indicesCanceled, List<int> sourceBottleIdsAffected)
        {
            this.ScreenStatus = screenStatus;
            this.TotalPatientCount = totalPatientCount;
            this.IndicesSuccessfullyDosed = indicesSuccessfullyDosed;
            this.IndicesNotDosed = indicesNotDosed;
            this.IndicesCanceled = indicesCanceled;
            this.SourceBottleIdsAffected = sourceBottleIdsAffected;
        }
        public BatchPumpDispenseScreenStatus ScreenStatus { get; }
        public int TotalPatientCount { get; }
        public List<int> IndicesSuccessfullyDosed { get; }
        public List<int> IndicesNotDosed { get; }
        public List<int> IndicesCanceled { get; }
        public List<int> SourceBottleIdsAffected { get; }
    }
}
