/*
 * Reads and saves parameter sets through the Parameters endpoints. The two reads accept an
 * optional override token, which is handed to HttpClientHelper along with the base URL from
 * MasterAuthTokenSingleton. The save call has no such argument. Every failure, from building the
 * query string to parsing the reply, is rethrown as a TortaraException tagged
 * ParameterServiceWrapper.
 */
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Shared.Parameters;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers
{
    public static class ParameterServiceWrapper
    {
        private static string CLASS_NAME = "ParameterServiceWrapper";

        /// <summary>
        /// Posts the ParameterSource as the JSON body and parses the reply as a list of Parameter.
        /// A null reply gives a null list.
        /// </summary>
        public async static Task<List<Parameter>> GetParametersByParameterSource(
            string server,
            ParameterSource src,
            string overrideAuthToken = null)
        {
            try
            {
                var endpoint = $"api/Parameters/getParametersByParameterSource";
                using (var httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL, overrideAuthToken).PostAsync(endpoint, new StringContent(JsonConvert.SerializeObject(src), Encoding.UTF8, "application/json")))
                {
                    var result = JsonConvert.DeserializeObject<List<Parameter>>(await httpResponse.Content.ReadAsStringAsync());
                    return result;
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", ParameterServiceWrapper.CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }

        /// <summary>
        /// Unlike the lookup by source, this is a GET with no body; the source type, source id and
        /// instance id travel in the query string.
        /// </summary>
        public async static Task<List<DefaultParameter>> GetDefaultParameters(
            string server,
            IParameterizable iParm,
            string overrideAuthToken = null)
        {
            try
            {
                // The enum is cast to its number before formatting. A source whose Type has value
                // 2, with Id 15 and InstanceId 3, yields ?sourceTypeId=2&sourceId=15&instanceId=3.
                // A null iParm or Source throws here and is wrapped like a failed request.
                string qs = $"?sourceTypeId={(int)iParm.Source.Type}&sourceId={iParm.Source.Id}&instanceId={iParm.InstanceId}";
                var endpoint = $"api/Parameters/getDefaultParameters{qs}";
                using (var httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL, overrideAuthToken).GetAsync(endpoint))
                {
                    var result = JsonConvert.DeserializeObject<List<DefaultParameter>>(await httpResponse.Content.ReadAsStringAsync());
                    return result;
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", ParameterServiceWrapper.CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }

        public async static Task<bool> SaveDefaultParameters(
           string server,
            IParameterizable iParm)
        {
            try
            {
                // The body is the TransportParameterizable built from iParm, not iParm itself, so
                // the server receives whatever that type exposes to serialization.
                TransportParameterizable tp = new TransportParameterizable(iParm);

                var endpoint = $"api/Parameters/saveDefaultParameters";
                using (var httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(endpoint, new StringContent(JsonConvert.SerializeObject(tp), Encoding.UTF8, "application/json")))
                {
                    // The reply must be a JSON boolean, and the parsed value is returned directly
                    // as the result.
                    var result = JsonConvert.DeserializeObject<bool>(await httpResponse.Content.ReadAsStringAsync());
                    return result;
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", ParameterServiceWrapper.CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }
    }
}
