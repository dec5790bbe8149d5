/*
 * Two queue codes with fixed explicit values, for processed 835/837 claims and for 277 claim
 * status.
 */
namespace Tortara.Framework.WebAPI.Billing.Shared.Waystar
{
    public enum WaystarQueueType
    {
        Claims_Processed_835_837 = 745,
        Claims_Status_277 = 751
    }
}
