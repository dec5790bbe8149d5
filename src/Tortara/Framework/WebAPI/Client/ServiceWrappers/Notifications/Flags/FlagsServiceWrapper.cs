/*
 * Calls the Flags service to delete a flag, save a flag, and list a patient's flags for general
 * use or for the kiosk. Each method resolves its route against the base URL from
 * MasterAuthTokenSingleton, parses the reply body with Newtonsoft without checking the status, and
 * returns an int or a FlagCollection. Dates are turned into query text by
 * WebAPICommonMethods.GetIS06801StringFromDate before they go into the route.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using System.Net.Http;
using Tortara.Framework.WebAPI.Shared.UtilClasses;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Shared;

using Tortara.Framework.WebAPI.Client.UtilClasses;
using Newtonsoft.Json;
using System.Text;
using System.Reflection;

using Tortara.Framework.WebAPI.Authentication.Shared;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Notifications.Flags
{
    /// <summary>
    /// Static client calls for the Flags service; every failure is rethrown as a TortaraException
    /// carrying this class name and the method signature.
    /// </summary>
    public static class FlagsServiceWrapper
    {
        private static string ServiceName = "Flags";

        private static string CLASS_NAME = "FlagsServiceWrapper";


        public static async Task<int> Delete(int FlagId,int ModifiedBy, int ChangeCounter)
        {
            try
            {
                // Delete goes out as a GET with every value in the query, for example
                // FlagId=5&ModifiedBy=2&ChangeCounter=3, and the reply is parsed as an int.
                string route = $@"api/{ServiceName}/Delete?FlagId={FlagId}&ModifiedBy={ModifiedBy}&ChangeCounter={ChangeCounter}";

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(route))
                {
                    string contentString = await httpResponse.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<int>(contentString);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME,
                    System.Reflection.MethodInfo.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<int> flagSave(Flag flag)
        {
            try
            {
                string route = "api/" + ServiceName + "/flagSave";

                // The whole Flag is serialized as a UTF-8 JSON body, and the integer the service
                // writes back is returned.
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(route, new StringContent(JsonConvert.SerializeObject(flag), Encoding.UTF8, "application/json")))
                {
                    string contentString = await httpResponse.Content.ReadAsStringAsync();

                    return JsonConvert.DeserializeObject<int>(contentString);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME,
                    System.Reflection.MethodInfo.GetCurrentMethod().ToString(), ex);
            }
        }

		public static async Task<FlagCollection> GetFlags(int patientId, bool includeDeleted, string flagType = null, DateTime? flagDate = null)
		{
			try
			{
                // strFlagDate stays null when no date is given, and a null interpolates as empty
                // text, so the query then ends in flagDate= with no value; a null flagType
                // likewise yields flagType=.
                string strFlagDate = null;
                if (flagDate != null)
                    strFlagDate = WebAPICommonMethods.GetIS06801StringFromDate((DateTime)flagDate);

                // patientId 12, includeDeleted false and no type or date give
                // api/Flags/GetFlags?patientId=12&includeDeleted=False&flagType=&flagDate=.
                string route = $@"api/{ServiceName}/GetFlags?patientId={patientId}&includeDeleted={includeDeleted}&flagType={flagType}&flagDate={strFlagDate}";

				using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(route))
				{
					string contentString = await httpResponse.Content.ReadAsStringAsync();
					return JsonConvert.DeserializeObject<FlagCollection>(contentString);
				}

			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME,
					System.Reflection.MethodInfo.GetCurrentMethod().ToString(), ex);
			}
		}

		/// <summary>
		/// Unlike GetFlags, the type and date are required here, so the date is always formatted
		/// and sent.
		/// </summary>
		public static async Task<FlagCollection> GetFlagsForKiosk(int patientId, bool includeDeleted, string flagType, DateTime flagDate)
		{
			try
			{
				string strFlagDate = WebAPICommonMethods.GetIS06801StringFromDate(flagDate);

				// Uses the same query shape as GetFlags, sent to the GetFlagsForKiosk route.
				string route = $@"api/{ServiceName}/GetFlagsForKiosk?patientId={patientId}&includeDeleted={includeDeleted}&flagType={flagType}&flagDate={strFlagDate}";

				using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(route))
				{
					string contentString = await httpResponse.Content.ReadAsStringAsync();
					return JsonConvert.DeserializeObject<FlagCollection>(contentString);
				}

			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME,
					System.Reflection.MethodInfo.GetCurrentMethod().ToString(), ex);
			}
		}
	}
}
