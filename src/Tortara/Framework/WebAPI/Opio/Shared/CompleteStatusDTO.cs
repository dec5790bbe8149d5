using System;

namespace Tortara.Framework.WebAPI.Opio.Shared
{
    /// <summary>
    /// Status sent after dosing has stopped for a cancel, clear or profile event. Type is free
    /// text, so its values are matched as plain strings. StatusCode is not nullable and reads 0
    /// when the sender leaves it out, not 200. The id property is TransactionHeaderId here, unlike
    /// TransactionHdrId elsewhere, so it serializes under a different name.
    /// </summary>
    public class CompleteStatusDTO
    {
        /// <summary>
        /// The id/guid for this particular dose
        /// </summary>
        public Guid TransactionHeaderId { get; set; }

        /// <summary>
        /// This will be cancel, clear, or profile
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// The current dose that's been cleared/canceled (no complete status as the device is not in the dosing state
        /// or packing state, it's just holding 
        /// </summary>
        public int DoseNumber { get; set; }

        /// <summary>
        /// The total number of doses in a profile, i.e. count on this dose
        /// </summary>
        public int DoseCount { get; set; }

        /// <summary>
        /// A count of how many doses are left til completion, doesn't really matter on this post-dosing status but works for tracking
        /// </summary>
        public int QueueCount { get; set; }

        /// <summary>
        /// Timestamp for when this comes in on the App's request
        /// </summary>
        public DateTime TimeStamp { get; set; }

        /// <summary>
        /// Contains the status code, a value of 200 indicates that everything is okay
        /// </summary>
        public int StatusCode { get; set; }

        /// <summary>
        /// May contain a human-readable status message to go along with the code
        /// </summary>
        public string StatusMessage { get; set; }
    }
}
