/*
 * Fetches one billing payer by its natural id from the BillingPayer Web API. GetPayer puts the id
 * in the query string and sends a GET through the JSON client for
 * MasterAuthTokenSingleton.Instance.BaseURL. It deserializes the body into a BillingPayer, and any
 * failure is rethrown as a TortaraException.
 */
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Billing.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.ExceptionManagement;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers
{
    public class BillingPayerWrapper
    {
        /// <summary>
        /// This value is handed to TortaraException to identify which wrapper raised the error.
        /// </summary>
        private static string CLASS_NAME = "BillingPayerServiceWrapper";

        public static async Task<BillingPayer> GetPayer(string server, int PayerNaturalId)
        {
            try 
            {
                // For example, PayerNaturalId 7 gives api/BillingPayer/GetPayer?PayerNaturalId=7.
                // An int needs no URL escaping.
                String uri = "api/BillingPayer/GetPayer?PayerNaturalId=" + PayerNaturalId;
                using (HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(uri))
                {
                    // A JSON null body yields a null BillingPayer, so callers must check for null.
                    return JsonConvert.DeserializeObject<BillingPayer>(await httpresponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception e) { throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e); }
        }
    }
}
