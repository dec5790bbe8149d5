/*
 * Two static async wrappers call the TimeSheetItemCollection endpoints at
 * MasterAuthTokenSingleton.Instance.BaseURL, one fetching a collection by user and date range and
 * one posting a single item. Each builds a relative URL from ServiceName, gets a JSON client from
 * HttpClientHelper, and deserializes the response body with Newtonsoft.Json. Neither checks the
 * HTTP status, so an error body goes straight to the deserializer. Any exception is rethrown as
 * TortaraException carrying CLASS_NAME and the method name, with the original kept as the inner
 * exception.
 */
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Shared;
using Newtonsoft.Json;
using System;
using System.Globalization;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using System.Text;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.TimeTracking
{
    /// <summary>
    /// Wrappers for the TimeSheetItemCollection service.
    /// </summary>
    public static class TimeSheetItemCollectionServiceWrapper
    {
        /// <summary>
        /// Route segment placed between "api/" and each action name, so changing it moves both
        /// endpoints at once.
        /// </summary>
        static string ServiceName = "TimeSheetItemCollection";
        static string CLASS_NAME = "TimeSheetItemCollectionServiceWrapper";

        /// <summary>
        /// For example, userID 7 with a start time of 08:30:00 produces
        /// "?userID=7&amp;startDate=...T08%3A30%3A00&amp;endDate=...", because EscapeDataString
        /// turns each colon into %3A.
        /// </summary>
        public static async Task<TimeSheetItemCollection> GetTimeSheetItemCollection(int userID, DateTime startDate, DateTime endDate)
        {
            try
            {
                // The dates are formatted in the invariant sortable ISO 8601 form and are
                // URL-encoded, so the exact query text does not depend on the client's locale
                // settings.
                string url = "api/" + ServiceName + "/GetTimeSheetItemCollection" + string.Format(CultureInfo.InvariantCulture, "?userID={0}&startDate={1}&endDate={2}", userID, Uri.EscapeDataString(startDate.ToString("s", CultureInfo.InvariantCulture)), Uri.EscapeDataString(endDate.ToString("s", CultureInfo.InvariantCulture)));
                var httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                using (HttpResponseMessage httpResponse = await httpClient.GetAsync(url))
                {
                    var responseContent = await httpResponse.Content.ReadAsStringAsync();
                    // An empty body or a JSON null comes back as null rather than throwing.
                    var retVal = JsonConvert.DeserializeObject<TimeSheetItemCollection>(responseContent);
                    return retVal;
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// Returns the item as the server sends it back after saving.
        /// </summary>
        public static async Task<TimeSheetItem> SaveTimeSheetItem(TimeSheetItem item)
        {
            try
            {
                string url = "api/" + ServiceName + "/SaveTimeSheetItem";
                var httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                // The item is serialized to JSON and sent as UTF-8 with content type
                // application/json.
                using (HttpResponseMessage httpResponse = await httpClient.PostAsync(url, new StringContent(JsonConvert.SerializeObject(item), Encoding.UTF8, "application/json")))
                {
                    var responseContent = await httpResponse.Content.ReadAsStringAsync();
                    var retVal = JsonConvert.DeserializeObject<TimeSheetItem>(responseContent);
                    return retVal;
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }
    }
}
