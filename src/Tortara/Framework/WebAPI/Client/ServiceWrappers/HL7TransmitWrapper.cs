/*
 * Posts HL7 text to a URL supplied by the caller, and fetches queued HL7 messages from an
 * application's service endpoint. Both go through the JSON HTTP client based at
 * MasterAuthTokenSingleton.Instance.BaseURL. HL7Transmit wraps failures in TortaraException, while
 * GetHL7Message lets exceptions propagate as thrown.
 */
namespace Tortara.Framework.WebAPI.Client.ServiceWrappers
{
    using System.Collections.Specialized;
    using System.Net.Http;
    using System.Text;
    using System.Threading.Tasks;
    using System.Web;
    using Tortara.Framework.ExceptionManagement;
    using Tortara.Framework.WebAPI.Authentication.Shared;
    using Tortara.Framework.WebAPI.Client.UtilClasses;
    using Tortara.HIE.Data.Models;
    using Newtonsoft.Json;

    public class HL7TransmitWrapper
    {
        /// <summary>
        /// Label given to the TortaraException raised by HL7Transmit.
        /// </summary>
        private static string CLASS_NAME = "HL7ServiceWrapper";

        public static async Task<string> HL7Transmit(string server, string message)
        {
            try
            {
                // server is used as the full request URL: a relative value resolves against
                // BaseURL, and an absolute one replaces it.
                string actionUrl = server;
                // Serializing a string produces a quoted JSON string literal with control
                // characters escaped, so carriage returns in the HL7 text are sent as \r inside
                // quotes.
                using (HttpResponseMessage httpresponse =
                       await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(actionUrl,
                                          new StringContent(JsonConvert.SerializeObject(message),
                                          Encoding.UTF8, "application/json")))
                {
                    // The reply is expected to be a JSON string literal, which is unquoted and
                    // unescaped here; a JSON null gives null.
                    return JsonConvert.DeserializeObject<string>(await httpresponse.Content.ReadAsStringAsync());
                }
            }
            catch (System.Exception ex)
            {
                throw new TortaraException("", HL7TransmitWrapper.CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<string> GetHL7Message(ApplicationsFormatType af, int queueId, int messageTypeId, string returnType)
        {
            HttpClient httpclient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
            // ParseQueryString on an empty string gives a collection whose ToString writes
            // URL-encoded pairs. For example, queueId 5, messageTypeId 3 and returnType "xml"
            // produce queueId=5&messageTypeId=3&returnType=xml.
            NameValueCollection actionUrl = HttpUtility.ParseQueryString(string.Empty);
            actionUrl["queueId"] = queueId.ToString();
            actionUrl["messageTypeId"] = messageTypeId.ToString();
            actionUrl["returnType"] = returnType;
            string fullAddress = actionUrl.ToString();
            // The query is appended after "?", so af.ServiceUrl must not already contain a query
            // string.
            fullAddress = af.ServiceUrl + "?" + fullAddress;
            using (HttpResponseMessage httpresponse = await httpclient.SendAsync(new HttpRequestMessage(HttpMethod.Get, fullAddress)))
            {
                // The raw body is returned as is, without the JSON decoding that HL7Transmit
                // applies.
                return await httpresponse.Content.ReadAsStringAsync();
            }
        }
    }
}
