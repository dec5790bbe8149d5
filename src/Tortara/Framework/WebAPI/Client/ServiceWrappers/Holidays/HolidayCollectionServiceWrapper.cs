/*
 * Fetches the holidays of one site from the HolidayCollection web API route and returns the JSON
 * reply parsed as a HolidayCollection.
 */
using System;
using System.Net.Http;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Shared.Holidays;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Newtonsoft.Json;
using System.Threading.Tasks;


namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Holidays
{
    public static class HolidayCollectionServiceWrapper
    {
        private static string ServiceName = "HolidayCollection";
        private static string CLASS_NAME = "HolidayCollectionServiceWrapper";

        public static async Task<HolidayCollection> GetHolidayCollection(int site_id)
        {
            try
            {
                // site_id 2 gives "api/HolidayCollection/GetHolidayCollection?site_id=2"; the
                // trailing "" adds nothing to the URL.
                string url = "api/" + ServiceName + "/GetHolidayCollection?site_id=" + site_id + "";
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(url))
                {
                    // The body is parsed whatever the HTTP status; a body that does not parse as a
                    // HolidayCollection throws and is wrapped below.
                    return JsonConvert.DeserializeObject<HolidayCollection>(await httpResponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().ToString(), exception);
            }
        }

    }
}
