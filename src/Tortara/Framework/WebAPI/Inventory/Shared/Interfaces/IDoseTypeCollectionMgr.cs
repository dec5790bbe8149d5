/*
 * Contract for fetching a collection of dose types by one integer ID.
 */
namespace Tortara.Framework.WebAPI.Inventory.Shared.Interfaces
{
    public interface IDoseTypeCollectionMgr
    {
        DoseTypeCollection GetDoseTypes(int ID);
    }
}
