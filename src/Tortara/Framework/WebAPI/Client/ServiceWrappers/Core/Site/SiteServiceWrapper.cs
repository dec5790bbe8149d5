/*
 * Client-side lookups of sites by ID or by name through the Site web API endpoints, each a GET
 * whose JSON body Json.NET deserializes. Unlike the document's other methods, both await
 * ReadAsStringAsync instead of blocking on .Result. As a result, a read failure reaches the catch
 * as the original exception rather than wrapped in AggregateException.
 */
namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Core.Site
{
    using Tortara.Framework.ExceptionManagement;
    using Tortara.Framework.WebAPI.Authentication.Shared;
    using Tortara.Framework.WebAPI.Client.UtilClasses;
    using Tortara.Framework.WebAPI.Core.Shared;
    using Newtonsoft.Json;
    using System;
    using System.Net.Http;
    using System.Reflection;
    using System.Threading.Tasks;

    public static class SiteServiceWrapper
    {
        /// <summary>
        /// Route segment placed between api/ and each action name.
        /// </summary>
        private static string ServiceName = "Site";
        /// <summary>
        /// Class label passed to each TortaraException thrown below.
        /// </summary>
        private static string CLASS_NAME = "SiteServiceWrapper";

        public static async Task<Site> GetSiteByID(int id)
        {
            try
            {
                // An id of 3 gives api/Site/GetSiteByID?id=3.
                var RestUri = $"api/{ServiceName}/GetSiteByID?id={id}";

                using (HttpResponseMessage r = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(RestUri))
                {
                    var result = await r.Content.ReadAsStringAsync();

                    // A JSON null body returns a null Site.
                    return JsonConvert.DeserializeObject<Site>(result);
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }

        /// <summary>
        /// A name lookup returns a SiteCollection rather than a single Site, so its result can hold
        /// several sites or none.
        /// </summary>
        public static async Task<SiteCollection> GetSiteByName(string name)
        {
            try
            {
                var RestUri = "api/" + ServiceName + "/GetSiteByName?name=" + name;

                using (HttpResponseMessage r = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(RestUri))
                {
                    var result = await r.Content.ReadAsStringAsync();

                    return JsonConvert.DeserializeObject<SiteCollection>(result);
                }
            }
            catch (Exception e)
            {
                // Any failure, whether transport, deserialization or a null base URL, surfaces as
                // a TortaraException that wraps the original.
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }
    }
}
