namespace Solsalio.Client
{
    /// <summary>
    /// The error code OtherMedicationHistory passes as the message of the TortaraException it
    /// wraps a failure in. No code of the project gives it a text of its own, so it is empty: the
    /// exception then carries the message of the failure it wraps, as with the empty message the
    /// other screens pass.
    /// </summary>
    public static class ErrorCode
    {
        /// <summary>Any failure.</summary>
        public const string DEFAULT = "";
    }
}
