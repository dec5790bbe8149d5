namespace Tortara.Framework.WebAPI.Inventory.Shared
{
    /// <summary>
    /// Values of the UnitTrackingLevel preference as the dosing exception screens read it (the
    /// dose picker lists 0 patient, 1 totals, 2 town-wide, 3 open bottle, 4 available to fill):
    /// units tracked by provider are looked up for the patient, town-wide ones across the site.
    /// </summary>
    public enum UnitTrackingLevel
    {
        ByProvider = 0,
        ByProviderWithDetails = 1,
        SameAcrossSite = 2
    }

    /// <summary>
    /// The same preference values under the dose picker's names.
    /// </summary>
    public enum EnumUnitTrackerLevel
    {
        TownWide = 2,
        OpenBottle = 3,
        AvailableToFill = 4
    }
}
