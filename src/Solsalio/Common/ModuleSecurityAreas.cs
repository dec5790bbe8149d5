namespace Solsalio.Common
{
    /// <summary>
    /// Security types of a module's field-level rights (the access-level type, 7, as
    /// AccessGroups.GeneralInformation).
    /// </summary>
    public enum ModuleSecurityAreas
    {
        Billing_Payments = 7
    }
}
