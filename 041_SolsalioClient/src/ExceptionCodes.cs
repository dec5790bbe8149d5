namespace Solsalio.Client
{
    /// <summary>
    /// The message codes the order screen passes, through ref_mod.StaticResMan, as the message of
    /// the TortaraException it wraps a failure in.
    /// </summary>
    public enum ExceptionCodes
    {
        UNABLE_TO_SAVE
    }

    /// <summary>
    /// The order screen's message table. No code of the project gives the ExceptionCodes a text of
    /// their own, so each reads as empty: the exception then carries the message of the failure
    /// it wraps, as with the empty message the other screens pass (see ErrorCodes).
    /// </summary>
    public static class ref_mod
    {
        public static readonly MessageTable StaticResMan = new MessageTable();

        public class MessageTable
        {
            /// <summary>The text of the given ExceptionCodes code.</summary>
            public string GetString(int code)
            {
                return string.Empty;
            }
        }
    }
}
