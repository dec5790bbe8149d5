/*
 * Retrieves inventory dispense entries as one InventoryDispenseCollection through a parameterless
 * GET to the service named in serviceName. The single method builds the route, awaits the reply,
 * parses its JSON body and hands back the result, keeping no state between calls.
 */
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Shared.UtilClasses;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Inventory.InventoryDispense
{
    /// <summary>
    /// Static wrapper for the InventoryDispenseCollection service, following the same pattern as
    /// the other wrappers: relative route, JSON body, and failures rethrown as TortaraException.
    /// </summary>
    public static class InventoryDispenseCollectionServiceWrapper
    {
        private static string serviceName = @"InventoryDispenseCollection";
        private static string CLASS_NAME = @"InventoryDispenseServiceWrapper";

        public static async Task<InventoryDispenseCollection> GetInventoryDispenseCollection()
        {
            try
            {
                // Resolves to api/InventoryDispenseCollection/GetInventoryDispenseCollection
                // against the client's base URL.
                string route = "api/" + serviceName + "/GetInventoryDispenseCollection";

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(route))
                {
                    // The body is read in full before the using block disposes the response; a
                    // JSON null body comes back as null.
                    return JsonConvert.DeserializeObject<InventoryDispenseCollection>(await httpResponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }
    }
}
