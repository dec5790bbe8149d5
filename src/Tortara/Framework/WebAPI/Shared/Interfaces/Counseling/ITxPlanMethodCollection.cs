/*
 * Fetches interventions for TxPlan methods from a TxPlanMethodCollectionDTO, returning a
 * TxPlanMethodCollection.
 */
using Tortara.Framework.WebAPI.Shared.Counseling.TxPlans.DTOs;


namespace Tortara.Framework.WebAPI.Shared.Interfaces.Counseling
{
    public interface ITxPlanMethodCollection
    {
        Tortara.Framework.WebAPI.Counseling.TxPlanMethodCollection GetAllInterventions(TxPlanMethodCollectionDTO dto);
    }
}
