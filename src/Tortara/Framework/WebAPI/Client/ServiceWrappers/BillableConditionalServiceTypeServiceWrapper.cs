/*
 * Calls the BillableConditionalServiceType Web API controller for two reads of conditional service
 * type records, a save, a delete and three pick-list reads that come back as ComboItem lists. Each
 * method builds a relative request path and sends it through the JSON client that HttpClientHelper
 * builds from MasterAuthTokenSingleton's BaseURL. It then reads the response body as a string and,
 * for the reads, deserializes it with Newtonsoft.Json. The methods share no state apart from the
 * CLASS_NAME label and the singleton's base URL, which is read on every call, so they can be
 * called in any order.
 */
#region included namespaces

using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;

using Newtonsoft.Json;

using Tortara.Framework.WebAPI.Billing.Shared;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Shared.UtilClasses;

#endregion

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers
{
    /// <summary>
    /// Static wrappers for the conditional service type endpoints and their pick lists. Every
    /// failure leaves as TortaraException.
    /// </summary>
    public static class BillableConditionalServiceTypeServiceWrapper
    {
        /// <summary>
        /// Label passed as the class-name argument of every TortaraException raised in this class,
        /// so a wrapped error points back to this wrapper.
        /// </summary>
        static string CLASS_NAME = "BillableConditionalServiceTypeServiceWrapper";

        public static async Task<List<BillableConditionalServiceType>> GetBillableConditionalServiceTypes(string server)
        {
            try
            {
                // Relative path: it is sent through the client created from the singleton's
                // BaseURL, so the base address is never repeated here.
                var RequestUri = "api/BillableConditionalServiceType/GetBillableConditionalServiceTypes";

                using HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).
                                                                  GetAsync(RequestUri);

                // The body is read inside the try block, before the using declaration disposes the
                // response at the end of that block; reading it after disposal would fail.
                var json = await httpresponse.Content.ReadAsStringAsync();

                // The body must be a JSON array. Malformed or non-array JSON makes
                // DeserializeObject throw, and the catch below wraps that exception like a
                // transport error.
                return JsonConvert.DeserializeObject<List<BillableConditionalServiceType>>(json);
            }
            catch (Exception ex)
            {
                // The empty message plus the class and method names record where the call failed,
                // and the original exception is kept as the inner exception.
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// Although it takes a single id, the reply is read as a list, so the endpoint must answer
        /// with a JSON array. For conditionalServiceTypeId 7, the path ends in
        /// ?conditionalServiceTypeId=7.
        /// </summary>
        public static async Task<List<BillableConditionalServiceType>> GetBillableConditionalServiceType(string server, int conditionalServiceTypeId)
        {
            try
            {
                var RequestUri = $"api/BillableConditionalServiceType/GetBillableConditionalServiceType?conditionalServiceTypeId={conditionalServiceTypeId}";

                using HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).
                                                                  GetAsync(RequestUri);

                var json = await httpresponse.Content.ReadAsStringAsync();

                return JsonConvert.DeserializeObject<List<BillableConditionalServiceType>>(json);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// The record travels as the JSON body and the user id travels in the query string. For
        /// example, enteredBy 15 gives api/BillableConditionalServiceType/SaveType?enteredBy=15.
        /// </summary>
        public static async Task<int> SaveType(string server, BillableConditionalServiceType type, int enteredBy)
        {
            try
            {
                var requestUri = $"api/BillableConditionalServiceType/SaveType?enteredBy={enteredBy}";

                // The record is serialized as UTF-8 with an application/json content type, so the
                // body is sent as JSON rather than as form data.
                StringContent content = new StringContent(JsonConvert.SerializeObject(type), Encoding.UTF8, "application/json");

                using HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).
                                                                  PostAsync(requestUri, content);

                var json = await httpresponse.Content.ReadAsStringAsync();

                return 0;
            }
            catch (Exception ex)
            {
                // When the inner exception is already a TortaraException, its RemoteStackTrace is
                // copied onto the new wrapper so the server-side trace survives the rewrap.
                if (ex is TortaraException tortaraException)
                {
                    throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex)
                    {
                        RemoteStackTrace = tortaraException.RemoteStackTrace
                    };
                }

                // Any exception that is not a TortaraException is wrapped without a remote trace,
                // because there is none to carry over.
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<int> DeleteType(string server, int conditionalServiceTypeId, int deletedBy)
        {
            try
            {
                // Both ids travel in the query string, so the POST carries an empty body.
                StringContent content = new StringContent("");

                // For example, conditionalServiceTypeId 5 with deletedBy 2 gives
                // DeleteType?conditionalServiceTypeId=5&deletedBy=2.
                var requestUri = $"api/BillableConditionalServiceType/DeleteType?conditionalServiceTypeId={conditionalServiceTypeId}&deletedBy={deletedBy}";

                using HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).
                                                                  PostAsync(requestUri, content);

                var json = await httpresponse.Content.ReadAsStringAsync();

                return 0;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// This is the first of three pick-list reads. They differ only in the endpoint name, and
        /// each returns ComboItem rows deserialized from the response array.
        /// </summary>
        public static async Task<List<ComboItem>> GetConditionalServiceComboList(string server)
        {
            try
            {
                var RequestUri = "api/BillableConditionalServiceType/GetConditionalServiceComboList";

                using HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).
                                                                  GetAsync(RequestUri);

                var json = await httpresponse.Content.ReadAsStringAsync();

                return JsonConvert.DeserializeObject<List<ComboItem>>(json);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// Same pattern as the previous pick list, pointed at the conditional service type
        /// endpoint.
        /// </summary>
        public static async Task<List<ComboItem>> GetConditionalServiceTypeComboList(string server)
        {
            try
            {
                var RequestUri = "api/BillableConditionalServiceType/GetConditionalServiceTypeComboList";

                using HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).
                                                                  GetAsync(RequestUri);

                var json = await httpresponse.Content.ReadAsStringAsync();

                return JsonConvert.DeserializeObject<List<ComboItem>>(json);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// Same pattern again: the credential pick list comes from the same controller as the
        /// service type lists.
        /// </summary>
        public static async Task<List<ComboItem>> GetUserCredentialComboList(string server)
        {
            try
            {
                var RequestUri = "api/BillableConditionalServiceType/GetUserCredentialComboList";

                using HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).
                                                                  GetAsync(RequestUri);

                var json = await httpresponse.Content.ReadAsStringAsync();

                return JsonConvert.DeserializeObject<List<ComboItem>>(json);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }
    }
}
