namespace Tortara.Framework.Biometrics
{

    #region Enumerations

    /// <summary>
    /// Defines the search mode of the fingerprint engine.
    /// </summary>
    public enum FingerprintSearchMode
    {
        /// <summary>
        /// Explicit values keep Identify at 0 and Verify at 1 regardless of member order.
        /// </summary>
        Identify = 0,
        Verify = 1,
        /// <summary>
        /// The callers' other names: Solsalio.Client MainForm searches every patient (Patient, with no id),
        /// Solsalio.Common.Forms Common checks one given patient or user (ByPrimaryKey, with that id).
        /// </summary>
        Patient = Identify,
        ByPrimaryKey = Verify
    }
    #endregion Enumerations

}
