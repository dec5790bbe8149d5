
/*
 * Loads an advanced case note by id, saves one and gets a note back, or deletes one for an int
 * result.
 */
namespace Tortara.Framework.WebAPI.Shared.Interfaces.CaseNotes
{
  public interface IAdvancedCaseNote
  {
    Shared.Counseling.CaseNotes.AdvancedCaseNote GetAdvancedCaseNote(int CaseNoteID);
    Shared.Counseling.CaseNotes.AdvancedCaseNote SaveAdvancedCaseNote(Shared.Counseling.CaseNotes.AdvancedCaseNote CN);
        
    int DeleteAdvancedCaseNote(Shared.Counseling.CaseNotes.AdvancedCaseNote CN);
  }
}
