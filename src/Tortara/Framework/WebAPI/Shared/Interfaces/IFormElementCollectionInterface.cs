/*
 * Contract to load form elements for a parent form ID, which may be null.
 */
namespace Tortara.Framework.WebAPI.Shared.Interfaces
{
    public interface IFormElementCollectionInterface
    {
        FormElementCollection GetFormElementCollection(int? parentFormID);
    }
}
