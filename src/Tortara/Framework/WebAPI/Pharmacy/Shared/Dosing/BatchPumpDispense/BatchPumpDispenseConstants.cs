/*
 * Defines the status texts a batch pump dispense moves through, as static strings nested in
 * PumpConstants.
 */
namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing.BatchPumpDispense
{
    public class BatchPumpDispenseConstants
    {
        public BatchPumpDispenseConstants() { }

        /// <summary>
        /// The values are readable display texts. Any status comparison against them must match
        /// their exact spelling and case, since plain strings are compared.
        /// </summary>
        public static class PumpConstants
        {
            public static string READY = "Ready";
            public static string WAITING = "Waiting for status";
            public static string SENDING = "Sending doses";
            public static string FINISHED = "Finished";
            public static string PROCESSING_INVENTORY = "Processing Inventory";
            public static string UNKNOWN = "Error Status";
            public static string INVENTORY_UPDATE_NEEDED = "Insufficient Inventory";
            public static string CANCELED = "Dosing Canceled";
            public static string ALL_REMAINING_DOSES_CANCELED = "All remaining doses are canceled";
            public static string ERROR_SENDING = "Error sending doses";
        }
    }
}
