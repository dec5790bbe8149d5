/*
 * Client-side calls to the blood alcohol history web service. Each method builds a route from api/
 * plus the serviceRoute segment, gets a JSON HttpClient from HttpClientHelper for the base URL
 * held by MasterAuthTokenSingleton.Instance, sends a GET or a JSON POST, and parses the response
 * body with Json.NET. Any exception from building, sending or parsing is wrapped in a
 * TortaraException tagged with CLASS_NAME and the current method, so callers catch one exception
 * type.
 */
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Shared.DrugScreen.BloodAlcoholHistory;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers
{
    public static class BloodAlcoholTestServiceWrapper
    {
        private static string CLASS_NAME = "BloodAlcoholTestServiceWrapper";
        /// <summary>
        /// Path segment shared by all three routes below; changing it retargets every call in this
        /// class.
        /// </summary>
        private static string serviceRoute = "BloodAlcoholHistoryService";

        public static async Task<List<BloodAlcoholTestResult>> GetBloodAlcoholTestResults(string server, int patientID, bool includeDeleted)
        {
            try
            {
                // string.Format renders the bool as True or False, so patientID 42 and
                // includeDeleted false give
                // api/BloodAlcoholHistoryService/GetBloodAlcoholTestResults?patientID=42&includeDeleted=False.
                string route = string.Format("api/{0}/GetBloodAlcoholTestResults?patientID={1}&includeDeleted={2}", serviceRoute, patientID, includeDeleted);
                using (var httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(route))
                    return JsonConvert.DeserializeObject<List<BloodAlcoholTestResult>>(await httpResponse.Content.ReadAsStringAsync());

            }
            catch (Exception ex)
            {
                // The empty message leaves the inner exception to carry the real error.
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<List<BloodAlcoholTestType>> GetBloodAlcoholTestTypes(string server)
        {
            try
            {
                string route = "api/" + serviceRoute + "/GetBloodAlcoholTestTypes";

                using (var httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(route))
                    return JsonConvert.DeserializeObject<List<BloodAlcoholTestType>>(await httpResponse.Content.ReadAsStringAsync());

            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<int> SaveBloodAlcoholTestResults(string server, BloodAlcoholTestResult toSave)
        {
            try
            {
                string route = "api/" + serviceRoute + "/SaveBloodAlcoholTestResults";
                // The record is serialized into a UTF-8 JSON body, and the reply is parsed as a
                // bare JSON integer.
                using (var httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(route, new StringContent(JsonConvert.SerializeObject(toSave), Encoding.UTF8, "application/json")))
                    return JsonConvert.DeserializeObject<int>(await httpResponse.Content.ReadAsStringAsync());

            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }
    }
}
