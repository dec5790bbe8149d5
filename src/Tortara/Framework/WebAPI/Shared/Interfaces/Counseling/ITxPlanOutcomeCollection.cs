/*
 * Reads TxPlan outcome collections, either for one goal id with an include-deleted flag or for
 * interventions driven by a TxPlanOutcomeCollectionDTO.
 */
using System;
using Tortara.Framework.WebAPI.Shared.Counseling.TxPlans.DTOs;

namespace Tortara.Framework.WebAPI.Shared.Interfaces.Counseling
{
    public interface ITxPlanOutcomeCollection
    {
        Tortara.Framework.WebAPI.Counseling.TxPlanOutcomeCollection GetTxOutcomeCollection(int goal_id, Boolean deleted);
        Tortara.Framework.WebAPI.Counseling.TxPlanOutcomeCollection GetAllInterventions(TxPlanOutcomeCollectionDTO dto);
    }
}
