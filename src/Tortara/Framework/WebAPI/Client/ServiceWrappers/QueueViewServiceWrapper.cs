/// <summary>
/// This class is a wrapper around the calls to the QueueView web service. Each of these functions makes a
/// client call to the web services.
/// </summary>
/// 
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.QueueView.Shared;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers
{
    /// <summary>
    /// Wrappers over the QueueView service; the server parameters are unused, and every URL is
    /// built from the master token's base URL.
    /// </summary>
    public static class QueueViewServiceWrapper
    {
        private static string CLASS_NAME = "QueueViewServiceWrapper";
        private static string serviceRoute = "QueueView";

        public static async Task<string> GetCityStateForWeatherFromHomeClinicInfo(string server)
        {
            try
            {
                string serviceURL = $"api/{serviceRoute}/GetCityStateForWeatherFromHomeClinicInfo";

                using (HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(serviceURL))
                {
                    // The body is expected to be a JSON string literal; a bare unquoted body fails
                    // to parse and is wrapped as a TortaraException.
                    return JsonConvert.DeserializeObject<string>(await httpresponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }


        /// <summary>
        /// Returns a collection of all the announcments scheduled to be shown in the queue
        /// at the current time. (QueueView client uses this data to scroll the announcements)
        /// </summary>
        public static async Task<AnnouncementCollection> GetCurrentAnnouncements(string server, int siteID)
        {
            try
            {
                // Any status code is parsed; an error body that fits the type becomes the result,
                // and an empty body gives null.
                string serviceURL = $"api/{serviceRoute}/GetCurrentAnnouncements?siteID={siteID}";

                using (HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(serviceURL))
                {
                    return JsonConvert.DeserializeObject<AnnouncementCollection>(await httpresponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }
        /// <summary>
        /// Returns a collection of the current queue. (The queueview client uses this
        /// to show the queue while skipping the announcements)
        /// </summary>
        public static async Task<QueueItemCollection> GetCurrentQueue(string server, int siteID, string SiteGroupIDList)
        {
            try
            {
                // SiteGroupIDList is inserted unescaped, so list separators other than URL-safe
                // ones may change the query.
                string serviceURL = $"api/{serviceRoute}/GetCurrentQueue?SiteID={siteID}&SiteGroupIDList={SiteGroupIDList}";

                using (HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(serviceURL))
                {
                    return JsonConvert.DeserializeObject<QueueItemCollection>(await httpresponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<WindowDefinitionCollection> GetCurrentWindows(string server, int siteID)
        {
            try
            {
                string serviceURL = $"api/{serviceRoute}/GetCurrentWindows?siteID={siteID}";

                using (HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(serviceURL))
                {
                    return JsonConvert.DeserializeObject<WindowDefinitionCollection>(await httpresponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<byte[]> GetImage(string server, string keyId, int type, int format)
        {
            try
            {
                // keyId is inserted unescaped into the query.
                string serviceURL = $"api/{serviceRoute}/GetImage?keyId={keyId}&type={type}&format={format}";

                using (HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(serviceURL))
                {
                    // Newtonsoft reads a JSON string as base64 into byte[], so the service must
                    // return the image as a base64 string.
                    return JsonConvert.DeserializeObject<byte[]>(await httpresponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

    }
}
