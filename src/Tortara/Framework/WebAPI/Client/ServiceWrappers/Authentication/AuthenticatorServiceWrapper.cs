/*
 * Client calls to the server's Token API for sign-in, password reuse and reset, preference flags,
 * server metadata and user lookups. Each public method builds a path under api/Token, sends a
 * single GET or POST, and turns the JSON response body into its return value, sometimes checking
 * the status code first and sometimes not. HttpClient instances come from three places: a new
 * client over ClientCompressionHandler given a BaseAddress from the server argument,
 * HttpClientFactory.Create used with an absolute URI, and
 * HttpClientHelper.GetPreLoginHttpClientJson. State read across methods is the two names below,
 * which label paths and errors, and MasterAuthTokenSingleton.Instance.BaseURL, which several
 * methods read instead of, or before, the server argument.
 */
using Newtonsoft.Json;
using Tortara.Framework.ExceptionManagement;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Authentication.Shared.LogIn;
using Tortara.Framework.WebAPI.Shared.PasswordMgmt.DTOs;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Authentication.Shared.ResetPassword;
using Tortara.Framework.WebAPI.Server.Common.UtilClasses.Handlers;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Authentication
{
    /// <summary>
    /// Static wrappers over the server's Token controller. Most calls wrap any failure in a
    /// TortaraException with this class and method name, and most build the request URL from the
    /// server argument.
    /// </summary>
    public static class AuthenticatorServiceWrapper
    {
        /// <summary>
        /// Passed as the class name to every TortaraException raised in this class. It is a public
        /// static field without readonly, so an assignment from elsewhere changes the name carried
        /// by all later wrapped errors.
        /// </summary>
        public static string CLASS_NAME = "AuthenticatorServiceWrapper";
        /// <summary>
        /// Controller segment in every request path, so each URL has the form api/Token/ followed
        /// by the action name and, for some calls, a query string.
        /// </summary>
        private const String ServiceName = "Token";
        /// <summary>
        /// Returns the negotiated string from the server, or an empty string when the server
        /// answers with a non-success status.
        /// </summary>
        public static async Task<String> Negotiate(string server)
        {
            // Every failure inside is rethrown as a TortaraException with an empty message and the
            // original as inner exception. That includes a null server, a string the Uri
            // constructor rejects, a network error or a body that is not a JSON string.
            try
            {
                // Relative path, resolved against the BaseAddress set two lines below.
                string uri = "api/" + ServiceName + "/Negotiate";
                // A new client and handler chain is built for this call alone. HttpClientHandler
                // does the sending, and ClientCompressionHandler sits in front of it for every
                // request this client makes.
                HttpClient httpclient = new HttpClient(new ClientCompressionHandler(new HttpClientHandler()));
                // TrimEnd removes any run of trailing slashes and one slash is put back, so a
                // server value ending in "/", "//" or nothing all give a base ending in exactly
                // one slash. The slash matters because, under standard URI resolution, a base path
                // whose last segment has no trailing slash loses that segment. A base of host/app
                // without it would send the request to host/api/Token/Negotiate instead of
                // host/app/api/Token/Negotiate.
                httpclient.BaseAddress = new Uri(server.TrimEnd('/') + "/");
                httpclient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                // The response is disposed when the block ends, after its body has been read.
                using (HttpResponseMessage response = await httpclient.GetAsync(uri).ConfigureAwait(false))
                {
                    // IsSuccessStatusCode is true only for status codes 200 through 299; every
                    // other code takes the else branch.
                    if (response.IsSuccessStatusCode)
                    {
                        // The body must be a JSON string literal. A quoted "abc" yields abc, and a
                        // JSON null yields null, so a success can still return null while a
                        // failure returns an empty string.
                        return JsonConvert.DeserializeObject<String>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
                    }
                    else
                    {
                        return "";
                    }
                }
            }
            catch (Exception ex)
            {
                // The message is empty. The failing call is identified only by the class name, the
                // method text from reflection and the inner exception.
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// A non-success status yields 0, so callers cannot tell "zero days" apart from "request
        /// failed".
        /// </summary>
        public static async Task<int> GetDaysForValidationExpiry(string server)
        {
            try
            {
                // Unlike the BaseAddress style, the full URI is built here. Trim('/') strips
                // slashes at both ends and the path is appended with its own leading slash, so a
                // server value with or without trailing slashes gives a single slash before api.
                string uri = server.Trim('/') + "/api/" + ServiceName + "/GetDaysForValidationExpiry";
                // The client is created for this call and disposed by the using block. No
                // BaseAddress is set, so the absolute uri above is required.
                using (HttpClient httpClient = System.Net.Http.HttpClientFactory.Create())
                {
                    // Adds the same Accept value as the typed header used elsewhere, here as a raw
                    // header string.
                    httpClient.DefaultRequestHeaders.Add("Accept", "application/json");
                    using (HttpResponseMessage httpresponse = await httpClient.GetAsync(uri).ConfigureAwait(false))
                    {
                        if (httpresponse.IsSuccessStatusCode)
                        {
                            // The body must be a bare JSON integer: "30" yields 30. A non-numeric
                            // body, or JSON null, which cannot become an int, throws and is
                            // wrapped below.
                            return JsonConvert.DeserializeObject<int>(await httpresponse.Content.ReadAsStringAsync().ConfigureAwait(false));
                        }
                        else
                        {
                            return 0;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// Challenge-response sign-in. Domain is always sent empty. The server's error body is
        /// rethrown as a NetWebAPIException and then wrapped.
        /// </summary>
        public static async Task<RemotePrincipal> LogInWithActiveDirectoryCheck(string loginName, string challenge, string response, string machineName, string server, bool writeSuccessAudit)
        {
            try
            {
                // The model property is spelled Challange and takes the challenge argument. Name,
                // machine name, response and audit flag are sent as passed.
                var model = new LogInModel
                {
                    Domain = "",
                    Challange = challenge,
                    LogInName = loginName,
                    MachineName = machineName,
                    Response = response,
                    WriteSuccessAudit = writeSuccessAudit
                };
                // Same trimmed absolute form as GetDaysForValidationExpiry, so trailing slashes on
                // server make no difference to the final URI.
                string uri = server.Trim('/') + "/api/" + ServiceName + "/LogInWithActiveDirectoryCheck";
                using (HttpClient httpClient = System.Net.Http.HttpClientFactory.Create())
                {
                    httpClient.DefaultRequestHeaders.Add("Accept", "application/json");
                    // The whole LogInModel goes out as one UTF-8 JSON body, with property names
                    // from Json.NET's default serialization of the model.
                    using (HttpResponseMessage httpresponse = await httpClient.PostAsync(uri, new StringContent(JsonConvert.SerializeObject(model), Encoding.UTF8, "application/json")).ConfigureAwait(false))
                    {
                        if (httpresponse.IsSuccessStatusCode)
                        {
                            // On success the body is read as a SerializableRemotePrincipal and
                            // converted with RemotePrincipal.FromSerializableRemotePrincipal. A
                            // JSON null body reaches that method as null.
                            return RemotePrincipal.FromSerializableRemotePrincipal(JsonConvert.DeserializeObject<SerializableRemotePrincipal>(await httpresponse.Content.ReadAsStringAsync().ConfigureAwait(false)));
                        }
                        else
                        {
                            // The error body is expected to be a serialized NetWebAPIException. If
                            // it is not, deserialization fails, and that exception is not caught
                            // by the NetWebAPIException handler below.
                            throw JsonConvert.DeserializeObject<NetWebAPIException>(await httpresponse.Content.ReadAsStringAsync().ConfigureAwait(false));
                        }
                    }
                }
            }
            catch (NetWebAPIException ex) //Special handling of server exceptions: These contain exception data formated like client excepion data... The content of the exception is simply wrapped in a TortaraException along with the server exception message to distinguish the source of the exception.
            {
                // Unlike most methods here, this one catches only NetWebAPIException. A null or
                // malformed server value, a connection failure or a bad success body therefore
                // reaches the caller as its own exception type rather than as a TortaraException.
                throw new TortaraException(ex.ExceptionMessage, CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// Fingerprint sign-in. Only the feature set, machine name and challenge identify the user,
        /// and name and response are sent empty. The server argument is not used; the request goes
        /// to MasterAuthTokenSingleton.Instance.BaseURL.
        /// </summary>
        public static async Task<RemotePrincipal> LogInWithFingerprint(string server, byte[] serializedFeatureSet, string machineName, string challenge, bool writeSuccessAudit)
        {
            try
            {
                // Compared with LogInWithActiveDirectoryCheck, this model also sets
                // SerializedFeatureSet. Json.NET writes it as a base64 string because it is a byte
                // array.
                var model = new LogInModel
                {
                    Domain = "",
                    Challange = challenge,
                    LogInName = "",
                    MachineName = machineName,
                    Response = "",
                    SerializedFeatureSet = serializedFeatureSet,
                    WriteSuccessAudit = writeSuccessAudit
                };

                // This relative path depends on the pre-login client having a BaseAddress set from
                // the base URL.
                string uri = "api/" + ServiceName + "/LogInWithFingerprint";

                // The relative uri resolves against the helper client's BaseAddress, and the
                // response is disposed when the block ends.
                using (HttpResponseMessage httpresponse = await HttpClientHelper.GetPreLoginHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(uri, new StringContent(JsonConvert.SerializeObject(model), Encoding.UTF8, "application/json")).ConfigureAwait(false))
                {
                    if (httpresponse.IsSuccessStatusCode)
                    {
                        return RemotePrincipal.FromSerializableRemotePrincipal(JsonConvert.DeserializeObject<SerializableRemotePrincipal>(await httpresponse.Content.ReadAsStringAsync().ConfigureAwait(false)));
                    }
                    else
                    {
                        // A non-success status throws the server's NetWebAPIException, but here
                        // the general catch below wraps it with an empty message. The server's
                        // ExceptionMessage is then found only on the inner exception, whereas
                        // LogInWithActiveDirectoryCheck copies it into the wrapper's message.
                        throw JsonConvert.DeserializeObject<NetWebAPIException>(await httpresponse.Content.ReadAsStringAsync().ConfigureAwait(false));
                    }
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), ex);
            }

        }

        /// <summary>
        /// The response body is parsed as a bool whatever the status code. A non-boolean error body
        /// therefore surfaces as a wrapped deserialization exception, not as false.
        /// </summary>
        public static async Task<bool> CheckForPWReuse(string server, Password currentPassword, string newRequestedPassword, int DaysForReuse)
        {
            try
            {
                // A fresh client over the same handler chain as Negotiate, created for this call.
                HttpClient client = new HttpClient(new ClientCompressionHandler(new HttpClientHandler()));
                // No trailing slash is trimmed here, so a server value ending in "/" gives a
                // BaseAddress ending in "//".
                client.BaseAddress = new Uri(server + "/");
                // The empty initial value is replaced by the formatted path before any use.
                String uri = "";
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                // DaysForReuse is sent both in the query string and in the body DTO.
                uri = string.Format("api/{0}/CheckForPWReuse?DaysForReuse={1}",
                    ServiceName,
                    DaysForReuse);


                // With DaysForReuse 90 the request path is
                // api/Token/CheckForPWReuse?DaysForReuse=90, and this DTO also carries 90.
                // CurrentPassword travels as a serialized Password object, while the new password
                // is a plain string.
                UpdatePasswordDTO dto = new UpdatePasswordDTO
                {
                    CurrentPassword = currentPassword,
                    NewPassword = newRequestedPassword,
                    DaysForReuse = DaysForReuse
                };


                // This await, and the later ones that omit ConfigureAwait(false), resume on the
                // caller's synchronization context when one exists, unlike the calls above that
                // use it.
                using (HttpResponseMessage httpresponse = await client.PostAsync(uri, new StringContent(JsonConvert.SerializeObject(dto), Encoding.UTF8, "application/json")))
                {
                    // ReadAsStringAsync().Result blocks the current thread until the body is read.
                    // The returned bool is whatever JSON true or false the server sent.
                    return JsonConvert.DeserializeObject<bool>(httpresponse.Content.ReadAsStringAsync().Result);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// True only when the call succeeds and the body is JSON true. Any non-success status reads
        /// as false.
        /// </summary>
        public static async Task<bool> GetForgotPasswordPreference(string server)
        {
            try
            {
                string uri = "api/" + ServiceName + "/GetForgotPasswordPreference";
                HttpClient httpclient = new HttpClient(new ClientCompressionHandler(new HttpClientHandler()));
                httpclient.BaseAddress = new Uri(server + "/");

                httpclient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                using (HttpResponseMessage response = await httpclient.GetAsync(uri).ConfigureAwait(false))
                {
                    // The && short-circuits, so the body is parsed only after a success status and
                    // an error body never reaches the JSON parser here. A success body that is not
                    // a JSON boolean throws and is wrapped below.
                    if (response.IsSuccessStatusCode && JsonConvert.DeserializeObject<bool>(await response.Content.ReadAsStringAsync().ConfigureAwait(false)))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// Same rule as the other preference reads: a failed request is treated as false.
        /// </summary>
        public static async Task<bool> DisableCalloutChecksPreference(string server)
        {
            try
            {
                string uri = "api/" + ServiceName + "/DisableCalloutChecksPreference";
                HttpClient httpclient = new HttpClient(new ClientCompressionHandler(new HttpClientHandler()));
                httpclient.BaseAddress = new Uri(server + "/");

                httpclient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                using (HttpResponseMessage response = await httpclient.GetAsync(uri).ConfigureAwait(false))
                {
                    // Same short-circuit as GetForgotPasswordPreference. A 2xx body of true gives
                    // true, a 2xx body of false or any non-2xx status gives false, and a 2xx body
                    // that is not a boolean throws.
                    if (response.IsSuccessStatusCode && JsonConvert.DeserializeObject<bool>(await response.Content.ReadAsStringAsync().ConfigureAwait(false)))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// A failed request is treated as false, the same as the SMS option being off.
        /// </summary>
        public static async Task<bool> GetUseSMSForForgotPasswordPreference(string server)
        {
            try
            {
                string uri = "api/" + ServiceName + "/GetUseSMSForForgotPasswordPreference";
                HttpClient httpclient = new HttpClient(new ClientCompressionHandler(new HttpClientHandler()));
                httpclient.BaseAddress = new Uri(server + "/");
                httpclient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                using (HttpResponseMessage response = await httpclient.GetAsync(uri).ConfigureAwait(false))
                {
                    // Status is tested first and the JSON boolean body second, so only a 2xx
                    // response whose body is true returns true.
                    if (response.IsSuccessStatusCode && JsonConvert.DeserializeObject<bool>(await response.Content.ReadAsStringAsync().ConfigureAwait(false)))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// Returns null on a non-success status. userDisplayID is appended to the query string
        /// without escaping.
        /// </summary>
        public static async Task<SimpleUserInfo> GetUserInfoFromDisplayID(string server, string userDisplayID)
        {
            try
            {
                // The value goes to the query parameter named userName.
                String uri = "api/" + ServiceName + "/GetUserInfoFromDisplayID?userName=" + userDisplayID;
                HttpClient httpclient = new HttpClient(new ClientCompressionHandler(new HttpClientHandler()));
                httpclient.BaseAddress = new Uri(server + "/");
                httpclient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                using (HttpResponseMessage response = await httpclient.GetAsync(uri).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        // A JSON null body on success also yields null, so null covers both a
                        // failed request and a server reply of null.
                        return JsonConvert.DeserializeObject<SimpleUserInfo>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// Returns 1 on success and 0 otherwise. The response body is read but never interpreted.
        /// </summary>
        public static async Task<int> GenerateTemporaryTokenForUser(string server, int userID, ResetTokenType tokenType)
        {
            try
            {
                // Convert.ToInt32 sends the enum's numeric value, not its name. For example,
                // userID 42 with a tokenType whose underlying value is 1 gives
                // api/Token/GenerateTemporaryTokenForUser?userID=42&tokenType=1.
                String uri = string.Format("api/{0}/GenerateTemporaryTokenForUser?userID={1}&tokenType={2}",
                                            ServiceName,
                                            userID,
                                            Convert.ToInt32(tokenType));
                HttpClient httpclient = new HttpClient(new ClientCompressionHandler(new HttpClientHandler()));
                httpclient.BaseAddress = new Uri(server + "/");
                httpclient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                using (HttpResponseMessage response = await httpclient.GetAsync(uri).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                        return 1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// Returns null on a non-success status.
        /// </summary>
        public static async Task<PasswordResetTokenEntry> GetLatestResetTokenForUser(string server, int userID)
        {
            try
            {
                // For example, userID 7 gives api/Token/GetLatestResetTokenForUser?userID=7.
                String uri = string.Format("api/{0}/GetLatestResetTokenForUser?userID={1}",
                                            ServiceName,
                                            userID);
                HttpClient httpclient = new HttpClient(new ClientCompressionHandler(new HttpClientHandler()));
                httpclient.BaseAddress = new Uri(server + "/");
                httpclient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                using (HttpResponseMessage response = await httpclient.GetAsync(uri).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        // As in GetUserInfoFromDisplayID, a JSON null body on success also returns
                        // null.
                        return JsonConvert.DeserializeObject<PasswordResetTokenEntry>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// Any non-success status maps to enuFail (general system fail). The inner handler already wraps the
        /// exception, so a failure reaches the caller as a TortaraException nested inside another.
        /// </summary>
        public static async Task<PasswordResetResultStatusCodes> ResetPasswordUsingSecureToken(string server, ResetPasswordDTO dto)
        {
            try
            {
                try
                {
                    string uri = "api/" + ServiceName + "/ResetPasswordUsingSecureToken";
                    // model is the same reference as dto, so the caller's object is serialized
                    // exactly as passed. Any null properties are included, since Json.NET writes
                    // nulls by default.
                    var model = dto;

                    HttpClient httpclient = new HttpClient(new ClientCompressionHandler(new HttpClientHandler()));
                    httpclient.BaseAddress = new Uri(server + "/");
                    httpclient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    // The POST body is the caller's DTO as UTF-8 JSON, and the response is
                    // disposed after the status branch returns.
                    using (HttpResponseMessage httpResponse = await httpclient.PostAsync(uri, new StringContent(JsonConvert.SerializeObject(model), Encoding.UTF8, "application/json")).ConfigureAwait(false))
                    {
                        if (httpResponse.IsSuccessStatusCode)
                        {
                            // Json.NET reads the enum from either its number or its name string in
                            // the body.
                            return JsonConvert.DeserializeObject<PasswordResetResultStatusCodes>(await httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false));
                        }
                        else
                        {
                            return PasswordResetResultStatusCodes.enuFail;
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), ex);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// The body is deserialized regardless of status, so an error body raises a wrapped
        /// exception.
        /// </summary>
        public static async Task<List<PasswordPreference>> GetPasswordPreferences(string server)
        {
            try
            {
                string uri = "api/" + ServiceName + "/GetPasswordPreferences";
                HttpClient client = new HttpClient(new ClientCompressionHandler(new HttpClientHandler()));
                client.BaseAddress = new Uri(server + "/");
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                using (HttpResponseMessage httpresponse = await client.GetAsync(uri))
                {
                    // A JSON array becomes the list and an empty array gives an empty list. A body
                    // of null gives a null list rather than an empty one.
                    return JsonConvert.DeserializeObject<List<PasswordPreference>>(httpresponse.Content.ReadAsStringAsync().Result);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// This method has no try/catch, so network and parse errors reach the caller unwrapped.
        /// </summary>
        public static async Task<Boolean> IsDomainLoginEnabled(string server)
        {
            string uri = "api/" + ServiceName + "/IsDomainLoginEnabled";
            HttpClient client = new HttpClient(new ClientCompressionHandler(new HttpClientHandler()));
            client.BaseAddress = new Uri(server + "/");
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

            using (HttpResponseMessage httpresponse = await client.GetAsync(uri))
            {
                // With no catch, a non-boolean body such as an HTML error page surfaces as
                // Json.NET's reader exception, and a bad server value as the Uri constructor's
                // exception.
                return JsonConvert.DeserializeObject<Boolean>(httpresponse.Content.ReadAsStringAsync().Result);
            }
        }

        /// <summary>
        /// The result is a single key/value pair deserialized from the body.
        /// </summary>
        public static async Task<KeyValuePair<string, string>> GetCurrenctServerVersionInfo(string server)
        {
            try
            {
                string uri = "api/" + ServiceName + "/GetCurrenctServerVersionInfo";
                // The helper is given server here, unlike the later methods that give it
                // MasterAuthTokenSingleton.Instance.BaseURL.
                HttpClient client = HttpClientHelper.GetPreLoginHttpClientJson(server);
                // The slash is added after the helper has already received server, so it affects
                // only the BaseAddress set on the next line.
                if (!server.EndsWith("/"))
                    server += "/";

                // HttpClient rejects a BaseAddress change with InvalidOperationException once the
                // client has sent a request, and the catch below would wrap that error.
                client.BaseAddress = new Uri(server);
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                using (HttpResponseMessage httpresponse = await client.GetAsync(uri))
                {
                    // Json.NET reads a KeyValuePair from an object with Key and Value properties,
                    // so a body like {"Key":"k","Value":"v"} yields key k and value v. The status
                    // is not checked first.
                    return JsonConvert.DeserializeObject<KeyValuePair<string, string>>(httpresponse.Content.ReadAsStringAsync().Result);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// Returns the body as a JSON string without checking the status. A JSON null body returns
        /// null, and a body that is not a JSON string throws and is wrapped below.
        /// </summary>
        public static async Task<string> GetHelpServerURL(string server)
        {
            try
            {
                string uri = "api/" + ServiceName + "/GetHelpServerURL";
                // The helper is built from the singleton base URL, but its BaseAddress is then
                // replaced with server. This assumes the helper still allows BaseAddress to be
                // set.
                HttpClient client = HttpClientHelper.GetPreLoginHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                client.BaseAddress = new Uri(server + "/");
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                using (HttpResponseMessage httpresponse = await client.GetAsync(uri))
                {
                    return JsonConvert.DeserializeObject<String>(httpresponse.Content.ReadAsStringAsync().Result);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// Reads the mode as a JSON string and does not check the status, so a non-string error
        /// body throws and is wrapped below.
        /// </summary>
        public static async Task<String> GetAuthMode(string server)
        {
            try
            {
                String uri = "api/" + ServiceName + "/GetAuthmode";
                // The endpoint path is spelled "GetAuthmode" and is sent exactly as written.
                HttpClient client = HttpClientHelper.GetPreLoginHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                client.BaseAddress = new Uri(server + "/");
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                using (HttpResponseMessage httpresponse = await client.GetAsync(uri))
                {
                    return JsonConvert.DeserializeObject<String>(httpresponse.Content.ReadAsStringAsync().Result);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// Returns the server's integer for identityServerGuid without checking the status. A JSON
        /// null body cannot become an Int32, so it throws and is wrapped below.
        /// </summary>
        public static async Task<Int32> GetLocalUserIDFromIdentityGUID(string server, string identityServerGuid)
        {
            try
            {
                // The query parameter name is spelled "idenityGuid" and is sent exactly as
                // written. The GUID is appended without escaping.
                string uri = "api/" + ServiceName + "/GetLocalUserIDFromIdentityGUID?idenityGuid=" + identityServerGuid;
                HttpClient client = HttpClientHelper.GetPreLoginHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                client.BaseAddress = new Uri(server + "/");
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                using (HttpResponseMessage httpresponse = await client.GetAsync(uri))
                {
                    return Convert.ToInt32(JsonConvert.DeserializeObject<Int32>(httpresponse.Content.ReadAsStringAsync().Result));
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), ex);
            }
        }
        /// <summary>
        /// Same pattern as GetLocalUserIDFromIdentityGUID, with the query parameter named
        /// profileGuid.
        /// </summary>
        public static async Task<Int32> GetLocalUserIDFromProfileGUID(string server, string profileGuid)
        {
            try
            {
                // profileGuid is appended as it is, with no escaping.
                string uri = "api/" + ServiceName + "/GetLocalUserIDFromProfileGUID?profileGuid=" + profileGuid;
                HttpClient client = HttpClientHelper.GetPreLoginHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                client.BaseAddress = new Uri(server + "/");
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                using (HttpResponseMessage httpresponse = await client.GetAsync(uri))
                {
                    return JsonConvert.DeserializeObject<Int32>(httpresponse.Content.ReadAsStringAsync().Result);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), ex);
            }
        }


        /// <summary>
        /// This call has no server parameter; it always targets
        /// MasterAuthTokenSingleton.Instance.BaseURL.
        /// </summary>
        public static async Task<List<Role>> GetRolesForUser(long userID)
        {
            try
            {
                // For example, userID 5 gives api/Token/GetRolesForUser?userID=5.
                String uri = String.Format("api/{0}/GetRolesForUser?userID={1}", ServiceName, userID);
                // The relative path resolves against the helper client's BaseAddress. No Accept
                // header is added here, unlike the methods above that set one.
                using (HttpResponseMessage httpresponse = await HttpClientHelper.GetPreLoginHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(uri))
                {
                    // A JSON array becomes the role list and a null body gives null. The status is
                    // not checked, so a non-array error body throws and is wrapped below.
                    return JsonConvert.DeserializeObject<List<Role>>(httpresponse.Content.ReadAsStringAsync().Result);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), ex);
            }
        }
    }
}
