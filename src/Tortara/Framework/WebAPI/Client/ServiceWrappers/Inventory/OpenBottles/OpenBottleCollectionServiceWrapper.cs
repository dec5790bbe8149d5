/*
 * Drives the open bottle workflow on the web API: opening and closing a bulk bottle at a
 * workstation, reading a bottle's current volume, and listing the open bottles for a workstation.
 * Every call builds a JSON client from the base URL in MasterAuthTokenSingleton and routes under
 * the OpenBottleCollection segment. It reads the reply body as a string and deserializes it with
 * Newtonsoft into an int, a double or a collection. No response status is checked, so the parsed
 * body is returned whatever the status. Any exception is rethrown as a TortaraException with this
 * class name and the method found by reflection.
 */
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Inventory.Shared.OpenBottles;
using Newtonsoft.Json;
using System;
using System.Reflection;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Inventory.OpenBottles
{
    public static class OpenBottleCollectionServiceWrapper
    {
        private static string serviceRoute = "OpenBottleCollection";

        private static string CLASS_NAME = "OpenBottleCollectionServiceWrapper";

        /// <summary>
        /// Packs the five arguments into an OpenBottleCollectionDTO, posts it as a JSON body, and
        /// returns the integer the service writes back.
        /// </summary>
        public static async Task<int> CloseBottle(int iSiteID, long lBulkBottleID, int iUserID, string sWorkstationID, string sComment)
        {
            try
            {
                string route = "api/" + serviceRoute + "/CloseBottle";

                var httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

                OpenBottleCollectionDTO DTO = new OpenBottleCollectionDTO()
                {
                    SiteID = iSiteID,
                    BulkBottleID = lBulkBottleID,
                    UserID = iUserID,
                    WorkstationID = sWorkstationID,
                    Comment = sComment
                };

                using (var httpResponse = await httpClient.PostAsync(route, new System.Net.Http.StringContent(JsonConvert.SerializeObject(DTO), System.Text.Encoding.UTF8, "application/json")))
                {
                    // The reply must parse as a JSON number; a body of 1 yields 1, while anything
                    // else throws and lands in the catch below.
                    return JsonConvert.DeserializeObject<int>(await httpResponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME,
                    MethodInfo.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<double> GetCurrentBottleVolume(int ID)
        {
            try
            {
                // ID 7 gives api/OpenBottleCollection/GetCurrentBottleVolume?ID=7, and the reply
                // is parsed as a double.
                string route = $"api/{serviceRoute}/GetCurrentBottleVolume?ID={ID}";

                using (var httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(route))
                {
                    string contentString = await httpResponse.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<double>(contentString);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME,
                    MethodInfo.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<OpenBottleCollection> GetOpenBottleCollection(string workstation_id)
        {
            try
            {
                // workstation_id is concatenated into the query string exactly as given.
                string route = "api/" + serviceRoute + "/GetOpenBottleCollection?workstation_id=" + workstation_id;

                using (var httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(route))
                {
                    string contentString = await httpResponse.Content.ReadAsStringAsync();

                    return Newtonsoft.Json.JsonConvert.DeserializeObject<OpenBottleCollection>(contentString);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME,
                    MethodInfo.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// Uses the same DTO and POST as CloseBottle; only the route differs, so the two stay in
        /// step if the DTO changes.
        /// </summary>
        public static async Task<int> OpenBottle(int iSiteID, long lBulkBottleID, int iUserID, string sWorkstationID, string sComment)
        {
            try
            {
                // The site ID reaches the service through the DTO's SiteID property posted below,
                // not through this query.
                string route = "api/" + serviceRoute + "/OpenBottle?iSiteID";

                var httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

                OpenBottleCollectionDTO DTO = new OpenBottleCollectionDTO()
                {
                    SiteID = iSiteID,
                    BulkBottleID = lBulkBottleID,
                    UserID = iUserID,
                    WorkstationID = sWorkstationID,
                    Comment = sComment
                };

                using (var httpResponse = await httpClient.PostAsync(route, new System.Net.Http.StringContent(JsonConvert.SerializeObject(DTO), System.Text.Encoding.UTF8, "application/json")))
                {
                    return JsonConvert.DeserializeObject<int>(await httpResponse.Content.ReadAsStringAsync());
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
