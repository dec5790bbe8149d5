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
        actCustom = 4,
        // what the approval screen sets: the placeholder an order keeps until the user picks an
        // action (zero, the value an order starts with), unapprove and the administer-medication message
        ACTION_SELECT = 0, UNAPPROVE = 5, ADMIN_MESSAGE = 6,
        Approve = actProcess, APPROVE = actProcess, Immediate = actProcess, Cancel = actCancel, Update = UNAPPROVE
    }
}
