/*
 * Fetches and saves a patient's payment information through the PaymentInformation web API,
 * deserializing each JSON reply into PaymentInfo. Both static methods build a route relative to
 * the token singleton's base URL, await both the request and the body read, and wrap any failure
 * in TortaraException.
 */
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Accounting.Shared;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers
{
    public class PaymentInfoServiceWrapper
    {
        /// <summary>
        /// This is the class name recorded in the TortaraException thrown by both methods.
        /// </summary>
        private static string CLASS_NAME = "PaymentInfoServiceWrapper";
        /// <summary>
        /// Route segment shared by both calls, e.g. api/PaymentInformation/GetPaymentInfo.
        /// </summary>
        private static string serviceRoute = "PaymentInformation";

        /// <summary>
        /// The class holds only static members, so an instance made here offers nothing to call;
        /// the methods are used through the class name.
        /// </summary>
        public PaymentInfoServiceWrapper()
        {

        }

        /// <summary>
        /// Looks up payment info with a GET, sending the patient id in the query string, e.g.
        /// patientID=15.
        /// </summary>
        public static async Task<PaymentInfo> GetPaymentInfo(string server, int patientID)
        {
            try
            {
                string url = $"api/{serviceRoute}/GetPaymentInfo?patientID={patientID}";

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(url))
                {
                    // The body is awaited here, so the read does not hold the calling thread while
                    // the content arrives.
                    string responseObject = await httpResponse.Content.ReadAsStringAsync();

                    return JsonConvert.DeserializeObject<PaymentInfo>(responseObject);
                }

            }
            catch (Exception ex)
            {
                // Any failure, whether in the request, in reading the body or in parsing, surfaces
                // as a TortaraException with the cause inside it.
                throw new TortaraException(string.Empty, CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// Posts the whole DTO as JSON and returns the PaymentInfo that the service sends back.
        /// </summary>
        public static async Task<PaymentInfo> SavePaymentInfo(string server, SavePaymentInfoDTO dto)
        {
            try
            {
                // Concatenation gives the same form as the GET route:
                // api/PaymentInformation/SavePaymentInfo.
                string apiString = $"api/{serviceRoute}" + "/SavePaymentInfo";

                var jsonBody = JsonConvert.SerializeObject(dto);
                StringContent httpContent = new StringContent(jsonBody, Encoding.UTF8, "application/json");

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(apiString, httpContent))
                {
                    string responseObject = await httpResponse.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<PaymentInfo>(responseObject);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }
    }
}
