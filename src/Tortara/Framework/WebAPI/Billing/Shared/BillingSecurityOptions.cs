namespace Tortara.Framework.WebAPI.Billing.Shared
{
    /// <summary>
    /// Rights of the billing payment screens checked under ModuleSecurityAreas.Billing_Payments:
    /// changing a payment's effective date (the same right the payment screen checks).
    /// </summary>
    public enum BillingSecurityOptions
    {
        EditEffectiveDate = 913
    }
}
