/*
 * Asks the Attendees endpoint for the selectable attendees of one group detail and returns them as
 * a SelectionFormCollection, wrapping any error in a TortaraException.
 */
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Core.Shared;
using Newtonsoft.Json;
using System;
using System.Reflection;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Notifications.Scheduler
{
    public static class AttendeesServiceWrapper
    {
        private static string ServiceName = "Attendees";
        private static string CLASS_NAME = "AttendeesServiceWrapper";

        public static async Task<SelectionFormCollection> GetAttendees(int groupDetailId, string site_ids, bool includeInactive)
        {
            try
            {
                // Bools format as True or False, and site_ids goes into the query exactly as
                // passed; for example 7, "1,2", false gives
                // api/Attendees/GetAttendees?groupDetailId=7&site_ids=1,2&includeInactive=False.
                String pathString = String.Format("api/{0}/GetAttendees?groupDetailId={1}&site_ids={2}&includeInactive={3}", ServiceName, groupDetailId, site_ids, includeInactive);
                using (var httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(pathString))
                {
                    return JsonConvert.DeserializeObject<SelectionFormCollection>(httpResponse.Content.ReadAsStringAsync().Result, new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.None });
                }
            }
            catch (Exception ex)
            {
                // The message is empty; the class name and the current method text identify where
                // the failure came from.
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), ex);
            }
        }
    }
}
