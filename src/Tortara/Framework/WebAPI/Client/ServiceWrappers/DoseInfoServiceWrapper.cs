/*
 * Client calls for the DoseInfo API. Each method builds a relative path under api/DoseInfo and
 * gets a JSON HttpClient from HttpClientHelper for the base address held by
 * MasterAuthTokenSingleton. It then turns the reply body into the return type with Newtonsoft.
 * Three methods read with GET, and SaveDoseInfo posts a record as a JSON body. The base address is
 * read from the token singleton on every call, so a change to it applies to the next request.
 * Every failure, from getting the client to parsing the reply, is caught and rethrown as a
 * TortaraException.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Pharmacy.Shared.DoseInformation;
using System.Collections.Generic;
using Tortara.Framework.WebAPI.Shared.UtilClasses;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers
{
    /// <summary>
    /// Wrappers for the DoseInfo endpoints. Unlike the other wrappers, the inner message is copied
    /// into the thrown TortaraException rather than left empty.
    /// </summary>
    public static class DoseInfoServiceWrapper
    {
        /// <summary>
        /// Passed as the class name of each TortaraException raised below.
        /// </summary>
        private static string CLASS_NAME = "DoseInfoServiceWrapper";

        public static async Task<bool> ExistsDoseInformation(int patientID)
        {
            try
            {
                HttpClient httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                // patientID is an int, so it needs no escaping; for 42 the path is
                // api/DoseInfo/ExistsDoseInformation?patientID=42. The path is relative, so it
                // resolves against the base address the helper gives the client.
                string CommandString = $"api/DoseInfo/ExistsDoseInformation?patientID={patientID}";
                using (HttpResponseMessage httpResponse = await httpClient.GetAsync(CommandString))
                {
                    // The body is parsed whatever the status code, so it must be a JSON boolean
                    // such as true; text that does not parse raises an exception that the catch
                    // below wraps.
                    return Newtonsoft.Json.JsonConvert.DeserializeObject<bool>(await httpResponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception ex)
            {
                // The method name is taken by reflection when the exception is built, so a renamed
                // method reports its new name with no other edit.
                throw new TortaraException(ex.Message,
                    CLASS_NAME,
                    System.Reflection.MethodBase.GetCurrentMethod().ToString(),
                    ex);
            }
        }

        public static async Task<DoseInfo> GetDoseInfo(int patientID)
        {
            try
            {
                HttpClient httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                string CommandString = $"api/DoseInfo/GetDoseInfo?patientID={patientID}";
                using (HttpResponseMessage httpResponse = await httpClient.GetAsync(CommandString))
                {
                    return Newtonsoft.Json.JsonConvert.DeserializeObject<DoseInfo>(await httpResponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException(ex.Message,
                    CLASS_NAME,
                    System.Reflection.MethodBase.GetCurrentMethod().ToString(),
                    ex);
            }
        }

        public static async Task<List<ScheduleType>> GetScheduleTypes()
        {
            try
            {
                HttpClient httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                // Takes no arguments, so each call asks for the whole list of schedule types.
                string CommandString = "api/DoseInfo/GetScheduleTypes";
                using (HttpResponseMessage httpResponse = await httpClient.GetAsync(CommandString))
                {
                    // Expects a JSON array; a JSON null body gives a null list rather than an
                    // empty one.
                    return Newtonsoft.Json.JsonConvert.DeserializeObject<List<ScheduleType>>(await httpResponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException(ex.Message,
                    CLASS_NAME,
                    System.Reflection.MethodBase.GetCurrentMethod().ToString(),
                    ex);
            }
        }

        public static async Task<int> SaveDoseInfo(DoseInfo doseItem)
        {
            try
            {
                HttpClient httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                string CommandString = "api/DoseInfo/SaveDoseInfo";
                // doseItem is serialised whole as UTF-8 JSON, and a null record is sent as the
                // literal null.
                using (HttpResponseMessage httpresponse = await httpClient.PostAsync(CommandString, new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(doseItem), Encoding.UTF8, "application/json")))
                {
                    // The reply must be a JSON number that fits an int; it goes back to the caller
                    // unchanged.
                    return Newtonsoft.Json.JsonConvert.DeserializeObject<int>(await httpresponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException(ex.Message,
                    CLASS_NAME,
                    System.Reflection.MethodBase.GetCurrentMethod().ToString(),
                    ex);
            }
        }
    }
}
