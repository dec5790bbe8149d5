/*
 * Wraps four calls to the remote TxPlanGoalCollection service, each returning a
 * TxPlanGoalCollection parsed from the JSON reply. Three calls POST a TxPlanGoalCollectionDTO as
 * JSON, and GetTxGoalCollection sends a GET with a problem id and a deleted flag. Every call goes
 * through the HttpClient built for MasterAuthTokenSingleton.Instance.BaseURL. Replies are
 * deserialized with Newtonsoft default settings. Failures are rethrown as TortaraException
 * carrying the original message.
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
    public static class TxPlanGoalCollectionServiceWrapper
    {
        /// <summary>
        /// Tags each TortaraException with the class name.
        /// </summary>
        private const string CLASS_NAME = "TxPlanGoalCollectionServiceWrapper";
        /// <summary>
        /// Only the GET route is built from this constant; the three POST routes spell
        /// "TxPlanGoalCollection" literally, so a rename must change both places.
        /// </summary>
        private const string ServiceName = "TxPlanGoalCollection";

        /// <summary>
        /// TxPlanGoalCollectionServiceWrapper.GetAllInterventions
        /// </summary>
        public static async Task<TxPlanGoalCollection>
            GetAllInterventions(string server, TxPlanGoalCollectionDTO dto)
        {
            // Posts the DTO to the GetAllInterventions action and returns the parsed collection,
            // or null for a JSON null body.
            try
            {
                string urlTail = "api/TxPlanGoalCollection/" + "GetAllInterventions";
                HttpContent content = new StringContent(JsonConvert.SerializeObject(dto),
                                                    Encoding.UTF8,
                                                    "application/json");

                // The relative route is resolved against the client's base address; the using
                // block disposes the response once the return value has been computed.
                using (HttpResponseMessage response = await
                    HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(urlTail, content))
                {
                    // Deserialized with default Newtonsoft settings, not the shared deserializer
                    // settings used by the TxPlanCollection wrapper.
                    return JsonConvert.DeserializeObject<TxPlanGoalCollection>
                      (response.Content.ReadAsStringAsync().Result);
                }
            }
            catch (Exception ex)
            {
                // Keeps ex.Message as the outer message, so callers see the underlying cause
                // without unwrapping.
                throw new TortaraException(ex.Message, CLASS_NAME,
                    System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// TxPlanGoalCollectionServiceWrapper.GetAllMethods
        /// </summary>
        public static async Task<TxPlanGoalCollection>
            GetAllMethods(string server, TxPlanGoalCollectionDTO dto)
        {
            try
            {
                // Same POST pattern as GetAllInterventions, aimed at the GetAllMethods action.
                string urlTail = "api/TxPlanGoalCollection/" + "GetAllMethods";
                HttpContent content = new StringContent(JsonConvert.SerializeObject(dto),
                                                    Encoding.UTF8,
                                                    "application/json");

                using (HttpResponseMessage response = await
                    HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(urlTail, content))
                {
                    return JsonConvert.DeserializeObject<TxPlanGoalCollection>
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
        /// TxPlanGoalCollectionServiceWrapper.GetAllOutcomes
        /// </summary>
        public static async Task<TxPlanGoalCollection>
            GetAllOutcomes(string server, TxPlanGoalCollectionDTO dto)
        {
            try
            {
                // Same POST pattern, aimed at the GetAllOutcomes action.
                string urlTail = "api/TxPlanGoalCollection/" + "GetAllOutcomes";
                HttpContent content = new StringContent(JsonConvert.SerializeObject(dto),
                                                    Encoding.UTF8,
                                                    "application/json");

                using (HttpResponseMessage response = await
                    HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(urlTail, content))
                {
                    return JsonConvert.DeserializeObject<TxPlanGoalCollection>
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
        /// GetTxGoalCollection
        /// </summary>
        public static async Task<TxPlanGoalCollection>
            GetTxGoalCollection(string server, int problem_id, bool deleted)
        {
            try
            {
                // For problem_id 7 and deleted true this gives
                // "api/TxPlanGoalCollection/GetTxGoalCollection?problem_id=7&deleted=True".
                string urlTail = string.Format("api/{0}/GetTxGoalCollection?problem_id={1}&deleted={2}",
                    ServiceName, problem_id, deleted);
                using (HttpResponseMessage response = await
                    HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(urlTail))
                {
                    return JsonConvert.DeserializeObject<TxPlanGoalCollection>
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
