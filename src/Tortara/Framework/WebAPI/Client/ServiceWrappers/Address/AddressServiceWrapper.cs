/*
 * Posts Address objects to the server's Address routes and fetches them back. Each call reads the
 * base address from MasterAuthTokenSingleton at call time and wraps any failure in a
 * TortaraException under CLASS_NAME. The two POST methods deserialize the reply from a stream
 * through a JsonTextReader. The GET reads the whole body into a string first.
 */
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Address {
	public static class AddressServiceWrapper {

		/// <summary>
		/// Every route is built as api/ plus this segment plus the action name, so changing this
		/// value moves all three calls.
		/// </summary>
		private static string ServiceName = "Address";
		private static string CLASS_NAME = "AddressServiceWrapper";

		/// <summary>
		/// Posts the address as JSON to api/Address/ClearAddress and returns the Address
		/// deserialized from the reply, which is a new object and not the argument.
		/// </summary>
		public static async Task<WebAPI.Shared.Address> ClearAddress(WebAPI.Shared.Address address) {

			try {

				string serviceRoute = "api/" + ServiceName + "/ClearAddress";

				var httpClientInstance = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

				using (var httpResponse = await httpClientInstance.PostAsync(serviceRoute, new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(address), Encoding.UTF8, "application/json"))) {

					// The readers are disposed innermost first once Deserialize returns, so the
					// reply is consumed before the response itself is disposed.
					using (System.IO.Stream s = await httpResponse.Content.ReadAsStreamAsync()) {
						JsonSerializer serializer = new JsonSerializer();
						using (System.IO.StreamReader sr = new System.IO.StreamReader(s)) {
							using (JsonTextReader jsonTextReader = new JsonTextReader(sr)) {

								return serializer.Deserialize<WebAPI.Shared.Address>(jsonTextReader);

							}
						}
					}
				}
			} catch (Exception exception) {
				throw new TortaraException("", CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().ToString(), exception);
			}
		}

		public static async Task<WebAPI.Shared.Address> GetClientOrUserAddress(int codeTableAddressType, int clientID, int addressType) {

			try {

				// For example, (5, 42, 1) gives
				// api/Address/GetClientOrUserAddress?codeTableAddressType=5&clientID=42&addressType=1.
				string serviceRoute = string.Format("api/{0}/GetClientOrUserAddress?codeTableAddressType={1}&clientID={2}&addressType={3}", ServiceName, codeTableAddressType, clientID, addressType);

				var httpClientInstance = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

				using (var httpResponse = await httpClientInstance.GetAsync(serviceRoute)) {

					return Newtonsoft.Json.JsonConvert.DeserializeObject<WebAPI.Shared.Address>(httpResponse.Content.ReadAsStringAsync().Result);
				}
			} catch (Exception exception) {
				throw new TortaraException("", CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().ToString(), exception);
			}
		}

		/// <summary>
		/// Uses the same stream path as ClearAddress. The argument is not updated here, so callers
		/// should use the returned Address.
		/// </summary>
		public static async Task<WebAPI.Shared.Address> SaveClientOrUserAddress(WebAPI.Shared.Address address) {

			try {

				string serviceRoute = "api/" + ServiceName + "/SaveClientOrUserAddress";

				var httpClientInstance = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

				using (var httpResponse = await httpClientInstance.PostAsync(serviceRoute, new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(address), Encoding.UTF8, "application/json"))) {

					using (System.IO.Stream s = await httpResponse.Content.ReadAsStreamAsync()) {
						JsonSerializer serializer = new JsonSerializer();
						using (System.IO.StreamReader sr = new System.IO.StreamReader(s)) {
							using (JsonTextReader jsonTextReader = new JsonTextReader(sr)) {

								return serializer.Deserialize<WebAPI.Shared.Address>(jsonTextReader);

							}
						}
					}
				}
			} catch (Exception exception) {
				throw new TortaraException("", CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().ToString(), exception);
			}
		}
	}
}
