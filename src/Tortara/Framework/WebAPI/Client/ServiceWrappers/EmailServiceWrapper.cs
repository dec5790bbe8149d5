/*
 * Wraps the Email web API: it marks messages deleted, polls for messages as a DataSet, fetches
 * paged headers or a single message, and posts a message to be saved. Every call goes through
 * HttpClientHelper.GetHttpClientJson, based at MasterAuthTokenSingleton.Instance.BaseURL, using
 * routes relative to that address. Reads deserialize the response body with Json.NET, while writes
 * send either JSON or an empty body. Failures surface as TortaraException tagged with the class
 * name and method signature, and saveMessage keeps a remote stack trace when the inner error
 * already carries one.
 */
namespace Tortara.Framework.WebAPI.Client.ServiceWrappers
{
    using Tortara.Framework.ExceptionManagement;
    using Tortara.Framework.WebAPI.Authentication.Shared;
    using Tortara.Framework.WebAPI.Client.UtilClasses;
    using Tortara.Framework.WebAPI.Shared;
    using Newtonsoft.Json;
    using System;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using System.Net.Http;
    using System.Text;
    using System.Threading.Tasks;

    public static class EmailServiceWrapper
    {
        private static string CLASS_NAME = "EmailServiceWrapper";

        [SuppressMessage("Code Quality", "IDE0059:Unnecessary assignment of a value", Justification = "<Pending>")]
        public static async Task<int> deleteMessage(string server, int messageID, int deletedFrom)
        {
            try
            {
                // Both ids travel in the query string. For example, messageID 7 and deletedFrom 2
                // give api/Email/deleteMessage?messageID=7&deletedFrom=2, and the POST body is
                // left empty.
                string url = string.Format("api/Email/deleteMessage?messageID={0}&deletedFrom={1}", messageID, deletedFrom);

                // The response is disposed without being read, and 0 is returned once the POST has
                // completed.
                using (HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(url, new StringContent(string.Empty))) { return 0; }
            }
            catch (Exception ex)
            {
                // Failures are wrapped with the class and method name so callers only have to
                // catch TortaraException.
                throw new TortaraException(ex.Message, EmailServiceWrapper.CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<DataSet> CheckForMessages(string server, int user_id)
        {
            try
            {
                // The user id is sent in the query string under the name user_id, matching the
                // server parameter.
                string url = string.Format("api/Email/CheckForMessages?user_id={0}", user_id);

                // Json.NET's DataSet converter expects a JSON object whose property names are
                // table names, each holding an array of row objects.
                using (HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(url)) { return JsonConvert.DeserializeObject<DataSet>(await httpresponse.Content.ReadAsStringAsync()); }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", EmailServiceWrapper.CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<PagedEmailMsgObjectDTO> GetEmailMessageObjectHeaders(string server, int userID, int messageTYpe, string searchCriteria, int page_number, int page_size)
        {
            try
            {
                // The search text is escaped so that spaces, & and = cannot split the query; for
                // example, "a&b c" becomes "a%26b%20c". A null value stays null, and string.Format
                // renders it as empty, which gives searchCriteria= with no value.
                string encodedCriteria = searchCriteria == null ? null : Uri.EscapeDataString(searchCriteria);
                // The local names page_number and page_size are sent as pageNumber and pageSize,
                // which are the names the server binds.
                string url = string.Format("api/Email/GetEmailMessageObjectHeaders?userID={0}&messageTYpe={1}&searchCriteria={2}&pageNumber={3}&pageSize={4}", userID, messageTYpe, encodedCriteria, page_number, page_size);

                using (HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(url)) { return JsonConvert.DeserializeObject<PagedEmailMsgObjectDTO>(await httpresponse.Content.ReadAsStringAsync()); }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", EmailServiceWrapper.CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<EmailMessageObject> GetSpecificeEmailMessage(string server, int userID, int MessageID)
        {
            try
            {
                string url = string.Format("api/Email/GetSpecificeEmailMessage?userID={0}&MessageID={1}", userID, MessageID);

                // One client instance is fetched before the inner try, and the request is sent
                // through it.
                System.Net.Http.HttpClient httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

                // Anything thrown in the inner block reaches the outer catch, where it is wrapped.
                try
                {
                    using (HttpResponseMessage httpresponse = await httpClient.GetAsync(url)) { return JsonConvert.DeserializeObject<EmailMessageObject>(httpresponse.Content.ReadAsStringAsync().Result); }
                }
                catch
                {
                    throw;
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", EmailServiceWrapper.CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        [SuppressMessage("Code Quality", "IDE0060:Remove unused parameter", Justification = "<Pending>")]
        [SuppressMessage("Code Quality", "IDE0059:Unnecessary assignment of a value", Justification = "<Pending>")]
        public static async Task<int> saveMessage(string server, EmailMessageObject message)
        {
            try
            {
                string url = "api/Email/saveMessage";

                // The whole message object is serialized to JSON and sent as a UTF-8
                // application/json body.
                HttpContent httpmessage = new StringContent(JsonConvert.SerializeObject(message), Encoding.UTF8, "application/json");

                // EnsureSuccessStatusCode throws HttpRequestException on any non-2xx status. A
                // failed save therefore reaches the catch below and is wrapped, and 0 means the
                // server accepted the message.
                using (HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(url, httpmessage)) { httpresponse.EnsureSuccessStatusCode(); return 0; }
            }
            catch (Exception ex)
            {
                // When the inner error is already a TortaraException, its RemoteStackTrace is
                // copied forward so the server-side trace is kept.
                if (ex is TortaraException) { throw new TortaraException("", EmailServiceWrapper.CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex) { RemoteStackTrace = ((TortaraException)ex).RemoteStackTrace }; }
                else { throw new TortaraException("", EmailServiceWrapper.CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex); }
            }
        }
    }
}
