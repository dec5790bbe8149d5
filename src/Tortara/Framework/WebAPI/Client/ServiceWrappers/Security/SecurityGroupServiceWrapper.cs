/*
 * Fetches the list of security groups from the web API. It builds a GET path under
 * api/SecurityGroup and sends it through the JSON HTTP client for the base URL held by
 * MasterAuthTokenSingleton. It then deserializes the response body into a list of
 * SecurityGroupDTO.
 */
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Core.Shared.Security;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Security
{
    public static class SecurityGroupServiceWrapper
    {
        static string ServiceName = "SecurityGroup";
        static string CLASS_NAME = "SecurityGroupServiceWrapper";

        public static async Task<List<SecurityGroupDTO>> GetSecurityGroups(bool includeInactive)
        {
            try
            {
                // The bool is formatted by String.Format, so true yields
                // api/SecurityGroup/GetSecurityGroups?includeInactive=True.
                string url = "api/" + ServiceName + "/GetSecurityGroups" + string.Format("?includeInactive={0}", includeInactive);
                var httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                using (HttpResponseMessage httpResponse = await httpClient.GetAsync(url))
                {
                    var responseContent = await httpResponse.Content.ReadAsStringAsync();
                    var retVal = JsonConvert.DeserializeObject<List<SecurityGroupDTO>>(responseContent);
                    return retVal;
                }
            }
            catch (System.Exception ex)
            {
                // Any failure in the request, the read or the JSON parse is rethrown as a
                // TortaraException carrying the class name, the current method and the original
                // exception as cause.
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }
    }

}
