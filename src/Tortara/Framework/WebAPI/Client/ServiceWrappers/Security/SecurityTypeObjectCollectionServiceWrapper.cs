/*
 * Fetches one SecurityTypeObjectCollection from the web API with a single GET under
 * api/SecurityTypeObjectCollection, using the JSON HTTP client built for the base URL in
 * MasterAuthTokenSingleton and parsing the body with Newtonsoft.Json.
 */
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Core.Shared.Security;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Security
{
    public static class SecurityTypeObjectCollectionServiceWrapper
    {
        static string ServiceName = "SecurityTypeObjectCollection";
        static string CLASS_NAME = "SecurityTypeObjectCollectionServiceWrapper";

        public static async Task<SecurityTypeObjectCollection> GetSecurityTypeObjectCollection(int? securityTypeID = null)
        {
            try
            {
                // The optional id goes into the site_id query parameter: 7 gives ?site_id=7, while
                // null is formatted as an empty value, giving ?site_id= with nothing after it.
                string url = "api/" + ServiceName + "/GetSecurityTypeObjectCollection" + string.Format("?site_id={0}", securityTypeID);
                var httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                using (HttpResponseMessage httpResponse = await httpClient.GetAsync(url))
                {
                    var responseContent = await httpResponse.Content.ReadAsStringAsync();
                    var retVal = JsonConvert.DeserializeObject<SecurityTypeObjectCollection>(responseContent);
                    return retVal;
                }
            }
            catch (Exception ex)
            {
                // Wraps any failure with the class and method names, so callers see a
                // TortaraException whose inner exception is the original error.
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }
    }
}
