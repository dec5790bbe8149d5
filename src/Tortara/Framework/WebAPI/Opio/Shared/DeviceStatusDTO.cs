namespace Tortara.Framework.WebAPI.Opio.Shared
{
    /// <summary>
    /// Device state as the app sees it. ErrorCode and ErrorMessage are expected only when
    /// DeviceStatus is Error and may be null otherwise. SerialNumber picks out the physical unit
    /// when the same device is updated again.
    /// </summary>
    public class DeviceStatusDTO
    {
        /// <summary>
        /// The id/guid for this particular dose
        /// </summary>
        public System.Guid TransactionHdrId { get; set; }

        /// <summary>
        /// Need a serial number for when trying to update the same device for OEM/factory settings
        /// </summary>
        public string SerialNumber { get; set; }
    
        /// <summary>
        /// Cour best guess at the device status as far as the APP is concerned
        /// </summary>
        public Enumerators.DeviceStatus DeviceStatus { get; set; }

        /// <summary>
        /// DeviceStatus of 1 - error, error code should be populated
        /// </summary>
        public int? ErrorCode { get; set; }

        /// <summary>
        /// DeviceStatus of 1 - error, error message should be populated, descriptive only
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Timestamp for when this comes in on the App's request
        /// </summary>
        public System.DateTime TimeStamp { get; set; }
    }
}
