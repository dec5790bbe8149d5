/*
 * Fetches the schedule phase change detail for one order from the OrderSchedulePhaseChangeDtl
 * route. It sends a GET with the order id and deserializes the JSON reply. Failures are rethrown
 * as a TortaraException with CLASS_NAME and the current method.
 */
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Orders;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders
{
    public static class OrderSchedulePhaseChangeDtlServiceWrapper
    {
        #region "Declarations/Constructors/Instantiations/Injection"
        /// <summary>
        /// This is the route segment that follows api/ in the request URL, for example
        /// api/OrderSchedulePhaseChangeDtl/GetOrderSchedulePhaseChangeDtl?lOrderID=5.
        /// </summary>
        public static string serviceRoute = "OrderSchedulePhaseChangeDtl";
        private static string CLASS_NAME = "OrderSchedulePhaseChangeServiceWrapper";

        #endregion "Declarations/Constructors/Instantiations/Injection"

        #region "Functions/Methods"
        /// <summary>
        /// Returns null when the reply is empty or the JSON literal null.
        /// </summary>
        public static async Task<OrderSchedulePhaseChangeDtl> GetOrderSchedulePhaseChangeDtl(long lOrderID)
        {
            try
            {
                string serviceURL = string.Format("api/{0}/GetOrderSchedulePhaseChangeDtl?lOrderID={1}",
                                                  serviceRoute, lOrderID);

                HttpClient httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                using (HttpResponseMessage httpResponse = await httpClient.GetAsync(serviceURL))
                {
                    return JsonConvert.DeserializeObject<OrderSchedulePhaseChangeDtl>(await httpResponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception ex)
            {
                // The catch covers the URL building and the client lookup as well as the request
                // itself.
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        #endregion "Methods"
    }
}
