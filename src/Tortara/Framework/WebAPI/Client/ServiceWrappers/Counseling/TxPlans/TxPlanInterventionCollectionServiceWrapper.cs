/*
 * Fetches one TxPlanInterventionCollection from the remote TxPlanInterventionCollection service
 * with a GET. The query string holds the intervention level, type, parent and deleted filter. The
 * JSON reply is parsed with default Newtonsoft settings, and failures are rethrown as a
 * TortaraException that carries the original message.
 */
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Counseling;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Counseling.TxPlans
{
    public static class TxPlanInterventionCollectionServiceWrapper
    {
        private const string CLASS_NAME = "TxPlanInterventionCollectionServiceWrapper";
        private const string ServiceName = "TxPlanInterventionCollection";

        public static async Task<TxPlanInterventionCollection>
            GetTxPlanInterventionCollection(string server, int intervention_level, int intervention_type_id, int parent_id, bool deleted)
        {
            try
            {
                // The action segment is GetInterventions, not the wrapper method's name. For level
                // 2, type 5, parent 9 and deleted false this gives
                // "api/TxPlanInterventionCollection/GetInterventions?intervention_level=2&intervention_type_id=5&parent_id=9&deleted=False".
                string urlTail = string.Format("api/{0}/GetInterventions?intervention_level={1}&intervention_type_id={2}&parent_id={3}&deleted={4}",
                    ServiceName, intervention_level, intervention_type_id, parent_id, deleted);
                using (HttpResponseMessage response = await
                    HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(urlTail))
                {
                    return Newtonsoft.Json.JsonConvert.DeserializeObject<TxPlanInterventionCollection>
                      (response.Content.ReadAsStringAsync().Result);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException(ex.Message, CLASS_NAME,
                    System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }
    }
}
