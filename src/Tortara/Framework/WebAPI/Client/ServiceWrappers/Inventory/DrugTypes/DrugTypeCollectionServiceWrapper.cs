/*
 * Fetches the full drug type collection from the DrugTypeCollection web service in one GET with no
 * parameters. The route is relative to the base URL held by MasterAuthTokenSingleton, the JSON
 * reply is parsed into a DrugTypeCollection, and any failure is rethrown as a TortaraException.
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

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Inventory.DrugTypes
{
    public static class DrugTypeCollectionServiceWrapper
    {
        private static string serviceName = @"DrugTypeCollection";
        private static string CLASS_NAME = @"DrugTypeServiceWrapper";

        public static async Task<DrugTypeCollection> GetDrugTypeCollection()
        {
            try
            {
                string route = "api/" + serviceName + "/GetDrugTypeCollection";

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(route))
                {
                    // A JSON null body yields null rather than an empty collection, and the body
                    // is read before the response is disposed.
                    return JsonConvert.DeserializeObject<DrugTypeCollection>(await httpResponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }
    }
}
