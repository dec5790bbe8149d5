/*
 * A status code and message, both strings.
 */
namespace Tortara.Framework.WebAPI.Pharmacy.Shared.PDMP.DrFirst
{
    public class Status
    {
        public string code { get; set; }
        public string message { get; set; }
    }
}
