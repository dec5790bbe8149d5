/*
 * A code and the code system it belongs to, as strings.
 */
namespace Tortara.Framework.WebAPI.Pharmacy.Shared.PDMP.DrFirst
{
    public class ProductCode
    {
        public string system { get; set; }
        public string code { get; set; }
    }
}
