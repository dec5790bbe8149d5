/*
 * Calls the GracePeriod web API to delete, fetch or save a patient's grace period. Each method
 * builds a relative route from serviceRoute, sends a GET or a JSON POST through the client
 * HttpClientHelper gives for MasterAuthTokenSingleton.Instance.BaseURL, and deserializes the body
 * with Newtonsoft.Json. The methods share no state beyond two static strings, and any exception is
 * rethrown wrapped in a TortaraException.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using System.Text;
using System.Net.Http;
using System.Reflection;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Accounting.Shared;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Newtonsoft.Json;
using Tortara.Framework.ExceptionManagement;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Accounting
{
    public static class GracePeriodServiceWrapper
    {
        /// <summary>
        /// Path segment placed after "api/" in all three routes.
        /// </summary>
        private static string serviceRoute = "GracePeriod";
        private static string CLASS_NAME = "GracePeriodServiceWrapper";

        public static async Task<int> DeleteGracePeriod(int ipatientID, int userID)
        {
            try
            {
                // The query key is "ipatientID", not "patientID" as in the contracts routes;
                // patientID 42 and userID 7 give
                // "api/GracePeriod/DeleteGracePeriod?ipatientID=42&userID=7".
                string LcStrRoute = $"api/{serviceRoute}/DeleteGracePeriod?ipatientID={ipatientID}&userID={userID}";
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(LcStrRoute))
                {
                    // No status check is made, so an error response's body is parsed as an int as
                    // well, and a body that is not a number throws and is wrapped.
                    var lcIntReturn = await httpResponse.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<int>(lcIntReturn);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<GracePeriod> GetGracePeriod(int ipatientID)
        {
            try
            {
                string LcStrRoute = $"api/{serviceRoute}/GetGracePeriod?ipatientID={ipatientID}";
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(LcStrRoute))
                {
                    var lcIntReturn = await httpResponse.Content.ReadAsStringAsync();
                    // A body of JSON null yields a null GracePeriod rather than an exception.
                    return JsonConvert.DeserializeObject<GracePeriod>(lcIntReturn);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<int> SaveGracePeriod(GracePeriod gracePeriod)
        {
            try
            {
                string LcStrRoute = $"api/{serviceRoute}/SaveGracePeriod";
                // The GracePeriod object is serialized as given into a UTF-8 JSON body; unlike
                // SaveContractItems, the status code is never checked, so an error response still
                // reaches the parse below.
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(LcStrRoute, new StringContent(JsonConvert.SerializeObject(gracePeriod), Encoding.UTF8, "application/json")))
                {
                    var lcIntReturn = await httpResponse.Content.ReadAsStringAsync();

                    // The int returned is whatever number the service writes in its body. A
                    // non-numeric body throws and is wrapped as a TortaraException.
                    return JsonConvert.DeserializeObject<int>(lcIntReturn);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }
    }
}
