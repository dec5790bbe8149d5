/*
 * Builds embedded-page links and posts HL7 messages to a remote service, using settings read from
 * Preferences and per-user credentials. GetOpenPMURL reads the host, endpoint paths and client
 * credentials, renews the token when needed and builds the link query. The token, refresh token
 * and expiry live on the instance, so one object carries its token from call to call.
 * GetOpenPMToken is the only method that changes them. Failures in the public wrapped methods
 * reach callers as TortaraException, with this class and method added to its call stack.
 */
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Core.Shared.Preferences;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Security.Authentication;
using System.Net.Http.Formatting;
using Tortara.Framework.Common;
using System.Net.Http.Headers;

namespace Solsalio.Integration
{
    public class OpenPMMgmt
    {
        private static string CLASS_NAME = "OpenPMMgmt";
        /// <summary>
        /// Set only from the authentication reply and read when building links; an instance starts
        /// with no token.
        /// </summary>
        public string AccessToken { get; set; }
        /// <summary>
        /// Starts at DateTime.MinValue, so the first GetOpenPMURL call on a new instance always
        /// fetches a token.
        /// </summary>
        public DateTime AccessTokenExpires { get; set; }
        public string RefreshToken { get; set; }
        private string _remoteServer;
        private Preferences _preferences;



        #region API Login Architecture

        /// <summary>
        /// Shape of the JSON token reply; the lowercase property names must match the reply's keys
        /// for Json.NET to fill them.
        /// </summary>
        public class AuthServerResponse
        {
            public string access_token { get; set; }
            public string refresh_token { get; set; }
            public long expires_in { get; set; }
        }

        #endregion API Login Architecture

        /// <summary>
        /// Only this constructor sets the preferences and server that GetOpenPMURL reads; the
        /// parameterless one leaves both unset.
        /// </summary>
        public OpenPMMgmt(string remoteServer, Preferences prefs)
        {
            string methodName = "";

            try
            {
                _remoteServer = remoteServer;
                _preferences = prefs;
            }
            catch (TortaraException be)
            {
                be.CallStack.Push(CLASS_NAME, methodName);
                throw be;
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, methodName, e);
            }
        }

        public OpenPMMgmt() { }

