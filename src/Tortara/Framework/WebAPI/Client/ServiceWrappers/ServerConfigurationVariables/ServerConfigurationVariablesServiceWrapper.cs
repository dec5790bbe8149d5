/*
 * Looks up one server configuration variable by name with a GET to
 * api/ServerConfigurationVariables and returns the JSON string from the response body.
 */
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Newtonsoft.Json;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.ServerConfigurationVariables
{
    public static class ServerConfigurationVariablesServiceWrapper
    {
        static string ServiceName = "ServerConfigurationVariables";
        static string CLASS_NAME = "ServerConfigurationVariablesServiceWrapper";

        public static async Task<string> GetServerConfigVariableByName(string configVarName)
        {
            try
            {
                // The name is appended to the query exactly as given, so a name of Timeout yields
                // ?configVarName=Timeout.
                string url = "api/" + ServiceName + "/GetServerConfigVariableByName" + "?configVarName=" + configVarName;
                var httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                using (HttpResponseMessage httpResponse = await httpClient.GetAsync(url))
                {
                    var responseContent = httpResponse.Content.ReadAsStringAsync().Result;
                    // The body is parsed as a JSON string literal: a body of "30", with its
                    // quotes, returns the text 30.
                    var retVal = JsonConvert.DeserializeObject<string>(responseContent);
                    return retVal;

                }
            }
            catch (System.Exception ex)
            {
                // Any failure is rethrown as a TortaraException naming this class and method, with
                // the original as its cause.
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }
    }
}
