/*
 * Fetches one patient's OtherMedicationInfoCollection with a GET to the
 * OtherMedicationInfoCollection controller, passing patientID in the query. The body is read as a
 * string and deserialized with JsonConvert, and any exception is wrapped in a TortaraException.
 */
using System;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing;
using Newtonsoft.Json;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Pharmacy.OtherMeds
{
    public static class OtherMedicationInfoCollectionServiceWrapper 
    {
        private static string serviceRoute = "OtherMedicationInfoCollection";

        /// <summary>
        /// This label is public and not readonly. Code outside the class can read it or replace it,
        /// and a replacement changes the class name reported in later wrapped exceptions.
        /// </summary>
        public static string CLASS_NAME = "OtherMedicationInfoCollectionServiceWrapper";

        public static async Task<OtherMedicationInfoCollection> GetOtherMedicationInfoCollection(int patientID)
        {
            try 
            {
                // For example, patientID 42 gives
                // api/OtherMedicationInfoCollection/GetOtherMedicationInfoCollection?patientID=42.
                string requestUri = string.Format("api/{0}/GetOtherMedicationInfoCollection?patientID={1}", 
							serviceRoute, patientID);

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(requestUri))
                {
                    string jsonString = await httpResponse.Content.ReadAsStringAsync();                
                   // The body is deserialized straight into the collection type, and any parse
                   // error is wrapped below.
                   return JsonConvert.DeserializeObject<OtherMedicationInfoCollection>(jsonString);
                }
            } 
            catch (Exception ex) 
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }

        }
        

        
    }
}
