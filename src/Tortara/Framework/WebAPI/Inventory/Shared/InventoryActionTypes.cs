/*
 * Kinds of inventory action, with none as the zero value.
 */
namespace Tortara.Framework.WebAPI.Inventory.Shared
{
    public enum InventoryActionTypes
    {
        enuSubtract = -1,
        enuNone = 0,
        enuAdd = 1,
        AdjustReconcile = 2
    }
}
