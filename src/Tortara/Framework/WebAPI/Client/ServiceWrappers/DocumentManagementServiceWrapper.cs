/*
 * Client-side calls to the document management Web API. Each public method builds a relative
 * controller path with any query values. It sends the path through the client that
 * HttpClientHelper.GetHttpClientJson returns for MasterAuthTokenSingleton.Instance.BaseURL, then
 * turns the response text into a typed result. Most results are JSON-deserialized with
 * Newtonsoft.Json, while a few are parsed straight from the body text as a number or boolean.
 * Byte-array results for downloads, PDF exports and PDF conversion pass through
 * DecompressIfNeeded, so gzip payloads come back decompressed and other bytes come back as
 * received. An exception from any of these steps is rethrown as a TortaraException carrying the
 * class name, the current method and the original exception.
 */
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Shared.DocumentManagement;
using Tortara.Framework.WebAPI.Shared.UtilClasses;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers
{
    /// <summary>
    /// Client class which wraps the Document Management Web API services.
    /// </summary>
    public static class DocumentManagementServiceWrapper
    {
        /// <summary>
        /// Class name recorded as the source in each TortaraException thrown here, alongside the
        /// method text from MethodBase.GetCurrentMethod().
        /// </summary>
        private static string CLASS_NAME = "DocumentManagementServiceWrapper";

        /// <summary>
        /// Fetches the ID-type to document type/subtype mappings with a GET and deserializes the
        /// JSON array; a body of JSON null yields null rather than an empty list.
        /// </summary>
        public static async Task<List<IDTypeToDocTypeSubtypeMapping>> GetIDTypeToDocumentTypeMappings(string server)
        {
            try
            {
                string controllerAction = "api/DocumentManagement/GetIDTypeToDocumentTypeMappings";
                // The using block disposes the response when it ends, so the body is read and
                // deserialized inside it.
                using (HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(controllerAction))
                {
                    return JsonConvert.DeserializeObject<List<IDTypeToDocTypeSubtypeMapping>>(await httpresponse.Content.ReadAsStringAsync());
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
        /// The body is read as JSON, so a body of true or false maps directly to the result; text
        /// that JsonConvert cannot convert to bool throws, and that exception surfaces as a
        /// TortaraException.
        /// </summary>
        public static async Task<bool> DoesCurrentDocDBExist(string server)
        {
            try
            {
                string controllerAction = "api/DocumentManagement/DoesCurrentDocDBExist";
                using (HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(controllerAction))
                {
                    return JsonConvert.DeserializeObject<bool>(await httpresponse.Content.ReadAsStringAsync());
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
        /// Posts the mapping serialized as UTF-8 JSON and returns the object deserialized from the
        /// response, which is a separate instance from toSave.
        /// </summary>
        public static async Task<IDTypeToDocTypeSubtypeMapping> SaveIDTypeToDocumentTypeMapping(string server, IDTypeToDocTypeSubtypeMapping toSave)
        {
            try
            {
                string controllerAction = "api/DocumentManagement/SaveIDTypeToDocumentTypeMapping";
                using (HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(controllerAction, new StringContent(JsonConvert.SerializeObject(toSave), Encoding.UTF8, "application/json")))
                {
                    return JsonConvert.DeserializeObject<IDTypeToDocTypeSubtypeMapping>(httpresponse.Content.ReadAsStringAsync().Result);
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
        /// Posts the Document as UTF-8 JSON and passes overrideAuthToken to GetHttpClientJson as a
        /// second argument, which the other methods here do not. The raw body is parsed with
        /// Convert.ToInt32: a body of "17" gives 17, while an empty, quoted or non-numeric body
        /// throws FormatException, which is wrapped.
        /// </summary>
        public static async Task<int> LinkDocumentsToSolsalioAndSaveInDB(string server, Document toSave, string overrideAuthToken)
        {
            try
            {
                string controllerAction = "api/DocumentManagement/LinkDocumentsToSolsalioAndSaveInDB";
                using (HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL, overrideAuthToken).PostAsync(controllerAction, new StringContent(JsonConvert.SerializeObject(toSave), Encoding.UTF8, "application/json")))
                {
                    return Convert.ToInt32(httpresponse.Content.ReadAsStringAsync().Result);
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
        /// Sends a POST with an empty body and every value in the query string; the response text
        /// is read and discarded, so the method returns 0 whenever no exception occurs, whatever
        /// status the server answered with.
        /// </summary>
        [Obsolete]
        public static async Task<int> DeleteDocument(string server, string fileDirectory, string fileName, string deleteLocation, string fileType)
        {
            try
            {
                // Each value is coalesced from null to an empty string and escaped with
                // Uri.EscapeDataString. For example, a fileName of "a b&c.pdf" travels as
                // "a%20b%26c.pdf", and a null fileDirectory becomes "fileDirectory=" with no
                // value.
                string controllerAction = "api/DocumentManagement/DeleteDocument?fileDirectory=" + Uri.EscapeDataString(fileDirectory ?? string.Empty) + "&fileName=" + Uri.EscapeDataString(fileName ?? string.Empty)
                    + "&deleteLocation=" + Uri.EscapeDataString(deleteLocation ?? string.Empty) + "&fileType=" + Uri.EscapeDataString(fileType ?? string.Empty);
                using (HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(controllerAction, new StringContent("")))
                {
                    _ = httpresponse.Content.ReadAsStringAsync().Result;
                    return 0;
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
        /// GETs the stored document by id. Json.NET turns a base64 JSON string in the body into a
        /// byte array, and those bytes are then decompressed if they form a gzip stream.
        /// </summary>
        public static async Task<byte[]> DownloadDocumentFromDB(string server, int document_id)
        {
            try
            {
                string controllerAction = string.Format("api/DocumentManagement/DownloadDocumentFromDB?document_id={0}", document_id);
                using (HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(controllerAction))
                {
                    return DecompressIfNeeded(JsonConvert.DeserializeObject<byte[]>(await httpresponse.Content.ReadAsStringAsync()));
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
        /// Returns the size the server reports for the named document database; both names are
        /// escaped into the query string.
        /// </summary>
        public static async Task<double> CurrentDocumentDBSize(string server, string currentDocumentDBName, string documentSqlInstance)
        {
            try
            {
                string controllerAction = "api/DocumentManagement/CurrentDocumentDBSize?currentDocumentDBName=" + Uri.EscapeDataString(currentDocumentDBName ?? string.Empty)
                    + "&documentSqlInstance=" + Uri.EscapeDataString(documentSqlInstance ?? string.Empty);
                using (HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(controllerAction))
                {
                    // Parses the plain body text with the invariant culture, so "1234.5" reads as
                    // 1234.5 even where the local culture uses a comma as the decimal separator;
                    // an empty or non-numeric body throws FormatException, which is wrapped.
                    return double.Parse(await httpresponse.Content.ReadAsStringAsync(), CultureInfo.InvariantCulture);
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
        /// Follows the same path as DownloadDocumentFromDB, keyed by documents_t_id, and returns
        /// the PDF export bytes, decompressed when they are gzip-encoded.
        /// </summary>
        public static async Task<byte[]> ExportDocumentToPDF(string server, int documents_t_id)
        {
            try
            {
                string controllerAction = string.Format("api/DocumentManagement/ExportDocumentToPDF?documents_t_id={0}", documents_t_id);
                using (HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(controllerAction))
                {
                    return DecompressIfNeeded(JsonConvert.DeserializeObject<byte[]>(await httpresponse.Content.ReadAsStringAsync()));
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
        /// Fetches one subtype by id; a JSON null body yields null.
        /// </summary>
        public static async Task<DocumentSubtype> GetDocumentSubtype(string server, int documentSubtypeId)
        {
            try
            {
                string controllerAction = string.Format("api/DocumentManagement/GetDocumentSubtype?documentSubtypeId={0}", documentSubtypeId);
                using (HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(controllerAction))
                {
                    return JsonConvert.DeserializeObject<DocumentSubtype>(await httpresponse.Content.ReadAsStringAsync());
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
        /// Fetches one document type by id; a JSON null body yields null.
        /// </summary>
        public static async Task<DocumentType> GetDocumentType(string server, int documentTypeId)
        {
            try
            {
                string controllerAction = string.Format("api/DocumentManagement/GetDocumentType?documentTypeId={0}", documentTypeId);
                using (HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(controllerAction))
                {
                    return JsonConvert.DeserializeObject<DocumentType>(await httpresponse.Content.ReadAsStringAsync());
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
        /// Wraps data and mimeType in a GetPdfDocumentDataTransferObject and posts it as JSON,
        /// where Json.NET writes the byte array as base64; the returned bytes pass through
        /// DecompressIfNeeded.
        /// </summary>
        public static async Task<byte[]> GetPdfDocument(string server, byte[] data, string mimeType)
        {
            try
            {
                string controllerAction = "api/DocumentManagement/GetPdfDocument";
                using (HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(controllerAction, new StringContent(JsonConvert.SerializeObject(new WebAPI.Shared.DocumentManagement.DocumentManager.GetPdfDocumentDataTransferObject(data, mimeType)), Encoding.UTF8, "application/json")))
                {
                    return DecompressIfNeeded(JsonConvert.DeserializeObject<byte[]>(await httpresponse.Content.ReadAsStringAsync()));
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
        /// Returns the decompressed bytes when TryDecompressByteArray succeeds and the input array
        /// unchanged otherwise. A null input makes the MemoryStream constructor throw inside that
        /// method's try, so null comes back out as null.
        /// </summary>
        private static byte[] DecompressIfNeeded(byte[] possiblyCompressedDocument)
        {
            try
            {
                byte[] decompressed;
                if (TryDecompressByteArray(possiblyCompressedDocument, out decompressed))
                {
                    return decompressed;
                }
                return possiblyCompressedDocument;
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
        /// Tries a gzip decompression of the whole array and reports the outcome instead of
        /// throwing. Input that is not a gzip stream makes GZipStream throw during CopyTo, and the
        /// catch turns any such exception into false.
        /// </summary>
        private static bool TryDecompressByteArray(byte[] raw_data, out byte[] outArray)
        {
            try
            {
                using (MemoryStream inputStream = new MemoryStream(raw_data))
                using (GZipStream gzipStream = new GZipStream(inputStream, CompressionMode.Decompress))
                using (MemoryStream outputStream = new MemoryStream())
                {
                    gzipStream.CopyTo(outputStream);
                    // ToArray copies the written bytes before the streams are disposed, so
                    // outArray remains usable after the using blocks end.
                    outArray = outputStream.ToArray();
                    return true;
                }
            }
            catch (Exception)
            {
                // An out parameter must be assigned on every path, so the failure path sets it to
                // null.
                outArray = null;
                return false;
            }
        }

        /// <summary>
        /// Requests a patient import form with a GET that carries every value in the query string:
        /// name and description are escaped, and the ids are plain integers. Convert.ToBoolean
        /// accepts "true" or "false" in any letter case, while anything else, including a
        /// JSON-quoted value, throws FormatException and is wrapped.
        /// </summary>
        public static async Task<bool> GeneratePatientImportForm(string server, int documentSubtypeId, string name, string description, int linkedById)
        {
            try
            {
                string controllerAction = string.Format("api/DocumentManagement/GeneratePatientImportForm?documentSubtypeId={0}&name={1}&description={2}&linkedById={3}", documentSubtypeId, Uri.EscapeDataString(name ?? string.Empty), Uri.EscapeDataString(description ?? string.Empty), linkedById);
                using (HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(controllerAction))
                {
                    return Convert.ToBoolean(await httpresponse.Content.ReadAsStringAsync());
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
        /// Fetches documents filtered by patient, user, association type, type, subtype, date range
        /// and expiration status; the integer filters are written as they are, while both dates are
        /// first formatted by WebAPICommonMethods.GetIS06801StringFromDate and then escaped.
        /// </summary>
        public static async Task<List<Document>> GetDocumentList(string server, int patient_id, int user_id, int association_type, int document_type, int document_subtype, DateTime from_date, DateTime to_date, int expiration_status)
        {
            try
            {
                string fromDateInformatString = WebAPICommonMethods.GetIS06801StringFromDate(from_date);
                string toDateInformatString = WebAPICommonMethods.GetIS06801StringFromDate(to_date);
                // The three formatted pieces join into one query string. The trailing "&" after
                // document_subtype is what separates it from from_date, so it must stay if these
                // parts are rearranged.
                string controllerAction = "api/DocumentManagement/GetDocumentList?"
                    + string.Format("patient_id={0}&user_id={1}&association_type={2}", patient_id, user_id, association_type)
                    + string.Format("&document_type={0}&document_subtype={1}&", document_type, document_subtype)
                    + string.Format("from_date={0}&to_date={1}&expiration_status={2}", Uri.EscapeDataString(fromDateInformatString ?? string.Empty), Uri.EscapeDataString(toDateInformatString ?? string.Empty), expiration_status);
                using (HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(controllerAction))
                {
                    return JsonConvert.DeserializeObject<List<Document>>(await httpresponse.Content.ReadAsStringAsync());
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
