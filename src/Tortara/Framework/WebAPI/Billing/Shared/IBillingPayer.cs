/*
 * Contract with one lookup of a payer by its natural id.
 */
namespace Tortara.Framework.WebAPI.Billing.Shared
{
    public interface IBillingPayer
    {
        BillingPayer GetPayer(int payerNaturalId);
    }
}
