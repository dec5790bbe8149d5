/*
 * Reads and saves user preferences and asks the server to reset its preference cache. Each call
 * builds a client from MasterAuthTokenSingleton's base URL, and only GetPreferences accepts an
 * override token. The save and reset calls return 0 once the reply has been read, without
 * examining its text.
 */
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Core.Shared.Preferences;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers
{
    public static class PreferenceServiceWrapper
    {
        private static string CLASS_NAME = "PreferenceServiceWrapper";
        private const string ServiceName = "Preferences";

        /// <summary>
        /// Sends a GET with no arguments and parses the reply as a list of Preference; a null reply
        /// yields a null list.
        /// </summary>
        public async static Task<List<Preference>> GetPreferences(string server, string overrideAuthToken = null)
        {
            try
            {
                var endpoint = $"api/Preferences/GetPreferences";
                using (var httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL, overrideAuthToken).GetAsync(endpoint))
                {
                    var result = JsonConvert.DeserializeObject<List<Preference>>(await httpResponse.Content.ReadAsStringAsync());

                    return result;
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", PreferenceServiceWrapper.CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }

        public async static Task<int> SavePreference(
            string server,
            Preference toSave)
        {
            try
            {
                var endpoint = $"api/Preferences/SavePreference";
                using (var httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(endpoint, new StringContent(JsonConvert.SerializeObject(toSave), Encoding.UTF8, "application/json")))
                {
                    // The body is read into a string and not parsed, so a reply of any form counts
                    // as success. Only a send failure or a read failure reaches the catch.
                    var result = await httpResponse.Content.ReadAsStringAsync();
                    return 0;
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", PreferenceServiceWrapper.CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }

        /// <summary>
        /// Unlike the other calls, failures rethrow unchanged rather than being wrapped in a
        /// TortaraException.
        /// </summary>
        public async static Task<int> ResetCache()
        {
            try
            {
                var endpoint = $"api/Preferences/ResetCache";
                // Sent as a GET with no body; the reply is read and 0 is returned regardless of
                // its content.
                using (var httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(endpoint))
                {
                    var result = await httpResponse.Content.ReadAsStringAsync();
                    return 0;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

    }
}
