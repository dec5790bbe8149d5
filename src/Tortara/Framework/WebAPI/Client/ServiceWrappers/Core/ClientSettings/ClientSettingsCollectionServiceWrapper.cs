/*
 * Client-side calls to the ClientSettingsCollection web API endpoints that read, save and delete
 * client settings for a workstation and user. The two reads build a GET query string and
 * deserialize a ClientSettingsCollection. Save and delete post a ClientSetting as UTF-8 JSON and
 * parse an integer from the body. Each call takes the JSON client for MasterAuthTokenSingleton's
 * base URL, and any failure is rethrown as a TortaraException.
 */
namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Core.ClientSettings
{
    using Tortara.Framework.ExceptionManagement;
    using Tortara.Framework.WebAPI.Authentication.Shared;
    using Tortara.Framework.WebAPI.Client.UtilClasses;
    using Tortara.Framework.WebAPI.Core.Shared;
    using Newtonsoft.Json;
    using System;
    using System.Net.Http;
    using System.Reflection;
    using System.Text;
    using System.Threading.Tasks;

    public static class ClientSettingsCollectionServiceWrapper
    {
        /// <summary>
        /// Class label passed to each TortaraException thrown below.
        /// </summary>
        private static string CLASS_NAME = "ClientSettingsCollectionServiceWrapper";

        /// <summary>
        /// Route segment placed between api/ and each action name.
        /// </summary>
        private static string ServiceName = "ClientSettingsCollection";

        public static async Task<int> DeleteClientSetting(ClientSetting clientSetting)
        {
            try
            {
                var RestUri = "api/" + ServiceName + "/DeleteClientSetting";

                using (HttpResponseMessage r = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(RestUri, new StringContent(JsonConvert.SerializeObject(clientSetting), Encoding.UTF8, "application/json")))
                {
                    // The response body must be a plain integer string. A non-numeric body, such
                    // as an error page, throws FormatException, which is rethrown below as a
                    // TortaraException. Blocking on .Result inside an async method can deadlock
                    // under a synchronization context.
                    return Convert.ToInt32(r.Content.ReadAsStringAsync().Result);
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }

        /// <summary>
        /// Fetches the settings for one workstation and user, optionally passing a single
        /// clientSettingID as well.
        /// </summary>
        public static async Task<ClientSettingsCollection> GetClientSettings(string workstationId, long userId, long? clientSettingID = null)
        {
            try
            {
                // A null clientSettingID formats as an empty string, so GetClientSettings("WS1",
                // 42) requests ...?workstationId=WS1&userId=42&clientSettingID= with the key
                // present but empty.
                var RestUri = string.Format("api/{0}/GetClientSettings?workstationId={1}&userId={2}&clientSettingID={3}", ServiceName, workstationId, userId, clientSettingID);

                using (HttpResponseMessage r = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(RestUri))
                {
                    var result = r.Content.ReadAsStringAsync().Result;

                    // A JSON null body yields a null collection.
                    return JsonConvert.DeserializeObject<ClientSettingsCollection>(result);
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }

        /// <summary>
        /// Builds the same workstation and user query as GetClientSettings, without the setting ID,
        /// and sends it to the ForGrid action.
        /// </summary>
        public static async Task<ClientSettingsCollection> GetClientSettingsForGrid(string workstationId, long userId)
        {
            try
            {
                var RestUri = string.Format("api/{0}/GetClientSettingsForGrid?workstationId={1}&userId={2}", ServiceName, workstationId, userId);

                using (HttpResponseMessage r = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(RestUri))
                {
                    var result = r.Content.ReadAsStringAsync().Result;

                    return JsonConvert.DeserializeObject<ClientSettingsCollection>(result);
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }

        public static async Task<int> SaveClientSetting(ClientSetting clientSetting)
        {
            try
            {
                var RestUri = "api/" + ServiceName + "/SaveClientSetting";

                using (HttpResponseMessage r = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(RestUri, new StringContent(JsonConvert.SerializeObject(clientSetting), Encoding.UTF8, "application/json")))
                {
                    // Parsed the same way as in DeleteClientSetting, so the same rules on the body
                    // apply.
                    return Convert.ToInt32(r.Content.ReadAsStringAsync().Result);
                }
            }
            catch (Exception e)
            {
                // The wrapping exception carries an empty message; the detail is in the inner
                // exception.
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }
    }
}
