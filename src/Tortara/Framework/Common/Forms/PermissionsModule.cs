namespace Tortara.Framework.Common.Forms
{
    /// <summary>
    /// Modules (security types) of the feature rights the patient profile checks.
    /// </summary>
    public enum PermissionsModule : short
    {
        /// <summary>
        /// The electronic health record features (the ASAM continuum). Value not given by the
        /// code; 7 is the type of the other feature (override) rights.
        /// </summary>
        EHR = 7
    }
}
