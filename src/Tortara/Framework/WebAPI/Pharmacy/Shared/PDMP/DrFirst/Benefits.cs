/*
 * Holds effective and expiration dates and consent, each as an unparsed string.
 */
namespace Tortara.Framework.WebAPI.Pharmacy.Shared.PDMP.DrFirst
{
    public class Benefits
    {
        public string effectiveDate { get; set; }
        public string expirationDate { get; set; }
        public string consent { get; set; }
    }
}
