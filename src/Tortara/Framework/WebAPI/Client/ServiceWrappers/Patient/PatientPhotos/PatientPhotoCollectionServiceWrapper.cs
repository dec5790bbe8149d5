/*
 * Posts patient data as JSON to the PatientPhotoCollection controller and reads back either a
 * photo collection or an integer. GetCollection takes a FilteredPatientCollection, such as the one
 * FilteredPatientCollectionServiceWrapper.GetPatients returns, and gets the matching
 * PatientPhotoCollection. The two update calls send a PatientPhotoCollection back and return the
 * server's integer reply. Every call uses the same client set-up and wraps failures in
 * TortaraException.
 */
using System;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Shared.PatientPhotos;
using Newtonsoft.Json;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Patient.PatientPhotos
{
    public static class PatientPhotoCollectionServiceWrapper
    {
        private static string ServiceName = "PatientPhotoCollection";

        private static string CLASS_NAME = "PatientPhotoCollectionServiceWrapper";

		/// <summary>
		/// The whole patient list is serialized into the POST body as UTF-8 JSON, so the filter
		/// travels as data and not as a query string.
		/// </summary>
		public static async Task<PatientPhotoCollection> GetCollection(FilteredPatientCollection patientList) 
		{
			
			try
			{
				//format the request uri ...
				string requestUri = "api/" + ServiceName + "/GetCollection";
			
				using (HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(requestUri, new StringContent(JsonConvert.SerializeObject(patientList), Encoding.UTF8, "application/json")))
				{
					string jsonString = await httpresponse.Content.ReadAsStringAsync();
					// The full body is read as a string first and then deserialized in one step.
					return JsonConvert.DeserializeObject<PatientPhotoCollection>(jsonString);
				}
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
			}

		}
        
		/// <summary>
		/// Sends the whole photo collection to UpdateGracePeriods. The body of the reply must be a
		/// JSON integer, or deserializing throws and the error is wrapped below.
		/// </summary>
		public static async Task<int> UpdateGracePeriods(PatientPhotoCollection patientPhotos) 
		{
			
			try
			{
				//format the request uri ...
				string requestUri = "api/" + ServiceName + "/UpdateGracePeriods";
			
				using (HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(requestUri, new StringContent(JsonConvert.SerializeObject(patientPhotos), Encoding.UTF8, "application/json")))
				{
					string jsonString = await httpresponse.Content.ReadAsStringAsync();
					return JsonConvert.DeserializeObject<int>(jsonString);
				}
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
			}

		}
        
		/// <summary>
		/// Same request shape as UpdateGracePeriods, sent to the UpdatePatientPhotos action, and it
		/// parses the reply as an integer in the same way.
		/// </summary>
		public static async Task<int> UpdatePatientPhotos(PatientPhotoCollection patientPhotos) 
		{
			
			try
			{
				//format the request uri ...
				string requestUri = "api/" + ServiceName + "/UpdatePatientPhotos";
			
				using (HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(requestUri, new StringContent(JsonConvert.SerializeObject(patientPhotos), Encoding.UTF8, "application/json")))
				{
					string jsonString = await httpresponse.Content.ReadAsStringAsync();
					return JsonConvert.DeserializeObject<int>(jsonString);
				}
			}
			catch (Exception ex)
			{
				// The method name read by reflection tells the three otherwise identical catch
				// blocks apart in the wrapped exception.
				throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
			}

		}
        
    }
}
