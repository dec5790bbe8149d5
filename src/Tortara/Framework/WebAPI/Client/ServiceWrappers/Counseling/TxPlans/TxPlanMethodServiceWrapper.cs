/*
 * Wraps the remote TxPlanMethod service for one method: saving, deleting, fetching it, and
 * fetching its interventions. Save and delete POST the method as JSON and turn the reply text into
 * an int. The two reads are GETs keyed by methodId. Every route is built from ServiceName, and
 * every call uses the HttpClient for MasterAuthTokenSingleton.Instance.BaseURL. Failures are
 * rethrown as TortaraException with an empty message and the original as the inner exception.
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
    public static class TxPlanMethodServiceWrapper
    {
        /// <summary>
        /// Tags each TortaraException with the class name.
        /// </summary>
        private static string CLASS_NAME = "TxPlanMethodServiceWrapper";
        /// <summary>
        /// All four routes here are built from this field, so changing it retargets every call.
        /// </summary>
        private static string ServiceName = "TxPlanMethod";

        /// <summary>
        /// Posts the method to DeleteTxPlanMethod and returns the integer the service replies with.
        /// </summary>
        public static async Task<int> DeleteTxPlanMethod(string server, TxPlanMethod tx)
        {
            try
            {
                string results;
                string urlTail = "api/" + ServiceName + "/" + "DeleteTxPlanMethod";
                HttpContent content = new StringContent(JsonConvert.SerializeObject(tx),
                                                    Encoding.UTF8,
                                                    "application/json");

                using (HttpResponseMessage response = await
                    HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(urlTail, content))
                {
                    results = response.Content.ReadAsStringAsync().Result;
                }
                // A body of "3" returns 3; an empty or non-numeric body throws FormatException,
                // which is wrapped below with an empty message.
                return Convert.ToInt32(results);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME,
                    System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// GetInterventions
        /// </summary>
        public static async Task<TxPlanInterventionCollection>
            GetInterventions(string server, int methodId, bool retrieveDeleted)
        {
            try
            {
                // For methodId 6 and retrieveDeleted true this gives
                // "api/TxPlanMethod/GetInterventions?methodId=6&retrieveDeleted=True".
                string urlTail = string.Format("api/{0}/GetInterventions?methodId={1}&retrieveDeleted={2}",
                    ServiceName, methodId, retrieveDeleted);
                using (HttpResponseMessage response = await
                    HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(urlTail))
                {
                    return Newtonsoft.Json.JsonConvert.DeserializeObject<TxPlanInterventionCollection>
                      (response.Content.ReadAsStringAsync().Result);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME,
                    System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// Fetches one method by id and returns it parsed with default settings, or null for a JSON
        /// null body.
        /// </summary>
        public static async Task<TxPlanMethod> GetTxPlanMethod(string server, int methodId)
        {
            try
            {
                string urlTail = string.Format("api/{0}/GetTxPlanMethod?methodId={1}",
                    ServiceName, methodId);
                using (HttpResponseMessage response = await
                    HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(urlTail))
                {
                    return Newtonsoft.Json.JsonConvert.DeserializeObject<TxPlanMethod>
                      (response.Content.ReadAsStringAsync().Result);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME,
                    System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// Posts the method to SaveTxPlanMethod and returns the integer reply, following the same
        /// steps as DeleteTxPlanMethod.
        /// </summary>
        public static async Task<int>
            SaveTxPlanMethod(string server, TxPlanMethod tx)
        {
            try
            {
                string results;
                string urlTail = "api/" + ServiceName + "/" + "SaveTxPlanMethod";
                HttpContent content = new StringContent(JsonConvert.SerializeObject(tx),
                                                    Encoding.UTF8,
                                                    "application/json");

                using (HttpResponseMessage response = await
                    HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(urlTail, content))
                {
                    results = response.Content.ReadAsStringAsync().Result;
                }
                // The text is parsed only after the using block has disposed the response; a
                // non-numeric reply ends up as a wrapped FormatException.
                return Convert.ToInt32(results);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME,
                    System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }
    }
}
