/*
 * Asks the Users web API route for the users tied to one job role and returns them as a
 * SelectionFormCollection parsed from the JSON reply.
 */
using System;
using System.Net.Http;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Newtonsoft.Json;
using Tortara.Framework.WebAPI.Core.Shared;
using System.Threading.Tasks;

    namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Email
    {
    public static class UsersSelectionServiceWrapper
    {
        private static string ServiceName = "Users";
        private static string CLASS_NAME = "UsersSelectionServiceWrapper";

        public static async Task<SelectionFormCollection> GetUsers(int jobRoleId)
        {
            try
            {
                // nameof keeps the action segment equal to the method name, so jobRoleId 5 gives
                // "api/Users/GetUsers?jobRoleId=5".
                string url = "api/" + ServiceName + "/" + nameof(GetUsers) + "?jobRoleId=" + jobRoleId + "";
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(url))
                {
                    // With TypeNameHandling.None, type names in the JSON are not used to pick the
                    // created types, so the result follows the declared SelectionFormCollection
                    // shape.
                    return JsonConvert.DeserializeObject<SelectionFormCollection>(await httpResponse.Content.ReadAsStringAsync(), new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.None });
                }
            }
            catch (Exception exception)
            {
                // CLASS_NAME and the current method's description go into the TortaraException
                // along with the caught exception.
                throw new TortaraException("", CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().ToString(), exception);
            }
        }
    }
}
