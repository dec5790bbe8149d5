/*
 * Works with one TxPlan goal: load it by goal id, save or delete it for an int result, and read
 * its interventions, methods and outcomes.
 */
using System;
using Tortara.Framework.WebAPI.Shared.Counseling.TxPlans.DTOs;

namespace Tortara.Framework.WebAPI.Shared.Interfaces.Counseling
{
  public interface ITxPlanGoal 
  {
    Tortara.Framework.WebAPI.Counseling.TxPlanGoal GetTxPlanGoal(int goalId);
    Tortara.Framework.WebAPI.Counseling.TxPlanInterventionCollection GetInterventions(int goalId, Boolean retrieveDeleted);
    /// <summary>
    /// The two flags select whether method interventions and deleted items are included.
    /// </summary>
    Tortara.Framework.WebAPI.Counseling.TxPlanMethodCollection GetMethods(int goalId, Boolean retrieveMethodInterventions, Boolean retrieveDeleted);
    Tortara.Framework.WebAPI.Counseling.TxPlanOutcomeCollection GetOutcomes(int goalId, Boolean retrieveMethodInterventions, Boolean retrieveDeleted);
    int SaveTxPlanGoal(Tortara.Framework.WebAPI.Counseling.TxPlanGoal tx);
    int DeleteTxPlanGoal(Tortara.Framework.WebAPI.Counseling.TxPlanGoal tx);
  }
}
