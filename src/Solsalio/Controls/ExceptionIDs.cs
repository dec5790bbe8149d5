namespace Solsalio.Controls
{
    /// <summary>
    /// The error codes InventorySplitOverride passes as the message of the TortaraException it
    /// wraps a failure in. No code of the project gives them a text of their own, so each is
    /// empty: the exception then carries the message of the failure it wraps, as with the empty
    /// message the other controls pass.
    /// </summary>
    public static class ExceptionIDs
    {
        public static class General
        {
            /// <summary>A database call failed.</summary>
            public const string DATABASE_ERROR = "";

            /// <summary>Any other failure.</summary>
            public const string UNEXPECTED_EXCEPTION = "";
        }
    }
}
