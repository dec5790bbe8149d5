/*
 * Saves a single case note detail item and returns an int.
 */
namespace Tortara.Framework.WebAPI.Shared.Interfaces.CaseNotes
{
  public interface ICaseNoteDTL
  {
    int SaveCaseNoteDetailItem(Shared.Counseling.CaseNotes.CaseNoteDetailItem item);
  }
}
