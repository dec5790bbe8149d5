namespace Tortara.Framework.WebAPI.Pharmacy.Shared
{
    /// <summary>
    /// Explicit values starting at 1, so zero is not a defined action.
    /// </summary>
    public enum OrderActions
    {
        actProcess = 1,
        actCancel = 2,
        actProcessLater = 3,
        actCustom = 4
    }
}
