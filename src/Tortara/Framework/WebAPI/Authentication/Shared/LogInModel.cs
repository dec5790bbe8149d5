using System;
using System.Collections.Generic;

using Tortara.Framework.WebAPI.Authentication.Shared.LogIn;

namespace Tortara.Framework.WebAPI.Authentication.Shared
{
    /// <summary>
    /// The log in model passed from the client to networkconnect in the Login Requests.
    /// </summary>
    public class LogInModel
    {
        /// <summary>
        /// The login name entered to log in
        /// </summary>
        public string LogInName { get; set; }

        /// <summary>
        /// Challenge code is required to proceed with password validation
        /// </summary>
        public string Challange { get; set; }

        /// <summary>
        /// the domain used
        /// </summary>
        public string Domain { get; set; }

        /// <summary>
        /// response used to log in with challenge
        /// </summary>
        public string Response { get; set; }

        /// <summary>
        /// the name of the machine that is calling in
        /// </summary>
        public string MachineName { get; set; }
        /// <summary>
        /// The serialized result of Digital Persona Biom encoding engine
        /// </summary>
        public byte[] SerializedFeatureSet { get; set; }

        /// <summary>
        /// bool to write a success record to the iAudit table.
        /// only set to true if Windows is doing it
        /// </summary>
        public bool WriteSuccessAudit { get; set; }
    }

    /// <summary>
    /// Holds the authentication token and identity server state for the process.
    /// </summary>
    public sealed class MasterAuthTokenSingleton
    {
        #region member data
        /// <summary>
        /// Set when running on the server
        /// </summary>
        public bool RunningFromServer;
        #endregion

        /// <summary>
        /// The location for web Api transactions
        /// </summary>
        public string BaseURL { get; set; }
        /// <summary>
        /// The auth key currently in use for webpai calls
        /// </summary>
        public string AuthToken
        {
            // When IAMUser is set, the getter returns its access token and ignores whatever was
            // assigned here, so a token set through this property is only read while IAMUser is
            // null.
            get
            {
                if (IAMUser != null)
                    return IAMUser.AccessToken;
                else
                    return _authToken;
            }
            // Writing only changes the fallback value; it does not touch IAMUser, so after an
            // identity server login this assignment has no visible effect.
            set
            {
                _authToken = value;
            }
        }
        /// <summary>
        /// The mode currently active.
        /// </summary>
        public AuthMode AuthMode { get; set; }
        /// <summary>
        /// Starts as an empty string rather than null, so AuthToken returns empty, not null, before
        /// any token is set and without IAMUser.
        /// </summary>
        private string _authToken = "";
        /// <summary>
        /// Private so the only instance is the one created through Instance.
        /// </summary>
        private MasterAuthTokenSingleton()
        {
        }
        /// <summary>
        /// The user's roles
        /// </summary>
        public List<Role> UserSolsalioRoles { get; set; }
        /// <summary>
        /// Contains the Identity Server profile, roles, and site information
        /// </summary>
        public IdentityLoginUser IAMUser { get; set; }
        /// <summary>
        /// Contains the deserialized JSON from the identity server, used as a stepping stone.
        /// </summary>
        public IdentityServerResponse IAMServerResponse { get; set; }
        /// <summary>
        /// Relogin Provider, Used by the client to provide a relogin dialog box when authentication fails and identity is required.
        /// </summary>
        public Interfaces.IReloginProvider ReloginProvider { get; set; }

        /// <summary>
        /// Chooses which client id RefreshAccessToken sends; LogInUsingIAM sets it to enuclient.
        /// </summary>
        public IAMRefreshType RefreshType { get; set; }   
        
        #region Singleton Members
        /// <summary>
        /// Volatile so a thread reading instance outside the lock sees a fully constructed object.
        /// </summary>
        private static volatile MasterAuthTokenSingleton instance;
        private static object syncRoot = new object();
        /// <summary>
        /// singleton implementation
        /// </summary>
        public static MasterAuthTokenSingleton Instance
        {
            get
            {
                // The first check avoids taking the lock once the instance exists; the second
                // check inside the lock stops two threads that both saw null from each creating an
                // instance.
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new MasterAuthTokenSingleton();
                    }
                }

                return instance;
            }
        }

        #endregion
        /// <summary>
        /// Gets the Encoded UrlEncoded auth token for seamless  WebAPI calling integration
        /// </summary>
        /// <returns></returns>
        public string GetUrlEncodedAuthToken()
        {
            // UrlEncode turns characters such as '+', '/' and '=' into percent escapes so the
            // token survives being placed in a URL path.
            try
            {
                //we are encoded in base64 and url encoding of the token because the standard WebAPI path encoding does not handle the base64 well
                return System.Web.HttpUtility.UrlEncode(Tortara.Framework.WebAPI.Authentication.Shared.MasterAuthTokenSingleton.Instance.AuthToken);
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
