/*
 * Sends charge-related requests to the server's BillingCharges endpoints and turns the replies
 * into .NET values. Each method builds a relative URL, with scalar arguments in the query string
 * and objects or lists serialized by Newtonsoft into a UTF-8 application/json body, then awaits a
 * single POST or GET on the JSON client that HttpClientHelper returns. Every Task<int> method
 * checks the status with EnsureSuccessStatusCode and then returns 0, so its caller learns only
 * success or an exception. Among the methods that return data, only SaveCharge checks the status
 * first; the others parse whatever body arrives. The methods share no state beyond CLASS_NAME and
 * the singleton's base URL, so they can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

using Newtonsoft.Json;

using Tortara.Framework.WebAPI.Authentication.Shared;

using Tortara.Framework.WebAPI.Billing.Shared;
using Tortara.Framework.WebAPI.Billing.Shared.DTOs;

using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Shared.UtilClasses;
using Tortara.Framework.ExceptionManagement;


namespace Tortara.Framework.WebAPI.Client.ServiceWrappers
{
    /// <summary>
    /// Static wrapper over the BillingCharges endpoints. Every call sends its request to the
    /// BaseURL held by MasterAuthTokenSingleton, and any exception is rethrown as a
    /// TortaraException that carries this class name and the calling method.
    /// </summary>
    public static class BillingChargesWrapper
    {
        /// <summary>
        /// Passed into every TortaraException so that a logged failure can be traced back to this
        /// wrapper.
        /// </summary>
        static string CLASS_NAME = "BillingChargesWrapper";
        /// <summary>
        /// Asks the server to generate or regenerate the charges for one case-note service
        /// instance. The definitions travel in the body and the three ids travel in the query
        /// string, so the server receives both parts in one POST.
        /// </summary>
        public static async Task<int> GenRegenChargesForCaseNote(
            string server, List<BillableServiceDef> BillableServiceDefs, int PatientId, int ServiceInstanceId, int UserId)
        {
            try
            {
                // For example, PatientId 12, ServiceInstanceId 34 and UserId 5 give
                // "api/BillingCharges/GenRegenChargesForCaseNote?PatientId=12&ServiceInstanceId=34&UserId=5".
                string url = string.Format("api/BillingCharges/GenRegenChargesForCaseNote?" +
                    "PatientId={0}&ServiceInstanceId={1}&UserId={2}", PatientId, ServiceInstanceId, UserId);

                var httpclient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

                // The list is serialized as a JSON array. An empty list still sends "[]" and a
                // null list sends the literal "null", so the request is made in both cases and the
                // server decides what they mean.
                using (HttpResponseMessage httpresponse =
                        await httpclient.PostAsync(url, new StringContent(JsonConvert.SerializeObject(BillableServiceDefs), System.Text.Encoding.UTF8, "application/json")))
                {
                    // The result is 0 once the server reports success; the response body is never
                    // read here.
                    httpresponse.EnsureSuccessStatusCode();
                    return 0;
                }
            }
            catch (Exception exc)
            {
                // Any failure inside the try is caught here, whether it comes from reading the
                // singleton, sending the request or the status check. The original exception is
                // passed to TortaraException, so callers see only that type and must look at the
                // wrapped exception for the cause.
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), exc);
            }
        }

        /// <summary>
        /// Sends the service instance id, the header value and the user id as query parameters with
        /// no request body. For example, 8, 2 and 5 give
        /// "...DeleteChargeForServiceInstance?ServiceInstanceId=8&amp;ServiceInstanceHdr=2&amp;UserId=5".
        /// </summary>
        public static async Task<int> DeleteChargeForServiceInstance(string server, int ServiceInstanceId, int ServiceInstanceHdr, int UserId)
        {
            try
            {
                // Issued as a GET even though it names a delete; it returns 0 once the server
                // reports success.
                string url = string.Format("api/BillingCharges/DeleteChargeForServiceInstance?ServiceInstanceId={0}&ServiceInstanceHdr={1}&UserId={2}",
                                            ServiceInstanceId, ServiceInstanceHdr, UserId);

                var httpclient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

                using (HttpResponseMessage httpresponse =
                            await httpclient.GetAsync(url))
                {
                    // A non-success status throws HttpRequestException here, which the catch below
                    // wraps, so 0 is returned only for a success code.
                    httpresponse.EnsureSuccessStatusCode();
                    return 0;
                }
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), exc);
            }
        }

        /// <summary>
        /// The drug-screen counterpart of GenRegenChargesForCaseNote: the same JSON list body, with
        /// ServiceDtlId added to the query string so the server can identify the detail row as well
        /// as the instance.
        /// </summary>
        public static async Task<int> GenRegenChargesForDrugScreen(
            string server, List<BillableServiceDef> BillableServiceDefs,
            int PatientId, int ServiceInstanceId, int ServiceDtlId, int UserId)
        {
            try
            {
                // For example, PatientId 12, ServiceInstanceId 34, ServiceDtlId 56 and UserId 5
                // give
                // "...GenRegenChargesForDrugScreen?PatientId=12&ServiceInstanceId=34&ServiceDtlId=56&UserId=5".
                string url = string.Format("api/BillingCharges/GenRegenChargesForDrugScreen?" +
                    "PatientId={0}&ServiceInstanceId={1}&ServiceDtlId={2}&UserId={3}",
                     PatientId, ServiceInstanceId, ServiceDtlId, UserId);

                var httpclient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

                using (HttpResponseMessage httpresponse =
                        await httpclient.PostAsync(url, new StringContent(JsonConvert.SerializeObject(BillableServiceDefs), System.Text.Encoding.UTF8, "application/json")))
                {
                    httpresponse.EnsureSuccessStatusCode();
                    return 0;
                }
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), exc);
            }
        }

        /// <summary>
        /// Posts a list of charges and returns the server's yes-or-no answer about whether claims
        /// are affected. The whole list is the only input, and nothing goes in the query string.
        /// </summary>
        public async static Task<bool> MultiClaimAffected(string server, List<BillingCharge> charges)
        {
            try
            {
                string url = "api/BillingCharges/MultiClaimAffected";

                var httpclient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

                using (HttpResponseMessage httpresponse =
                        await httpclient.PostAsync(url, new StringContent(JsonConvert.SerializeObject(charges), System.Text.Encoding.UTF8, "application/json")))
                {
                    // The status code is not checked, so the result comes from whatever body the
                    // server sends. A body of "true" yields true. A body that is not a JSON
                    // boolean makes deserialization throw, and the catch below wraps that
                    // exception.
                    string content = await httpresponse.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<bool>(content);
                }
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), exc);
            }
        }

        /// <summary>
        /// Posts the whole parameter DTO and returns the list of charges the server sends back.
        /// This is the string-reading twin of GenerateOldSchoolCharges.
        /// </summary>
        public async static Task<List<BillingCharge>> RegenerateOldSchoolCharges(ChargeParamsDTO chargeParamsDTO)
        {
            try
            {
                string url = "api/BillingCharges/RegenerateOldSchoolCharges";

                var httpclient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

                using (HttpResponseMessage httpresponse =
                     await httpclient.PostAsync(url,
                                                    new StringContent(
                                                        JsonConvert.SerializeObject(chargeParamsDTO),
                                                        System.Text.Encoding.UTF8, "application/json")
                                                ))
                {
                    // The full body is read into one string before parsing. A body of "null" gives
                    // a null list rather than an empty one, so callers must handle both.
                    return JsonConvert.DeserializeObject<List<BillingCharge>>(await httpresponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), exc);
            }
        }

        /// <summary>
        /// Posts the parameter DTO and returns the generated charges. Unlike
        /// RegenerateOldSchoolCharges, it parses the reply straight from the response stream.
        /// </summary>
        public async static Task<List<BillingCharge>> GenerateOldSchoolCharges(ChargeParamsDTO chargeParamsDTO)
        {
            try
            {
                string url = "api/BillingCharges/GenerateOldSchoolCharges";

                var httpclient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

                using (HttpResponseMessage httpResponse = 
                     await httpclient.PostAsync(url,
                                                    new StringContent(
                                                        JsonConvert.SerializeObject(chargeParamsDTO),
                                                        System.Text.Encoding.UTF8, "application/json")
                                                ))
                {
                    // The stream belongs to the response content, and the outer using disposes the
                    // response. Because of that, the whole list must be deserialized inside this
                    // block, before the response is released.
                    using (Stream stream = await httpResponse.Content.ReadAsStreamAsync())
                    {
                        // A serializer made with new JsonSerializer() uses Newtonsoft's built-in
                        // defaults and ignores JsonConvert.DefaultSettings. Any global settings
                        // therefore apply to the string-based methods in this class but not to
                        // this parse or the one in GetCharges.
                        JsonSerializer serializer = new JsonSerializer();
                        using (var sr = new StreamReader(stream))
                        using (var reader = new JsonTextReader(sr))
                        {
                            // The reader pulls tokens from the network stream as it goes, so the
                            // body is never held as one large string. A body of "null" still gives
                            // a null list.
                            return serializer.Deserialize<List<BillingCharge>>(reader);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), exc);
            }
        }


        /// <summary>
        /// Posts the parameter DTO to the audit endpoint and reports only whether the server
        /// answered with a success status.
        /// </summary>
        public static async Task<int> AuditCharges(string server, ChargeParamsDTO chargeParamsDTO)
        {
            try
            {
                // The audit result is not read; the method returns 0 once the server reports
                // success.
                string url = "api/BillingCharges/AuditCharges";
                var httpclient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

                using (HttpResponseMessage httpResponse =
                         await httpclient.PostAsync(url,
                                                    new StringContent(
                                                        JsonConvert.SerializeObject(chargeParamsDTO),
                                                        System.Text.Encoding.UTF8, "application/json")
                                                   )
                      )
                {
                    httpResponse.EnsureSuccessStatusCode();
                    return 0;
                }
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), exc);
            }
        }

        /// <summary>
        /// Posts a single DTO rather than a list and returns the server's boolean answer. Otherwise
        /// it follows MultiClaimAffected.
        /// </summary>
        public async static Task<bool> ClaimAffected(BillingClaimAffectedDTO billingClaimAffectedDTO)
        {
            try
            {
                string url = "api/BillingCharges/ClaimAffected";

                var httpclient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

                using (HttpResponseMessage httpresponse =
                         await httpclient.PostAsync(url,
                                                    new StringContent(
                                                        JsonConvert.SerializeObject(billingClaimAffectedDTO),
                                                        System.Text.Encoding.UTF8, "application/json")
                                                   ))
                {
                    // As in MultiClaimAffected, the status is not checked, and a body that is not
                    // a JSON boolean ends in a wrapped deserialization exception.
                    string content = await httpresponse.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<bool>(content);
                }
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), exc);
            }
        }

        /// <summary>
        /// Posts one charge with the user id in the query string. It returns the charge that the
        /// server sends back, which is a new object built from the response body, not the argument
        /// that was passed in.
        /// </summary>
        public static async Task<BillingCharge> SaveCharge(string server, BillingCharge charge, int userId)
        {
            try
            {
                string url = string.Format("api/BillingCharges/SaveCharge?userId={0}",userId);
                var httpclient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

                using (HttpResponseMessage httpresponse =
                        await httpclient.PostAsync(
                        url, new StringContent(JsonConvert.SerializeObject(charge), System.Text.Encoding.UTF8, "application/json")))
                {
                    // The status is checked before the body is read, so an error response throws
                    // here and the body is never parsed as a BillingCharge.
                    httpresponse.EnsureSuccessStatusCode();
                    return (BillingCharge)JsonConvert.DeserializeObject<BillingCharge>(
                        await httpresponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), exc);
            }
        }

        /// <summary>
        /// Deletes one charge by posting the whole charge object as JSON, with the user id in the
        /// query string.
        /// </summary>
        public static async Task<int> DeleteCharge(string server, BillingCharge charge, int userId)
        {
            try
            {
                string url = string.Format("api/BillingCharges/DeleteCharge?userId={0}", userId);
                var httpclient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

                using (HttpResponseMessage httpresponse =
                            await httpclient.PostAsync(
                            url, new StringContent(JsonConvert.SerializeObject(charge),
                            System.Text.Encoding.UTF8, "application/json")))
                {
                    httpresponse.EnsureSuccessStatusCode();
                    return 0;
                }
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), exc);
            }
        }

        /// <summary>
        /// Deletes several charges in a single request. An empty list still makes the round trip
        /// with a body of "[]".
        /// </summary>
        public static async Task<int> DeleteCharges(string server, List<BillingCharge> charges, int userId)
        {
            try
            {
                string url = string.Format("api/BillingCharges/DeleteCharges?userId={0}", userId);
                var httpclient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

                using (HttpResponseMessage httpresponse =
                            await httpclient.PostAsync(
                            url, new StringContent(JsonConvert.SerializeObject(charges),
                                System.Text.Encoding.UTF8, "application/json")))
                {
                    httpresponse.EnsureSuccessStatusCode();
                    return 0;
                }
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), exc);
            }
        }

        /// <summary>
        /// Fetches charges for a payer, service ids, patient and date range. It packs these into a
        /// ChargeParamsDTO and sends them as a JSON body, not in the query string.
        /// </summary>
        public static async Task<List<BillingCharge>> GetCharges
               (string server, int PayerId, string ServiceIds, string PatientId, 
                DateTime FromDate, DateTime ToDate)
        {
            try
            {
                string FromDateStr = WebAPICommonMethods.GetIS06801StringFromDate(FromDate);
                string ToDateStr = WebAPICommonMethods.GetIS06801StringFromDate(ToDate);

                string url = "api/BillingCharges/GetCharges";

                // The dates are set on the DTO as DateTime values, so Newtonsoft's own date
                // handling writes them into the body. The two strings above are never placed in
                // the request.
                ChargeParamsDTO charges = new ChargeParamsDTO();
                charges.BillableServiceIds = ServiceIds;
                charges.PayerId = PayerId;
                charges.PatientId = PatientId;
                charges.FromDate = FromDate;
                charges.ToDate = ToDate;

                var httpclient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

                using (HttpResponseMessage httpresponse =
                         await httpclient.PostAsync(url, 
                                                    new StringContent(
                                                        JsonConvert.SerializeObject(charges),
                                                        System.Text.Encoding.UTF8, "application/json")))
                {
                    // The reply is streamed as in GenerateOldSchoolCharges, and the same rule
                    // applies: the list must be read before the response is disposed.
                    using (Stream stream = await httpresponse.Content.ReadAsStreamAsync())
                    {
                        JsonSerializer serializer = new JsonSerializer();
                        using (var sr = new StreamReader(stream))
                        using (var reader = new JsonTextReader(sr))
                        {
                            return serializer.Deserialize<List<BillingCharge>>(reader);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), exc);
            }
            finally
            {
                // This runs after the list is returned or after the wrapping exception is built.
                // It forces a full garbage collection on every call, whether the call succeeds or
                // fails.
                GC.Collect();
            }
        }

        /// <summary>
        /// Asks the server to generate new charges for the given patient, payer, services and date
        /// range. Every filter is optional except the user id.
        /// </summary>
        public static async Task<int> GenerateNewCharges(string server, string PatientId, int? PayerId,
                    string BillableServiceIds,
                    DateTime? ServiceFrom, DateTime? ServiceTo,
                    int UserId)
        {
            try
            {
                string url = "api/BillingCharges/GenerateNewCharges";

                var httpclient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                // The nullable values go into the DTO unchanged. With Newtonsoft's default
                // settings a missing PayerId or date is written as JSON null, not left out, so the
                // server sees every field.
                ChargeParamsDTO chargeParamsDTO = new ChargeParamsDTO()
                {
                    PatientId = PatientId,
                    PayerId = PayerId,
                    BillableServiceIds = BillableServiceIds,
                    FromDate = ServiceFrom,
                    ToDate = ServiceTo,
                    UserId = UserId
                };

                using (HttpResponseMessage httpresponse =
                            await httpclient.PostAsync(url,
                                                        new StringContent(
                                                        JsonConvert.SerializeObject(chargeParamsDTO),
                                                         System.Text.Encoding.UTF8, "application/json")
                                                       )
                       )
                {
                    httpresponse.EnsureSuccessStatusCode();
                    return 0;
                }
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), exc);
            }
        }

        /// <summary>
        /// Regenerates a single charge. The charge itself and the filter values travel together in
        /// one DTO body.
        /// </summary>
        public static async Task<int> RegenerateCharge(string server,
                                                        BillingCharge Charge,
                                                        int PayerId,
                                                        DateTime FromDate,
                                                        DateTime ToDate,
                                                        string BillableServiceIds,
                                                        int UserId,
                                                        string PatientId)
        {
            try
            {
                string url = "api/BillingCharges/RegenerateCharge";

                var httpclient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                // Unlike GenerateNewCharges, the payer and dates here are non-nullable, so the DTO
                // always carries concrete values for them.
                ChargeParamsDTO chargeParamsDTO = new ChargeParamsDTO();
                chargeParamsDTO.BillingCharge = Charge;
                chargeParamsDTO.PayerId = PayerId;
                chargeParamsDTO.PatientId = PatientId;
                chargeParamsDTO.FromDate = FromDate;
                chargeParamsDTO.ToDate = ToDate;
                chargeParamsDTO.BillableServiceIds = BillableServiceIds;
                chargeParamsDTO.UserId = UserId;

                using (HttpResponseMessage httpresponse =
                            await httpclient.PostAsync(url,
                                                        new StringContent(
                                                        JsonConvert.SerializeObject(chargeParamsDTO),
                                                         System.Text.Encoding.UTF8, "application/json")
                                                       )
                       )
                {
                    httpresponse.EnsureSuccessStatusCode();
                    return 0;
                }
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), exc);
            }
        }

        /// <summary>
        /// Builds the same DTO shape as GenerateNewCharges but posts it to the regenerate endpoint,
        /// so the server works on existing charges instead of creating new ones.
        /// </summary>
        public static async Task<int> RegenerateCharges(string server,
                                            string PatientId,
                                            int? PayerId, 
                                            string BillableServiceIds,
                                            DateTime? ServiceFrom, 
                                            DateTime? ServiceTo,
                                            int userId)
        {
            try
            {
                string url = "api/BillingCharges/RegenerateCharges";

                var httpclient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                ChargeParamsDTO chargeParamsDTO = new ChargeParamsDTO()
                {
                    BillableServiceIds = BillableServiceIds,
                    PayerId = PayerId,
                    PatientId = PatientId,
                    FromDate = ServiceFrom,
                    ToDate = ServiceTo,
                    UserId = userId
                };
                using (HttpResponseMessage httpresponse =
                            await httpclient.PostAsync(url,
                                                        new StringContent(
                                                        JsonConvert.SerializeObject(chargeParamsDTO),
                                                         System.Text.Encoding.UTF8, "application/json")
                                                       )
                       )
                {
                    httpresponse.EnsureSuccessStatusCode();
                    return 0;
                }
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), exc);
            }
        }

        /// <summary>
        /// Sends a GET with every filter in the query string and returns the text the server builds
        /// about missing and invalid charges.
        /// </summary>
        public static async Task<string> GetMissingAndInvalidChargesStr(string server, string PatientId, int PayerId, string BillableServiceIds,
                                                      DateTime ServiceFrom, DateTime ServiceTo, int userId)
        {
            try
            {
                // The dates go through WebAPICommonMethods.GetIS06801StringFromDate, so the query
                // receives that helper's string form rather than DateTime.ToString.
                string ServiceFromStr = WebAPICommonMethods.GetIS06801StringFromDate(ServiceFrom);
                string ServiceToStr = WebAPICommonMethods.GetIS06801StringFromDate(ServiceTo);

                // The strings are concatenated as they are. For example, PatientId "12", PayerId
                // 3, BillableServiceIds "4,5" and userId 9 give
                // "...?PatientId=12&PayerId=3&BillableServiceIds=4,5&ServiceFrom=" followed by the
                // formatted dates and "&userId=9".
                string url = "api/BillingCharges/GetMissingAndInvalidChargesStr?PatientId=" + PatientId + "&PayerId=" + PayerId +
                                                "&BillableServiceIds=" + BillableServiceIds;
                url += string.Format("&ServiceFrom={0}&ServiceTo={1}&userId={2}", ServiceFromStr, ServiceToStr, userId);
                
                var httpclient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

                using (HttpResponseMessage httpresponse =
                        await httpclient.GetAsync(url))
                {
                    string content = await httpresponse.Content.ReadAsStringAsync();
                    // The body is expected to be a JSON string literal, so its quotes are removed
                    // and its escapes are decoded. For example, the body "\"none\"" becomes none.
                    // The status is not checked before parsing.
                    return JsonConvert.DeserializeObject<string>(content);
                }
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), exc);
            }
        }

        /// <summary>
        /// Moves or regenerates charges from one billing episode to another. All four values go in
        /// the query string and nothing goes in the body.
        /// </summary>
        public static async Task<int> RegenerateChargesForBillingEpisodes(string server, int PrevBillingEpisodeId,
                                                        int NewBillingEpisodeId, string BillableServiceDtlIds, int userId)
        {
            try
            {
                // For example, 10, 11, "3,4" and 9 give
                // "...?PrevBillingEpisodeId=10&NewBillingEpisodeId=11&BillableServiceDtlIds=3,4&userId=9".
                string url = string.Format("api/BillingCharges/RegenerateChargesForBillingEpisodes?PrevBillingEpisodeId={0}&NewBillingEpisodeId={1}" +
                                    "&BillableServiceDtlIds={2}&userId={3}", PrevBillingEpisodeId, NewBillingEpisodeId, BillableServiceDtlIds, userId);

                var httpclient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

                // PostAsync needs a content object, so an empty StringContent is sent. It goes out
                // as text/plain with an empty body, not as JSON.
                using (HttpResponseMessage httpresponse =
                   await httpclient.PostAsync(url,
                                                new StringContent(""))
                  )
                {
                    httpresponse.EnsureSuccessStatusCode();
                    return 0;
                }
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), exc);
            }
        }

        /// <summary>
        /// Regenerates the charges of one billing episode and returns the server's message string.
        /// Its parameters all go in the query string.
        /// </summary>
        public static async Task<string> RegenerateChargesForBillingEpisode(string server, int BillingEpisodeId, bool isEdit, int userId)
        {
            try
            {
                // The bool is formatted through string.Format, so it appears as True or False. For
                // example, 7, true and 3 give "...?BillingEpisodeId=7&isEdit=True&userId=3".
                string url = string.Format("api/BillingCharges/RegenerateChargesForBillingEpisode?BillingEpisodeId={0}&isEdit={1}&userId={2}",
                     BillingEpisodeId, isEdit, userId);

                var httpclient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

                using (HttpResponseMessage httpresponse =
                         await httpclient.PostAsync(url,
                                        new StringContent(""))
                      )
                {
                   // The status is not checked, and the body is decoded as a JSON string the same
                   // way as in GetMissingAndInvalidChargesStr.
                   return JsonConvert.DeserializeObject<string>(await httpresponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), exc);
            }
        }

        /// <summary>
        /// Deletes every charge of one billing episode, with the episode id and user id in the
        /// query string and an empty text body.
        /// </summary>
        public static async Task<int> DeleteChargesForBillingEpisode(string server, int BillingEpisodeId, int userId)
        {
            try
            {
                string url = string.Format("api/BillingCharges/DeleteChargesForBillingEpisode?BillingEpisodeId={0}&userId={1}", BillingEpisodeId, userId);

                var httpclient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

                using (HttpResponseMessage httpresponse =
                            await httpclient.PostAsync(url, new StringContent("")))
                {
                    httpresponse.EnsureSuccessStatusCode();
                    return 0;
                }
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), exc);
            }
        }

        /// <summary>
        /// Generates dosing charges for a patient and service instance header. The ids go in the
        /// query string and the body is empty.
        /// </summary>
        public static async Task<int> GenChargesForDosing(string server, int PatientId, int ServiceInstanceHdrId, int UserId)
        {

            try
            {
                string url = string.Format("api/BillingCharges/GenChargesForDosing?PatientId={0}&ServiceInstanceHdrId={1}&UserId={2}",
                                                            PatientId, ServiceInstanceHdrId, UserId);

                var httpclient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

                using (HttpResponseMessage httpresponse =
                        await httpclient.PostAsync(url, new StringContent("")))
                {
                    httpresponse.EnsureSuccessStatusCode();
                    return 0;
                }
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), exc);
            }
        }

        /// <summary>
        /// Asks the server to delete and then regenerate all charges when the payer changes from
        /// PrevPayerId to PayerId. The patient and the dates may be absent.
        /// </summary>
        public static async Task<int> DeleteNGenAllCharges(string server, int? PatientId, int PrevPayerId,
                                                int PayerId, DateTime? ServiceFrom, DateTime? ServiceTo, int UserId)
        {
            try
            {
                string ServiceFromStr = null;
                string ServiceToStr = null;
                // Each date is converted only when it has a value. A missing date leaves its
                // string null.
                if (ServiceFrom.HasValue && ServiceFrom.HasValue)
                { 
                    ServiceFromStr = WebAPICommonMethods.GetIS06801StringFromDate((DateTime)ServiceFrom);
                }
                if (ServiceTo.HasValue && ServiceTo.HasValue)
                { 
                    ServiceToStr = WebAPICommonMethods.GetIS06801StringFromDate((DateTime)ServiceTo);
                }

                // A null PatientId becomes an empty string through concatenation, and
                // string.Format writes null dates as empty. For example, a null patient,
                // PrevPayerId 2, PayerId 3, no dates and UserId 9 give
                // "...?PatientId=&PrevPayerId=2&PayerId=3&ServiceFrom=&ServiceTo=&UserId=9".
                string url = "api/BillingCharges/DeleteNGenAllCharges?PatientId=" + PatientId + "&PrevPayerId=" + PrevPayerId;
                url += string.Format("&PayerId={0}&ServiceFrom={1}&ServiceTo={2}&UserId={3}", PayerId, ServiceFromStr, ServiceToStr, UserId);

                var httpclient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                using (HttpResponseMessage httpresponse =  await httpclient.PostAsync(url,new StringContent("")))
                {
                    httpresponse.EnsureSuccessStatusCode();
                    return 0;
                }
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), exc);
            }
        }

        /// <summary>
        /// Posts a patient's basic dosing charge settings as JSON, with the patient id and user id
        /// in the query string.
        /// </summary>
        public static async Task<int> SavePatientBasicDosingChargeInfo(string server, int PatientId, 
                                            BillingBasicDosingChargeInfo basicDosingChargeInfo, int UserId)
        {

            try
            {
                string url = string.Format("api/BillingCharges/SavePatientBasicDosingChargeInfo?PatientId={0}&UserId={1}",
                                                            PatientId, UserId);

                var httpclient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

                using (HttpResponseMessage httpresponse =
                        await httpclient.PostAsync(url, 
                        new StringContent(JsonConvert.SerializeObject(basicDosingChargeInfo),
                        System.Text.Encoding.UTF8, "application/json")))
                {
                    httpresponse.EnsureSuccessStatusCode();
                    return 0;
                }
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), exc);
            }
        }

        /// <summary>
        /// Fetches all basic dosing charge records with a GET that has no parameters.
        /// </summary>
        public static async Task<List<BillingBasicDosingChargeInfo>> GetBasicChargeInfoRecords(string server)
        {
            try
            {
                string url = "api/BillingCharges/GetBasicChargeInfoRecords";
                var httpclient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

                using (HttpResponseMessage httpresponse =
                            await httpclient.GetAsync(url)
                       )
                {
                    // The status is not checked. An error body that is not a JSON array makes
                    // deserialization throw, and the catch wraps that exception.
                    return JsonConvert.DeserializeObject<List<BillingBasicDosingChargeInfo>>(await httpresponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), exc);
            }
        }

        /// <summary>
        /// Fetches the patient-level charge overrides for one patient. The only query parameter is
        /// PatientId.
        /// </summary>
        public static async Task<List<BillingPatientChargeInfo>> GetBasicPatientOverrides(string server, int PatientId)
        {
            try
            {
                string url = string.Format("api/BillingCharges/GetBasicPatientOverrides?PatientId={0}", PatientId);
                var httpclient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

                using (HttpResponseMessage httpresponse =
                            await httpclient.GetAsync(url)
                       )
                {
                    // This parses the whole body as a string, like GetBasicChargeInfoRecords. A
                    // body of "null" gives a null list.
                    return JsonConvert.DeserializeObject<List<BillingPatientChargeInfo>>(await httpresponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), exc);
            }
        }
    }
}
