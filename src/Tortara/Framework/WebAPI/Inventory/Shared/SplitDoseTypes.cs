/*
 * Split dose kinds; none is zero, so the default value matches no member.
 */
namespace Tortara.Framework.WebAPI.Inventory.Shared
{
    public enum SplitDoseTypes
    {
        enuDoseDayWindow = 0x1,
        enuDoseDayTakeouts = 0x2,
        enuTakeouts = 0x3
    }
}
