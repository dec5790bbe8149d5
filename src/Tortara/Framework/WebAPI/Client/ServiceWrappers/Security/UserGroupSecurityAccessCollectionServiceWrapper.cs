/*
 * Reads and saves user and group security access entries through the
 * UserGroupSecurityAccessCollection web API. The three read methods issue GETs whose query strings
 * carry the filters, and they parse the body into a UserGroupSecurityAccessCollection. The two
 * save methods POST a JSON-serialized collection or single entry and parse the reply as an int.
 * Every method gets its client from HttpClientHelper for the base URL held by
 * MasterAuthTokenSingleton and reads the whole body before the response is disposed. Each one
 * wraps any exception in a TortaraException tagged with CLASS_NAME.
 */
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Core.Shared.Security;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Security
{
    public static class UserGroupSecurityAccessCollectionServiceWrapper
    {
        /// <summary>
        /// Path segment after api/ that is shared by every request in this class, so changing it
        /// retargets all five calls.
        /// </summary>
        static string ServiceName = "UserGroupSecurityAccessCollection";
        static string CLASS_NAME = "UserGroupSecurityAccessCollectionServiceWrapper";

        public static async Task<UserGroupSecurityAccessCollection> GetFullUserSecurityAccessCollectionBySecurityType(int groupLevelType, int userOrGroupId, int securityObjectType, bool isSystem)
        {
            try
            {
                // All four arguments are required; for example 2, 15, 4, false yields
                // ?groupLevelType=2&userOrGroupId=15&securityObjectType=4&isSystem=False.
                string url = "api/" + ServiceName + "/GetFullUserSecurityAccessCollectionBySecurityType" + String.Format("?groupLevelType={0}&userOrGroupId={1}&securityObjectType={2}&isSystem={3}", groupLevelType, userOrGroupId, securityObjectType, isSystem);
                var httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                using (HttpResponseMessage httpResponse = await httpClient.GetAsync(url))
                {
                    var responseContent = await httpResponse.Content.ReadAsStringAsync();
                    var retVal = JsonConvert.DeserializeObject<UserGroupSecurityAccessCollection>(responseContent);
                    return retVal;
                }
            }
            catch (Exception ex)
            {
                // The original exception is kept as the inner cause, so the HTTP or JSON error
                // detail is still there for the caller.
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// Single-filter overload that calls the same endpoint as the three-argument overload below
        /// but sends only isSystem.
        /// </summary>
        public static async Task<UserGroupSecurityAccessCollection> GetUserGroupSecurityAccessCollection(bool isSystem)
        {
            try
            {
                string url = "api/" + ServiceName + "/GetUserGroupSecurityAccessCollection" + string.Format("?isSystem={0}", isSystem);
                var httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                using (HttpResponseMessage httpResponse = await httpClient.GetAsync(url))
                {
                    var responseContent = await httpResponse.Content.ReadAsStringAsync();
                    var retVal = JsonConvert.DeserializeObject<UserGroupSecurityAccessCollection>(responseContent);
                    return retVal;
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<UserGroupSecurityAccessCollection> GetUserGroupSecurityAccessCollection(bool isSystem, int? groupLevelType, int? userOrGroupId)
        {
            try
            {
                // A null group level or id formats as an empty value. So isSystem true with both
                // null sends ?isSystem=True&groupLevelType=&userOrGroupId=, whereas the
                // one-argument overload leaves those keys out entirely.
                string url = "api/" + ServiceName + "/GetUserGroupSecurityAccessCollection" + string.Format("?isSystem={0}&groupLevelType={1}&userOrGroupId={2}", isSystem, groupLevelType, userOrGroupId);
                var httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                using (HttpResponseMessage httpResponse = await httpClient.GetAsync(url))
                {
                    var responseContent = await httpResponse.Content.ReadAsStringAsync();
                    var retVal = JsonConvert.DeserializeObject<UserGroupSecurityAccessCollection>(responseContent);
                    return retVal;
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<int> SaveUserGroupSecurityCollection(UserGroupSecurityAccessCollection secCollection)
        {
            try
            {

                // There is no query string here; the whole collection travels in the POST body.
                string url = "api/" + ServiceName + "/SaveUserGroupSecurityCollection";

                var httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                // The collection is serialized with Newtonsoft.Json and sent as UTF-8
                // application/json content.
                using (HttpResponseMessage httpResponse = await httpClient.PostAsync(url, new StringContent(JsonConvert.SerializeObject(secCollection), Encoding.UTF8, "application/json")))
                {
                    var responseContent = await httpResponse.Content.ReadAsStringAsync();
                    // The reply body is parsed as a bare JSON number, so a body of 3 returns 3.
                    var retVal = JsonConvert.DeserializeObject<int>(responseContent);
                    return retVal;
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// Saves one entry rather than a whole collection, using the same POST-and-parse-int
        /// pattern as SaveUserGroupSecurityCollection.
        /// </summary>
        public static async Task<int> SaveUserGroupSecurityItem(UserGroupSecurityAccess item)
        {
            try
            {
                string url = "api/" + ServiceName + "/SaveUserGroupSecurityItem";
                var httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                using (HttpResponseMessage httpResponse = await httpClient.PostAsync(url, new StringContent(JsonConvert.SerializeObject(item), Encoding.UTF8, "application/json")))
                {
                    var responseContent = await httpResponse.Content.ReadAsStringAsync();
                    var retVal = JsonConvert.DeserializeObject<int>(responseContent);
                    return retVal;
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }
    }
}
