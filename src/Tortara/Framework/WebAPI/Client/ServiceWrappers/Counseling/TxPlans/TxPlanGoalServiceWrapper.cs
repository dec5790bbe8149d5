/*
 * Wraps the remote TxPlanGoal service for one goal: saving and deleting it, fetching it, and
 * fetching its interventions, methods and outcomes. Save and delete POST the goal as JSON and turn
 * the response text into an int with Convert.ToInt32. The four reads are GETs keyed by goalId,
 * deserialized into the matching model or collection type. Every call uses the HttpClient built
 * for MasterAuthTokenSingleton.Instance.BaseURL. Any failure is rethrown as a TortaraException
 * that keeps the original message.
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
    public static class TxPlanGoalServiceWrapper
    {
        /// <summary>
        /// Tags each TortaraException with the class name.
        /// </summary>
        private const string CLASS_NAME = "TxPlanGoalServiceWrapper";
        /// <summary>
        /// Used only by the four GET routes; the save and delete routes write "TxPlanGoal"
        /// literally.
        /// </summary>
        private const string ServiceName = "TxPlanGoal";

        /// <summary>
        /// TxPlanGoalServiceWrapper.DeleteTxPlanGoal
        /// </summary>
        public static async Task<int> DeleteTxPlanGoal(string server, TxPlanGoal tx)
        {
            // Posts the whole goal and returns the integer the service writes as its reply body.
            try
            {
                // Declared outside the using block so the text survives disposal of the response.
                string results;
                string urlTail = "api/TxPlanGoal/" + "DeleteTxPlanGoal";
                HttpContent content = new StringContent(JsonConvert.SerializeObject(tx),
                                                    Encoding.UTF8,
                                                    "application/json");

                using (HttpResponseMessage response = await
                    HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(urlTail, content))
                {
                    // The raw body is kept as text because the reply is a bare number, not a JSON
                    // object.
                    results = (response.Content.ReadAsStringAsync().Result);
                }
                // A body of "5" returns 5. An empty or non-numeric body makes Convert.ToInt32
                // throw FormatException, which the catch below wraps.
                return Convert.ToInt32(results);
            }
            catch (Exception ex)
            {
                throw new TortaraException(ex.Message, CLASS_NAME,
                    System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// TxPlanGoalServiceWrapper.GetInterventions
        /// </summary>
        public static async Task<TxPlanInterventionCollection>
            GetInterventions(string server, int goalId, bool retrieveDeleted)
        {
            try
            {
                // For goalId 4 and retrieveDeleted false this gives
                // "api/TxPlanGoal/GetInterventions?goalId=4&retrieveDeleted=False".
                string urlTail = string.Format("api/{0}/GetInterventions?goalId={1}&retrieveDeleted={2}",
                     ServiceName, goalId, retrieveDeleted);
                using (HttpResponseMessage response = await
                    HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(urlTail))
                {
                    // Parsed into a TxPlanInterventionCollection with default settings; a JSON
                    // null body returns null.
                    return JsonConvert.DeserializeObject<TxPlanInterventionCollection>
                      (response.Content.ReadAsStringAsync().Result);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException(ex.Message, CLASS_NAME,
                    System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// TxPlanGoalServiceWrapper.GetMethods
        /// </summary>
        public static async Task<TxPlanMethodCollection>
            GetMethods(string server, int goalId, bool retrieveMethodInterventions, bool retrieveDeleted)
        {
            try
            {
                // The retrieveMethodInterventions flag is passed through as-is in the query
                // string, for example "&retrieveMethodInterventions=True&retrieveDeleted=False".
                string urlTail = string.Format("api/{0}/GetMethods?goalId={1}&retrieveMethodInterventions={2}&retrieveDeleted={3}",
                     ServiceName, goalId, retrieveMethodInterventions, retrieveDeleted);
                using (HttpResponseMessage response = await
                    HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(urlTail))
                {
                    return JsonConvert.DeserializeObject<TxPlanMethodCollection>
                      (response.Content.ReadAsStringAsync().Result);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException(ex.Message, CLASS_NAME,
                    System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// TxPlanGoalServiceWrapper.GetOutcomes
        /// </summary>
        public static async Task<TxPlanOutcomeCollection>
            GetOutcomes(string server, int goalId, bool retrieveMethodInterventions, bool retrieveDeleted)
        {
            try
            {
                // Sends the same three query parameters as GetMethods but targets the GetOutcomes
                // action and parses a TxPlanOutcomeCollection.
                string urlTail = string.Format("api/{0}/GetOutcomes?goalId={1}&retrieveMethodInterventions={2}&retrieveDeleted={3}",
                     ServiceName, goalId, retrieveMethodInterventions, retrieveDeleted);
                using (HttpResponseMessage response = await
                    HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(urlTail))
                {
                    return JsonConvert.DeserializeObject<TxPlanOutcomeCollection>
                      (response.Content.ReadAsStringAsync().Result);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException(ex.Message, CLASS_NAME,
                    System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// TxPlanGoalServiceWrapper.GetTxPlanGoal
        /// </summary>
        public static async Task<TxPlanGoal>
            GetTxPlanGoal(string server, int goalId)
        {
            try
            {
                // Fetches a single goal by id, for example
                // "api/TxPlanGoal/GetTxPlanGoal?goalId=4".
                string urlTail = string.Format("api/{0}/GetTxPlanGoal?goalId={1}",
                    ServiceName, goalId);
                using (HttpResponseMessage response = await
                    HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(urlTail))
                {
                    return JsonConvert.DeserializeObject<TxPlanGoal>
                      (response.Content.ReadAsStringAsync().Result);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException(ex.Message, CLASS_NAME,
                    System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// TxPlanGoalServiceWrapper.SaveTxPlanGoal
        /// </summary>
        public static async Task<int>
            SaveTxPlanGoal(string server, TxPlanGoal tx)
        {
            // Posts the goal to SaveTxPlanGoal and returns the integer reply body, following the
            // same path as DeleteTxPlanGoal.
            try
            {
                string results;
                string urlTail = "api/TxPlanGoal/" + "SaveTxPlanGoal";
                HttpContent content = new StringContent(JsonConvert.SerializeObject(tx),
                                                    Encoding.UTF8,
                                                    "application/json");

                using (HttpResponseMessage response = await
                    HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(urlTail, content))
                {
                    results = (response.Content.ReadAsStringAsync().Result);
                }
                // Converts the reply the same way as in delete, so an empty or non-numeric body
                // ends up as a wrapped FormatException.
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
