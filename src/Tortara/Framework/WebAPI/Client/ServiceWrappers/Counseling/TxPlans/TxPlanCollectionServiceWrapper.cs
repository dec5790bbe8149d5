/*
 * Gives client code five calls to the remote TxPlanCollection service, each returning one
 * TxPlanCollection deserialized from the JSON response. Four methods POST a JSON body and one
 * issues a GET with query parameters. All five build a relative route from ServiceName and send it
 * through the HttpClient that HttpClientHelper builds for
 * MasterAuthTokenSingleton.Instance.BaseURL. Responses are read with the shared settings from
 * SerializerSettings.GetDeserializerSettings. Any exception is rethrown as a TortaraException that
 * carries the class name and the current method.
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
    public static class TxPlanCollectionServiceWrapper
    {
        /// <summary>
        /// Passed to every TortaraException so the error names the wrapper class it came from.
        /// </summary>
        private static string CLASS_NAME = "TxPlanCollectionServiceWrapper";
        /// <summary>
        /// Supplies the controller segment of every route here, so changing it moves all five calls
        /// to another service.
        /// </summary>
        private static string ServiceName = "TxPlanCollection";
        #region Methods

        /// <summary>
        /// Sends the DTO as the request body and returns the collection the service sends back, or
        /// null if the body is JSON null.
        /// </summary>
        public static async Task<TxPlanCollection> GetAllCaseNotes(string server, TXPlanCollectionDTO dto)
        {
            try
            {
                TxPlanCollection txPlanCol = null;
                // The request is serialized with Newtonsoft defaults, while the response below is
                // read with the shared deserializer settings, so the two directions need not
                // match.
                HttpContent content = new StringContent(JsonConvert.SerializeObject(dto), Encoding.UTF8, "application/json");
                // Yields "api/TxPlanCollection/GetAllCaseNotes". It has no leading slash, so it
                // resolves under any path the base URL already carries.
                string urlTail = "api/" + ServiceName + "/" + "GetAllCaseNotes";
                using (HttpResponseMessage response = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(urlTail, content))
                {
                    // The body is read to a string and deserialized inside the using block, before
                    // the response is disposed.
                    txPlanCol = JsonConvert.DeserializeObject<TxPlanCollection>(response.Content.ReadAsStringAsync().Result, SerializerSettings.GetDeserializerSettings());
                }

                return txPlanCol;
            }
            catch (Exception ex)
            {
                // Wraps any failure (transport, read or deserialization) with an empty message and
                // keeps the original as the inner exception.
                throw new TortaraException("", CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// Same POST pattern as GetAllCaseNotes, sent to the GetAllInterventions action.
        /// </summary>
        public static async Task<TxPlanCollection> GetAllInterventions(string server, TXPlanCollectionDTO dto)
        {
            try
            {
                TxPlanCollection txPlanCol = null;
                HttpContent content = new StringContent(JsonConvert.SerializeObject(dto), Encoding.UTF8, "application/json");
                string urlTail = "api/" + ServiceName + "/" + "GetAllInterventions";
                using (HttpResponseMessage response = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(urlTail, content))
                {
                    txPlanCol = JsonConvert.DeserializeObject<TxPlanCollection>(response.Content.ReadAsStringAsync().Result, SerializerSettings.GetDeserializerSettings());
                }

                return txPlanCol;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// Same POST pattern, sent to the GetAllProblems action.
        /// </summary>
        public static async Task<TxPlanCollection> GetAllProblems(string server, TXPlanCollectionDTO dto)
        {
            try
            {
                TxPlanCollection txPlanCol = null;
                HttpContent content = new StringContent(JsonConvert.SerializeObject(dto), Encoding.UTF8, "application/json");
                string urlTail = "api/" + ServiceName + "/" + "GetAllProblems";
                using (HttpResponseMessage response = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(urlTail, content))
                {
                    txPlanCol = JsonConvert.DeserializeObject<TxPlanCollection>(response.Content.ReadAsStringAsync().Result, SerializerSettings.GetDeserializerSettings());
                }

                return txPlanCol;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// Unlike the three calls above, it posts a whole TxPlanCollection rather than a
        /// TXPlanCollectionDTO as the body.
        /// </summary>
        public static async Task<TxPlanCollection> GetAllReviewNotes(string server, TxPlanCollection planCol)
        {
            try
            {
                TxPlanCollection txPlanCol = null;
                HttpContent content = new StringContent(JsonConvert.SerializeObject(planCol), Encoding.UTF8, "application/json");
                string urlTail = "api/" + ServiceName + "/" + "GetAllReviewNotes";
                using (HttpResponseMessage response = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(urlTail, content))
                {
                    txPlanCol = JsonConvert.DeserializeObject<TxPlanCollection>(response.Content.ReadAsStringAsync().Result, SerializerSettings.GetDeserializerSettings());
                }

                return txPlanCol;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// The only GET here: all filters travel in the query string and no body is sent.
        /// </summary>
        public static async Task<TxPlanCollection> GetTxPlanCollection(string server, int patient_id, bool deleted, bool template, int type_id)
        {
            try
            {
                TxPlanCollection txPlanCol = null;
                // For patient_id 12, deleted false, template true and type_id 3 this gives
                // "api/TxPlanCollection/GetTxPlanCollection?patient_id=12&deleted=False&template=True&type_id=3",
                // because bools format as True/False.
                string urlTail = string.Format("api/{0}/GetTxPlanCollection?patient_id={1}&deleted={2}&template={3}&type_id={4}", ServiceName, patient_id, deleted, template, type_id);
                using (HttpResponseMessage response = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(urlTail))
                {
                    txPlanCol = JsonConvert.DeserializeObject<TxPlanCollection>(response.Content.ReadAsStringAsync().Result, SerializerSettings.GetDeserializerSettings());
                }

                return txPlanCol;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        #endregion Methods
    }
}
