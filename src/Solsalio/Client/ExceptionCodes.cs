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
    /// The order screen's message table: the text of each ExceptionCodes code, as its name says it.
    /// </summary>
    public static class ref_mod
    {
        public static readonly MessageTable StaticResMan = new MessageTable();

        public class MessageTable
        {
            /// <summary>The text of the given ExceptionCodes code.</summary>
            public string GetString(int code)
            {
                switch ((ExceptionCodes)code)
                {
                    case ExceptionCodes.UNABLE_TO_SAVE:
                        return "Unable to save.";
                    default:
                        return string.Empty;
                }
            }
        }
    }
}
