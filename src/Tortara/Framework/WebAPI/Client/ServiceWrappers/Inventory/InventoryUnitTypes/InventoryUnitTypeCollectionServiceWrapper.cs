/*
 * Fetches the inventory unit type collection with a GET against the base URL held by
 * MasterAuthTokenSingleton and deserializes the JSON body with Newtonsoft. Any exception, from the
 * request or from parsing, is rethrown as a TortaraException carrying an empty message, this class
 * name and the current method as found by reflection.
 */
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Newtonsoft.Json;
using System;
using System.Reflection;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Inventory.InventoryUnitTypes
{
    public static class InventoryUnitTypeCollectionServiceWrapper
    {
        private static string serviceName = "InventoryUnitTypeCollection";
        private static string CLASS_NAME = "InventoryUnitTypeCollectionServiceWrapper";

        public static async Task<InventoryUnitTypeCollection> GetInventoryUnitTypeCollection()
        {
            try
            {
                string route = "api/" + serviceName + "/GetInventoryUnitTypeCollection";

                using (var httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(route))
                {
                    // No status check comes before the read, so the body of any response, success
                    // or not, is handed to the deserializer.
                    string contentString = await httpResponse.Content.ReadAsStringAsync();

                    return JsonConvert.DeserializeObject<InventoryUnitTypeCollection>(contentString);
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
