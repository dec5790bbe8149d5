/*
 * Client calls for report preferences: a cache refresh trigger, per-report lookups of default
 * parameters, the preference and signature info, a list of all preferences, and a save. Reads are
 * GETs with the report id as the final path segment, and the save POSTs the ReportPreference as
 * JSON. Three route prefixes are used: api/ReportPreference for the cache refresh,
 * api/ReportPreferences for the reads and api/Preferences for the save. Every call goes through
 * the JSON HttpClient from HttpClientHelper for MasterAuthTokenSingleton.Instance.BaseURL. The two
 * int-returning methods return fixed values rather than parsed results, and only the save checks
 * the status code.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Shared.Reporting;
using Newtonsoft.Json;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers
{
    public static class ReportPreferenceServiceWrapper
    {
        /// <summary>
        /// Class name recorded in every TortaraException thrown from this wrapper.
        /// </summary>
        static string CLASS_NAME = "ReportPreferenceServiceWrapper";



        public static async Task<int> UpdatePreferenceCacheFromDB(string server)
		{
            try { 
                 // This call uses the singular ReportPreference prefix, unlike the reads below.
                 string apiUrl = "api/ReportPreference/UpdatePreferenceCacheValuesFromDB";
                using (HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(apiUrl))
                {
                    string strResponse = await httpresponse.Content.ReadAsStringAsync();
                    // Returns 1 for any response whose body can be read, whatever its status; only
                    // a thrown exception, wrapped below, signals failure.
                    return 1;
                }
            }
            catch (Exception ex)
            {
                // Any failure, network or otherwise, is rethrown wrapped in TortaraException with
                // the class and method name, so callers see one exception type.
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }




        public static async Task<List<ReportDefaultParameter>> GetReportDefaultParameters(string server, int reportID)
		{
            try { 
                 // reportID becomes a path segment rather than a query parameter, so 7 gives
                 // api/ReportPreferences/GetReportDefaultParameters/7.
                 string apiUrl = string.Format(
                @"api/ReportPreferences/GetReportDefaultParameters/{0}", reportID);
                using (HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(apiUrl))
                {
                    string strResponse = await httpresponse.Content.ReadAsStringAsync();
                    // A JSON null body gives null rather than an empty list.
                    return JsonConvert.DeserializeObject<List<ReportDefaultParameter>>(strResponse);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }


         public static async Task<ReportPreference> GetReportPreference(string server, int reportID)
		{
            try { 
                 // Same path-segment form: reportID 7 gives
                 // api/ReportPreferences/GetReportPreference/7.
                 string apiUrl = string.Format(
                @"api/ReportPreferences/GetReportPreference/{0}", reportID);
                using (HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(apiUrl))
                {
                    string strResponse = await httpresponse.Content.ReadAsStringAsync();
                    // A JSON null body returns null, so callers must allow for a report with no
                    // preference object.
                    return JsonConvert.DeserializeObject<ReportPreference>(strResponse);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }
		

        public static async Task<List<ReportSignatureInfo>> GetReportSignatureInfo(string server, int reportID)
		{
            try { 
                 // reportID 7 gives api/ReportPreferences/GetReportSignatureInfo/7.
                 string apiUrl = string.Format(
                @"api/ReportPreferences/GetReportSignatureInfo/{0}", reportID);
                using (HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(apiUrl))
                {
                    string strResponse = await httpresponse.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<List<ReportSignatureInfo>>(strResponse);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }
		public static async Task<List<ReportPreference>> GetPreferences(string server)
		{
            try { 
                 // string.Format with no placeholders returns the route unchanged.
                 string apiUrl = string.Format(
                @"api/ReportPreferences/GetPreferences");
                using (HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(apiUrl))
                {
                    string strResponse = await httpresponse.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<List<ReportPreference>>(strResponse);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

		public static async Task<int> SavePreference(string server,ReportPreference toSave)
		{
            try { 
                 // The save goes to the api/Preferences prefix, not to ReportPreferences like the
                 // reads.
                 string apiUrl = string.Format(
                @"api/Preferences/SavePreference");

                // The whole ReportPreference is serialized with default Newtonsoft settings as the
                // POST body.
                var jsonString = JsonConvert.SerializeObject(toSave);

                using (HttpResponseMessage httpresponse = 
                    await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(
                        apiUrl, new StringContent(jsonString, Encoding.UTF8, "application/json")))
                {

                    // The body is read before the status check, so a failure while reading throws
                    // here and is wrapped like the rest.
                    string responseString = httpresponse.Content.ReadAsStringAsync().Result;       

                    // A non-success status throws HttpRequestException, which the catch wraps, so
                    // the caller never gets a return value other than 0.
                    httpresponse.EnsureSuccessStatusCode();

                    // Returns 0 when the server reports success; the response body is not parsed.
                    return 0;
                    
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
		}
    }
}
