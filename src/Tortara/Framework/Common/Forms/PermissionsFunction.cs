namespace Tortara.Framework.Common.Forms
{
    /// <summary>
    /// Feature rights under a PermissionsModule.
    /// </summary>
    public enum PermissionsFunction
    {
        /// <summary>
        /// Access to the ASAM assessments from the patient profile. Value not given by the code.
        /// </summary>
        AccessASAM = 59
    }
}
