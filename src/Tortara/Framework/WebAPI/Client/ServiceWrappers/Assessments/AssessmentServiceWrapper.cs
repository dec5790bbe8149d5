/*
 * Calls the remote Assessment API to clone, create and delete assessment instances, each call
 * returning an integer read from the server's reply. Every method builds a relative GET query
 * string from its integer arguments and sends it through a JSON HTTP client made for the base URL
 * held by MasterAuthTokenSingleton. It then deserializes the response body as Int32. Nothing is
 * shared between calls beyond the two static name fields, and any failure is rethrown as a
 * TortaraException tagged with the class and method.
 */
using Newtonsoft.Json;
using Tortara.Framework.ExceptionManagement;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Threading.Tasks;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Assessments
{
    public static class AssessmentServiceWrapper
    {
        /// <summary>
        /// Path segment after "api/" used by every request URI, so changing it retargets all four
        /// calls.
        /// </summary>
        static string ServiceName = "Assessment";
        static string CLASS_NAME = "AssessmentServiceWrapper";

        public static async Task<Int32> CloneAssessmentInstance(int instanceId, int userId)
        {
            try
            {
                // With instanceId 5 and userId 7 this gives
                // "api/Assessment/CloneAssessmentInstance?instanceId=5&userId=7".
                string uri = "api/" + ServiceName + "/CloneAssessmentInstance?" +
                  string.Format("instanceId={0}&userId={1}", instanceId, userId);

                // ConfigureAwait(false) lets the continuation resume without the caller's
                // synchronization context, and the using block disposes the response after its
                // body is read.
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(uri).ConfigureAwait(false))
                {
                    // A body that is not a JSON integer makes DeserializeObject throw, and the
                    // catch below wraps that error too.
                    return JsonConvert.DeserializeObject<Int32>(await httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false));
                }
            }
            catch (Exception ex)
            {
                // Wraps any failure, from getting the client to parsing, with an empty message,
                // the class name and the current method's description, keeping the cause as the
                // inner exception.
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<Int32> CloneAssessmentInstance2(int instanceId, int entityId, int userId)
        {
            try
            {
                string uri = "api/" + ServiceName + "/CloneAssessmentInstance2?" +
                  string.Format("instanceId={0}&entityId={1}&userId={2}", instanceId, entityId, userId);

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(uri).ConfigureAwait(false))
                {
                    return JsonConvert.DeserializeObject<Int32>(await httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false));
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<Int32> CreateAssessmentInstance(int entityId, int entityTypeId, int assessmentTypeID, int userId)
        {
            try
            {

                // The two Format calls are joined, so entityId 3, entityTypeId 1, assessmentTypeID
                // 2 and userId 9 give "entityId=3&entityTypeId=1&assessmentTypeID=2&userId=9".
                string uri = "api/" + ServiceName + "/CreateAssessmentInstance?" +
                    string.Format("entityId={0}", entityId) +
                    string.Format("&entityTypeId={0}&assessmentTypeID={1}&userId={2}", entityTypeId, assessmentTypeID, userId);

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(uri).ConfigureAwait(false))
                {
                    return JsonConvert.DeserializeObject<Int32>(await httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false));
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<Int32> DeleteAssessmentInstance(int instanceId)
        {
            try
            {
                // Deletion is also requested with GET, and the server's integer reply is returned
                // unchanged.
                string uri = "api/" + ServiceName + "/DeleteAssessmentInstance?" +
                    string.Format("instanceId={0}", instanceId);

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(uri).ConfigureAwait(false))
                {
                    return JsonConvert.DeserializeObject<Int32>(await httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false));
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), ex);
            }
        }
    }
}
