/*
 * Client calls to the billing-eligibility web API. Each method builds either a JSON body or a
 * query string and sends it through a client bound to MasterAuthTokenSingleton.Instance.BaseURL,
 * then either parses the reply or returns 0 once any reply arrives. Several methods pack their
 * scalar arguments into an EligibilityParamsDTO, filling only the constructor positions they need
 * and passing null, empty or zero for the rest. No method reads the server argument, and failures
 * of any kind surface as TortaraException.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using Tortara.Framework.ExceptionManagement;
namespace Tortara.Framework.WebAPI.Client.ServiceWrappers {
    public class BillingEligibilityWrapper {
        /// <summary>
        /// Tag passed into every TortaraException raised here. It differs from the class name, so
        /// error reports show BillingEligibilityServiceWrapper rather than
        /// BillingEligibilityWrapper.
        /// </summary>
        private static string CLASS_NAME = "BillingEligibilityServiceWrapper";

        /// <summary>
        /// The filter object is the entire POST body, and the reply is parsed as a JSON array of
        /// checks. A reply that is an object or error text fails parsing and is wrapped, while an
        /// empty array yields an empty list.
        /// </summary>
        public static async System.Threading.Tasks.Task<List<Tortara.Framework.WebAPI.Billing.Shared.EligibilityCheck>> GetEligibilityChecks(string server, Tortara.Framework.WebAPI.Billing.Shared.EligibilityCheckFilter filter) {
            try {
                const string url = "api/BillingEligibility/GetEligibilityChecks";

                var inputJSON = Newtonsoft.Json.JsonConvert.SerializeObject(filter);

                using (var httpresponse = await Tortara.Framework.WebAPI.Client.UtilClasses.HttpClientHelper.GetHttpClientJson(Tortara.Framework.WebAPI.Authentication.Shared.MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(url, new StringContent(inputJSON, System.Text.Encoding.UTF8, "application/json"))) {
                    var jsonResult = await httpresponse.Content.ReadAsStringAsync();

                    return Newtonsoft.Json.JsonConvert.DeserializeObject<List<Tortara.Framework.WebAPI.Billing.Shared.EligibilityCheck>>(jsonResult);
                }
            } catch (Exception e) {
                throw new TortaraException(string.Empty, CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), e);
            }
        }
        /// <summary>
        /// Returns 0 once the POST completes, whatever its status. The list is sent as given, so a
        /// null list goes out as null and an empty one as [].
        /// </summary>
        public static async System.Threading.Tasks.Task<int> SendBulkEligibiltyInquiry(string server, List<Tortara.Framework.WebAPI.Billing.Shared.PatientPayerItem> patientPayers, int userID) {
            try {
                // Only the user id and, through the object initializer, PatientPayers are set. The
                // patient-id position is 0, and the first argument is string.Empty where the
                // single-patient call passes null.
                var eligibilityParamsDTO = new Tortara.Framework.WebAPI.Billing.Shared.DTOs.EligibilityParamsDTO(string.Empty, null, 0, userID, null, null) {
                    PatientPayers = patientPayers
                };

                const string url = "api/BillingEligibility/SendBulkEligibiltyInquiry";

                var inputJSON = Newtonsoft.Json.JsonConvert.SerializeObject(eligibilityParamsDTO);

                using (await Tortara.Framework.WebAPI.Client.UtilClasses.HttpClientHelper.GetHttpClientJson(Tortara.Framework.WebAPI.Authentication.Shared.MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(url, new StringContent(inputJSON, System.Text.Encoding.UTF8, "application/json"))) {
                    return 0;
                }
            } catch (Exception e) {
                throw new TortaraException(string.Empty, CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), e);
            }
        }
        /// <summary>
        /// Single-patient form: patientID goes into the third constructor position, which the bulk
        /// call leaves at 0, and no patient list is attached.
        /// </summary>
        public static async System.Threading.Tasks.Task<int> SendEligibiltyInquiry(string server, int patientID, int userID) {
            try {
                var eligibilityParamsDTO = new Tortara.Framework.WebAPI.Billing.Shared.DTOs.EligibilityParamsDTO(null, null, patientID, userID, null, null);

                const string url = "api/BillingEligibility/SendEligibiltyInquiry";

                var inputJSON = Newtonsoft.Json.JsonConvert.SerializeObject(eligibilityParamsDTO);

                using (await Tortara.Framework.WebAPI.Client.UtilClasses.HttpClientHelper.GetHttpClientJson(Tortara.Framework.WebAPI.Authentication.Shared.MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(url, new StringContent(inputJSON, System.Text.Encoding.UTF8, "application/json"))) {
                    return 0;
                }
            } catch (Exception e) {
                throw new TortaraException(string.Empty, CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), e);
            }
        }
        /// <summary>
        /// The patient id list goes into the second constructor position. The reply is read as a
        /// JSON string value, so a quoted body yields its unquoted text and a body of null yields
        /// null.
        /// </summary>
        public static async System.Threading.Tasks.Task<string> CreateBatchEligibilityInquiry(string server, List<int> patients, int userId) {
            try {
                var eligibilityParamsDTO = new Tortara.Framework.WebAPI.Billing.Shared.DTOs.EligibilityParamsDTO(null, patients, 0, userId, null, null);

                const string url = "api/BillingEligibility/CreateBatchEligibilityInquiry";

                var inputJSON = Newtonsoft.Json.JsonConvert.SerializeObject(eligibilityParamsDTO);

                using (var httpresponse = await Tortara.Framework.WebAPI.Client.UtilClasses.HttpClientHelper.GetHttpClientJson(Tortara.Framework.WebAPI.Authentication.Shared.MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(url, new StringContent(inputJSON, System.Text.Encoding.UTF8, "application/json"))) {
                    var jsonResult = await httpresponse.Content.ReadAsStringAsync();

                    return Newtonsoft.Json.JsonConvert.DeserializeObject<string>(jsonResult);
                }
            } catch (Exception e) {
                throw new TortaraException(string.Empty, CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), e);
            }
        }
        /// <summary>
        /// The message is serialized as a JSON string literal, so quotes, backslashes and line
        /// breaks inside it are escaped. For example, a message of a"b is sent as "a\"b", and a
        /// null message is sent as null.
        /// </summary>
        public static async System.Threading.Tasks.Task<int> ProcessEligibilityResponse(string server, string message) {
            try {
                const string url = "api/BillingEligibility/ProcessEligibilityResponse";

                var inputJSON = Newtonsoft.Json.JsonConvert.SerializeObject(message);

                using (await Tortara.Framework.WebAPI.Client.UtilClasses.HttpClientHelper.GetHttpClientJson(Tortara.Framework.WebAPI.Authentication.Shared.MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(url, new StringContent(inputJSON, System.Text.Encoding.UTF8, "application/json"))) {
                    return 0;
                }
            } catch (Exception e) {
                throw new TortaraException(string.Empty, CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), e);
            }
        }
        /// <summary>
        /// The user id travels as a bare JSON number, for example 42, rather than inside a DTO.
        /// </summary>
        public static async System.Threading.Tasks.Task<int> SetEligibilityChecksAsNotified(string server, int userId) {
            try {
                const string url = "api/BillingEligibility/SetEligibilityChecksAsNotified";

                var inputJSON = Newtonsoft.Json.JsonConvert.SerializeObject(userId);

                using (await Tortara.Framework.WebAPI.Client.UtilClasses.HttpClientHelper.GetHttpClientJson(Tortara.Framework.WebAPI.Authentication.Shared.MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(url, new StringContent(inputJSON, System.Text.Encoding.UTF8, "application/json"))) {
                    return 0;
                }
            } catch (Exception e) {
                throw new TortaraException(string.Empty, CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), e);
            }
        }
        /// <summary>
        /// Unlike the POST methods, this one sends a GET with the id in the query string. For
        /// example, objectId 5 requests api/BillingEligibility/GetEligibilityInquiryInfo?objectId=5
        /// relative to the base URL, and an int needs no URL escaping.
        /// </summary>
        public static async System.Threading.Tasks.Task<Tortara.Framework.WebAPI.Billing.Shared.EligibilityInquiryInfo> GetEligibiltyInquiryInfo(string server, int objectId) {
            try {
                var url = $"api/BillingEligibility/GetEligibilityInquiryInfo?objectId={objectId}";

                using (var httpresponse = await Tortara.Framework.WebAPI.Client.UtilClasses.HttpClientHelper.GetHttpClientJson(Tortara.Framework.WebAPI.Authentication.Shared.MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(url)) {
                    var jsonResult = await httpresponse.Content.ReadAsStringAsync();

                    return Newtonsoft.Json.JsonConvert.DeserializeObject<Tortara.Framework.WebAPI.Billing.Shared.EligibilityInquiryInfo>(jsonResult);
                }
            } catch (Exception e) {
                throw new TortaraException(string.Empty, CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), e);
            }
        }
        /// <summary>
        /// Uses the last two constructor positions for the check id and the raw message, leaving
        /// the patient and user ids at 0. The result is 0 once any reply arrives.
        /// </summary>
        public static async System.Threading.Tasks.Task<int> SaveEligibilityResponse(string server, int eligibilityCheckId, string message) {
            try {
                var eligibilityParamsDTO = new Tortara.Framework.WebAPI.Billing.Shared.DTOs.EligibilityParamsDTO(null, null, 0, 0, eligibilityCheckId, message);

                const string url = "api/BillingEligibility/SaveEligibilityResponse";

                var inputJSON = Newtonsoft.Json.JsonConvert.SerializeObject(eligibilityParamsDTO);

                using (await Tortara.Framework.WebAPI.Client.UtilClasses.HttpClientHelper.GetHttpClientJson(Tortara.Framework.WebAPI.Authentication.Shared.MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(url, new StringContent(inputJSON, System.Text.Encoding.UTF8, "application/json"))) {
                    return 0;
                }
            } catch (Exception e) {
                throw new TortaraException(string.Empty, CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), e);
            }
        }
    }
}
