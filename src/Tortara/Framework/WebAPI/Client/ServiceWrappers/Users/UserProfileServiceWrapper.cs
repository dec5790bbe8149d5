/*
 * Static async wrappers over the UserProfile endpoints, all following one pattern. Each builds a
 * relative URL under "api/" plus ServiceName, gets a JSON client for
 * MasterAuthTokenSingleton.Instance.BaseURL from HttpClientHelper, sends either a GET with query
 * parameters or a POST with a UTF-8 JSON body, and deserializes the reply with Newtonsoft.Json.
 * Only GetSolsalioUserProfile checks the status code; the others hand whatever body comes back to
 * the deserializer. Every method catches any exception and rethrows it as TortaraException with
 * CLASS_NAME and the method name, keeping the original as the inner exception.
 */
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Shared.Classes.Users;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using System.Text;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Users
{
    /// <summary>
    /// Wrappers for the UserProfile service.
    /// </summary>
    public static class UserProfileServiceWrapper
    {
        /// <summary>
        /// Route segment shared by every URL in this class, so changing it moves all four
        /// endpoints.
        /// </summary>
        static String ServiceName = "UserProfile";
        static string CLASS_NAME = "UserProfileServiceWrapper";
        /// <summary>
        /// String.Format writes the flags as "True" or "False"; with the defaults and site_ids
        /// "1,2" the query is "?isSystem=False&amp;includeInactive=False&amp;site_ids=1,2".
        /// </summary>
        public static async Task<List<SolsalioUserProfile>> GetSolsalioUserProfiles(bool isSystem = false, bool includeInactive = false, string site_ids = null)
        {
            try
            {
                // A null site_ids is formatted as an empty string, which sends "site_ids=" with no
                // value. The value is not URL-encoded, so any separators in it pass through
                // unescaped.
                string url = "api/" + ServiceName + "/GetSolsalioUserProfiles" + String.Format("?isSystem={0}&includeInactive={1}&site_ids={2}", isSystem, includeInactive, site_ids);
                var httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                using (HttpResponseMessage httpresponse = await httpClient.GetAsync(url))
                {
                    var responseContent = await httpresponse.Content.ReadAsStringAsync();
                    var retVal = JsonConvert.DeserializeObject<List<SolsalioUserProfile>>(responseContent);

                    return retVal;
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<SolsalioUserProfile> GetSolsalioUserProfile(int userID)
        {
            try
            {
                string url = "api/" + ServiceName + "/GetSolsalioUserProfile" + String.Format("?userID={0}", userID);
                var httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                using (HttpResponseMessage httpresponse = await httpClient.GetAsync(url))
                {
                    // A non-success status such as 404 throws HttpRequestException here, which the
                    // catch wraps, so the caller gets a TortaraException instead of a parse error
                    // or a null profile.
                    httpresponse.EnsureSuccessStatusCode();
                    var responseContent = await httpresponse.Content.ReadAsStringAsync();
                    // A successful body of JSON null still returns null.
                    var retVal = JsonConvert.DeserializeObject<SolsalioUserProfile>(responseContent);

                    return retVal;
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// The server's answer is parsed as a bare JSON integer; a non-numeric body throws and gets
        /// wrapped.
        /// </summary>
        public static async Task<int> SaveSolsalioUserProfile(SolsalioUserProfile profileToSave)
        {
            try
            {

                string url = "api/" + ServiceName + "/SaveSolsalioUserProfile";
                var httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                // The profile is serialized to JSON and posted with content type application/json.
                using (HttpResponseMessage httpresponse = await httpClient.PostAsync(url, new StringContent(JsonConvert.SerializeObject(profileToSave), Encoding.UTF8, "application/json")))
                {
                    // The body is read by blocking on .Result instead of awaiting it, so this line
                    // waits for the read to finish on the current thread.
                    var responseContent = httpresponse.Content.ReadAsStringAsync().Result;
                    // A body of 42 returns 42; a body that cannot convert to an int throws and is
                    // wrapped below.
                    return JsonConvert.DeserializeObject<int>(responseContent);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// Posts the dto and expects a bare JSON integer back.
        /// </summary>
        public static async Task<int> SendKafkaMessage(UserProfileServiceDTO dto)
        {
            try
            {

                string url = "api/" + ServiceName + "/SendKafkaMessage";
                var httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                // The dto goes out as a UTF-8 JSON body, and the reply is read and parsed as an
                // integer the same way as in SaveSolsalioUserProfile.
                using (HttpResponseMessage httpresponse = await httpClient.PostAsync(url, new StringContent(JsonConvert.SerializeObject(dto), Encoding.UTF8, "application/json")))
                {
                    var responseContent = httpresponse.Content.ReadAsStringAsync().Result;
                    return JsonConvert.DeserializeObject<int>(responseContent);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }
    }
}
