namespace Tortara.Framework.WebAPI.Inventory.Shared
{
    /// <summary>
    /// InventoryDispense.iInhouseDispenseUnitType: 1 dispenses in-house doses by the package, so
    /// only take-out doses (and doses given in clinic) count as units.
    /// </summary>
    public enum InhouseDispenseUnitType
    {
        Package = 1
    }
}
