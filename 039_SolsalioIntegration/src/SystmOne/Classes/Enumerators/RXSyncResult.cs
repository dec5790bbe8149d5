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
        // the prescription panel's names: a sync left waiting on SystmOne, and no sync
        WaitForSystmOne, None
    }
}
