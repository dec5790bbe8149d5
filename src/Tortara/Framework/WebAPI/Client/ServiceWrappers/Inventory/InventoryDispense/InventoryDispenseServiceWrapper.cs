/*
 * Looks up one InventoryDispense record from the InventoryDispense web service by drug type and
 * dose type, optionally narrowed by phase type. The two overloads differ only in their query
 * strings. Both send a GET to the same action, parse the JSON reply into an InventoryDispense and
 * wrap any failure in a TortaraException.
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
    public static class InventoryDispenseServiceWrapper
    {
        /// <summary>
        /// Named serviceRoute rather than serviceName, but it plays the same part: the segment
        /// after api/ in every route.
        /// </summary>
        private static string serviceRoute = @"InventoryDispense";
        private static string CLASS_NAME = @"InventoryDispenseServiceWrapper";

        /// <summary>
        /// The type is fully qualified because a bare InventoryDispense here would resolve to the
        /// enclosing InventoryDispense namespace, not to the shared type.
        /// </summary>
        public static async Task<Tortara.Framework.WebAPI.Inventory.Shared.InventoryDispense> GetInventoryDispense(int iDrugType, int iDoseType)
        {
            try
            {
                // For drug type 3 and dose type 5 this gives
                // api/InventoryDispense/GetInventoryDispense?iDrugType=3&iDoseType=5.
                string route = $"api/{serviceRoute}/GetInventoryDispense?iDrugType={iDrugType}&iDoseType={iDoseType}";

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(route))
                {
                    return JsonConvert.DeserializeObject<Tortara.Framework.WebAPI.Inventory.Shared.InventoryDispense>(await httpResponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }

        public static async Task<Tortara.Framework.WebAPI.Inventory.Shared.InventoryDispense> GetInventoryDispense(int iDrugType, int iDoseType, int iPhaseType)
        {
            try
            {
                // Adds a third key to the same action; drug 3, dose 5 and phase 2 give
                // ...?iDrugType=3&iDoseType=5&iPhaseType=2.
                string route = $"api/{serviceRoute}/GetInventoryDispense?iDrugType={iDrugType}&iDoseType={iDoseType}&iPhaseType={iPhaseType}";

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(route))
                {
                    return JsonConvert.DeserializeObject<Tortara.Framework.WebAPI.Inventory.Shared.InventoryDispense>(await httpResponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }
    }
}
