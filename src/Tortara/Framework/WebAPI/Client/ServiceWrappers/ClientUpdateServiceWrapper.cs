/*
 * Asks the update service about the caller's client version and returns the reply text unparsed.
 * Each call makes one GET, with the version and a splash-screen flag in the query string.
 */
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;


namespace Tortara.Framework.WebAPI.Client.ServiceWrappers
{
    public static class ClientUpdateServiceWrapper
    {
        /// <summary>
        /// This field is public and writable and is read to build the endpoint, so assigning it
        /// changes the path CheckUpdate calls.
        /// </summary>
        public static string ServiceName = "ClientUpdate";
        private static string CLASS_NAME = "ClientUpdateServiceWrapper";

        public static async Task<string> CheckUpdate(
            string server,
            string requestingVersion,
            bool isSplashScreenUpdateCheck)
        {
            try
            {
                // requestingVersion is inserted without URL encoding, and the bool prints as True
                // or False. For example, 2.1.0 with true gives
                // ?requestingVersion=2.1.0&isSplashScreenUpdateCheck=True.
                var endpoint = $"api/{ClientUpdateServiceWrapper.ServiceName}/CheckUpdate?requestingVersion={requestingVersion}&isSplashScreenUpdateCheck={isSplashScreenUpdateCheck}";
                using (var httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(endpoint))
                {
                    // The body is not JSON-parsed, so any quotes around a JSON string reply stay
                    // in the result.
                    var result = await httpResponse.Content.ReadAsStringAsync();

                    return result;
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", ClientUpdateServiceWrapper.CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }
    }
}
