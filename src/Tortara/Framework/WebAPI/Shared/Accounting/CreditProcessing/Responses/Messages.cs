namespace Tortara.Framework.WebAPI.Shared.Accounting.CreditProcessing.Responses
{
    /// <summary>
    /// A CustomerProfile response object that represents modifications to customer profiles in some way or another
    /// </summary>
    public class CustomerProfileResponse : BaseAuthnetResponse
    {
        /// <summary>
        /// Written only by the constructor that takes a profile, which sets the public
        /// CustomerProfile property too.
        /// </summary>
        private CustomerProfile? returnedProfile;

        public CustomerProfile? CustomerProfile { get; set; }

        public CustomerProfileResponse() { }

        public CustomerProfileResponse(CustomerProfile returnedProfile)
        {
            this.returnedProfile = returnedProfile;
            CustomerProfile = returnedProfile;
        }

    }



    /// <summary>
    /// Response wrapper for payment-method lookups. Errors come through the inherited ErrorCode and
    /// ErrorText.
    /// </summary>
    public class PaymentMethodResponse : BaseAuthnetResponse
    {
        public PaymentMethod? PaymentMethod { get; set; }

        public PaymentMethodResponse() { }

    }


    /// <summary>
    /// A PaymentProfile response object that represents modifications to payment profiles in some way or another
    /// </summary>
    public class PaymentProfileResponse : BaseAuthnetResponse
    {
        public PaymentProfile? PaymentProfile { get; set; }

        public PaymentProfileResponse() { }

    }

    /// <summary>
    /// A transaction response object that represents a transaction coming back from AuthNet
    /// </summary>
    public class TransactionResponse : BaseAuthnetResponse
    {
        /// <summary>
        /// May be null when the call fails. Check ErrorCode first.
        /// </summary>
        public Transaction? Transaction { get; set; }

        public TransactionResponse() { }

    }
}
