/*
 * Asks the PatientSelectionInfo controller for PatientSelections lists through four GET queries:
 * patients without dose info, general patients, patients for billing, and patients for a random
 * event. Each method formats its arguments into a query string and sends it through the
 * HttpClientHelper JSON client for MasterAuthTokenSingleton's base URL. It then reads the body as
 * a string and deserializes it with JsonConvert. Unlike the filtered patient wrapper, a null
 * argument formatted here by string.Format becomes empty text, not the word null.
 */
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using System;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Shared;
using Newtonsoft.Json;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.PatientSelection
{
	public static class PatientSelectionInfoServiceWrapper
	{
		private static string ServiceName = "PatientSelectionInfo";

		private static string CLASS_NAME = "PatientSelectionInfoServiceWrapper";

        
        
        /// <summary>
        /// drug_screen_group_id is optional. For example, (true, 3, 1, "2,4") gives
        /// GetNoDoseInfoPatients?includeInactive=True&amp;counselorID=3&amp;phaseType=1&amp;site_ids=2,4&amp;drug_screen_group_id=
        /// with nothing after the last equals sign.
        /// </summary>
        public static async Task<PatientSelections> GetNoDoseInfoPatients(bool includeInactive, int counselorID, int phaseType, string site_ids, int? drug_screen_group_id = null)
		{
			// site_ids goes into the query exactly as passed, with no escaping, so a list such as
			// 2,4 shows up unchanged.
			try
			{
				//format the request uri ...
				string requestUri = string.Format("api/{0}/GetNoDoseInfoPatients?includeInactive={1}&counselorID={2}&phaseType={3}"
											+"&site_ids={4}&drug_screen_group_id={5}",
														ServiceName, includeInactive, counselorID, phaseType, site_ids, drug_screen_group_id);

				using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(requestUri))
				{
					return JsonConvert.DeserializeObject<PatientSelections>(httpResponse.Content.ReadAsStringAsync().Result);
				}
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
			}

		}
        
        /// <summary>
        /// The query is built in two parts: the three required values and a trailing ampersand
        /// first, then the three optional ones. With every optional value left null, the query ends
        /// in drug_screen_group_id=&amp;includePatientsWithoutDosingInfo=&amp;site_ids=.
        /// </summary>
        public static async Task<PatientSelections> GetPatients(bool includeInactive, int counselorID, int phaseType,
            int? drug_screen_group_id = null, bool? includePatientsWithoutDosingInfo = null, string site_ids = null)
		{
			try
			{
				//format the request uri ...
				string requestUri = string.Format("api/{0}/GetPatients?includeInactive={1}&counselorID={2}&phaseType={3}&",
                                        ServiceName, includeInactive, counselorID, phaseType);
                // Joining the parts depends on the ampersand left at the end of the first part.
                // Without it, phaseType and drug_screen_group_id would run together into one
                // parameter.
                requestUri = requestUri + string.Format("drug_screen_group_id={0}&includePatientsWithoutDosingInfo={1}&site_ids={2}",
                                                            drug_screen_group_id, includePatientsWithoutDosingInfo, site_ids);

				using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(requestUri))
				{
					return JsonConvert.DeserializeObject<PatientSelections>(httpResponse.Content.ReadAsStringAsync().Result);
				}
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
			}

		}

        

        /// <summary>
        /// All six arguments are required. payer and siteGroup are plain ints, so they are always
        /// sent with a number, while a null site_ids is sent as empty text.
        /// </summary>
        public static async Task<PatientSelections> GetPatientsForBilling(bool includeInactive, int counselorID, int phaseType, string site_ids,
											int payer, int siteGroup)
		{
			try
			{
				//format the request uri ...
				string requestUri = string.Format("api/{0}/GetPatientsForBilling?includeInactive={1}&counselorID={2}&phaseType={3}&",
															ServiceName, includeInactive, counselorID, phaseType);
				// This second part depends on the first part ending in an ampersand, as in
				// GetPatients.
				requestUri = requestUri + string.Format("site_ids={0}&payer={1}&siteGroup={2}",
                                                                        site_ids, payer, siteGroup);

				using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(requestUri))
				{
					return JsonConvert.DeserializeObject<PatientSelections>(httpResponse.Content.ReadAsStringAsync().Result);
				}
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
			}

		}



        /// <summary>
        /// Builds the query in the same two parts as the other methods. For example,
        /// clinic_group_id 7, site_ids "1" and dsgroup_id 0 end the query with
        /// clinic_group_id=7&amp;site_ids=1&amp;dsgroup_id=0.
        /// </summary>
        public static async Task<PatientSelections> GetPatientsForRandomEvent(bool includeInactive, int counselorID, int phaseType,
									int clinic_group_id, string site_ids, int dsgroup_id)
		{
			try
			{
				//format the request uri ...
				string requestUri = string.Format("api/{0}/GetPatientsForRandomEvent?includeInactive={1}&counselorID={2}&phaseType={3}&",
														ServiceName, includeInactive, counselorID, phaseType);
				requestUri = requestUri + string.Format("clinic_group_id={0}&site_ids={1}&dsgroup_id={2}",
																	clinic_group_id, site_ids, dsgroup_id);

				using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(requestUri))
				{
					// The reply is deserialized into the same PatientSelections type as the other
					// three queries.
					return JsonConvert.DeserializeObject<PatientSelections>(httpResponse.Content.ReadAsStringAsync().Result);
				}
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
			}

		}
	}
}
