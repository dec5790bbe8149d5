/*
 * Transaction stages, numbered 0 to 3: authorized, captured, settled, or unknown.
 */
namespace Tortara.Framework.WebAPI.Shared.Accounting.CreditProcessing
{
    public enum TransactionStatus
    {
        authorizedPendingCapture = 0,
        capturedPendingSettlement = 1,
        settledSuccessfully = 2,
        unknown = 3
    }
}
