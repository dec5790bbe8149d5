/*
 * Fetches the ClinicDrInfoCollection from its web API controller with a single GET that takes no
 * arguments. The JSON body is read as a string and deserialized with JsonConvert, and failures are
 * wrapped in TortaraException.
 */
using System;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Newtonsoft.Json;
using Tortara.Framework.WebAPI.Pharmacy.Shared;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Pharmacy.ClinicDrInfo 
{
    public static class ClinicDrInfoCollectionServiceWrapper 
    {
        /// <summary>
        /// Controller segment put into the request path between "api/" and the action name.
        /// </summary>
        private static string serviceRoute = "ClinicDrInfoCollection";

        /// <summary>
        /// Label attached to exceptions wrapped by this class. The text is used exactly as written
        /// here.
        /// </summary>
        private static string CLASS_NAME = "ClinicDrInfoServiceWrapper";

        public static async Task<ClinicDrInfoCollection> GetClinicDrInfoCollection()
        {
            try 
            {
            string requestUri = string.Format("api/{0}/GetClinicDrInfoCollection", 
								serviceRoute);

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(requestUri))
                {
                    string jsonString = await httpResponse.Content.ReadAsStringAsync();                
                    // An empty or unparsable body ends in a deserializer exception or a null
                    // result, and an exception is wrapped by the catch below.
                    return JsonConvert.DeserializeObject<ClinicDrInfoCollection>(jsonString);
                }
            } 
            catch (Exception ex) 
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }

        }
    }
}
