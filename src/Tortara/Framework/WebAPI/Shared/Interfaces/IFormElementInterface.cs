/*
 * Contract loading one form element by parent form ID and control name.
 */
namespace Tortara.Framework.WebAPI.Shared.Interfaces
{
    public interface IFormElementInterface
    {
        FormElement GetFormElement(int parentFormID, string controlName);
    }
}
