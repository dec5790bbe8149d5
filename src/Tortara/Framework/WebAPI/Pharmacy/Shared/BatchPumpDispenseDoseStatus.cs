/*
 * Three states a dose can report in a batch pump dispense.
 */
namespace Tortara.Framework.WebAPI.Pharmacy.Shared
{
    public enum BatchPumpDispenseDoseStatus
    {
        Cancel
        , DoseStatus
        , Complete 
    }
}
