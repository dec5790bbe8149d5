/*
 * Contract for card payment processing: manage customer profiles and their payment profiles, then
 * charge, refund, void, look up, save and update transactions. Profile calls return
 * CustomerProfileResponse or PaymentProfileResponse; charge, refund, void and lookup return
 * TransactionResponse.
 */
using Tortara.Framework.WebAPI.Shared.Accounting.CreditProcessing;
using Tortara.Framework.WebAPI.Shared.Accounting.CreditProcessing.Responses;

namespace Tortara.Framework.WebAPI.Shared.Interfaces
{
    public interface ICreditCardPaymentProcessingService
    {
        //ensure the service is reachable
        bool CheckService();
        CustomerProfileResponse CreateCustomerProfile(CustomerProfile profile);
        CustomerProfileResponse UpdateCustomerProfile(CustomerProfile profile);
        /// <summary>
        /// Looks a profile up by client ID, whereas create, update and delete take a full profile.
        /// </summary>
        CustomerProfileResponse GetCustomerProfileByClientId(int clientId);
        CustomerProfileResponse DeleteCustomerProfile(CustomerProfile profile);
        PaymentProfileResponse CreateCustomerPaymentProfile(PaymentProfile paymentProfile);

        PaymentProfileResponse DeleteCustomerPaymentProfile(PaymentProfile profile);
        PaymentProfileResponse UpdateCustomerPaymentProfile(PaymentProfile paymentProfile);

        /// <summary>
        /// Returns nothing, unlike UpdateTransaction, which returns a Transaction.
        /// </summary>
        void SaveTransaction(Transaction trans);
        TransactionResponse ChargeCustomerProfile(Transaction transaction);
        TransactionResponse RefundTransaction(Transaction transaction);
        PaymentMethod GetPaymentMethodById(int paymentMethodId);
        TransactionResponse GetTransactionByJournalID(int journal_id);

        TransactionResponse VoidTransaction(Transaction tran);
        Transaction UpdateTransaction(Transaction trans);

    }
}
