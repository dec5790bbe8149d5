/*
 * Fetches a patient's current primary billing episode with one GET that carries PatientId in the
 * query string and parses the reply as a BillingEpisode. For example, PatientId 12 requests
 * api/BillingEpisode/GetCurrentPrimaryBillingEpisode?PatientId=12 against
 * MasterAuthTokenSingleton.Instance.BaseURL. The server argument is not read, and any failure is
 * rethrown as TortaraException.
 */
using System;
using System.Net.Http;
using Tortara.Framework.ExceptionManagement;
namespace Tortara.Framework.WebAPI.Client.ServiceWrappers {
    public class BillingEpisodeWrapper {
        private static string CLASS_NAME = "BillingEpisodeServiceWrapper";

        public static async System.Threading.Tasks.Task<Tortara.Framework.WebAPI.Billing.Shared.BillingEpisode> GetCurrentPrimaryBillingEpisode(string server, int PatientId) {
            try {
                var url = $"api/BillingEpisode/GetCurrentPrimaryBillingEpisode?PatientId={PatientId}";

                using (var httpresponse = await Tortara.Framework.WebAPI.Client.UtilClasses.HttpClientHelper.GetHttpClientJson(Tortara.Framework.WebAPI.Authentication.Shared.MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(url)) {
                    var jsonResult = await httpresponse.Content.ReadAsStringAsync();

                    // A reply of the JSON literal null yields a null episode rather than an
                    // exception.
                    return Newtonsoft.Json.JsonConvert.DeserializeObject<Tortara.Framework.WebAPI.Billing.Shared.BillingEpisode>(jsonResult);
                }
            } catch (Exception e) {
                throw new TortaraException(string.Empty, CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), e);
            }
        }
    }
}
