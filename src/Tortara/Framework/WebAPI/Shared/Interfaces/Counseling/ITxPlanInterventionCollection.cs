/*
 * Returns TxPlan interventions filtered by level, type id and parent id, and by whether deleted
 * ones are included.
 */
namespace Tortara.Framework.WebAPI.Shared.Interfaces.Counseling
{
  public interface ITxPlanInterventionCollection
  {
    Tortara.Framework.WebAPI.Counseling.TxPlanInterventionCollection GetTxPlanInterventionCollection(int intervention_level, int intervention_type_id, int parent_id, bool deleted);
  }
}
