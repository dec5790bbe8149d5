/*
 * Drives inventory ordering from the client side: generating regular and special orders for a
 * date, site and user; loading orders and their items; accepting, receiving and deleting orders;
 * and reading totals, minimums, multiplier items and unordered doses. Order objects and item
 * collections travel as POST bodies, while IDs, dates and other scalars go in the query string of
 * a GET. Dates pass through WebAPICommonMethods.GetIS06801StringFromDate before being placed in a
 * route. Four results come back as a DataSet built by Json.NET from the reply, so their tables and
 * columns are set by the service's JSON, not by any type here. The methods keep no state between
 * calls and need no particular order.
 */
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Shared.UtilClasses;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Inventory.InventoryOrdering
{
    /// <summary>
    /// Static wrapper over the InventoryOrder web service. Every method builds a route relative to
    /// the base URL held by MasterAuthTokenSingleton, sends or fetches JSON, and deserializes the
    /// response body. Any failure, from building the request through to parsing the reply, is
    /// rethrown as a TortaraException that carries the class name and the method signature.
    /// </summary>
    public static class InventoryOrderServiceWrapper
    {
        /// <summary>
        /// Segment placed after api/ in every route this class builds.
        /// </summary>
        private static string serviceName = @"InventoryOrder";
        /// <summary>
        /// Passed to TortaraException so logged failures can be traced back to this wrapper.
        /// </summary>
        private static string CLASS_NAME = @"InventoryOrderServiceWrapper";

        /// <summary>
        /// Posts the whole order as UTF-8 JSON and returns the integer the service replies with;
        /// the body must be a bare JSON number.
        /// </summary>
        public static async Task<int> AcceptInventoryOrder(InventoryOrder order)
        {
            try
            {

                // Interpolation yields api/InventoryOrder/AcceptInventoryOrder; the host comes
                // from the client's base URL, not from this string.
                string route = $"api/{serviceName}/AcceptInventoryOrder";

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(route, new StringContent(JsonConvert.SerializeObject(order), Encoding.UTF8, "application/json")))
                {
                    // The content is read to the end before the using block disposes the response,
                    // since reading it after disposal would fail.
                    return JsonConvert.DeserializeObject<int>(await httpResponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception e)
            {
                // The original exception is kept as the inner exception, so its type and stack are
                // still available to whoever catches this one.
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }

        public static async Task<bool> CheckForExistingOrdersCreatedFor(DateTime dateToCheck)
        {
            try
            {

                // The date is turned into a string by GetIS06801StringFromDate and appended
                // without encoding, so the query holds exactly the characters that method returns.
                string is08601Date = WebAPICommonMethods.GetIS06801StringFromDate(dateToCheck);
                string route = $"api/{serviceName}/CheckForExistingOrdersCreatedFor?dateToCheck=" + is08601Date;

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(route))
                {
                    return JsonConvert.DeserializeObject<bool>(await httpResponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }

        public static async Task<bool> DeleteInventoryOrder(int orderID)
        {
            try
            {

                // The delete is sent as a GET with the ID in the query. The space inside the
                // braces is ignored by interpolation, so order 12 gives
                // api/InventoryOrder/DeleteInventoryOrder?orderID=12.
                string route = $"api/{serviceName}/DeleteInventoryOrder?orderID={ orderID}";

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(route))
                {
                    return JsonConvert.DeserializeObject<bool>(await httpResponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }
        /// <summary>
        /// Asks the service to build a new order. Nothing is sent in a body, and every input rides
        /// in the query string.
        /// </summary>
        public static async Task<InventoryOrder> GenerateNewInventoryOrder(DateTime order_date, int siteID, int userID, string workstationID)
        {
            try
            {

                string is08601Date = WebAPICommonMethods.GetIS06801StringFromDate(order_date);
                // workstationID is inserted as-is, without URL encoding, so it must not contain
                // characters such as &, #, ? or spaces. With site 2, user 9 and workstation WS1
                // the query ends &siteID=2&userID=9&workstationID=WS1.
                string route = $"api/{serviceName}/GenerateNewInventoryOrder?order_date={is08601Date}&siteID={siteID}&userID={userID}&workstationID={workstationID}";

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(route))
                {
                    // A JSON null reply yields a null order rather than an exception, so callers
                    // should check it before use.
                    return JsonConvert.DeserializeObject<InventoryOrder>(await httpResponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }
        /// <summary>
        /// Same request as GenerateNewInventoryOrder against a different action, with no
        /// workstation parameter.
        /// </summary>
        public static async Task<InventoryOrder> GenerateNewSpecialInventoryOrder(DateTime order_date, int siteID, int userID)
        {
            try
            {

                string is08601Date = WebAPICommonMethods.GetIS06801StringFromDate(order_date);
                string route = $"api/{serviceName}/GenerateNewSpecialInventoryOrder?order_date={is08601Date}&siteID={siteID}&userID={userID}";

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(route))
                {
                    return JsonConvert.DeserializeObject<InventoryOrder>(await httpResponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }

        /// <summary>
        /// Returns the item collection type that SaveInventoryMinimums later posts back.
        /// </summary>
        public static async Task<InventoryOrderItemCollection> GetInventoryItems()
        {
            try
            {

                string route = $"api/{serviceName}/GetInventoryItems";

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(route))
                {
                    return JsonConvert.DeserializeObject<InventoryOrderItemCollection>(await httpResponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }

        public static async Task<InventoryOrder> GetOrder(int orderID)
        {
            try
            {

                string route = $"api/{serviceName}/GetOrder?orderID={orderID}";

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(route))
                {
                    return JsonConvert.DeserializeObject<InventoryOrder>(await httpResponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }

        /// <summary>
        /// Differs from GetOrder only in the action it calls; the reply is parsed into the same
        /// InventoryOrder type.
        /// </summary>
        public static async Task<InventoryOrder> GetOrderForReceipt(int orderID)
        {
            try
            {

                string route = $"api/{serviceName}/GetOrderForReceipt?orderID={orderID}";

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(route))
                {
                    return JsonConvert.DeserializeObject<InventoryOrder>(await httpResponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }

        public static async Task<List<Tuple<string, int>>> GetOrderList()
        {
            try
            {

                string route = $"api/{serviceName}/GetOrderList";

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(route))
                {
                    // Json.NET reads each element as an object whose Item1 and Item2 fill the
                    // string and the int, so [{"Item1":"A","Item2":5}] becomes one tuple ("A", 5).
                    return JsonConvert.DeserializeObject<List<Tuple<string, int>>>(await httpResponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }

        /// <summary>
        /// Same POST shape as AcceptInventoryOrder, but the reply is read as a JSON boolean rather
        /// than an integer.
        /// </summary>
        public static async Task<bool> ReceiveInventoryOrder(InventoryOrder order)
        {
            try
            {

                string route = $"api/{serviceName}/ReceiveInventoryOrder";

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(route, new StringContent(JsonConvert.SerializeObject(order), Encoding.UTF8, "application/json")))
                {
                    return JsonConvert.DeserializeObject<bool>(await httpResponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }

        /// <summary>
        /// The route repeats the method's spelling, Retreive; the string, not the method name,
        /// decides the URL that is called.
        /// </summary>
        public static async Task<DataSet> RetreiveItemsForMultiplier()
        {
            try
            {

                string route = $"api/{serviceName}/RetreiveItemsForMultiplier";

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(route))
                {
                    // Json.NET builds the DataSet from an object whose property names become table
                    // names and whose arrays become rows, so {"T":[{"ID":1}]} gives a table T
                    // holding one row.
                    return JsonConvert.DeserializeObject<DataSet>(await httpResponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }

        public static async Task<DataSet> RetrieveMinQuantities()
        {
            try
            {

                string route = $"api/{serviceName}/RetrieveMinQuantities";

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(route))
                {
                    return JsonConvert.DeserializeObject<DataSet>(await httpResponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }

        public static async Task<DataSet> RetrieveOrderTotals(int orderID)
        {
            try
            {

                // For order 12 the route is api/InventoryOrder/RetrieveOrderTotals?orderID=12, and
                // the reply is parsed into a DataSet like the other Retrieve calls.
                string route = $"api/{serviceName}/RetrieveOrderTotals?orderID={orderID}";

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(route))
                {
                    return JsonConvert.DeserializeObject<DataSet>(await httpResponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }

        public static async Task<DataSet> RetrieveUnorderedDoses(int orderID)
        {
            try
            {

                string route = $"api/{serviceName}/RetrieveUnorderedDoses?orderID={orderID}";

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(route))
                {
                    return JsonConvert.DeserializeObject<DataSet>(await httpResponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }

        /// <summary>
        /// Posts the whole item collection, such as one loaded by GetInventoryItems and then
        /// edited, and returns the service's JSON boolean reply.
        /// </summary>
        public static async Task<bool> SaveInventoryMinimums(InventoryOrderItemCollection items)
        {
            try
            {

                string route = $"api/{serviceName}/SaveInventoryMinimums";

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(route, new StringContent(JsonConvert.SerializeObject(items), Encoding.UTF8, "application/json")))
                {
                    return JsonConvert.DeserializeObject<bool>(await httpResponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }
    }
}
