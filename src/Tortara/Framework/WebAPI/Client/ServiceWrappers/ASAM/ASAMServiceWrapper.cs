/*
 * Calls the server's ASAM routes over HTTP and turns each JSON reply into a typed result. Every
 * method follows one pattern: build a relative route, get a client for the singleton's base
 * address, send a GET or POST, and deserialize the whole body inside the using block, so the body
 * is read before the response is disposed. The methods share no state beyond CLASS_NAME and the
 * singleton's base address, and they can be called in any order. The three Map...Data POSTs send
 * JSON text wrapped as a JSON string. The GetSaved...Json GETs expect that same wrapping back and
 * return the unwrapped text.
 */
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.ASAM {
	/// <summary>
	/// Static wrappers around the server's ASAM routes. Each call takes the base address from
	/// MasterAuthTokenSingleton when it runs, and any failure, including transport errors and
	/// bodies that don't deserialize to the expected type, is rethrown as a TortaraException that
	/// wraps the cause.
	/// </summary>
	public static class ASAMServiceWrapper {

		/// <summary>
		/// This name is passed to every TortaraException raised here, so errors from this class
		/// are reported under it.
		/// </summary>
		public static string CLASS_NAME = "ASAMTokenServiceWrapper";
		private const string ServiceName = "Token";

		/// <summary>
		/// Posts text as a JSON string literal, so abc is sent as "abc" and a null text as null.
		/// The reply must itself be a JSON string, and it is returned without its quotes.
		/// </summary>
		public static async Task<string> SignWithCertificate(string text) {

			try {

				string serviceRoute = "api/ASAM/SignWithCertificate";

				// The base address is read here on each call and is not kept in this class.
				var httpClientInstance = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

				using (var httpResponse = await httpClientInstance.PostAsync(serviceRoute, new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(text), Encoding.UTF8, "application/json"))) {

					// The response status is not consulted. Whatever body comes back is parsed,
					// and a body that is not a JSON string raises an exception that the catch
					// below wraps.
					return Newtonsoft.Json.JsonConvert.DeserializeObject<string>(httpResponse.Content.ReadAsStringAsync().Result);
				}
			} catch (Exception exception) {
				// The message is empty; the original exception travels as the inner exception,
				// alongside CLASS_NAME and the method text.
				throw new TortaraException("", CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().ToString(), exception);
			}
		}
		/// <summary>
		/// Both ids go into the query unescaped. A Guid formats as 32 hex digits in hyphenated
		/// groups and an int as digits, so neither contains characters that need escaping.
		/// </summary>
		public static async Task<Guid> MapPatient(Guid guid, int patientID) {

			try {

				string serviceRoute = string.Format("api/ASAM/MapPatient?asamPatientId={0}&patientId={1}", guid, patientID);

				var httpClientInstance = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

				using (var httpResponse = await httpClientInstance.GetAsync(serviceRoute)) {

					// Newtonsoft reads a Guid from a quoted JSON string, so the reply must be the
					// Guid in quotes. Any other body is wrapped by the catch.
					return Newtonsoft.Json.JsonConvert.DeserializeObject<Guid>(httpResponse.Content.ReadAsStringAsync().Result);
				}
			} catch (Exception exception) {
				throw new TortaraException("", CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().ToString(), exception);
			}
		}
		/// <summary>
		/// Looks up the patient's Guid from the integer id; GetPatientIdFromGuid does the reverse
		/// lookup.
		/// </summary>
		public static async Task<Guid> GetPatientGuid(int patientID) {

			try {

				string serviceRoute = string.Format("api/ASAM/GetPatientGuid?patientId={0}", patientID);

				var httpClientInstance = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

				using (var httpResponse = await httpClientInstance.GetAsync(serviceRoute)) {

					return Newtonsoft.Json.JsonConvert.DeserializeObject<Guid>(httpResponse.Content.ReadAsStringAsync().Result);
				}
			} catch (Exception exception) {
				throw new TortaraException("", CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().ToString(), exception);
			}
		}
		/// <summary>
		/// The Guid parameter is named patientID and is sent as the patientId query value in
		/// hyphenated form. The reply is parsed as a JSON number.
		/// </summary>
		public static async Task<int> GetPatientIdFromGuid(Guid patientID) {

			try {

				string serviceRoute = string.Format("api/ASAM/GetPatientIdFromGuid?patientId={0}", patientID);

				var httpClientInstance = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

				using (var httpResponse = await httpClientInstance.GetAsync(serviceRoute)) {

					return Newtonsoft.Json.JsonConvert.DeserializeObject<int>(httpResponse.Content.ReadAsStringAsync().Result);
				}
			} catch (Exception exception) {
				throw new TortaraException("", CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().ToString(), exception);
			}
		}
		/// <summary>
		/// A null name is sent as an empty value. For example, (null, "Intake Form") produces
		/// wellKnownName=&amp;currentDisplayName=Intake%20Form.
		/// </summary>
		public static async Task<int> CheckForDocSubtype(string wellKnownName, string currentDisplayName) {

			try {

				// Both names are escaped before they are placed in the query, so a name containing
				// & or # reaches the service as given.
				string serviceRoute = "api/ASAM/CheckForDocSubtype?wellKnownName=" + Uri.EscapeDataString(wellKnownName ?? "") + "&currentDisplayName=" + Uri.EscapeDataString(currentDisplayName ?? "");

				var httpClientInstance = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

				using (var httpResponse = await httpClientInstance.GetAsync(serviceRoute)) {

					return Newtonsoft.Json.JsonConvert.DeserializeObject<int>(httpResponse.Content.ReadAsStringAsync().Result);
				}
			} catch (Exception exception) {
				throw new TortaraException("", CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().ToString(), exception);
			}
		}
		/// <summary>
		/// A bool formats as True or False, so a docId of 12 with narrative false ends the query
		/// with docId=12&amp;narrative=False.
		/// </summary>
		public static async Task<int> MapAssessmentToDocument(Guid assessKey, int docId, bool narrative) {

			try {

				string serviceRoute = string.Format("api/ASAM/MapAssessmentToDocument?assessKey={0}&docId={1}&narrative={2}", assessKey, docId, narrative);

				var httpClientInstance = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

				using (var httpResponse = await httpClientInstance.GetAsync(serviceRoute)) {

					return Newtonsoft.Json.JsonConvert.DeserializeObject<int>(httpResponse.Content.ReadAsStringAsync().Result);
				}
			} catch (Exception exception) {
				throw new TortaraException("", CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().ToString(), exception);
			}
		}
		/// <summary>
		/// The only query value is docId, and the reply must be JSON true or false.
		/// </summary>
		public static async Task<bool> CheckForMappedAssessment(int docId) {

			try {

				string serviceRoute = string.Format("api/ASAM/CheckForMappedAssessment?docId={0}", docId);

				var httpClientInstance = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

				using (var httpResponse = await httpClientInstance.GetAsync(serviceRoute)) {

					return Newtonsoft.Json.JsonConvert.DeserializeObject<bool>(httpResponse.Content.ReadAsStringAsync().Result);
				}
			} catch (Exception exception) {
				throw new TortaraException("", CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().ToString(), exception);
			}
		}
		/// <summary>
		/// Sent as a GET with docId in the query, like the lookups. The reply is parsed as a JSON
		/// bool.
		/// </summary>
		public static async Task<bool> UnmapReportDoc(int docId) {

			try {

				string serviceRoute = string.Format("api/ASAM/UnmapReportDoc?docId={0}", docId);

				var httpClientInstance = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

				using (var httpResponse = await httpClientInstance.GetAsync(serviceRoute)) {

					return Newtonsoft.Json.JsonConvert.DeserializeObject<bool>(httpResponse.Content.ReadAsStringAsync().Result);
				}
			} catch (Exception exception) {
				throw new TortaraException("", CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().ToString(), exception);
			}
		}

		/// <summary>
		/// displayName and wellKnownName are escaped into the query, as in CheckForDocSubtype.
		/// </summary>
		public static async Task<Guid> MapAssessment(int patientID, Guid assessmentId, string wellKnownName, string displayName) {

			try {

				// patientID and assessmentId are formatted directly, while both names are escaped,
				// and a null name is sent as an empty value. For example, "Intake Form" becomes
				// displayName=Intake%20Form.
				string serviceRoute = string.Format("api/ASAM/MapAssessment?patientId={0}&assessmentId={1}&wellKnownName={2}&displayName={3}", patientID, assessmentId, Uri.EscapeDataString(wellKnownName ?? ""), Uri.EscapeDataString(displayName ?? ""));

				var httpClientInstance = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

				using (var httpResponse = await httpClientInstance.GetAsync(serviceRoute)) {

					return Newtonsoft.Json.JsonConvert.DeserializeObject<Guid>(httpResponse.Content.ReadAsStringAsync().Result);
				}
			} catch (Exception exception) {
				throw new TortaraException("", CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().ToString(), exception);
			}
		}
		/// <summary>
		/// Each element arrives as a JSON object with Item1, Item2 and Item3, which Newtonsoft
		/// matches to the Tuple's constructor. A JSON null body yields a null list, not an empty
		/// one.
		/// </summary>
		public static async Task<List<Tuple<Guid, int, int>>> GetAssessmentDocMappings() {

			try {

				string serviceRoute = "api/ASAM/GetAssessmentDocMappings";

				var httpClientInstance = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

				using (var httpResponse = await httpClientInstance.GetAsync(serviceRoute)) {

					return Newtonsoft.Json.JsonConvert.DeserializeObject<List<Tuple<Guid, int, int>>>(httpResponse.Content.ReadAsStringAsync().Result);
				}
			} catch (Exception exception) {
				throw new TortaraException("", CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().ToString(), exception);
			}
		}

		/// <summary>
		/// Parsed from a JSON array of Guid strings; an empty array gives an empty list.
		/// </summary>
		public static async Task<List<Guid>> GetSavedAssessmentGuids() {

			try {

				string serviceRoute = "api/ASAM/GetSavedAssessmentGuids";

				var httpClientInstance = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

				using (var httpResponse = await httpClientInstance.GetAsync(serviceRoute)) {

					return Newtonsoft.Json.JsonConvert.DeserializeObject<List<Guid>>(httpResponse.Content.ReadAsStringAsync().Result);
				}
			} catch (Exception exception) {
				throw new TortaraException("", CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().ToString(), exception);
			}
		}
		/// <summary>
		/// asamAssessmentJson is already JSON text but is serialized again, so {"a":1} travels as
		/// the string "{\"a\":1}". The three ids go in the query, and the reply is parsed as an
		/// int.
		/// </summary>
		public static async Task<int> MapAssessmentData(int patientId, Guid patientAsamGuid, Guid asamGuid, string asamAssessmentJson) {

			try {

				string serviceRoute = string.Format("api/ASAM/MapAssessmentData?patientId={0}&patientAsamGuid={1}&asamGuid={2}", patientId, patientAsamGuid, asamGuid);

				var httpClientInstance = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

				using (var httpResponse = await httpClientInstance.PostAsync(serviceRoute, new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(asamAssessmentJson), Encoding.UTF8, "application/json"))) {

					return Newtonsoft.Json.JsonConvert.DeserializeObject<int>(httpResponse.Content.ReadAsStringAsync().Result);
				}
			} catch (Exception exception) {
				throw new TortaraException("", CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().ToString(), exception);
			}
		}
		/// <summary>
		/// Undoes the wrapping used by the POSTs: the reply must be a JSON string, and its content
		/// is returned as raw JSON text for the caller to parse.
		/// </summary>
		public static async Task<string> GetSavedAssessmentJson(Guid asamAssessKey) {

			try {

				string serviceRoute = string.Format("api/ASAM/GetSavedAssessmentJson?asamAssessKey={0}", asamAssessKey);

				var httpClientInstance = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

				using (var httpResponse = await httpClientInstance.GetAsync(serviceRoute)) {

					return Newtonsoft.Json.JsonConvert.DeserializeObject<string>(httpResponse.Content.ReadAsStringAsync().Result);
				}
			} catch (Exception exception) {
				throw new TortaraException("", CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().ToString(), exception);
			}
		}
		/// <summary>
		/// Same shape as MapAssessmentData with a different route: asamScoreJson is wrapped as a
		/// JSON string in the body, and the ids go in the query.
		/// </summary>
		public static async Task<int> MapScoreSummaryData(int patientId, Guid patientAsamGuid, Guid asamGuid, string asamScoreJson) {

			try {

				string serviceRoute = string.Format("api/ASAM/MapScoreSummaryData?patientId={0}&patientAsamGuid={1}&asamGuid={2}", patientId, patientAsamGuid, asamGuid);

				var httpClientInstance = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

				using (var httpResponse = await httpClientInstance.PostAsync(serviceRoute, new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(asamScoreJson), Encoding.UTF8, "application/json"))) {

					return Newtonsoft.Json.JsonConvert.DeserializeObject<int>(httpResponse.Content.ReadAsStringAsync().Result);
				}
			} catch (Exception exception) {
				throw new TortaraException("", CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().ToString(), exception);
			}
		}
		/// <summary>
		/// The reply is unwrapped from a JSON string into plain text, as in GetSavedAssessmentJson.
		/// </summary>
		public static async Task<string> GetSavedScoreSummaryJson(Guid asamAssessKey) {

			try {

				string serviceRoute = string.Format("api/ASAM/GetSavedScoreSummaryJson?asamAssessKey={0}", asamAssessKey);

				var httpClientInstance = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

				using (var httpResponse = await httpClientInstance.GetAsync(serviceRoute)) {

					return Newtonsoft.Json.JsonConvert.DeserializeObject<string>(httpResponse.Content.ReadAsStringAsync().Result);
				}
			} catch (Exception exception) {
				throw new TortaraException("", CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().ToString(), exception);
			}
		}
		/// <summary>
		/// Parsed from a JSON array; a JSON null body gives null instead of an empty list.
		/// </summary>
		public static async Task<List<Guid>> GetSavedScoreSummaryGuids() {

			try {

				string serviceRoute = "api/ASAM/GetSavedScoreSummaryGuids";

				var httpClientInstance = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

				using (var httpResponse = await httpClientInstance.GetAsync(serviceRoute)) {

					return Newtonsoft.Json.JsonConvert.DeserializeObject<List<Guid>>(httpResponse.Content.ReadAsStringAsync().Result);
				}
			} catch (Exception exception) {
				throw new TortaraException("", CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().ToString(), exception);
			}
		}
		/// <summary>
		/// Posts the score JSON wrapped as a JSON string to the score-detail route, with the same
		/// query ids as MapScoreSummaryData.
		/// </summary>
		public static async Task<int> MapScoreDetailData(int patientId, Guid patientAsamGuid, Guid asamGuid, string asamScoreJson) {

			try {

				string serviceRoute = string.Format("api/ASAM/MapScoreDetailData?patientId={0}&patientAsamGuid={1}&asamGuid={2}", patientId, patientAsamGuid, asamGuid);

				var httpClientInstance = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

				using (var httpResponse = await httpClientInstance.PostAsync(serviceRoute, new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(asamScoreJson), Encoding.UTF8, "application/json"))) {

					return Newtonsoft.Json.JsonConvert.DeserializeObject<int>(httpResponse.Content.ReadAsStringAsync().Result);
				}
			} catch (Exception exception) {
				throw new TortaraException("", CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().ToString(), exception);
			}
		}
		/// <summary>
		/// Returns the score-detail text unwrapped from its JSON string reply.
		/// </summary>
		public static async Task<string> GetSavedScoreDetailJSON(Guid asamAssessKey) {

			try {

				string serviceRoute = string.Format("api/ASAM/GetSavedScoreDetailJSON?asamAssessKey={0}", asamAssessKey);

				var httpClientInstance = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

				using (var httpResponse = await httpClientInstance.GetAsync(serviceRoute)) {

					return Newtonsoft.Json.JsonConvert.DeserializeObject<string>(httpResponse.Content.ReadAsStringAsync().Result);
				}
			} catch (Exception exception) {
				throw new TortaraException("", CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().ToString(), exception);
			}
		}
		/// <summary>
		/// Parsed from a JSON array of Guid strings returned by the score-detail route.
		/// </summary>
		public static async Task<List<Guid>> GetSavedScoreDetailGuids() {

			try {

				string serviceRoute = "api/ASAM/GetSavedScoreDetailGuids";

				var httpClientInstance = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);

				using (var httpResponse = await httpClientInstance.GetAsync(serviceRoute)) {

					return Newtonsoft.Json.JsonConvert.DeserializeObject<List<Guid>>(httpResponse.Content.ReadAsStringAsync().Result);
				}
			} catch (Exception exception) {
				throw new TortaraException("", CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().ToString(), exception);
			}
		}
	}
}
