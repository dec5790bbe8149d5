/*
 * Calls the FinancialContracts web API for one patient: deleting a contract, fetching its active
 * or all contract items, and saving contract items. Each method builds a relative route from
 * serviceRoute, gets a JSON HTTP client for MasterAuthTokenSingleton.Instance.BaseURL from
 * HttpClientHelper, sends a GET or POST, and turns the response body into its result with
 * Newtonsoft.Json. The methods share only the two static strings, so they can be called in any
 * order. Every exception inside a method is rethrown wrapped in a TortaraException.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using System.Text;
using System.Net.Http;
using System.Reflection;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Accounting.Shared;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Newtonsoft.Json;
using Tortara.Framework.ExceptionManagement;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Accounting
{
    public static class FinancialContractsServiceWrapper
    {
        /// <summary>
        /// Path segment placed after "api/" in every route built below, so changing it retargets
        /// all four calls at once.
        /// </summary>
        private static string serviceRoute = "FinancialContracts";
        /// <summary>
        /// Passed as the class name to each TortaraException raised here.
        /// </summary>
        private static string CLASS_NAME = "FinancialContractsServiceWrapper";

        /// <summary>
        /// Any failure, whether transport, reading or JSON, reaches the caller only as a
        /// TortaraException carrying this class name, the method signature and the original
        /// exception as the inner one.
        /// </summary>
        public static async Task<int> DeleteContract(int patientID, int userID)
        {
            try
            {
                // The IDs are ints, so they need no URL escaping; patientID 42 and userID 7 give
                // "api/FinancialContracts/DeleteContract?patientID=42&userID=7".
                string LcStrRoute = $"api/{serviceRoute}/DeleteContract?patientID={patientID}&userID={userID}";
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(LcStrRoute))
                {
                    // The status code is not checked, so the body of any response is parsed as an
                    // int, and a body that is not a number throws and is wrapped.
                    var lcIntReturn = await httpResponse.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<int>(lcIntReturn);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<FinancialContract> GetActiveContractItems(int patientID)
        {
            try
            {
                string LcStrRoute = $"api/{serviceRoute}/GetActiveContractItems?patientID={patientID}";
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(LcStrRoute))
                {
                    var lcIntReturn = await httpResponse.Content.ReadAsStringAsync();
                    // A body of JSON null yields a null FinancialContract rather than an
                    // exception, so callers can receive null.
                    return JsonConvert.DeserializeObject<FinancialContract>(lcIntReturn);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<FinancialContract> GetAllContractItems(int patientID)
        {
            try
            {
                // Same request shape as GetActiveContractItems; only the action name in the route
                // differs.
                string LcStrRoute = $"api/{serviceRoute}/GetAllContractItems?patientID={patientID}";
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(LcStrRoute))
                {
                    var lcIntReturn = await httpResponse.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<FinancialContract>(lcIntReturn);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<int> SaveContractItems(int patientID, string patientName, int consequencesID, string consequences, string contractInfo, int userID)
        {
            try
            {
                string LcStrRoute = $"api/{serviceRoute}/SaveContractItems";
                // The six arguments are packed into one DTO and sent as a UTF-8 JSON body, so this
                // route carries no query string.
                FinancialContractDTO contractInfoDTO = new FinancialContractDTO
                {
                    PatientID = patientID,
                    PatientName = patientName,
                    ConsequencesID = consequencesID,
                    Consequences = consequences,
                    ContractInfo = contractInfo,
                    UserID = userID
                };

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(LcStrRoute, new StringContent(JsonConvert.SerializeObject(contractInfoDTO), Encoding.UTF8, "application/json")))
                {
                    // A non-2xx status throws HttpRequestException here, which the catch wraps, so
                    // reaching the return means the service answered with success.
                    httpResponse.EnsureSuccessStatusCode();
                    var lcIntReturn = await httpResponse.Content.ReadAsStringAsync();
                    // The result is 1 on every successful call; the reply body has no effect on
                    // it.
                    return 1;
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }
    }
}
