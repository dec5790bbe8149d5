/*
 * Fixed user-facing messages for failures in loading, saving, retrieving or displaying patient
 * information, kept as constants so each wrapping site shows the same text.
 */
namespace Tortara.Framework.Remote.Shared
{
    /// <summary>
    /// Messages the patient profile gives the TortaraExceptions it wraps errors in.
    /// </summary>
    public static class UIErrorMessages
    {
        public const string SESSION_LOAD_ERROR_MSG = "An error occurred while loading the patient information.";
        public const string SESSION_SAVE_FLOW_ERROR_MSG = "An error occurred while saving the patient information.";
        /// <summary>
        /// Retrieve covers fetching the data and bind covers showing it; the address message
        /// narrows a display failure to the address.
        /// </summary>
        public const string PATIENT_INFORMATION_RETRIEVE_ERROR_MSG = "An error occurred while retrieving the patient information.";
        public const string PATIENT_INFORMATION_BIND_ERROR_MSG = "An error occurred while displaying the patient information.";
        public const string PATIENT_ADRRESS_INFORMATION_BIND_ERROR_MSG = "An error occurred while displaying the patient's address.";
    }
}
