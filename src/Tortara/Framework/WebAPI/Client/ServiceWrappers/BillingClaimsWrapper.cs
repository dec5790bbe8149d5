/*
 * Client-side calls to the billing-claims web API. Each static method serializes its argument to
 * JSON with Newtonsoft and POSTs it to a fixed relative route on a client that GetHttpClientJson
 * builds from MasterAuthTokenSingleton.Instance.BaseURL. It then either deserializes the reply
 * body into its return type or disposes the reply unread and returns 0. No method reads the server
 * argument: the host comes only from the shared singleton, so that singleton must hold a base URL
 * before any call. Calls share no state and can run in any order, and each exception inside a
 * method is rethrown as TortaraException.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using Tortara.Framework.ExceptionManagement;
namespace Tortara.Framework.WebAPI.Client.ServiceWrappers {
    /// <summary>
    /// Holds only static members and one constant-like tag, so nothing here keeps per-call or
    /// per-instance data.
    /// </summary>
    public class BillingClaimsWrapper {
        /// <summary>
        /// This tag is passed into every TortaraException raised here, so it is what error reports
        /// show rather than the class name itself.
        /// </summary>
        private static string CLASS_NAME = "BillingClaimsServiceWrapper";

        /// <summary>
        /// Posts the billing parameters and reads the reply as a JSON string value. A body of "ABC"
        /// with its quotes yields ABC, and a body of null yields null. The HTTP status is not
        /// inspected, so an error body that is not a JSON string fails here in deserialization and
        /// is wrapped by the catch below.
        /// </summary>
        public static async System.Threading.Tasks.Task<string> CreateExport(string server, Tortara.Framework.WebAPI.Billing.Shared.DTOs.BillingParamsDTO billingParamsDTO) {
            try {
                const string url = "api/BillingClaims/CreateExport";

                var inputJSON = Newtonsoft.Json.JsonConvert.SerializeObject(billingParamsDTO);

                // GetHttpClientJson is called again on every request. The using block disposes the
                // response only after its body has been read into jsonResult.
                using (var httpresponse = await Tortara.Framework.WebAPI.Client.UtilClasses.HttpClientHelper.GetHttpClientJson(Tortara.Framework.WebAPI.Authentication.Shared.MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(url, new StringContent(inputJSON, System.Text.Encoding.UTF8, "application/json"))) {
                    var jsonResult = await httpresponse.Content.ReadAsStringAsync();

                    return Newtonsoft.Json.JsonConvert.DeserializeObject<string>(jsonResult);
                }
            } catch (Exception e) {
                // Every failure, whether from the network, serialization or parsing, is rethrown
                // as TortaraException with the original as the inner exception and the full
                // method signature as the location.
                throw new TortaraException(string.Empty, CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), e);
            }
        }
        /// <summary>
        /// Unlike the other reading methods, this one deserializes the claim list straight from the
        /// content stream through a JsonTextReader instead of first reading the whole body into a
        /// string. The nested usings dispose the text reader, stream reader, stream and response in
        /// reverse order after Deserialize returns.
        /// </summary>
        public static async System.Threading.Tasks.Task<List<Tortara.Framework.WebAPI.Billing.Shared.Claim>> GetClaimsAndServiceLines(string server, Tortara.Framework.WebAPI.Billing.Shared.DTOs.BillingParamsDTO billingParamsDTO) {
            try {
                const string url = "api/BillingClaims/GetClaimsAndServiceLines";

                var inputJSON = Newtonsoft.Json.JsonConvert.SerializeObject(billingParamsDTO);

                using (var httpResponse = await Tortara.Framework.WebAPI.Client.UtilClasses.HttpClientHelper.GetHttpClientJson(Tortara.Framework.WebAPI.Authentication.Shared.MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(url, new StringContent(inputJSON, System.Text.Encoding.UTF8, "application/json"))) {
                    using (var readTask = await httpResponse.Content.ReadAsStreamAsync()) {
                        var serializer = new Newtonsoft.Json.JsonSerializer();

                        using (var sr = new System.IO.StreamReader(readTask)) {
                            using (var jsonTextReader = new Newtonsoft.Json.JsonTextReader(sr)) {
                                // A reply that is a JSON object or plain error text instead of an
                                // array throws here and is wrapped below, and a body of null
                                // yields a null list.
                                return serializer.Deserialize<List<Tortara.Framework.WebAPI.Billing.Shared.Claim>>(jsonTextReader);
                            }
                        }
                    }
                }
            } catch (Exception e) {
                throw new TortaraException(string.Empty, CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), e);
            } finally {
                // Runs after a successful return and after the wrapped rethrow alike, so every
                // call to this method ends with a forced full garbage collection.
                GC.Collect();
            }
        }
        /// <summary>
        /// Awaits the POST and disposes the response without reading it. The returned 0 therefore
        /// means only that some reply arrived without an exception, and a 4xx or 5xx status still
        /// yields 0. AuditClaims, ResetClaims, DeleteClaim, DeleteClaims, DeleteServiceLine,
        /// DeleteServiceLines and DeleteAllServiceLines follow the same pattern.
        /// </summary>
        public static async System.Threading.Tasks.Task<int> GenerateClaimsAndServiceLines(string server, Tortara.Framework.WebAPI.Billing.Shared.DTOs.BillingParamsDTO billingParamsDTO) {
            try {
                const string url = "api/BillingClaims/GenerateClaimsAndServiceLines";

                var inputJSON = Newtonsoft.Json.JsonConvert.SerializeObject(billingParamsDTO);

                // The response is bound to no variable; the using exists only so that the response
                // is disposed.
                using (await Tortara.Framework.WebAPI.Client.UtilClasses.HttpClientHelper.GetHttpClientJson(Tortara.Framework.WebAPI.Authentication.Shared.MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(url, new StringContent(inputJSON, System.Text.Encoding.UTF8, "application/json"))) {
                    return 0;
                }
            } catch (Exception e) {
                throw new TortaraException(string.Empty, CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), e);
            }
        }
        /// <summary>
        /// Takes ClaimParamsDTO rather than BillingParamsDTO. That DTO's JSON is the entire request
        /// body, and the 0 result carries no data from the server.
        /// </summary>
        public static async System.Threading.Tasks.Task<int> AuditClaims(string server, Tortara.Framework.WebAPI.Billing.Shared.DTOs.ClaimParamsDTO claimParamsDTO) {
            try {
                const string url = "api/BillingClaims/AuditClaims";

                var inputJSON = Newtonsoft.Json.JsonConvert.SerializeObject(claimParamsDTO);

                using (await Tortara.Framework.WebAPI.Client.UtilClasses.HttpClientHelper.GetHttpClientJson(Tortara.Framework.WebAPI.Authentication.Shared.MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(url, new StringContent(inputJSON, System.Text.Encoding.UTF8, "application/json"))) {
                    return 0;
                }
            } catch (Exception e) {
                throw new TortaraException(string.Empty, CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), e);
            }
        }
        /// <summary>
        /// Same send-and-return-0 path as AuditClaims, differing only in its route.
        /// </summary>
        public static async System.Threading.Tasks.Task<int> ResetClaims(string server, Tortara.Framework.WebAPI.Billing.Shared.DTOs.ClaimParamsDTO claimParamsDTO) {
            try {
                const string url = "api/BillingClaims/ResetClaims";

                var inputJSON = Newtonsoft.Json.JsonConvert.SerializeObject(claimParamsDTO);

                using (await Tortara.Framework.WebAPI.Client.UtilClasses.HttpClientHelper.GetHttpClientJson(Tortara.Framework.WebAPI.Authentication.Shared.MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(url, new StringContent(inputJSON, System.Text.Encoding.UTF8, "application/json"))) {
                    return 0;
                }
            } catch (Exception e) {
                throw new TortaraException(string.Empty, CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), e);
            }
        }
        /// <summary>
        /// DeleteClaim and DeleteClaims take the same ClaimParamsDTO and differ only in their
        /// route, so the method the caller picks decides which server action runs on the same
        /// parameters.
        /// </summary>
        public static async System.Threading.Tasks.Task<int> DeleteClaim(string server, Tortara.Framework.WebAPI.Billing.Shared.DTOs.ClaimParamsDTO claimParamsDTO) {
            try {
                const string url = "api/BillingClaims/DeleteClaim";

                var inputJSON = Newtonsoft.Json.JsonConvert.SerializeObject(claimParamsDTO);

                using (await Tortara.Framework.WebAPI.Client.UtilClasses.HttpClientHelper.GetHttpClientJson(Tortara.Framework.WebAPI.Authentication.Shared.MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(url, new StringContent(inputJSON, System.Text.Encoding.UTF8, "application/json"))) {
                    return 0;
                }
            } catch (Exception e) {
                throw new TortaraException(string.Empty, CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), e);
            }
        }
        public static async System.Threading.Tasks.Task<int> DeleteClaims(string server, Tortara.Framework.WebAPI.Billing.Shared.DTOs.ClaimParamsDTO claimParamsDTO) {
            try {
                const string url = "api/BillingClaims/DeleteClaims";

                var inputJSON = Newtonsoft.Json.JsonConvert.SerializeObject(claimParamsDTO);

                using (await Tortara.Framework.WebAPI.Client.UtilClasses.HttpClientHelper.GetHttpClientJson(Tortara.Framework.WebAPI.Authentication.Shared.MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(url, new StringContent(inputJSON, System.Text.Encoding.UTF8, "application/json"))) {
                    return 0;
                }
            } catch (Exception e) {
                throw new TortaraException(string.Empty, CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), e);
            }
        }
        /// <summary>
        /// The id is sent as a bare JSON number, so claimNaturalId 17 posts the text 17 as the
        /// whole body. The reply is parsed as a single Claim, and a body of the JSON literal null
        /// yields null.
        /// </summary>
        public static async System.Threading.Tasks.Task<Tortara.Framework.WebAPI.Billing.Shared.Claim> GetClaimWithServiceLines(string server, int claimNaturalId) {
            try {
                const string url = "api/BillingClaims/GetClaimWithServiceLines";

                var inputJSON = Newtonsoft.Json.JsonConvert.SerializeObject(claimNaturalId);

                using (var httpresponse = await Tortara.Framework.WebAPI.Client.UtilClasses.HttpClientHelper.GetHttpClientJson(Tortara.Framework.WebAPI.Authentication.Shared.MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(url, new StringContent(inputJSON, System.Text.Encoding.UTF8, "application/json"))) {
                    var jsonResult = await httpresponse.Content.ReadAsStringAsync();

                    return Newtonsoft.Json.JsonConvert.DeserializeObject<Tortara.Framework.WebAPI.Billing.Shared.Claim>(jsonResult);
                }
            } catch (Exception e) {
                throw new TortaraException(string.Empty, CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), e);
            }
        }
        /// <summary>
        /// Uses the same bare-number body as GetClaimWithServiceLines and parses the reply as a
        /// JSON array of service lines; an empty array yields an empty list.
        /// </summary>
        public static async System.Threading.Tasks.Task<List<Tortara.Framework.WebAPI.Billing.Shared.ServiceLine>> GetServiceLinesForClaim(string server, int claimNaturalId) {
            try {
                const string url = "api/BillingClaims/GetServiceLinesForClaim";

                var inputJSON = Newtonsoft.Json.JsonConvert.SerializeObject(claimNaturalId);

                using (var httpresponse = await Tortara.Framework.WebAPI.Client.UtilClasses.HttpClientHelper.GetHttpClientJson(Tortara.Framework.WebAPI.Authentication.Shared.MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(url, new StringContent(inputJSON, System.Text.Encoding.UTF8, "application/json"))) {
                    var jsonResult = await httpresponse.Content.ReadAsStringAsync();

                    return Newtonsoft.Json.JsonConvert.DeserializeObject<List<Tortara.Framework.WebAPI.Billing.Shared.ServiceLine>>(jsonResult);
                }
            } catch (Exception e) {
                throw new TortaraException(string.Empty, CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), e);
            }
        }
        /// <summary>
        /// Sends the whole service line and returns a new object deserialized from the reply, not
        /// the instance passed in. The argument is never modified, so any value the server sends
        /// back is visible only on the returned object.
        /// </summary>
        public static async System.Threading.Tasks.Task<Tortara.Framework.WebAPI.Billing.Shared.ServiceLine> SaveServiceLine(string server, Tortara.Framework.WebAPI.Billing.Shared.ServiceLine serviceLine) {
            try {
                const string url = "api/BillingClaims/SaveServiceLine";

                var inputJSON = Newtonsoft.Json.JsonConvert.SerializeObject(serviceLine);

                using (var httpresponse = await Tortara.Framework.WebAPI.Client.UtilClasses.HttpClientHelper.GetHttpClientJson(Tortara.Framework.WebAPI.Authentication.Shared.MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(url, new StringContent(inputJSON, System.Text.Encoding.UTF8, "application/json"))) {
                    var jsonResult = await httpresponse.Content.ReadAsStringAsync();

                    return Newtonsoft.Json.JsonConvert.DeserializeObject<Tortara.Framework.WebAPI.Billing.Shared.ServiceLine>(jsonResult);
                }
            } catch (Exception e) {
                throw new TortaraException(string.Empty, CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), e);
            }
        }
        /// <summary>
        /// The full service line, not just an id, forms the request body; the result is 0 once any
        /// reply arrives.
        /// </summary>
        public static async System.Threading.Tasks.Task<int> DeleteServiceLine(string server, Tortara.Framework.WebAPI.Billing.Shared.ServiceLine serviceLine) {
            try {
                const string url = "api/BillingClaims/DeleteServiceLine";

                var inputJSON = Newtonsoft.Json.JsonConvert.SerializeObject(serviceLine);

                using (await Tortara.Framework.WebAPI.Client.UtilClasses.HttpClientHelper.GetHttpClientJson(Tortara.Framework.WebAPI.Authentication.Shared.MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(url, new StringContent(inputJSON, System.Text.Encoding.UTF8, "application/json"))) {
                    return 0;
                }
            } catch (Exception e) {
                throw new TortaraException(string.Empty, CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), e);
            }
        }
        /// <summary>
        /// DeleteServiceLines and DeleteAllServiceLines both send the same ClaimParamsDTO and
        /// differ only in their route.
        /// </summary>
        public static async System.Threading.Tasks.Task<int> DeleteServiceLines(string server, Tortara.Framework.WebAPI.Billing.Shared.DTOs.ClaimParamsDTO claimParamsDTO) {
            try {
                const string url = "api/BillingClaims/DeleteServiceLines";

                var inputJSON = Newtonsoft.Json.JsonConvert.SerializeObject(claimParamsDTO);

                using (await Tortara.Framework.WebAPI.Client.UtilClasses.HttpClientHelper.GetHttpClientJson(Tortara.Framework.WebAPI.Authentication.Shared.MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(url, new StringContent(inputJSON, System.Text.Encoding.UTF8, "application/json"))) {
                    return 0;
                }
            } catch (Exception e) {
                throw new TortaraException(string.Empty, CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), e);
            }
        }
        public static async System.Threading.Tasks.Task<int> DeleteAllServiceLines(string server, Tortara.Framework.WebAPI.Billing.Shared.DTOs.ClaimParamsDTO claimParamsDTO) {
            try {
                const string url = "api/BillingClaims/DeleteAllServiceLines";

                var inputJSON = Newtonsoft.Json.JsonConvert.SerializeObject(claimParamsDTO);

                using (await Tortara.Framework.WebAPI.Client.UtilClasses.HttpClientHelper.GetHttpClientJson(Tortara.Framework.WebAPI.Authentication.Shared.MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(url, new StringContent(inputJSON, System.Text.Encoding.UTF8, "application/json"))) {
                    return 0;
                }
            } catch (Exception e) {
                throw new TortaraException(string.Empty, CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), e);
            }
        }
    }
}
