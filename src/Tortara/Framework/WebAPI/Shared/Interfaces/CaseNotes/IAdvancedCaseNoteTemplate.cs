/*
 * Saves, loads by id and deletes advanced case note templates, where save and delete pass the
 * whole template and return an int.
 */
namespace Tortara.Framework.WebAPI.Shared.Interfaces.CaseNotes
{
  public interface IAdvancedCaseNoteTemplate
  {
    int SaveAdvancedCaseNoteTemplate(Shared.Counseling.CaseNotes.AdvancedCaseNoteTemplate template);
    Shared.Counseling.CaseNotes.AdvancedCaseNoteTemplate GetAdvancedCaseNoteTemplate(int TemplateId);
    int DeleteAdvancedCaseNoteTemplate(Shared.Counseling.CaseNotes.AdvancedCaseNoteTemplate template);
  }
}
