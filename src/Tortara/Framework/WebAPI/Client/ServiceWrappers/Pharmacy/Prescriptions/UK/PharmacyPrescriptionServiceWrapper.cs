/*
 * Wraps the server's PharmacyPrescription endpoints. FillProperties posts a DataSet,
 * GetPharmacyPrescription fetches one record by int id, and SavePharmacyPrescription posts a
 * PharmacyPrescription. All three read a PharmacyPrescription from the reply body with
 * Newtonsoft.Json, using the client HttpClientHelper returns for
 * MasterAuthTokenSingleton.Instance.BaseURL. Any failure is rethrown as TortaraException.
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

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Pharmacy.Prescriptions.UK
{
	public static class PharmacyPrescriptionServiceWrapper
	{
		#region Private properties

		/// <summary>
		/// Route segment after api/ for all three calls in this class.
		/// </summary>
		private static string ServiceName = "PharmacyPrescription";
		private static string CLASS_NAME = "PharmacyPrescriptionServiceWrapper";

		#endregion Private properties
		
		/// <summary>
		/// The DataSet is serialized by Newtonsoft.Json as an object keyed by table name, each
		/// table an array of row objects; the reply is read as one PharmacyPrescription.
		/// </summary>
		public static async Task<PharmacyPrescription> FillProperties(DataSet dataSet)
		{
			try
			{
				string urlString = "api/" + ServiceName + "/FillProperties";
				using (HttpResponseMessage response = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(urlString, new StringContent(JsonConvert.SerializeObject(dataSet), Encoding.UTF8, "application/json")))
				{
					return JsonConvert.DeserializeObject<PharmacyPrescription>(response.Content.ReadAsStringAsync().Result);
				}
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
			}
		}

		/// <summary>
		/// The id is formatted into the query, so 15 gives
		/// api/PharmacyPrescription/GetPharmacyPrescription?pharmacyPrescriptionID=15.
		/// </summary>
		public static async Task<PharmacyPrescription> GetPharmacyPrescription(int pharmacyPrescriptionID)
		{
			try
			{
				string urlString = string.Format("api/{0}/GetPharmacyPrescription?pharmacyPrescriptionID={1}", ServiceName, pharmacyPrescriptionID);
				using (HttpResponseMessage response = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(urlString))
				{
					return JsonConvert.DeserializeObject<PharmacyPrescription>(response.Content.ReadAsStringAsync().Result);
				}
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
			}
		}

		/// <summary>
		/// Returns a new object deserialized from the server's reply, not the instance passed in.
		/// Callers that need values set during the save must use the returned object.
		/// </summary>
		public static async Task<PharmacyPrescription> SavePharmacyPrescription(PharmacyPrescription pharmacyPrescription)
		{
			try
			{
				string urlString = "api/" + ServiceName + "/SavePharmacyPrescription";

				using (HttpResponseMessage response = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(urlString, new StringContent(JsonConvert.SerializeObject(pharmacyPrescription),Encoding.UTF8, "application/json")))
				{
					return JsonConvert.DeserializeObject<PharmacyPrescription>(response.Content.ReadAsStringAsync().Result);
				}
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
			}
		}
	}
}
