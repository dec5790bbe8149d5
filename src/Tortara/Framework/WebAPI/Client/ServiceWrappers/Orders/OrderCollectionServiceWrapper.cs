/*
 * Fetches order collections for a patient over a process-date window from the web API's
 * OrderCollection route. Both overloads turn the two dates into strings with the shared date
 * helper, build a GET query string and deserialize the JSON body into an OrderCollection. The base
 * URL is read from the auth token singleton on each call. Any failure is rethrown as a
 * TortaraException that names the method.
 */
using Tortara.Framework.WebAPI.Pharmacy.Shared.Orders;
using Tortara.Framework.WebAPI.Shared.UtilClasses;
using System;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.ExceptionManagement;
using Newtonsoft.Json;
using Tortara.Framework.WebAPI.Authentication.Shared;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders
{
    public static class OrderCollectionServiceWrapper
    {
        #region "Declarations/Constructors/Instantiations/Injection"
        private static string serviceRoute = "OrderCollection";
        /// <summary>
        /// This text is the class name passed into every TortaraException thrown here.
        /// </summary>
        private static string CLASS_NAME = "OrderCollectionServiceServiceWrapper";

        #endregion "Declarations/Constructors/Instantiations/Injection"

        #region "Functions/Methods"
        /// <summary>
        /// Adds the order type and order status ids to the query that the three-argument overload
        /// sends. For example, type 3 and status 1 are appended as
        /// &amp;iOrderTypeID=3&amp;iOrderStatusID=1.
        /// </summary>
        public static async Task<OrderCollection> GetOrderCollectionByRange(int ipatientID,
            DateTime dteStartProcessDate, DateTime dteEndProcessDate, int iOrderTypeID, int iOrderStatusID)
        {
            try
            {
                string startDateString = WebAPICommonMethods.GetIS06801StringFromDate(dteStartProcessDate);
                string endDateString = WebAPICommonMethods.GetIS06801StringFromDate(dteEndProcessDate);

                string serviceURL = string.Format("api/{0}/GetOrderCollectionByRange?ipatientID={1}&dteStartProcessDate={2}&dteEndProcessDate={3}&iOrderTypeID={4}&iOrderStatusID={5}",
                                                  serviceRoute, ipatientID, startDateString, endDateString, iOrderTypeID, iOrderStatusID);

                HttpClient httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                // GetAsync does not throw on an error status code, so whatever body the server
                // returns goes to the deserializer. Only transport and JSON errors reach the
                // catch.
                using (HttpResponseMessage httpResponse = await httpClient.GetAsync(serviceURL))
                {
                    // An empty body or the JSON literal null deserializes to null, so callers can
                    // receive a null collection.
                    return JsonConvert.DeserializeObject<OrderCollection>(await httpResponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception ex)
            {
                // The original error is kept as the inner exception, together with CLASS_NAME and
                // the description of the current method.
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// This is the unfiltered form. It uses the same route and date handling but sends only the
        /// patient id and the two dates.
        /// </summary>
        public static async Task<OrderCollection> GetOrderCollectionByRange(int ipatientID,
            DateTime dteStartProcessDate, DateTime dteEndProcessDate)
        {
            try
            {
                string startDateString = WebAPICommonMethods.GetIS06801StringFromDate(dteStartProcessDate);
                string endDateString = WebAPICommonMethods.GetIS06801StringFromDate(dteEndProcessDate);

                string serviceURL = string.Format("api/{0}/GetOrderCollectionByRange?ipatientID={1}&dteStartProcessDate={2}&dteEndProcessDate={3}",
                                                  serviceRoute, ipatientID, startDateString, endDateString);

                HttpClient httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                using (HttpResponseMessage httpResponse = await httpClient.GetAsync(serviceURL))
                {
                    return JsonConvert.DeserializeObject<OrderCollection>(await httpResponse.Content.ReadAsStringAsync());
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
