/*
 * Contract for fetching the inventory unit type collection, without arguments.
 */
namespace Tortara.Framework.WebAPI.Inventory.Shared.Interfaces
{
    public interface IInventoryUnitTypeCollectionMgr
    {
        InventoryUnitTypeCollection GetInventoryUnitTypeCollection();
    }
}
