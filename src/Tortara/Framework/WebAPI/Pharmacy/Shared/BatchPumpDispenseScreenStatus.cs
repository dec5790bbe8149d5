/*
 * Four states of the batch pump dispense screen, numbered from zero.
 */
namespace Tortara.Framework.WebAPI.Pharmacy.Shared
{
    public enum BatchPumpDispenseScreenStatus
    {
        BeforeDispensingStarted,
        AfterDispensingStarted,
        SuccessfullyDispensedAllDoses,
        SendingInProcess
    }
}
