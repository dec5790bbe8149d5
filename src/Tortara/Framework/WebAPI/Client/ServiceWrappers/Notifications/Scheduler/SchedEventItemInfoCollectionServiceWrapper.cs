/*
 * Reads scheduler event items for a date range from the SchedEventItemInfoCollection endpoint, in
 * two shapes: a filtered query returning SchedEventItemInfoCollection2 and a simpler one returning
 * SchedEventItemInfoCollection. Both methods turn their dates into strings with
 * GetIS06801StringFromDate, put every argument into the query string, issue a GET through the JSON
 * client for the shared base URL, and parse the body with type-name metadata ignored. Any
 * exception is rethrown as a TortaraException carrying the class and method names.
 */
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Shared.Scheduler;
using Newtonsoft.Json;
using System;
using System.Reflection;
using System.Threading.Tasks;
using static Tortara.Framework.WebAPI.Shared.UtilClasses.WebAPICommonMethods;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Notifications.Scheduler
{
    public static class SchedEventItemInfoCollectionServiceWrapper
    {
        private static string ServiceName = "SchedEventItemInfoCollection";
        private static string CLASS_NAME = "SchedEventItemInfoCollectionServiceWrapper";

        #region Methods

        /// <summary>
        /// None of the nine filters beyond the dates is validated here, so zero or negative ids
        /// reach the endpoint as written.
        /// </summary>
        public static async Task<SchedEventItemInfoCollection2> GetSchedEventItem2Collection(DateTime startDate, DateTime endDate, int userId, int sched_event_object_id, int event_scope, string status_ids, int status_id_count, int patient_id, int current_user_id, int group_id)
        {
            try
            {
                // Dates are converted before formatting so the query carries the helper's string
                // form rather than the culture-dependent output String.Format would give a
                // DateTime.
                String startDateString = GetIS06801StringFromDate(startDate);
                String endDateString = GetIS06801StringFromDate(endDate);
                // The ampersand before event_scope ends the previous fragment instead of starting
                // its own, but the joined string is the same; status_ids is inserted unescaped, so
                // a list such as 3,5 appears literally.
                String pathString = String.Format("api/{0}/GetSchedEventItem2Collection?startDate={1}" +
                                                  "&endDate={2}" +
                                                  "&userId={3}" +
                                                  "&sched_event_object_id={4}&" +
                                                  "event_scope={5}" +
                                                  "&status_ids={6}" +
                                                  "&status_id_count={7}" +
                                                  "&patient_id={8}" +
                                                  "&current_user_id={9}" +
                                                  "&group_id={10}",
                                                   ServiceName,
                                                   startDateString,
                                                   endDateString,
                                                   userId,
                                                   sched_event_object_id,
                                                   event_scope,
                                                   status_ids,
                                                   status_id_count,
                                                   patient_id,
                                                   current_user_id,
                                                   group_id);

                using (var httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(pathString))
                {
                    // The body is read through Result and parsed; the status code is not
                    // inspected.
                    return JsonConvert.DeserializeObject<SchedEventItemInfoCollection2>(httpResponse.Content.ReadAsStringAsync().Result, new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.None });
                }

            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// This is a lighter variant with only user, event object and group filters; in this query
        /// the event object parameter is named schedEventObjectId, not sched_event_object_id as in
        /// the method above.
        /// </summary>
        public static async Task<SchedEventItemInfoCollection> GetSchedEventItemCollection(DateTime startDate, DateTime endDate, int userId, int schedEventObjectId, int group_id)
        {
            try
            {
                String startDateString = GetIS06801StringFromDate(startDate);
                String endDateString = GetIS06801StringFromDate(endDate);
                // For example, userId 4, schedEventObjectId 9 and group_id 2 end the query with
                // &userId=4&schedEventObjectId=9&group_id=2.
                String pathString = string.Format("api/{0}/GetSchedEventItemCollection?startDate={1}&endDate={2}&userId={3}&schedEventObjectId={4}&group_id={5}",
                                                    ServiceName,
                                                    startDateString,
                                                    endDateString,
                                                    userId.ToString(),
                                                    schedEventObjectId,
                                                    group_id);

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

        #endregion
    }
}
