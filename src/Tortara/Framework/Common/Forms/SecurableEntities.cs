namespace Tortara.Framework.Common.Forms
{
    /// <summary>
    /// Security types of the rights on a person's sensitive data.
    /// </summary>
    public enum SecurableEntities : short
    {
        /// <summary>
        /// A person's biometric (fingerprint) records, enrolled and cleared from the patient
        /// profiles. Value not given by the code; 7 is the type of the other override rights.
        /// </summary>
        PeopleBiometrics = 7
    }
}
