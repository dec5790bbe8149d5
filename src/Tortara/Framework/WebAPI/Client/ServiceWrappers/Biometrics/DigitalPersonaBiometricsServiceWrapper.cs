/*
 * Client-side calls to the DigitalPersonaBiometrics web API endpoints for deleting an enrolled
 * finger, enrolling templates, identifying and verifying by fingerprint, and logging a verify
 * override. Each method builds a relative route under api/DigitalPersonaBiometrics and gets a JSON
 * HTTP client for the base URL held by MasterAuthTokenSingleton. It then either posts a
 * BiometricDTO as UTF-8 JSON or puts its arguments in a GET query string, and turns the response
 * body into its return value. The methods share no state beyond the two static strings and that
 * singleton, and every exception raised inside them is rethrown as a TortaraException that wraps
 * the original.
 */
namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Biometrics
{
    using Tortara.Framework.ExceptionManagement;
    using Tortara.Framework.WebAPI.Authentication.Shared;
    using Tortara.Framework.WebAPI.Client.UtilClasses;
    using Tortara.Framework.WebAPI.Shared.Biometrics;
    using Tortara.Framework.WebAPI.Shared.Biometrics.DTOs;
    using static Tortara.Framework.WebAPI.Shared.CommonEnumerators;
    using Newtonsoft.Json;
    using System;
    using System.Net.Http;
    using System.Reflection;
    using System.Text;
    using System.Threading.Tasks;

    public static class DigitalPersonaBiometricsServiceWrapper
    {
        /// <summary>
        /// Class-name label passed to each TortaraException thrown below.
        /// </summary>
        private static string CLASS_NAME = "DigitalPersonaBiometricsServiceWrapper";
        /// <summary>
        /// Route segment between api/ and the action name, so DeleteFinger posts to
        /// api/DigitalPersonaBiometrics/DeleteFinger.
        /// </summary>
        private static string ServiceName = "DigitalPersonaBiometrics";

        /// <summary>
        /// Delete an enrolled finger
        /// </summary>
        public static async Task<int> DeleteFinger(string server, int client_id, int client_type_id, BiometricFingers _finger)
        {
            try
            {
                var RestUri = "api/" + ServiceName + "/DeleteFinger";

                // A client is obtained on every call from the singleton's BaseURL, and RestUri
                // carries no scheme or host of its own.
                HttpClient client = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

                // Only the client, client type and finger are set here; the template, feature set
                // and FingerTypeID keep whatever defaults BiometricDTO gives them.
                BiometricDTO dto = new BiometricDTO()
                {
                    ClientID = client_id,
                    ClientTypeID = client_type_id,
                    Finger = _finger
                };

                // Json.NET serializes the DTO, and it is posted with content type application/json
                // in UTF-8.
                using (HttpResponseMessage r = await client.PostAsync(RestUri, new StringContent(JsonConvert.SerializeObject(dto), Encoding.UTF8, "application/json")))
                {
                    // The body is read but not inspected, and 1 is returned once any response
                    // arrives, whatever its status; a transport failure throws instead and ends up
                    // as a TortaraException.
                    var result = r.Content.ReadAsStringAsync().Result;
                    return 1;
                }
            }
            catch (Exception e)
            {
                // Reading through .Result wraps a read failure in AggregateException, so the inner
                // exception here can be that wrapper rather than the first error.
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }

        /// <summary>
        /// Sends a template and feature set for one finger of a client and returns the server's
        /// FingerprintError, deserialized from the response body.
        /// </summary>
        public static async Task<FingerprintError> Enroll(
                                                                string server,
                                                                 byte[] serializedTemplate,
                                                                 byte[] serializedFeatureSet,
                                                                 Int32 clientID,
                                                                 Int32 clientTypeID,
                                                                 Int32 fingerTypeID
                                                            )
        {
            try
            {
                var RestUri = "api/" + ServiceName + "/Enroll";

                HttpClient client = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

                // Json.NET writes the two byte arrays as base64 strings; the finger is given here
                // as an integer FingerTypeID, whereas DeleteFinger sets Finger from a
                // BiometricFingers value.
                BiometricDTO dto = new BiometricDTO()
                {
                    ClientID = clientID,
                    ClientTypeID = clientTypeID,
                    FingerTypeID = fingerTypeID,
                    SerializedFeatureSet = serializedFeatureSet,
                    SerializedTemplate = serializedTemplate
                };

                using (HttpResponseMessage r = await client.PostAsync(RestUri, new StringContent(JsonConvert.SerializeObject(dto), Encoding.UTF8, "application/json")))
                {
                    // The body is deserialized inside the using block, so the whole result exists
                    // before the response is disposed.
                    return JsonConvert.DeserializeObject<FingerprintError>(r.Content.ReadAsStringAsync().Result);
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }

        /// <summary>
        /// Identify a user based off of fingerprint
        /// </summary>
        public static async Task<Int32> Identify(string server, byte[] serializedFeatureSet, Int32 clientTypeID)
        {
            try
            {
                var RestUri = "api/" + ServiceName + "/Identify";

                HttpClient client = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

                // Only the client type and feature set are set; ClientID keeps its default, since
                // the caller supplies no client here.
                BiometricDTO dto = new BiometricDTO()
                {
                    ClientTypeID = clientTypeID,
                    SerializedFeatureSet = serializedFeatureSet
                };

                using (HttpResponseMessage r = await client.PostAsync(RestUri, new StringContent(JsonConvert.SerializeObject(dto), Encoding.UTF8, "application/json")))
                {
                    // The body must be a bare integer string: a body of 57 yields 57, while a
                    // quoted or JSON-object body throws FormatException and is rethrown as a
                    // TortaraException.
                    return Convert.ToInt32(r.Content.ReadAsStringAsync().Result);
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }

        /// <summary>
        /// Verify finger print matches the user that was SignedIn
        /// </summary>
        public static async Task<BiometricDTO> Verify(string server, Int32 client_id, Int32 client_type_id, byte[] serializedFeatureSet)
        {
            try
            {
                var RestUri = "api/" + ServiceName + "/Verify";

                HttpClient client = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

                // The client ID and type name whom the feature set is checked against; the
                // template and finger fields keep their defaults.
                BiometricDTO dto = new BiometricDTO()
                {
                    ClientID = client_id,
                    ClientTypeID = client_type_id,
                    SerializedFeatureSet = serializedFeatureSet
                };

                using (HttpResponseMessage r = await client.PostAsync(RestUri, new StringContent(JsonConvert.SerializeObject(dto), Encoding.UTF8, "application/json")))
                {
                    // The answer is parsed into a new BiometricDTO; the dto sent above is not
                    // updated.
                    return JsonConvert.DeserializeObject<BiometricDTO>(r.Content.ReadAsStringAsync().Result);
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }

        public static async Task<Int32> InsertBiometricVerifyOverrideAudit(string server, Int32 biometric_audit_log_record_id, Int32 overriding_user_id)
        {
            try
            {
                // Both IDs travel in the query string of a GET with no body: IDs 12 and 7 give
                // ...?biometric_audit_log_record_id=12&overriding_user_id=7.
                var RestUri = $"api/{ServiceName}/InsertBiometricVerifyOverrideAudit?biometric_audit_log_record_id={biometric_audit_log_record_id}&overriding_user_id={overriding_user_id}";

                using (HttpResponseMessage r = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(RestUri))
                {
                    // The body is read and dropped, and 0 is returned for any response that
                    // arrives.
                    var result = r.Content.ReadAsStringAsync().Result;
                    return 0;
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }
    }
}
