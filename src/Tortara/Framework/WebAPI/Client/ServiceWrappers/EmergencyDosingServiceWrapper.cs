/*
 * Client calls for the EmergencyDosing API: reading a patient's records or a day's records,
 * checking whether a patient has a dose on a date, saving one or many records, deleting one, and
 * merging a day's data. Each method builds a relative path under api/EmergencyDosing and gets a
 * JSON HttpClient for the base address held by MasterAuthTokenSingleton. It sends either a GET
 * with query values or a POST with a record or list as the JSON body. The reply is parsed with
 * Newtonsoft into a bool, an int or a record list. Failures are rethrown as TortaraException with
 * an empty message and the original as the inner exception.
 */
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Pharmacy.Shared.EmergencyDosing;
using Tortara.Framework.WebAPI.Shared.UtilClasses;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers
{
    public static class EmergencyDosingServiceWrapper
    {
        /// <summary>
        /// Route segment used by two of the paths, while the others spell the same segment as a
        /// literal. A change to the controller route must update both the constant and the
        /// literals.
        /// </summary>
        private const string ServiceTag = "EmergencyDosing";
        /// <summary>
        /// Passed as written as the class name of each TortaraException this wrapper throws.
        /// </summary>
        private static string CLASS_NAME = "EmergencyDOsingServiceWrapper";

        public static async Task<bool> DeleteEmergencyDose(string server, EmergencyDosingRecord emrRecord)
        {
            try
            {
                string commandString = "api/EmergencyDosing/DeleteEmergencyDose";
                HttpClient httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                // Deletion is a POST that carries the whole serialised record as JSON, not an ID
                // in the path. The bool reply is parsed with no status check.
                using (HttpResponseMessage httpresponse = await httpClient.PostAsync(commandString, new StringContent(JsonConvert.SerializeObject(emrRecord), Encoding.UTF8, "application/json")))
                {
                    return JsonConvert.DeserializeObject<bool>(
                        await httpresponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception exp)
            {
                throw new TortaraException("",
                    CLASS_NAME,
                    System.Reflection.MethodBase.GetCurrentMethod().ToString(),
                    exp);
            }
        }

        public static async Task<bool> EmergencyDoseExistsForPatientOnDate(string server, int patientID, DateTime date)
        {
            try
            {
                HttpClient httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                // The date is turned into text by the shared helper before it enters the query, so
                // the server must read that helper's format.
                var dateString = WebAPICommonMethods.GetIS06801StringFromDate(date);
                // Two query values are joined with &; for patient 12 the path reads
                // api/EmergencyDosing/EmergencyDoseExistsForPatientOnDate?patientID=12&date=
                // followed by the date text.
                string CommandString = $"api/{ServiceTag}/EmergencyDoseExistsForPatientOnDate?patientID={patientID}&date={dateString}";
                using (HttpResponseMessage httpresponse = await httpClient.GetAsync(CommandString))
                {
                    return JsonConvert.DeserializeObject<bool>(
                        await httpresponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception exp)
            {
                throw new TortaraException("",
                    CLASS_NAME,
                    System.Reflection.MethodBase.GetCurrentMethod().ToString(),
                    exp);
            }
        }

        public static async Task<List<EmergencyDosingRecord>> GetEmergencyDosingRecordsForPatient(string server, int patientID)
        {
            try
            {
                HttpClient httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                string CommandString = $"api/{ServiceTag}/GetEmergencyDosingRecordsForPatient?patientID={patientID}";
                using (HttpResponseMessage httpresponse = await httpClient.GetAsync(CommandString))
                {
                    // A JSON null reply gives a null list, not an empty one, so callers that
                    // iterate the result must check for null.
                    return JsonConvert.DeserializeObject<List<EmergencyDosingRecord>>(
                        await httpresponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception exp)
            {
                throw new TortaraException("",
                    CLASS_NAME,
                    System.Reflection.MethodBase.GetCurrentMethod().ToString(),
                    exp);
            }
        }

        public static async Task<List<EmergencyDosingRecord>> EmergencyDosingRetrieveAll(string server, DateTime DoseDate)
        {
            try
            {
                // Keyed only by the date, with no patient value in the query; the date text comes
                // from the same helper as the other date queries.
                string commandString = "api/EmergencyDosing/EmergencyDosingRetrieveAll?DoseDate=" + WebAPICommonMethods.GetIS06801StringFromDate(DoseDate);
                HttpClient httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                using (HttpResponseMessage httpresponse = await httpClient.GetAsync(commandString))
                {
                    return JsonConvert.DeserializeObject<List<EmergencyDosingRecord>>(
                        await httpresponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception exp)
            {
                throw new TortaraException("",
                    CLASS_NAME,
                    System.Reflection.MethodBase.GetCurrentMethod().ToString(),
                    exp);
            }
        }

        public static async Task<int> SaveEmergencyDose(string server, EmergencyDosingRecord emrRecord)
        {
            try
            {
                string commandString = "api/EmergencyDosing/SaveEmergencyDose";
                HttpClient httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                // Single-record save: the record is the body, and the reply must be a JSON
                // integer, which is returned unchanged.
                using (HttpResponseMessage httpresponse = await httpClient.PostAsync(commandString, new StringContent(JsonConvert.SerializeObject(emrRecord), Encoding.UTF8, "application/json")))
                {
                    return JsonConvert.DeserializeObject<int>(
                        await httpresponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception exp)
            {
                throw new TortaraException("",
                    CLASS_NAME,
                    System.Reflection.MethodBase.GetCurrentMethod().ToString(),
                    exp);
            }
        }

        public static async Task<int> SaveEmergencyDoses(string server, List<EmergencyDosingRecord> emrRecord)
        {
            try
            {
                string commandString = "api/EmergencyDosing/SaveEmergencyDoses";
                HttpClient httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                // The list is serialised as one JSON array, so an empty list sends [] and a null
                // list sends null. The int reply comes back unchanged.
                using (HttpResponseMessage httpresponse = await httpClient.PostAsync(commandString, new StringContent(JsonConvert.SerializeObject(emrRecord), Encoding.UTF8, "application/json")))
                {
                    return JsonConvert.DeserializeObject<int>(
                        await httpresponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception exp)
            {
                throw new TortaraException("",
                    CLASS_NAME,
                    System.Reflection.MethodBase.GetCurrentMethod().ToString(),
                    exp);
            }
        }

        public static async Task<bool> MergeEmergencyDoseData(string server, DateTime recordDate)
        {
            try
            {
                var dateString = WebAPICommonMethods.GetIS06801StringFromDate(recordDate);
                // The merge is requested with a GET that carries only the date string in the
                // query; the bool reply is returned as is.
                string commandString = "api/EmergencyDosing/MergeEmergencyDoseData?recordDate=" + dateString;
                HttpClient httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                using (HttpResponseMessage httpresponse = await httpClient.GetAsync(commandString))
                {
                    return JsonConvert.DeserializeObject<bool>(
                        await httpresponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception exp)
            {
                throw new TortaraException("",
                    CLASS_NAME,
                    System.Reflection.MethodBase.GetCurrentMethod().ToString(),
                    exp);
            }
        }
    }
}
