/*
 * Sends a DataSet to the OrderDoseChangeDtlCollection route and returns the dose change detail
 * collection built from the server's reply. The one method serializes the DataSet to JSON, posts
 * it and deserializes the response body. Failures are rewrapped as a TortaraException.
 */
using Tortara.Framework.WebAPI.Pharmacy.Shared.Orders;
using System;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.ExceptionManagement;
using System.Data;
using System.Text;
using Tortara.Framework.WebAPI.Authentication.Shared;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders
{
    public static class OrderDoseChangeDtlCollectionServiceWrapper
    {
        #region "Declarations/Constructors/Instantiations/Injection"
        private static string serviceRoute = "OrderDoseChangeDtlCollection";
        private static string CLASS_NAME = "OrderDoseChangeDtlCollectionServiceWrapper";
        #endregion "Declarations/Constructors/Instantiations/Injection"

        #region "Functions/Methods"
        /// <summary>
        /// Json.NET serializes the whole DataSet, tables and rows, into the request body. A null ds
        /// is sent as the JSON literal null.
        /// </summary>
        public static async Task<OrderDoseChangeDtlCollection> FillDoseChangeDtlCollection(DataSet ds)
        {
            try
            {
                string serviceURL = "api/" + serviceRoute + "/GetOrderCollectionByRange";

                HttpClient httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                // The body is UTF-8 JSON with content type application/json. The reply is read as
                // a string before it is deserialized, so an empty reply yields null.
                using (HttpResponseMessage httpResponse = await httpClient.PostAsync(serviceURL, new StringContent(JsonConvert.SerializeObject(ds), Encoding.UTF8, "application/json")))
                {
                    return JsonConvert.DeserializeObject<OrderDoseChangeDtlCollection>(await httpResponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception ex)
            {
                // Failures come back as a TortaraException carrying CLASS_NAME and the original
                // error.
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        #endregion "Methods"
    }
}
