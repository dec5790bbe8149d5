namespace Tortara.Framework.Common.Forms
{
    /// <summary>
    /// Override rights of medication dispensing, the objects checked under the
    /// MEDICATION_DISPENSING security type: OVERRIDE_BILLABLE lets a user pick a locked billable
    /// service (DrugScreenResults checks the same right as 7, 48).
    /// </summary>
    public enum ClientRightsMedDispensingAccess
    {
        OVERRIDE_BILLABLE = 48
    }
}
