/*
 * Holds the billing data model (addresses, cards, customer and payment profiles, payment methods,
 * gateway responses and transactions), plus static converters that map the local Address and
 * CreditCard classes to and from gateway contract types. A CustomerProfile owns a list of
 * PaymentProfile objects. Each PaymentProfile can refer back to its parent both by object and by
 * id, and carries a BillTo Address and a CreditCard. Transaction links a customer profile, a
 * payment profile and a related transaction by id, and maps gateway status text onto
 * TransactionStatus. The converters copy fields one by one and share no state.
 */
using System;
using System.Collections.Generic;
using AuthorizeNet.Api.Contracts.V1;

#pragma warning disable CA2211 // Non-constant fields should not be visible

namespace Tortara.Framework.WebAPI.Shared.Accounting.CreditProcessing
{
    /// <summary>
    /// Base Billing Address class
    /// Contains all common fields of MerchantAddressType
    /// </summary>
    public class Address
    {
        public string? StreetAddress { get; set; }
        public string? City { get; set; }
        public string? State { get; set; }
        public string? Zip { get; set; }
        public string? Country { get; set; }
        public string? Phone { get; set; }
        public string? Fax { get; set; }
        public string? FirstName { get; set; }
        public string? LastName { get; set; }
        public string? Company { get; set; }
        /// <summary>
        /// Kept only on this side: neither converter below copies it, so an Address built from a
        /// customerAddressType has AddressID 0.
        /// </summary>
        public long AddressID { get; set; }
        public Address() { }

