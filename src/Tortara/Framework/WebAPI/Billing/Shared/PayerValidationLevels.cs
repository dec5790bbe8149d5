namespace Tortara.Framework.WebAPI.Billing.Shared
{
    /// <summary>
    /// Values of BillingPayer.ValidationLevel (an int): basic payers are checked by the client
    /// alone, advanced payers by an eligibility inquiry through their receiver format.
    /// </summary>
    public static class PayerValidationLevels
    {
        public const int Basic = 1;
        public const int Advanced = 2;
    }
}
