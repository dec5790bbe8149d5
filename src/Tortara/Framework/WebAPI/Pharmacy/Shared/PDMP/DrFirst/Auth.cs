/*
 * Holds the organization, client name, passphrase and scope as plain settable strings, unchecked.
 */
namespace Tortara.Framework.WebAPI.Pharmacy.Shared.PDMP.DrFirst
{
    public class Auth
    {
        public string orgName { get; set; }
        public string clientName { get; set; }
        public string clientPassphrase { get; set; }
        public string scope { get; set; }
    }
}
