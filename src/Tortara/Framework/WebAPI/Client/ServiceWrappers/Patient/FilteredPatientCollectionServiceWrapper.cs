/*
 * Fetches a filtered patient list from the web API with an HTTP GET and turns the JSON reply into
 * a FilteredPatientCollection. The query is built from five optional filters and sent through the
 * JSON client that HttpClientHelper gives for MasterAuthTokenSingleton's base URL. The reply body
 * is streamed into Newtonsoft's JsonSerializer, and any failure comes back wrapped in a
 * TortaraException.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Shared.UtilClasses;
using Newtonsoft.Json;
using System.Net.Http.Headers;
using Newtonsoft.Json.Linq;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Patient 
{
    public static class FilteredPatientCollectionServiceWrapper
    {
        /// <summary>
        /// Controller segment that goes between "api/" and the action name in the request path.
        /// </summary>
        private static string ServiceName = "FilteredPatientCollection";

        private static string CLASS_NAME = "FilteredPatientCollectionServiceWrapper";

        public static async Task<FilteredPatientCollection> GetPatients(int? counselor = null, int? clinic_group = null, int? phase = null,
            bool? photo_required = null, bool? active_only = null)
		{
			// All five filters are always sent, and an absent one goes out as the literal text
			// null. For example, counselor 5 and phase 2 with the rest unset give
			// GetPatients?counselor=5&clinic_group=null&phase=2&photo_required=null&active_only=null.
			// A set bool shows as True or False.
			try
			{
				//format the request uri ...
				string requestUri = "api/" + ServiceName + "/GetPatients?" + (counselor.HasValue ? string.Format("counselor={0}", counselor) : "counselor=null")
                                    + (clinic_group.HasValue ? string.Format("&clinic_group={0}", clinic_group) : "&clinic_group=null")
                                    + (phase.HasValue ? string.Format("&phase={0}", phase) : "&phase=null")
                                    + (photo_required.HasValue ? string.Format("&photo_required={0}", photo_required) : "&photo_required=null")
                                    + (active_only.HasValue ? string.Format("&active_only={0}", active_only) : "&active_only=null");
			
				using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(requestUri))
				{
					using (Stream stream = await httpResponse.Content.ReadAsStreamAsync())
					{
						JsonSerializer serializer = new JsonSerializer();
						using (StreamReader streamReader = new StreamReader(stream))
						{
							// The body is parsed token by token from the response stream, without
							// first being copied into one string.
							using (JsonTextReader jsonReader = new JsonTextReader(streamReader))
							{
								return (FilteredPatientCollection)serializer.Deserialize(jsonReader, typeof(FilteredPatientCollection));
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Any exception from the request or from parsing is rethrown with an empty
				// message, the class label and the reflected method name, and the original is kept
				// as the inner exception.
				throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
			}

		}
        
    }
}
