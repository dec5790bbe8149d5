/*
 * Client-side calls to the CodeTable web API endpoints that read, save and delete code table
 * items, and that ask the server to publish a saved or deleted item. Listing sends the table type
 * ID in a GET query string; each of the other four methods posts a CodeTableItem as UTF-8 JSON and
 * deserializes a typed result from the body. Saving and publishing are separate requests, and
 * neither save nor delete calls its publish method, so a caller that wants both makes both calls.
 * Every method takes the JSON client from MasterAuthTokenSingleton's base URL and rethrows any
 * failure as a TortaraException.
 */
namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.CodeTables
{
    using Tortara.Framework.ExceptionManagement;
    using Tortara.Framework.WebAPI.Authentication.Shared;
    using Tortara.Framework.WebAPI.Client.UtilClasses;
    using Tortara.Framework.WebAPI.Shared.Classes.CodeTables;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Reflection;
    using System.Text;
    using System.Threading.Tasks;

    public static class CodeTableServiceWrapper
    {
        /// <summary>
        /// Class label passed to each TortaraException thrown below.
        /// </summary>
        private static string CLASS_NAME = "CodeTableServiceWrapper";
        /// <summary>
        /// Route segment placed between the api/ or API/ prefix and each action name.
        /// </summary>
        private static string ServiceName = "CodeTable";

        public static async Task<List<CodeTableItem>> GetCodeTableItems(int codeTableTypeID)
        {
            try
            {
                // A codeTableTypeID of 4 gives api/CodeTable/GetCodeTableItems?codeTableTypeID=4.
                var RestUri = string.Format("api/{0}/GetCodeTableItems?codeTableTypeID={1}", ServiceName, codeTableTypeID);

                using (HttpResponseMessage r = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(RestUri))
                {
                    var result = r.Content.ReadAsStringAsync().Result;

                    // A JSON null body yields null, not an empty list.
                    return JsonConvert.DeserializeObject<List<CodeTableItem>>(result);
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }

        public static async Task<CodeTableItem> SaveCodeTableItem(CodeTableItem itemToSave)
        {
            try
            {
                var RestUri = "API/" + ServiceName + "/SaveCodeTableItem";

                using (HttpResponseMessage r = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(RestUri, new StringContent(JsonConvert.SerializeObject(itemToSave), Encoding.UTF8, "application/json")))
                {
                    // The saved item comes back from the body as a new object; itemToSave is only
                    // read here, not updated.
                    return JsonConvert.DeserializeObject<CodeTableItem>(r.Content.ReadAsStringAsync().Result);
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }

        public static async Task<Int32> PublishCodeTableItemSavedToBus(CodeTableItem itemToSave)
        {
            try
            {
                var RestUri = "API/" + ServiceName + "/PublishCodeTableItemSavedToBus";

                using (HttpResponseMessage r = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(RestUri, new StringContent(JsonConvert.SerializeObject(itemToSave), Encoding.UTF8, "application/json")))
                {
                    // Json.NET reads the body as an Int32; a non-number, or a number outside the
                    // Int32 range, throws and is rethrown as a TortaraException.
                    return JsonConvert.DeserializeObject<Int32>(r.Content.ReadAsStringAsync().Result);
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }

        public static async Task<Boolean> DeleteCodeTableItem(CodeTableItem itemToDelete)
        {
            try
            {
                var RestUri = "API/" + ServiceName + "/DeleteCodeTableItem";

                using (HttpResponseMessage r = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(RestUri, new StringContent(JsonConvert.SerializeObject(itemToDelete), Encoding.UTF8, "application/json")))
                {
                    // The whole item is posted, not only a key, and the body must be a JSON true
                    // or false.
                    return JsonConvert.DeserializeObject<Boolean>(r.Content.ReadAsStringAsync().Result);
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }

        public static async Task<Int32> PublishCodeTableItemDeletedToBus(CodeTableItem itemToDelete)
        {
            try
            {
                var RestUri = "API/" + ServiceName + "/PublishCodeTableItemDeletedToBus";

                using (HttpResponseMessage r = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(RestUri, new StringContent(JsonConvert.SerializeObject(itemToDelete), Encoding.UTF8, "application/json")))
                {
                    // The deletion is published by this separate request; DeleteCodeTableItem does
                    // not make it.
                    return JsonConvert.DeserializeObject<Int32>(r.Content.ReadAsStringAsync().Result);
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), e);
            }
        }
    }
}
