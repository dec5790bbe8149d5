using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Shared.UtilClasses;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using Microsoft.Data.SqlClient;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Tortara.Framework.WebAPI.Inventory.Shared.Pump;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers
{
    /// <summary>
    /// Wrappers over the PumpActivity service; the server parameters are accepted but do not appear
    /// in any request.
    /// </summary>
    public static class PumpActivityServiceWrapper
    {
        private static string CLASS_NAME = "PumpActivityServiceWrapper";

        /// <summary>
        /// Retrieve all of the pump activity for the selected date in the user interface.
        /// </summary>
        /// <param name="server">The active database server name.</param>
        /// <param name="activityDate">The date in the calendar that is selected in the user interface.</param>
        /// <param name="workstationName">The workstation name associated with the station Opio is selected from</param>
        /// <param name="userID">The user ID associated with the Opio user</param>
        public static async Task<List<PumpActivity>> GetPumpActivity(string server, DateTime activityDate, string workstationName = null, int userID = 0)
        {
            try
            {
                // Parse activityDate to be input to HttpGet string
                string activityDateString = WebAPICommonMethods.GetIS06801StringFromDate(activityDate);

                // Create the query string based on all provided input
                string UriQueryString = string.Format("api/PumpActivity/GetPumpActivity?activityDate={0}&workstationName={1}&userID={2}", activityDateString, workstationName, userID);

                using (HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(UriQueryString))
                {
                    // The status code is not checked; an empty body returns null rather than an
                    // empty list.
                    return JsonConvert.DeserializeObject<List<PumpActivity>>(await httpresponse.Content.ReadAsStringAsync());
                }
            }
            catch (TortaraException nex)
            {
                // An existing TortaraException keeps its original context and only gains this
                // frame on its call stack; rethrowing with "throw nex" resets the stack trace.
                nex.CallStack.Push(CLASS_NAME, MethodBase.GetCurrentMethod().ToString());
                throw nex;
            }
            catch (SqlException sqlEx)
            {
                // SqlException and all other errors are wrapped the same way, so callers see only
                // TortaraException.
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<int> SavePumpActivity(string server, PumpActivity activity)
        {
            try
            {
                string svcURL = "api/PumpActivity/SavePumpActivity";

                using (var command = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(svcURL, new StringContent(JsonConvert.SerializeObject(activity), Encoding.UTF8, "application/json")))
                {
                    // Returns 0 once the post succeeds; a non-success status throws and is
                    // reported to the caller as a TortaraException.
                    command.EnsureSuccessStatusCode();
                    return 0;
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, MethodBase.GetCurrentMethod().ToString());
                throw ne;
            }
            catch (SqlException sqx)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), sqx);
            }
            catch (Exception gex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), gex);
            }
        }

        public static async Task<List<PumpCalibrationEntry>> GetPumpCalibrationLog(string date, string workstationName, string pumpName)
        {
            try
            {
                // Create the query string based on all provided input
                string UriQueryString = "api/PumpActivity/GetPumpCalibrationLog?date=" + date + "&workstationName=" + workstationName + "&pumpName=" + pumpName;

                using (HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(UriQueryString))
                {
                    return JsonConvert.DeserializeObject<List<PumpCalibrationEntry>>(await httpresponse.Content.ReadAsStringAsync());
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, MethodBase.GetCurrentMethod().ToString());
                throw nex;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }

        }
    }
}
