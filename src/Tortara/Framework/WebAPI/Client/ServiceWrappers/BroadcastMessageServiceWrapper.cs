/*
 * Client calls for broadcast alert messages. Each method builds a relative route under
 * serviceRoute, sends it through the shared JSON client at the base URL held by
 * MasterAuthTokenSingleton, and reads the whole reply body with Json.NET. Three GETs return
 * message lists, and one POST, MarkAlertAsNotified, returns an integer. No state is kept between
 * calls beyond the two static names, and no call order is needed. Every method wraps any failure
 * in sending, reading or parsing in a TortaraException carrying CLASS_NAME and the reflected
 * method name.
 */
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Shared.BroadcastMessage;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers
{
    /// <summary>
    /// The route segment and CLASS_NAME read "BroadcastMessageCheck", not the type's name, so error
    /// reports use that name.
    /// </summary>
    public static class BroadcastMessageServiceWrapper
    {
        /// <summary>
        /// Route segment shared by all four URLs, so changing it moves every call at once.
        /// </summary>
        private static string serviceRoute = "BroadcastMessageCheck";

        private static string CLASS_NAME = "BroadcastMessageCheckServiceWrapper";

        public static async Task<List<Message>> GetAlertMessagesForPriority(string server, int priorityID)
        {
            try
            {
                // priorityID goes into the query string as it is, with no range check.
                string url = string.Format("api/{0}/GetAlertMessagesForPriority?priorityID={1}", serviceRoute, priorityID);

                // The body is parsed whatever the HTTP status, and one that is not a JSON list
                // makes JsonConvert throw, which the catch below wraps. The using disposes the
                // response after the list is built.
                using (System.Net.Http.HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(url)) { return JsonConvert.DeserializeObject<List<Message>>(await httpResponse.Content.ReadAsStringAsync()); }
            }
            catch (Exception ex)
            {
                // The caught exception rides along as the inner exception, so callers still see
                // the cause under the TortaraException.
                throw new TortaraException("", BroadcastMessageServiceWrapper.CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<List<Message>> GetLast10Alerts(string server)
        {
            try
            {
                // Only the route names how many alerts come back. The client does not cap the
                // list.
                string url = "api/" + BroadcastMessageServiceWrapper.serviceRoute + "/GetLast10Alerts";

                // Same send-and-parse pattern as the priority query, with no query string.
                using (System.Net.Http.HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(url)) { return JsonConvert.DeserializeObject<List<Message>>(await httpResponse.Content.ReadAsStringAsync()); }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", BroadcastMessageServiceWrapper.CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<List<Message>> GetUnnotifiedBroadcastAlerts(string server)
        {
            try
            {
                string url = "api/" + BroadcastMessageServiceWrapper.serviceRoute + "/GetUnnotifiedBroadcastAlerts";

                // A JSON null reply deserializes to null rather than an empty list, so callers
                // must handle both.
                using (System.Net.Http.HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(url)) { return JsonConvert.DeserializeObject<List<Message>>(await httpResponse.Content.ReadAsStringAsync()); }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", BroadcastMessageServiceWrapper.CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// Returns whatever integer the server sends, without reading any meaning into it here.
        /// </summary>
        public static async Task<int> MarkAlertAsNotified(string server, int message_id, int user_id)
        {
            try
            {
                // This posts to the MarkAlertAsNotified route with message_id and user_id
                // in the query and an empty body. The reply must be a JSON integer.
                string url = string.Format("api/{0}/MarkAlertAsNotified?message_id={1}&user_id={2}", serviceRoute, message_id, user_id); using (System.Net.Http.HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(url, new System.Net.Http.StringContent(""))) { return JsonConvert.DeserializeObject<int>(await httpResponse.Content.ReadAsStringAsync()); }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", BroadcastMessageServiceWrapper.CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }
    }
}
