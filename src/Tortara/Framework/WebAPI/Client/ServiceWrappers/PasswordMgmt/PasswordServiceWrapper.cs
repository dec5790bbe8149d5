/*
 * Calls the Password endpoint to check reuse of a requested password, fetch the current or a
 * matching old password record for a user, and store a new password. Reads are GETs with values in
 * the query string, while CheckForPWReuse and UpdateUserPassword post an UpdatePasswordDTO
 * serialized as UTF-8 JSON. Each method gets the JSON client for the base URL in
 * MasterAuthTokenSingleton, parses the reply with default JsonConvert settings, and rethrows any
 * failure as a TortaraException.
 */
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Shared.PasswordMgmt.DTOs;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.PasswordMgmt
{
    public static class PasswordServiceWrapper
    {
        private static string ServiceName = "Password";
        private static string CLASS_NAME = "PasswordServiceWrapper";

        #region Methods

        /// <summary>
        /// Sends the current password record, the requested password and the reuse window in days,
        /// and returns the server's boolean answer parsed from the body.
        /// </summary>
        public static async Task<Boolean> CheckForPWReuse(Password currentPassword, String newRequestedPassword, int DaysForReuse)
        {
            try
            {
                var client = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

                String pathString = "";
                pathString = String.Format("api/{0}/CheckForPWReuse?currentPassword={1}&DaysForReuse={2}", ServiceName, currentPassword, DaysForReuse);

                // Only CurrentPassword, NewPassword and DaysForReuse are set; other DTO members
                // keep their defaults.
                var updatePasswordDTO = new UpdatePasswordDTO
                {
                    CurrentPassword = currentPassword,
                    NewPassword = newRequestedPassword,
                    DaysForReuse = DaysForReuse,
                };

                var stringContent = new StringContent(JsonConvert.SerializeObject(updatePasswordDTO), Encoding.UTF8, "application/json");
                using (HttpResponseMessage httpResponse = await client.PostAsync(pathString, stringContent))
                {
                    return JsonConvert.DeserializeObject<Boolean>(httpResponse.Content.ReadAsStringAsync().Result);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// Uses the same path shape as PasswordCollectionServiceWrapper.GetCurrentPassword, but
        /// against the Password service.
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

        public static async Task<Password> GetOldPassword(int userID, String password)
        {
            try
            {
                // The password text is escaped for the query, so p@ss is sent as p%40ss, and a
                // null password becomes an empty string.
                String pathString = String.Format("api/{0}/GetOldPassword?userID={1}&password={2}", ServiceName, userID, Uri.EscapeDataString(password ?? String.Empty));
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

        /// <summary>
        /// Posts the user, the id of the password being replaced and the new password; the integer
        /// reply is parsed from the body.
        /// </summary>
        public static async Task<int> UpdateUserPassword(int userID, int oldPasswordID, String newPassword)
        {
            try
            {
                String pathString;
                pathString = "api/" + ServiceName + "/UpdateUserPassword";

                var client = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

                // Here OldPasswordID and UserID are filled instead of CurrentPassword and
                // DaysForReuse, so the same DTO type carries different members depending on the
                // call.
                var updatePasswordDTO = new UpdatePasswordDTO
                {
                    OldPasswordID = oldPasswordID,
                    UserID = userID,
                    NewPassword = newPassword,
                };

                var stringContent = new StringContent(JsonConvert.SerializeObject(updatePasswordDTO), Encoding.UTF8, "application/json");
                using (HttpResponseMessage httpResponse = await client.PostAsync(pathString, stringContent))
                {
                    return JsonConvert.DeserializeObject<Int32>(httpResponse.Content.ReadAsStringAsync().Result);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodInfo.GetCurrentMethod().ToString(), ex);
            }
        }

        #endregion
    }
}
