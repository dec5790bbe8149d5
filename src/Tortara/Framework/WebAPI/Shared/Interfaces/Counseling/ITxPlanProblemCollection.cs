/*
 * Reads TxPlan problem collections for one plan id with an include-deleted flag. Its GetAll
 * methods instead take a TxPlanProblemCollectionDTO and return problems with interventions or
 * goals.
 */
using System;
using Tortara.Framework.WebAPI.Shared.Counseling.TxPlans.DTOs;

namespace Tortara.Framework.WebAPI.Shared.Interfaces.Counseling
{
    public interface ITxPlanProblemCollection
    {
        Tortara.Framework.WebAPI.Counseling.TxPlanProblemCollection GetTxProblemCollection(int plan_id, Boolean deleted);
        Tortara.Framework.WebAPI.Counseling.TxPlanProblemCollection GetAllInterventions(TxPlanProblemCollectionDTO dto);
        Tortara.Framework.WebAPI.Counseling.TxPlanProblemCollection GetAllGoals(TxPlanProblemCollectionDTO dto);
    }
}
