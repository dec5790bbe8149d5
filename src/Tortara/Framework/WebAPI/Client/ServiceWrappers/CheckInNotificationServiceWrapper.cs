/*
 * Calls the CheckInNotification web API through a JSON HTTP client whose base address comes from
 * MasterAuthTokenSingleton.Instance.BaseURL. It reads a user's notification entries and a
 * counselor's patient selection list, and posts notification save requests. Each method builds a
 * relative URL, sends one request, and turns the response body into its return value with
 * Json.NET. Any exception along the way is rethrown as a TortaraException carrying the class name
 * and the current method's signature.
 */
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Server.Assembly.Controllers.CheckInNotification;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.SignalR.Shared;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers
{
    public static class CheckInNotificationServiceWrapper
    {
        /// <summary>
        /// Label passed into each TortaraException thrown here, so that logs show which wrapper
        /// raised the error.
        /// </summary>
        private static string CLASS_NAME = "CheckInNotificationServiceWrapper";

        public static async Task<int> DeleteNotificationEntryForUser(string server, CheckInNotificationEntry toDelete)
        {
            try
            {
                return 0;
            }
            catch (Exception ex)
            {
                // The message text is empty, so the cause can only be read from the inner
                // exception.
                throw new TortaraException("", CheckInNotificationServiceWrapper.CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<List<CheckInNotificationEntry>> GetNotificationRequestsForUser(string server, int userID)
        {
            try
            {
                // userID is an int, so string.Format writes it as plain digits and no escaping is
                // needed; for example, 42 gives
                // api/CheckInNotification/GetNotificationRequestsForUser?userID=42.
                string url = string.Format("api/CheckInNotification/GetNotificationRequestsForUser?userID={0}", userID);
                // The response is disposed once its body has been read. The body is parsed as a
                // JSON array, so a literal null body yields a null list rather than an empty one.
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(url)) { return JsonConvert.DeserializeObject<List<CheckInNotificationEntry>>(await httpResponse.Content.ReadAsStringAsync()); }

            }
            catch (Exception ex)
            {
                throw new TortaraException("", CheckInNotificationServiceWrapper.CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<List<PatientSelectionEntry>> GetPatientsForSelectionList(string server, int counselorID)
        {
            try
            {
                // Same query-string pattern as above, keyed on counselorID instead of userID.
                string url = string.Format("api/CheckInNotification/GetPatientsForSelectionList?counselorID={0}", counselorID);
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(url)) { return JsonConvert.DeserializeObject<List<PatientSelectionEntry>>(await httpResponse.Content.ReadAsStringAsync()); }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CheckInNotificationServiceWrapper.CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<int> SaveNotificationRequestsForUser(string server, CheckInNotificationDTO dto)
        {
            try
            {
                // Fixed route with no query string; the whole request travels in the POST body.
                string url = "api/CheckInNotification/SaveNotificationRequestsForUser";

                // The DTO is serialized to JSON and sent as UTF-8 with content type
                // application/json, which is what the JSON-bound server action expects to read.
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(url, new StringContent(JsonConvert.SerializeObject(dto), Encoding.UTF8, "application/json"))) {
                    string response = await httpResponse.Content.ReadAsStringAsync();
                    return 0;
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CheckInNotificationServiceWrapper.CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }
    }
}
