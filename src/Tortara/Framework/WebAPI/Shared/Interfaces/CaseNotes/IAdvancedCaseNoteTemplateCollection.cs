/*
 * Returns the advanced case note template collection; the call takes no filter arguments.
 */
namespace Tortara.Framework.WebAPI.Shared.Interfaces.CaseNotes
{
  public interface IAdvancedCaseNoteTemplateCollection
  {
    Shared.Counseling.CaseNotes.AdvancedCaseNoteTemplateCollection GetAdvancedCaseNoteTemplateCollection();
  }
}
