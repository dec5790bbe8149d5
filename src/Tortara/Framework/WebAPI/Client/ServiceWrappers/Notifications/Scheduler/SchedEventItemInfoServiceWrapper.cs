/*
 * Wraps the single-item operations of the SchedEventItemInfo endpoint: complete, delete,
 * reschedule and status update of one event item, fetching one item or the flags for a key and
 * date, notifying a patient, and saving a whole item. Each method builds a relative path from
 * ServiceName and gets the JSON client for the base URL in MasterAuthTokenSingleton. All but
 * SaveEventItem send a GET with the arguments in the query string, while SaveEventItem posts the
 * item as the body. Any exception, including a parse failure, is rethrown as a TortaraException.
 */
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Shared.Scheduler;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using static Tortara.Framework.WebAPI.Shared.UtilClasses.WebAPICommonMethods;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Notifications.Scheduler
{
    public static class SchedEventItemInfoServiceWrapper
    {
        private static string ServiceName = "SchedEventItemInfo";
        private static string CLASS_NAME = "SchedEventItemInfoServiceWrapper";

        #region Methods

        /// <summary>
        /// Returns the integer the server writes as the body.
        /// </summary>
        public static async Task<int> Complete(int eventItemId, short statusId, int modifiedById, int followUpEventId)
        {
            try
            {
                String pathString = string.Format("api/{0}/Complete?eventItemId={1}&statusId={2}&modifiedById={3}&followUpEventId={4}", ServiceName, eventItemId, statusId, modifiedById, followUpEventId);
                using (var httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(pathString))
                {
                    // Convert.ToInt32 reads plain digits, so a body of 12 yields 12, while quoted
                    // or non-numeric text raises FormatException, which the catch wraps.
                    return Convert.ToInt32(httpResponse.Content.ReadAsStringAsync().Result);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// deleteAllSiblings formats as True or False, so 15, true, 3 gives
        /// Delete?eventItemId=15&amp;deleteAllSiblings=True&amp;modifiedById=3; the integer body is
        /// parsed as in Complete.
        /// </summary>
        public static async Task<int> Delete(int eventItemId, bool deleteAllSiblings, int modifiedById)
        {
            try
            {
                String pathString = string.Format("api/{0}/Delete?eventItemId={1}&deleteAllSiblings={2}&modifiedById={3}",
                                                  ServiceName, eventItemId, deleteAllSiblings, modifiedById);
                using (var httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(pathString))
                {
                    return Convert.ToInt32(httpResponse.Content.ReadAsStringAsync().Result);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// Fetches one event item by id, scoped by group_id, and parses the body into a
        /// SchedEventItemInfo with type-name metadata ignored.
        /// </summary>
        public static async Task<SchedEventItemInfo> GetEventItem(int eventItemID, int group_id)
        {
            try
            {
                String pathString = string.Format("api/{0}/GetEventItem?eventItemID={1}&group_id={2}", ServiceName, eventItemID, group_id);

                using (var httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(pathString))
                {
                    return JsonConvert.DeserializeObject<SchedEventItemInfo>(httpResponse.Content.ReadAsStringAsync().Result, new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.None });
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// Returns the items flagged for a key on one date; FlagType is sent as its integer value.
        /// </summary>
        public static async Task<SchedEventItemInfoCollection> GetFlags(int KeyId, DateTime FlagDate, int FlagType)
        {
            try
            {
                // FlagDate goes through the same date helper as the other date arguments in this
                // class before it enters the query.
                String FlagDateString = GetIS06801StringFromDate(FlagDate);
                String pathString = string.Format("api/{0}/GetFlags?KeyId={1}" +
                                                                  "&FlagDate={2}" +
                                                                  "&FlagType={3}",
                                                   ServiceName,
                                                   KeyId,
                                                   FlagDateString,
                                                   FlagType);
                // As elsewhere in this class, the response status is not checked before the body
                // is parsed.
                using (var httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(pathString))
                {
                    return JsonConvert.DeserializeObject<SchedEventItemInfoCollection>(httpResponse.Content.ReadAsStringAsync().Result, new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.None });
                }

            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// Unlike Complete and Delete, the integer body here is parsed with JsonConvert rather than
        /// Convert.ToInt32.
        /// </summary>
        public static async Task<int> NotifyPatient(int eventItemQueueId, int KeyId)
        {
            try
            {
                String pathString = string.Format("api/{0}/NotifyPatient?eventItemQueueId={1}&KeyId={2}", ServiceName, eventItemQueueId, KeyId);

                using (var httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(pathString))
                {
                    return JsonConvert.DeserializeObject<int>(httpResponse.Content.ReadAsStringAsync().Result);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// There is no check here that endDateTime follows startDateTime, so any order is passed on
        /// to the server.
        /// </summary>
        public static async Task<int> Reschedule(int eventItemId, DateTime startDateTime, DateTime endDateTime, int modifiedById)
        {
            try
            {
                String startDateString = GetIS06801StringFromDate(startDateTime);
                String endDateString = GetIS06801StringFromDate(endDateTime);
                String pathString = string.Format("api/{0}/Reschedule?eventItemId={1}&startDateTime={2}&endDateTime={3}&modifiedById={4}",
                                                    ServiceName,
                                                    eventItemId,
                                                    startDateString,
                                                    endDateString,
                                                    modifiedById);

                using (var httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(pathString))
                {
                    return JsonConvert.DeserializeObject<int>(httpResponse.Content.ReadAsStringAsync().Result);
                }

            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// The formatter from HttpClientHelper.GetJsonMediaTypeFormatter decides how the item is
        /// written on the wire; the integer reply is parsed with JsonConvert.
        /// </summary>
        public static async Task<int> SaveEventItem(SchedEventItemInfo eventItem)
        {
            try
            {
                String pathString;
                pathString = $"api/{ServiceName}/SaveEventItem";

                var client = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

                var jsonMediaTypeFormatter = HttpClientHelper.GetJsonMediaTypeFormatter();

                var content = Newtonsoft.Json.JsonConvert.SerializeObject(eventItem, jsonMediaTypeFormatter.SerializerSettings);

                // This PostAsync overload takes a value and a formatter and serializes eventItem
                // itself while building the request content.
                using (HttpResponseMessage httpResponse = await client.PostAsync(pathString, eventItem, jsonMediaTypeFormatter))
                {
                    return JsonConvert.DeserializeObject<int>(httpResponse.Content.ReadAsStringAsync().Result);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), ex);
            }
        }


        /// <summary>
        /// Sets a new status on one item, with a free-text comment, who changed it, when, and an
        /// optional follow-up event id.
        /// </summary>
        public static async Task<int> UpdateStatus(int eventItemId, short statusId, string comment, int modifiedById, DateTime modifiedDate, int followUpEventId)
        {
            try
            {
                String modifiedDateString = GetIS06801StringFromDate(modifiedDate);
                // comment is the only free-text argument and is escaped; "a&b" is sent as a%26b,
                // and a null comment becomes an empty string, giving comment= in the query.
                String pathString = string.Format("api/{0}/UpdateStatus?eventItemId={1}&statusId={2}&comment={3}&modifiedById={4}&modifiedDate={5}&followUpEventId={6}",
                                                    ServiceName,
                                                    eventItemId,
                                                    statusId,
                                                    Uri.EscapeDataString(comment ?? String.Empty),
                                                    modifiedById,
                                                    modifiedDateString,
                                                    followUpEventId);

                using (var httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(pathString))
                {
                    return JsonConvert.DeserializeObject<int>(httpResponse.Content.ReadAsStringAsync().Result);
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
