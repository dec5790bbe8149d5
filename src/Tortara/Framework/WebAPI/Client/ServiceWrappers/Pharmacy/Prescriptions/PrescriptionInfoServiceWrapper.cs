/*
 * Wraps the server's PrescriptionInfo endpoints. GetPrescriptionInfo sends a GET with the patient,
 * a date and a drug type in the query and reads a PrescriptionInfo. The other two calls post a
 * PrescriptionInfo as UTF-8 JSON and parse the reply body as an int. The client comes from
 * HttpClientHelper for MasterAuthTokenSingleton.Instance.BaseURL, and every failure is rethrown as
 * TortaraException.
 */
using System;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Prescriptions;
using Tortara.Framework.WebAPI.Shared.UtilClasses;
using Tortara.Framework.ExceptionManagement;


namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Pharmacy.Prescriptions
{
	public static class PrescriptionInfoServiceWrapper
	{
		#region Private properties

		private static string ServiceName = "PrescriptionInfo";
		private static string CLASS_NAME = "PrescriptionInfoServiceWrapper";

		#endregion Private properties

		/// <summary>
		/// The DateTime is turned into text by WebAPICommonMethods.GetIS06801StringFromDate before
		/// it goes into the query, so the format the server receives is set by that method, not by
		/// the current culture.
		/// </summary>
		public static async Task<PrescriptionInfo> GetPrescriptionInfo(int patientID, DateTime date, int drug_type_id)
		{
			try
			{
				string dateString = Tortara.Framework.WebAPI.Shared.UtilClasses.WebAPICommonMethods.GetIS06801StringFromDate(date);
				string urlString = string.Format("api/{0}/GetPrescriptionInfo?patientID={1}&date={2}&drug_type_id={3}", ServiceName, patientID, dateString, drug_type_id);
				using (HttpResponseMessage response = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(urlString))
				{
					return JsonConvert.DeserializeObject<PrescriptionInfo>(response.Content.ReadAsStringAsync().Result);
				}
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
			}
		}

		/// <summary>
		/// The reply body is parsed with Convert.ToInt32 rather than JSON, so it must be plain
		/// integer text. For example 3 gives 3, while a quoted "3" or an empty body throws
		/// FormatException, which the catch wraps.
		/// </summary>
		public static async Task<int> GetPrescriptionInfoCountValidation(PrescriptionInfo prescriptionInfo)
		{
			try
			{
				string urlString = "api/" + ServiceName + "/GetPrescriptionInfoCountValidation";
				using (HttpResponseMessage response = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(urlString, new StringContent(JsonConvert.SerializeObject(prescriptionInfo), Encoding.UTF8, "application/json")))
				{
					return Convert.ToInt32(response.Content.ReadAsStringAsync().Result);
				}
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
			}
		}

		 /// <summary>
		 /// overrideAuthToken is passed as the second argument to GetHttpClientJson; it defaults to
		 /// null. The reply is parsed with Convert.ToInt32 as in the call above.
		 /// </summary>
		 public static async Task<int> SavePrescriptionInfo(PrescriptionInfo prescriptionInfo, string overrideAuthToken = null)
		 {
			try
			{
				string urlString = "api/" + ServiceName + "/SavePrescriptionInfo";
				using (HttpResponseMessage response = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL, overrideAuthToken).PostAsync(urlString, new StringContent(JsonConvert.SerializeObject(prescriptionInfo), Encoding.UTF8, "application/json")))
				{
					return Convert.ToInt32(response.Content.ReadAsStringAsync().Result);
				}
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
			}
		 }
	}
}
