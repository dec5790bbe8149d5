/*
 * Fetches the kiosk identification rules with a GET filtered by an active flag. The JSON reply is
 * deserialized with Newtonsoft without a status check, and any failure is rethrown as a
 * TortaraException with this class name and the reflected method.
 */
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Shared.Kiosk;
using Newtonsoft.Json;
using System;
using System.Reflection;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Kiosk
{
    public static class KioskIdentificationRuleCollectionServiceWrapper
    {
        private static string ServiceName = "KioskIdentificationRuleCollection";

        private static string CLASS_NAME = "KioskIdentificationRuleCollectionServiceWrapper";

        public static async Task<KioskIdentificationRuleCollection> GetKioskIdentificationRules(bool active)
        {
            try
            {
                // A bool interpolates as True or False, so passing true gives
                // api/KioskIdentificationRuleCollection/GetKioskIdentificationRules?active=True.
                string route = $"api/{ServiceName}/GetKioskIdentificationRules?active={active}";

                // The client's base address comes from MasterAuthTokenSingleton, and the response
                // is disposed once its body has been parsed.
                using (var httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(route))
                {
                    string contentString = await httpResponse.Content.ReadAsStringAsync();

                    return JsonConvert.DeserializeObject<KioskIdentificationRuleCollection>(contentString);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME,
                    MethodInfo.GetCurrentMethod().ToString(), ex);
            }
        }
    }
}
