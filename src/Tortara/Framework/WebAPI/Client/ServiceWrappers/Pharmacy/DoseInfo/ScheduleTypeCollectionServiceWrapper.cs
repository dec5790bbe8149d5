/*
 * Fetches the ScheduleTypeCollection from the web API with one GET that takes no arguments. The
 * reply is read as a string and deserialized with JsonConvert, and any exception is rethrown as a
 * TortaraException carrying this class's label.
 */
using System;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Newtonsoft.Json;
using Tortara.Framework.WebAPI.Pharmacy.Shared.DoseInformation;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Pharmacy.DoseInfo
{
	public static class ScheduleTypeCollectionServiceWrapper
	{
		/// <summary>
		/// Controller segment of the request path. The action name is added after it.
		/// </summary>
		private static string serviceRoute = "ScheduleTypeCollection";

		private static string CLASS_NAME = "ScheduleTypeCollectionServiceWrapper";

        public static async Task<ScheduleTypeCollection> GetScheduleTypeCollection()
        {
            try 
            {
            // The path has no query string because the action takes no parameters.
            string requestUri = string.Format("api/{0}/GetScheduleTypeCollection", 
								serviceRoute);

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(requestUri))
                {
                    string jsonString = await httpResponse.Content.ReadAsStringAsync();                
                    // The whole body must be JSON in the shape of ScheduleTypeCollection for the
                    // typed result to be filled in.
                    return JsonConvert.DeserializeObject<ScheduleTypeCollection>(jsonString);
                }
            } 
            catch (Exception ex) 
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }

        }
    }
}
