/*
 * Client calls to the digital signing web API. Each is a POST to a route under api/DigitalSigning,
 * with a SignableEntity or a DigitalSignature serialized to JSON as the body. Requests go through
 * the JSON HttpClient from HttpClientHelper for MasterAuthTokenSingleton.Instance.BaseURL. One
 * call reads back a list of signatures, and the other three read back a bare JSON boolean. No
 * status code is checked. Any exception, including a body that is not the expected JSON, is
 * rethrown as a TortaraException naming this class and the method.
 */
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Shared;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers
{
    public static class DigitalSigningServiceWrapper
    {
        /// <summary>
        /// Class name recorded in every TortaraException thrown from this wrapper.
        /// </summary>
        static string CLASS_NAME = "DigitalSigningServiceWrapper";

        public static async Task<List<DigitalSignature>> GetSignaturesByObject(string server, SignableEntity entity)
        {
            try
            {
                // This lookup is a POST: the entity that picks out the signed object travels in
                // the body rather than in the query string.
                string apiUrl = $@"api/DigitalSigning/getSignaturesByObject";

                var jsonString = JsonConvert.SerializeObject(entity);

                using (HttpResponseMessage httpResponse = 
                    await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(
                        apiUrl, new StringContent(jsonString, Encoding.UTF8, "application/json")))
                {
                    string strResponse = await httpResponse.Content.ReadAsStringAsync();

                    // A JSON null body gives null, not an empty list.
                    return JsonConvert.DeserializeObject<List<DigitalSignature>>(strResponse);

                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<bool> SaveSignatureOverrides(string server, SignableEntity entity)
        {
            try
            {
                string apiUrl = $@"api/DigitalSigning/saveSignatureOverrides";

                var jsonString = JsonConvert.SerializeObject(entity);

                using (HttpResponseMessage httpResponse = 
                    await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(
                        apiUrl, new StringContent(jsonString, Encoding.UTF8, "application/json")))
                {
                    string strResponse = await httpResponse.Content.ReadAsStringAsync();

                    // A body of true or false becomes the result. A body that is not a JSON
                    // boolean, such as an error object, makes this throw, and the catch wraps it.
                    return JsonConvert.DeserializeObject<bool>(strResponse);

                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<bool> GenerateSignatures(string server, SignableEntity entity)
        {
            try
            {
                // The client is held in a local here instead of being chained inline; the request
                // sent is the same as in the methods above.
                HttpClient httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

                string apiUrl = $@"api/DigitalSigning/generateSignatures";

                var jsonString = JsonConvert.SerializeObject(entity);

                using (HttpResponseMessage httpResponse = await httpClient.PostAsync(apiUrl, new StringContent(jsonString, Encoding.UTF8, "application/json")))
                {
                    string strResponse = await httpResponse.Content.ReadAsStringAsync();

                    return JsonConvert.DeserializeObject<bool>(strResponse);

                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<bool> CancelSignature(string server, DigitalSignature signature)
        {
            try
            {
                HttpClient httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

                string apiUrl = $@"api/DigitalSigning/cancelSignature";

                // The signature object itself is serialized as the body.
                var jsonString = JsonConvert.SerializeObject(signature);

                using (HttpResponseMessage httpResponse = await httpClient.PostAsync(apiUrl, new StringContent(jsonString, Encoding.UTF8, "application/json")))
                {
                    string strResponse = await httpResponse.Content.ReadAsStringAsync();

                    // Same rule as the other boolean calls: only a JSON boolean body returns
                    // normally.
                    return JsonConvert.DeserializeObject<bool>(strResponse);

                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }
    }
}
