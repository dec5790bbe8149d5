/*
 * Fetches the chart signature items for one type, subtype and key combination from the
 * ChartSignatureItemCollection web API route with an HTTP GET, and returns the JSON body parsed as
 * a ChartSignatureItemCollection.
 */
using System;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Shared.DocumentManagement.PatientChart;
using Newtonsoft.Json;
using System.Net.Http;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.DocumentManagement
{
    public static class ChartSignatureItemCollectionServiceWrapper
    {
        /// <summary>
        /// Route segment placed after "api/" in the request path. The class holds no other state.
        /// </summary>
        static string serviceName = "ChartSignatureItemCollection";
        private static string CLASS_NAME = "ChartSignatureItemCollectionServiceWrapper";

        public static async Task<ChartSignatureItemCollection> GetChartSignatureItems(int signature_object_type_id, int signature_object_subtype_id, int key_id)
        {
            try
            {
                // All three ids are ints, so the query needs no escaping. For example, type 3,
                // subtype 0 and key 42 give
                // "api/ChartSignatureItemCollection/GetChartSignatureItems?signature_object_type_id=3&signature_object_subtype_id=0&key_id=42".
                string url = string.Format("api/{0}/GetChartSignatureItems?signature_object_type_id={1}&signature_object_subtype_id={2}&key_id={3}", serviceName, signature_object_type_id, signature_object_subtype_id, key_id);
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(url))
                {
                    // The body is read and parsed whatever the HTTP status, while the response is
                    // still open inside the using block.
                    return JsonConvert.DeserializeObject<ChartSignatureItemCollection>(await httpResponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception exception)
            {
                // Every failure reaches the caller as a TortaraException with the original
                // exception inside.
                throw new TortaraException("", CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().ToString(), exception);
            }
        }
    }
}
