/*
 * Calls the BillableService web API from client code through static async methods. Each method
 * puts its arguments into a query string on a relative path. It then gets a JSON client from
 * HttpClientHelper for the base URL held by MasterAuthTokenSingleton, sends a GET or a POST, and
 * deserializes the response body with Newtonsoft.Json into the declared return type. POST methods
 * that carry entities serialize them into a UTF-8 JSON body. The methods share only the
 * singleton's base URL and CLASS_NAME, so the code requires no call order.
 */
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Shared.UtilClasses;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.ExceptionManagement;
using System.Collections.Generic;
using Tortara.Framework.WebAPI.Billing.Shared;


namespace Tortara.Framework.WebAPI.Client.ServiceWrappers
{
    /// <summary>
    /// Thin async wrappers over the BillableService web API. Each call builds a relative path,
    /// sends it through the shared JSON client and deserializes the body. Any exception is rethrown
    /// as a TortaraException with the original as the inner exception.
    /// </summary>
    public static class BillableServiceWrapper
    {
        /// <summary>
        /// Passed as the class identifier to every TortaraException thrown below, so it is the name
        /// that appears in the wrapped error rather than the runtime type name.
        /// </summary>
        private static string CLASS_NAME = "BillableServiceServiceWrapper";

		public static async Task<List<BillableServiceDef>> GetBillableServiceDefsForLinkedBS(string server, int patientId, DateTime serviceDate, int serviceTypeKeyId, int serviceInstanceId, int billableServiceDtlId)
		{
			try
			{
				// The date goes through WebAPICommonMethods before it is appended, so the query
				// carries whatever string form that helper produces rather than DateTime.ToString
				// output.
				string sServiceDate = WebAPICommonMethods.GetIS06801StringFromDate(serviceDate);
				// For example, patientId 5, serviceTypeKeyId 2, serviceInstanceId 7 and
				// billableServiceDtlId 9 give
				// "api/BillableService/GetBillableServiceDefsForLinkedBS?patientId=5&serviceDate="
				// followed by the date string and then
				// "&serviceTypeKeyId=2&serviceInstanceId=7&billableServiceDtlId=9". The date
				// string is appended without URL encoding.
				string url = string.Format("api/BillableService/GetBillableServiceDefsForLinkedBS?patientId={0}", patientId) + "&serviceDate=" + sServiceDate + string.Format("&serviceTypeKeyId={0}", serviceTypeKeyId) + string.Format("&serviceInstanceId={0}", serviceInstanceId) + string.Format("&billableServiceDtlId={0}", billableServiceDtlId);

				// The client is requested on every call with the base URL current at that moment,
				// so a change to the singleton's BaseURL affects the next request.
				var httpclient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
				// The using block disposes the response only after its content has been read and
				// deserialized, so the return inside it is unaffected.
				using (HttpResponseMessage httpresponse = await httpclient.GetAsync(url))
				{
					var resp = JsonConvert.DeserializeObject<List<BillableServiceDef>>(await httpresponse.Content.ReadAsStringAsync());
					return resp;
				}
			}
			catch (Exception e)
			{
				// The message is empty; the class name and the reflected current method name
				// identify where the failure happened, and the original exception is kept as the
				// inner exception.
				throw new TortaraException("", CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().ToString(), e);
			}
		}

		public static async Task<int> GetDrugScreenBillableServiceDtlId(string server, int drugScreenId, bool isUnacceptable)
		{
			try
			{
				// string.Format renders the bool as "True" or "False". For example, drugScreenId
				// 12 with isUnacceptable true yields "...?drugScreenId=12&isUnacceptable=True".
				string url = string.Format("api/BillableService/GetDrugScreenBillableServiceDtlId?drugScreenId={0}&isUnacceptable={1}",
					drugScreenId,
					isUnacceptable);

				var httpclient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
				using (HttpResponseMessage httpresponse = await httpclient.GetAsync(url))
				{
					// The body is expected to be a bare JSON number such as 42, which deserializes
					// straight to the int result.
					var resp = JsonConvert.DeserializeObject<int>(await httpresponse.Content.ReadAsStringAsync());
					return resp;
				}
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().ToString(), e);
			}
		}

		public static async Task<List<BillingBillableService>> GetBillableServices(string server)
        {
            try
            {
                string url = "api/BillableService/GetBillableServices";

                var httpclient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                using (HttpResponseMessage httpresponse = await httpclient.GetAsync(url))
                {
                    var resp = JsonConvert.DeserializeObject<List<BillingBillableService>>(await httpresponse.Content.ReadAsStringAsync());
                    return resp;
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().ToString(), e);
            }
        }

        public static async Task<List<BillingBillableService>> GetBillableServicesForExport(string server)
        {
            try
            {
                // Here the server argument is prefixed to the path, so the final request URI
                // depends on that argument together with the client's configuration.
                string url = server + "/api/BillableService/GetBillableServicesForExport";

                var httpclient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                using (HttpResponseMessage httpresponse = await httpclient.GetAsync(url))
                {
                    var resp = JsonConvert.DeserializeObject<List<BillingBillableService>>(await httpresponse.Content.ReadAsStringAsync());
                    return resp;
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().ToString(), e);
            }
        }

