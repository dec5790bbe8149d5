/*
 * Calls the Test Web API route's GetTestValue with one int and returns the bool the service sends
 * back. The relative GET path goes through HttpClientHelper's JSON client with
 * MasterAuthTokenSingleton's base URL, and the body is deserialized with Newtonsoft.Json.
 */
using System;
using System.Net.Http;
using System.Reflection;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.ExceptionManagement;

using Tortara.Framework.WebAPI.Client.UtilClasses;

using Tortara.Framework.WebAPI.Pharmacy.Shared.Orders;
using Newtonsoft.Json;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders
{
    public static class TestServiceWrapper
    {

        private static string serviceRoute = "Test";
        /// <summary>
        /// The @ prefix changes nothing here, since the text holds no backslashes or escape
        /// sequences.
        /// </summary>
        private static string CLASS_NAME = @"TestServiceWrapper";

        public static async System.Threading.Tasks.Task<bool> GetTestValue(int sentValue)
        {
            try
            {
                // For example, sentValue 5 gives 'api/Test/GetTestValue?sentValue=5'.
                string httpCall = string.Format("api/{0}/GetTestValue?sentValue={1}", serviceRoute, sentValue);

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(httpCall))
                {
                    string r1 = httpResponse.Content.ReadAsStringAsync().Result;
                    return JsonConvert.DeserializeObject<bool>(r1);
                }
            }
            catch (Exception exc)
            {
                // Any failure, including a response body that is not a bool, is rethrown as
                // TortaraException.
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), exc);
            }
        }


    }
}
