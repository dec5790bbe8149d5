/*
 * Wraps the server's PreparationCollection endpoints as static async calls. Each method builds a
 * relative URL of the form api/PreparationCollection/<action>, sends it through the JSON client
 * that HttpClientHelper returns for MasterAuthTokenSingleton.Instance.BaseURL, and turns the
 * response body into its return type with Newtonsoft.Json. Add, InsertfromSingleDoseCollection and
 * Remove post a PrepCollectionDTO as a UTF-8 JSON body. DeleteAll, Insert, Retrieve and
 * RetrieveGrouped send their arguments in the query string of a GET. The class holds no state
 * between calls beyond its two static name strings, so the calls carry no ordering rule of their
 * own.
 */
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Preparation;
using Newtonsoft.Json;
using System;
using System.Globalization;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Pharmacy.PrepCode
{
	public static class PreparationCollectionServiceWrapper
	{
		#region Private properties

		/// <summary>
		/// Route segment placed after api/ in the URL of all seven calls, so changing it moves
		/// every request of this class to another controller.
		/// </summary>
		private static string ServiceName = "PreparationCollection";
		/// <summary>
		/// Given to every TortaraException thrown here, so a failure names this wrapper as its
		/// source.
		/// </summary>
		private static string CLASS_NAME = "PreparationCollectionServiceWrapper";

		#endregion Private properties

		/// <summary>
		/// Posts the DTO serialized with default Newtonsoft settings and returns the body
		/// deserialized as a Preparation; a body holding the JSON literal null yields null rather
		/// than an exception.
		/// </summary>
		public static async Task<Tortara.Framework.WebAPI.Pharmacy.Shared.Preparation.Preparation> Add(PrepCollectionDTO PreparationCollectionDTO)
		{
			try
			{
				string urlString = "api/" + ServiceName + "/Add";
				// The using block disposes the response once the body has been read and
				// deserialized.
				using (System.Net.Http.HttpResponseMessage response = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(urlString, new StringContent(JsonConvert.SerializeObject(PreparationCollectionDTO), Encoding.UTF8, "application/json")))
				{
					return JsonConvert.DeserializeObject<Tortara.Framework.WebAPI.Pharmacy.Shared.Preparation.Preparation>(response.Content.ReadAsStringAsync().Result);
				}
			}
			catch (Exception ex)
			{
				// Any failure, from getting the client through deserializing the body, is rethrown
				// as TortaraException with an empty message, this class name, the current method's
				// signature and the original exception as the inner one.
				throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
			}
		}

		/// <summary>
		/// Sends the four arguments as a GET query and returns the integer written in the body. For
		/// example piSiteId 3, piUserId 12, workstation WS1 and area PH give
		/// api/PreparationCollection/DeleteAll?piSiteId=3&amp;piUserId=12&amp;psWorkstationID=WS1&amp;psProgramArea=PH.
		/// </summary>
		public static async Task<int> DeleteAll(int piSiteId, int piUserId, string psWorkstationID, string psProgramArea)
		{
			try
			{
				string urlString = string.Format("api/{0}/DeleteAll?piSiteId={1}&piUserId={2}&psWorkstationID={3}&psProgramArea={4}", ServiceName, piSiteId, piUserId, psWorkstationID, psProgramArea);
				using (System.Net.Http.HttpResponseMessage response = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(urlString))
				{
					return JsonConvert.DeserializeObject<int>(response.Content.ReadAsStringAsync().Result);
				}
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
			}
		}

		/// <summary>
		/// The two dispense dates are passed on exactly as the caller formatted them, with no
		/// conversion here. The two bools go through string.Format and so appear as True or False,
		/// e.g. pbDeleteRecords=False. The body is read as an int.
		/// </summary>
		public static async Task<int> Insert(string psDispenseDateStart, string psDispenseDateEnd, int piUserId, int piSiteId, string psWorkstationID, string psProgramArea, bool pbInclcudeAbsent, bool pbDeleteRecords)
		{
			try
			{
				var urlString = "api/" + ServiceName + "/Insert"
	 + "?psDispenseDateStart=" + psDispenseDateStart
	 + "&psDispenseDateEnd=" + psDispenseDateEnd
	 + "&" + string.Format("piUserId={0}&", piUserId)
	 + string.Format("piSiteId={0}&", piSiteId)
	 + "psWorkstationID=" + psWorkstationID
	 + "&psProgramArea=" + psProgramArea
	 + "&" + string.Format("pbInclcudeAbsent={0}&", pbInclcudeAbsent)
	 + string.Format("pbDeleteRecords={0}", pbDeleteRecords);
				using (System.Net.Http.HttpResponseMessage response = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(urlString))
				{
					return JsonConvert.DeserializeObject<int>(response.Content.ReadAsStringAsync().Result);
				}
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
			}
		}

		/// <summary>
		/// Same POST pattern as Add, against the InsertfromSingleDoseCollection action, but the
		/// reply body is read as an int instead of a Preparation.
		/// </summary>
		public static async Task<int> InsertfromSingleDoseCollection(PrepCollectionDTO PreparationCollectionDTO)
		{
			try
			{
				string urlString = "api/" + ServiceName + "/InsertfromSingleDoseCollection";
				using (System.Net.Http.HttpResponseMessage response = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(urlString, new StringContent(JsonConvert.SerializeObject(PreparationCollectionDTO), Encoding.UTF8, "application/json")))
				{
					return JsonConvert.DeserializeObject<int>(response.Content.ReadAsStringAsync().Result);
				}
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
			}
		}

		/// <summary>
		/// Posts the DTO to the Remove action the same way as Add and reads the reply body as an
		/// int.
		/// </summary>
		public static async Task<int> Remove(PrepCollectionDTO PreparationCollectionDTO)
		{
			try
			{
				string urlString = "api/" + ServiceName + "/Remove";
				using (System.Net.Http.HttpResponseMessage response = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(urlString, new StringContent(JsonConvert.SerializeObject(PreparationCollectionDTO), Encoding.UTF8, "application/json")))
				{
					return JsonConvert.DeserializeObject<int>(response.Content.ReadAsStringAsync().Result);
				}
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
			}
		}

		/// <summary>
		/// pbGroupRecords is written as True or False, and psRxNumber closes the query with no
		/// trailing separator. The body is read as a PreparationCollection.
		/// </summary>
		public static async Task<Tortara.Framework.WebAPI.Pharmacy.Shared.Preparation.PreparationCollection> Retrieve(int piUserId, string psWorkstationID, string psProgramArea, bool pbGroupRecords, int piPatientId, double dblDoseAmount, int piDoseNumber, string psRxNumber)
		{
			try
			{
				// dblDoseAmount is formatted with the invariant culture, so a value of 2.5 is
				// sent as "2.5" whatever the current culture.
				var urlString = string.Format("api/{0}/Retrieve?piUserId={1}&", ServiceName, piUserId)
	 + "psWorkstationID=" + psWorkstationID
	 + "&psProgramArea=" + psProgramArea
	 + "&" + string.Format("pbGroupRecords={0}&", pbGroupRecords)
	 + string.Format("piPatientId={0}&", piPatientId)
	 + string.Format(CultureInfo.InvariantCulture, "dblDoseAmount={0}&", dblDoseAmount)
	 + string.Format("piDoseNumber={0}&", piDoseNumber)
	 + "psRxNumber=" + psRxNumber;
				using (System.Net.Http.HttpResponseMessage response = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(urlString))
				{
					return JsonConvert.DeserializeObject<Tortara.Framework.WebAPI.Pharmacy.Shared.Preparation.PreparationCollection>(response.Content.ReadAsStringAsync().Result);
				}
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
			}
		}

		/// <summary>
		/// Takes the same values as Retrieve minus pbGroupRecords and psRxNumber, so the query ends
		/// at piDoseNumber; the body is read as a PreparationCollection.
		/// </summary>
		public static async Task<Tortara.Framework.WebAPI.Pharmacy.Shared.Preparation.PreparationCollection> RetrieveGrouped(int piUserId, string psWorkstationID, string psProgramArea, int piPatientId, double dblDoseAmount, int piDoseNumber)
		{
			try
			{
				// The dose amount here is also formatted with the invariant culture, so a value of
				// 0.5 is sent as "0.5".
				var urlString = string.Format("api/{0}/RetrieveGrouped?piUserId={1}&", ServiceName, piUserId)
	 + "psWorkstationID=" + psWorkstationID
	 + "&psProgramArea=" + psProgramArea
	 + "&" + string.Format("piPatientId={0}&", piPatientId)
	 + string.Format(CultureInfo.InvariantCulture, "dblDoseAmount={0}&", dblDoseAmount)
	 + string.Format("piDoseNumber={0}", piDoseNumber);
				using (System.Net.Http.HttpResponseMessage response = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(urlString))
				{
					return JsonConvert.DeserializeObject<Tortara.Framework.WebAPI.Pharmacy.Shared.Preparation.PreparationCollection>(response.Content.ReadAsStringAsync().Result);
				}
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
			}
		}
	}
}
