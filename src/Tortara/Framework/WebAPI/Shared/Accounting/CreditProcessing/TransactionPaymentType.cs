/*
 * Payment type of a processed transaction: credit (0) or bank draft (1).
 */
namespace Tortara.Framework.WebAPI.Shared.Accounting.CreditProcessing
{
    public enum TransactionPaymentType
    {
        enuCredit = 0,
        enuBankDraft = 1
    }
}
