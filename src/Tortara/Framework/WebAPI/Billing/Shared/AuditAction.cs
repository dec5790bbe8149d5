namespace Tortara.Framework.WebAPI.Billing.Shared
{
    /// <summary>
    /// Audit action ids sent as ChargeParamsDTO/ClaimParamsDTO.AuditActionId. An action on the
    /// selected row counts one item (4, 5); an action on all rows counts the grid rows (2, 3);
    /// a generation (1) counts the rows it added.
    /// </summary>
    public enum AuditAction
    {
        Generate = 1,
        RegenerateAll = 2,
        GenerateAll = 3,
        RegenerateSelected = 4,
        GenerateSelected = 5
    }
}
