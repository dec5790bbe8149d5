/*
 * Fetches the drug type change detail for one order from the OrderDrugTypeChangeDtl route. The one
 * method puts the order id in a GET query string and deserializes the JSON reply into
 * OrderDrugTypeChangeDtl. Any failure is rethrown as a TortaraException.
 */
using Newtonsoft.Json;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Orders;
using System;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders
{
    public static class OrderDrugTypeChangeDtlServiceWrapper
    {
        #region "Declarations/Constructors/Instantiations/Injection"
        private static string serviceRoute = "OrderDrugTypeChangeDtl";
        private static string CLASS_NAME = "OrderDrugTypeChangeDtlServiceWrapper";

        #endregion "Declarations/Constructors/Instantiations/Injection"

        #region "Functions/Methods"
        /// <summary>
        /// The lookup is keyed by order id (lOrderID), not by order detail id. A reply body that is
        /// empty or the JSON literal null gives a null result.
        /// </summary>
        public static async Task<OrderDrugTypeChangeDtl> GetOrderDrugTypeChangeDtl(long lOrderID)
        {
            try
            {
                string serviceURL = string.Format("api/{0}/GetOrderDrugTypeChangeDtl?lOrderID={1}",
                                                  serviceRoute, lOrderID);

                HttpClient httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                // The base URL is read from the auth token singleton at call time. GetAsync hands
                // a reply with any status code to the deserializer.
                using (HttpResponseMessage httpResponse = await httpClient.GetAsync(serviceURL))
                {
                    return JsonConvert.DeserializeObject<OrderDrugTypeChangeDtl>(await httpResponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception ex)
            {
                // Wraps every failure, including JSON errors, in a TortaraException carrying
                // CLASS_NAME.
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        #endregion "Methods"
    }
}
