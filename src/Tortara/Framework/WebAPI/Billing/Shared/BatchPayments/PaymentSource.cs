namespace Tortara.Framework.WebAPI.Billing.Shared.BatchPayments
{
    /// <summary>
    /// Where a batch payment came from (BatchPayment.PaymentSource): keyed in, or read from an
    /// 835 electronic remittance.
    /// </summary>
    public enum PaymentSource
    {
        Manual = 1,
        ElectronicRemittance = 2
    }
}
