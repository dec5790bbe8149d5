/*
 * Holds a token string, its expiresIn count as an int, an access type and untyped parameters.
 */
namespace Tortara.Framework.WebAPI.Pharmacy.Shared.PDMP.DrFirst
{
    public class Oauth2Token
    {
        public object parameters { get; set; }
        public string token { get; set; }
        public int expiresIn { get; set; }
        public string accessType { get; set; }
    }
}
