/*
 * Lists the nightly processes and asks the server to run all of them by posting a
 * NightlyProcessCollectionDTO as JSON. Both routes start with web_api_server/api/ relative to the
 * base URL in MasterAuthTokenSingleton. Both parse the reply body with Newtonsoft without checking
 * the response status. Any exception is rethrown as a TortaraException with this class name and
 * the reflected method signature.
 */
using System;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Shared.NightlyProcesses;
using Newtonsoft.Json;
using System.Text;
using System.Reflection;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using System.Threading.Tasks;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Shared.NightlyProcesses.DTOs;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.NightlyProcesses
{
    public static class NightlyProcessCollectionServiceWrapper
    {
        private static string ServiceName = "NightlyProcessCollection";

        private static string CLASS_NAME = "NightlyProcessCollectionServiceWrapper";

        public static async Task<NightlyProcessCollection> GetNightlyProcessesCollection()
        {
            try
            {
                // The web_api_server prefix is part of the relative route, giving
                // web_api_server/api/NightlyProcessCollection/GetNightlyProcessesCollection.
                string route = $@"web_api_server/api/{ServiceName}/GetNightlyProcessesCollection";

                using (System.Net.Http.HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(route))
                {
                    // The body is read and parsed as a collection whatever the status.
                    string contentString = await httpResponse.Content.ReadAsStringAsync();

                    return Newtonsoft.Json.JsonConvert.DeserializeObject<NightlyProcessCollection>(contentString);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME,
                    System.Reflection.MethodInfo.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// Starts the server-side nightly processes described by the DTO and hands back the
        /// server's integer reply.
        /// </summary>
        public static async Task<int> RunAllServerProcesses(NightlyProcessCollectionDTO dto)
        {
            try
            {
                string route = $@"web_api_server/api/{ServiceName}/RunAllServerProcesses";

                // The DTO is serialized into a UTF-8 JSON body and sent in a single POST to
                // RunAllServerProcesses.
                using (System.Net.Http.HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(route, new System.Net.Http.StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(dto), Encoding.UTF8, "application/json")))
                {
                    string contentString = await httpResponse.Content.ReadAsStringAsync();

                    // Returns the integer the service writes back; a body that is not a number
                    // throws and is wrapped as a TortaraException.
                    return Newtonsoft.Json.JsonConvert.DeserializeObject<int>(contentString);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME,
                    System.Reflection.MethodInfo.GetCurrentMethod().ToString(), ex);
            }
        }

    }
}
