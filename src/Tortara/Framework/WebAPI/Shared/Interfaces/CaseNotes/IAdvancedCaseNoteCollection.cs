/*
 * Returns advanced case note collections, either for one patient id or for a case note type id
 * together with a TxPlan id.
 */
namespace Tortara.Framework.WebAPI.Shared.Interfaces.CaseNotes
{
  public interface IAdvancedCaseNoteCollection
  {
    Shared.Counseling.CaseNotes.AdvancedCaseNoteCollection GetAdvancedCaseNoteCollection(int patientID);
    Shared.Counseling.CaseNotes.AdvancedCaseNoteCollection GetAdvancedCaseNoteCollectionForTxPlan(int caseNoteTypeId, int txPlanId);
  }
}
