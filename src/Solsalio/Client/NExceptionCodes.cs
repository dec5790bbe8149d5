namespace Solsalio.Client
{
    /// <summary>
    /// The error codes FormTemplateGenerator passes as the message of the TortaraException it
    /// wraps a failure in. No code of the project gives them a text of their own, so each is
    /// empty: the exception then carries the message of the failure it wraps, as with the empty
    /// message the other screens pass.
    /// </summary>
    public static class NExceptionCodes
    {
        /// <summary>A SQL Server call failed.</summary>
        public const string SQL_SERVER_ERROR = "";

        /// <summary>Any other failure.</summary>
        public const string IGNORABLE_ERROR = "";
    }
}
