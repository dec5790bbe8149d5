/*
 * Reads TxPlan goal collections: either the goals of one problem id, optionally with deleted ones,
 * or through GetAll methods. Those methods take a TxPlanGoalCollectionDTO and return goals with
 * outcomes, methods or interventions.
 */
using Tortara.Framework.WebAPI.Shared.Counseling.TxPlans.DTOs;

namespace Tortara.Framework.WebAPI.Shared.Interfaces.Counseling
{
  public interface ITxPlanGoalCollection 
  {
    Tortara.Framework.WebAPI.Counseling.TxPlanGoalCollection GetAllOutcomes(TxPlanGoalCollectionDTO dto);
    Tortara.Framework.WebAPI.Counseling.TxPlanGoalCollection GetAllMethods(TxPlanGoalCollectionDTO dto);
    Tortara.Framework.WebAPI.Counseling.TxPlanGoalCollection GetAllInterventions(TxPlanGoalCollectionDTO dto);
    Tortara.Framework.WebAPI.Counseling.TxPlanGoalCollection GetTxGoalCollection(int problem_id, bool deleted);
  }
}
