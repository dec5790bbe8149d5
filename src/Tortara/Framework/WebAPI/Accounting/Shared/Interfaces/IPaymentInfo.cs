/*
 * Loads a patient's PaymentInfo and saves one, returning a PaymentInfo.
 */
namespace Tortara.Framework.WebAPI.Accounting.Shared.Interfaces
{
    public interface IPaymentInfo
    {
        PaymentInfo GetPaymentInfo(int patientID);
        PaymentInfo SavePaymentInfo(PaymentInfo payment, int userID);
    }
}
