/*
 * Loads, saves and deletes one TxPlan method, and reads its interventions with or without deleted
 * ones.
 */
using System;
using Tortara.Framework.WebAPI.Counseling;

namespace Tortara.Framework.WebAPI.Shared.Interfaces.Counseling
{
    public interface ITxPlanMethod
    {
        TxPlanMethod GetTxPlanMethod(int methodId);
        
        TxPlanInterventionCollection GetInterventions(int methodId, Boolean retrieveDeleted);
        int SaveTxPlanMethod(TxPlanMethod tx);
        int DeleteTxPlanMethod(TxPlanMethod tx);

    }
}
