namespace Tortara.Framework.WebAPI.Shared.Scheduler
{
    /// <summary>
    /// Event item kinds the scheduler flags call (SchedEventItemInfoServiceWrapper.GetFlags) is
    /// asked for. WAITING_FOR_ND_STAFF_REVIEW is the check-in checkpoint (6), the same one the
    /// flags service is asked for when check-in is tested for blocking flags.
    /// </summary>
    public enum enumSchedEventItemStatus
    {
        WAITING_FOR_ND_STAFF_REVIEW = 6
    }
}
