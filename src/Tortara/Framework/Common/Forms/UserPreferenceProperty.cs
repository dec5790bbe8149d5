namespace Tortara.Framework.Common.Forms
{
    /// <summary>
    /// Names of the preferences screens read through Preferences.GetBoolPreference(string).
    /// </summary>
    public static class UserPreferenceProperty
    {
        /// <summary>
        /// Whether a patient's treatment episodes may overlap (read by the Treatment Episodes screen).
        /// </summary>
        public const string TREATMENT_EPISODES_OVERLAP = "TreatmentEpisodesOverlap";
    }
}
