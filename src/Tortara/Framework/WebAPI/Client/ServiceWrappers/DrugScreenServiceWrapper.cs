/*
 * Client-side calls to the drug screen web service. Each method POSTs one object as UTF-8 JSON
 * through the HttpClientHelper JSON client for the MasterAuthTokenSingleton base URL. It parses
 * the reply as an int when creating a sample and as a bool when setting a status, and wraps any
 * failure in a TortaraException.
 */
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Shared.DrugScreen.DrugScreens;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers
{
    public static class DrugScreenServiceWrapper
    {
        private static string CLASS_NAME = "DrugScreenServiceWrapper";

        public static async Task<int> CreateDrugScreenSample(string server, DrugScreenSample sample)
        {
            try
            {
                // Unlike the api/ routes in the other wrappers, this route is prefixed with the
                // server argument, so server srv gives srv/api/DrugScreens/CreateDrugScreenSample.
                var route = server + "/api/DrugScreens/CreateDrugScreenSample";
                // The body is read by blocking on .Result inside the async method and is then
                // parsed as a JSON integer.
                using (var httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(route, new StringContent(JsonConvert.SerializeObject(sample), Encoding.UTF8, "application/json")))
                    return JsonConvert.DeserializeObject<Int32>(httpResponse.Content.ReadAsStringAsync().Result);

            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<bool> SetDrugScreenAcceptableStatus(string server, DrugScreenAcceptableStatus drugScreenAcceptableStatus)
        {
            try
            {
                // Same server-prefixed form as the create route; the reply is parsed as a JSON
                // boolean.
                var route = server + "/api/DrugScreens/SetDrugScreenAcceptableStatus";
                using (var httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(route, new StringContent(JsonConvert.SerializeObject(drugScreenAcceptableStatus), Encoding.UTF8, "application/json")))
                    return JsonConvert.DeserializeObject<bool>(httpResponse.Content.ReadAsStringAsync().Result);

            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }
    }
}
