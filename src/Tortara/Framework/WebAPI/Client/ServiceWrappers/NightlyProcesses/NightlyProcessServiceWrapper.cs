/*
 * Asks the server to run one nightly process by posting a NightlyProcessDTO as UTF-8 JSON to
 * web_api_server/api/NightlyProcess/RunProcess. It returns the integer parsed from the reply body,
 * with no status check. Any exception is rethrown as a TortaraException with this class name and
 * the reflected method.
 */
using System;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Shared.NightlyProcesses.DTOs;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.NightlyProcesses
{
    public static class NightlyProcessServiceWrapper
    {
        private static string ServiceName = "NightlyProcess";

        private static string CLASS_NAME = "NightlyProcessServiceWrapper";

        public static async System.Threading.Tasks.Task<int> RunProcess(NightlyProcessDTO dto)
        {
            try
            {
                // Despite its name, method holds the relative route, which is resolved against the
                // base URL from MasterAuthTokenSingleton.
                var method = $@"web_api_server/api/{ServiceName}/RunProcess";

                using (var httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL)
                    .PostAsync(method, new System.Net.Http.StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(dto), System.Text.Encoding.UTF8, "application/json")))
                {
                    var contentString = await httpResponse.Content.ReadAsStringAsync();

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
