/*
 * Lists the cloud pages from the TortaraCloudPageInfo web API route and returns the JSON array
 * parsed as a List of TortaraCloudPageInfo.
 */
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Shared.TortaraCloud;
using Newtonsoft.Json;
using System.Net.Http;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using System;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Integration.TortaraCloud
{
    public static class TortaraCloudPageInfoServiceWrapper
    {
        private static string ServiceName = "TortaraCloudPageInfo";
        private static string CLASS_NAME = "TortaraCloudPageInfoServiceWrapper";
        
        public static async Task<List<TortaraCloudPageInfo>> GetCloudPages()
        {
            try
            {
                // nameof ties the action segment to the method name, giving
                // "api/TortaraCloudPageInfo/GetCloudPages".
                string uri = "api/" + ServiceName + "/" + nameof(GetCloudPages);
                using (var response = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(uri))
                {
                    // The whole body is read into one string and then parsed, and the response is
                    // disposed after the list is built.
                    return JsonConvert.DeserializeObject<List<TortaraCloudPageInfo>>(await response.Content.ReadAsStringAsync());
                }
            }
            catch (Exception exception)
            {
                // Failures reach the caller as a TortaraException that carries CLASS_NAME and the
                // inner exception.
                throw new TortaraException("", CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().ToString(), exception);
            }
        }
    }
}
