/*
 * Client-side calls to the patient chart Web API. Each public method composes a relative
 * controller path, sends a GET or POST through the client from HttpClientHelper.GetHttpClientJson
 * for MasterAuthTokenSingleton.Instance.BaseURL, and deserializes the response text with
 * Newtonsoft.Json. The calls cover chart tabs, the sections of a tab, the items of a section for a
 * patient and date range, signature items, a chart export and the conversion of one chart item to
 * PDF. An exception from any of these steps is rethrown as a TortaraException naming this class
 * and the current method.
 */
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Shared.DocumentManagement;
using Tortara.Framework.WebAPI.Shared.DocumentManagement.PatientChart;
using Tortara.Framework.WebAPI.Shared.DocumentManagement.PatientChart.DTOs;
using Tortara.Framework.WebAPI.Shared.UtilClasses;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers
{
    /// <summary>
    /// Client class which wraps the Patient Chart Web API services.
    /// </summary>
    public static class PatientChartServiceWrapper
    {
        /// <summary>
        /// Source class name recorded in each TortaraException from this wrapper.
        /// </summary>
        private static string CLASS_NAME = "PatientChartServiceWrapper";

        /// <summary>
        /// chartSection goes through string.Format unescaped, so an enum value appears by its name,
        /// or by its number if it is undefined. fromDate and toDate are passed as the given text,
        /// escaped, with null becoming an empty value.
        /// </summary>
        public static async Task<ChartItemCollection> GetChartItems(string server, ChartSection chartSection, int patientID, string fromDate, string toDate)
        {
            try
            {
                string controllerAction = string.Format("api/PatientChart/GetChartItems?chartSection={0}&patientID={1}&fromDate={2}&toDate={3}", chartSection, patientID, Uri.EscapeDataString(fromDate ?? string.Empty), Uri.EscapeDataString(toDate ?? string.Empty));
                // The response is disposed when the using block ends, so the body is read and
                // deserialized before leaving it.
                using (HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(controllerAction))
                {
                    return JsonConvert.DeserializeObject<ChartItemCollection>(httpresponse.Content.ReadAsStringAsync().Result);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException(
                    "",
                    CLASS_NAME,
                    MethodBase.GetCurrentMethod().ToString(),
                    ex);
            }
        }

        /// <summary>
        /// Returns the sections belonging to the given tab id; a JSON null body yields null.
        /// </summary>
        public static async Task<ChartSectionCollection> GetChartSections(string server, int tabID)
        {
            try
            {
                string controllerAction = string.Format("api/PatientChart/GetChartSections?tabID={0}", tabID);
                using (HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(controllerAction))
                {
                    return JsonConvert.DeserializeObject<ChartSectionCollection>(httpresponse.Content.ReadAsStringAsync().Result);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException(
                    "",
                    CLASS_NAME,
                    MethodBase.GetCurrentMethod().ToString(),
                    ex);
            }
        }

        /// <summary>
        /// Lists the chart tabs from a GET with no parameters.
        /// </summary>
        public static async Task<List<ChartTab>> GetChartTabs(string server)
        {
            try
            {
                string controllerAction = "api/PatientChart/GetChartTabs";
                using (HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(controllerAction))
                {
                    return JsonConvert.DeserializeObject<List<ChartTab>>(httpresponse.Content.ReadAsStringAsync().Result);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException(
                    "",
                    CLASS_NAME,
                    MethodBase.GetCurrentMethod().ToString(),
                    ex);
            }
        }

        /// <summary>
        /// All three ids are integers, so they go into the query string without escaping.
        /// </summary>
        public static async Task<ChartSignatureItemCollection> GetChartSignatureItems(string server, int signatureObjectID, int signatureObjectSubtypeID, int keyID)
        {
            try
            {
                string controllerAction = string.Format("api/PatientChart/GetChartSignatureItems?signatureObjectID={0}&signatureObjectSubtypeID={1}&keyID={2}", signatureObjectID, signatureObjectSubtypeID, keyID);

                using (HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(controllerAction))
                {
                    return JsonConvert.DeserializeObject<ChartSignatureItemCollection>(httpresponse.Content.ReadAsStringAsync().Result);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException(
                    "",
                    CLASS_NAME,
                    MethodBase.GetCurrentMethod().ToString(),
                    ex);
            }
        }

        /// <summary>
        /// Formats both dates with WebAPICommonMethods.GetIS06801StringFromDate and escapes them
        /// along with password and userActiveSiteList. It returns the raw response body text
        /// without deserializing it.
        /// </summary>
        public static async Task<string> ExportPatientChart(string server, int patientID, DateTime startDate, DateTime endDate, ChartExportMode exportMode, int userID, string password, string userActiveSiteList)
        {
            try
            {
                string fromDateInformatString = WebAPICommonMethods.GetIS06801StringFromDate(startDate);
                string toDateInformatString = WebAPICommonMethods.GetIS06801StringFromDate(endDate);
                // exportMode is written by its enum name, and a password such as "p&ss" is sent as
                // "p%26ss" so that the ampersand does not split the query.
                string controllerAction = string.Format("api/PatientChart/ExportPatientChart?patientID={0}&", patientID)
                    + "startDate=" + Uri.EscapeDataString(fromDateInformatString ?? string.Empty) + "&endDate=" + Uri.EscapeDataString(toDateInformatString ?? string.Empty) +
                    string.Format("&exportMode={0}&userID={1}&password={2}", exportMode, userID, Uri.EscapeDataString(password ?? string.Empty)) +
                    "&userActiveSiteList=" + Uri.EscapeDataString(userActiveSiteList ?? string.Empty);
                using (HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(controllerAction))
                {

                    return httpresponse.Content.ReadAsStringAsync().Result;
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException(
                    "",
                    CLASS_NAME,
                    MethodBase.GetCurrentMethod().ToString(),
                    ex);
            }
        }

        /// <summary>
        /// Posts a ConvertChartItemDataTransferObject holding the chart item and user id as UTF-8
        /// JSON, then reads the PDF bytes back from a base64 JSON string. Unlike the PDF calls in
        /// the document management wrapper, this result gets no gzip check.
        /// </summary>
        public static async Task<byte[]> ConvertChartItemToPDFDocument(string server, ChartItem chartItem, int UserID)
        {
            try
            {
                string controllerAction = "api/PatientChart/ConvertChartItemToPDFDocument";
                using (HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(controllerAction, new StringContent(JsonConvert.SerializeObject(new ConvertChartItemDataTransferObject() { chartItem = chartItem, userID = UserID }), Encoding.UTF8, "application/json")))
                {
                    return JsonConvert.DeserializeObject<byte[]>(httpresponse.Content.ReadAsStringAsync().Result);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException(
                    "",
                    CLASS_NAME,
                    MethodBase.GetCurrentMethod().ToString(),
                    ex);
            }
        }
    }
}
