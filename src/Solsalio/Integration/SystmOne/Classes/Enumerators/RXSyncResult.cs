namespace Solsalio.Integration.SystmOne.Classes.Enumerators
{
    /// <summary>
    /// Outcome of a prescription sync, including enuError for failure.
    /// </summary>
    public enum RXSyncResult
    {
        enuNOScripts,
        enuHasNewScripts,
        enuOnlyExistingScripts,
        enuScriptOverlap,
        enuHasUncheckedScripts,
        enuError,
        // what the dosing screen's checks report: the integration is off, a prescription is no
        // longer active, the patient has an allergy recorded
        IntegrationNotUsed,
        HasNolongerActiveRx,
        HasAllergy,
        // the prescription panel's names: a sync left waiting on SystmOne, and no sync
        WaitForSystmOne, None
    }
}
