/*
 * Signs a user in to the identity server with the OAuth password grant, and reads the user ID
 * claim from an access token. LogInUsingIAM posts to the token endpoint, then writes the tokens,
 * expiry, site and IAM mode into MasterAuthTokenSingleton. After that, AuthToken reads return the
 * IAM access token, and IdentityLoginUser can refresh it. PullUserIDFromJWT uses JWTDecoder to
 * read the profile_id claim.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;



namespace Tortara.Framework.WebAPI.Authentication.Shared.Utils
{
    public static class IAMLoginHelper
    {
        /// <summary>
        /// Logs in to the identity server with the password grant and stores the tokens in the MasterAuthTokenSingleton
        /// </summary>
        /// <returns></returns>
        public static RemotePrincipal LogInUsingIAM(string site_id, string identity_server,string identity_api_route_prefix, string apiUser, string apiPassword)
        {
            try
            {
                using (var client = HttpClientFactory.Create())
                {
                    // tortara.client is the same client id that RefreshAccessToken sends for
                    // IAMRefreshType.enuclient, the refresh type stored below.
                    var values = new[]
                    {
                        new KeyValuePair<string, string>("client_id", "tortara.client"),
                        new KeyValuePair<string, string>("grant_type", "password"),
                        new KeyValuePair<string, string>("username", apiUser),
                        new KeyValuePair<string, string>("password", apiPassword),
                        new KeyValuePair<string, string>("site_id", site_id)
                    };

                    string scheme = "http";

                    if (identity_server.StartsWith("https"))
                    {
                        scheme = "https";
                    }


                    Uri uri = new Uri(scheme + "://" + identity_server.Replace("/api/iam", "").Replace("https://", "").Replace("http://", "") + identity_api_route_prefix + "/connect/token");

                    Console.WriteLine(String.Format("IAM_URL IS: {0}",uri));

                    var content = new FormUrlEncodedContent(values);

                    // .Result blocks until the POST completes, and async failures surface wrapped
                    // in AggregateException.
                    using (var result = client.PostAsync(uri, content).Result)
                    {
                        // On a non-success status nothing is stored and HttpRequestException is
                        // thrown, so no principal is returned.
                        result.EnsureSuccessStatusCode();
                        if (result.IsSuccessStatusCode)
                        {
                         

                            var token = JsonConvert.DeserializeObject<LogIn.IdentityServerResponse>(result.Content.ReadAsStringAsync().Result);
                            MasterAuthTokenSingleton.Instance.AuthMode = AuthMode.enuIAM;
                            MasterAuthTokenSingleton.Instance.RefreshType = LogIn.IAMRefreshType.enuclient;

                            // Setting IAMUser makes AuthToken return this access token instead of
                            // its own stored value. Guid.Parse throws FormatException if site_id
                            // is not a GUID, after the tokens were already received.
                            MasterAuthTokenSingleton.Instance.IAMUser = new LogIn.IdentityLoginUser
                            {
                                AccessToken = token.access_token,
                                AccessTokenExpires = DateTime.UtcNow.ToUniversalTime().AddSeconds(token.expires_in),
                                IAMEntryPoint = identity_server,
                                RefreshToken = token.refresh_token,
                                SiteId = Guid.Parse(site_id)
                            };
                            // Stores a copy of the token fields as IAMServerResponse.
                            MasterAuthTokenSingleton.Instance.IAMServerResponse = new LogIn.IdentityServerResponse
                            {
                                 access_token = token.access_token,
                                expires_in = token.expires_in,
                                refresh_token    = token.refresh_token,
                                scope  = token.scope
                            };
                        }
                    }

                    //there is no good reason for evenreturning a remote Principal.  We have thethe identity server login stuff because its shared.
                    return new RemotePrincipal("system", MasterAuthTokenSingleton.Instance.AuthToken);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static string PullUserIDFromJWT(string AccessToken)
        {
            try
            {
           
                // SingleOrDefault throws if several profile_id claims exist; with none it returns
                // null, so .Value throws NullReferenceException.
                return JWTDecoder.DecodeJWT(AccessToken).Claims.Where(c => c.Type == "profile_id").SingleOrDefault().Value;
              
            }
            catch (Exception)
            {
                throw;
            }
        }


    }
}
