/*
 * Reads site lists from the SiteCollection web service. Both methods send a GET to a route under
 * api/SiteCollection, relative to the base URL kept by MasterAuthTokenSingleton, and deserialize
 * the JSON body into a SiteCollection. GetHomeCompanySites differs only in also handing an
 * optional auth token to the client helper. Any exception raised inside either method reaches the
 * caller wrapped in a TortaraException tagged with CLASS_NAME.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Core.Shared;
using Newtonsoft.Json;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.ExceptionManagement;
using System.Reflection;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Core.Site
{
    #region "SiteCollectionSERVICE WRAPPER"
    /// <summary>
    /// SiteCollectionServiceWrapper
    /// </summary>
    public static class SiteCollectionServiceWrapper
    {
        private static string ServiceName = "SiteCollection";
        /// <summary>
        /// Passed to TortaraException so wrapped errors name this wrapper. It is a literal string,
        /// so it does not follow a rename of the class.
        /// </summary>
        private static string CLASS_NAME = "SiteCollectionServiceWrapper";

        #region "GetAllSites"
        /// <summary>
        /// GetAllSites
        /// </summary>
        public static async Task<SiteCollection> GetAllSites()
        {
            try
            {
                string sqlQuery = "api/" + ServiceName + "/GetAllSites";
                HttpClient client = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

                using (HttpResponseMessage httpresponse = await client.GetAsync(sqlQuery))
                {

                    SiteCollection result = JsonConvert.DeserializeObject<SiteCollection>(await httpresponse.Content.ReadAsStringAsync());


                    return result;
                }

            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }
        #endregion

        /// <summary>
        /// GetHomeCompanySites
        /// </summary>
        public static async Task<SiteCollection> GetHomeCompanySites(string overrideAuthToken = null)
        {
            try
            {
                string sqlQuery = "api/" + ServiceName + "/GetHomeCompanySites";
                // overrideAuthToken is null unless the caller supplies one, and it is handed to
                // the helper as a second argument. GetAllSites uses the one-argument call instead.
                HttpClient client = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL, overrideAuthToken);

                using (HttpResponseMessage httpresponse = await client.GetAsync(sqlQuery))
                {
                    SiteCollection result = JsonConvert.DeserializeObject<SiteCollection>(await httpresponse.Content.ReadAsStringAsync());
                    return result;
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

    }
    #endregion
}
