/*
 * Reads TxPlan collections, either by patient id with deleted, template and type filters, or
 * through GetAll methods that each return a TxPlanCollection.
 */
using System;
using Tortara.Framework.WebAPI.Shared.Counseling.TxPlans.DTOs;

namespace Tortara.Framework.WebAPI.Shared.Interfaces.Counseling
{
  public interface ITxPlanCollection
  {
    Tortara.Framework.WebAPI.Counseling.TxPlanCollection GetTxPlanCollection(int patient_id, Boolean deleted, Boolean template, int type_id);
    Tortara.Framework.WebAPI.Counseling.TxPlanCollection GetAllInterventions(TXPlanCollectionDTO dto);
    Tortara.Framework.WebAPI.Counseling.TxPlanCollection GetAllProblems(TXPlanCollectionDTO dto);
    Tortara.Framework.WebAPI.Counseling.TxPlanCollection GetAllCaseNotes (TXPlanCollectionDTO dto);
    /// <summary>
    /// Unlike the other GetAll calls, this takes an existing TxPlanCollection instead of a
    /// TXPlanCollectionDTO.
    /// </summary>
    Tortara.Framework.WebAPI.Counseling.TxPlanCollection GetAllReviewNotes (Tortara.Framework.WebAPI.Counseling.TxPlanCollection planCol);

  }
}
