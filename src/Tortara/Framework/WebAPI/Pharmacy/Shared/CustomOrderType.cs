namespace Tortara.Framework.WebAPI.Pharmacy.Shared
{
    /// <summary>
    /// The kind of a custom order (Order.CustomOrderType): 1, the default, is a plain custom
    /// order; 2 a renewal, whose reasons come from the custom renewal orders code table (217).
    /// </summary>
    public enum CustomOrderType
    {
        Renewal = 2
    }
}
