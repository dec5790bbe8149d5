/*
 * Loads a case note's detail items by case note id and saves a whole detail collection, returning
 * an int.
 */
using Tortara.Framework.WebAPI.Shared.Counseling.CaseNotes;

namespace Tortara.Framework.WebAPI.Shared.Interfaces.CaseNotes
{
  public interface ICaseNoteDTLCollection
  {
    CaseNoteDetailItemCollection GetCaseNoteDetailItemCollection(int caseNoteId);
    int SaveCaseNoteDetailItemCollection(CaseNoteDetailItemCollection cnc);
 }
}
