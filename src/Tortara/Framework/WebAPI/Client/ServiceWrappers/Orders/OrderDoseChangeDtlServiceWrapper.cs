/*
 * Reads, updates and deletes a single order dose change detail through the OrderDoseChangeDtl
 * route. Delete and get pass their ids in a GET query string, while update posts the object as
 * UTF-8 JSON. Delete and update both read the server's JSON reply back as an int. Every failure is
 * rethrown as a TortaraException carrying CLASS_NAME and the method.
 */
using Tortara.Framework.WebAPI.Pharmacy.Shared.Orders;
using System;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Newtonsoft.Json;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders
{
    public static class OrderDoseChangeDtlServiceWrapper
    {
        #region "Declarations/Constructors/Instantiations/Injection"
        private static string serviceRoute = "OrderDoseChangeDtl";
        private static string CLASS_NAME = "OrderDoseChangeDtlServiceWrapper";
        #endregion "Declarations/Constructors/Instantiations/Injection"

        #region "Functions/Methods"
        /// <summary>
        /// The deletion goes out as a GET request. The detail id and the deleting user id travel as
        /// query parameters, for example lOrderDetailID=42&amp;deletedBy=7.
        /// </summary>
        public static async Task<int> DeleteOrderDoseChangeDtl(long lOrderDetailID, int deletedBy)
        {
            try
            {
                string serviceURL = string.Format("api/{0}/DeleteOrderDoseChangeDtl?lOrderDetailID={1}&deletedBy={2}",
                                                  serviceRoute, lOrderDetailID, deletedBy);

                HttpClient httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                using (HttpResponseMessage httpResponse = await httpClient.GetAsync(serviceURL))
                {
                    // The reply must parse as a JSON integer. Any other text throws, and the catch
                    // below wraps it.
                    return JsonConvert.DeserializeObject<int>(await httpResponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// Looks up one detail by its order detail id and deserializes the reply directly into
        /// OrderDoseChangeDtl. An empty or null reply gives a null result.
        /// </summary>
        public static async Task<OrderDoseChangeDtl> GetOrderDoseChangeDtl(long lOrderDetailID)
        {
            try
            {
                string serviceURL = string.Format("api/{0}/GetOrderDoseChangeDtl?lOrderDetailID={1}",
                                                  serviceRoute, lOrderDetailID);

                HttpClient httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                using (HttpResponseMessage httpResponse = await httpClient.GetAsync(serviceURL))
                {
                    return JsonConvert.DeserializeObject<OrderDoseChangeDtl>(await httpResponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// The whole object is posted as UTF-8 JSON with no query parameters, so the server sees
        /// only the serialized properties.
        /// </summary>
        public static async Task<int> UpdateOrderDoseChangeDtl(OrderDoseChangeDtl orderDoseChangeDtl)
        {
            try
            {
                string serviceURL = "api/" + serviceRoute + "/UpdateOrderDoseChangeDtl";

                HttpClient httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                using (HttpResponseMessage httpResponse = await httpClient.PostAsync(serviceURL, new StringContent(JsonConvert.SerializeObject(orderDoseChangeDtl), System.Text.Encoding.UTF8, "application/json")))
                {
                    // The int returned is whatever number the server writes in the reply body.
                    // GetAsync and PostAsync do not throw on an error status code.
                    return JsonConvert.DeserializeObject<int>(await httpResponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        #endregion "Methods"
    }
}
