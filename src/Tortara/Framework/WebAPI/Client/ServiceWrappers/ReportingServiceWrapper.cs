using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Shared;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers
{
    /// <summary>
    /// Wrappers over the Reporting service; the server parameters are not used for routing.
    /// </summary>
    public static class ReportingServiceWrapper
    {
        private const string CLASS_NAME = "ReportingServiceWrapper";

        public static async Task<DataSet> GetReportDefinition(string server, int reportID)
        {
            try
            {
                string svcURL = $"api/Reporting/GetReportDefinition?reportID={reportID}";

                using (HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(svcURL))
                {
                    // A DataSet is rebuilt by Newtonsoft's DataSet converter, so column types
                    // follow the JSON values rather than any server schema.
                    return JsonConvert.DeserializeObject<System.Data.DataSet>(await httpresponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception ex)
            {
                // Unlike the other wrappers, the inner message is copied into the
                // TortaraException.
                throw new TortaraException(ex.Message, CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// Returns a list of report parameters that allow the user to apply "global" filters to the report.
        /// This call is used by the MARS app when generating the "Filters" on the Report form. Examples of 
        /// "global" report filters are: program area, country, status (approved, etc), etc.  
        /// </summary>
        /// <param name="overrideAuthToken">overrideAuthToken needs to be used when calling this function
        /// from Slim report X functions for both EDGE and MARS reports</param>
        public static async Task<List<ReportParameterInfo>> GetGlobalReportParams(string server, int reportID, int siteID, string overrideAuthToken = null)
        {
            try
            {
                string svcURL = $"api/Reporting/GetGlobalReportParams?reportID={reportID}&siteID={siteID}";

                // When overrideAuthToken is null, the shared client's default token applies.
                using (HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL, overrideAuthToken).GetAsync(svcURL))
                {
                    // The response status is not checked; a null or empty body returns null.
                    return JsonConvert.DeserializeObject<List<Tortara.Framework.WebAPI.Shared.ReportParameterInfo>>(await httpresponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException(ex.Message, CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }

        }

        public static async Task<DataSet> GetSignatureParamsDatasetForReport(string server, int reportID)
        {
            try
            {
                string svcURL = $"api/Reporting/GetSignatureParamsDatasetForReport?reportID={reportID}";

                using (HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(svcURL))
                {
                    return JsonConvert.DeserializeObject<System.Data.DataSet>(await httpresponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException(ex.Message, CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// Returns a list of report parameters that allow the user to apply "report specific" filters to the report.
        /// This call is used by the MARS app when generating the "Filters" on the Report form.  
        /// </summary>
        public static async Task<List<ReportParameterInfo>> GetReportSpecificParameters(int reportID)
        {
            try
            {
                string svcURL = $"api/Reporting/GetReportSpecificParameters?reportID={reportID}";

                using (HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(svcURL))
                {
                    return JsonConvert.DeserializeObject<List<ReportParameterInfo>>(await httpresponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException(ex.Message, CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }
    }
}
