/*
 * Wraps the Orders Web API route as static async calls. Each method builds a relative
 * 'api/Orders/<action>' path with its arguments as query values and sends it through the client
 * from HttpClientHelper.GetHttpClientJson, using the base URL read from MasterAuthTokenSingleton
 * on each call. It then reads the whole response body as a string and deserializes it with
 * Newtonsoft.Json into the return type. The six Save methods POST the Order serialized as UTF-8
 * JSON; all other methods, including the delete and update calls, use GET. Every method catches
 * any exception and rethrows it as TortaraException with CLASS_NAME.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Reflection;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.ExceptionManagement;

using Tortara.Framework.WebAPI.Client.UtilClasses;

using Tortara.Framework.WebAPI.Pharmacy.Shared.Orders;
using Tortara.Framework.WebAPI.Shared.UtilClasses;
using Newtonsoft.Json;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders
{
    public static class OrderServiceWrapper
    {

        /// <summary>
        /// Every path here starts with 'api/' plus this value, so GetOrder(5) requests
        /// 'api/Orders/GetOrder?OrderID=5'. The value is read at call time, so changing it changes
        /// the route of all methods.
        /// </summary>
        private static string serviceRoute = "Orders";
        /// <summary>
        /// Passed to TortaraException so a wrapped error names this class.
        /// </summary>
        private static string CLASS_NAME = "OrderServiceWrapper";

        /// <summary>
        /// Returns whatever bool the service serializes. The response body is parsed without
        /// checking the status code, so a non-JSON error body fails in deserialization and is
        /// rethrown as TortaraException.
        /// </summary>
        public static async System.Threading.Tasks.Task<bool> CheckForOrders(int patientID, DateTime processingDate)
        {
            try
            {

                // The date is converted by GetIS06801StringFromDate rather than passed to
                // string.Format. string.Format would call DateTime.ToString with the current
                // culture, and the query text would then vary with machine settings.
                string formattedDate = WebAPICommonMethods.GetIS06801StringFromDate(processingDate);
                // For example, patientID 42 gives
                // 'api/Orders/CheckForOrders?patientID=42&processingDate=' followed by the
                // converted date.
                string httpCall = string.Format("api/{0}/CheckForOrders?patientID={1}&processingDate={2}", serviceRoute, patientID, formattedDate);

                // The using block disposes the response when it ends. By then the body has been
                // read into r1 and deserialized, so the returned value does not depend on the
                // disposed response.
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(httpCall))
                {
                    string r1 = await httpResponse.Content.ReadAsStringAsync();
                    // A JSON null body also throws, because bool cannot hold null, and it is
                    // wrapped like other failures.
                    return JsonConvert.DeserializeObject<bool>(r1);
                }

            }
            catch (Exception exc)
            {
                // Catching Exception takes in request errors, timeouts that surface as task
                // cancellation, and JSON reader or conversion errors alike. Each one reaches the
                // caller as TortaraException with exc attached.
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), exc);
            }
        }

        public static async System.Threading.Tasks.Task<int> DeleteOrder(int iOrderID, int modifiedBy)
        {
            try
            {
                // For example, iOrderID 12 and modifiedBy 3 give
                // 'api/Orders/DeleteOrder?iOrderID=12&modifiedBy=3'. The delete is requested with
                // GET, not HTTP DELETE.
                string httpCall = string.Format("api/{0}/DeleteOrder?iOrderID={1}&modifiedBy={2}",
                                                   serviceRoute,
                                                   iOrderID,
                                                   modifiedBy);
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(httpCall))
                {
                    string r1 = await httpResponse.Content.ReadAsStringAsync();
                    // The body must be a JSON integer such as 1. A JSON null or a non-numeric body
                    // throws and is rethrown as TortaraException.
                    return JsonConvert.DeserializeObject<int>(r1);
                }
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), exc);
            }
        }

        /// <summary>
        /// A JSON null body deserializes to a null Order without throwing, so callers can receive
        /// null as well as an Order.
        /// </summary>
        public static async System.Threading.Tasks.Task<Order> GetOrder(int OrderID)
        {
            try
            {

                string httpCall = string.Format("api/{0}/GetOrder?OrderID={1}", serviceRoute, OrderID);

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(httpCall))
                {
                    string r1 = await httpResponse.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<Order>(r1);
                }
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), exc);
            }
        }


        public static async System.Threading.Tasks.Task<int> ProcessOrder(int iOrderID, int iOrderTypeID, int iOrderDetailID, int iUserID)
        {
            try
            {
                // Placeholder {0} is serviceRoute, so the four ids fill {1} to {4} in argument
                // order. For example, 10, 2, 55 and 7 give
                // '?iOrderID=10&iOrderTypeID=2&iOrderDetailID=55&iUserID=7'. Adding a parameter
                // needs both a placeholder and an argument at the matching position.
                string httpCall = string.Format("api/{0}/ProcessOrder?iOrderID={1}&iOrderTypeID={2}&iOrderDetailID={3}&iUserID={4}",
                                                   serviceRoute,
                                                   iOrderID,
                                                   iOrderTypeID,
                                                   iOrderDetailID,
                                                   iUserID);
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(httpCall))
                {
                    string r1 = await httpResponse.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<int>(r1);
                }
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), exc);
            }
        }


        /// <summary>
        /// Sends the whole Order as a JSON POST body instead of as query values. SerializeObject is
        /// called with default settings, so members keep their declared names, and a null order is
        /// sent as the text null.
        /// </summary>
        public static async System.Threading.Tasks.Task<int> SaveCustomOrder(Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.Order order)
        {
            try
            {
                // string.Format gets no arguments, so it returns the text unchanged as
                // 'api/Orders/SaveCustomOrder'. A brace in serviceRoute would make it throw
                // FormatException.
                string httpCall = string.Format("api/" + serviceRoute + "/SaveCustomOrder");
                // StringContent with Encoding.UTF8 and 'application/json' sends the header
                // Content-Type: application/json; charset=utf-8.
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(httpCall, new StringContent(JsonConvert.SerializeObject(order), Encoding.UTF8, "application/json")))
                {
                    string r1 = await httpResponse.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<int>(r1);
                }
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), exc);
            }
        }


        /// <summary>
        /// Uses the same POST body and int result as SaveCustomOrder; only the action segment
        /// differs.
        /// </summary>
        public static async System.Threading.Tasks.Task<int> SaveDoseChangeOrder(Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.Order order)
        {
            try
            {
                string httpCall = string.Format("api/" + serviceRoute + "/SaveDoseChangeOrder");
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(httpCall, new StringContent(JsonConvert.SerializeObject(order), Encoding.UTF8, "application/json")))
                {
                    string r1 = await httpResponse.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<int>(r1);
                }
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), exc);
            }
        }


        /// <summary>
        /// Posts the Order to SaveDrugTypeChangeOrder in the same way and returns the int from the
        /// body.
        /// </summary>
        public static async System.Threading.Tasks.Task<int> SaveDrugTypeChangeOrder(Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.Order order)
        {
            try
            {
                string httpCall = string.Format("api/" + serviceRoute + "/SaveDrugTypeChangeOrder");
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(httpCall, new StringContent(JsonConvert.SerializeObject(order), Encoding.UTF8, "application/json")))
                {
                    string r1 = await httpResponse.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<int>(r1);
                }
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), exc);
            }
        }


        /// <summary>
        /// Posts the full serialized Order, not a header-only object, with the same body shape as
        /// the other Save methods.
        /// </summary>
        public static async System.Threading.Tasks.Task<int> SaveOrderHdr(Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.Order order)
        {
            try
            {
                string httpCall = string.Format("api/" + serviceRoute + "/SaveOrderHdr");
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(httpCall, new StringContent(JsonConvert.SerializeObject(order), Encoding.UTF8, "application/json")))
                {
                    string r1 = await httpResponse.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<int>(r1);
                }
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), exc);
            }
        }


        /// <summary>
        /// Posts the Order to SaveSchedPhaseChangeOrder in the same way and returns the int from
        /// the body.
        /// </summary>
        public static async System.Threading.Tasks.Task<int> SaveSchedPhaseChangeOrder(Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.Order order)
        {
            try
            {
                string httpCall = string.Format("api/" + serviceRoute + "/SaveSchedPhaseChangeOrder");
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(httpCall, new StringContent(JsonConvert.SerializeObject(order), Encoding.UTF8, "application/json")))
                {
                    string r1 = await httpResponse.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<int>(r1);
                }
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), exc);
            }
        }


        /// <summary>
        /// Posts the Order to SaveSpecialTakeOutOrder in the same way and returns the int from the
        /// body.
        /// </summary>
        public static async System.Threading.Tasks.Task<int> SaveSpecialTakeOutOrder(Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.Order order)
        {
            try
            {
                string httpCall = string.Format("api/" + serviceRoute + "/SaveSpecialTakeOutOrder");
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(httpCall, new StringContent(JsonConvert.SerializeObject(order), Encoding.UTF8, "application/json")))
                {
                    string r1 = await httpResponse.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<int>(r1);
                }
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), exc);
            }
        }


        public static async System.Threading.Tasks.Task<Order> TitrateRetrieve(int iPatientID, bool bIncludePast)
        {
            try
            {

                // Here the route is concatenated into the format string, so {0} is iPatientID
                // rather than serviceRoute. bIncludePast is written as True or False, so 42 and
                // true give 'api/Orders/TitrateRetrieve?iPatientID=42&bIncludePast=True'.
                // TitrateDetoxOrderServiceWrapper has its own TitrateRetrieve on another route
                // with a different result type.
                string httpCall = string.Format("api/" + serviceRoute + "/TitrateRetrieve" +
                    "?iPatientID={0}&bIncludePast={1}", iPatientID, bIncludePast);

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(httpCall))
                {
                    string r1 = await httpResponse.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<Order>(r1);
                }
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), exc);
            }
        }


        public static async System.Threading.Tasks.Task<int> UpdateStatus(int OrderID, int eOrderStatusID, int modBy)
        {
            try
            {
                // For example, OrderID 5, eOrderStatusID 3 and modBy 9 give
                // 'api/Orders/UpdateStatus?OrderID=5&eOrderStatusID=3&modBy=9'.
                string httpCall = string.Format("api/{0}/UpdateStatus?OrderID={1}&eOrderStatusID={2}&modBy={3}", serviceRoute, OrderID, eOrderStatusID, modBy);

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(httpCall))
                {
                    string r1 = await httpResponse.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<int>(r1);
                }
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), exc);
            }
        }

        public static async System.Threading.Tasks.Task<int> SetDisplayDaily(long order_id, bool display_daily)
        {
            try
            {
                // The long id and the bool go in as text, so 1001 and false give
                // 'order_id=1001&display_daily=False'.
                string httpCall = string.Format("api/{0}/SetDisplayDaily?order_id={1}&display_daily={2}", serviceRoute, order_id, display_daily);

                using (HttpResponseMessage response = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(httpCall))
                {
                    string r1 = response.Content.ReadAsStringAsync().Result;
                    return JsonConvert.DeserializeObject<int>(r1);
                }
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), exc);
            }
        }

        public static async System.Threading.Tasks.Task<int> CheckExistingCustomTemplate(int orderRenewalId, int patientId)
        {
            try
            {
                // For example, 8 and 42 give
                // 'CheckExistingCustomTemplate?orderRenewalId=8&patientId=42', and the int from
                // the body is returned.
                string httpCall = string.Format("api/{0}/CheckExistingCustomTemplate?orderRenewalId={1}&patientId={2}", serviceRoute, orderRenewalId, patientId);

                using (HttpResponseMessage response = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(httpCall))
                {
                    string r1 = response.Content.ReadAsStringAsync().Result;
                    return JsonConvert.DeserializeObject<int>(r1);
                }
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), exc);
            }
        }
    }
}
