/*
 * Client-side calls to the EDI 835 web service under api/EDI835. Every method gets a JSON
 * HttpClient from HttpClientHelper for the MasterAuthTokenSingleton base URL. Raw EDI text, user
 * ids and info objects travel as JSON POST bodies, while ids, dates and format ids go in the query
 * string. Replies are parsed with Json.NET, mostly as JSON strings. All methods except
 * SaveRematchedTransactionMetaData wrap failures in a TortaraException; that one rethrows the
 * original exception unchanged.
 */
using System;
using System.Collections.Generic;
using Tortara.Framework.WebAPI.EDI.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.ExceptionManagement;
using System.Reflection;
using Newtonsoft.Json;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Tortara.Framework.WebAPI.Authentication.Shared;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers
{
    public static class EDIServiceWrapper
    {
        private static string CLASS_NAME = "EDIServiceWrapper";

        public static async Task<string> MigrateTransMetaData(string server, int userId)
        {
            try
            {
                // The $ prefix has no placeholders here, so this is a fixed route.
                var route = $"api/EDI835/MigrateTransMetaData";

                // userId is the whole request body, serialized as a bare JSON number, so userId 7
                // is sent as 7; the reply must be a JSON string for the parse to succeed.
                using (var httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(route, new StringContent(JsonConvert.SerializeObject(userId), Encoding.UTF8, "application/json")))
                    return JsonConvert.DeserializeObject<string>(await httpresponse.Content.ReadAsStringAsync());

            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }

        public static async Task<string> Get835Formatted(string server, string ediStr, int receiverFormatId)
        {
            try
            {
                // Only the format id goes in the query; the EDI text is sent in the body below.
                var route = string.Format($"api/EDI835/Get835Formatted?receiverFormatId={receiverFormatId}");

                // Serializing ediStr turns it into a JSON string literal, so quotes, backslashes
                // and line breaks are escaped: the text a"b is sent as "a\"b". The reply is
                // likewise decoded from a JSON string.
                using (var httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(route, new StringContent(JsonConvert.SerializeObject(ediStr), Encoding.UTF8, "application/json")))
                    return JsonConvert.DeserializeObject<string>(await httpresponse.Content.ReadAsStringAsync());
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<string> Get835TransmissionDetails(string server, string ediStr, int receiverFormatId)
        {
            try
            {
                var route = string.Format($"api/EDI835/Get835TransmissionDetails?receiverFormatId={receiverFormatId}");

                // Same body and reply handling as Get835Formatted; only the endpoint differs.
                using (var httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(route, new StringContent(JsonConvert.SerializeObject(ediStr), Encoding.UTF8, "application/json")))
                    return JsonConvert.DeserializeObject<string>(await httpresponse.Content.ReadAsStringAsync());
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// filePath is escaped before it is put in the query, so the service receives the path as
        /// given.
        /// </summary>
        public static async Task<EDI835TransmissionInfo> Process835Data(string server, string ediStr, string filePath, int userId, int receiverFormatNaturalId)
        {
            try
            {
                // A null filePath becomes an empty value, giving filePath=&userId=..., and a path
                // such as C:\in\a b.txt is sent as C%3A%5Cin%5Ca%20b.txt. receiverFormatNaturalId
                // goes out under the key receiverFormatId.
                var route = string.Format("api/EDI835/Process835Data?filePath={0}&userId={1}&receiverFormatId={2}", Uri.EscapeDataString(filePath ?? string.Empty), userId, receiverFormatNaturalId);

                // The reply is parsed into an EDI835TransmissionInfo; a JSON null body gives null.
                using (var httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(route, new StringContent(JsonConvert.SerializeObject(ediStr), Encoding.UTF8, "application/json")))
                    return JsonConvert.DeserializeObject<EDI835TransmissionInfo>(await httpresponse.Content.ReadAsStringAsync());

            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<List<EDI835TransactionInfo>> GetStoredTransactionInfo(string server, string fromDate, string toDate)
        {
            try
            {
                // The date strings are concatenated into the query as given, so their format must
                // be one the service accepts for fromDateStr and toDateStr.
                var route = "api/EDI835/GetStoredTransactionInfo?fromDateStr=" + fromDate + "&toDateStr=" + toDate;


                using (var httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(route))
                    return JsonConvert.DeserializeObject<List<EDI835TransactionInfo>>(await httpresponse.Content.ReadAsStringAsync());

            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// Unlike the other methods here, this one takes no server argument; the target still comes
        /// from MasterAuthTokenSingleton.
        /// </summary>
        public static async Task<EDI835TransactionInfo> GetTransactionInfoById(int transactionId)
        {
            try
            {
                var route = string.Format($"api/EDI835/GetTransactionInfoById?transactionId={transactionId}");
                
                using (var httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(route))
                    return JsonConvert.DeserializeObject<EDI835TransactionInfo>(await httpresponse.Content.ReadAsStringAsync());

            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<string> Get835FormattedTransById(string server, int transactionId)
        {
            try
            {
                var route = string.Format($"api/EDI835/Get835FormattedTransById?transactionId={transactionId}");
                // The reply is parsed as a JSON string.
                using (var httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(route))
                    return JsonConvert.DeserializeObject<string>(await httpresponse.Content.ReadAsStringAsync());

            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<string> GetFull835FormattedTransmissionByTransactionIdFromDB(string server, EDI835TransactionInfo edi835TransactionInfo)
        {
            try
            {
                var route = "api/EDI835/GetFull835FormattedTransmissionByTransactionIdFromDB";

                // The whole EDI835TransactionInfo is posted, so the service gets every field the
                // caller filled, not only the transaction id.
                using (var httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(route, new StringContent(JsonConvert.SerializeObject(edi835TransactionInfo), Encoding.UTF8, "application/json")))
                    return JsonConvert.DeserializeObject<string>(await httpresponse.Content.ReadAsStringAsync());
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<string> Get835TransactionDetailsById(string server, int transactionId)
        {
            try
            {
                var route = string.Format($"api/EDI835/Get835TransactionDetailsById?transactionId={transactionId}");

                using (var httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(route))
                    return JsonConvert.DeserializeObject<string>(await httpresponse.Content.ReadAsStringAsync());

            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<string> SaveRematchedTransactionMetaData(string server, EDIRematchClaimSLEventsParams ediRematchClaimSLEventsParams)
        {
            try
            {
                // The route is prefixed with the server argument, as in DrugScreenServiceWrapper.
                var route = server + "/api/EDI835/SaveRematchedTransactionMetaData";
                using (var httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(route, new StringContent(JsonConvert.SerializeObject(ediRematchClaimSLEventsParams), Encoding.UTF8, "application/json")))
                    return JsonConvert.DeserializeObject<string>(await httpResponse.Content.ReadAsStringAsync());
            }
            catch
            {
                // A bare throw rethrows the original exception with its stack intact, so callers
                // get the raw exception rather than a TortaraException.
                throw;
            }
        }

    }
}
