/*
 * Fetches one SingleDoseAmount by id from the SingleDoseAmount Web API route. A relative GET path
 * is sent through HttpClientHelper's JSON client with MasterAuthTokenSingleton's base URL. The
 * body is read as a string and deserialized with Newtonsoft.Json, and any exception on the way is
 * rethrown as TortaraException.
 */
using System.Threading.Tasks;
using System.Net.Http;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Tortara.Framework.WebAPI.Authentication.Shared;
using System.Reflection;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Newtonsoft.Json;


namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Dosing.SingleDose
{

    public static class SingleDoseAmountServiceWrapper
    {
        private static string serviceName = "SingleDoseAmount";

        private static string CLASS_NAME = "SingleDoseAmountServiceWrapper";

        public static async Task<SingleDoseAmount> GetSingleDoseAmount(long lID)
        {
            try
            {
                // For example, lID 9 gives 'api/SingleDoseAmount/GetSingleDoseAmount?lID=9'.
                string httpCall = string.Format("api/{0}/GetSingleDoseAmount?lID={1}", serviceName, lID);

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(httpCall))
                {
                    string r1 = httpResponse.Content.ReadAsStringAsync().Result;
                    // A JSON null body returns null here rather than throwing.
                    return JsonConvert.DeserializeObject<SingleDoseAmount>(r1);
                }
            }
            catch (System.Exception exc)
            {
                // The original exception is kept as the inner exception of TortaraException.
                throw new  TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), exc);
            }
        }
    }
}
