/*
 * Fetches a SelectionFormCollection from the web API. It sends one GET to the
 * SelectionFormCollection service's GetUsers route, relative to the base URL held by
 * MasterAuthTokenSingleton, and deserializes the JSON body. A failure in building the client,
 * sending, reading or parsing reaches callers as a TortaraException.
 */
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Core.Shared;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Core
{
    #region "SELECTIONFORMCOLLECTION SERVICE WRAPPER"

    public static class SelectionFormCollectionServiceWrapper
    {
        private static string ServiceName = "SelectionFormCollection";

        private static string CLASS_NAME = "SelectionFormCollectionServiceWrapper";

        #region "GetUsers"

        public static async Task<SelectionFormCollection> GetUsers()
        {
            try
            {
                string sqlQuery = "api/" + ServiceName + "/GetUsers";

                HttpClient client = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

                // The body is read inside the using block because disposing the response also
                // disposes its content. A body holding the JSON literal null deserializes to a
                // null result.
                using (HttpResponseMessage httpresponse = await client.GetAsync(sqlQuery))
                {
                    var result = JsonConvert.DeserializeObject<SelectionFormCollection>(await httpresponse.Content.ReadAsStringAsync());

                    return result;
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        #endregion "GetUsers"
    }

    #endregion "SELECTIONFORMCOLLECTION SERVICE WRAPPER"
}
