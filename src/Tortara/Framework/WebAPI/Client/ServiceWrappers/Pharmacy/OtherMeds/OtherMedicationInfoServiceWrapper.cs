/*
 * Reads, saves and deletes a single OtherMedicationInfo record through the OtherMedicationInfo
 * controller. The read is a GET keyed by patientID. Save and delete both POST the whole record as
 * UTF-8 JSON and return the integer the server sends back. Each call reads the body as a string,
 * deserializes it with JsonConvert, and wraps any exception in a TortaraException.
 */
using System;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing;
using Newtonsoft.Json;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Pharmacy.OtherMeds 
{
    public static class OtherMedicationInfoServiceWrapper 
    {
        /// <summary>
        /// Controller segment shared by the three actions in this class.
        /// </summary>
        private static string serviceRoute = "OtherMedicationInfo";

        private static string CLASS_NAME = "OtherMedicationInfoServiceWrapper";

        /// <summary>
        /// Delete sends the full record and not only an id, so the server gets every field to match
        /// on.
        /// </summary>
        public static async Task<int> DeleteOtherMedicationInfo(OtherMedicationInfo otherMedicationInfo)
        {

            
            try
            {
                //format the request uri ...
                string requestUri = "api/" + serviceRoute + "/DeleteOtherMedicationInfo";
                
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(requestUri, new StringContent(JsonConvert.SerializeObject(otherMedicationInfo), Encoding.UTF8, "application/json")))
                {
                    string jsonString = await httpResponse.Content.ReadAsStringAsync();                
                    // The reply must be a JSON integer. Anything else throws, and the exception is
                    // wrapped below.
                    return JsonConvert.DeserializeObject<int>(jsonString);
                }
            } 
            catch (Exception ex) 
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }



        }

       
        /// <summary>
        /// Fetches by patientID, so each call returns the record tied to that patient.
        /// </summary>
        public static async Task<OtherMedicationInfo> GetOtherMedicationInfo(int patientID)
        {
            try 
            {
                // For example, patientID 42 gives
                // api/OtherMedicationInfo/GetOtherMedicationInfo?patientID=42.
                string requestUri = string.Format("api/{0}/GetOtherMedicationInfo?patientID={1}", 
							serviceRoute, patientID);

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(requestUri))
                {
                    string jsonString = await httpResponse.Content.ReadAsStringAsync();                
                    return JsonConvert.DeserializeObject<OtherMedicationInfo>(jsonString);
                }
            } 
            catch (Exception ex) 
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }

        }


        
        

        /// <summary>
        /// Same request shape as DeleteOtherMedicationInfo. Only the action name differs, so the
        /// two calls are told apart only by their path.
        /// </summary>
        public static async Task<int> SaveOtherMedicationInfo(OtherMedicationInfo otherMedicationInfo)
        {

            
            try
            {
                //format the request uri ...
                string requestUri = "api/" + serviceRoute + "/SaveOtherMedicationInfo";
                
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(requestUri, new StringContent(JsonConvert.SerializeObject(otherMedicationInfo), Encoding.UTF8, "application/json")))
                {
                    string jsonString = await httpResponse.Content.ReadAsStringAsync();                
                    // The integer returned is whatever the server writes in the body, parsed as
                    // JSON.
                    return JsonConvert.DeserializeObject<int>(jsonString);
                }
            } 
            catch (Exception ex) 
            {
                // Reflection gives the method name, so the wrapped exception shows which of the
                // three calls failed.
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }



        }

    }
}
