namespace Solsalio.Common
{
    /// <summary>
    /// Security objects of the Admin module (eModuleType.Admin).
    /// </summary>
    public enum AdminPermissions
    {
        /// <summary>
        /// The Admin module's own right, which the case load transfer's Save rests on.
        /// Value not given by the code.
        /// </summary>
        Admin = 1
    }
}
