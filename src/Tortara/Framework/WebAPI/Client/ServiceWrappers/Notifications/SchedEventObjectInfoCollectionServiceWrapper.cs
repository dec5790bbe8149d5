/*
 * Fetches the full set of scheduler event objects from the web API in a single GET and returns it
 * as a SchedEventObjectInfoCollection. The relative path is built from ServiceName and sent
 * through the JSON client obtained for the base URL held by MasterAuthTokenSingleton. The body is
 * parsed with type-name metadata ignored, and any failure comes back wrapped in a
 * TortaraException.
 */
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Shared.Scheduler;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Notifications
{
    public static class SchedEventObjectInfoCollectionServiceWrapper
    {
        private static string ServiceName = "SchedEventObjectInfoCollection";
        private static string CLASS_NAME = "SchedEventObjectInfoServiceWrapper";

        #region Methods

        public static async Task<SchedEventObjectInfoCollection> GetSchedEventObjectCollection()
        {
            try
            {
                String pathString;
                pathString = "api/" + ServiceName + "/GetSchedEventObjectCollection";
                using (var httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(pathString))
                {
                    // The status code is not checked, so whatever body the server sends is handed
                    // to the parser.
                    return JsonConvert.DeserializeObject<SchedEventObjectInfoCollection>(await httpResponse.Content.ReadAsStringAsync(), new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.None });
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), ex);
            }
        }

        #endregion
    }
}
