/*
 * Fetches the full schedule type collection from api/ScheduleTypeCollection with a GET, using the
 * base address held by MasterAuthTokenSingleton. The reply body is parsed with Newtonsoft into a
 * ScheduleTypeCollection. Any failure is rethrown as a TortaraException that carries this class
 * name and the original exception.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Pharmacy.Shared.DoseInformation;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers
{
    public static class ScheduleTypeCollectionServiceWrapper
    {
        private static string CLASS_NAME = "ScheduleTypeCollectionServiceWrapper";

        public static async Task<ScheduleTypeCollection> GetScheduleTypeCollection(string server)
        {
            try
            {
                HttpClient httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                string CommandString = "api/ScheduleTypeCollection/GetScheduleTypeCollection";
                using (HttpResponseMessage httpResponse = await httpClient.GetAsync(CommandString))
                {
                    // No query values are sent, so each call asks for the same whole collection; a
                    // JSON null reply returns null.
                    return Newtonsoft.Json.JsonConvert.DeserializeObject<ScheduleTypeCollection>(await httpResponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("",
                CLASS_NAME,
                System.Reflection.MethodBase.GetCurrentMethod().ToString(),
                ex);
            }
        }
    }
}
