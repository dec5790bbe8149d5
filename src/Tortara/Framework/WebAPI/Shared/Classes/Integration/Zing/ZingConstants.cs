/*
 * Exact text values for batch pump dispense statuses, from not sent through pending, queued and
 * dosing to canceled, finished or error.
 */
namespace Tortara.Framework.WebAPI.Shared.Classes.Integration.Zing
{
    public static class ZingConstants
    {
        public static class BatchPumpDispense
        {
            public const string NOT_SENT = "Not Sent";
            public const string PENDING = "Pending";
            public const string QUEUED = "Queued";
            public const string DOSING = "Dosing";
            public const string CANCELED = "Canceled";
            public const string FINISHED = "Finished";
            public const string ERROR = "Error";
        }
    }
}
