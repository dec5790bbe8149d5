/*
 * Posts a TxPlanMethodCollectionDTO as JSON to the GetAllInterventions action of the remote
 * TxPlanMethodCollection service. It parses the reply into a TxPlanMethodCollection with default
 * Newtonsoft settings. The HttpClient is built for MasterAuthTokenSingleton.Instance.BaseURL. Any
 * failure is rethrown as a TortaraException with an empty message and the original as its inner
 * exception.
 */
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Counseling;
using Tortara.Framework.WebAPI.Shared.Counseling.TxPlans.DTOs;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Counseling.TxPlans
{
    public static class TxPlanMethodCollectionServiceWrapper
    {
        private static readonly string CLASS_NAME = "TxPlanMethodCollectionServiceWrapper";
        /// <summary>
        /// Builds the route "api/TxPlanMethodCollection/GetAllInterventions".
        /// </summary>
        private static string ServiceName = "TxPlanMethodCollection";

        #region Methods

        public static async Task<TxPlanMethodCollection> GetAllInterventions(string server, TxPlanMethodCollectionDTO dto)
        {
            try
            {
                TxPlanMethodCollection txPMethodCol = null;
                HttpContent content = new StringContent(JsonConvert.SerializeObject(dto), Encoding.UTF8, "application/json");
                string urlTail = "api/" + ServiceName + "/" + "GetAllInterventions";
                using (HttpResponseMessage response = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(urlTail, content))
                {
                    // Uses default settings, unlike the TxPlanCollection wrapper, which passes the
                    // shared deserializer settings; a JSON null body returns null.
                    txPMethodCol = JsonConvert.DeserializeObject<TxPlanMethodCollection>(response.Content.ReadAsStringAsync().Result);
                }

                return txPMethodCol;
            }
            catch (Exception ex)
            {
                // The outer message is empty, so callers must read the inner exception to find the
                // cause.
                throw new TortaraException("", CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        #endregion Methods
    }
}
