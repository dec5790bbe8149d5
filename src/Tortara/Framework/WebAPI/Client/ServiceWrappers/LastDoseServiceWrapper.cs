using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Pharmacy.Shared.DoseInformation;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers
{
    /// <summary>
    /// A single read-only wrapper for the LastDose endpoint.
    /// </summary>
    public static class LastDoseServiceWrapper
    {
        private static string CLASS_NAME = "LastDoseServiceWrapper";

        /// <summary>
        /// Fetches the patient's last dose by ID. The server argument plays no part in the request;
        /// the address comes from the token singleton. Any failure is rethrown as a
        /// TortaraException that carries this class name.
        /// </summary>
        public static async Task<LastDose> GetLastDose(string server, int patientID)
        {
            try
            {
                HttpClient httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                string CommandString = $"api/LastDose/GetLastDose?patientID={patientID}";
                using (HttpResponseMessage httpresponse = await httpClient.GetAsync(CommandString))
                {
                    return JsonConvert.DeserializeObject<LastDose>(
                        await httpresponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception exp)
            {
                throw new TortaraException("",
                    CLASS_NAME,
                    System.Reflection.MethodBase.GetCurrentMethod().ToString(),
                    exp);
            }
        }
    }
}
