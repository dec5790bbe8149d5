namespace Tortara.Framework.WebAPI.Authentication.Shared.LogIn
{
    /// <summary>
    /// Used when netconnect is running under IAM for public/private key exchange and encryption.
    /// </summary>
    public class ServerAuthInfo
    {
        public ServerAuthInfo()
        {

        }
        /// <summary>
        /// location of the WebAPI running under CORE
        /// </summary>
        public string BaseURL { get; set; }

        /// <summary>
        /// The AuthMode server is currently running under.  net connect uses this.
        /// </summary>
        public AuthMode AuthMode { get; set; }
    }
}
