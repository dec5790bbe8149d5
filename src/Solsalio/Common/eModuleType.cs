namespace Solsalio.Common
{
    /// <summary>
    /// Modules whose rights the screens check (the security type, the first argument of the
    /// SecurityAccessCollection Has...Permission checks). The case load transfer checks its
    /// Save right under the Admin module.
    /// </summary>
    public enum eModuleType : short
    {
        /// <summary>
        /// Value not given by the code; 1 is the security type the screens check Save rights
        /// under (CommonEnumerators.SecurityType.Screen).
        /// </summary>
        Admin = 1
    }
}
