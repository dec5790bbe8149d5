namespace Tortara.Framework.Common
{
    /// <summary>
    /// Messages for wrapped database and application errors, and the attendee group a patient is
    /// scheduled under.
    /// </summary>
    public static class Strings
    {
        public const string DB_ERROR = "An error occurred while reading or saving data.";
        public const string APP_ERROR = "An unexpected error occurred.";

        /// <summary>
        /// Attendee group detail ids: 3 marks the attendee as a patient (short description "P").
        /// </summary>
        public enum PatientGroup
        {
            Patient = 3
        }
    }
}
