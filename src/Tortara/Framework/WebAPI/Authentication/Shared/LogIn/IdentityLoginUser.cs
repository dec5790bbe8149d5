namespace Tortara.Framework.WebAPI.Authentication.Shared.LogIn
{
    using System;
    using System.Threading.Tasks;
    using System.Net.Http;
    using Newtonsoft.Json;
    using System.Collections.Generic;
    using System.Net.Http.Headers;
    using System.Security.Authentication;


    public enum IAMClientType
    {
        /// <summary>
        /// used by IAMOfficeClient.exe and Solsalio.exe
        /// </summary>
        enuSolsalio = 0,
        /// <summary>
        /// used by Digital kiosk executable
        /// </summary>
        enuKiosk = 1,
        /// <summary>
        /// used by queue view executable
        /// </summary>
        enuQueueView = 2,
        /// <summary>
        /// used by the job scheduler
        /// </summary>
        enuJobScheduler = 3

    }
    /// <summary>
    /// Chooses the client id used in RefreshAccessToken: enuclient sends "tortara.client",
    /// anything else sends "tortara.web".
    /// </summary>
    public enum IAMRefreshType
    {
        enuclient = 0,
        enuWeb = 1
    }
    /// <summary>
    /// Used by method applications to perform seamless auth through idenitity server.
    /// </summary>
    public class IdentityLoginUser : System.EventArgs
    {
        /// <summary>
        /// The login token used by Bearer auth
        /// </summary>
        public string AccessToken { get; set; }
        /// <summary>
        /// Where to use refresh token
        /// </summary>
        public DateTime AccessTokenExpires { get; set; }



        /// <summary>
        /// the refreshtoken to use
        /// </summary>
        public string RefreshToken { get; set; }
        /// <summary>
        /// the site id this login pertains to
        /// </summary>
        public System.Guid SiteId { get; set; }
        /// <summary>
        /// The site name the login is emmitted under
        /// </summary>
        public string SiteName { get; set; }
        /// <summary>
        /// the app server the site is assigned to
        /// </summary>
        public string AppServer { get; set; }
        /// <summary>
        /// contains the entrypoint URL + WebAPI Route prefix
        /// </summary>

        private string iamEntryPoint;
        public string IAMEntryPoint
        {
            //can't specifiy a slash on the end of iam endpoint
            get
            {
                // Throws NullReferenceException if it is read before being set.
                return this.iamEntryPoint.TrimEnd('/');
            }
            set
            {
                this.iamEntryPoint = value;
            }
        }


        /// <summary>
        /// IAM Server
        /// </summary>
        public string IdentityAPIServer { get; set; }

        /// <summary>
        /// IAM api server route prefix
        /// </summary>
        public string IdentityAPIServerRoutePrefix { get; set; }


        /// <summary>
        /// Null until the first GetValidToken call finishes, so the interval check cannot fire on
        /// that first call.
        /// </summary>
        private DateTime? _refreshTokenLastChecked = null;
        /// <summary>
        /// RefreshTokenInterval is in seconds. The refresh_token argument is what gets sent, not
        /// the RefreshToken property.
        /// </summary>
        public async Task<string> GetValidToken(IAMRefreshType type, string refresh_token, IAMClientType clientType =IAMClientType.enuSolsalio, int? RefreshTokenInterval = null)
        {
            try
            {
                var utcnow = DateTime.UtcNow.ToUniversalTime();

                //support for API scenarios whereby this also has to run on older methods that don't use secondsDiff
                int secondsDiff = 0;


                // A negative value moves the expiry earlier: with -300 the job scheduler refreshes
                // once the token is within five minutes of expiring, and the other clients once it
                // is within ten seconds.
                switch (clientType)
                {
                    case IAMClientType.enuSolsalio:
                        secondsDiff = -10;
                        break;
                    case IAMClientType.enuQueueView:
                        secondsDiff = -10;
                        break;
                    case IAMClientType.enuKiosk:
                        secondsDiff = -10;
                        break;

                    case IAMClientType.enuJobScheduler:
                        secondsDiff = -300;
                        break;
                    default:
                        secondsDiff = -10;
                        break;
                }




                //Refresh shortly before the access token expires or, when an interval is given, once the interval since the last check has passed.
                if (!RefreshTokenInterval.HasValue && AccessTokenExpires.AddSeconds(secondsDiff) < utcnow || (RefreshTokenInterval.HasValue && (AccessTokenExpires.AddSeconds(secondsDiff) < utcnow || (_refreshTokenLastChecked.HasValue && _refreshTokenLastChecked.Value.AddSeconds(RefreshTokenInterval.Value) < utcnow))))
                {
                    // Blocks this thread on the refresh; the return value is always 0. If the
                    // refresh fails and ReloginProvider is set, the AccessToken of the login it
                    // returns is returned.
                    int retval = Task.Run(async () => await RefreshAccessToken(type, refresh_token)).Result;
                }

                // Updated on every call, even when no refresh happened, so the interval is counted
                // from the last check and not from the last refresh.
                _refreshTokenLastChecked = System.DateTime.UtcNow;
                return AccessToken;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public async Task<int> RefreshAccessToken(IAMRefreshType type, string refresh_token)
        {
            try
            {
                var requestGuid = System.Guid.NewGuid();

                // Not disposed here.
                var client = HttpClientFactory.Create();

                var values = new Dictionary<String, String>();

                values.Add("client_id", type == IAMRefreshType.enuclient ? "tortara.client" : "tortara.web");
                values.Add("grant_type", "refresh_token");
                values.Add("refresh_token", refresh_token);
                values.Add("site_id", SiteId.ToString());

                string scheme = "http";

                // Throws NullReferenceException when IdentityAPIServer is null. Note that
                // LogInUsingIAM sets IAMEntryPoint and never this property.
                if (IdentityAPIServer.StartsWith("https"))
                {
                    scheme = "https";
                }


                // The URI is built the same way as in LogInUsingIAM.
                var request = new HttpRequestMessage()
                {
                    Method = HttpMethod.Post,
                    RequestUri = new Uri(scheme + "://" + IdentityAPIServer.Replace("/api/iam", "").Replace("https://", "").Replace("http://", "") + IdentityAPIServerRoutePrefix + "/connect/token"),
                    Content = new FormUrlEncodedContent(values)
                };

                request.Content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");


                using (var response = await client.SendAsync(request))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        var token = JsonConvert.DeserializeObject<IdentityServerResponse>(await response.Content.ReadAsStringAsync());
                        // Expiry is recalculated from the local clock, and the refresh token is
                        // replaced with the one just issued.
                        AccessToken = token.access_token;
                        RefreshToken = token.refresh_token;
                        AccessTokenExpires = DateTime.UtcNow.ToUniversalTime().AddSeconds(token.expires_in);
                    }
                    else
                    {
                        var content = await response.Content.ReadAsStringAsync();

                        // The login PresentLogin returns gives this instance its tokens.
                        if (MasterAuthTokenSingleton.Instance.ReloginProvider != null)
                        {
                            var login = MasterAuthTokenSingleton.Instance.ReloginProvider.PresentLogin();
                            AccessToken = login.AccessToken;
                            RefreshToken = login.RefreshToken;
                            AccessTokenExpires = login.AccessTokenExpires;
                        }
                        else
                        {
                            throw new AuthenticationException("IAM Authentication Failure. These could indicate your refresh token has expired.");
                        }
                    }


                }

                return 0;
            }
            catch (Exception)
            {
                throw;
            }
        }

    }
}
