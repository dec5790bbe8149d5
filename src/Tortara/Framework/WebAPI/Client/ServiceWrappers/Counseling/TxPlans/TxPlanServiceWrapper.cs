/*
 * Drives the TxPlan web service for whole treatment plans. Activate, deactivate and delete post
 * the plan as JSON and parse a bare integer reply. The reads and SaveTxPlan deserialize TxPlan,
 * TxPlanProblemCollection or TxPlanInterventionCollection bodies through the settings returned by
 * SerializerSettings.GetDeserializerSettings, while the other wrappers in the document use
 * Json.NET defaults. Outgoing objects are still serialized with default settings. Each method
 * builds its client from MasterAuthTokenSingleton's base URL, reads the body before the using
 * block disposes the response, and rethrows any exception as a TortaraException tagged with
 * CLASS_NAME.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Counseling;
using Tortara.Framework.WebAPI.Shared.Counseling.TxPlans.DTOs;
using Newtonsoft.Json;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.ExceptionManagement;
using System.Reflection;

    

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Counseling.TxPlans
{
	public static class TxPlanServiceWrapper
	{
		/// <summary>
		/// This route segment is placed after api/ in the request path of all eight methods below,
		/// so changing it redirects every one of them.
		/// </summary>
		private static string ServiceName = "TxPlan";
		private static readonly string CLASS_NAME = "TxPlanServiceWrapper";

        #region "Public Methods"
        /// <summary>
        /// Posts the plan to the ActivateTxPlan route and returns the integer the service replies
        /// with.
        /// </summary>
        public static async Task<int> ActivateTxPlan(string server,TxPlan plan)
        {
            try
            {
                string sqlQuery = "api/" + ServiceName + "/ActivateTxPlan";


                HttpClient httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

                // Activation and deactivation post the full plan, not just its id. The integer
                // reply is parsed as in DeleteTxPlan, so a non-numeric body throws and is wrapped.
                using (HttpResponseMessage response = await httpClient.PostAsync(sqlQuery, new StringContent(JsonConvert.SerializeObject(plan), Encoding.UTF8, "application/json")))
                {
                    int res = Convert.ToInt32(response.Content.ReadAsStringAsync().Result);
                    return res;
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        #region "DeactivateTxPlan"
        /// <summary>
        /// DeactivateTxPlan
        /// </summary>
        /// <returns></returns>
        public static async Task<int> DeactivateTxPlan(string server,TxPlan plan)
        {
            try
            {
                string sqlQuery = "api/" + ServiceName + "/DeactivateTxPlan";


                HttpClient httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

                // Differs from ActivateTxPlan only in the route name.
                using (HttpResponseMessage response = await httpClient.PostAsync(sqlQuery, new StringContent(JsonConvert.SerializeObject(plan), Encoding.UTF8, "application/json")))
                {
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

        #region "DeleteTxPlan"

        /// <summary>
        /// DeleteTxPlan
        /// </summary>
        /// <returns></returns>
        public static async Task<int> DeleteTxPlan(string server, TxPlan tx)
        {
            try
            {
                string sqlQuery = "api/" + ServiceName + "/DeleteTxPlan";

                HttpClient httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                using (HttpResponseMessage response = await httpClient.PostAsync(sqlQuery, new StringContent(JsonConvert.SerializeObject(tx), Encoding.UTF8, "application/json")))
                {
                    // A body of 1 gives 1. A JSON string body or empty text makes Convert.ToInt32
                    // throw a FormatException, which the catch turns into a TortaraException.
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

        #region "GetAllTxPlanItems"
        public static async Task<TxPlan> GetAllTxPlanItems(string server, TxPlanDTO dto)
        {
            try
            {
                string sqlQuery = "api/" + ServiceName + "/GetAllTxPlanItems";

                HttpClient httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                // A null dto becomes the JSON literal null and is still posted.
                string json =JsonConvert.SerializeObject(dto);
                
                

                using (HttpResponseMessage response = await httpClient.PostAsync(sqlQuery, new StringContent(json, Encoding.UTF8, "application/json")))
                {
                    // The reply is a full TxPlan read with the shared deserializer settings. All
                    // five deserializing methods in this class use those settings, so changing
                    // them alters how each of these replies binds.
                    TxPlan doses = JsonConvert.DeserializeObject<TxPlan>(response.Content.ReadAsStringAsync().Result, SerializerSettings.GetDeserializerSettings());
                    return doses;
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
        public static async Task<TxPlanInterventionCollection> GetInterventions(string server, int planID, bool retrieveDeleted)
        {
            try
            {
                // For example, planID 8 with retrieveDeleted false gives
                // api/TxPlan/GetInterventions?planID=8&retrieveDeleted=False.
                string sqlQuery = String.Format("api/{0}/GetInterventions?planID={1}&retrieveDeleted={2}", ServiceName, planID, retrieveDeleted);
                HttpClient httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

                using (HttpResponseMessage response = await httpClient.GetAsync(sqlQuery))
                {

                    // Interventions are read here with the shared deserializer settings, whereas
                    // the same type in TxPlanOutcomeServiceWrapper and TxPlanProblemServiceWrapper
                    // is read with defaults.
                    TxPlanInterventionCollection goals = JsonConvert.DeserializeObject<TxPlanInterventionCollection>(response.Content.ReadAsStringAsync().Result, SerializerSettings.GetDeserializerSettings());
                    return goals;
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }
        #endregion

        #region "GetProblems"

        /// <summary>
        /// GetProblems
        /// </summary>
        /// <returns></returns>
        public static async Task<TxPlanProblemCollection> GetProblems(string server, int planId, bool retrieveAllSubItems, bool retrieveDeleted)
        {
            try
            {
                // Three placeholders follow ServiceName. For example, planId 8,
                // retrieveAllSubItems true and retrieveDeleted false produce
                // api/TxPlan/GetProblems?planId=8&retrieveAllSubItems=True&retrieveDeleted=False.
                string sqlQuery = String.Format("api/{0}/GetProblems?planId={1}&retrieveAllSubItems={2}&retrieveDeleted={3}", ServiceName,
                   planId, retrieveAllSubItems, retrieveDeleted);
                HttpClient httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

                using (HttpResponseMessage response = await httpClient.GetAsync(sqlQuery))
                {
                    // retrieveAllSubItems travels only as a query value. Which sub-items come back
                    // depends on the service's reply.
                    TxPlanProblemCollection plan = JsonConvert.DeserializeObject<TxPlanProblemCollection>(response.Content.ReadAsStringAsync().Result, SerializerSettings.GetDeserializerSettings());
                    return plan;
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }
        #endregion


        #region "GetTxPlan"

        /// <summary>
        /// GetTxPlan
        /// </summary>
        /// <returns></returns>
        public static async Task<TxPlan> GetTxPlan(string server, int TxplanId)
        {
            try
            {
                // The query key is TxplanId, matching the parameter's spelling. For example,
                // TxplanId 8 gives api/TxPlan/GetTxPlan?TxplanId=8.
                string sqlQuery = String.Format("api/{0}/GetTxPlan?TxplanId={1}", ServiceName, TxplanId);
                HttpClient httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

                using (HttpResponseMessage response = await httpClient.GetAsync(sqlQuery))
                {
                    // A JSON null body yields a null plan instead of an exception.
                    TxPlan plan = JsonConvert.DeserializeObject<TxPlan>(response.Content.ReadAsStringAsync().Result, SerializerSettings.GetDeserializerSettings());
                    return plan;
                }
            }
            catch (Exception ex)
            {
                // Transport, timeout and parse errors are wrapped alike because the catch takes
                // any Exception.
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }
        #endregion

        #region "SaveTxPlan"
        /// <summary>
        /// SaveTxPlan
        /// </summary>
        /// <returns></returns>
        public static async Task<TxPlan> SaveTxPlan(string server, TxPlan tx)
        {
            try
            {
                string sqlQuery = "api/" + ServiceName + "/SaveTxPlan";

                HttpClient httpClient =HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

                // The other save methods in the document return an integer, but this reply is
                // parsed as the saved TxPlan. A bare number in the body therefore fails
                // deserialization and is wrapped by the catch.
                using (HttpResponseMessage response = await httpClient.PostAsync(sqlQuery, new StringContent(JsonConvert.SerializeObject(tx), Encoding.UTF8, "application/json")))
                {
                    TxPlan plan = JsonConvert.DeserializeObject<TxPlan>(response.Content.ReadAsStringAsync().Result, SerializerSettings.GetDeserializerSettings());
                    return plan;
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
