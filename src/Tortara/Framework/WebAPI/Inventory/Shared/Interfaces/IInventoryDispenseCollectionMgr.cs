/*
 * Contract for fetching the inventory dispense collection, without any arguments.
 */
namespace Tortara.Framework.WebAPI.Inventory.Shared.Interfaces
{
    public interface IInventoryDispenseCollectionMgr
    {
        InventoryDispenseCollection GetInventoryDispenseCollection();
    }
}
