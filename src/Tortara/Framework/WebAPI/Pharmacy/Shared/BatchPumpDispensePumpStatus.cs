/*
 * Nine states a pump moves through in a batch dispense, numbered implicitly from zero, so
 * ErrorSending is eight.
 */
namespace Tortara.Framework.WebAPI.Pharmacy.Shared
{
    public enum BatchPumpDispensePumpStatus    {
        WaitingForInitialSend
        , WaitingForDosingStatus
        , Sending
        , Finished
        , ProcessingInventory
        , WaitingForUserInventoryAction
        , Canceled
        , AllRemainingDosesAreCanceled
        , ErrorSending
    }
}
