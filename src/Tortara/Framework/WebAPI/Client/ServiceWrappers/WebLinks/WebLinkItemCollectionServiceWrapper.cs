/*
 * Fetches the WebLinkItemCollection for a user id from the web API with one GET under
 * api/WebLinkItemCollection and parses the JSON reply with Newtonsoft.Json.
 */
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Shared;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.WebLinks
{
    public static class WebLinkItemCollectionServiceWrapper
    {
        private static string ServiceName = "WebLinkItemCollection";
        /// <summary>
        /// This value, not the class's own name, is what TortaraException receives as the class
        /// name, so error details show IWebLinkItemCollectionServiceWrapper.
        /// </summary>
        private static string CLASS_NAME = "IWebLinkItemCollectionServiceWrapper";

        public static async Task<WebLinkItemCollection> RetrieveWebLinks(int userID, Boolean isSystem)
        {
            try
            {
                // userID 5 with isSystem true yields ?userID=5&isSystem=True, since String.Format
                // writes bools as True or False.
                string url = "api/" + ServiceName + "/RetrieveWebLinks" + string.Format("?userID={0}&isSystem={1}", userID, isSystem);
                var httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                using (HttpResponseMessage httpResponse = await httpClient.GetAsync(url))
                {
                    var responseContent = httpResponse.Content.ReadAsStringAsync().Result;
                    var retVal = JsonConvert.DeserializeObject<WebLinkItemCollection>(responseContent);
                    return retVal;
                }
            }
            catch (Exception ex)
            {
                // Failures are rethrown as TortaraException with the original exception kept as
                // the cause.
                throw new TortaraException("", CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }
    }
}
