/*
 * Builds signed single sign-on data for an external assessment service, makes HTTP calls to that
 * service, and passes stored id mappings and saved JSON through ASAMServiceWrapper. Each call that
 * touches the service joins identity fields with ampersands, adds a UTC timestamp, and signs that
 * text with the user's ApiKey appended. The two SSO overloads return the signed fields as
 * name/value pairs. The HTTP methods instead append the Token and send the whole string in an
 * SSOAuth header. Replies are either parsed and returned, or handed back to the wrapper with local
 * and service ids to be recorded. Every method blocks on wrapper tasks with .Result and turns
 * failures into a TortaraException tagged with CLASS_NAME and its own method name.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using Solsalio.Integration.ASAM_Continuum.Models;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.ASAM;
using Newtonsoft.Json;
using Microsoft.Data.SqlClient;
using System.Threading.Tasks;
using System.Net.Http.Formatting;

namespace Solsalio.Integration.ASAM_Continuum
{
    /// <summary>
    /// Has no instance state. Each HTTP method creates its own HttpClient and auth string, so a
    /// header value from one call never reaches another.
    /// </summary>
    public static class ASAMHelper
    {
        /// <summary>
        /// Pushed onto a TortaraException call stack together with the method name, so it must
        /// match the class name for traces to read correctly.
        /// </summary>
        private static String CLASS_NAME = "ASAMHelper";

        public static List<KeyValuePair<string, string>> ASAMSSOContentGenerator(UserModel user, Guid asamPatientGuid)
        {
            // Both overloads push this same name, so a trace does not show which of the two
            // failed.
            String METHOD_NAME = "ASAMSSOContentGenerator";

            try
            {
                // Captured once, so the signed string and the returned Timestamp field hold
                // identical text. Format "r" is the RFC 1123 pattern: day name, day, month
                // abbreviation, year, 24-hour time and a literal GMT. That pattern does not
                // convert the time itself, so the value is moved to UTC first.
                string timestamp = DateTime.Now.ToUniversalTime().ToString("r");
                // The signature covers this exact text, so changing a field's order, name or
                // spelling changes the Token. Values are joined raw, with no URL encoding. The
                // Guid is interpolated in its default hyphenated 36-character form, the same text
                // asamPatientGuid.ToString() gives below.
                string authParameters = "EhrId=" + user.EhrId + "&OrganizationId=" + user.OrganizationId + "&UserId=" + user.UserId + "&UserName=" + user.Username + "&UserEmail=" + user.Email + "&" +
                                        $"PatientId={asamPatientGuid}&" + "Timestamp=" + timestamp;
                // ApiKey is added only to the string being signed and is never placed in the
                // returned fields. The receiver is expected to rebuild the string with its own
                // copy of the key. Blocking on .Result means a TortaraException thrown by the
                // signer arrives wrapped in an AggregateException and is caught by the general
                // handler, not the TortaraException one.
                var Token = Task.Run(() => ASAMServiceWrapper.SignWithCertificate(authParameters + "&ApiKey=" + user.ApiKey)).Result;

                // The pairs follow the order of the signed string and end with Token.
                return new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>("EhrId", user.EhrId),
                    new KeyValuePair<string, string>("OrganizationId", user.OrganizationId),
                    new KeyValuePair<string, string>("UserId", user.UserId),
                    new KeyValuePair<string, string>("UserName", user.Username),
                    new KeyValuePair<string, string>("UserEmail", user.Email),
                    new KeyValuePair<string, string>("PatientId", asamPatientGuid.ToString()),
                    new KeyValuePair<string, string>("Timestamp", timestamp),
                    new KeyValuePair<string, string>("Token", Token)
                };

            }
            catch (TortaraException ne)
            {
                // Adds this frame to an existing TortaraException and rethrows it, so the error
                // is not wrapped twice.
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException sqle)
            {
                // SqlException and every other exception are wrapped the same way: an empty
                // message, with this class and method as the first frame.
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqle);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// Same handoff as the two-argument overload, but the assessment's type name and GUID are
        /// also signed and returned with the patient.
        /// </summary>
        public static List<KeyValuePair<string, string>> ASAMSSOContentGenerator(UserModel user, Guid asamPatientGuid, string assessmentName, Guid assessmentGuid)
        {
            String METHOD_NAME = "ASAMSSOContentGenerator";

            try
            {
                string timestamp = DateTime.Now.ToUniversalTime().ToString("r");
                string authParameters = "EhrId=" + user.EhrId + "&OrganizationId=" + user.OrganizationId + "&UserId=" + user.UserId + "&UserName=" + user.Username + "&UserEmail=" + user.Email + "&" +
                                        $"PatientId={asamPatientGuid}&" + "Timestamp=" + timestamp;
                // The assessment fields go after Timestamp and before ApiKey. For example,
                // assessmentName "A" gives the signed tail
                // "...&Timestamp=<t>&AssessmentType=A&AssessmentId=<guid>&ApiKey=<key>".
                authParameters += "&AssessmentType=" + assessmentName + "&" + $"AssessmentId={assessmentGuid}";
                var Token = Task.Run(() => ASAMServiceWrapper.SignWithCertificate(authParameters + "&ApiKey=" + user.ApiKey)).Result;

                // AssessmentType and AssessmentId sit between Timestamp and Token, in the same
                // place they hold in the signed string.
                return new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>("EhrId", user.EhrId),
                    new KeyValuePair<string, string>("OrganizationId", user.OrganizationId),
                    new KeyValuePair<string, string>("UserId", user.UserId),
                    new KeyValuePair<string, string>("UserName", user.Username),
                    new KeyValuePair<string, string>("UserEmail", user.Email),
                    new KeyValuePair<string, string>("PatientId", asamPatientGuid.ToString()),
                    new KeyValuePair<string, string>("Timestamp", timestamp),
                    new KeyValuePair<string, string>("AssessmentType", assessmentName),
                    new KeyValuePair<string, string>("AssessmentId", assessmentGuid.ToString()),
                    new KeyValuePair<string, string>("Token", Token)
                };

            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException sqle)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqle);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// Posts a new patient record as JSON. On a 200 reply it records the service's patient key
        /// against the local PatientID and returns the Guid that the mapping call gives back.
        /// </summary>
        public static async Task<Guid> ASAMCreatePatient(UserModel user, PatientDto patient, string baseUrl)
        {
            string methodName = "ASAMCreatePatient";
            try
            {
                // No separator is added: a baseUrl of "base/" yields "base/Api/Patient/", and a
                // baseUrl without the trailing slash runs straight into "Api".
                var endpoint = baseUrl + "Api/Patient/";

                // No PatientId field is included here, unlike the calls that address an existing
                // patient. The timestamp is computed inline, so it appears only inside this header
                // string.
                string authParameters = "EhrId=" + user.EhrId + "&OrganizationId=" + user.OrganizationId + "&UserId=" + user.UserId + "&UserName=" + user.Username + "&UserEmail=" + user.Email + "&" +
                                        "Timestamp=" + DateTime.Now.ToUniversalTime().ToString("r");

                // The signed text is authParameters plus "&ApiKey=" and the key. The key is not
                // carried forward, so the header holds everything that was signed except the key,
                // followed by the Token.
                var Token = Task.Run(() => ASAMServiceWrapper.SignWithCertificate(authParameters + "&ApiKey=" + user.ApiKey)).Result;

                // Token is appended after signing, so it is not part of the text it signs.
                authParameters += "&Token=" + Token;

                HttpClient client = HttpClientFactory.Create();
                // The whole ampersand string travels in one custom header. Add checks the value,
                // so a user field containing a line break throws here, and the catch below wraps
                // it.
                client.DefaultRequestHeaders.Add("SSOAuth", authParameters);
                // Only the patient create and update calls ask for JSON explicitly; the other
                // requests send no Accept header.
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                // PostAsJsonAsync serializes patient with the default JSON formatter from
                // System.Net.Http.Formatting.
                var response = Task.Run(() => HttpClientExtensions.PostAsJsonAsync(client, endpoint, patient)).Result;

                // Only exactly 200 counts as success here. Any other code, including other 2xx
                // codes, returns Guid.Empty without reading the body.
                if (response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    // The body is read only after the status check, so error bodies are never
                    // parsed on this path.
                    var asyncResult = await response.Content.ReadAsStringAsync();

                    // The reply is read as an object with a Key string. A body of "null" leaves
                    // result null, and reading result.Key then throws, which ends up wrapped as a
                    // TortaraException.
                    KeyResult result = JsonConvert.DeserializeObject<KeyResult>(asyncResult);

                    Guid patientAsamKey = Guid.Empty;

                    // TryParse only decides whether to map. When Key is not a GUID it leaves
                    // patientAsamKey as Guid.Empty, and the caller gets that value.
                    if (Guid.TryParse(result.Key, out patientAsamKey))
                    {
                        // Key is parsed again and passed with the local PatientID to MapPatient.
                        // The method returns MapPatient's result, not the parsed key.
                        patientAsamKey = Task.Run(() => ASAMServiceWrapper.MapPatient(Guid.Parse(result.Key), patient.PatientID)).Result;
                        return patientAsamKey;
                    }

                    return patientAsamKey;
                }
                else
                {
                    return Guid.Empty;
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException sqle)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqle);
            }
            catch (Exception e)
            {
                // In an async method the wrapped exception faults the returned task, so a caller
                // sees it when awaiting, not at the call itself.
                throw new TortaraException("", CLASS_NAME, methodName, e);
            }
        }

        /// <summary>
        /// Sends the full patient record with PUT to the same path used for creation and returns
        /// the key in the reply. Unlike ASAMCreatePatient, no local mapping is written.
        /// </summary>
        public static async Task<Guid> ASAMUpdatePatient(UserModel user, PatientDto patient, string baseUrl)
        {
            string methodName = "ASAMUpdatePatient";
            try
            {
                var endpoint = baseUrl + "Api/Patient/";

                // patient.Key is signed as the PatientId field, which the create call leaves out.
                string authParameters = "EhrId=" + user.EhrId + "&OrganizationId=" + user.OrganizationId + "&UserId=" + user.UserId + "&UserName=" + user.Username + "&UserEmail=" + user.Email + "&" + $"PatientId={patient.Key}&" +
                                        "Timestamp=" + DateTime.Now.ToUniversalTime().ToString("r");

                var Token = Task.Run(() => ASAMServiceWrapper.SignWithCertificate(authParameters + "&ApiKey=" + user.ApiKey)).Result;

                authParameters += "&Token=" + Token;

                HttpClient client = HttpClientFactory.Create();
                client.DefaultRequestHeaders.Add("SSOAuth", authParameters);
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                // This uses the same endpoint as creation; only the HTTP method differs.
                var response = Task.Run(() => HttpClientExtensions.PutAsJsonAsync(client, endpoint, patient)).Result;

                // Same exactly-200 rule as creation.
                if (response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    var asyncResult = await response.Content.ReadAsStringAsync();

                    KeyResult asamPatientId = JsonConvert.DeserializeObject<KeyResult>(asyncResult);
                    Guid asamPatientIdResult = Guid.Empty;

                    // The bool result is ignored. An unparsable Key yields Guid.Empty, the same
                    // value a failed request returns, so callers cannot tell the two apart.
                    Guid.TryParse(asamPatientId.Key, out asamPatientIdResult);

                    return asamPatientIdResult;
                }
                else
                {
                    return Guid.Empty;
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException sqle)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqle);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, methodName, e);
            }
        }

        /// <summary>
        /// Fetches one patient by local id and returns it with the raw reply kept in Json. When the
        /// looked-up GUID is Guid.Empty, it returns an empty PatientDto without any HTTP call.
        /// </summary>
        public static async Task<PatientDto> ASAMGetPatient(UserModel user, int patientId, string baseUrl)
        {
            string methodName = "ASAMGetPatient";
            try
            {
                // Resolves the local integer id to the service GUID through the wrapper.
                // Guid.Empty is treated as not mapped and skips the request.
                Guid asamPatientId = GetPatientGuid(patientId);
                PatientDto dto = new PatientDto();

                if (asamPatientId != Guid.Empty)
                {
                    // For patient GUID g the endpoint is baseUrl + "Api/Patient/Get/g", with g in
                    // hyphenated form.
                    var endpoint = baseUrl + $"Api/Patient/Get/{asamPatientId}";

                    string authParameters = "EhrId=" + user.EhrId + "&OrganizationId=" + user.OrganizationId + "&UserId=" + user.UserId + "&UserName=" + user.Username + "&UserEmail=" + user.Email + "&" +
                                            $"PatientId={asamPatientId}&" + "Timestamp=" + DateTime.Now.ToUniversalTime().ToString("r");

                    var Token = Task.Run(() => ASAMServiceWrapper.SignWithCertificate(authParameters + "&ApiKey=" + user.ApiKey)).Result;

                    authParameters += "&Token=" + Token;

                    HttpClient client = HttpClientFactory.Create();
                    client.DefaultRequestHeaders.Add("SSOAuth", authParameters);

                    // The status code is not checked: the body of any reply, error or not, is read
                    // and handed to the deserializer.
                    var asyncResult = await Task.Run(() => client.GetAsync(endpoint)).Result.Content.ReadAsStringAsync();

                    // A body that deserializes to null, such as "null" or empty text, is replaced
                    // by a new PatientDto so Json can still be set. A body that is not valid JSON
                    // throws and is wrapped.
                    dto = JsonConvert.DeserializeObject<PatientDto>(asyncResult) ?? new PatientDto();
                    // Json keeps the exact reply text alongside the parsed fields.
                    dto.Json = asyncResult;

                    return dto;
                }
                else
                {
                    return dto;
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException sqle)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqle);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, methodName, e);
            }
        }

        /// <summary>
        /// Looks up the service GUID for a local patient id. ASAMGetPatient and
        /// ASAMCreateAssessment call it before building patient-scoped URLs and signed PatientId
        /// fields.
        /// </summary>
        public static Guid GetPatientGuid(int patientId)
        {
            String METHOD_NAME = "GetPatientGuid";
            try
            {
                // Blocks the calling thread until the wrapper's lookup completes, so a failure
                // inside it arrives as an AggregateException.
                return Task.Run(() => ASAMServiceWrapper.GetPatientGuid(patientId)).Result;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException sqle)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqle);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// The reverse of GetPatientGuid: maps a service patient GUID back to the local integer id
        /// through the wrapper.
        /// </summary>
        public static int GetPatientIdFromGuid(Guid patientId)
        {
            String METHOD_NAME = "GetPatientIdFromGuid";
            try
            {
                return Task.Run(() => ASAMServiceWrapper.GetPatientIdFromGuid(patientId)).Result;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException sqle)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqle);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }
        
        /// <summary>
        /// Lists the assessment types the service offers. A non-success reply yields an empty list,
        /// not null.
        /// </summary>
        public static async Task<List<AssessmentTypeModel>> ASAMGetAssessmentTypes(UserModel user, string baseUrl)
        {
            string methodName = "ASAMGetAssessmentTypes";
            try
            {
                var endpoint = baseUrl + "Api/AssessmentTypes/Get";

                string authParameters = "EhrId=" + user.EhrId + "&OrganizationId=" + user.OrganizationId +
                                        "&UserId=" + user.UserId + "&UserName=" + user.Username + "&UserEmail=" + user.Email + "&" +
                                        "Timestamp=" + DateTime.Now.ToUniversalTime().ToString("r");

                var Token = Task.Run(() => ASAMServiceWrapper.SignWithCertificate(authParameters + "&ApiKey=" + user.ApiKey)).Result;

                authParameters += "&Token=" + Token;

                HttpClient client = HttpClientFactory.Create();
                client.DefaultRequestHeaders.Add("SSOAuth", authParameters);

                // Any 2xx status counts as success here, unlike the patient create and update
                // calls, which require exactly 200.
                var response = Task.Run(() => client.GetAsync(endpoint)).Result;

                if (response.IsSuccessStatusCode)
                {
                    // The formatter is passed in explicitly, so the body is always parsed as JSON
                    // by that formatter.
                    return await response.Content.ReadAsAsync<List<AssessmentTypeModel>>(new[] { new JsonMediaTypeFormatter() });
                }
                else
                {
                    return new List<AssessmentTypeModel>();
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException sqle)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqle);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, methodName, e);
            }
        }

        /// <summary>
        /// Asks the service to start a new assessment of the named kind for a local patient, then
        /// records the reply through the wrapper. Returns the wrapper's Guid, or Guid.Empty on a
        /// non-success reply.
        /// </summary>
        public static async Task<Guid> ASAMCreateAssessment(UserModel user, int patientId, string assessmentName, string baseUrl)
        {
            string methodName = "ASAMCreateAssessment";
            try
            {
                // The same GUID goes both into the URL and into the signed PatientId field.
                Guid asamPatientId = GetPatientGuid(patientId);
                
                // assessmentName becomes a path segment without escaping. For "T" and patient GUID
                // g, the endpoint is baseUrl + "Api/T/Create/g".
                var endpoint = baseUrl + $"Api/{assessmentName}/Create/{asamPatientId}";

                string authParameters = "EhrId=" + user.EhrId + "&OrganizationId=" + user.OrganizationId +
                                        "&UserId=" + user.UserId + "&UserName=" + user.Username + "&UserEmail=" + user.Email + "&" +
                                        $"PatientId={asamPatientId}&" +
                                        "Timestamp=" + DateTime.Now.ToUniversalTime().ToString("r");

                var Token = Task.Run(() => ASAMServiceWrapper.SignWithCertificate(authParameters + "&ApiKey=" + user.ApiKey)).Result;

                authParameters += "&Token=" + Token;

                HttpClient client = HttpClientFactory.Create();
                client.DefaultRequestHeaders.Add("SSOAuth", authParameters);

                // The POST has no body; the service gets everything it needs from the URL and the
                // SSOAuth header.
                var response = Task.Run(() => client.PostAsync(endpoint, null)).Result;

                if (response.IsSuccessStatusCode)
                {
                    var asyncResult = await response.Content.ReadAsStringAsync();

                    // The reply's Key and its Type's WellKnownName and DisplayName are passed on
                    // with the local patient id, so all of them must be present in the JSON.
                    AssessmentReturnModel returnModel = JsonConvert.DeserializeObject<AssessmentReturnModel>(asyncResult);

                    return Task.Run(() => ASAMServiceWrapper.MapAssessment(patientId, returnModel.Key, returnModel.Type.WellKnownName, returnModel.Type.DisplayName)).Result;
                }
                else
                {
                    return Guid.Empty;
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException sqle)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqle);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, methodName, e);
            }
        }
        
        /// <summary>
        /// Pulls the organization's completed assessments for a date range. It returns null, not an
        /// empty list, on a non-success reply, so callers need a null check.
        /// </summary>
        public static async Task<List<CompletedAssessmentModel>> ASAMGetOrgAssessments(UserModel user, string baseUrl, DateTime fromDate, DateTime toDate, bool overridePulled)
        {
            string methodName = "ASAMGetOrgAssessments";
            try
            {
                // The dates are interpolated with their default ToString for the current culture,
                // and the bool as True or False, with no URL encoding. For example, overridePulled
                // false adds "&overridePulled=False".
                var endpoint = baseUrl + $"Api/EhrAssessments/Get?startDate={fromDate}&endDate={toDate}&overridePulled={overridePulled}";

                string authParameters = "EhrId=" + user.EhrId + "&OrganizationId=" + user.OrganizationId +
                                        "&UserId=" + user.UserId + "&UserName=" + user.Username + "&UserEmail=" + user.Email + "&" +
                                        "Timestamp=" + DateTime.Now.ToUniversalTime().ToString("r");

                var Token = Task.Run(() => ASAMServiceWrapper.SignWithCertificate(authParameters + "&ApiKey=" + user.ApiKey)).Result;

                authParameters += "&Token=" + Token;

                HttpClient client = HttpClientFactory.Create();
                client.DefaultRequestHeaders.Add("SSOAuth", authParameters);

                var response = Task.Run(() => client.GetAsync(endpoint)).Result;

                if (response.IsSuccessStatusCode)
                {
                    await response.Content.ReadAsStringAsync();

                    // Parsed with the same explicit JSON formatter as the assessment type list.
                    return await response.Content.ReadAsAsync<List<CompletedAssessmentModel>>(new[] { new JsonMediaTypeFormatter() });
                }
                else
                {
                    return null;
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException sqle)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqle);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, methodName, e);
            }
        }
        
        /// <summary>
        /// Downloads a rendered assessment report as raw bytes, in either the standard or the
        /// narrative variant. Null means a non-success reply.
        /// </summary>
        public static async Task<byte[]> ASAMPullAssessReport(UserModel user, string baseUrl, string assessType, Guid patientId, Guid assessmentId, bool narrativeReport)
        {
            string methodName = "ASAMPullAssessReport";
            try
            {
                string reportType = "Report";

                // For example, assessType "T", assessment GUID g and narrativeReport true give
                // baseUrl + "Api/T/NarrativeReport/g"; false gives baseUrl + "Api/T/Report/g".
                if (narrativeReport)
                {
                    reportType = "NarrativeReport";
                }

                var endpoint = baseUrl + $"Api/{assessType}/{reportType}/{assessmentId}";

                // PatientId is signed with the service patient GUID passed in, while the URL
                // carries only the assessment GUID.
                string authParameters = "EhrId=" + user.EhrId + "&OrganizationId=" + user.OrganizationId + 
                                        "&UserId=" + user.UserId + "&UserName=" + user.Username + "&UserEmail=" + user.Email + "&" +
                                        $"PatientId={patientId}&" +
                                        "Timestamp=" + DateTime.Now.ToUniversalTime().ToString("r");

                var Token = Task.Run(() => ASAMServiceWrapper.SignWithCertificate(authParameters + "&ApiKey=" + user.ApiKey)).Result;

                authParameters += "&Token=" + Token;

                HttpClient client = HttpClientFactory.Create();
                client.DefaultRequestHeaders.Add("SSOAuth", authParameters);

                var response = Task.Run(() => client.GetAsync(endpoint)).Result;

                if (response.IsSuccessStatusCode)
                {
                    // The bytes are returned exactly as received, with no check of the content
                    // type.
                    return await response.Content.ReadAsByteArrayAsync();
                }
                else
                {
                    return null;
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException sqle)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqle);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, methodName, e);
            }
        }
        
        /// <summary>
        /// Fetches one assessment's full data and hands the raw JSON to the wrapper with both
        /// patient ids, the service GUID and the local SQL id. Returns the wrapper's int, or 0 on a
        /// non-success reply.
        /// </summary>
        public static async Task<int> GetAssessmentData(UserModel user, string baseUrl, string assessType, Guid patientAsamId, Guid assessmentId, int patientSqlId)
        {
            string methodName = "GetAssessmentData";
            try
            {
                // The path segment is Get. GetScoreSummaryData and GetScoreDetailData follow the
                // same steps and differ only in this segment and in the wrapper method they call.
                var endpoint = baseUrl + $"Api/{assessType}/Get/{assessmentId}";

                string authParameters = "EhrId=" + user.EhrId + "&OrganizationId=" + user.OrganizationId +
                                        "&UserId=" + user.UserId + "&UserName=" + user.Username + "&UserEmail=" + user.Email + "&" + $"PatientId={patientAsamId}&" +
                                        "Timestamp=" + DateTime.Now.ToUniversalTime().ToString("r");

                var Token = Task.Run(() => ASAMServiceWrapper.SignWithCertificate(authParameters + "&ApiKey=" + user.ApiKey)).Result;

                authParameters += "&Token=" + Token;

                HttpClient client = HttpClientFactory.Create();
                client.DefaultRequestHeaders.Add("SSOAuth", authParameters);

                var response = Task.Run(() => client.GetAsync(endpoint)).Result;

                if (response.IsSuccessStatusCode)
                {
                    // The body is not parsed here; the wrapper receives the exact reply text.
                    var responseContent = await response.Content.ReadAsStringAsync();

                    return Task.Run(() => ASAMServiceWrapper.MapAssessmentData(patientSqlId, patientAsamId, assessmentId, responseContent)).Result;
                    
                }
                else
                {
                    return 0;
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException sqle)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqle);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, methodName, e);
            }
        }

        /// <summary>
        /// Returns the assessment summary parsed directly into a model, without passing it to the
        /// wrapper. Null comes back on a non-success reply or when the body is JSON null.
        /// </summary>
        public static async Task<AssessmentSummaryModel> GetAssessmentSummary(UserModel user, string baseUrl, string assessType, Guid patientAsamId, Guid assessmentId)
        {
            string methodName = "GetAssessmentSummary";
            try
            {
                var endpoint = baseUrl + $"/Api/{assessType}/Summary/{assessmentId}";

                string authParameters = "EhrId=" + user.EhrId + "&OrganizationId=" + user.OrganizationId +
                                        "&UserId=" + user.UserId + "&UserName=" + user.Username + "&UserEmail=" + user.Email + "&" +
                                        $"PatientId={patientAsamId}&" +
                                        "Timestamp=" + DateTime.Now.ToUniversalTime().ToString("r");

                var Token = Task.Run(() => ASAMServiceWrapper.SignWithCertificate(authParameters + "&ApiKey=" + user.ApiKey)).Result;

                authParameters += "&Token=" + Token;

                HttpClient client = HttpClientFactory.Create();
                client.DefaultRequestHeaders.Add("SSOAuth", authParameters);

                var response = Task.Run(() => client.GetAsync(endpoint)).Result;

                if (response.IsSuccessStatusCode)
                {
                    var responseContent = await response.Content.ReadAsStringAsync();

                    return JsonConvert.DeserializeObject<AssessmentSummaryModel>(responseContent);
                }
                else
                {
                    return null;
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException sqle)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqle);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, methodName, e);
            }
        }

        /// <summary>
        /// Only completed.Type and completed.AssessmentName reach the wrapper. A null completed
        /// throws inside the task and is wrapped.
        /// </summary>
        public static int CheckForDocSubtype(CompletedAssessmentModel completed)
        {
            String METHOD_NAME = "CheckForDocSubtype";
            try
            {
                return Task.Run(() => ASAMServiceWrapper.CheckForDocSubtype(completed.Type, completed.AssessmentName)).Result;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException sqle)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqle);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// Passes the assessment key, local document id and narrative flag to the wrapper unchanged
        /// and returns its int.
        /// </summary>
        public static int MapAssessmentToDocument(Guid assessKey, int docId, bool narrative)
        {
            String METHOD_NAME = "MapAssessmentToDocument";
            try
            {
                return Task.Run(() => ASAMServiceWrapper.MapAssessmentToDocument(assessKey, docId, narrative)).Result;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException sqle)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqle);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// Returns the wrapper's list as is; the three tuple parts are not named or interpreted
        /// here.
        /// </summary>
        public static List<Tuple<Guid, int, int>> GetAssessmentDocMappings()
        {
            String METHOD_NAME = "GetAssessmentDocMappings";
            try
            {
                return Task.Run(() => ASAMServiceWrapper.GetAssessmentDocMappings()).Result;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException sqle)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqle);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// Returns the wrapper's answer for one document id unchanged.
        /// </summary>
        public static bool CheckForMappedAssessment(int docId)
        {
            String METHOD_NAME = "CheckForMappedAssessment";
            try
            {
                return Task.Run(() => ASAMServiceWrapper.CheckForMappedAssessment(docId)).Result;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException sqle)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqle);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// The bool result comes straight from the wrapper for the given document id.
        /// </summary>
        public static bool UnmapReportDoc(int docId)
        {
            String METHOD_NAME = "UnmapReportDoc";
            try
            {
                return Task.Run(() => ASAMServiceWrapper.UnmapReportDoc(docId)).Result;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException sqle)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqle);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// Pairs with GetSavedAssessmentJson: this lists assessment GUIDs, and that one returns the
        /// JSON for a single GUID. The score summary and score detail methods follow the same
        /// pairing.
        /// </summary>
        public static List<Guid> GetSavedAssessmentGuids()
        {
            String METHOD_NAME = "GetSavedAssessmentGuids";
            try
            {
                return Task.Run(() => ASAMServiceWrapper.GetSavedAssessmentGuids()).Result;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException sqle)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqle);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// Returns the wrapper's JSON text for one assessment key; no parsing happens here.
        /// </summary>
        public static string GetSavedAssessmentJson(Guid asamAssessKey)
        {
            String METHOD_NAME = "GetSavedAssessmentJson";
            try
            {
                return Task.Run(() => ASAMServiceWrapper.GetSavedAssessmentJson(asamAssessKey)).Result;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException sqle)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqle);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        public static List<Guid> GetSavedScoreSummaryGuids()
        {
            String METHOD_NAME = "GetSavedScoreSummaryGuids";
            try
            {
                return Task.Run(() => ASAMServiceWrapper.GetSavedScoreSummaryGuids()).Result;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException sqle)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqle);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        public static string GetSavedScoreSummaryJson(Guid asamAssessKey)
        {
            String METHOD_NAME = "GetSavedScoreSummaryJson";
            try
            {
                return Task.Run(() => ASAMServiceWrapper.GetSavedScoreSummaryJson(asamAssessKey)).Result;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException sqle)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqle);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// Same flow as GetAssessmentData, but against the ScoreSummary path, with the raw reply
        /// going to MapScoreSummaryData.
        /// </summary>
        public static async Task<int> GetScoreSummaryData(UserModel user, string baseUrl, string assessType, Guid patientAsamId, Guid assessmentId, int patientSqlId)
        {
            string methodName = "GetScoreSummaryData";
            try
            {
                // For assessType "T" and assessment GUID g, the endpoint is baseUrl +
                // "Api/T/ScoreSummary/g".
                var endpoint = baseUrl + $"Api/{assessType}/ScoreSummary/{assessmentId}";

                string authParameters = "EhrId=" + user.EhrId + "&OrganizationId=" + user.OrganizationId +
                                        "&UserId=" + user.UserId + "&UserName=" + user.Username + "&UserEmail=" + user.Email + "&" + $"PatientId={patientAsamId}&" +
                                        "Timestamp=" + DateTime.Now.ToUniversalTime().ToString("r");

                var Token = Task.Run(() => ASAMServiceWrapper.SignWithCertificate(authParameters + "&ApiKey=" + user.ApiKey)).Result;

                authParameters += "&Token=" + Token;

                HttpClient client = HttpClientFactory.Create();
                client.DefaultRequestHeaders.Add("SSOAuth", authParameters);

                var response = Task.Run(() => client.GetAsync(endpoint)).Result;

                if (response.IsSuccessStatusCode)
                {
                    var responseContent = await response.Content.ReadAsStringAsync();

                    // The wrapper receives the local patient id, the service patient GUID, the
                    // assessment GUID and the exact reply text.
                    return Task.Run(() => ASAMServiceWrapper.MapScoreSummaryData(patientSqlId, patientAsamId, assessmentId, responseContent)).Result;

                }
                else
                {
                    return 0;
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException sqle)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqle);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, methodName, e);
            }
        }

        /// <summary>
        /// Returns score detail JSON for one assessment key from the wrapper;
        /// GetSavedScoreDetailGuids lists the keys.
        /// </summary>
        public static string GetSavedScoreDetailJSON(Guid asamAssessKey)
        {
            String METHOD_NAME = "GetSavedScoreDetailJSON";
            try
            {
                return Task.Run(() => ASAMServiceWrapper.GetSavedScoreDetailJSON(asamAssessKey)).Result;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException sqle)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqle);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// Same flow as GetAssessmentData, but against the ScoreDetail path, with the raw reply
        /// going to MapScoreDetailData. Returns 0 on a non-success reply.
        /// </summary>
        public static async Task<int> GetScoreDetailData(UserModel user, string baseUrl, string assessType, Guid patientAsamId, Guid assessmentId, int patientSqlId)
        {
            string methodName = "GetScoreDetailData";
            try
            {
                var endpoint = baseUrl + $"Api/{assessType}/ScoreDetail/{assessmentId}";

                string authParameters = "EhrId=" + user.EhrId + "&OrganizationId=" + user.OrganizationId +
                                        "&UserId=" + user.UserId + "&UserName=" + user.Username + "&UserEmail=" + user.Email + "&" + $"PatientId={patientAsamId}&" +
                                        "Timestamp=" + DateTime.Now.ToUniversalTime().ToString("r");

                var Token = Task.Run(() => ASAMServiceWrapper.SignWithCertificate(authParameters + "&ApiKey=" + user.ApiKey)).Result;

                authParameters += "&Token=" + Token;

                HttpClient client = HttpClientFactory.Create();
                client.DefaultRequestHeaders.Add("SSOAuth", authParameters);

                var response = Task.Run(() => client.GetAsync(endpoint)).Result;

                if (response.IsSuccessStatusCode)
                {
                    var responseContent = await response.Content.ReadAsStringAsync();

                    return Task.Run(() => ASAMServiceWrapper.MapScoreDetailData(patientSqlId, patientAsamId, assessmentId, responseContent)).Result;

                }
                else
                {
                    return 0;
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException sqle)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqle);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, methodName, e);
            }
        }

        /// <summary>
        /// Pairs with GetSavedScoreDetailJSON in the same way the assessment and score summary list
        /// methods pair with their JSON readers.
        /// </summary>
        public static List<Guid> GetSavedScoreDetailGuids()
        {
            String METHOD_NAME = "GetSavedScoreDetailGuids";
            try
            {
                return Task.Run(() => ASAMServiceWrapper.GetSavedScoreDetailGuids()).Result;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException sqle)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqle);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }
        
    }
}
