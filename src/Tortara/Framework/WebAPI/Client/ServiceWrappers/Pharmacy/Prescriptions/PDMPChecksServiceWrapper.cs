/*
 * Wraps the server's PDMPChecks endpoints, every one of them a GET built as
 * api/PDMPChecks/<action>. Two calls return a Uri, one returns a PDMPResponse, and three return a
 * bool. Each call sends through the JSON client HttpClientHelper returns for
 * MasterAuthTokenSingleton.Instance.BaseURL and deserializes the body with Newtonsoft.Json. The
 * file imports only an alias for HttpResponseMessage from System.Net.Http, which is all the calls
 * need from that namespace.
 */
using Newtonsoft.Json;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Pharmacy.Shared.PDMP.DrFirst;
using System;
using System.Reflection;
using System.Threading.Tasks;
using HttpResponseMessage = System.Net.Http.HttpResponseMessage;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Pharmacy.Prescriptions
{
	public static class PDMPChecksServiceWrapper
	{
		#region Private properties

		/// <summary>
		/// Route segment after api/ for all six calls in this class.
		/// </summary>
		private static string ServiceName = "PDMPChecks";
		/// <summary>
		/// Passed to TortaraException so failures are reported against this class.
		/// </summary>
		private static string CLASS_NAME = "PDMPChecksServiceWrapper";

		#endregion Private properties

		/// <summary>
		/// patientID and userID are formatted into the query, so 7 and 3 give
		/// ?patientID=7&amp;userID=3. Newtonsoft.Json reads the body, a JSON string, into a Uri; a
		/// body of null gives null.
		/// </summary>
		public static async Task<Uri> GetLogicoyPDMPUri(int patientID, int userID)
		{
			try
			{
				string urlString = string.Format("api/{0}/GetLogicoyPDMPUri?patientID={1}&userID={2}", ServiceName, patientID, userID);
				using (HttpResponseMessage response = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(urlString))
				{
					return JsonConvert.DeserializeObject<Uri>(response.Content.ReadAsStringAsync().Result);
				}
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
			}
		}

		/// <summary>
		/// Takes no arguments; the body is read into a Uri the same way as the call above.
		/// </summary>
		public static async Task<Uri> GetNonIntegratedPDMPUri()
		{
			try
			{
				string urlString = "api/" + ServiceName + "/GetNonIntegratedPDMPUri";
				using (HttpResponseMessage response = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(urlString))
				{
					return JsonConvert.DeserializeObject<Uri>(response.Content.ReadAsStringAsync().Result);
				}
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
			}
		}

		/// <summary>
		/// Sends the same patientID and userID query as the first Uri call but reads the body into
		/// a PDMPResponse object.
		/// </summary>
		public static async Task<PDMPResponse> GetDrFirstPDMPResponse(int patientID, int userID)
		{
			try
			{
				string urlString = string.Format("api/{0}/GetDrFirstPDMPResponse?patientID={1}&userID={2}", ServiceName, patientID, userID);
				using (HttpResponseMessage response = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(urlString))
				{
					return JsonConvert.DeserializeObject<PDMPResponse>(response.Content.ReadAsStringAsync().Result);
				}
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
			}
		}

		/// <summary>
		/// Parameterless GET whose body is read as a bool.
		/// </summary>
		public static async Task<bool> PDMPIsActive()
		{
			try
			{
				string urlString = "api/" + ServiceName + "/PDMPIsActive";
				using (HttpResponseMessage response = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(urlString))
				{
					return JsonConvert.DeserializeObject<bool>(response.Content.ReadAsStringAsync().Result);
				}
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
			}
		}

		/// <summary>
		/// Parameterless GET against a second flag action; the body is read as a bool.
		/// </summary>
		public static async Task<bool> DrFirstPDMPIsActive()
		{
			try
			{
				string urlString = "api/" + ServiceName + "/DrFirstPDMPIsActive";
				using (HttpResponseMessage response = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(urlString))
				{
					return JsonConvert.DeserializeObject<bool>(response.Content.ReadAsStringAsync().Result);
				}
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
			}
		}

		/// <summary>
		/// The parameter is userId but the query key is userID; only the key string reaches the
		/// server. The reply is read as a bool.
		/// </summary>
		public static async Task<bool> CurrentUserIsProvider(int userId)
		{
			try
			{
				string urlString = string.Format("api/{0}/CurrentUserIsProvider?userID={1}", ServiceName, userId);
				using (HttpResponseMessage response = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(urlString))
				{
					return JsonConvert.DeserializeObject<bool>(response.Content.ReadAsStringAsync().Result);
				}
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
			}
		}
	}
}
