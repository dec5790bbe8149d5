/*
 * Wraps the server's Preparation endpoints as static async calls. Each method builds
 * api/Preparation/<action>, calls it through the JSON client HttpClientHelper returns for
 * MasterAuthTokenSingleton.Instance.BaseURL, and turns the body into its return type with
 * Newtonsoft.Json. Delete and Retrieve address one record by a long lID in a GET query,
 * DeletePaddingLabels sends a GET with no arguments, and FillProperties and Insert post a JSON
 * body. Every failure is rethrown as TortaraException tagged with this class's name and the
 * failing method.
 */
using Newtonsoft.Json;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Preparation;
using System;
using System.Data;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Pharmacy.PrepCode
{
	public static class PreparationServiceWrapper
	{
		#region Private properties

		/// <summary>
		/// Route segment after api/ for all five calls in this class.
		/// </summary>
		private static string ServiceName = "Preparation";
		private static string CLASS_NAME = "PreparationServiceWrapper";

		#endregion Private properties

		/// <summary>
		/// lID is formatted into the query, so 42 gives api/Preparation/Delete?lID=42. The int in
		/// the reply body is returned as read.
		/// </summary>
		public static async Task<int> Delete(long lID)
		{
			try
			{
				string urlString = string.Format("api/{0}/Delete?lID={1}", ServiceName, lID);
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
		/// Sends a parameterless GET and returns the int from the reply body.
		/// </summary>
		public static async Task<int> DeletePaddingLabels()
		{
			try
			{
				string urlString = "api/" + ServiceName + "/DeletePaddingLabels";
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
		/// Newtonsoft.Json writes the DataSet as a JSON object keyed by table name, each table an
		/// array of row objects keyed by column name. The reply is read back as a single
		/// Preparation.
		/// </summary>
		public static async Task<Tortara.Framework.WebAPI.Pharmacy.Shared.Preparation.Preparation> FillProperties(DataSet ds)
		{
			try
			{
				string urlString = "api/" + ServiceName + "/FillProperties";
				using (System.Net.Http.HttpResponseMessage response = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(urlString, new StringContent(JsonConvert.SerializeObject(ds), Encoding.UTF8, "application/json")))
				{
					return JsonConvert.DeserializeObject<Tortara.Framework.WebAPI.Pharmacy.Shared.Preparation.Preparation>(response.Content.ReadAsStringAsync().Result);
				}
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
			}
		}

		/// <summary>
		/// Posts the DTO and reads the reply body as a long, the same type that Delete and Retrieve
		/// take as lID.
		/// </summary>
		public static async Task<long> Insert(PrepDTO dto)
		{
			try
			{
				string urlString = "api/" + ServiceName + "/Insert";
				using (System.Net.Http.HttpResponseMessage response = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(urlString, new StringContent(JsonConvert.SerializeObject(dto), Encoding.UTF8, "application/json")))
				{
					return JsonConvert.DeserializeObject<long>(response.Content.ReadAsStringAsync().Result);
				}
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
			}
		}

		/// <summary>
		/// Sends lID in the query the same way as Delete and reads the reply as a Preparation.
		/// </summary>
		public static async Task<Tortara.Framework.WebAPI.Pharmacy.Shared.Preparation.Preparation> Retrieve(long lID)
		{
			try
			{
				string urlString = string.Format("api/{0}/Retrieve?lID={1}", ServiceName, lID);
				using (System.Net.Http.HttpResponseMessage response = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(urlString))
				{
					return JsonConvert.DeserializeObject<Tortara.Framework.WebAPI.Pharmacy.Shared.Preparation.Preparation>(response.Content.ReadAsStringAsync().Result);
				}
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
			}
		}
	}
}
