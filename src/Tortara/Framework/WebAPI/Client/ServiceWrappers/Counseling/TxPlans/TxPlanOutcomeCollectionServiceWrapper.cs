 /*
  * Queries treatment plan outcomes from the TxPlanOutcomeCollection web service and returns them
  * as a TxPlanOutcomeCollection. GetAllInterventions posts a JSON-serialized DTO as the request
  * body, while GetTxOutcomeCollection sends its filters as query string values on a GET. Both
  * build the client from MasterAuthTokenSingleton's base URL, parse the response body with default
  * Json.NET settings and rethrow any failure as a TortaraException.
  */
 using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Counseling;
using Tortara.Framework.WebAPI.Shared.Counseling.TxPlans.DTOs;
using Newtonsoft.Json;
using Tortara.Framework.ExceptionManagement;
using System.Reflection;
using Tortara.Framework.WebAPI.Authentication.Shared;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Counseling.TxPlans
{
    public static class TxPlanOutcomeCollectionServiceWrapper
        {

        private static string ServiceName = "TxPlanOutcomeCollection";
        private static readonly string CLASS_NAME = "TxPlanOutcomeCollectionServiceWrapper";

       

        #region "Public Methods"

        #region "GetAllInterventions"

        public static async Task<TxPlanOutcomeCollection> GetAllInterventions(string server,TxPlanOutcomeCollectionDTO dto)
        {
            try
            {
                string sqlQuery = "api/" + ServiceName + "/GetAllInterventions";

                HttpClient httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                // A null dto serializes to the JSON literal null, which is still posted.
                string json =JsonConvert.SerializeObject(dto);
                
                

                using (HttpResponseMessage response = await httpClient.PostAsync(sqlQuery, new StringContent(json, Encoding.UTF8, "application/json")))
                {
                    TxPlanOutcomeCollection doses = JsonConvert.DeserializeObject<TxPlanOutcomeCollection>(response.Content.ReadAsStringAsync().Result);
                    return doses;
                }
            }
            catch (Exception ex)
            {
                // Errors from every step land here, including a body that is not valid JSON for
                // TxPlanOutcomeCollection, because the catch takes any Exception.
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }
        #endregion

        #region "GetTxOutcomeCollection"

        public static async Task<TxPlanOutcomeCollection> GetTxOutcomeCollection(string server,int goal_id,bool deleted)
        {
            try
            {
                // Bools format as True or False. For example, goal_id 12 and deleted false give
                // api/TxPlanOutcomeCollection/GetTxOutcomeCollection?goal_id=12&deleted=False.
                string sqlQuery = String.Format("api/{0}/GetTxOutcomeCollection?goal_id={1}&deleted={2}", ServiceName,goal_id, deleted);
                HttpClient httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

                using (HttpResponseMessage response = await httpClient.GetAsync(sqlQuery))
                {
                    TxPlanOutcomeCollection doses = JsonConvert.DeserializeObject<TxPlanOutcomeCollection>(response.Content.ReadAsStringAsync().Result);
                    return doses;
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
