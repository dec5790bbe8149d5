namespace Tortara.Framework.WebAPI.Pharmacy.Shared
{
    // Defines values to pass into GetThirdPartyDrugMappings to get
    // the correct mapping types
    public enum ThirdPartyDrugCodeMappingTypes
    {
        /// <summary>
        /// Zero asks for every mapping type, not for one type.
        /// </summary>
        enuAllTypes = 0,
        enuSystmOne = 1,
        enuNDC = 2,
        enuUPC = 3
    }
}
