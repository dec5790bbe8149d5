/*
 * Fetches, saves and deletes the label warning messages attached to a dispensing rule by calling a
 * web service over HTTP. Each method builds its route from serviceName and gets a JSON client for
 * the base URL held by MasterAuthTokenSingleton. It then awaits the call and turns the reply body
 * into the return type inside a using block, so the response is released only after its body has
 * been read. The three methods share only the two static strings and can be called in any order.
 */
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Shared.Inventory.Dispensing_Rules;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Inventory.Dispensing_Rules
{
    /// <summary>
    /// Static wrapper for the dispensing-rule label message service. Its request bodies go out as
    /// UTF-8 JSON, and failures are rethrown as TortaraException.
    /// </summary>
    public static class DispensingRuleLabelMessageServiceWrapper
    {
        /// <summary>
        /// Handed to every TortaraException raised here, so a logged failure names this wrapper.
        /// </summary>
        public static string CLASS_NAME = @"DispensingRuleLabelMessageServiceWrapper";
        /// <summary>
        /// Segment placed after api/ in every route below; it is public and writable, so
        /// reassigning it changes where all three methods send their requests.
        /// </summary>
        public static string serviceName = @"DispensingRuleLabelMessages";

        public static async Task<InventoryDispenseLabelMessages> GetWarnings(string server, int dispensingRuleID)
        {
            try
            {

                // The ID is formatted straight into the query; for ID 42 the route is
                // api/DispensingRuleLabelMessages/GetWarnings?dispensingRuleID=42, relative to the
                // client's base URL.
                string route = string.Format(@"api/{0}/GetWarnings?dispensingRuleID={1}", serviceName, dispensingRuleID);
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(WebAPI.Authentication.Shared.MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(route))
                {
                    // The body is read to a string before the using block ends, because disposing
                    // the response also disposes its content.
                    return JsonConvert.DeserializeObject<InventoryDispenseLabelMessages>(await httpResponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception e)
            {
                // The exception is wrapped with an empty message, the class name and the current
                // method, and the original is kept as the inner exception.
                throw new TortaraException(@"", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), e);
            }
        }

        public static async Task<int> SaveDispensingRuleWarnings(string server, InventoryDispenseLabelMessages warnings)
        {
            try
            {
                string route = @"api/" + serviceName + @"/SaveDispensingRuleWarnings";
                // The warnings object is the whole POST body, serialized by Json.NET and sent as
                // UTF-8 application/json.
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(WebAPI.Authentication.Shared.MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(route, new StringContent(JsonConvert.SerializeObject(warnings), Encoding.UTF8, @"application/json")))
                {
                    // The reply is parsed straight from the stream rather than read into a string
                    // first; each reader is disposed in turn as its using ends.
                    using (var stream = await httpResponse.Content.ReadAsStreamAsync()) using (var streamReader = new StreamReader(stream)) using (var jsonReader = new JsonTextReader(streamReader))
                        {
                            var serializer = new JsonSerializer();
                            // The reply must be a single JSON integer; anything else makes
                            // Deserialize or the unboxing cast throw, and the catch wraps it.
                            return (int)serializer.Deserialize(jsonReader, typeof(int));
                        }
                }
            }
            catch (Exception e)
            {
                throw new TortaraException(@"", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), e);
            }
        }

        public static async Task<bool> DeleteDispensingRuleWarnings(string server, int dispensingRuleID)
        {
            try
            {
                string route = server + @"/api/" + serviceName + @"/DeleteDispensingRuleWarnings";
                // The rule ID alone is the body, so an ID of 42 is sent as the JSON text 42.
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(WebAPI.Authentication.Shared.MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(route, new StringContent(JsonConvert.SerializeObject(dispensingRuleID), Encoding.UTF8, @"application/json")))
                {
                    using (var stream = await httpResponse.Content.ReadAsStreamAsync()) using (var streamReader = new StreamReader(stream)) using (var jsonReader = new JsonTextReader(streamReader))
                        {
                            var serializer = new JsonSerializer();
                            // Same stream parsing as the save call, but the reply must be a JSON
                            // true or false.
                            return (bool)serializer.Deserialize(jsonReader, typeof(bool));
                        }
                }
            }
            catch (Exception e)
            {
                throw new TortaraException(@"", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), e);
            }
        }
    }
}
