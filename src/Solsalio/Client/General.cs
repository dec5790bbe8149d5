namespace Solsalio.Client
{
    /// <summary>
    /// The error codes DigitalSigning passes as the message of the TortaraException it wraps a
    /// failure in. No code of the project gives them a text of their own, so each is empty: the
    /// exception then carries the message of the failure it wraps, as with the empty message the
    /// other screens pass.
    /// </summary>
    public static class General
    {
        /// <summary>A database call failed.</summary>
        public const string DatabaseError = "";

        /// <summary>Any other failure.</summary>
        public const string ProgramError = "";
    }
}
