namespace Tortara.Framework.App.Resource
{
    /// <summary>
    /// Messages the screens give the TortaraExceptions they wrap database and other errors in.
    /// </summary>
    public static class CommonStringResources
    {
        public const string MsgTortaraDataAccessError = "An error occurred while reading or saving data.";
        public const string MsgTortaraGeneralError = "An unexpected error occurred.";
    }
}
