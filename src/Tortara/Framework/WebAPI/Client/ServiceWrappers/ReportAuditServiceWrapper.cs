/*
 * Records one report run by posting the report ID, an extra text value and the user ID as query
 * parameters to the ReportAuditing API.
 */
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using System;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers
{
    public static class ReportAuditServiceWrapper
    {
        private static string CLASS_NAME = "ReportAuditServiceWrapper";


        /// <summary>
        /// Saves a Report Audit Run record to the database
        /// </summary>
        /// <exception cref="TortaraException"></exception>
        public static async Task<int> AuditRunReport(string server, int reportID, string rptOther3, int userID, string AuthTokenOverride = null) 
        {
            try
            {
                // rptOther3 goes into the query escaped; a null value gives an empty parameter.
                string svcURL = $"api/ReportAuditing/AuditRunReport?reportID={reportID}&rptOther3={Uri.EscapeDataString(rptOther3 ?? "")}&userID={userID}";
                // Prints the base URL to the console, or an empty line when there is no singleton
                // instance.
                System.Console.WriteLine(MasterAuthTokenSingleton.Instance?.BaseURL);
                // Uses the singleton's base URL when an instance exists, otherwise the server
                // argument, and passes AuthTokenOverride to the client helper; the post body is
                // empty.
                using (var httpResponse = (await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance != null ? MasterAuthTokenSingleton.Instance.BaseURL : server, AuthTokenOverride).PostAsync(svcURL, new StringContent(""))))
                {
                    var result = httpResponse.Content.ReadAsStringAsync().Result;

                    // The status is not checked, so any response returns 0; only an exception
                    // reaches the catch.
                    return 0;
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }
    }
}
