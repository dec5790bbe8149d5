// Stand-in for the AuthorizeNet SDK, written from the project's callers. The client sends all
// gateway traffic through its own server; it uses only these contract types of the SDK:
// customerTypeEnum (Solsalio.Client ElectronicPaymentInfo) and customerAddressType (src/Tortara/Framework/WebAPI/Shared/Accounting/CreditProcessing/Billing.cs).
namespace AuthorizeNet.Api.Contracts.V1
{
    public enum customerTypeEnum
    {
        individual
    }

    /// <summary>A customer's billing address as the gateway contracts carry it.</summary>
    public class customerAddressType
    {
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string company { get; set; }
        public string address { get; set; }
        public string city { get; set; }
        public string state { get; set; }
        public string zip { get; set; }
        public string country { get; set; }
        public string phoneNumber { get; set; }
        public string faxNumber { get; set; }
        public string email { get; set; }
    }
}
