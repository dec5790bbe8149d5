namespace Tortara.Framework.WebAPI.Pharmacy.Shared
{
    /// <summary>
    /// Only the first member is explicit. The rest count up from 1, so enuScheduled is 8 and
    /// enuPharmRxStore is 9.
    /// </summary>
    public enum OrderStatuses
    {
        enuPending = 1,
        enuInProgress,
        enuProcessed,
        enuCanceled,
        enuOverdue,
        enuHolding,
        enuPartialCompleted,
        enuScheduled,
        enuPharmRxStore,    // special outpatient status used to work with Drfirst, does not imply that this order was placed in the Rx Store, rather that the work is being done for the outpatient pharmacy Rx store
        // the order screen's own status for an order its checks refused, and its names for the above
        Error,
        // an order taken verbally (the intake screen's automatic custom order)
        Verbal,
        Pending = enuPending, Staging = enuPending, Processing = enuInProgress, Completed = enuProcessed
    }
}
