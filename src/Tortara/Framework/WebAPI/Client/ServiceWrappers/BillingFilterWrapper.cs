/*
 * Loads two lists of billing filter options with parameterless GET requests against
 * MasterAuthTokenSingleton.Instance.BaseURL and parses each reply as a JSON array. Unlike the
 * other wrappers, the class is static. It keeps no state, neither method reads its server
 * argument, and failures become TortaraException tagged BillingFilterWrapper.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using Tortara.Framework.ExceptionManagement;
namespace Tortara.Framework.WebAPI.Client.ServiceWrappers {
    public static class BillingFilterWrapper {
        private static string CLASS_NAME = "BillingFilterWrapper";

        /// <summary>
        /// Returns whatever array the server sends: an empty array yields an empty list and a JSON
        /// null yields null.
        /// </summary>
        public static async System.Threading.Tasks.Task<List<Tortara.Framework.WebAPI.Billing.Shared.BillingFilter>> GetBillableServiceFilter(string server) {
            try {
                const string url = "api/BillingFilter/GetBillableServiceFilter";

                // Non-success status codes are not checked. An error body that cannot be parsed as
                // a list surfaces as TortaraException.
                using (var httpresponse = await Tortara.Framework.WebAPI.Client.UtilClasses.HttpClientHelper.GetHttpClientJson(Tortara.Framework.WebAPI.Authentication.Shared.MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(url)) {
                    var jsonResult = await httpresponse.Content.ReadAsStringAsync();

                    return Newtonsoft.Json.JsonConvert.DeserializeObject<List<Tortara.Framework.WebAPI.Billing.Shared.BillingFilter>>(jsonResult);
                }
            } catch (Exception e) {
                throw new TortaraException(string.Empty, CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), e);
            }
        }
        /// <summary>
        /// Same GET-and-parse path as GetBillableServiceFilter, differing only in route and element
        /// type, so the unchecked-status behaviour noted there applies here too.
        /// </summary>
        public static async System.Threading.Tasks.Task<List<Tortara.Framework.WebAPI.Billing.Shared.BillingPatientSelectFilter>> GetBillingPatientSelectFilter(string server) {
            try {
                const string url = "api/BillingFilter/GetBillingPatientSelectFilter";

                using (var httpresponse = await Tortara.Framework.WebAPI.Client.UtilClasses.HttpClientHelper.GetHttpClientJson(Tortara.Framework.WebAPI.Authentication.Shared.MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(url)) {
                    var jsonResult = await httpresponse.Content.ReadAsStringAsync();

                    return Newtonsoft.Json.JsonConvert.DeserializeObject<List<Tortara.Framework.WebAPI.Billing.Shared.BillingPatientSelectFilter>>(jsonResult);
                }
            } catch (Exception e) {
                throw new TortaraException(string.Empty, CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), e);
            }
        }
    }
}
