using System.Net.Http;
using Newtonsoft.Json;
using Tortara.Framework.ExceptionManagement;

namespace Tortara.Framework.WebAPI.Client.UtilClasses
{
    public static class HttpResponseMessageExtensions
    {
        /// <summary>
        /// Throws the server's error for a reply whose status is not a success: the body is the
        /// serialized NetWebAPIException the server writes for any failure. A body that is not one
        /// (a proxy page, an empty 404) gives a NetWebAPIException carrying the status and the body.
        /// </summary>
        public static void ThrowIfUnsuccessful(this HttpResponseMessage response)
        {
            if (response.IsSuccessStatusCode)
                return;

            string body = response.Content == null ? "" : response.Content.ReadAsStringAsync().Result;

            NetWebAPIException serverException = null;
            try
            {
                serverException = JsonConvert.DeserializeObject<NetWebAPIException>(body);
            }
            catch (System.Exception)
            {
                // not a serialized server exception
            }

            if (serverException == null || string.IsNullOrEmpty(serverException.ExceptionMessage))
            {
                string status = (int)response.StatusCode + " " + response.ReasonPhrase;
                serverException = new NetWebAPIException(status)
                {
                    ExceptionMessage = string.IsNullOrEmpty(body) ? status : body,
                    StoredProcedure = ""
                };
            }

            throw serverException;
        }
    }
}
