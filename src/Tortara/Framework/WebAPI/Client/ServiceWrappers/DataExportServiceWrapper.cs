/*
 * Client-side calls to the data export web API. Each method builds a relative route under
 * api/DataExport and gets a JSON HttpClient from HttpClientHelper for the base address in
 * MasterAuthTokenSingleton.Instance.BaseURL. Lookups send a GET, with any id in the query string;
 * saves, deletes and exports POST their argument serialized to UTF-8 JSON. The response body is
 * then turned back into the result type with Newtonsoft.Json. No method here checks the HTTP
 * status code, so the outcome depends only on whether the body deserializes into the expected
 * type. Any exception along the way is rethrown as a TortaraException carrying CLASS_NAME and the
 * current method's description.
 */
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Shared.Classes.Asynchronous;
using Tortara.Framework.WebAPI.Shared.DataExport;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers
{
    public static class DataExportServiceWrapper
    {
        /// <summary>
        /// Class name passed to every TortaraException thrown from this wrapper, so wrapped errors
        /// can be traced back to it.
        /// </summary>
        static string CLASS_NAME = "DataExportServiceWrapper";

        public static async Task<List<Source>> GetSources(string server)
        {
            try
            {
                string apiUrl = $@"api/DataExport/getSources";

                // The response is disposed when the using block ends, which is after its body has
                // been read into a string.
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(apiUrl))
                {
                    string responseString = await httpResponse.Content.ReadAsStringAsync();
                    // An empty JSON array yields an empty list, but a JSON null body yields null
                    // rather than an empty list, so callers must handle both.
                    return JsonConvert.DeserializeObject<List<Source>>(responseString);
                }
            }
            catch (Exception ex)
            {
                // The message is left empty; the caught exception goes in as the inner exception,
                // so its message and stack trace are kept.
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<Source> GetSource(string server, int sourceId)
        {
            try
            {
                // sourceId goes into the query string, so 5 gives
                // api/DataExport/getSource?sourceId=5.
                string apiUrl = $@"api/DataExport/getSource?sourceId={sourceId}";

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(apiUrl))
                {
                    string responseString = await httpResponse.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<Source>(responseString);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<List<DataSource>> GetAllDataSources(string server)
        {
            try
            {
                string apiUrl = $@"api/DataExport/getAllDataSources";

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(apiUrl))
                {
                    string responseString = await httpResponse.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<List<DataSource>>(responseString);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<bool> SaveSource(string server, Source source)
        {
            try
            {
                string apiUrl = $@"api/DataExport/saveSource";

                // The Source is serialized with default Newtonsoft settings and posted as the
                // UTF-8 JSON body.
                var jsonString = JsonConvert.SerializeObject(source);

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(
                        apiUrl, new StringContent(jsonString, Encoding.UTF8, "application/json")))
                {
                    string responseString = await httpResponse.Content.ReadAsStringAsync();
                    // Success is decided only from the Source read back from the response: an Id
                    // of 17 returns true, and an Id of 0 returns false.
                    Source sourceReturn = JsonConvert.DeserializeObject<Source>(responseString);

                    // A null body deserializes to null and this dereference throws, which is then
                    // wrapped as TortaraException instead of returning false.
                    if (sourceReturn.Id != 0)
                        return true;

                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<bool> DeleteSource(string server, Source source)
        {
            try
            {
                string apiUrl = $@"api/DataExport/deleteSource";

                // The whole Source is posted as the body, not just its key.
                var jsonString = JsonConvert.SerializeObject(source);

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(
                        apiUrl, new StringContent(jsonString, Encoding.UTF8, "application/json")))
                {
                    string responseString = await httpResponse.Content.ReadAsStringAsync();
                    Source sourceReturn = JsonConvert.DeserializeObject<Source>(responseString);

                    // Same rule as SaveSource: a nonzero Id in the returned Source means true and
                    // 0 means false, while a null body throws on the dereference and is wrapped.
                    if (sourceReturn.Id != 0)
                        return true;

                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<DataExportResponse> ExportDataToDocumentManager(string server, Export export)
        {
            try
            {
                string apiUrl = $@"api/DataExport/exportDataToDocumentManager";

                // The whole Export description is posted, and the server's DataExportResponse is
                // returned as deserialized.
                var jsonString = JsonConvert.SerializeObject(export);

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(
                        apiUrl, new StringContent(jsonString, Encoding.UTF8, "application/json")))
                {
                    string strResponse = await httpResponse.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<DataExportResponse>(strResponse);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<byte[]> DownloadData(string server, Export export, ProgressWithSyncReport<string> progress)
        {
            try
            {
                // The first progress message goes out before any network work, so a null progress
                // throws here and is wrapped like any other failure.
                progress.Report("Data Export Started...");

                string apiUrl = $@"api/DataExport/exportDataDownloadDocument";

                var jsonString = JsonConvert.SerializeObject(export);

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(
                        apiUrl, new StringContent(jsonString, Encoding.UTF8, "application/json")))
                {
                    // PostAsync completes only after the response content has been buffered, so
                    // this second message arrives once the download has finished, just before
                    // parsing.
                    progress.Report("Data Export In Progress...");

                    // The body is parsed from a stream instead of a string. Newtonsoft reads a
                    // byte[] from a base64 JSON string, and a JSON null gives null.
                    using (Stream stream = await httpResponse.Content.ReadAsStreamAsync())
                    {
                        JsonSerializer serializer = new JsonSerializer();

                        using (StreamReader streamReader = new StreamReader(stream))
                        {
                            using (JsonTextReader reader = new JsonTextReader(streamReader))
                            {
                                // Disposal unwinds innermost first: the JSON reader, then the
                                // stream reader, the stream and the response.
                                return serializer.Deserialize<byte[]>(reader);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<DataSource> GetDataSource(string server, int dataSourceId)
        {
            try
            {
                // dataSourceId goes into the query string, so 9 gives
                // api/DataExport/getDataSource?dataSourceId=9.
                string apiUrl = $@"api/DataExport/getDataSource?dataSourceId={dataSourceId}";

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(apiUrl))
                {
                    string responseString = await httpResponse.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<DataSource>(responseString);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }
    }
}
