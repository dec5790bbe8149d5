/*
 * Loads, saves and deletes one TxPlan intervention. Loading needs its id together with level, type
 * id, parent id and a deleted flag.
 */
namespace Tortara.Framework.WebAPI.Shared.Interfaces.Counseling
{
  public interface ITxPlanIntervention
  {
    Tortara.Framework.WebAPI.Counseling.TxPlanIntervention GetTxPlanIntervention(int TxPlanInterventionId, int intervention_level, int intervention_type_id, int parent_id, bool deleted);
    int SaveTxPlanIntervention(Tortara.Framework.WebAPI.Counseling.TxPlanIntervention tx);
    int DeleteTxPlanIntervention(Tortara.Framework.WebAPI.Counseling.TxPlanIntervention tx);
  }
}
