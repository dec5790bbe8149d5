/*
 * Tracking levels from summary to Rx number; they start at 1, so the default matches none.
 */
namespace Tortara.Framework.WebAPI.Inventory.Shared
{
    public enum UnitTrackingLevels
    {
        enuSummary = 1,
        enuBottle = 2,
        enupatient = 3,
        enuRxNumber = 4
    }
}
