/*
 * Manages case note cancellation reasons: fetch one by int id, enumerate all of them, and save or
 * delete a reason object. Save and delete return no value.
 */
using System.Collections.Generic;
using Tortara.Framework.WebAPI.Shared.Counseling.CaseNotes;

namespace Tortara.Framework.WebAPI.Shared.Interfaces.CaseNotes
{
  public interface ICaseNoteCancellationReasonMgr
  {
    CaseNoteCancellationReason GetCaseNoteCancellationReason(int id);
    IEnumerable<CaseNoteCancellationReason> GetCaseNoteCancellationReasons();
    void SaveCaseNoteCancellationReason(CaseNoteCancellationReason cncReason);
    void DeleteCaseNoteCancellationReason(CaseNoteCancellationReason cncReason);
  }
}
