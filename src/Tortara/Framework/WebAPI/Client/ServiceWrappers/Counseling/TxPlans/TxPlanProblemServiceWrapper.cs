/*
 * Calls the TxPlanProblem web service for one treatment plan problem and its children. Save and
 * delete post the problem as JSON and parse a bare integer reply. The three lookups send ids and
 * flags in the query string and deserialize a TxPlanProblem, a TxPlanGoalCollection or a
 * TxPlanInterventionCollection. Each method builds its client from MasterAuthTokenSingleton's base
 * URL, reads the body inside the using block before the response is disposed, and turns any
 * exception into a TortaraException carrying CLASS_NAME.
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
    public static class TxPlanProblemServiceWrapper
    {
        private static string ServiceName = "TxPlanProblem";
        private static readonly string CLASS_NAME = "TxPlanProblemServiceWrapper";

        #region "Public Methods"

        #region "DeleteTxPlanProblem"

        /// <summary>
        /// DeleteTxPlanProblem
        /// </summary>
        /// <returns></returns>
        public static async Task<int> DeleteTxPlanProblem(string server,TxPlanProblem tx)
        {
            try
            {
                // Deleting goes through a POST with the whole problem in the body rather than an
                // id in the URL.
                string sqlQuery = "api/" + ServiceName + "/DeleteTxPlanProblem";

                HttpClient httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                using (HttpResponseMessage response = await httpClient.PostAsync(sqlQuery, new StringContent(JsonConvert.SerializeObject(tx), Encoding.UTF8, "application/json")))
                {
                    // A reply of 0 parses to 0 and a reply of -1 to -1. An empty body, or one
                    // holding a JSON string, throws a FormatException that the catch wraps.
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

        #region "GetGoals"

        /// <summary>
        /// GetGoals
        /// </summary>
        /// <returns></returns>
        public static async Task<TxPlanGoalCollection> GetGoals(string server, int problemId, bool retrieveGoalInterventions, bool retrieveGoalMethods, bool retrieveGoalOutcomes, bool retrieveDeleted)
        {
            try
            {
                // The placeholders {1} to {5} map to problemId, retrieveGoalInterventions,
                // retrieveGoalMethods, retrieveGoalOutcomes and retrieveDeleted, in that order; adding a parameter means
                // renumbering them.
                string sqlQuery = String.Format("api/{0}/GetGoals?problemId={1}&retrieveGoalInterventions={2}&retrieveGoalMethods={3}&retrieveGoalOutcomes={4}&retrieveDeleted={5}", ServiceName,
                   problemId, retrieveGoalInterventions, retrieveGoalMethods, retrieveGoalOutcomes, retrieveDeleted);
                HttpClient httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

                // For problemId 9 with only retrieveGoalInterventions true, the query built above
                // is
                // problemId=9&retrieveGoalInterventions=True&retrieveGoalMethods=False&retrieveGoalOutcomes=False&retrieveDeleted=False.
                using (HttpResponseMessage response = await httpClient.GetAsync(sqlQuery))
                {
                    TxPlanGoalCollection goals = JsonConvert.DeserializeObject<TxPlanGoalCollection>(response.Content.ReadAsStringAsync().Result);
                    return goals;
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
        public static async Task<TxPlanInterventionCollection> GetInterventions(string server, int problemID, bool retrieveDeleted)
        {
            try
            {
                // The query key here is spelled problemID, while GetGoals and GetTxPlanProblem use
                // problemId.
                string sqlQuery = String.Format("api/{0}/GetInterventions?problemID={1}&retrieveDeleted={2}", ServiceName, problemID, retrieveDeleted);
                HttpClient httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

                using (HttpResponseMessage response = await httpClient.GetAsync(sqlQuery))
                {

                    // The reply is read as a TxPlanInterventionCollection with default settings.
                    // TxPlanServiceWrapper's reads pass shared deserializer settings instead.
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

        #region "GetTxPlanProblem"

        /// <summary>
        /// GetTxPlanProblem
        /// </summary>
        /// <returns></returns>
        public static async Task<TxPlanProblem> GetTxPlanProblem(string server, int problemId)
        {
            try
            {
                // For example, problemId 9 gives api/TxPlanProblem/GetTxPlanProblem?problemId=9.
                string sqlQuery = String.Format("api/{0}/GetTxPlanProblem?problemId={1}", ServiceName, problemId);
                HttpClient httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

                using (HttpResponseMessage response = await httpClient.GetAsync(sqlQuery))
                {
                    // A JSON null body gives a null problem with no exception.
                    TxPlanProblem plan = JsonConvert.DeserializeObject<TxPlanProblem>(response.Content.ReadAsStringAsync().Result);
                    return plan;
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }
        #endregion

        #region "SaveTxPlanProblem"
        /// <summary>
        /// SaveTxPlanProblem
        /// </summary>
        /// <returns></returns>
        public static async Task<int> SaveTxPlanProblem(string server, TxPlanProblem tx)
        {
            try
            {
                // SaveTxPlanProblem and DeleteTxPlanProblem differ only in this route. Both send
                // the problem with default Json.NET settings as UTF-8 application/json.
                string sqlQuery = "api/" + ServiceName + "/SaveTxPlanProblem";
               
                HttpClient httpClient =HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

                
               

                using (HttpResponseMessage response = await httpClient.PostAsync(sqlQuery, new StringContent(JsonConvert.SerializeObject(tx), Encoding.UTF8, "application/json")))
                {
                    // Convert.ToInt32 accepts surrounding whitespace, so a body of 12 followed by
                    // a newline still gives 12. Any other non-numeric text throws and is wrapped.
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
