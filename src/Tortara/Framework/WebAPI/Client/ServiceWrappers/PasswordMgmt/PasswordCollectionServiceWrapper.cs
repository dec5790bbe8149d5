/*
 * Reads password records for one user from the PasswordCollection endpoint: the full history as a
 * PasswordCollection or only the current entry as a Password. Each call is a GET with userID in
 * the query, parsed with default JsonConvert settings, and any failure is rethrown as a
 * TortaraException.
 */
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Shared;
using Newtonsoft.Json;
using System;
using System.Reflection;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.PasswordMgmt
{
    public static class PasswordCollectionServiceWrapper
    {
        private static string ServiceName = "PasswordCollection";
        private static string CLASS_NAME = "PasswordCollectionServiceWrapper";

        public static async Task<PasswordCollection> GetAllPasswords(int userID)
        {
            try
            {
                // For userID 12, the request path is
                // api/PasswordCollection/GetAllPasswords?userID=12.
                String pathString = String.Format("api/{0}/GetAllPasswords?userID={1}", ServiceName, userID);
                using (var httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(pathString))
                {
                    return JsonConvert.DeserializeObject<PasswordCollection>(httpResponse.Content.ReadAsStringAsync().Result);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// Uses the same query shape as GetAllPasswords but targets this service's
        /// GetCurrentPassword route; PasswordServiceWrapper has a method of the same name that
        /// calls the Password service instead.
        /// </summary>
        public static async Task<Password> GetCurrentPassword(int userID)
        {
            try
            {
                String pathString = String.Format("api/{0}/GetCurrentPassword?userID={1}", ServiceName, userID);
                using (var httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(pathString))
                {
                    return JsonConvert.DeserializeObject<Password>(httpResponse.Content.ReadAsStringAsync().Result);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), ex);
            }
        }
    }
}
