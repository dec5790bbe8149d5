namespace Tortara.Framework.ExceptionManagement
{
    /// <summary>
    /// Messages for the TortaraExceptions screens wrap database and other errors in.
    /// </summary>
    public static class ErrorHandling
    {
        public static class CommonErrorMessages
        {
            public const string SQL_ERROR = "An error occurred while reading or saving data.";
            public const string GENERAL_ERROR = "An unexpected error occurred.";

            /// <summary>
            /// The message as shown to the user, with what to do next.
            /// </summary>
            public static string PromptMessage(string message)
            {
                return message + " Please try again; if the problem continues, contact your system administrator.";
            }
        }
    }
}
