/*
 * Client calls for batch payment entry and 835 payment matching against the BillingPayments Web
 * API. Every method POSTs a request DTO serialized as UTF-8 JSON and deserializes the response
 * into its return type. Even lookups therefore carry their filters in the request body, not the
 * query string. Most methods read the body into a string first. GetPaymentServiceLinesEvents and
 * Get835PaymentsUsingTransactionId instead read it as a stream through a JsonTextReader. No state
 * is kept between calls, so they can be made in any order.
 */
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Billing;
using Tortara.Framework.WebAPI.Billing.Shared;
using Tortara.Framework.WebAPI.Billing.Shared.BatchPayments;
using Tortara.Framework.WebAPI.Billing.Shared.DTOs;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.ExceptionManagement;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers
{
    /// <summary>
    /// Static wrappers for the BillingPayments endpoints. All calls resolve against
    /// MasterAuthTokenSingleton.Instance.BaseURL, and all failures are rethrown as
    /// TortaraException with the inner exception kept.
    /// </summary>
    public class BillingPaymentsServiceWrapper
    {
        /// <summary>
        /// This is the class tag stored in each TortaraException raised below.
        /// </summary>
        private static string CLASS_NAME = "BillingPaymentsServiceWrapper";

        /// <summary>
        /// Returns the integer the server writes as the response body.
        /// </summary>
        public static async Task<int> SaveBatchPaymentInformation(string server, BatchPaymentsDTO dto)
        {
            try
            {
                String uri = "api/BillingPayments/SaveBatchPaymentInformation";
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(uri, new StringContent(JsonConvert.SerializeObject(dto), Encoding.UTF8, "application/json")))
                {
                    // The body must parse as a JSON integer, or DeserializeObject<int> throws and
                    // the error surfaces as a TortaraException.
                    return JsonConvert.DeserializeObject<int>(await httpResponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception e) { throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e); }
        }

        /// <summary>
        /// This takes the same BatchPaymentsDTO as SaveBatchPaymentInformation but posts to a
        /// separate endpoint.
        /// </summary>
        public static async Task<int> SaveBatchPayments(string server, BatchPaymentsDTO dto)
        {
            try
            {
                String uri = "api/BillingPayments/SaveBatchPayments";
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(uri, new StringContent(JsonConvert.SerializeObject(dto), Encoding.UTF8, "application/json")))
                {
                    // Like SaveBatchPaymentInformation, this returns the int parsed from the body.
                    return JsonConvert.DeserializeObject<int>(await httpResponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception e) { throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e); }
        }

        /// <summary>
        /// POST is used for this query so the whole GetBatchPaymentBalancesDTO can travel in the
        /// body.
        /// </summary>
        public static async Task<List<BatchPaymentRow>> GetBatchPaymentBalances(string server, GetBatchPaymentBalancesDTO dto)
        {
            try
            {
                String uri = "api/BillingPayments/GetBatchPaymentBalances";
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(uri, new StringContent(JsonConvert.SerializeObject(dto), Encoding.UTF8, "application/json")))
                {
                    // A JSON null body yields null, not an empty list.
                    return JsonConvert.DeserializeObject<List<BatchPaymentRow>>(await httpResponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception e) { throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e); }
        }

        /// <summary>
        /// GetBatchPaymentDTO is shared by this method, GetPaymentServiceLines and
        /// GetPaymentServiceLinesEvents. Each posts the same DTO shape to a different endpoint.
        /// </summary>
        public static async Task<List<BatchPaymentRow>> GetBatchPaymentClaims(string server, GetBatchPaymentDTO dto)
        {
            try 
            {
                String uri = "api/BillingPayments/GetBatchPaymentClaims";
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(uri, new StringContent(JsonConvert.SerializeObject(dto), Encoding.UTF8, "application/json")))
                {
                    return JsonConvert.DeserializeObject<List<BatchPaymentRow>>(await httpResponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception e) { throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e); }
        }

        /// <summary>
        /// The posted DTO is the same as in GetBatchPaymentClaims, but the result is parsed as
        /// PaymentServiceLine rows.
        /// </summary>
        public static async Task<List<PaymentServiceLine>> GetPaymentServiceLines(string server, GetBatchPaymentDTO dto)
        {
            try
            {
                String uri = "api/BillingPayments/GetPaymentServiceLines";
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(uri, new StringContent(JsonConvert.SerializeObject(dto), Encoding.UTF8, "application/json")))
                {
                    return JsonConvert.DeserializeObject<List<PaymentServiceLine>>(await httpResponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception e) { throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e); }
        }

        public static async Task<PaymentServiceLinesEventsDTO> GetPaymentServiceLinesEvents(string server, GetBatchPaymentDTO dto)
        {
            try
            {
                String uri = "api/BillingPayments/GetPaymentServiceLinesEvents";
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(uri, new StringContent(JsonConvert.SerializeObject(dto), Encoding.UTF8, "application/json")))
                {
                    // Reading the stream lets the deserializer pull tokens as they arrive. The
                    // whole body never has to be held as one string first, which lowers peak
                    // memory for large responses.
                    using (Stream s = await httpResponse.Content.ReadAsStreamAsync())
                    {
                        // A serializer made with new JsonSerializer() does not pick up
                        // JsonConvert.DefaultSettings, unlike JsonConvert.DeserializeObject. Any
                        // global settings therefore do not apply to this response.
                        JsonSerializer serializer = new JsonSerializer();
                        // StreamReader decodes as UTF-8 by default and detects a byte order mark
                        // if one is present.
                        using (StreamReader sr = new StreamReader(s))
                        {
                            using (JsonTextReader reader = new JsonTextReader(sr))
                            {
                                // Returning inside the nested using blocks disposes the reader,
                                // the StreamReader, the stream and then the response, in that
                                // order, after deserialization finishes.
                                return serializer.Deserialize<PaymentServiceLinesEventsDTO>(reader);
                            }
                        }
                    }
                }
            }
            catch (Exception e) { throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e); }
        }

        /// <summary>
        /// The transaction id and other parameters travel in the posted BillingPaymentParamsDTO.
        /// </summary>
        public static async Task<Payment835ServiceLinesInfo> Get835PaymentsUsingTransactionId(string server, BillingPaymentParamsDTO billingPaymentParamsDTO)
        {
            try
            {
                String uri = "api/BillingPayments/Get835PaymentsUsingTransactionId";
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(uri, new StringContent(JsonConvert.SerializeObject(billingPaymentParamsDTO), Encoding.UTF8, "application/json")))
                {
                    // This uses the same streaming read as GetPaymentServiceLinesEvents, with the
                    // same serializer-settings behaviour.
                    using (Stream s = await httpResponse.Content.ReadAsStreamAsync())
                    {
                        JsonSerializer serializer = new JsonSerializer();
                        using (StreamReader sr = new StreamReader(s))
                        {
                            using (JsonTextReader reader = new JsonTextReader(sr))
                            {
                                return serializer.Deserialize<Payment835ServiceLinesInfo>(reader);
                            }
                        }
                    }
                }
            }
            catch (Exception e) { throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e); }
        }

        /// <summary>
        /// This method takes no server argument. The address comes only from
        /// MasterAuthTokenSingleton.
        /// </summary>
        public static async Task<List<BatchPaymentSelectionRow>> GetBatchSelectionRows(BatchPaymentSelectionDTO batchPaymentSelectionDTO)
        {
            try
            {
                String uri = "api/BillingPayments/GetBatchSelectionRows"; 
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(uri, new StringContent(JsonConvert.SerializeObject(batchPaymentSelectionDTO), Encoding.UTF8, "application/json")))
                {
                    // The selection rows are returned as parsed. A JSON null body yields null.
                    return JsonConvert.DeserializeObject<List<BatchPaymentSelectionRow>>(await httpResponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception e) { throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e); }
        }

        /// <summary>
        /// This returns the same type as Get835PaymentsUsingTransactionId but reads the body as a
        /// string through JsonConvert.
        /// </summary>
        public static async Task<Payment835ServiceLinesInfo> Get835RematchServiceLines(string server, BillingPaymentParamsDTO billingPaymentParamsDTO)
        {
            try
            {
                String uri = "api/BillingPayments/Get835RematchServiceLines"; 
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(uri, new StringContent(JsonConvert.SerializeObject(billingPaymentParamsDTO), Encoding.UTF8, "application/json")))
                {
                    // Unlike the streaming reads, this path honours JsonConvert.DefaultSettings if
                    // any are set.
                    return JsonConvert.DeserializeObject<Payment835ServiceLinesInfo>(await httpResponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception e) { throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e); }
        }

        /// <summary>
        /// This takes no server argument and returns the server's boolean answer.
        /// </summary>
        public static async Task<bool> Get835RematchDeletedServiceLines(MatchingValueParamsDTO matchingValueParamsDTO)
        {
            try
            {
                String uri = "api/BillingPayments/Get835RematchDeletedServiceLines";
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(uri, new StringContent(JsonConvert.SerializeObject(matchingValueParamsDTO), Encoding.UTF8, "application/json")))
                {
                    // The body must be JSON true or false. Any other value makes
                    // DeserializeObject<bool> throw, which is rethrown as a TortaraException.
                    return JsonConvert.DeserializeObject<bool>(await httpResponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception e) { throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e); }
        }

        /// <summary>
        /// This posts the same MatchingValueParamsDTO as Get835RematchDeletedServiceLines, but
        /// parses the result as Payment835ServiceLinesInfo.
        /// </summary>
        public static async Task<Payment835ServiceLinesInfo> Get835ManualRematchServiceLines(string server, MatchingValueParamsDTO matchingValueParamsDTO)
        {
            try
            {
                String uri = server + "api/BillingPayments/Get835ManualRematchServiceLines"; 
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(uri, new StringContent(JsonConvert.SerializeObject(matchingValueParamsDTO), Encoding.UTF8, "application/json")))
                {
                    // A JSON null body yields null, so callers must check before using the result.
                    return JsonConvert.DeserializeObject<Payment835ServiceLinesInfo>(await httpResponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception e) { throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e); }
        }

    }
}
