/*
 * Client-side calls to the ClientIDAdmin web API endpoints that activate or inactivate a patient,
 * change a patient's display ID, delete a patient, and list patients. The three change methods
 * post a ClientIDAdminDTO as UTF-8 JSON and parse the body as an integer. GetPatientList instead
 * sends its two flags in a GET query string and deserializes a list of the same DTO. All four use
 * the JSON client built from MasterAuthTokenSingleton's base URL and rethrow any failure as a
 * TortaraException.
 */
namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.ClientIDAdmin
{
    using Tortara.Framework.ExceptionManagement;
    using Tortara.Framework.WebAPI.Authentication.Shared;
    using Tortara.Framework.WebAPI.Client.UtilClasses;
    using Tortara.Framework.WebAPI.Shared.PatientIDAdmin;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Reflection;
    using System.Text;
    using System.Threading.Tasks;

    public static class ClientIDAdminServiceWrapper
    {
        /// <summary>
        /// Class label passed to each TortaraException thrown below.
        /// </summary>
        private static string CLASS_NAME = "ClientIDAdminServiceWrapper";
        /// <summary>
        /// Route segment placed between api/ and each action name.
        /// </summary>
        private static string ServiceName = "ClientIDAdmin";

        public static async Task<int> ActivateInactivatePatient(string server, ClientIDAdminDTO dto)
        {
            try
            {
                var RestUri = "api/" + ServiceName + "/ActivateInactivatePatient";

                using (HttpResponseMessage r = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(RestUri, new StringContent(JsonConvert.SerializeObject(dto), Encoding.UTF8, "application/json")))
                {
                    // The body must be a bare integer string: 1 gives 1, while text such as an
                    // error message throws FormatException and is rethrown below.
                    return Convert.ToInt32(r.Content.ReadAsStringAsync().Result);
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }

        public static async Task<int> ChangePatientDisplayID(string server, ClientIDAdminDTO dto)
        {
            try
            {
                var RestUri = "api/" + ServiceName + "/ChangePatientDisplayID";

                using (HttpResponseMessage r = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(RestUri, new StringContent(JsonConvert.SerializeObject(dto), Encoding.UTF8, "application/json")))
                {
                    // Parsed the same way as ActivateInactivatePatient, so the same integer-only
                    // rule applies.
                    return Convert.ToInt32(r.Content.ReadAsStringAsync().Result);
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }

        public static async Task<int> DeletePatient(string server, ClientIDAdminDTO dto)
        {
            try
            {
                var RestUri = "api/" + ServiceName + "/DeletePatient";

                // The delete is a POST of the whole DTO, unlike GetPatientList, which uses a GET.
                using (HttpResponseMessage r = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(RestUri, new StringContent(JsonConvert.SerializeObject(dto), Encoding.UTF8, "application/json")))
                {
                    return Convert.ToInt32(r.Content.ReadAsStringAsync().Result);
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }

        public static async Task<List<ClientIDAdminDTO>> GetPatientList(string server, bool includeInactive, bool includeDeleted)
        {
            try
            {
                // string.Format writes bools as True or False: includeInactive false with
                // includeDeleted true gives
                // api/ClientIDAdmin/GetPatientList?includeInactive=False&includeDeleted=True.
                var RestUri = string.Format("api/{0}/GetPatientList?includeInactive={1}&includeDeleted={2}", ServiceName, includeInactive, includeDeleted);

                using (HttpResponseMessage r = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(RestUri))
                {
                    var result = r.Content.ReadAsStringAsync().Result;

                    // A JSON null body yields a null list rather than an empty one.
                    return JsonConvert.DeserializeObject<List<ClientIDAdminDTO>>(result);
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }
    }
}
