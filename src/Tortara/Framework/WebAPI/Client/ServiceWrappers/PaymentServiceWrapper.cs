/*
 * Client calls for payment operations: adding transactions, saving payments, transferring
 * balances, reading batch payment charges and undo-batch rows, and undoing batch or single
 * payments. It also posts a Payments object to the server's ClearProperties endpoint and reads
 * back a new one. Most paths are built from serviceRoute, which gives api/Payments/..., while
 * UndoPayment uses a fixed api/BillingPayments path. POST calls send their argument serialized as
 * UTF-8 JSON, and each call deserializes the reply to an int, a Payments object or a row
 * collection. Failures are rethrown as TortaraException carrying CLASS_NAME and the method name.
 */
#region included namespaces

using System;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;

using Newtonsoft.Json;

using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Accounting.Shared;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Billing.Shared;
using Tortara.Framework.WebAPI.Billing.Shared.BatchPayments;
using Tortara.Framework.WebAPI.Billing.Shared.DTOs;
using Tortara.Framework.WebAPI.Client.UtilClasses;

#endregion

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers
{
    public static class PaymentServiceWrapper
    {
        /// <summary>
        /// Controller segment shared by every path in this class except UndoPayment, so changing it
        /// moves all of those paths together.
        /// </summary>
        static string serviceRoute = "Payments";
        /// <summary>
        /// Label passed as the class-name argument of each TortaraException raised here.
        /// </summary>
        static string CLASS_NAME = "PaymentsServiceWrapper";

        public static async Task<int> AddTransaction(string server, PaymentDTO dto)
        {
            try
            {
                // This resolves to api/Payments/AddTransaction.
                var requestUri = "api/" + serviceRoute + "/AddTransaction";

                using HttpResponseMessage httpResponse =
                    await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).
                        PostAsync(requestUri,
                            new StringContent(JsonConvert.SerializeObject(dto), Encoding.UTF8, "application/json"));

                var json = await httpResponse.Content.ReadAsStringAsync();

                // The body must be a bare JSON number: "42" yields 42, while a non-numeric body
                // throws and is wrapped below.
                return JsonConvert.DeserializeObject<int>(json);
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as TortaraException with the original as inner
                // exception, so callers only need to catch one type.
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// The payment is serialized to the server, and the returned JSON becomes a new Payments
        /// instance. This method does not change the argument itself.
        /// </summary>
        public static async Task<Payments> ClearProperties(string server, Payments payment)
        {
            try
            {
                var requestUri = "api/" + serviceRoute + "/ClearProperties";

                using HttpResponseMessage httpResponse =
                    await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).
                        PostAsync(requestUri,
                            new StringContent(JsonConvert.SerializeObject(payment), Encoding.UTF8, "application/json"));

                var json = await httpResponse.Content.ReadAsStringAsync();

                return JsonConvert.DeserializeObject<Payments>(json);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<BatchPaymentRowCollection> GetBatchPaymentCharges(string server, bool IncludePaid)
        {
            try
            {
                // A bool interpolates as True or False, so IncludePaid true gives
                // api/Payments/GetBatchPaymentCharges?IncludePaid=True.
                var requestUri = $"api/{serviceRoute}/GetBatchPaymentCharges?IncludePaid={IncludePaid}";

                using HttpResponseMessage httpResponse =
                    await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(requestUri);

                var json = await httpResponse.Content.ReadAsStringAsync();

                return JsonConvert.DeserializeObject<BatchPaymentRowCollection>(json);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<Payments> GetPayments(string server, int patientID, int balanceTypeID)
        {
            try
            {
                // For example, patientID 12 with balanceTypeID 3 gives
                // api/Payments/GetPayments?patientID=12&balanceTypeID=3.
                var requestUri = $"api/{serviceRoute}/GetPayments?patientID={patientID}&balanceTypeID={balanceTypeID}";

                using HttpResponseMessage httpResponse =
                    await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(requestUri);

                var json = await httpResponse.Content.ReadAsStringAsync();

                return JsonConvert.DeserializeObject<Payments>(json);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// The criteria go in a POST body rather than the query string. The reply uses the same
        /// collection type that UndoBatchPayments accepts.
        /// </summary>
        public static async Task<UndoBatchPaymentRowCollection> GetUndoBatchRows(string server, GetUndoBatchRowsDTO dto)
        {
            try
            {
                var requestUri = "api/" + serviceRoute + "/GetUndoBatchRows";

                using HttpResponseMessage httpResponse =
                    await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(requestUri,
                        new StringContent(JsonConvert.SerializeObject(dto), Encoding.UTF8, "application/json"));

                var json = await httpResponse.Content.ReadAsStringAsync();

                return JsonConvert.DeserializeObject<UndoBatchPaymentRowCollection>(json);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// Posts the same PaymentDTO type as AddTransaction and TransferBalance, but reads back a
        /// full Payments object instead of an int.
        /// </summary>
        public static async Task<Payments> SavePayments(string server, PaymentDTO dto)
        {
            try
            {
                var requestUri = "api/" + serviceRoute + "/SavePayments";

                using HttpResponseMessage httpResponse =
                    await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).
                        PostAsync(requestUri,
                            new StringContent(JsonConvert.SerializeObject(dto), Encoding.UTF8, "application/json"));

                var json = await httpResponse.Content.ReadAsStringAsync();

                return JsonConvert.DeserializeObject<Payments>(json);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<int> TransferBalance(string server, PaymentDTO dto)
        {
            try
            {
                var requestUri = "api/" + serviceRoute + "/TransferBalance";

                using HttpResponseMessage httpResponse =
                    await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).
                        PostAsync(requestUri,
                            new StringContent(JsonConvert.SerializeObject(dto), Encoding.UTF8, "application/json"));

                var json = await httpResponse.Content.ReadAsStringAsync();

                // As in AddTransaction, the reply must be a bare JSON integer, and any other body
                // throws inside the try block.
                return JsonConvert.DeserializeObject<int>(json);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// Sends the whole collection as a single JSON body, and the int reply is read the same way
        /// as AddTransaction's.
        /// </summary>
        public static async Task<int> UndoBatchPayments(string server, UndoBatchPaymentRowCollection undoPayments)
        {
            try
            {
                var requestUri = "api/" + serviceRoute + "/UndoBatchPayments";

                using HttpResponseMessage httpResponse =
                    await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).
                        PostAsync(requestUri,
                            new StringContent(JsonConvert.SerializeObject(undoPayments), Encoding.UTF8, "application/json"));

                var json = await httpResponse.Content.ReadAsStringAsync();

                return JsonConvert.DeserializeObject<int>(json);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<int> UndoPayment(string server, UndoPaymentParamsDTO undoPaymentParamsDTO)
        {
            try
            {
                // This path is fixed on the BillingPayments controller and does not use
                // serviceRoute, so renaming that field leaves this call unchanged.
                var requestUri = "api/BillingPayments/UndoPayment";

                using HttpResponseMessage httpResponse =
                    await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).
                        PostAsync(requestUri,
                            new StringContent(JsonConvert.SerializeObject(undoPaymentParamsDTO), Encoding.UTF8, "application/json"));

                var json = await httpResponse.Content.ReadAsStringAsync();

                // The integer reply is parsed with the same rules as the other int-returning calls
                // in this class.
                return JsonConvert.DeserializeObject<int>(json);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }
    }
}
