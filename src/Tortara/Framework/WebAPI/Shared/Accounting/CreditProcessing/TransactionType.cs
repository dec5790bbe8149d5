namespace Tortara.Framework.WebAPI.Shared.Accounting.CreditProcessing
{
    /// <summary>
    /// Zero-based, so an unset type reads as AuthCapture rather than Void.
    /// </summary>
    public enum TransactionType
    {
        AuthCapture = 0,
        Void = 1,
        Refund = 2,
        // a card payment taken into the patient's trust (balance) account
        TrustCollection = 3
    }
}
