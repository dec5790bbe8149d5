/*
 * Sends credit card work to a remote web API and turns each JSON reply into a shared response
 * type. The work covers charges, refunds, voids, customer and payment profile changes, and
 * lookups. Every method follows one pattern: build a relative route under
 * api/CreditCardPaymentProcessing, then either post its argument as UTF-8 JSON or issue a GET with
 * an id in the query string, and finally read the reply body as text and deserialize it. The
 * methods share no state beyond the two static strings and the base URL read from the token
 * singleton at call time, so they may be called in any order, but that URL must hold the service
 * address before the first call.
 */
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Shared.Accounting.CreditProcessing;
using Tortara.Framework.WebAPI.Shared.Accounting.CreditProcessing.Responses;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers
{
    /// <summary>
    /// Static wrapper over the CreditCardPaymentProcessing web service. Every call sends JSON to
    /// the base URL held by MasterAuthTokenSingleton, and any exception is rethrown as a
    /// TortaraException that keeps the original as its inner exception.
    /// </summary>
    public static class CreditCardPaymentProcessingServiceWrapper
    {
        /// <summary>
        /// This is the class name recorded in every TortaraException thrown here, so keep it in
        /// step if the class is renamed.
        /// </summary>
        public static string CLASS_NAME = "CreditCardPaymentProcessingServiceWrapper";
        /// <summary>
        /// Route segment placed between api/ and the action name in every URL built here, e.g.
        /// api/CreditCardPaymentProcessing/VoidTransaction, so the server's routes must match it.
        /// </summary>
        private static string ServicePath = "CreditCardPaymentProcessing";

        /// <summary>
        /// Posts the whole Transaction as JSON to the ChargeCustomerProfile action and returns the
        /// service's TransactionResponse; RefundTransaction and VoidTransaction send and receive
        /// the same types and differ only in the action name.
        /// </summary>
        public static async Task<TransactionResponse> ChargeCustomerProfile(string server, Transaction transaction)
        {
            try
            {
                // The route is relative, so it only resolves against a client that carries a base
                // address, which is why GetHttpClientJson is given BaseURL; without one the
                // request throws and the catch below wraps it.
                string url = $"api/{ServicePath}/ChargeCustomerProfile";
                // Serialized with Newtonsoft's default settings, so property names go out as
                // declared on Transaction and null properties are written as JSON null.
                var json = JsonConvert.SerializeObject(transaction);

                // The using block disposes the response when it ends, so the body has to be read
                // inside it, as the next line does.
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL)
                    .PostAsync(url, new StringContent(json, Encoding.UTF8, "application/json")))
                {
                    // The body is read as text whatever the HTTP status, so an error reply also
                    // reaches the parser and surfaces either as a parse failure or as whatever the
                    // parser makes of it.
                    string responseObject = httpResponse.Content.ReadAsStringAsync().Result;

                    // The reply's JSON property names must match TransactionResponse for its
                    // fields to be filled.
                    return JsonConvert.DeserializeObject<TransactionResponse>(responseObject);
                }
            }
            catch (Exception ex)
            {
                // The message is left empty; the class name and the current method's text mark
                // where the failure arose, and ex carries the cause. Because this throw sits in an
                // async method, the caller sees it when awaiting the task, not at the call.
                throw new TortaraException(string.Empty, CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// Asks the service whether it is available with a GET that sends no body; the result is
        /// the JSON boolean in the reply.
        /// </summary>
        public static async Task<bool> CheckService(string server)
        {
            try
            {
                string url = $"api/{ServicePath}/CheckService";

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL)
                    .GetAsync(url))
                {
                    string responseObject = httpResponse.Content.ReadAsStringAsync().Result;

                    // If the body is not a JSON boolean, parsing throws and the caller gets a
                    // TortaraException rather than false.
                    return JsonConvert.DeserializeObject<Boolean>(responseObject);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// Posts a PaymentProfile; create, update and delete of payment profiles all send this type
        /// and get back a PaymentProfileResponse, so the service tells them apart only by the
        /// action name in the route.
        /// </summary>
        public static async Task<PaymentProfileResponse> CreateCustomerPaymentProfile(string server, PaymentProfile paymentProfile)
        {
            
            try
            {
                string url = $"api/{ServicePath}/CreateCustomerPaymentProfile";
                var json = JsonConvert.SerializeObject(paymentProfile);

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL)
                    .PostAsync(url, new StringContent(json, Encoding.UTF8, "application/json")))
                {
                    string responseObject = httpResponse.Content.ReadAsStringAsync().Result;

                    return JsonConvert.DeserializeObject<PaymentProfileResponse>(responseObject);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }     
        }

        /// <summary>
        /// Posts a CustomerProfile and returns a CustomerProfileResponse; update and delete of
        /// customer profiles use the same pair of types.
        /// </summary>
        public static async Task<CustomerProfileResponse> CreateCustomerProfile(string server, CustomerProfile profile)
        {
            try
            {
                string url = $"api/{ServicePath}/CreateCustomerProfile";
                var json = JsonConvert.SerializeObject(profile);

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL)
                    .PostAsync(url, new StringContent(json, Encoding.UTF8, "application/json")))
                {
                    string responseObject = httpResponse.Content.ReadAsStringAsync().Result;

                    return JsonConvert.DeserializeObject<CustomerProfileResponse>(responseObject);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }
        
        /// <summary>
        /// Deletion posts the whole profile object rather than an id in the URL, so the fields the
        /// service needs to find the profile must be filled in before the call.
        /// </summary>
        public static async Task<PaymentProfileResponse> DeleteCustomerPaymentProfile(string server, PaymentProfile profile)
        {
            try
            {
                string url = $"api/{ServicePath}/DeleteCustomerPaymentProfile";
                var json = JsonConvert.SerializeObject(profile);

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL)
                    .PostAsync(url, new StringContent(json, Encoding.UTF8, "application/json")))
                {
                    string responseObject = httpResponse.Content.ReadAsStringAsync().Result;

                    return JsonConvert.DeserializeObject<PaymentProfileResponse>(responseObject);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }
        
        /// <summary>
        /// Like the payment profile delete, this sends the full CustomerProfile in the body instead
        /// of an id.
        /// </summary>
        public static async Task<CustomerProfileResponse> DeleteCustomerProfile(string server, CustomerProfile profile)
        {
            try
            {
                string url = $"api/{ServicePath}/DeleteCustomerProfile";
                var json = JsonConvert.SerializeObject(profile);

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL)
                    .PostAsync(url, new StringContent(json, Encoding.UTF8, "application/json")))
                {
                    string responseObject = httpResponse.Content.ReadAsStringAsync().Result;

                    return JsonConvert.DeserializeObject<CustomerProfileResponse>(responseObject);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }
        
        /// <summary>
        /// Looks up a customer profile with a GET, passing the client id in the query string.
        /// </summary>
        public static async Task<CustomerProfileResponse> GetCustomerProfileByClientId(string server, int clientId)
        {
            try
            {
                // An int interpolates as plain digits, e.g. clientId 42 gives
                // api/CreditCardPaymentProcessing/GetCustomerProfileByClientId?clientId=42; the
                // query name must match the server's parameter name.
                string url = $"api/{ServicePath}/GetCustomerProfileByClientId?clientId={clientId}";

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL)
                    .GetAsync(url))
                {
                    string responseObject = httpResponse.Content.ReadAsStringAsync().Result;

                    return JsonConvert.DeserializeObject<CustomerProfileResponse>(responseObject);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// Unlike the profile lookups, this returns the PaymentMethod object itself rather than a
        /// response type.
        /// </summary>
        public static async Task<PaymentMethod> GetPaymentMethodById(string server, int paymentMethodId)
        {
            try
            {
                // For paymentMethodId 7 the route is
                // api/CreditCardPaymentProcessing/GetPaymentMethodById?paymentMethodId=7.
                string url = $"api/{ServicePath}/GetPaymentMethodById?paymentMethodId={paymentMethodId}";

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL)
                    .GetAsync(url))
                {
                    string responseObject = httpResponse.Content.ReadAsStringAsync().Result;

                    return (JsonConvert.DeserializeObject<PaymentMethod>(responseObject));
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }
     
        /// <summary>
        /// Posts the Transaction to the RefundTransaction action; request and reply types are those
        /// of ChargeCustomerProfile.
        /// </summary>
        public static async Task<TransactionResponse> RefundTransaction(string server, Transaction transaction)
        {
            try
            {
                string url = $"api/{ServicePath}/RefundTransaction";
                var json = JsonConvert.SerializeObject(transaction);

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL)
                    .PostAsync(url, new StringContent(json, Encoding.UTF8, "application/json")))
                {
                    string responseObject = httpResponse.Content.ReadAsStringAsync().Result;

                    return JsonConvert.DeserializeObject<TransactionResponse>(responseObject);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }
      
        /// <summary>
        /// Same shape as RefundTransaction; which operation the service performs depends only on
        /// the route.
        /// </summary>
        public static async Task<TransactionResponse> VoidTransaction(string server, Transaction trans)
        {
            try
            {
                string url = $"api/{ServicePath}/VoidTransaction";
                var json = JsonConvert.SerializeObject(trans);

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL)
                    .PostAsync(url, new StringContent(json, Encoding.UTF8, "application/json")))
                {
                    string responseObject = httpResponse.Content.ReadAsStringAsync().Result;

                    return JsonConvert.DeserializeObject<TransactionResponse>(responseObject);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        // NOTE: returns a fixed result atm.
        public static async Task<int> SaveTransaction(string server, Transaction trans)
        {
            try
            {
                string url = $"api/{ServicePath}/SaveTransaction";
                var json = JsonConvert.SerializeObject(trans);

                // The task completes only after the reply body has been read, so a failed request
                // or body read still raises TortaraException to the awaiting caller.
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL)
                    .PostAsync(url, new StringContent(json, Encoding.UTF8, "application/json")))
                {
                    string responseObject = httpResponse.Content.ReadAsStringAsync().Result;

                    return 1;
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// Posts the edited PaymentProfile to the UpdateCustomerPaymentProfile action and returns
        /// the service's PaymentProfileResponse.
        /// </summary>
        public static async Task<PaymentProfileResponse> UpdateCustomerPaymentProfile(string server, PaymentProfile paymentProfile)
        {
            try
            {
                string url = $"api/{ServicePath}/UpdateCustomerPaymentProfile";
                var json = JsonConvert.SerializeObject(paymentProfile);

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL)
                    .PostAsync(url, new StringContent(json, Encoding.UTF8, "application/json")))
                {
                    string responseObject = httpResponse.Content.ReadAsStringAsync().Result;

                    return JsonConvert.DeserializeObject<PaymentProfileResponse>(responseObject);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }
        
        /// <summary>
        /// Posts the edited CustomerProfile to the UpdateCustomerProfile action and returns the
        /// service's CustomerProfileResponse.
        /// </summary>
        public static async Task<CustomerProfileResponse> UpdateCustomerProfile(string server, CustomerProfile profile)
        {
            try
            {
                string url = $"api/{ServicePath}/UpdateCustomerProfile";
                var json = JsonConvert.SerializeObject(profile);

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL)
                    .PostAsync(url, new StringContent(json, Encoding.UTF8, "application/json")))
                {
                    string responseObject = httpResponse.Content.ReadAsStringAsync().Result;

                    return JsonConvert.DeserializeObject<CustomerProfileResponse>(responseObject);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// Fetches a transaction by journal id with a GET and returns it as a TransactionResponse,
        /// the same type that charges, refunds and voids return.
        /// </summary>
        public static async Task<TransactionResponse> GetTransactionByJournalID(string server, int journal_id)
        {
            try
            {
                // The query name is journal_id with its underscore, e.g. id 7 gives ?journal_id=7;
                // renaming the parameter on either side breaks the binding.
                string url = $"api/{ServicePath}/GetTransactionByJournalID?journal_id={journal_id}";

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL)
                    .GetAsync(url))
                {
                    string responseObject = httpResponse.Content.ReadAsStringAsync().Result;

                    return JsonConvert.DeserializeObject<TransactionResponse>(responseObject);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// Unlike the other transaction calls, the reply here is read back as a Transaction rather
        /// than a TransactionResponse, in the form the service returns it.
        /// </summary>
        public static async Task<Transaction> UpdateTransaction(string server, Transaction trans)
        {
            try
            {
                string url = $"api/{ServicePath}/UpdateTransaction";
                var json = JsonConvert.SerializeObject(trans);

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL)
                    .PostAsync(url, new StringContent(json, Encoding.UTF8, "application/json")))
                {
                    string responseObject = httpResponse.Content.ReadAsStringAsync().Result;

                    // The qualified name resolves to the same shared Transaction type as the
                    // parameter.
                    return JsonConvert.DeserializeObject<Shared.Accounting.CreditProcessing.Transaction>(responseObject);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }
    }
}
