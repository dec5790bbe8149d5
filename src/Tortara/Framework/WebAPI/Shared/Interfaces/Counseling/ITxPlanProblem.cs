/*
 * Works with one TxPlan problem: load, save or delete it, and read its interventions or its goals.
 */
using System;

namespace Tortara.Framework.WebAPI.Shared.Interfaces.Counseling
{
    public interface ITxPlanProblem
    {
        Tortara.Framework.WebAPI.Counseling.TxPlanProblem GetTxPlanProblem(int problemId);
        Tortara.Framework.WebAPI.Counseling.TxPlanInterventionCollection GetInterventions(int problemID, Boolean retrieveDeleted);
        /// <summary>
        /// Four flags choose which goal sub-items (interventions, methods, outcomes) are loaded and
        /// whether deleted rows come back.
        /// </summary>
        Tortara.Framework.WebAPI.Counseling.TxPlanGoalCollection GetGoals(int problemId, Boolean retrieveGoalInterventions, Boolean retrieveGoalMethods, Boolean retrieveGoalOutcomes, Boolean retrieveDeleted);
        int SaveTxPlanProblem(Tortara.Framework.WebAPI.Counseling.TxPlanProblem tx);
        int DeleteTxPlanProblem(Tortara.Framework.WebAPI.Counseling.TxPlanProblem tx);
    }
}
