/*
 * Sends claim events and service line events to the billing Web API and reads service line events
 * back. Both classes follow one pattern. Each call posts a JSON body to a relative API/ endpoint
 * through the client that HttpClientHelper builds from MasterAuthTokenSingleton's base URL, then
 * parses the reply. Any failure becomes a TortaraException tagged with that class's CLASS_NAME.
 * The save calls expect the server to answer with a JSON integer.
 */
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using System;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Tortara.Framework.WebAPI.Billing.Shared.DTOs;
using Tortara.Framework.WebAPI.Billing.Shared;
using System.Text;
using System.Collections.Generic;
using Microsoft.Data.SqlClient;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers
{
    public class ClaimEventWrapper
    {
        private static string CLASS_NAME = "ClaimEventWrapper";

        /// <summary>
        /// Posts the claim event and requires a JSON integer reply. The parsed number is not
        /// returned; the method returns 0 once both the post and the parse succeed. The parse
        /// therefore only checks that the reply has the expected form, since a non-integer body
        /// throws and is wrapped.
        /// </summary>
        public async static Task<int> SaveClaimEvent(
            string server,
            ClaimEvent claimEvent)
        {
            try
            {
                var endpoint = $"API/ClaimEvent/SaveClaimEvent";
                using (var httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(endpoint, new StringContent(JsonConvert.SerializeObject(claimEvent), Encoding.UTF8, "application/json")))
                {
                    var result = JsonConvert.DeserializeObject<int>(await httpResponse.Content.ReadAsStringAsync());
                    return 0;
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", ClaimEventWrapper.CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }
    }

    public class ServiceLineEventWrapper
    {
        /// <summary>
        /// Exceptions from the methods below carry this string as their class tag, so search for it
        /// rather than for the class name.
        /// </summary>
        private const string CLASS_NAME = "ServiceLineEventServiceWrapper";

        private const string SERVICE_NAME = "ServiceLineEvent";

        /// <summary>
        /// Returns the integer that the server replies with, so a reply of 17 comes back as 17. A
        /// reply that cannot be read as an int throws and is rethrown as TortaraException.
        /// </summary>
        public async static Task<int> SaveServiceLineEvent(
                string server,
                ServiceLineEvent serviceLineEvent)
        {
            try
            {
                var endpoint = $"API/ServiceLineEvent/SaveServiceLineEvent";
                using (var httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(endpoint, new StringContent(JsonConvert.SerializeObject(serviceLineEvent), Encoding.UTF8, "application/json")))
                {
                    var result = JsonConvert.DeserializeObject<int>(await httpResponse.Content.ReadAsStringAsync());
                    return result;
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", ServiceLineEventWrapper.CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }

        /// <summary>
        /// Same request as SaveServiceLineEvent, with the same ServiceLineEvent type as body, but
        /// posted to the Dtl endpoint. Its integer reply is returned the same way.
        /// </summary>
        public async static Task<int> SaveServiceLineEventDtl(
            string server,
            ServiceLineEvent serviceLineEvent)
        {
            try
            {
                var endpoint = $"API/ServiceLineEvent/SaveServiceLineEventDtl";
                using (var httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(endpoint, new StringContent(JsonConvert.SerializeObject(serviceLineEvent), Encoding.UTF8, "application/json")))
                {
                    var result = JsonConvert.DeserializeObject<int>(await httpResponse.Content.ReadAsStringAsync());
                    return result;
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", ServiceLineEventWrapper.CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }

        /// <summary>
        /// Copies the two strings unchanged into a ServiceLineEventParamsDTO so that they travel as
        /// one JSON object; null arguments stay null in the body. A reply of null yields a null
        /// list rather than an empty one.
        /// </summary>
        public async static Task<List<ServiceLineEvent>> GetServiceLineEvents(
                string server,
                string xmlClaimNaturalIds,
                string xmlServiceLineNaturalIds)
        {
            try
            {
                var endpoint = $"API/ServiceLineEvent/GetServiceLineEvents";
                var paramsDTO = new ServiceLineEventParamsDTO();
                paramsDTO.XmlClaimNaturalIds = xmlClaimNaturalIds;
                paramsDTO.XmlServiceLineNaturalIds = xmlServiceLineNaturalIds;

                using (var httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(endpoint, new StringContent(JsonConvert.SerializeObject(paramsDTO), Encoding.UTF8, "application/json")))
                {
                    var result = JsonConvert.DeserializeObject<List<ServiceLineEvent>>(await httpResponse.Content.ReadAsStringAsync());
                    return result;
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", ServiceLineEventWrapper.CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }
    }
}