        /// <summary>
        /// Copies each field by name, mapping StreetAddress to address, Fax to faxNumber and Phone
        /// to phoneNumber; a null argument throws NullReferenceException, which the bare throw
        /// passes on with its stack trace intact.
        /// </summary>
        public static customerAddressType TocustomerAddressType(Address addressFrom)
        {
            try
            {
                // Address has no email member, so email is always sent as an empty string.
                customerAddressType newAddressType = new customerAddressType
                {
                    address = addressFrom.StreetAddress,
                    city = addressFrom.City,
                    company = addressFrom.Company,
                    country = addressFrom.Country,
                    email = "",
                    faxNumber = addressFrom.Fax,
                    firstName = addressFrom.FirstName,
                    lastName = addressFrom.LastName,
                    phoneNumber = addressFrom.Phone,
                    state = addressFrom.State,
                    zip = addressFrom.Zip
                };
                return newAddressType;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reverses TocustomerAddressType: the incoming email is dropped and AddressID stays 0, so
        /// converting an Address out and back returns the same values with AddressID reset to 0.
        /// </summary>
        public static Address FromcustomerAddressType(customerAddressType fromAddress)
        {
            try
            {
                Address newAddressType = new Address
                {
                    City = fromAddress.city,
                    Company = fromAddress.company,
                    Country = fromAddress.country,
                    Fax = fromAddress.faxNumber,
                    FirstName = fromAddress.firstName,
                    LastName = fromAddress.lastName,
                    Phone = fromAddress.phoneNumber,
                    State = fromAddress.state,
                    StreetAddress = fromAddress.address,
                    Zip = fromAddress.zip
                };
                return newAddressType;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }

    /// <summary>
    /// Basic Credit Card representation
    /// </summary>
    public class CreditCard
    {
        public string? CardNumber { get; set; }
        public string? CardCode { get; set; }
        public string? ExpirationDate { get; set; }
        public string? CardType { get; set; }

        public CreditCard() { }

        /// <summary>
        /// The masked form carries only number and expiration, so CardCode and CardType stay null,
        /// and CardNumber holds whatever text the source number had.
        /// </summary>
        public static CreditCard FromcrediCardMaskedType(creditCardMaskedType item)
        {
            try
            {
                return new CreditCard
                {
                    CardNumber = item.cardNumber,
                    ExpirationDate = item.expirationDate
                };
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// CardType has no counterpart in creditCardType and is left out, and
        /// isPaymentTokenSpecified is always set to false.
        /// </summary>
        public static creditCardType TocreditCardType(CreditCard creditCard)
        {
            try
            {
                creditCardType newCreditCardType = new creditCardType
                {
                    cardCode = creditCard.CardCode,
                    cardNumber = creditCard.CardNumber,
                    expirationDate = creditCard.ExpirationDate,
                    isPaymentTokenSpecified = false
                };
                return newCreditCardType;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }

    /// <summary>
    /// Declared in this namespace, so inside it the names creditCardMaskedType and creditCardType
    /// resolve to these classes rather than to any same-named type brought in by a using directive.
    /// </summary>
    public class creditCardMaskedType
    {
        public string? cardNumber { get; set; }
        public string? expirationDate { get; set; }
    }

    public class creditCardType
    {
        public string? cardCode { get; set; }
        public string? cardNumber { get; set; }
        public string? expirationDate { get; set; }
        public bool isPaymentTokenSpecified { get; set; }
    }

    /// <summary>
    /// Basic CustomerProfile representation
    /// </summary>
    public class CustomerProfile
    {
        /// <summary>
        /// The objects unique ID in the system
        /// </summary>
        public Int64 CustomerProfileID { get; set; }

        public Int32 ClientId { get; set; }

        /// <summary>
        /// A public field, not a property, initialised to an empty list so callers can Add without
        /// a null check.
        /// </summary>
        public List<PaymentProfile> PaymentProfiles = new List<PaymentProfile>();

        public string? Email { get; set; }

        /// <summary>
        /// The ID of this customer profile in an external system, if any
        /// </summary>
        public string? MerchantCustomerID { get; set; }

        public bool Active { get; set; }

        public bool Deleted { get; set; }

        public string? Description { get; set; }

        public CustomerProfile() { }

        /// <summary>
        /// An int argument such as new CustomerProfile(5) binds to the Int32 constructor below,
        /// which sets nothing; CustomerProfileID is set only when a long is passed, as in new
        /// CustomerProfile(5L).
        /// </summary>
        public CustomerProfile(Int64 customerProfileId)
        {
            this.CustomerProfileID = customerProfileId;
        }

        /// <summary>
        /// Constructor to generate the default CP for a client
        /// </summary>
        /// <param name="clientID"></param>
        public CustomerProfile(Int32 clientID) { }
    }

    /// <summary>
    /// Stores the different Payment Methods that we can accept for payment
    /// </summary>
    public class PaymentMethod
    {
        public int Id { get; set; }
        public string? Description { get; set; }
        public bool Electronic { get; set; }

        public PaymentMethod() { }

        public PaymentMethod(int paymentMethodId)
        {
            this.Id = paymentMethodId;
        }
    }

    /// <summary>
    /// Basic PaymentProfile representation
    /// </summary>
    public class PaymentProfile
    {
        /// <summary>
        /// The objects unique ID in the system
        /// </summary>
        public Int64 PaymentProfileID { get; set; }

        /// <summary>
        /// BillTo and CreditCard are null until assigned; no constructor fills them.
        /// </summary>
        public Address? BillTo { get; set; }

        public CreditCard? CreditCard { get; set; }

        /// <summary>
        /// represents the payment type of these payment methods
        /// </summary>
        public int PaymentMethodTypeID { get; set; }

        /// <summary>
        /// The parent customer profile
        /// </summary>
        public CustomerProfile? CustProfile { get; set; }

        /// <summary>
        /// the ID of the parent customer profile
        /// </summary>
        public Int64 CustomerProfileId { get; set; }

        public bool Deleted { get; set; }

        public PaymentProfile() { }

        public PaymentProfile(Int64 paymentProfileId)
        {
            this.PaymentProfileID = paymentProfileId;
        }
    }

    /// <summary>
    /// lets us know how an auth net transaction has turned out
    /// </summary>
    public class BaseAuthnetResponse
    {
        public string? ErrorCode { get; set; }
        public string? ErrorText { get; set; }

        public BaseAuthnetResponse() { }
    }

    /// <summary>
    /// Transaction Response Object
    /// </summary>
    public class Transaction
    {
        /// <summary>
        /// initErrorCode and initErrorMsg are public fields alongside the auto-properties; the code
        /// here never writes them after their defaults of 0 and an empty string.
        /// </summary>
        public int initErrorCode;

        /// <summary>
        /// Internal ID of this response
        /// </summary>
        public long TransactionId { get; set; }

        /// <summary>
        /// Type of transaction this response represents
        /// </summary>
        public TransactionType TransactionType { get; set; }

        public long CustomerProfileID { get; set; }

        public long PaymentProfileID { get; set; }

        public int BalanceJournalId { get; set; }

        public long RelatedTransactionId { get; set; }

        public decimal TransactionAmount { get; set; }

        public bool Void { get; set; }

        /// <summary>
        /// These dates have no initializer, so both start at DateTime.MinValue until set.
        /// </summary>
        public DateTime EnteredDate { get; set; }

        public DateTime LastUpdated { get; set; }

        /// <summary>
        /// Starts as an empty string rather than null, so it can be read without a null check.
        /// </summary>
        public string initErrorMsg = "";

        public PaymentProfile? PaymentProfile { get; set; }

        public TransactionStatus transStatus { get; set; }

        public Transaction() { }

        /// <summary>
        /// Lower-cases the input before matching, so "settledSuccessfully" and
        /// "SETTLEDSUCCESSFULLY" both give settledSuccessfully, while any other text, such as
        /// "voided", gives unknown; a null argument throws from ToLower.
        /// </summary>
        public static TransactionStatus GetTransactionStatusFromAuthnetDesc(string transactionStatus)
        {
            try
            {
                TransactionStatus ret = transactionStatus.ToLower() switch
                {
                    "capturedpendingsettlement" => TransactionStatus.capturedPendingSettlement,
                    "settledsuccessfully" => TransactionStatus.settledSuccessfully,
                    _ => TransactionStatus.unknown,
                };
                return ret;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
