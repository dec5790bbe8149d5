/*
 * Fetches treatment plan problem data from the TxPlanProblemCollection web service, always as a
 * TxPlanProblemCollection. GetAllGoals and GetAllInterventions each post the same DTO type as a
 * JSON body and differ only in route. GetTxProblemCollection sends a plan id and a deleted flag as
 * query values on a GET. All three parse the body with default Json.NET settings and rethrow any
 * failure as a TortaraException.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Counseling;
using Tortara.Framework.WebAPI.Shared.Counseling.TxPlans.DTOs;
using Newtonsoft.Json;
using System.Net.Http;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.ExceptionManagement;
using System.Reflection;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Counseling.TxPlans
{
        public static class TxPlanProblemCollectionServiceWrapper
        {

        private static string ServiceName = "TxPlanProblemCollection";
        private static readonly string CLASS_NAME = "TxPlanProblemCollectionServiceWrapper";

       

        #region "Public Methods"

        #region "GetAllGoals"

        public static async Task<TxPlanProblemCollection> GetAllGoals(string server,TxPlanProblemCollectionDTO dto)
        {
            try
            {
                string sqlQuery = "api/" + ServiceName + "/GetAllGoals";

                HttpClient httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                // The DTO is serialized inside the try before the request starts, so a
                // serialization error is also caught and wrapped.
                string json =JsonConvert.SerializeObject(dto);
                
                

                // The body is read before the using block ends because disposing the response also
                // disposes its content stream.
                using (HttpResponseMessage response = await httpClient.PostAsync(sqlQuery, new StringContent(json, Encoding.UTF8, "application/json")))
                {
                    TxPlanProblemCollection doses = JsonConvert.DeserializeObject<TxPlanProblemCollection>(response.Content.ReadAsStringAsync().Result);
                    return doses;
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }
        #endregion

        #region "GetAllInterventions"

        /// <summary>
        /// Returns the same collection type as GetAllGoals. Which items it holds is set by the
        /// service's GetAllInterventions route.
        /// </summary>
        public static async Task<TxPlanProblemCollection> GetAllInterventions(string server, TxPlanProblemCollectionDTO dto)
        {
            try
            {
                string sqlQuery = "api/" + ServiceName + "/GetAllInterventions";

                HttpClient httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                string json = JsonConvert.SerializeObject(dto);



                using (HttpResponseMessage response = await httpClient.PostAsync(sqlQuery, new StringContent(json, Encoding.UTF8, "application/json")))
                {
                    TxPlanProblemCollection doses = JsonConvert.DeserializeObject<TxPlanProblemCollection>(response.Content.ReadAsStringAsync().Result);
                    return doses;
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }
        #endregion


        #region "GetTxPlanProblemCollection"

        public static async Task<TxPlanProblemCollection> GetTxProblemCollection(string server, int plan_id, bool deleted)
        {
            try
            {
                // For example, plan_id 4 and deleted false give
                // api/TxPlanProblemCollection/GetTxProblemCollection?plan_id=4&deleted=False.
                string sqlQuery = String.Format("api/{0}/GetTxProblemCollection?plan_id={1}&deleted={2}", ServiceName,plan_id, deleted);
                HttpClient httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

                using (HttpResponseMessage response = await httpClient.GetAsync(sqlQuery))
                {
                    TxPlanProblemCollection doses = JsonConvert.DeserializeObject<TxPlanProblemCollection>(response.Content.ReadAsStringAsync().Result);
                    return doses;
                }
            }
            catch (Exception ex)
            {
                // Network, timeout and parsing errors are all wrapped alike, since the catch takes
                // every Exception.
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }
        #endregion
        #endregion
    }

}
