/*
 * Fetches a single UpsellItem by type and id with a GET under api/UpsellItem and parses the JSON
 * body into that type.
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
    public static class UpsellItemServiceWrapper
    {
        static string ServiceName = "UpsellItem";
        static string CLASS_NAME = "UpsellItemServiceWrapper";

        public static async Task<UpsellItem> GetUpsellItem(int type, int id)
        {
            try
            {
                // The path and query are built in one String.Format call, so type 3 and id 10 give
                // api/UpsellItem/methodName?type=3&id=10.
                string url = string.Format("api/{0}/methodName?type={1}&id={2}", ServiceName, type, id);
                var httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                using (HttpResponseMessage httpResponse = await httpClient.GetAsync(url))
                {
                    var responseContent = httpResponse.Content.ReadAsStringAsync().Result;
                    // The whole reply is deserialized with Newtonsoft.Json before the using block
                    // disposes the response.
                    var retVal = JsonConvert.DeserializeObject<UpsellItem>(responseContent);
                    return retVal;
                }
            }
            catch (System.Exception ex)
            {
                // Wraps every failure in a TortaraException that carries the class and method
                // names.
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }
    }
}
