/*
 * Contract for fetching dose types by Id, as a collection or one.
 */
namespace Tortara.Framework.WebAPI.Inventory.Shared.Interfaces
{
    public interface IDoseTypeMgr
    {
        DoseTypeCollection GetDoseTypes(int Id);
        DoseType GetDoseType(int Id);
    }
}
