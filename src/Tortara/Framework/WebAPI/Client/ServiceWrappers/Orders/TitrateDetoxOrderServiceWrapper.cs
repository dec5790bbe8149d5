/*
 * Wraps the TitrateDetoxOrder Web API route for template upkeep and order retrieval. Each method
 * builds a relative 'api/TitrateDetoxOrder/...' GET path and sends it through HttpClientHelper's
 * JSON client, using the base URL read from MasterAuthTokenSingleton on each call. The body is
 * deserialized with Newtonsoft.Json, and any exception is rethrown as TortaraException carrying
 * CLASS_NAME. Free-text arguments pass through Uri.EscapeDataString after null is turned into an
 * empty value, so spaces or '&' in them cannot break the query.
 */
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Orders;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Shared.UtilClasses;
using Newtonsoft.Json;
using System;
using System.Globalization;
using System.Net.Http;
using System.Reflection;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders
{
    public static class TitrateDetoxOrderServiceWrapper
    {
        private static string serviceRoute = "TitrateDetoxOrder";
        /// <summary>
        /// Wrapped exceptions from this class carry this exact string as their class name.
        /// </summary>
        private static string CLASS_NAME = "TitradeDetoxServiceWrapper";

        /// <summary>
        /// Deletes through a GET request; for example, template 14 by user 7 gives
        /// 'api/TitrateDetoxOrder/DeleteTitrateDetoxTemplate?iTemplateID=14&amp;modified_by=7', and
        /// the int body is returned.
        /// </summary>
        public static async System.Threading.Tasks.Task<int> DeleteTitrateDetoxTemplate(int iTemplateID, int modified_by)
        {
            try
            {
                string httpCall = string.Format("api/{0}/DeleteTitrateDetoxTemplate?iTemplateID={1}&modified_by={2}",
                                                   serviceRoute,
                                                   iTemplateID,
                                                   modified_by);
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(httpCall))
                {
                    string r1 = await httpResponse.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<int>(r1);
                }
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), exc);
            }
        }

        public static async System.Threading.Tasks.Task<TitrateDetoxDtlOrderCollection>
            FillTitrateDetoxDtlOrderCollectionFromTemplate(int iTemplateID, DateTime CurrentDate, int iOrderTypeID,
                                                    string sDetailStatusDesc, int iChangeCenter)
        {
            try
            {

                // CurrentDate is converted by GetIS06801StringFromDate rather than left to
                // string.Format, which would use DateTime.ToString in the current culture.
                string formattedDate = WebAPICommonMethods.GetIS06801StringFromDate(CurrentDate);

                // sDetailStatusDesc is escaped because it is free text. 'On Hold' becomes
                // 'On%20Hold' and 'A&B' becomes 'A%26B', while a null description is sent as an
                // empty value.
                string httpCall = string.Format("api/{0}/FillTitrateDetoxDtlOrderCollectionFromTemplate" +
                    "?iTemplateID={1}&CurrentDate={2}&iOrderTypeID={3}&sDetailStatusDesc={4}&iChangeCenter={5}", serviceRoute, 
                    iTemplateID, formattedDate, iOrderTypeID, Uri.EscapeDataString(sDetailStatusDesc ?? string.Empty), iChangeCenter);

                // The TitrateDetoxDtlOrderCollection comes straight from the body, and a JSON null
                // gives null.
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(httpCall))
                {
                    string r1 = await httpResponse.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<TitrateDetoxDtlOrderCollection>(r1);
                }
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), exc);
            }
        }

        public static async System.Threading.Tasks.Task<int> SaveTitrateDetoxOrderTemplate(string sTemplateName, int dose_type_id,
            int order_type_id, int template_schedule_type_id, int date_offset, double starting_value1, double starting_value2,
            double starting_value3, double starting_value4, string misc_info, string template_info, int modified_by)
        {
            try
            {
                // The URL is built in three Format pieces. The '&' that ends the first piece is
                // what joins it to "date_offset". The doubles are formatted with the invariant
                // culture, so the decimal separator is always a period.
                string httpCall = @"api/" + serviceRoute+ @"/SaveTitrateDetoxOrderTemplate" +
                    string.Format(@"?sTemplateName={0}&dose_type_id={1}&order_type_id={2}" +
                    @"&template_schedule_type_id={3}&", Uri.EscapeDataString(sTemplateName ?? string.Empty), dose_type_id, order_type_id,
                    template_schedule_type_id) + string.Format(CultureInfo.InvariantCulture, @"date_offset={0}&starting_value1={1}" +
                    @"&starting_value2={2}&starting_value3={3}&starting_value4={4}", date_offset, starting_value1,
                    starting_value2, starting_value3, starting_value4) + string.Format(@"&misc_info={0}&template_info={1}" +
                    @"&modified_by={2}", Uri.EscapeDataString(misc_info ?? string.Empty), Uri.EscapeDataString(template_info ?? string.Empty), modified_by);

                // For example, 'Taper A', 1, 2, 3, 0, 60, 55.5, 0, 0, null, 'x' and 7 produce
                // '...SaveTitrateDetoxOrderTemplate?sTemplateName=Taper%20A&dose_type_id=1&order_type_id=2&template_schedule_type_id=3&date_offset=0&starting_value1=60&starting_value2=55.5&starting_value3=0&starting_value4=0&misc_info=&template_info=x&modified_by=7'.
                // The int body is returned.
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(httpCall))
                {
                    string r1 = await httpResponse.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<int>(r1);
                }
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), exc);
            }
        }

        /// <summary>
        /// Has the same action name as OrderServiceWrapper.TitrateRetrieve but uses the
        /// TitrateDetoxOrder route, takes an extra flag and returns a TitrateDetoxOrder. Both bools
        /// are written as True or False, so 42, false and true give
        /// '?iPatientID=42&amp;bIncludePast=False&amp;bCurrentOrderOnly=True'. A JSON null body
        /// returns null.
        /// </summary>
        public static async System.Threading.Tasks.Task<TitrateDetoxOrder> TitrateRetrieve(int iPatientID, bool bIncludePast, bool bCurrentOrderOnly)
        {
            try
            {

                string httpCall = string.Format("api/" + serviceRoute + "/TitrateRetrieve" +
                    "?iPatientID={0}&bIncludePast={1}&bCurrentOrderOnly={2}", iPatientID, bIncludePast, bCurrentOrderOnly);

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(httpCall))
                {
                    string r1 = await httpResponse.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<TitrateDetoxOrder>(r1);
                }
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), exc);
            }
        }


        public static async System.Threading.Tasks.Task<int> UpdateTitrateDetoxTemplateName(int iTemplateID, string NewTemplateName, int modified_by)
        {
            try
            {
                // NewTemplateName is escaped so that a name like 'Week 2 & 3' arrives as one
                // value, 'Week%202%20%26%203', instead of being split at the '&'.
                string httpCall = string.Format("api/{0}/UpdateTitrateDetoxTemplateName?iTemplateID={1}&NewTemplateName={2}&modified_by={3}",
                                                   serviceRoute,
                                                   iTemplateID,
                                                   Uri.EscapeDataString(NewTemplateName ?? string.Empty),
                                                   modified_by);
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(httpCall))
                {
                    string r1 = await httpResponse.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<int>(r1);
                }
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), exc);
            }
        }
    }
}
