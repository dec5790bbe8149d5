/*
 * Fetches the OrderSpecialTakeoutsDtl for an order id from the OrderSpecialTakeoutsDtl Web API
 * route. The relative GET path goes through HttpClientHelper's JSON client with
 * MasterAuthTokenSingleton's base URL. The body is awaited as a string and deserialized with
 * Newtonsoft.Json, and any exception is rethrown as TortaraException.
 */
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Orders;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Reflection;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders
{
    public static class OrderSpecialTakeoutsDtlServiceWrapper
    {
        private static string serviceRoute = "OrderSpecialTakeoutsDtl";
        private static string CLASS_NAME = "OrderSpecialTakeoutsDtlServiceWrapper";

        public static async System.Threading.Tasks.Task<OrderSpecialTakeoutsDtl> GetOrderSpecialTakeoutsDtl(long lOrderID)
        {
            try
            {
                // For example, lOrderID 3001 gives
                // 'api/OrderSpecialTakeoutsDtl/GetOrderSpecialTakeoutsDtl?lOrderID=3001'.
                string httpCall = string.Format("api/{0}/GetOrderSpecialTakeoutsDtl?lOrderID={1}", serviceRoute, lOrderID);

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(httpCall))
                {
                    string r1 = await httpResponse.Content.ReadAsStringAsync();
                    // A JSON null body returns null rather than throwing, so callers may receive
                    // no detail object.
                    return JsonConvert.DeserializeObject<OrderSpecialTakeoutsDtl>(r1);
                }

            }
            catch (Exception exc)
            {
                // Failures are wrapped in TortaraException with this class name and the method
                // signature, and the cause is kept as the inner exception.
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), exc);
            }
        }
    }
}
