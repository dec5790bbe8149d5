/*
 * Calls the Web API for linked billable service types: it reads the service rules and the linked
 * types, saves a linked-type rule sent as a JSON body, and deletes a linked type by id. Each call
 * sends a relative path through HttpClientHelper's JSON client, built on
 * MasterAuthTokenSingleton's BaseURL, and reads the body as a string. For the two reads, that body
 * is deserialized as a list with Newtonsoft.Json. Every failure in a call, including a
 * deserialization error, is rethrown as TortaraException with CLASS_NAME and the method name
 * attached.
 */
#region included namespaces

using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;

using Newtonsoft.Json;

using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Billing.Shared;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;

#endregion

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers
{
    public static class BillableLinkedServiceTypeWrapper
    {
        /// <summary>
        /// Label passed to every TortaraException raised here, naming this wrapper as the source.
        /// </summary>
        static string CLASS_NAME = "BillableLinkedServiceTypeWrapper";

        /// <summary>
        /// This targets the BillableServiceRule controller rather than BillableLinkedServiceType,
        /// so route changes on that controller affect this method.
        /// </summary>
        public static async Task<List<BillableServiceRule>> GetBillableServiceRules(string server)
        {
            try
            {
                var requestUri = "api/BillableServiceRule/GetBillableServiceRules";

                using HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).
                                                                  GetAsync(requestUri);

                var json = await httpresponse.Content.ReadAsStringAsync();

                // The reply must be a JSON array of rules. Any other shape throws and is wrapped
                // as TortaraException below.
                return JsonConvert.DeserializeObject<List<BillableServiceRule>>(json);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<List<BillableLinkedServiceType>> GetBillableLinkedServiceTypes(string server)
        {
            try
            {
                var requestUri = "api/BillableLinkedServiceType/GetBillableLinkedServiceTypes";

                using HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).
                                                                  GetAsync(requestUri);

                var json = await httpresponse.Content.ReadAsStringAsync();

                // The reply is deserialized the same way as the rule list, but into
                // BillableLinkedServiceType items.
                return JsonConvert.DeserializeObject<List<BillableLinkedServiceType>>(json);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// The payload type is BillableServiceLinkedTypeRule rather than BillableLinkedServiceType,
        /// so the body carries the rule shape, not the list item shape.
        /// </summary>
        public static async Task<int> SaveBillableLinkedServiceType(string server, BillableServiceLinkedTypeRule billableServiceLinkedTypeRule)
        {
            try
            {
                String requestUri = "api/BillableLinkedServiceType/SaveBillableLinkedServiceType";

                // The rule is serialized as UTF-8 JSON with an application/json content type.
                StringContent content = new StringContent(JsonConvert.SerializeObject(billableServiceLinkedTypeRule), Encoding.UTF8, "application/json");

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

        public static async Task<int> DeleteBillableLinkedServiceType(string server, int typeId, int userId)
        {
            try
            {
                // Both ids travel in the query string, so the POST carries an empty body.
                StringContent content = new StringContent("");

                // For example, typeId 4 with userId 9 gives
                // DeleteBillableLinkedServiceType?typeId=4&userId=9.
                var requestUri = $"api/BillableLinkedServiceType/DeleteBillableLinkedServiceType?typeId={typeId}&userId={userId}";

                using HttpResponseMessage httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).
                                                                  PostAsync(requestUri, content);

                var json = await httpresponse.Content.ReadAsStringAsync();

                return 0;
            }
            catch (Exception ex)
            {
                // The original exception stays as the inner exception, so the root cause survives
                // the wrap.
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }
    }
}
