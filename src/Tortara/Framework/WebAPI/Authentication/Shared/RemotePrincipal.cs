using System;
using System.Collections.Generic;

using System.Security.Principal;

using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Tortara.Framework.WebAPI.Authentication.Shared
{
    using LogIn;

    /// <summary>
    /// This principal is generated after login
    /// </summary>
    public class RemotePrincipal : IPrincipal
    {
        /// <summary>
        /// The remote site instance Name.
        /// </summary>
        public string SiteName { get; set; }

        /// <summary>
        /// The Net application's instance's SQL Server Instance Name
        /// </summary>
        public string SqlInstanceName { get; set; }
        /// <summary>
        /// The logged in user's display id
        /// </summary>
        public string SolsalioUserDisplayID { get; set; }
        /// <summary>
        /// The client's Unique Id number .  0 if no unique id number - thats the default
        /// </summary>
        public string UniqueClientIDNumber { get; set; }
        /// <summary>
        /// referies to client id in the ini
        /// </summary>
        public string CentralClientIDNumber { get; set; }

        /// <summary>
        /// The Web API UserId, presently the email addresss
        /// </summary>
        public string UserID { get; set; }
        /// <summary>
        /// The Web API Authentication GUID Token
        /// </summary>
        public string AuthenticationToken { get; set; }

        /// <summary>
        /// The Identity Server Refresh Token
        /// </summary>
        public string RefreshToken { get; set; }

        /// <summary>
        /// Copied from SerializableRemotePrincipal; enuclient and enuWeb select different client
        /// ids when refreshing.
        /// </summary>
        public IAMRefreshType RefreshType { get; set; }

        /// <summary>
        /// when wcf the calling user id can be overidden with the client id or other admin user id
        /// this stores the non wcf actual caller user id
        /// </summary>
        public long UserIDActual { get; set; }

        /// <summary>
        /// Copied as is from the serializable form; nothing in this class reads it.
        /// </summary>
        public string ServerURL { get; set; }

        /// <summary>
        /// this should be deprecated
        /// </summary>
        /// <param name="role"></param>
        /// <returns></returns>
        public bool IsInRole(string role)
        {
            // Always returns false, so role checks through IPrincipal never pass; role data is
            // held in Roles instead.
            return false;
        }
        /// <summary>
        /// Azure insights key, if present
        /// </summary>
        public string AzureInsightsResourceKey { get; set; }
        /// <summary>
        /// Log exceptions to azure by default or not
        /// </summary>
        public bool UseAzureInsightsForExceptionLogging { get; set; }
        /// <summary>
        /// pull from server to set the WebAPI timeout for the client.  Not used on the server
        /// </summary>
        public int WebAPITimeout { get; set; }
        /// <summary>
        /// the Managed a la carte connect Role defined collection
        /// </summary>
        public List<Role> Roles { get; set; }

        /// <summary>
        /// Used in identity server
        /// </summary>
        public IdentityLoginUser IAMUser { get; set; }
        /// <summary>
        /// used in identity server
        /// </summary>
        public IdentityServerResponse IAMServerResponse { get; set; }
        /// <summary>
        /// The mode.  Uses IAM or basic authentication.
        /// </summary>
        public AuthMode AuthMode { get; set; }

        #region IPrincipal Members
        /// <summary>
        /// The Net Server Identity
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        public IIdentity Identity { get; set; }

        /// <summary>
        /// Parameterless so serializers can create the object; Identity stays null until set.
        /// </summary>
        public RemotePrincipal()
        {

        }
        /// <summary>
        /// Sent to the client-application when authentication is successful by net-connect
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="authenticationToken"></param>
        public RemotePrincipal(string userId, string authenticationToken)
        {
            // Identity name and UserID are the same string, so a null userId ends up in both.
            Identity = new GenericIdentity(userId);
            AuthenticationToken = authenticationToken;
            UserID = userId;
        }
        #endregion

        /// <summary>
        /// Copies the values from a serializable remote principal
        /// </summary>
        /// <param name="toCopyFrom"></param>
        /// <returns></returns>
        public static RemotePrincipal FromSerializableRemotePrincipal(SerializableRemotePrincipal toCopyFrom)
        {
            try
            {
                // The copy is shallow: Roles, IAMUser and IAMServerResponse are the same objects
                // as in the source, so changing them through either principal changes both. A null
                // toCopyFrom throws NullReferenceException here.
                return new RemotePrincipal
                {
                    AuthenticationToken = toCopyFrom.AuthenticationToken,
                    AuthMode = toCopyFrom.AuthMode,
                    AzureInsightsResourceKey = toCopyFrom.AzureInsightsResourceKey,
                    UserID = toCopyFrom.UserID,
                    CentralClientIDNumber = toCopyFrom.CentralClientIDNumber,
                    IAMServerResponse = toCopyFrom.IAMServerResponse,
                    IAMUser = toCopyFrom.IAMUser,
                    Identity = new GenericIdentity(toCopyFrom.UserID),
                    SolsalioUserDisplayID = toCopyFrom.SolsalioUserDisplayID,
                    RefreshToken = toCopyFrom.RefreshToken,
                    RefreshType = toCopyFrom.RefreshType,
                    Roles = toCopyFrom.Roles,
                    ServerURL = toCopyFrom.ServerURL,
                    SiteName = toCopyFrom.SiteName,
                    SqlInstanceName = toCopyFrom.SqlInstanceName,
                    UniqueClientIDNumber = toCopyFrom.UniqueClientIDNumber,
                    UseAzureInsightsForExceptionLogging = toCopyFrom.UseAzureInsightsForExceptionLogging,
                    UserIDActual = toCopyFrom.UserIDActual,
                    WebAPITimeout = toCopyFrom.WebAPITimeout
                };
            }
            catch (Exception)
            {
                throw;
            }
        }
    }

    /// <summary>
    /// used as a pass back container for the authentication token, in addition to the IIdentity class.  Using this for pass back / Remote Web API calls
    /// </summary>
    [Serializable]
    public class SerializableRemotePrincipal
    {
        /// <summary>
        /// Sent to the client-application when authentication is successful by net-connect
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="authenticationToken"></param>
        public SerializableRemotePrincipal(string userId, string authenticationToken)
        {
            
            // Identity holds SolsalioIdentity, a plain class, rather than IIdentity, so the whole
            // object can be serialized and sent back over Web API.
            Identity = new SolsalioIdentity(userId);
            AuthenticationToken = authenticationToken;
            UserID = userId;
        }
        
        #region JSON property list

        /// <summary>
        /// The remote site instance Name.
        /// </summary>
        public string SiteName { get; set; }

        /// <summary>
        /// The Net application's instance's SQL Server Instance Name
        /// </summary>
        public string SqlInstanceName { get; set; }
        /// <summary>
        /// The logged in user's display id
        /// </summary>
        public string SolsalioUserDisplayID { get; set; }
        /// <summary>
        /// The client's Unique Id number .  0 if no unique id number - thats the default
        /// </summary>
        public string UniqueClientIDNumber { get; set; }
        /// <summary>
        /// referies to client id in the ini
        /// </summary>
        public string CentralClientIDNumber { get; set; }

        /// <summary>
        /// The Web API UserId, presently the email addresss
        /// </summary>
        public string UserID { get; set; }
        /// <summary>
        /// The Web API Authentication GUID Token
        /// </summary>
        public string AuthenticationToken { get; set; }
        /// <summary>
        /// Identity server. we now need two refresh tokens one for aclient and one for the javascript operations 
        /// </summary>
        public string RefreshToken { get; set; }

        /// <summary>
        /// enuclient = native local client
        /// enuWeb = javascript
        /// </summary>
        public IAMRefreshType RefreshType { get; set; }

        /// <summary>
        /// when wcf the calling user id can be overidden with the client id or other admin user id
        /// this stores the non wcf actual caller user id
        /// </summary>
        public long UserIDActual { get; set; }

        /// <summary>
        /// Passed through to RemotePrincipal.ServerURL by FromSerializableRemotePrincipal.
        /// </summary>
        public string ServerURL { get; set; }

        /// <summary>
        /// The Net IPrincipal framework method implementation
        /// </summary>
        /// <param name="role"></param>
        /// <returns></returns>
        public bool IsInRole(string role)
        {
            // Always false, like RemotePrincipal.IsInRole.
            return false;
        }
        /// <summary>
        /// if not null use azure insights for telemetry and log events on exceptions as well as on successfull web API calls
        /// </summary>
        public string AzureInsightsResourceKey { get; set; }
        /// <summary>
        /// if azureinsights is enabled, should we log exceptions on the client.
        /// </summary>
        public bool UseAzureInsightsForExceptionLogging { get; set; }
        /// <summary>
        /// The client side WebAPI URL timeout - pulls from remote server to push down
        /// </summary>
        public int WebAPITimeout { get; set; }
        /// <summary>
        /// The Managed a la carte connect Role defined collection
        /// </summary>
        public List<Role> Roles { get; set; }

        /// <summary>
        /// Used in identity server
        /// </summary>
        public IdentityLoginUser IAMUser { get; set; }
        /// <summary>
        /// use in idetinty server
        /// </summary>
        public IdentityServerResponse IAMServerResponse { get; set; }
        /// <summary>
        /// The mode.  Uses IAM or basic authentication.
        /// </summary>
        public AuthMode AuthMode { get; set; }
        #endregion
        #region IPrincipal Members
        /// <summary>
        /// The Net Server Identity
        /// </summary>
        public SolsalioIdentity Identity { get; set; }

        #endregion
    }

    /// <summary>
    /// The net service IIdentity serialized for WebAPI Passback
    /// </summary>
    [Serializable]
    public class SolsalioIdentity
    {
        /// <summary>
        /// Authentication name i.e. Active Directory
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Not set by either constructor, so it stays false unless assigned.
        /// </summary>
        public bool IsAuthenticated { get; set; }

        /// <summary>
        /// Not set by either constructor; null unless assigned.
        /// </summary>
        public string AuthenticationType { get; set; }

        /// <summary>
        /// Authorized client's Email address
        /// </summary>
        public string UserID { get; set; }

        /// <summary>
        /// Parameterless so deserializers can create the object.
        /// </summary>
        public SolsalioIdentity()
        {

        }
        /// <summary>
        /// If a Windows CTX, this will be a Fingerprint, User Name or GUID, if User a GUID, if Container, UCN - not used by net user
        /// </summary>
        /// <param name="userID"></param>
        public SolsalioIdentity(string userID)
        {
            // Only UserID is set; Name stays null.
            UserID = userID;
        }


    }
}
