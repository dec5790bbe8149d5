/*
 * Saves or deletes one case note template detail item; both calls return an int.
 */
namespace Tortara.Framework.WebAPI.Shared.Interfaces.CaseNotes
{
  public interface ICaseNoteTemplateDTL
  {
    int SaveCaseNoteTemplateDetailItem(Shared.Counseling.CaseNotes.CaseNoteTemplateDetailItem item);
    int DeleteCaseNoteTemplateDetailItem(Shared.Counseling.CaseNotes.CaseNoteTemplateDetailItem item);
  }
}
