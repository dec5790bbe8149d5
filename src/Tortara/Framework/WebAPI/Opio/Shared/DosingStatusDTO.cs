using System;

namespace Tortara.Framework.WebAPI.Opio.Shared
{
    /// <summary>
    /// Progress sent while dosing runs. DoseNumber counts against DoseCount; for example, 2 of 3
    /// means one dose is left. StatusCode is not nullable and reads 0 when the sender leaves it
    /// out.
    /// </summary>
    public class DosingStatusDTO
    {
        /// <summary>
        /// The id/guid for this particular dose
        /// </summary>
        public Guid TransactionHdrId { get; set; }       

        /// <summary>
        /// Cour best guess at the device status as far as the APP is concerned
        /// </summary>
        public Enumerators.DeviceStatus DeviceStatus { get; set; }

        /// <summary>
        /// The dose the robot has just finished
        /// </summary>
        public int DoseNumber { get; set; }

        /// <summary>
        /// The total number of doses in a profile, i.e. count on this dose
        /// </summary>
        public int DoseCount { get; set; }
        
        /// <summary>
        /// Timestamp for when this comes in on the App's request
        /// </summary>
        public DateTime TimeStamp { get; set; }

        /// <summary>
        /// Contains the status code, a value of 200 indicates that everything is okay
        /// </summary>
        public int StatusCode { get; set; }
    }
}
