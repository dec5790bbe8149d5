/*
 * Static async calls to the BillingGenerationRules Web API for two kinds of rules: phase modifier
 * rules and service line rules. Each method builds a relative URI and gets a JSON client from
 * HttpClientHelper for MasterAuthTokenSingleton.Instance.BaseURL. Reads use GET and deserialize
 * the body with Newtonsoft.Json. Saves and deletes use POST with a UTF-8 JSON body and return 0
 * without reading the response. Every exception, whether from transport or parsing, is rethrown as
 * a TortaraException that carries CLASS_NAME and the current method.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Billing.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.ExceptionManagement;
using Newtonsoft.Json;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers
{
    /// <summary>
    /// There is no instance state. Each call gets its client from HttpClientHelper again, so no
    /// call depends on one made earlier.
    /// </summary>
    public class BillingGenerationRulesWrapper
    {
        /// <summary>
        /// Passed to TortaraException so a wrapped failure records which wrapper it came from.
        /// </summary>
        private static string CLASS_NAME = "BillingGenerationRulesWrapper";
        /// <summary>
        /// Returns the list exactly as the server sent it. A JSON null body yields null, not an
        /// empty list, so callers must handle both.
        /// </summary>
        public static async Task<List<PhaseModifierRule>> GetPhaseModifierRules(string server)
        {
            try
            {
                // This path is relative, so it only works with the client built from BaseURL by
                // HttpClientHelper.
                String uri = "api/BillingGenerationRules/GetPhaseModifierRules";
                // The response is read without a status check, so an error response body is handed
                // to the deserializer and any parse failure surfaces as the TortaraException
                // below.
                using (HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(uri))
                {
                    return JsonConvert.DeserializeObject<List<PhaseModifierRule>>(await httpresponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception e) { throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e); }
        }

        /// <summary>
        /// The rule id travels twice: in the query string and as the JSON body.
        /// </summary>
        public static async Task<int> DeletePhaseModifierRule(string server, int ruleId)
        {
            try
            {
                // For example, ruleId 42 gives
                // api/BillingGenerationRules/DeletePhaseModifierRule?ruleId=42 and a request body
                // of 42.
                String uri = "api/BillingGenerationRules/DeletePhaseModifierRule?ruleId=" + ruleId;
                // JsonConvert writes an int as a bare JSON number with no quotes, so the body is
                // just the digits.
                using (HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(uri, new StringContent(JsonConvert.SerializeObject(ruleId), Encoding.UTF8, "application/json")))
                {
                    // The response is disposed unread and 0 is returned for any status. Only a
                    // thrown TortaraException tells the caller that the request itself failed.
                    return 0;
                }
            }
            catch (Exception e) { throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e); }
        }

        /// <summary>
        /// The whole PhaseModifierRule is serialized as it stands. Nothing here inspects or
        /// validates it before sending.
        /// </summary>
        public static async Task<int> SavePhaseModifierRule(string server, PhaseModifierRule phaseModifierRule)
        {
            try
            {
                String uri = "api/BillingGenerationRules/SavePhaseModifierRule";
                using (HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(uri, new StringContent(JsonConvert.SerializeObject(phaseModifierRule), Encoding.UTF8, "application/json")))
                {
                    // The result is 0 whatever the server answers, as in the other POST wrappers
                    // in this class.
                    return 0;
                }
            }
            catch (Exception e) { throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e); }
        }

        /// <summary>
        /// Fetches the rule types as a list, in the same way as GetPhaseModifierRules.
        /// </summary>
        public static async Task<List<ServiceLineRuleType>> GetServiceLineRuleTypes(string server)
        {
            try
            {
                String uri = "api/BillingGenerationRules/GetServiceLineRuleTypes";
                using (HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(uri))
                {
                    return JsonConvert.DeserializeObject<List<ServiceLineRuleType>>(await httpresponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception e) { throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e); }
        }

        /// <summary>
        /// A JSON null body yields null here as well.
        /// </summary>
        public static async Task<List<ServiceLineRule>> GetServiceLineRules(string server)
        {
            try
            {
                String uri = "api/BillingGenerationRules/GetServiceLineRules";
                using (HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(uri))
                {
                    return JsonConvert.DeserializeObject<List<ServiceLineRule>>(await httpresponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception e) { throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e); }
        }

        /// <summary>
        /// The ServiceLineRule is sent whole as the JSON body.
        /// </summary>
        public static async Task<int> SaveServiceLineRule(string server, ServiceLineRule serviceLineRule)
        {
            try
            {
                String uri = "api/BillingGenerationRules/SaveServiceLineRule"; 
                // The explicit "application/json" media type and UTF-8 encoding set the request's
                // Content-Type header.
                using (HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(uri, new StringContent(JsonConvert.SerializeObject(serviceLineRule), Encoding.UTF8, "application/json"))) 
                {
                    return 0;
                }
            }
            catch (Exception e) { throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e); }
        }

        /// <summary>
        /// This works like DeletePhaseModifierRule: the id goes in both the query string and the
        /// body.
        /// </summary>
        public static async Task<int> DeleteServiceLineRule(string server, int ruleId)
        {
            try
            {
                String uri = "api/BillingGenerationRules/DeleteServiceLineRule?ruleId=" + ruleId;
                using (HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(uri, new StringContent(JsonConvert.SerializeObject(ruleId), Encoding.UTF8, "application/json")))
                {
                    // 0 does not confirm the deletion. It only shows that no exception occurred.
                    return 0;
                }
            }
            catch (Exception e) { throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e); }
        }
    }
}
