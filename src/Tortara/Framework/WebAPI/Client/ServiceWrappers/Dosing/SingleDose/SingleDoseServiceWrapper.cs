/*
 * Fetches one SingleDose record by id from the SingleDose Web API route. It builds a relative GET
 * path, sends it through HttpClientHelper's JSON client with the base URL read from
 * MasterAuthTokenSingleton, and deserializes the body with Newtonsoft.Json, rethrowing any failure
 * as TortaraException.
 */
using System.Threading.Tasks;
using System.Net.Http;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using System.Reflection;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Newtonsoft.Json;


namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Dosing.SingleDose
{

    public static class SingleDoseServiceWrapper
    {
        private static string serviceName = "SingleDose";
        private static string CLASS_NAME = "SingleDoseServiceWrapper";

        /// <summary>
        /// The type is written in full because, inside this namespace, the bare name SingleDose
        /// binds to the enclosing namespace Dosing.SingleDose. That namespace is found before the
        /// file's using directives are searched.
        /// </summary>
        public static async Task<Tortara.Framework.WebAPI.Pharmacy.Shared.SingleDose> GetSingleDose(long lID)
        {
            try
            {
                // For example, lID 9 gives 'api/SingleDose/GetSingleDose?lID=9'.
                string httpCall = string.Format("api/{0}/GetSingleDose?lID={1}", serviceName, lID);

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(httpCall))
                {
                    string r1 = httpResponse.Content.ReadAsStringAsync().Result;
                    return JsonConvert.DeserializeObject<Tortara.Framework.WebAPI.Pharmacy.Shared.SingleDose>(r1);
                }

            }
            catch (System.Exception exc)
            {
                // All failures are wrapped in TortaraException, and the cause is kept as the
                // inner exception.
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), exc);
            }
        }
    }
}
