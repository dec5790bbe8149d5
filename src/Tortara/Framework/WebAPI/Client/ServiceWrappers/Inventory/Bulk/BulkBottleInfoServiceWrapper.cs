/*
 * Calls the BulkBottleInfo web API route for bulk bottles: opening and closing a bottle, reading
 * one bottle's info or its current volume, and listing a workstation's bottles. Each method builds
 * a GET query string by concatenation and sends it through the client obtained for
 * MasterAuthTokenSingleton.Instance.BaseURL. The whole body is then parsed with JsonConvert into
 * the return type. The class keeps only fixed strings, so calls need no particular order, and
 * failures inside each call are rethrown as TortaraException.
 */
using System;
using System.Net.Http;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Newtonsoft.Json;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Inventory.Bulk
{
    public static class BulkBottleInfoServiceWrapper
    {
        /// <summary>
        /// CLASS_NAME is the name recorded in every TortaraException thrown here.
        /// </summary>
        private static string CLASS_NAME = "BulkBottleServiceWrapper";
        /// <summary>
        /// Route segment placed after "api/" for all five requests.
        /// </summary>
        private const string serviceRoute = "BulkBottleInfo";

        /// <summary>
        /// Closes a bulk bottle and returns the integer the server replies with.
        /// </summary>
        public static async Task<int> CloseBottle(int iSiteID, long lBulkBottleID, int iUserID, string sWorkstationID,
            string sComment)
        {
            try
            {
                // Only sComment is escaped; the ids and sWorkstationID go in as they are. A
                // comment "a b&c" becomes "a%20b%26c", so its & cannot split the query, and a null
                // comment leaves "&sComment=" empty.
                string url = "api/" + serviceRoute + "/CloseBottle?iSiteID=" + iSiteID + "&lBulkBottleID=" + lBulkBottleID + "&iUserID=" + iUserID + "&sWorkstationID=" + sWorkstationID + "&sComment=" + (sComment == null ? null : Uri.EscapeDataString(sComment)) + "";
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(url))
                {
                    // An int result needs a numeric JSON body; any other body makes
                    // DeserializeObject throw.
                    return JsonConvert.DeserializeObject<int>(await httpResponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception exception)
            {
                // Every failure, from the request or from parsing, reaches the caller as a
                // TortaraException with the original exception inside, never as a bare
                // HttpRequestException.
                throw new TortaraException("", CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().ToString(), exception);
            }
        }


        public static async Task<BulkBottleInfo> GetBottleInfo(long lBulkBottleID)
        {
            try
            {
                // lBulkBottleID is a long, so ids beyond the int range still fit; 9000000000 gives
                // "...?lBulkBottleID=9000000000".
                string url = "api/" + serviceRoute + "/GetBottleInfo?lBulkBottleID=" + lBulkBottleID + "";
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(url))
                {
                    return JsonConvert.DeserializeObject<BulkBottleInfo>(await httpResponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().ToString(), exception);
            }
        }




        /// <summary>
        /// Lists the bulk bottles for one workstation, optionally filtered by Status.
        /// </summary>
        public static async Task<BulkBottleInfoCollection> GetBulkBottleCollection(string workstation_id, int? Status = null)
        {
            try
            {
                // When Status is null, concatenating it adds nothing, so the query ends in
                // "&Status=" with an empty value. Status 1 gives "&Status=1".
                string url = "api/" + serviceRoute + "/GetBulkBottleCollection?workstation_id=" + workstation_id + "&Status=" + Status + "";
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(url))
                {
                    return JsonConvert.DeserializeObject<BulkBottleInfoCollection>(await httpResponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().ToString(), exception);
            }
        }


        /// <summary>
        /// Returns the bottle's current volume as a double parsed from the body.
        /// </summary>
        public static async Task<double> GetCurrentBottleVolume(int ID)
        {
            try
            {
                string url = "api/" + serviceRoute + "/GetCurrentBottleVolume?ID=" + ID + "";
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(url))
                {
                    return JsonConvert.DeserializeObject<double>(await httpResponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().ToString(), exception);
            }
        }


        /// <summary>
        /// Sends the same query as CloseBottle to the OpenBottle action, with sComment escaped the
        /// same way.
        /// </summary>
        public static async Task<int> OpenBottle(int iSiteID, long lBulkBottleID, int iUserID, string sWorkstationID, string sComment)
        {
            try
            {
                string url = "api/" + serviceRoute + "/OpenBottle?iSiteID=" + iSiteID + "&lBulkBottleID=" + lBulkBottleID + "&iUserID=" + iUserID + "&sWorkstationID=" + sWorkstationID + "&sComment=" + (sComment == null ? null : Uri.EscapeDataString(sComment)) + "";
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(url))
                {
                    // Parses the server's integer reply; a non-numeric body throws and is wrapped
                    // below.
                    return JsonConvert.DeserializeObject<int>(await httpResponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().ToString(), exception);
            }
        }


    }
}
