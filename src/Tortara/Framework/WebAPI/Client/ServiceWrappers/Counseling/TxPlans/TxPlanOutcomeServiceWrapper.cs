/*
 * Calls the TxPlanOutcome web service for a single treatment plan outcome. Saving and deleting
 * post the outcome as JSON and read back a bare integer. The two lookups send ids and flags in the
 * query string and deserialize a TxPlanOutcome or a TxPlanInterventionCollection. Every method
 * builds its client from MasterAuthTokenSingleton's base URL and reads the body inside the using
 * block, since disposing the response disposes its content. Any exception in a method, from the
 * request through the number or JSON parsing, is rethrown as a TortaraException naming CLASS_NAME.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Counseling;
using Newtonsoft.Json;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.ExceptionManagement;
using System.Reflection;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Counseling.TxPlans
{
    public static class TxPlanOutcomeServiceWrapper
    {
        private static string ServiceName = "TxPlanOutcome";
        private static readonly string CLASS_NAME = "TxPlanOutcomeServiceWrapper";

        #region "Public Methods"

        #region "DeleteTxPlanOutcome"

        /// <summary>
        /// DeleteTxPlanOutcome
        /// </summary>
        /// <returns></returns>
        public static async Task<int> DeleteTxPlanOutcome(string server,TxPlanOutcome tx)
        {
            try
            {
                string sqlQuery = "api/" + ServiceName + "/DeleteTxPlanOutcome";

                HttpClient httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                // The outcome is serialized with default Json.NET settings and sent as UTF-8 with
                // an application/json content type.
                using (HttpResponseMessage response = await httpClient.PostAsync(sqlQuery, new StringContent(JsonConvert.SerializeObject(tx), Encoding.UTF8, "application/json")))
                {
                    // Convert.ToInt32 throws if the body is not a plain integer, for example an
                    // error page, and the catch below rethrows that as a TortaraException.
                    int res = Convert.ToInt32(response.Content.ReadAsStringAsync().Result);
                    return res;
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }
        #endregion

        #region "GetInterventions"

        /// <summary>
        /// GetInterventions
        /// </summary>
        /// <returns></returns>
        public static async Task<TxPlanInterventionCollection> GetInterventions(string server, int outcomeID, bool retrieveDeleted)
        {
            try
            {
                // With outcomeID 7 and retrieveDeleted true, the path is
                // api/TxPlanOutcome/GetInterventions?outcomeID=7&retrieveDeleted=True.
                string sqlQuery = String.Format("api/{0}/GetInterventions?outcomeID={1}&retrieveDeleted={2}", ServiceName, outcomeID, retrieveDeleted);
                HttpClient httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

                using (HttpResponseMessage response = await httpClient.GetAsync(sqlQuery))
                {
                    TxPlanInterventionCollection goals = JsonConvert.DeserializeObject<TxPlanInterventionCollection>(response.Content.ReadAsStringAsync().Result);
                    return goals;
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }
        #endregion

        #region "GetTxPlanOutcome"

        /// <summary>
        /// GetTxPlanOutcome
        /// </summary>
        /// <returns></returns>
        public static async Task<TxPlanOutcome> GetTxPlanOutcome(string server, int outcomeId)
        {
            try
            {
                // For example, outcomeId 3 gives api/TxPlanOutcome/GetTxPlanOutcome?outcomeId=3.
                string sqlQuery = String.Format("api/{0}/GetTxPlanOutcome?outcomeId={1}", ServiceName, outcomeId);
                HttpClient httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

                using (HttpResponseMessage response = await httpClient.GetAsync(sqlQuery))
                {
                    // A body holding the JSON literal null yields a null outcome rather than an
                    // exception, so callers must check the result.
                    TxPlanOutcome plan = JsonConvert.DeserializeObject<TxPlanOutcome>(response.Content.ReadAsStringAsync().Result);
                    return plan;
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }
        #endregion

        #region "SaveTxPlanOutcome"
        /// <summary>
        /// SaveTxPlanOutcome
        /// </summary>
        /// <returns></returns>
        public static async Task<int> SaveTxPlanOutcome(string server, TxPlanOutcome tx)
        {
            try
            {
                // Save posts to its own route but uses the same body encoding and integer reply
                // handling as DeleteTxPlanOutcome.
                string sqlQuery = "api/" + ServiceName + "/SaveTxPlanOutcome";
               
                HttpClient httpClient =HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

                
               

                using (HttpResponseMessage response = await httpClient.PostAsync(sqlQuery, new StringContent(JsonConvert.SerializeObject(tx), Encoding.UTF8, "application/json")))
                {
                    // The body must be a bare integer. A body of 15 gives 15, but a JSON string
                    // such as "15" in quotes, or an empty body, makes Convert.ToInt32 throw a
                    // FormatException, which the catch wraps.
                    int res = Convert.ToInt32(response.Content.ReadAsStringAsync().Result);
                    return res;
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }
        #endregion
        #endregion
    }
}
