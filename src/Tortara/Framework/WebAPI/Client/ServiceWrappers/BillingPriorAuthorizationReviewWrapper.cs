/*
 * Calls the prior-authorization review endpoints of the billing Web API. Each method builds a
 * relative endpoint, gets a JSON client from HttpClientHelper using the base URL that
 * MasterAuthTokenSingleton holds, and posts one serialized argument. It then either parses the
 * reply into the declared type or returns 0 without reading it. No state is kept between calls
 * apart from the singleton, which is read on every call, so the methods can run in any order. The
 * server argument does not affect the address; the target always comes from the singleton.
 */
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Billing.Shared;
using Tortara.Framework.WebAPI.Billing.Shared.DTOs;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers
{
    /// <summary>
    /// Static wrappers over the prior-authorization review endpoints. Every call posts its argument
    /// as a JSON body and wraps any failure in a TortaraException tagged with this class and the
    /// failing method.
    /// </summary>
    public static class BillingPriorAuthorizationReviewWrapper
    {
        /// <summary>
        /// Every TortaraException thrown here gets this string as its class tag, together with the
        /// current method taken from MethodBase.
        /// </summary>
        private static string CLASS_NAME = "BillingPriorAuthorizationReviewWrapper";

        /// <summary>
        /// Posts the patient ids as a JSON array and returns the reply parsed as a JSON string. For
        /// patients {3, 7} and userId 42, the request goes to
        /// ...CreateBatchPriorAuthorizationReviewRequest?userId=42 with body [3,7]. An empty list
        /// sends [] and a null list sends null.
        /// </summary>
        public async static Task<String> CreateBatchPriorAuthorizationReviewRequest(
            string server,
            List<int> patients,
            int userId)
        {
            try
            {
                // userId is an int, so interpolating it into the query string needs no URL
                // escaping.
                var endpoint = $"api/PriorAuthorizationReview/CreateBatchPriorAuthorizationReviewRequest?userId={userId}";
                // HttpClient does not throw for a non-success status, so an error reply still
                // reaches the deserializer. Only send failures and parse failures land in the
                // catch. The same holds for every call in this class.
                using (var httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(endpoint, new StringContent(JsonConvert.SerializeObject(patients), Encoding.UTF8, "application/json")))
                {
                    // The reply must be a JSON string literal. A bare, unquoted body fails to
                    // deserialize and surfaces as a TortaraException.
                    var result = JsonConvert.DeserializeObject<String>(await httpResponse.Content.ReadAsStringAsync());
                    return result;
                }
            }
            catch (Exception e)
            {
                // Any failure, including a reply body that will not parse, is rethrown as
                // TortaraException with the caught exception passed as its last argument. Callers
                // therefore only have to catch one type.
                throw new TortaraException("", BillingPriorAuthorizationReviewWrapper.CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }

        /// <summary>
        /// Same flow as the batch call but for a single request: the whole
        /// PriorAuthorizationParamsDTO is the body and userId travels in the query string. A reply
        /// body of null yields a null result rather than an exception.
        /// </summary>
        public async static Task<String> CreatePriorAuthorizationReviewRequest(
            string server,
            PriorAuthorizationParamsDTO priorAuthorizationParamsDTO,
            int userId)
        {
            try
            {
                var endpoint = $"api/PriorAuthorizationReview/CreatePriorAuthorizationReviewRequest?userId={userId}";
                using (var httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(endpoint, new StringContent(JsonConvert.SerializeObject(priorAuthorizationParamsDTO), Encoding.UTF8, "application/json")))
                {
                    var result = JsonConvert.DeserializeObject<String>(await httpResponse.Content.ReadAsStringAsync());
                    return result;
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", BillingPriorAuthorizationReviewWrapper.CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }

        /// <summary>
        /// Sends message as a JSON string, so it is quoted and escaped: the text a"b travels as
        /// "a\"b". The reply is never read and the method returns 0 whenever the post completes, so
        /// the 0 tells nothing about what the server did with the message.
        /// </summary>
        public async static Task<int> ProcessPriorAuthorizationReviewResponse(
            string server,
            String message)
        {
            try
            {
                var endpoint = $"api/PriorAuthorizationReview/ProcessPriorAuthorizationReviewResponse";
                using (var httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(endpoint, new StringContent(JsonConvert.SerializeObject(message), Encoding.UTF8, "application/json")))
                {
                    return 0;
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", BillingPriorAuthorizationReviewWrapper.CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }

        /// <summary>
        /// Posts the filter and parses the reply as a list. A reply of [] gives an empty list, but
        /// a reply of null gives a null list, so callers that iterate the result must check for
        /// null.
        /// </summary>
        public async static Task<List<PriorAuthorizationReview>> GetPriorAuthorizationReviews(
            string server,
            PriorAuthorizationReviewFilter filter)
        {
            try
            {
                var endpoint = $"api/PriorAuthorizationReview/GetPriorAuthorizationReviews";
                using (var httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(endpoint, new StringContent(JsonConvert.SerializeObject(filter), Encoding.UTF8, "application/json")))
                {
                    var result = JsonConvert.DeserializeObject<List<PriorAuthorizationReview>>(await httpResponse.Content.ReadAsStringAsync());
                    return result;
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", BillingPriorAuthorizationReviewWrapper.CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }

        /// <summary>
        /// Sends userId as the bare JSON body (42 is sent as 42), not in the query string as the
        /// create calls do. Like ProcessPriorAuthorizationReviewResponse, it returns 0 without
        /// reading the reply.
        /// </summary>
        public async static Task<int> SetPriorAuthorizationReviewsAsNotified(
            string server,
            int userId)
        {
            try
            {
                var endpoint = $"api/PriorAuthorizationReview/SetPriorAuthorizationReviewsAsNotified";
                using (var httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(endpoint, new StringContent(JsonConvert.SerializeObject(userId), Encoding.UTF8, "application/json")))
                {
                    return 0;
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", BillingPriorAuthorizationReviewWrapper.CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }

        /// <summary>
        /// Sends patientId as a bare JSON number body. The result is the same DTO type that
        /// CreatePriorAuthorizationReviewRequest posts. A null reply yields null.
        /// </summary>
        public async static Task<PriorAuthorizationParamsDTO> GetPriorAuthorizationParamsDTOforDialog(
            string server,
            int patientId)
        {
            try
            {
                var endpoint = $"api/PriorAuthorizationReview/GetPriorAuthorizationParamsDTOforDialog";
                using (var httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(endpoint, new StringContent(JsonConvert.SerializeObject(patientId), Encoding.UTF8, "application/json")))
                {
                    var result = JsonConvert.DeserializeObject<PriorAuthorizationParamsDTO>(await httpResponse.Content.ReadAsStringAsync());
                    return result;
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", BillingPriorAuthorizationReviewWrapper.CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }

        /// <summary>
        /// Same request shape as GetPriorAuthorizationParamsDTOforDialog, with the reply parsed as
        /// PriorAuthorizationInfo for that patient.
        /// </summary>
        public async static Task<PriorAuthorizationInfo> GetPriorAuthorizationInfoforDialog(
           string server,
           int patientId)
        {
            try
            {
                var endpoint = $"api/PriorAuthorizationReview/GetPriorAuthorizationInfoforDialog";
                using (var httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(endpoint, new StringContent(JsonConvert.SerializeObject(patientId), Encoding.UTF8, "application/json")))
                {
                    var result = JsonConvert.DeserializeObject<PriorAuthorizationInfo>(await httpResponse.Content.ReadAsStringAsync());
                    return result;
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", BillingPriorAuthorizationReviewWrapper.CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }

        /// <summary>
        /// Looks up one certification type by id, which is posted as a bare JSON number such as 5.
        /// A reply of null gives null rather than an exception.
        /// </summary>
        public async static Task<PriorAuthorizationCertificationType> GetPriorAuthorizationCertificationType(
            string server,
            int id)
        {
            try
            {
                var endpoint = $"api/PriorAuthorizationReview/GetPriorAuthorizationCertificationType";
                using (var httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(endpoint, new StringContent(JsonConvert.SerializeObject(id), Encoding.UTF8, "application/json")))
                {
                    var result = JsonConvert.DeserializeObject<PriorAuthorizationCertificationType>(await httpResponse.Content.ReadAsStringAsync());
                    return result;
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", BillingPriorAuthorizationReviewWrapper.CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }

        /// <summary>
        /// Same id-as-body lookup as GetPriorAuthorizationCertificationType, parsing a
        /// PriorAuthorizationServiceTypeCode.
        /// </summary>
        public async static Task<PriorAuthorizationServiceTypeCode> GetPriorAuthorizationServiceTypeCode(
            string server,
            int id)
        {
            try
            {
                var endpoint = $"api/PriorAuthorizationReview/GetPriorAuthorizationServiceTypeCode";
                using (var httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(endpoint, new StringContent(JsonConvert.SerializeObject(id), Encoding.UTF8, "application/json")))
                {
                    var result = JsonConvert.DeserializeObject<PriorAuthorizationServiceTypeCode>(await httpResponse.Content.ReadAsStringAsync());
                    return result;
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", BillingPriorAuthorizationReviewWrapper.CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }

        /// <summary>
        /// Same id-as-body lookup again, parsing a PriorAuthorizationPrincipalDiagnosisCode; a null
        /// reply gives null.
        /// </summary>
        public async static Task<PriorAuthorizationPrincipalDiagnosisCode> GetPriorAuthorizationPrincipalDiagnosisCode(
            string server,
            int id)
        {
            try
            {
                var endpoint = $"api/PriorAuthorizationReview/GetPriorAuthorizationPrincipalDiagnosisCode";
                using (var httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(endpoint, new StringContent(JsonConvert.SerializeObject(id), Encoding.UTF8, "application/json")))
                {
                    var result = JsonConvert.DeserializeObject<PriorAuthorizationPrincipalDiagnosisCode>(await httpResponse.Content.ReadAsStringAsync());
                    return result;
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", BillingPriorAuthorizationReviewWrapper.CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }
    }
}
