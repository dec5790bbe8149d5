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
        Verify = 1
    }
    #endregion Enumerations

}
