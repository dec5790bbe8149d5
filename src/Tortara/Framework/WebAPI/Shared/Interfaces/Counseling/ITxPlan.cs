/*
 * Works with one TxPlan: load it by id, save it (getting a plan back), delete, activate or
 * deactivate it, and read its problems and interventions. Boolean flags on the child reads choose
 * whether nested sub-items and deleted rows come back.
 */
using System;
using Tortara.Framework.WebAPI.Shared.Counseling.TxPlans.DTOs;

namespace Tortara.Framework.WebAPI.Shared.Interfaces.Counseling
{
  public interface ITxPlan 
  {
    Tortara.Framework.WebAPI.Counseling.TxPlanProblemCollection GetProblems(int planId, Boolean retrieveAllSubItems, Boolean retrieveDeleted);
    Tortara.Framework.WebAPI.Counseling.TxPlan GetTxPlan(int TxplanId);
    int DeleteTxPlan(Tortara.Framework.WebAPI.Counseling.TxPlan tx);
    Tortara.Framework.WebAPI.Counseling.TxPlan SaveTxPlan(Tortara.Framework.WebAPI.Counseling.TxPlan tx);
    Tortara.Framework.WebAPI.Counseling.TxPlanInterventionCollection GetInterventions(int planID, Boolean retrieveDeleted);
    /// <summary>
    /// Takes a TxPlanDTO rather than a plan id.
    /// </summary>
    Tortara.Framework.WebAPI.Counseling.TxPlan GetAllTxPlanItems(TxPlanDTO dto);
    int DeactivateTxPlan(Tortara.Framework.WebAPI.Counseling.TxPlan plan);
    int ActivateTxPlan(Tortara.Framework.WebAPI.Counseling.TxPlan plan);
  }
}
