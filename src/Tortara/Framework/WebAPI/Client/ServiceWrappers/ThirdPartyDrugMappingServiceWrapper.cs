/*
 * Reads, saves and deletes third-party drug mappings, and checks whether a third-party drug code
 * is mapped, through the ThirdPartyDrugMapping web API. Each call uses the JSON HTTP client based
 * at MasterAuthTokenSingleton.Instance.BaseURL. Writes post the object as a JSON body, and reads
 * deserialize the response with Json.NET. Any exception is rethrown as a TortaraException tagged
 * with the class name and method signature.
 */
namespace Tortara.Framework.WebAPI.Client.ServiceWrappers
{
    using Tortara.Framework.ExceptionManagement;
    using Tortara.Framework.WebAPI.Authentication.Shared;
    using Tortara.Framework.WebAPI.Client.UtilClasses;
    using Tortara.Framework.WebAPI.Pharmacy.Shared.ThirdPartyDrugMapping;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Threading.Tasks;

    public static class ThirdPartyDrugMappingServiceWrapper
    {
        /// <summary>
        /// Controller route segment. Only GetThirdPartyDrugMappings builds its URL from this
        /// constant; the other methods spell the route out, so renaming the controller means
        /// changing both.
        /// </summary>
        private const string serviceRoute = "ThirdPartyDrugMapping";

        /// <summary>
        /// Label given to each TortaraException thrown by this class.
        /// </summary>
        private static string CLASS_NAME = "ThirdPartyDrugMappingServiceWrapper";

        public static async Task<int> DeleteThirdPartyDrugMappings(string server, ThirdPartyDrugMapping toRemove)
        {
            try
            {
                // The mapping to remove travels as a JSON body in a POST, not as a query value.
                string url = "api/ThirdPartyDrugMapping/DeleteThirdPartyDrugMappings";

                using (System.Net.Http.HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(url, new System.Net.Http.StringContent(JsonConvert.SerializeObject(toRemove), Encoding.UTF8, "application/json"))) { string response = await httpresponse.Content.ReadAsStringAsync(); return 0; }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", ThirdPartyDrugMappingServiceWrapper.CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<List<ThirdPartyDrugMapping>> GetThirdPartyDrugMappings(string server, int mappingTypeID)
        {
            try
            {
                // For example, mappingTypeID 3 gives
                // api/ThirdPartyDrugMapping/GetThirdPartyDrugMappings?mappingTypeID=3.
                string url = string.Format("api/{0}/GetThirdPartyDrugMappings?mappingTypeID={1}", serviceRoute, mappingTypeID);
                using (System.Net.Http.HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(url)) { return JsonConvert.DeserializeObject<List<ThirdPartyDrugMapping>>(await httpresponse.Content.ReadAsStringAsync()); }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", ThirdPartyDrugMappingServiceWrapper.CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<int> SaveThirdPartyDrugMappings(string server, ThirdPartyDrugMapping toSave)
        {
            try
            {
                string url = "api/ThirdPartyDrugMapping/SaveThirdPartyDrugMappings";

                // The reply body is parsed as an int, so a body that is not a JSON number throws
                // and surfaces as a TortaraException.
                using (System.Net.Http.HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(url, new System.Net.Http.StringContent(JsonConvert.SerializeObject(toSave), Encoding.UTF8, "application/json"))) { return JsonConvert.DeserializeObject<int>(await httpresponse.Content.ReadAsStringAsync()); }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", ThirdPartyDrugMappingServiceWrapper.CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<bool> CheckDrugCodeMappings(string server, string thirdPartyDrugCode)
        {
            try
            {
                // The drug code goes in the body rather than the query string, so its characters
                // need no URL escaping.
                string url = "api/ThirdPartyDrugMapping/CheckDrugCodeMappings";

                // The code is serialized as a quoted JSON string, so ABC-1 is sent as "ABC-1". The
                // reply must be the JSON literal true or false.
                using (System.Net.Http.HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(url, new System.Net.Http.StringContent(JsonConvert.SerializeObject(thirdPartyDrugCode), Encoding.UTF8, "application/json"))) { return JsonConvert.DeserializeObject<bool>(await httpresponse.Content.ReadAsStringAsync()); }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", ThirdPartyDrugMappingServiceWrapper.CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }
    }
}