        public string GetOpenPMURL(int UserID, int applicationID, string program, string patientDisplayID)
        {
            string methodName = "GetOpenPMURL";
            try
            {

                string hostname = _preferences.GetPreference("OpenPMHostName");
                string APIEndpointPath = _preferences.GetPreference("OpenPMAPIEndpointPath");
                string EmbeddedEndpointPath = _preferences.GetPreference("OpenPMEmbeddedEndpointPath");
                string clientID = CommonMethods.GetApplicationUserID(_remoteServer, UserID, applicationID);
                string clientSecret = CommonMethods.GetApplicationPassword(_remoteServer, UserID, applicationID);

                DateTime currentTime = DateTime.UtcNow;
                currentTime = currentTime.ToUniversalTime();
                // Renews when fewer than 10 seconds of validity remain: with a token expiring 100
                // s from now, a call at 95 s sees 95 + 10 > 100 and fetches a new one.
                if (currentTime.AddSeconds(10) > this.AccessTokenExpires)
                {
                    this.AccessToken = this.RefreshToken;
                    // Waits for the renewal, so the link below carries the token it fetches.
                    Task.Run(() => GetValidTokenAsync(hostname, APIEndpointPath, clientID, clientSecret)).GetAwaiter().GetResult();
                }

                // An empty client ID yields null instead of a link, even though the token fetch
                // above has already run.
                if (clientID.Length > 0)
                {
                    if (patientDisplayID.Length > 0)
                    {
                        // With host "h", path "p", client "c", token "t", program "x" and patient
                        // "9", this gives "h/p?id=c&pw=t&prg=x&param9=9"; values are joined as
                        // they are, with no escaping.
                        return hostname + "/" + EmbeddedEndpointPath + "?id=" + clientID + "&pw=" + this.AccessToken + "&prg=" + program + "&param9=" + patientDisplayID;
                    }
                    else
                    {
                        return hostname + "/" + EmbeddedEndpointPath + "?id=" + clientID + "&pw=" + this.AccessToken + "&prg=" + program;
                    }

                }
                else
                {
                    return null;
                }
            }
            catch (TortaraException be)
            {
                be.CallStack.Push(CLASS_NAME, methodName);
                throw be;
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, methodName, e);
            }
        }

        /// <summary>
        /// Posts the credentials, direction, message text and a fixed get=ack field as a form to
        /// hostname/APIHL7EndpointPath, then returns the instance's AccessToken as it stands.
        /// </summary>
        public async Task<string> PostOpenPMHL7Message(string HL7Message, string direction, string hostname, string APIHL7EndpointPath, string APIUserID, string APIPassword)
        {	
            string methodName = "PostOpenPMHL7Message";
            try
            {
                using (HttpClient client = new HttpClient())
                {
                    Dictionary<string, string> authHeaderDict = new Dictionary<string, string>();
                    authHeaderDict.Add("userid", APIUserID);
                    authHeaderDict.Add("password", APIPassword);
                    authHeaderDict.Add("direction", direction);
                    authHeaderDict.Add("hl7msg", HL7Message);
                    authHeaderDict.Add("get", "ack");

                    var request = new HttpRequestMessage()
                    {
                        Method = HttpMethod.Post,
                        RequestUri = new Uri(hostname + "/" + APIHL7EndpointPath),
                        Content = new FormUrlEncodedContent(authHeaderDict)
                    };

                    request.Content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");

                    using (HttpResponseMessage response = await client.SendAsync(request))
                    {
                        // A non-success status raises AuthenticationException; the general catch
                        // below wraps it in a TortaraException.
                        if (response.IsSuccessStatusCode == false)
                            throw new System.Security.Authentication.AuthenticationException();

                        string responseString = await response.Content.ReadAsStringAsync();
                        JsonConvert.DeserializeObject<OpenPMMgmt.AuthServerResponse>(responseString);
                    }
                }

                return this.AccessToken;
            }
            catch (TortaraException be)
            {
                be.CallStack.Push(CLASS_NAME, methodName);
                throw be;
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, methodName, e);
            }
        }

        /// <summary>
        /// Fetches a new token every time, without checking the expiry, and returns the stored
        /// result; errors pass through unwrapped.
        /// </summary>
        public async Task<string> GetValidTokenAsync(string hostname, string APIEndpointPath, string clientID, string clientSecret)
        {
            await GetOpenPMToken(hostname, APIEndpointPath, clientID, clientSecret);
            return this.AccessToken;
        }

        /// <summary>
        /// Posts a client-credentials grant to hostname/APIEndpointPath/Authenticate, so "h" and
        /// "api" give "h/api/Authenticate", then stores the token, refresh token and expiry on the
        /// instance.
        /// </summary>
        private async Task<string> GetOpenPMToken(string hostname, string APIEndpointPath, string clientID, string clientSecret)
        {
            using (HttpClient client = new HttpClient())
            {
                Dictionary<string, string> authHeaderDict = new Dictionary<string, string>();
                authHeaderDict.Add("grant_type", "client_credentials");
                authHeaderDict.Add("client_id", clientID);
                authHeaderDict.Add("client_secret", clientSecret);

                var request = new HttpRequestMessage()
                {
                    Method = HttpMethod.Post,
                    RequestUri = new Uri(hostname + "/" + APIEndpointPath+ "/Authenticate"),
                    Content = new FormUrlEncodedContent(authHeaderDict)
                };
                request.Content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");

                using (HttpResponseMessage response = await client.SendAsync(request))
                {
                    // This method has no catch, so the exception reaches the caller; from
                    // GetOpenPMURL it arrives wrapped as a TortaraException.
                    if (response.IsSuccessStatusCode == false)
                        throw new System.Security.Authentication.AuthenticationException();

                    var responseString = await response.Content.ReadAsStringAsync();
                    OpenPMMgmt.AuthServerResponse oAuthServerResponse = JsonConvert.DeserializeObject<OpenPMMgmt.AuthServerResponse>(responseString);
                    this.AccessToken = oAuthServerResponse.access_token;
                    this.RefreshToken = oAuthServerResponse.refresh_token;

                    DateTime currentTime = DateTime.UtcNow;
                    currentTime = currentTime.ToUniversalTime();
                    // Expiry is the time the reply was read plus expires_in seconds, so 3600 gives
                    // one hour; a reply with no expires_in leaves 0, and the token counts as
                    // already expired.
                    this.AccessTokenExpires = currentTime.AddSeconds(oAuthServerResponse.expires_in);
                }
            }
            return this.AccessToken;
        }
    }
}
