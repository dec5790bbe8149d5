namespace Tortara.Framework.Biometrics
{
    ///<summary>
    /// Utility and other operations
    ///</summary>
    public static class FingerprintUtilities
    {
        ///<summary>
        /// Occurs when the Id in the Verify function is non-zero.
        ///</summary>
        public const int ERR_INVALID_ID = -998;
        ///<summary>
        /// This error occurrs when the barcodes in the enrolled templates are not unique.
        ///</summary>
        public const int ERR_INVALID_TEMPLATE = -997;
    }
}
