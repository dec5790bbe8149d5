/*
 * Defines a serializable principal that carries a user identity, an authentication token and
 * per-user connection settings such as site, SQL instance, server URL, timeout and telemetry key.
 * It also defines an authenticator contract whose login methods return such a principal. Because
 * the principal implements ILogicalThreadAffinative, it flows with remoting calls when it is
 * placed in the call context.
 */
using System;
using System.Security.Principal;

namespace Tortara.Framework.Remote.Interface
{
    /// <summary>
    /// Serialization lets the principal be copied across remoting boundaries, so every field it
    /// holds must itself be serializable.
    /// </summary>
    [Serializable()]
    public class RemotePrincipal : IPrincipal, System.Runtime.Remoting.Messaging.ILogicalThreadAffinative
    {
        private IIdentity identity;
        private string authenticationToken;
        private string CLASS_NAME = "RemotePrincipal";

        public RemotePrincipal(string userId, string authenticationToken)
        {
            try
            {
                // GenericIdentity throws on a null userId, and the catch rethrows that exception
                // unchanged.
                this.identity = new GenericIdentity(userId);
                this.authenticationToken = authenticationToken;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public string SiteName { get; set; }

        public string SqlInstanceName { get; set; }

        public string SolsalioUserDisplayID { get; set; }

        public string CentralClientIDNumber { get; set; }

        public IIdentity Identity
        {
            get { return this.identity; }
        }

        public string AuthenticationToken
        {
            get { return this.authenticationToken; }
            set { this.authenticationToken = value; }
        }

        public long UserIDActual { get; set; }
        public string ServerURL { get; set; }

        public bool IsInRole(string role)
        {
            // Reports false for every role; the Roles list is not consulted here.
            return false;
        }

        public int WebAPITimeout { get; set; }

        public string AzureInsightsResourceKey { get; set; }

        public bool UseAzureInsightsForExceptionLogging { get; set; }

        public System.Collections.Generic.List<Role> Roles { get; set; }

    }

    public interface IAuthenticator
    {
        string Negotiate();
        RemotePrincipal Login(string loginName, string challenge, string response, string machineName);
        RemotePrincipal LoginWithFingerprint(string challenge, string machineName, byte[] serializedFeatureSet);
        RemotePrincipal LoginActiveDirectoryCheck(string loginName, string challenge, string password,
            string machineName, bool writeSuccessAudit);
        void Logout();
        string CacheDump();
        byte[] GetEncryptionKey();
        int GetDaysForValidationExpiry();
    }

}
