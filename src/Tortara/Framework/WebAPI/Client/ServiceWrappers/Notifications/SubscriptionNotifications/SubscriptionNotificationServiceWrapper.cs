/*
 * Lists, queries and saves subscription notifications through the SubscriptionNotification
 * endpoint. The two reads use GET and parse the body into a List<SubscriptionNotification>; the
 * save posts the notification as UTF-8 JSON text and parses the integer reply. All calls go
 * through the JSON client for the base URL in MasterAuthTokenSingleton, and only
 * GetSubscribedNotifications passes an explicit auth token to that helper. Failures are rethrown
 * as TortaraException with this class and method name.
 */
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Shared.Classes.Notifications.SubscriptionNotifications;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Notifications.SubscriptionNotifications
{
    public static class SubscriptionNotificationServiceWrapper
    {
        private static string ServiceName = "SubscriptionNotification";
        private static string CLASS_NAME = "SubscriptionNotificationServiceWrapper";

        #region Methods

        public static async Task<List<SubscriptionNotification>> GetNotificationList()
        {
            try
            {
                String pathString;
                pathString = "api/" + ServiceName + "/GetNotificationList";
                using (var httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(pathString))
                {
                    // Default serializer settings are used here, unlike the scheduler wrappers
                    // that pass TypeNameHandling.None explicitly.
                    return JsonConvert.DeserializeObject<List<SubscriptionNotification>>(await httpResponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// When notificationTypeID is null, String.Format writes nothing for it, leaving the key
        /// with an empty value; for example 8, 2, null gives
        /// subscriberID=8&amp;subscriberTypeID=2&amp;notificationTypeID=.
        /// </summary>
        public static async Task<List<SubscriptionNotification>> GetSubscribedNotifications(int subscriberID, int subscriberTypeID, int? notificationTypeID = null, string authToken = null)
        {
            try
            {
                String pathString;
                pathString = string.Format("API/{0}/GetSubscribedNotifications?subscriberID={1}&subscriberTypeID={2}&notificationTypeID={3}",
                                    ServiceName,
                                    subscriberID,
                                    subscriberTypeID,
                                    notificationTypeID);

                // authToken is handed to the client helper alongside the base URL; it is null when
                // the caller omits it.
                using (var httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL, authToken).GetAsync(pathString))
                {
                    return JsonConvert.DeserializeObject<List<SubscriptionNotification>>(await httpResponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<int> SaveNotificationSubscribers(SubscriptionNotification notification)
        {
            try
            {
                String pathString;
                pathString = $"api/{ServiceName}/SaveNotificationSubscribers";

                var client = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

                // The notification is serialized with default JsonConvert settings and sent as
                // StringContent in UTF-8 with the application/json media type.
                var stringContent = new StringContent(JsonConvert.SerializeObject(notification), Encoding.UTF8, "application/json");
                using (HttpResponseMessage httpResponse = await client.PostAsync(pathString, stringContent))
                {
                    // The reply body must be an integer in JSON form; anything else fails to parse
                    // and is wrapped by the catch below.
                    return JsonConvert.DeserializeObject<Int32>(await httpResponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), ex);
            }
        }

        #endregion
    }
}
