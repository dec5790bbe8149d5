namespace Tortara.Framework.WebAPI.Inventory.Shared
{
    /// <summary>
    /// InventoryDispense.iInhouseDispenseUnitType (and a single dose's InventoryUnitTypeId): 1
    /// dispenses in-house doses by the package, so only take-out doses (and doses given in clinic)
    /// count as units; 2 a dose taken from individual units.
    /// </summary>
    public enum InhouseDispenseUnitType
    {
        Package = 1,
        Dose = 2
    }
}
