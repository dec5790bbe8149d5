namespace Tortara.Framework.WebAPI.Billing.Shared
{
    /// <summary>
    /// Values of Payment835ServiceLinesInfo.GeneralStatus, how an 835 loaded: fully (1, its
    /// starting value) or only in part.
    /// </summary>
    public static class Status
    {
        public const int GeneralLoadSucceeded = 1;
        public const int GeneralLoadFailedPartially = 2;
    }
}
