/*
 * Fetches one SingleDoseAmountCollection for a dose detail id from the SingleDoseAmountCollection
 * Web API route. It builds a relative GET path, sends it through HttpClientHelper's JSON client
 * with the base URL read from MasterAuthTokenSingleton, and deserializes the response body with
 * Newtonsoft.Json.
 */
using System.Threading.Tasks;
using System.Net.Http;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Newtonsoft.Json;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Dosing.SingleDose
{

    public static class SingleDoseAmountCollectionServiceWrapper
    {
        private static string serviceName = "SingleDoseAmountCollection";

        /// <summary>
        /// Exceptions reach the caller unwrapped here, not as TortaraException.
        /// </summary>
        public static async Task<SingleDoseAmountCollection> GetSingleDoseAmountCollection(long lDoseDetailID)
        {

            // For example, lDoseDetailID 77 gives
            // 'api/SingleDoseAmountCollection/GetSingleDoseAmountCollection?lDoseDetailID=77'.
            string httpCall = string.Format("api/{0}/GetSingleDoseAmountCollection?lDoseDetailID={1}", serviceName, lDoseDetailID);

            using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(httpCall))
            {
                string r1 = httpResponse.Content.ReadAsStringAsync().Result;
                return JsonConvert.DeserializeObject<SingleDoseAmountCollection>(r1);
            }

        }
    }
}
