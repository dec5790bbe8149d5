/*
 * Lists, saves and deletes Announcement records through the server's Announcements routes. Each
 * method builds its route from the shared serviceRoute segment and sends it with a client for
 * MasterAuthTokenSingleton's base address. It then awaits the body as a string and deserializes
 * it. Any failure is rethrown as a TortaraException under CLASS_NAME.
 */
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Shared;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Announcements {
	public static class AnnouncementServiceWrapper {
		private static string CLASS_NAME = "AnnouncementServiceWrapper";
		/// <summary>
		/// Holds only the segment, not a full route; every method adds the api/ prefix and appends
		/// its action.
		/// </summary>
		private static string serviceRoute = "Announcements";

		/// <summary>
		/// The delete is sent as a GET with the id in the query, so id 7 gives
		/// api/Announcements/DeleteAnnouncement?id=7. The reply is parsed as an int.
		/// </summary>
		public static async Task<int> DeleteAnnouncement(string server, int id) {

			try {

				string serviceRouteString = string.Format("api/{0}/DeleteAnnouncement?id={1}", serviceRoute, id);

				var httpClientInstance = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

				// Unlike the other wrappers, the body is read with await rather than .Result.
				using (HttpResponseMessage httpResponse = await httpClientInstance.GetAsync(serviceRouteString)) {

					return Newtonsoft.Json.JsonConvert.DeserializeObject<int>(await httpResponse.Content.ReadAsStringAsync());

				}
			} catch (Exception exception) {
				throw new TortaraException("", CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().ToString(), exception);
			}
		}
		/// <summary>
		/// Expects a JSON array; a JSON null reply yields a null list rather than an empty one.
		/// </summary>
		public static async Task<List<Announcement>> GetAnnouncements(string server) {

			try {

				string serviceRouteString = "api/" + serviceRoute + "/GetAnnouncements";

				var httpClientInstance = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

				using (HttpResponseMessage httpResponse = await httpClientInstance.GetAsync(serviceRouteString)) {

					return Newtonsoft.Json.JsonConvert.DeserializeObject<List<Announcement>>(await httpResponse.Content.ReadAsStringAsync());

				}
			} catch (Exception exception) {
				throw new TortaraException("", CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().ToString(), exception);
			}
		}
		/// <summary>
		/// Differs from GetAnnouncements only in the action name, and has the same handling of null
		/// and empty arrays.
		/// </summary>
		public static async Task<List<Announcement>> GetCurrentAnnouncements(string server) {

			try {

				string serviceRouteString = "api/" + serviceRoute + "/GetCurrentAnnouncements";

				var httpClientInstance = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

				using (HttpResponseMessage httpResponse = await httpClientInstance.GetAsync(serviceRouteString)) {

					return Newtonsoft.Json.JsonConvert.DeserializeObject<List<Announcement>>(await httpResponse.Content.ReadAsStringAsync());

				}
			} catch (Exception exception) {
				throw new TortaraException("", CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().ToString(), exception);
			}
		}
		/// <summary>
		/// Posts ann serialized as JSON to the SaveAnnouncement action and returns the int parsed
		/// from the reply.
		/// </summary>
		public static async Task<int> SaveAnnouncement(string server, Announcement ann) {

			try {

				string serviceRouteString = "api/" + serviceRoute + "/SaveAnnouncement";

				var httpClientInstance = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

				using (var httpResponse = await httpClientInstance.PostAsync(serviceRouteString, new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(ann), Encoding.UTF8, "application/json"))) {

					return Newtonsoft.Json.JsonConvert.DeserializeObject<int>(await httpResponse.Content.ReadAsStringAsync());

				}
			} catch (Exception exception) {
				throw new TortaraException("", CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().ToString(), exception);
			}
		}
	}
}
