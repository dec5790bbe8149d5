/*
 * Requests HL7 messages for a patient from the HIE web API, with one method per message kind; the
 * methods differ only in the endpoint name in their route. Each method formats patientId and
 * hl7Format into the query string and issues a GET through the JSON HTTP client based at
 * MasterAuthTokenSingleton.Instance.BaseURL. It then deserializes the body into a Message with
 * Json.NET. Exceptions from building, sending or parsing are rethrown as TortaraException tagged
 * with the class name and the calling method's signature.
 */
namespace Tortara.Framework.WebAPI.Client.ServiceWrappers
{
    using Tortara.Framework.ExceptionManagement;
    using Tortara.Framework.WebAPI.Authentication.Shared;
    using Tortara.Framework.WebAPI.Client.UtilClasses;
    using Tortara.Framework.WebAPI.Shared.HIE;
    using Newtonsoft.Json;
    using System;
    using System.Threading.Tasks;

    public static class HIEServiceWrapper
    {
        /// <summary>
        /// Label given to each TortaraException thrown by this class.
        /// </summary>
        private static string CLASS_NAME = "HIEServiceWrapper";

        public static async Task<Message> GetHL7_ADT_A04(string server, int patientId, string hl7Format)
        {
            try
            {
                // The route starts with "/", so HttpClient resolves it against the host root and
                // drops any path in BaseURL; a base ending in /app/ still reaches /api/HIE/... at
                // the root. hl7Format is inserted unescaped, so it must contain no &, = or #
                // characters.
                string urlAction = string.Format("/api/HIE/getHL7_ADT_A04?patientId={0}&HL7Format={1}", patientId, hl7Format);
                // Two awaits run in order: the first sends the GET and yields the response, and
                // the second reads its body as a string for JsonConvert.
                return JsonConvert.DeserializeObject<Message>(await (await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(urlAction)).Content.ReadAsStringAsync());
            }
            catch (Exception ex)
            {
                // The empty message means the cause must be read from the inner exception.
                throw new TortaraException("", HIEServiceWrapper.CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<Message> GetHL7_ADT_A08(string server, int patientId, string hl7Format)
        {
            try
            {
                // Same request shape as GetHL7_ADT_A04, using the getHL7_ADT_A08 endpoint.
                string urlAction = string.Format("/api/HIE/getHL7_ADT_A08?patientId={0}&HL7Format={1}", patientId, hl7Format);
                return JsonConvert.DeserializeObject<Message>(await (await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(urlAction)).Content.ReadAsStringAsync());
            }
            catch (Exception ex)
            {
                throw new TortaraException("", HIEServiceWrapper.CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<Message> GetHL7_ADT_A28(string server, int patientId, string hl7Format)
        {
            try
            {
                // Same request shape as GetHL7_ADT_A04, using the getHL7_ADT_A28 endpoint.
                string urlAction = string.Format("/api/HIE/getHL7_ADT_A28?patientId={0}&HL7Format={1}", patientId, hl7Format);
                return JsonConvert.DeserializeObject<Message>(await (await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(urlAction)).Content.ReadAsStringAsync());
            }
            catch (Exception ex)
            {
                throw new TortaraException("", HIEServiceWrapper.CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<Message> GetHL7_ADT_A31(string server, int patientId, string hl7Format)
        {
            try
            {
                // Same request shape as GetHL7_ADT_A04, using the getHL7_ADT_A31 endpoint.
                string urlAction = string.Format("/api/HIE/getHL7_ADT_A31?patientId={0}&HL7Format={1}", patientId, hl7Format);
                return JsonConvert.DeserializeObject<Message>(await (await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(urlAction)).Content.ReadAsStringAsync());
            }
            catch (Exception ex)
            {
                throw new TortaraException("", HIEServiceWrapper.CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<Message> GetHL7_ORU_R01(string server, int patientId, string hl7Format)
        {
            try
            {
                // Same request shape as GetHL7_ADT_A04, using the getHL7_ORU_R01 endpoint.
                string urlAction = string.Format("/api/HIE/getHL7_ORU_R01?patientId={0}&HL7Format={1}", patientId, hl7Format);
                return JsonConvert.DeserializeObject<Message>(await (await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(urlAction)).Content.ReadAsStringAsync());
            }
            catch (Exception ex)
            {
                throw new TortaraException("", HIEServiceWrapper.CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<Message> GetHL7_DFT_P03(string server, int patientId, string hl7Format)
        {
            try
            {
                // Same request shape as GetHL7_ADT_A04, using the getHL7_DFT_P03 endpoint.
                string urlAction = string.Format("/api/HIE/getHL7_DFT_P03?patientId={0}&HL7Format={1}", patientId, hl7Format);
                return JsonConvert.DeserializeObject<Message>(await (await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(urlAction)).Content.ReadAsStringAsync());
            }
            catch (Exception ex)
            {
                throw new TortaraException("", HIEServiceWrapper.CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<Message> GetHL7_SIU_S12(string server, int patientId, string hl7Format)
        {
            try
            {
                // Same request shape as GetHL7_ADT_A04, using the getHL7_SIU_S12 endpoint.
                string urlAction = string.Format("/api/HIE/getHL7_SIU_S12?patientId={0}&HL7Format={1}", patientId, hl7Format);
                return JsonConvert.DeserializeObject<Message>(await (await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(urlAction)).Content.ReadAsStringAsync());
            }
            catch (Exception ex)
            {
                throw new TortaraException("", HIEServiceWrapper.CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }
    }
}
