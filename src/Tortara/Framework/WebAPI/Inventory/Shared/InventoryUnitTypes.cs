/*
 * Two inventory unit kinds; neither is zero, so default(InventoryUnitTypes) matches no member.
 */
namespace Tortara.Framework.WebAPI.Inventory.Shared
{
    public enum InventoryUnitTypes
    {
        enuBulk = 0x1,
        enuUnit = 0x2
    }
}
