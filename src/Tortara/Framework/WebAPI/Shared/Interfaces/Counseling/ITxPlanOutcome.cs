/*
 * Loads, saves and deletes one TxPlan outcome by id, with save and delete returning an int. It
 * also reads the outcome's interventions with or without deleted ones.
 */
using System;


namespace Tortara.Framework.WebAPI.Shared.Interfaces.Counseling
{
    public interface ITxPlanOutcome
    {
        Tortara.Framework.WebAPI.Counseling.TxPlanOutcome GetTxPlanOutcome(int outcomeId);
        Tortara.Framework.WebAPI.Counseling.TxPlanInterventionCollection GetInterventions(int outcomeID, Boolean retrieveDeleted);
        int SaveTxPlanOutcome(Tortara.Framework.WebAPI.Counseling.TxPlanOutcome tx);
        int DeleteTxPlanOutcome(Tortara.Framework.WebAPI.Counseling.TxPlanOutcome tx);
    }
}
