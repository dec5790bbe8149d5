/*
 * Calls the Dose controller for dosing work: takeout rules and counts, drug-type lookups, getting
 * and flagging a dose, dosing a patient, undoing a dose, and validating a dose. Simple values
 * travel in GET query strings, and DateTime arguments are first turned into strings by
 * WebAPICommonMethods.GetIS06801StringFromDate. The DTOs for DosePatient, GetDoseFlags and
 * UndoDoseSP are POSTed as UTF-8 JSON. Replies are read as text and then turned into the result in
 * one of two ways: Convert parses the raw text in some methods, and JsonConvert deserializes it in
 * others. Every method wraps its failures in TortaraException.
 */
using Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing.DTOs;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Shared.UtilClasses;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Pharmacy.Dosing
{
    public static class DoseServiceWrapper
    {
        private static string ServiceName = "Dose";

        private static string CLASS_NAME = "DoseServiceWrapper";

        /// <summary>
        /// The reply text is parsed by Convert.ToBoolean, which accepts True or False in any letter
        /// case. Other text throws a FormatException, which the catch below wraps.
        /// </summary>
        public static async Task<bool> AllowTakeouts(int iDrugType)
        {

            try
            {
                //format the request uri ...
                string requestUri = string.Format("api/{0}/AllowTakeouts?iDrugType={1}", 
                                        ServiceName, iDrugType);
                
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(requestUri))
                {
                    return Convert.ToBoolean(httpResponse.Content.ReadAsStringAsync().Result);
                }
            } 
            catch (Exception ex) 
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }

        }
        /// <summary>
        /// Both dates go through the same string conversion before being placed in the query, so
        /// their text form is set by that helper and not by the current culture.
        /// </summary>
        public static async Task<int> CalculateTakeOuts(DateTime dteReturnDate, int iDrugType, DateTime dteStartDate, int iFrequency)
        {

            
            try
            {
                //format the request uri ...
				string parameterdteReturnDate = WebAPICommonMethods.GetIS06801StringFromDate(dteReturnDate);
                string parameterdteStartDate = WebAPICommonMethods.GetIS06801StringFromDate(dteStartDate);
                string requestUri = string.Format("api/{0}/CalculateTakeOuts?dteReturnDate={1}&iDrugType={2}&dteStartDate={3}&iFrequency={4}", 
										ServiceName, parameterdteReturnDate, iDrugType, parameterdteStartDate, iFrequency);
                
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(requestUri))
                {
                    // Convert.ToInt32 parses the raw body. Non-numeric text throws, and the
                    // exception is wrapped below.
                    return Convert.ToInt32(httpResponse.Content.ReadAsStringAsync().Result);
                }
            } 
            catch (Exception ex) 
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }

        }

        
        

        /// <summary>
        /// POSTs the DTO as JSON and reads back a 64-bit number, parsed from the raw body text with
        /// Convert.ToInt64.
        /// </summary>
        public static async Task<long> DosePatient(DosePatientDTO dto)
        {

            
            try
            {
                //format the request uri ...
                string requestUri = "api/" + ServiceName + "/DosePatient";
                
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(requestUri, new StringContent(JsonConvert.SerializeObject(dto), Encoding.UTF8, "application/json")))
                {
                    return Convert.ToInt64(httpResponse.Content.ReadAsStringAsync().Result);
                }
            } 
            catch (Exception ex) 
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }



        }

       
        /// <summary>
        /// Returns the body text exactly as received, with no JSON deserializing. Any quoting the
        /// server puts around the text stays in the returned string.
        /// </summary>
        public static async Task<string> DrugTypeDescriptionRetrieve(int iDrugType)
        {
            try 
            {
                string requestUri = string.Format("api/{0}/DrugTypeDescriptionRetrieve?iDrugType={1}", 
									ServiceName, iDrugType);

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(requestUri))
                {
                    return httpResponse.Content.ReadAsStringAsync().Result;
                }
            } 
            catch (Exception ex) 
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }

        }
        

        /// <summary>
        /// The date is converted the same way as in CalculateTakeOuts. patientID and iTakeOutDays
        /// go into the query as plain numbers, for example
        /// GetDose?patientID=12&amp;SystemDate=…&amp;iTakeOutDays=2.
        /// </summary>
        public static async Task<Dose> GetDose(int patientID, DateTime SystemDate, int iTakeOutDays)
        {
            try 
            {
				string parameterSystemDate = WebAPICommonMethods.GetIS06801StringFromDate(SystemDate);
                string requestUri = string.Format("api/{0}/GetDose?patientID={1}&SystemDate={2}&iTakeOutDays={3}", 
									ServiceName, patientID, parameterSystemDate, iTakeOutDays);

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(requestUri))
                {
                    return JsonConvert.DeserializeObject<Dose>(httpResponse.Content.ReadAsStringAsync().Result);
                }
            } 
            catch (Exception ex) 
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }

        }
        /// <summary>
        /// Uses the same GetDose result type, but the DTO is POSTed in the body instead of being
        /// sent as query parameters.
        /// </summary>
        public static async Task<Dose> GetDoseFlags(GetDoseFlagsDTO dto)
        {
        
            
            try
            {
                //format the request uri ...
                string requestUri = "api/" + ServiceName + "/GetDoseFlags";
                
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(requestUri, new StringContent(JsonConvert.SerializeObject(dto), Encoding.UTF8, "application/json")))
                {
                    return JsonConvert.DeserializeObject<Dose>(httpResponse.Content.ReadAsStringAsync().Result);
                }
            } 
            catch (Exception ex) 
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }

        }
        /// <summary>
        /// Unlike CalculateTakeOuts, the integer here is read through JsonConvert and not
        /// Convert.ToInt32.
        /// </summary>
        public static async Task<int> GetFrequencyByDrugType(int iDrugType)
        {
            
            try 
            {
                string requestUri = string.Format("api/{0}/GetFrequencyByDrugType?iDrugType={1}", 
									ServiceName, iDrugType);

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(requestUri))
                {
                    return JsonConvert.DeserializeObject<int>(httpResponse.Content.ReadAsStringAsync().Result);
                }
            } 
            catch (Exception ex) 
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// POSTs the undo request DTO and parses the reply as a JSON integer.
        /// </summary>
        public static async Task<int> UndoDoseSP(UndoDoseDTO dto)
        {

            
            try
            {
                //format the request uri ...
                string requestUri = "api/" + ServiceName + "/UndoDoseSP";
                
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(requestUri, new StringContent(JsonConvert.SerializeObject(dto), Encoding.UTF8, "application/json")))
                {
                    return JsonConvert.DeserializeObject<int>(httpResponse.Content.ReadAsStringAsync().Result);
                }
            } 
            catch (Exception ex) 
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }



        }

       
        /// <summary>
        /// Sends five parameters as query text. Both dates go through the shared date-string
        /// helper, and bDoseInClinic goes out as True or False.
        /// </summary>
        public static async Task<bool> ValidateDose(int iDrugType, DateTime dteReturnDate, int iTotalTakeouts, DateTime dteSystemDate, bool bDoseInClinic)
        {
            
            try
            {
				string parameterdteReturnDate = WebAPICommonMethods.GetIS06801StringFromDate(dteReturnDate);
				string parameterdteSystemDate = WebAPICommonMethods.GetIS06801StringFromDate(dteSystemDate);
                string requestUri = string.Format("api/{0}/ValidateDose?iDrugType={1}&dteReturnDate={2}&iTotalTakeouts={3}&dteSystemDate={4}&bDoseInClinic={5}", 
										ServiceName, iDrugType, parameterdteReturnDate, iTotalTakeouts, parameterdteSystemDate, bDoseInClinic);
                
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(requestUri))
                {
                    // JsonConvert reads the body as a JSON boolean, so the reply must be true or
                    // false as a JSON literal.
                    return JsonConvert.DeserializeObject<bool>(httpResponse.Content.ReadAsStringAsync().Result);
                }
            } 
            catch (Exception ex) 
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }

        }

    }

}
