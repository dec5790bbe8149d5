/*
 * Client calls to the master patient problem list web API: reading a patient's problems, saving or
 * deleting one problem, and loading the master list and the status lookup. Routes are built from
 * ServiceName, so every call lands under api/MasterPatientProblemList. Reads are GETs, while save
 * and delete POST the MasterPatientProblem as JSON. Each method uses the JSON HttpClient from
 * HttpClientHelper for MasterAuthTokenSingleton.Instance.BaseURL and wraps any exception in a
 * TortaraException with the class and method names. Only the delete checks the HTTP status; the
 * others return whatever the body deserializes to.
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
using Newtonsoft.Json;
using Tortara.Framework.WebAPI.Shared.Counseling.MasterProblemList;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers
{
    public static class MasterPatientProblemListServiceWrapper
    {
        /// <summary>
        /// Class name recorded in every TortaraException thrown from this wrapper.
        /// </summary>
        static string CLASS_NAME = "MasterPatientProblemListServiceWrapper";
        /// <summary>
        /// Route segment shared by every call in this class, so changing it moves all of the
        /// endpoints at once.
        /// </summary>
        static string ServiceName = "MasterPatientProblemList";

        /// <summary>
        /// The caller awaits this call, so an exception thrown here, including the wrapped one,
        /// reaches the caller's try block.
        /// </summary>
        public static async Task DeleteProblemForPatient(string server, MasterPatientProblem toDelete)
        {
            try
            {
                // Built by concatenation, giving
                // api/MasterPatientProblemList/DeleteProblemForPatient.
                string apiUrl = @"api/" + ServiceName + "/DeleteProblemForPatient";

                // The whole problem record is posted, not just an identifier.
                var jsonString = JsonConvert.SerializeObject(toDelete);
                using (HttpResponseMessage httpresponse = 
                    await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(
                        apiUrl, new StringContent(jsonString, Encoding.UTF8, "application/json")))
                {
                    // The delete response body is read but ignored; a non-success status throws.
                    string strResponse = await httpresponse.Content.ReadAsStringAsync();
                    httpresponse.EnsureSuccessStatusCode();
                }
            }
            catch (Exception ex)
            {
                // A failed status check lands here as an HttpRequestException and becomes the
                // inner exception.
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<List<MasterPatientProblem>> GetProblemListForPatient(string server, int patientID)
        {
            try
            {
                // patientID goes into the query string, so 42 gives
                // api/MasterPatientProblemList/GetProblemListForPatient?patientID=42.
                string apiUrl = $@"api/{ServiceName}/GetProblemListForPatient?patientID={patientID}";

                using (HttpResponseMessage httpresponse = 
                    await HttpClientHelper.GetHttpClientJson(
                        MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(apiUrl))
                {
                    string strResponse = await httpresponse.Content.ReadAsStringAsync();
                    // A JSON null body gives null rather than an empty list.
                    return JsonConvert.DeserializeObject<List<MasterPatientProblem>>(strResponse);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<MasterPatientProblem> SaveProblemForPatient(string server, MasterPatientProblem toSave)
        {
            try
            {
                string apiUrl = @"api/" + ServiceName + "/SaveProblemForPatient";

                var jsonString = JsonConvert.SerializeObject(toSave);
                using (HttpResponseMessage httpresponse = 
                    await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(
                        apiUrl, new StringContent(jsonString, Encoding.UTF8, "application/json")))
                {
                    string strResponse = await httpresponse.Content.ReadAsStringAsync();
                    // The result is a new instance built from the response body and is separate
                    // from toSave, so any field filled in by the response appears only on the
                    // returned object.
                    return JsonConvert.DeserializeObject<MasterPatientProblem>(strResponse);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }


        public static async Task<List<MasterMasterProblemListEntry>> GetMasterProblemList(string server)
        {
            try
            {
                // Prefix and route are concatenated; the $ and @ change nothing, because the
                // literal has no placeholders or escapes.
                string apiUrl = $@"api/" + ServiceName + "/GetMasterProblemList";

                using (HttpResponseMessage httpresponse = 
                    await HttpClientHelper.GetHttpClientJson(
                        MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(apiUrl))
                {
                    string strResponse = await httpresponse.Content.ReadAsStringAsync();
                    // A JSON null body gives null rather than an empty list.
                    return JsonConvert.DeserializeObject<List<MasterMasterProblemListEntry>>(strResponse);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }


        public static async Task<List<MasterProblemStatus>> GetProblemStatuses(string server)
        {
            try
            {
                string apiUrl = $@"api/" + ServiceName + "/GetProblemStatuses";

                using (HttpResponseMessage httpresponse = 
                    await HttpClientHelper.GetHttpClientJson(
                        MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(apiUrl))
                {
                    string strResponse = await httpresponse.Content.ReadAsStringAsync();
                    // Statuses come back in the order the response lists them; no sorting or
                    // filtering is applied here.
                    return JsonConvert.DeserializeObject<List<MasterProblemStatus>>(strResponse);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }
    }
}
