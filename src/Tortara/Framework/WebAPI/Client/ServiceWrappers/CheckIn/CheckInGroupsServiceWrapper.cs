/*
 * Client-side calls to the CheckInGroups web API endpoints that list, save and delete check-in
 * groups and fetch a patient's group check-in status. Each method builds a relative
 * API/CheckInGroups route, sends it through the JSON HTTP client for MasterAuthTokenSingleton's
 * base URL, and deserializes the response body with Json.NET. Any exception inside a method is
 * rethrown as a TortaraException.
 */
namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.CheckIn
{
    using Tortara.Framework.ExceptionManagement;
    using Tortara.Framework.WebAPI.Authentication.Shared;
    using Tortara.Framework.WebAPI.Client.UtilClasses;
    using Tortara.Framework.WebAPI.Shared.Classes.CheckIn;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Reflection;
    using System.Text;
    using System.Threading.Tasks;

    public static class CheckInGroupsServiceWrapper
    {
        /// <summary>
        /// Class label passed to each TortaraException thrown below.
        /// </summary>
        private static readonly string CLASS_NAME = "CheckInGroupServiceWrapper";
        /// <summary>
        /// Route segment placed between API/ and each action name.
        /// </summary>
        private static string ServiceName = "CheckInGroups";

        public static async Task<int> DeleteCheckInGroup(string server, int grpID)
        {
            try
            {
                // The delete is requested by GET, with the group ID in the query string, so
                // nothing is sent in a body.
                var RestUri = $"API/{ServiceName}/DeleteCheckInGroup?grpID={grpID}";

                using (HttpResponseMessage r = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(RestUri))
                {
                    // The body must be a JSON integer; Json.NET throws on anything else, and that
                    // exception is rethrown below.
                    return JsonConvert.DeserializeObject<int>(r.Content.ReadAsStringAsync().Result);
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }

        public static async Task<List<CheckInGroup>> GetCheckInGroups(string server, bool include_inactive)
        {
            try
            {
                // A bool formats as True or False, so include_inactive set to true yields
                // API/CheckInGroups/GetCheckInGroups?include_inactive=True.
                var RestUri = $"API/{ServiceName}/GetCheckInGroups?include_inactive={include_inactive}";

                using (HttpResponseMessage r = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(RestUri))
                {
                    var result = r.Content.ReadAsStringAsync().Result;

                    return JsonConvert.DeserializeObject<List<CheckInGroup>>(result);
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }

        public static async Task<CheckInGroup> SaveCheckInGroup(string server, CheckInGroup grp)
        {
            try
            {
                var RestUri = "API/" + ServiceName + "/SaveCheckInGroup";

                // The group is posted as UTF-8 JSON; the saved group is read back from the body as
                // a new object, and grp itself is not updated.
                using (HttpResponseMessage r = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(RestUri, new StringContent(JsonConvert.SerializeObject(grp), Encoding.UTF8, "application/json")))
                {
                    return JsonConvert.DeserializeObject<CheckInGroup>(r.Content.ReadAsStringAsync().Result);
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }

        public static async Task<CheckInStatus> CanGroupCheckIn(string server, int patientID)
        {
            try
            {
                var RestUri = $"API/{ServiceName}/CanGroupCheckIn?patientID={patientID}";

                using (HttpResponseMessage r = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(RestUri))
                {
                    // The patient ID is the only input; the server's answer is deserialized from
                    // the body into CheckInStatus.
                    return JsonConvert.DeserializeObject<CheckInStatus>(r.Content.ReadAsStringAsync().Result);
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }
    }
}
