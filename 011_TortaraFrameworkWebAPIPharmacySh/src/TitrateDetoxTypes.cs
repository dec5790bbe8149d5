namespace Tortara.Framework.WebAPI.Pharmacy.Shared
{
    /// <summary>
    /// Explicit values starting at 1. Zero is not defined.
    /// </summary>
    public enum TitrateDetoxTypes
    {
        enuTitrateUp = 1,
        enuTitrateDown = 2,
        enuCustom = 3
    }
}
