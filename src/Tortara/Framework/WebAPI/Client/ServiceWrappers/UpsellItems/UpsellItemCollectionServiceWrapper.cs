/*
 * Fetches the UpsellItemCollection with one GET that takes no parameters, to
 * api/UpsellItemCollection/GetUpsellItemCollection, using the JSON HTTP client for the base URL in
 * MasterAuthTokenSingleton.
 */
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Shared;
using Newtonsoft.Json;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.UpsellItems
{
    public static class UpsellItemCollectionServiceWrapper
    {
        static string ServiceName = "UpsellItemCollection";
        static string CLASS_NAME = "UpsellItemCollectionServiceWrapper";

        public static async Task<UpsellItemCollection> GetUpsellItemCollection()
        {
            try
            {
                string url = "api/" + ServiceName + "/GetUpsellItemCollection";
                var httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                using (HttpResponseMessage httpResponse = await httpClient.GetAsync(url))
                {
                    var responseContent = httpResponse.Content.ReadAsStringAsync().Result;
                    // Newtonsoft.Json parses the full body into an UpsellItemCollection before the
                    // response is disposed at the end of the using block.
                    var retVal = JsonConvert.DeserializeObject<UpsellItemCollection>(responseContent);
                    return retVal;
                }
            }
            catch (System.Exception ex)
            {
                // Any request, read or parse failure surfaces as a TortaraException naming this
                // class and method, with the original exception as its cause.
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }
    }
}
