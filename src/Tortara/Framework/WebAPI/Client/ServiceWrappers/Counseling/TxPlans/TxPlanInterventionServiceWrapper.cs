/*
 * Wraps the remote TxPlanIntervention service for saving, deleting and fetching one intervention.
 * Save and delete POST the intervention as JSON and parse the bare reply text into an int. The
 * fetch is a GET that passes the id together with level, type, parent and deleted filters. All
 * calls go through the HttpClient for MasterAuthTokenSingleton.Instance.BaseURL, and errors are
 * rethrown as TortaraException with the original message.
 */
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Counseling;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Counseling.TxPlans
{
    public static class TxPlanInterventionServiceWrapper
    {
        /// <summary>
        /// Tags each TortaraException with the class name.
        /// </summary>
        private const string CLASS_NAME = "TxPlanInterventionServiceWrapper";
        /// <summary>
        /// Used only by the GET route; the save and delete routes spell "TxPlanIntervention"
        /// literally.
        /// </summary>
        private const string ServiceName = "TxPlanIntervention";

        /// <summary>
        /// TxPlanInterventionServiceWrapper.DeleteTxPlanIntervention
        /// </summary>
        public static async Task<int> DeleteTxPlanIntervention(string server, TxPlanIntervention tx)
        {
            // Posts the full intervention to DeleteTxPlanIntervention and returns the number in
            // the reply body.
            try
            {
                string results;
                string urlTail = "api/TxPlanIntervention/" + "DeleteTxPlanIntervention";
                HttpContent content = new StringContent(JsonConvert.SerializeObject(tx),
                                                    Encoding.UTF8,
                                                    "application/json");

                using (HttpResponseMessage response = await
                    HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(urlTail, content))
                {
                    results = response.Content.ReadAsStringAsync().Result;
                }
                // A body of "1" returns 1; an empty or non-numeric body throws FormatException,
                // which is then wrapped.
                return Convert.ToInt32(results);
            }
            catch (Exception ex)
            {
                throw new TortaraException(ex.Message, CLASS_NAME,
                    System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// TxPlanInterventionServiceWrapper.GetTxPlanIntervention
        /// </summary>
        public static async Task<TxPlanIntervention>
            GetTxPlanIntervention(string server, int TxPlanInterventionId, int intervention_level, int intervention_type_id, int parent_id, bool deleted)
        {
            try
            {
                // Declared before the using block so the parsed value can be returned after the
                // response is disposed.
                TxPlanIntervention txPI = null;
                // Sends five values: with id 8, level 2, type 5, parent 9 and deleted false the
                // query is
                // "?TxPlanInterventionId=8&intervention_level=2&intervention_type_id=5&parent_id=9&deleted=False".
                string urlTail = string.Format("api/{0}/GetTxPlanIntervention?TxPlanInterventionId={1}&intervention_level={2}&intervention_type_id={3}&parent_id={4}&deleted={5}",
                    ServiceName, TxPlanInterventionId, intervention_level, intervention_type_id, parent_id, deleted);
                using (HttpResponseMessage response = await
                    HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(urlTail))
                {
                    // A JSON null body leaves txPI null, and null is returned.
                    txPI = Newtonsoft.Json.JsonConvert.DeserializeObject<TxPlanIntervention>
                      (response.Content.ReadAsStringAsync().Result);
                }

                return txPI;
            }
            catch (Exception ex)
            {
                throw new TortaraException(ex.Message, CLASS_NAME,
                    System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// TxPlanInterventionServiceWrapper.SaveTxPlanIntervention
        /// </summary>
        public static async Task<int>
            SaveTxPlanIntervention(string server, TxPlanIntervention tx)
        {
            // Posts the intervention to SaveTxPlanIntervention and returns the integer reply,
            // parsed the same way as in delete.
            try
            {
                string results;
                string urlTail = "api/TxPlanIntervention/" + "SaveTxPlanIntervention";
                HttpContent content = new StringContent(JsonConvert.SerializeObject(tx),
                                                    Encoding.UTF8,
                                                    "application/json");

                using (HttpResponseMessage response = await
                    HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(urlTail, content))
                {
                    results = response.Content.ReadAsStringAsync().Result;
                }
                return Convert.ToInt32(results);
            }
            catch (Exception ex)
            {
                throw new TortaraException(ex.Message, CLASS_NAME,
                    System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }
    }
}
