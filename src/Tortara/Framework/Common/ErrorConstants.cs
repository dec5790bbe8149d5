namespace Tortara.Framework.Common
{
    /// <summary>
    /// Generic messages shown for wrapped database and other errors.
    /// </summary>
    public static class ErrorConstants
    {
        public const string DisplayGenericDBMessageKey = "An error occurred while reading or saving data.";
        public const string DisplayGenericMessageKey = "An unexpected error occurred.";
    }
}
