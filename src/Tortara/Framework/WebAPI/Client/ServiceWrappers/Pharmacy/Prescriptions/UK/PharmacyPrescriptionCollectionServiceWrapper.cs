/*
 * Wraps the server's PharmacyPrescriptionCollection endpoints. FillProperties posts a DataSet as
 * JSON and GetPharmacyPrescriptionCollection sends its filters in a GET query. Both read a
 * PharmacyPrescriptionCollection from the body with Newtonsoft.Json, using the client
 * HttpClientHelper returns for MasterAuthTokenSingleton.Instance.BaseURL. Failures are rethrown as
 * TortaraException carrying CLASS_NAME.
 */
using Newtonsoft.Json;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Prescriptions;
using System;
using System.Data;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Tortara.Framework.WebAPI.Shared.UtilClasses;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Pharmacy.Prescriptions.UK
{
	public static class PharmacyPrescriptionCollectionServiceWrapper
	{
		#region Private properties

		/// <summary>
		/// Route segment after api/ for both calls in this class.
		/// </summary>
		private static string ServiceName = "PharmacyPrescriptionCollection";
		private static string CLASS_NAME = "AttendeesServiceWrapper";

		#endregion Private properties

		/// <summary>
		/// Newtonsoft.Json writes the DataSet as an object keyed by table name, each table an array
		/// of row objects; the reply is read as a PharmacyPrescriptionCollection.
		/// </summary>
		public static async Task<PharmacyPrescriptionCollection> FillProperties(DataSet dataSet)
		{
			try
			{
				string urlString = "api/" + ServiceName + "/FillProperties";
				using (HttpResponseMessage response = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(urlString, new StringContent(JsonConvert.SerializeObject(dataSet), Encoding.UTF8, "application/json")))
				{
					return JsonConvert.DeserializeObject<PharmacyPrescriptionCollection>(response.Content.ReadAsStringAsync().Result);
				}
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
			}
		}

		/// <summary>
		/// oldestScriptToRetrieve is converted by WebAPICommonMethods.GetIS06801StringFromDate, and
		/// viewCancelledScripts is written as True or False. For example patient 7 with a limit of
		/// 20 gives
		/// ?patientID=7&amp;maximumNumberOfScripts=20&amp;oldestScriptToRetrieve=&lt;converted
		/// date&gt;&amp;viewCancelledScripts=False.
		/// </summary>
		public static async Task<PharmacyPrescriptionCollection> GetPharmacyPrescriptionCollection(int patientID, int maximumNumberOfScripts, DateTime oldestScriptToRetrieve, bool viewCancelledScripts)
		{
			try
			{
				string dateString = Tortara.Framework.WebAPI.Shared.UtilClasses.WebAPICommonMethods.GetIS06801StringFromDate(oldestScriptToRetrieve);
				string urlString = string.Format("api/{0}/GetPharmacyPrescriptionCollection?patientID={1}&maximumNumberOfScripts={2}&oldestScriptToRetrieve={3}&viewCancelledScripts={4}", ServiceName, patientID, maximumNumberOfScripts, dateString, viewCancelledScripts);
				using (HttpResponseMessage response = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(urlString))
				{
					return JsonConvert.DeserializeObject<PharmacyPrescriptionCollection>(response.Content.ReadAsStringAsync().Result);
				}
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
			}
		}
	}
}
