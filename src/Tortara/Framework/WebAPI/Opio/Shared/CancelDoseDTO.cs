namespace Tortara.Framework.WebAPI.Opio.Shared
{
    /// <summary>
    /// Sent by the app when a dose transaction is cancelled. StatusCode is nullable, so a missing
    /// code stays distinct from a code of zero. DosesCompleted records how far the transaction got
    /// before the cancel.
    /// </summary>
    public class CancelDoseDTO
    {
        /// <summary>
        /// The id/guid for this particular dose
        /// </summary>
        public System.Guid TransactionHdrId { get; set; }        
        
        /// <summary>
        /// Cour best guess at the device status as far as the APP is concerned
        /// </summary>
        public Enumerators.DeviceStatus DeviceStatus { get; set; }
        
        /// <summary>
        /// Count of doses completed on this transaction
        /// </summary>
        public int DosesCompleted { get; set; }

        /// <summary>
        /// Timestamp for when this comes in on the App's request
        /// </summary>
        public System.DateTime TimeStamp { get; set; }

        /// <summary>
        /// Contains the status code if one is provided
        /// </summary>
        public int? StatusCode { get; set; }

        /// <summary>
        /// May contain a human-readable status message to go along with the code
        /// </summary>
        public string StatusMessage { get; set; }
    }
}
