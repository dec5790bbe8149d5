namespace Tortara.Framework.WebAPI.Shared.Accounting.CreditProcessing
{
    /// <summary>
    /// Payment method ids of a customer payment profile: a card, or a bank account drawn on.
    /// A profile the server names no method for is taken as a card.
    /// </summary>
    public enum CreditCardPaymentMethodTypes
    {
        CreditCard = 1,
        BankAccount = 2
    }
}
