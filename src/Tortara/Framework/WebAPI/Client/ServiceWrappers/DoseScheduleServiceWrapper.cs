/*
 * Client calls for the DoseSchedule API. Each method builds a relative path under api/DoseSchedule
 * and gets a JSON HttpClient for the base address held by MasterAuthTokenSingleton. It then turns
 * the reply body into the return type with Newtonsoft. Lookups by ID or date use GET with query
 * values. Calls that need a whole schedule POST it as JSON, either alone or paired with a start
 * date in a DoseScheduleDTO. Any exception is rethrown as a TortaraException with an empty
 * message, this class name, the method found by reflection, and the original as the inner
 * exception.
 */
using System;
using System.Data;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Pharmacy.Shared.DoseInformation;
using Tortara.Framework.WebAPI.Shared.UtilClasses;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers
{
    public static class DoseScheduleServiceWrapper
    {
        /// <summary>
        /// Reported as the class in every TortaraException this wrapper throws.
        /// </summary>
        private static string CLASS_NAME = "DoseScheduleServiceWrapper";

        public static async Task<bool> DueTomorrow(string server, DateTime dteStartDate, DoseSchedule doseSchedule)
        {
            try
            {
                string commandString = "api/DoseSchedule/DueTomorrow";
                HttpClient httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                // A POST has one body, so the schedule and the start date are packed into one DTO
                // and serialised together.
                var dto = new DoseScheduleDTO { DoseSchedule = doseSchedule, StartDate = dteStartDate };
                using (HttpResponseMessage httpresponse = await httpClient.PostAsync(commandString, new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(dto), Encoding.UTF8, "application/json")))
                {
                    // true or false is read straight from the JSON body, with no status check
                    // before parsing; a body that is not a JSON boolean ends in the catch.
                    return Newtonsoft.Json.JsonConvert.DeserializeObject<bool>(await httpresponse.Content.ReadAsStringAsync());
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

        public static async Task<DoseSchedule> GetDoseSchedule(string server, int patientID)
        {
            try
            {
                // patientID is an int, so it goes into the query unescaped; for 7 the path is
                // api/DoseSchedule/GetDoseSchedule?patientID=7.
                string CommandString = $"api/DoseSchedule/GetDoseSchedule?patientID={patientID}";
                HttpClient httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                using (HttpResponseMessage httpresponse = await httpClient.GetAsync(CommandString))
                {
                    return Newtonsoft.Json.JsonConvert.DeserializeObject<DoseSchedule>(await httpresponse.Content.ReadAsStringAsync());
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

        public static async Task<DataSet> GetDoseScheduleData(string server, int iScheduleID)
        {
            try
            {
                string CommandString = $"api/DoseSchedule/GetDoseScheduleData?iScheduleID={iScheduleID}";
                HttpClient httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                using (HttpResponseMessage httpresponse = await httpClient.GetAsync(CommandString))
                {
                    // Newtonsoft's DataSet converter expects a JSON object whose properties are
                    // table names, each holding an array of row objects. Any other shape throws
                    // and is wrapped below.
                    return Newtonsoft.Json.JsonConvert.DeserializeObject<DataSet>(await httpresponse.Content.ReadAsStringAsync());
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

        public static async Task<string> GetNextDayInClinic(string server, DateTime dteStartDate, DoseSchedule doseSchedule)
        {
            try
            {
                string commandString = "api/DoseSchedule/GetNextDayInClinic";
                HttpClient httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                // This is the same DTO shape as DueTomorrow, so both endpoints take the start date
                // and the schedule in one body.
                var dto = new DoseScheduleDTO { DoseSchedule = doseSchedule, StartDate = dteStartDate };
                using (HttpResponseMessage httpresponse = await httpClient.PostAsync(commandString, new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(dto), Encoding.UTF8, "application/json")))
                {
                    // The body must be a JSON string, quotes included. The body "abc" yields abc
                    // and null yields a null result, while unquoted text fails to parse and is
                    // wrapped.
                    return Newtonsoft.Json.JsonConvert.DeserializeObject<string>(await httpresponse.Content.ReadAsStringAsync());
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

        public static async Task<bool> IsClinicOpen(string server, DateTime dteFinalDate)
        {
            try
            {
                // The date becomes text through the shared helper, the same one the other wrappers
                // use for query dates. The result is appended to the query as it is.
                string dateString = WebAPICommonMethods.GetIS06801StringFromDate(dteFinalDate);
                string commandString = "api/DoseSchedule/IsClinicOpen?dteFinalDate=" + dateString;
                HttpClient httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                using (HttpResponseMessage httpresponse = await httpClient.GetAsync(commandString))
                {
                    return Newtonsoft.Json.JsonConvert.DeserializeObject<bool>(await httpresponse.Content.ReadAsStringAsync());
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

        public static async Task<int> SaveDoseSchedule(string server, DoseSchedule doseSchedule)
        {
            try
            {
                string commandString = "api/DoseSchedule/SaveDoseSchedule";
                HttpClient httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                // Here the schedule itself is the body, with no DTO; the reply must be a JSON
                // number within int range.
                using (HttpResponseMessage httpresponse = await httpClient.PostAsync(commandString, new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(doseSchedule), Encoding.UTF8, "application/json")))
                {
                    return Newtonsoft.Json.JsonConvert.DeserializeObject<int>(await httpresponse.Content.ReadAsStringAsync());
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
