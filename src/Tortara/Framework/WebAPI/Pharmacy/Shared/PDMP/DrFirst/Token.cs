/*
 * Wraps a status, an Oauth2Token object, a carId string and untyped parameters.
 */
namespace Tortara.Framework.WebAPI.Pharmacy.Shared.PDMP.DrFirst
{
    public class Token
    {
        public object parameters { get; set; }
        public Status status { get; set; }
        public string carId { get; set; }
        public Oauth2Token oauth2Token { get; set; }
    }
}