        public static async Task<List<BillableServiceHdrDesc>> GetBillableServiceHdrDescs(string server)
        {
            try
            {
                string url = "api/BillableService/GetBillableServiceHdrDescs";

                var httpclient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                using (HttpResponseMessage httpresponse = await httpclient.GetAsync(url))
                {
                    var resp = JsonConvert.DeserializeObject<List<BillableServiceHdrDesc>>(await httpresponse.Content.ReadAsStringAsync());
                    return resp;
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().ToString(), e);
            }
        }

        public static async Task<List<BillableServiceDtlDesc>> GetBillableServiceDtlDescs(string server)
        {
            try
            {
                string url = "api/BillableService/GetBillableServiceDtlDescs";

                var httpclient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                using (HttpResponseMessage httpresponse = await httpclient.GetAsync(url))
                {
                    var resp = JsonConvert.DeserializeObject<List<BillableServiceDtlDesc>>(await httpresponse.Content.ReadAsStringAsync());
                    return resp;
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().ToString(), e);
            }
        }

        public static async Task<string> CloneLinkedBillableService(string server, BillingBillableService parentBS, int clonedParentNaturalId)
        {
            try
            {
                string url = string.Format("api/BillableService/CloneLinkedBillableService?clonedParentNaturalId={0}", clonedParentNaturalId);
                var httpclient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                // clonedParentNaturalId travels in the query string while parentBS is sent as the
                // JSON body, encoded as UTF-8 and labeled application/json.
                using (HttpResponseMessage httpresponse = await httpclient.PostAsync(url, new StringContent(JsonConvert.SerializeObject(parentBS), Encoding.UTF8, "application/json")))
                {
                    // Deserializing to string expects a JSON string literal, meaning a quoted
                    // value, in the response body.
                    var resp = JsonConvert.DeserializeObject<string>(await httpresponse.Content.ReadAsStringAsync());
                    return resp;
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().ToString(), e);
            }
        }

        public static async Task<string> SaveLinkedParentBillableService(string server, BillingBillableService parentBS)
        {
            try
            {
                string url = "api/BillableService/SaveLinkedParentBillableService";
                var httpclient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                // The entity is the only input; the request has no query parameters.
                using (HttpResponseMessage httpresponse = await httpclient.PostAsync(url, new StringContent(JsonConvert.SerializeObject(parentBS), Encoding.UTF8, "application/json")))
                {
                    var resp = JsonConvert.DeserializeObject<string>(await httpresponse.Content.ReadAsStringAsync());
                    return resp;
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().ToString(), e);
            }
        }

        public static async Task<int> SaveBillableService(string server, BillingBillableService billableService, int clonedBillableServiceNaturalId)
        {
            try
            {
                // clonedBillableServiceNaturalId goes in the query and the billable service in the
                // JSON body, the same split used by CloneLinkedBillableService.
                string url = string.Format("api/BillableService/SaveBillableService?clonedBillableServiceNaturalId={0}", clonedBillableServiceNaturalId);
                var httpclient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                using (HttpResponseMessage httpresponse = await httpclient.PostAsync(url, new StringContent(JsonConvert.SerializeObject(billableService), Encoding.UTF8, "application/json")))
                {
                    // The response content is not read; once the POST completes without throwing,
                    // the method returns 0 whatever the server sent back.
                    return 0;
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().ToString(), e);
            }
        }

        public static async Task<int> DeleteBillableService(string server, int journalId, int userId)
        {
            try
            {
                // Both identifiers are passed only through the query string.
                string url = string.Format("api/BillableService/DeleteBillableService?journalId={0}&userId={1}", journalId, userId);
                var httpclient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                // The POST carries an empty StringContent because all inputs are already in the
                // URL.
                using (HttpResponseMessage httpresponse = await httpclient.PostAsync(url, new StringContent("")))
                {
                    // The int result is whatever number the server writes in the body.
                    var resp = JsonConvert.DeserializeObject<int>(await httpresponse.Content.ReadAsStringAsync());
                    return resp;
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().ToString(), e);
            }
        }

        public static async Task<string> DeleteBillableServices(string server, List<BillingBillableService> billableServices, int userId)
        {
            try
            {
                string url = string.Format("api/BillableService/DeleteBillableServices?userId={0}", userId);
                var httpclient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                // The whole list is serialized as one JSON array in the request body, and userId
                // is sent separately in the query.
                using (HttpResponseMessage httpresponse = await httpclient.PostAsync(url, new StringContent(JsonConvert.SerializeObject(billableServices), Encoding.UTF8, "application/json")))
                {
                    // The reply is read as a single JSON string for the whole batch, not one value
                    // per item.
                    var resp = JsonConvert.DeserializeObject<string>(await httpresponse.Content.ReadAsStringAsync());
                    return resp;
                }
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().ToString(), e);
            }
        }
    }
}
