namespace Tortara.Framework.WebAPI.Pharmacy.Shared
{
    /// <summary>
    /// Explicit values starting at 1. Zero is not defined.
    /// </summary>
    public enum TitrateDetoxTypes
    {
        enuTitrateUp = 1,
        enuTitrateDown = 2,
        enuCustom = 3,
        // the approval screen's names: a dose brought down is a taper, one brought up a titration
        Taper = enuTitrateDown, Titration = enuTitrateUp
    }
}
