using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Shared.PatientProfile;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Tortara.Framework.WebAPI.Shared.UtilClasses;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers
{
    public static class PatientInfoServiceWrapper
    {
        private static PatientInfo result;

        private static string CLASS_NAME = "PatientInfoServiceWrapper";
        private static string ServiceName = "PatientInfo";

        /// <summary>
        /// Sends the whole record as a UTF-8 JSON body and returns the server's copy. The caller
        /// should use the returned object, because what comes back is a fresh deserialised
        /// instance. Any failure, including a malformed reply, surfaces as a TortaraException with
        /// an empty message and the original exception as its inner exception.
        /// </summary>
        public static async Task<PatientInfo> ClearProperties(string server, PatientInfo patientInfo)
        {
            try
            {
                string commandString = ServiceName + "/ClearProperties";
                // The base address comes from the shared auth token singleton, not from the server
                // argument. The relative "api/..." path below is resolved against that address.
                HttpClient httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                using (HttpResponseMessage httpresponse = await httpClient.PostAsync("api/" + commandString, new StringContent(JsonConvert.SerializeObject(patientInfo), Encoding.UTF8, "application/json")))
                {
                    return JsonConvert.DeserializeObject<PatientInfo>(await httpresponse.Content.ReadAsStringAsync());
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

        /// <summary>
        /// Fetches one patient by ID with a GET request, with the ID placed in the query string.
        /// The body is read and deserialised whatever the HTTP status is, so an error page ends up
        /// as a deserialisation failure inside the wrapper exception.
        /// </summary>
        public static async Task<PatientInfo> GetPatient(string server, int patientID)
        {
            try
            {
                string CommandString = $"{ServiceName}/GetPatient?patientID={patientID}";
                HttpClient httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                using (HttpResponseMessage httpresponse = await httpClient.GetAsync("api/" + CommandString))
                {
                    return JsonConvert.DeserializeObject<PatientInfo>(await httpresponse.Content.ReadAsStringAsync());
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

        /// <summary>
        /// Posts the patient as JSON and returns the record as the server sends it back.
        /// </summary>
        public static async Task<PatientInfo> SavePatient(string server, PatientInfo patient)
        {
            try
            {
                string commandString = ServiceName + "/SavePatient";
                HttpClient httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                using (HttpResponseMessage httpresponse = await httpClient.PostAsync("api/" + commandString, new StringContent(JsonConvert.SerializeObject(patient), Encoding.UTF8, "application/json")))
                {
                    return JsonConvert.DeserializeObject<PatientInfo>(await httpresponse.Content.ReadAsStringAsync());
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

        /// <summary>
        /// The reply is read as a JSON string value, so the body must be a quoted JSON string. A
        /// bare text body would fail to parse and be rethrown as a TortaraException.
        /// </summary>
        public static async Task<string> GetPatientDuplicates(int SSN, DateTime BirthDate, string LastName, string FirstName, int GenderID, string InsuranceID, string OtherID)
        {
            try
            {
                // The birth date goes through the shared ISO 8601 formatter so that client and
                // server agree on the date format in the query string.
                string dateString = WebAPICommonMethods.GetIS06801StringFromDate(BirthDate);
                // The name and ID values are escaped before they are placed in the query string.
                string CommandString = $"{ServiceName}/GetPatientDuplicates?SSN={SSN}&BirthDate={dateString}&LastName={Uri.EscapeDataString(LastName ?? "")}&FirstName={Uri.EscapeDataString(FirstName ?? "")}&GenderID={GenderID}&InsuranceID={Uri.EscapeDataString(InsuranceID ?? "")}&OtherID={Uri.EscapeDataString(OtherID ?? "")}";
                HttpClient httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                using (HttpResponseMessage httpresponse = await httpClient.GetAsync("api/" + CommandString))
                {
                    return JsonConvert.DeserializeObject<string>(await httpresponse.Content.ReadAsStringAsync());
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
