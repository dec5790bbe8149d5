/*
 * Reads and saves dose types through two static-method classes that each call their own web
 * service. DoseTypeCollectionServiceWrapper asks the DoseTypeCollection service for a whole
 * collection. DoseTypeServiceWrapper asks the DoseType service for one dose type or a collection,
 * or saves one and gets back an integer. Every call builds a route relative to the base URL held
 * by MasterAuthTokenSingleton, parses the JSON reply into the return type, and rethrows any
 * failure as a TortaraException.
 */
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Shared.UtilClasses;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Inventory.DoseTypes
{
    public static class DoseTypeCollectionServiceWrapper
    {
        /// <summary>
        /// Route segment for this class; the class below uses DoseType instead, so the two
        /// GetDoseTypes methods reach different services.
        /// </summary>
        public static string serviceName = @"DoseTypeCollection";
        private static string CLASS_NAME = @"DoseTypeServiceWrapper";

        public static async Task<DoseTypeCollection> GetDoseTypes(int ID)
        {
            try
            {
                // For ID 7 this yields api/DoseTypeCollection/GetDoseTypes?ID=7.
                string route = string.Format(@"api/{0}/GetDoseTypes?ID={1}", serviceName, ID);

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(route))
                {
                    // A reply body of JSON null gives a null collection rather than an exception,
                    // so callers should check the result.
                    return JsonConvert.DeserializeObject<DoseTypeCollection>(await httpResponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception e)
            {
                // The original exception is kept as the inner exception of the TortaraException.
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }
    }

    public class DoseTypeServiceWrapper
    {
        public static string serviceName = @"DoseType";
        private static string CLASS_NAME = @"DoseTypeServiceWrapper";

        public static async Task<DoseType> GetDoseType(int Id)
        {
            try
            {
                string route = string.Format(@"api/{0}/GetDoseType?Id={1}", serviceName, Id);

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(route))
                {
                    return JsonConvert.DeserializeObject<DoseType>(await httpResponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }

        /// <summary>
        /// Same shape as DoseTypeCollectionServiceWrapper.GetDoseTypes, but routed through the
        /// DoseType service and with the query key spelled Id, as in
        /// api/DoseType/GetDoseTypes?Id=7.
        /// </summary>
        public static async Task<DoseTypeCollection> GetDoseTypes(int Id)
        {
            try
            {
                string route = string.Format(@"api/{0}/GetDoseTypes?Id={1}", serviceName, Id);

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(route))
                {
                    return JsonConvert.DeserializeObject<DoseTypeCollection>(await httpResponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }

        public static async Task<int> SaveDoseType(DoseType doseType)
        {
            try
            {
                string route = "api/" + serviceName + "/SaveDoseType";
                // The dose type is posted as UTF-8 JSON, and the reply body must be a bare JSON
                // integer, which becomes the result.
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(route, new StringContent(JsonConvert.SerializeObject(doseType), Encoding.UTF8, "application/json")))
                {
                    return JsonConvert.DeserializeObject<int>(await httpResponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }
    }
}
