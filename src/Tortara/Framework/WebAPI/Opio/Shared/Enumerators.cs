namespace Tortara.Framework.WebAPI.Opio.Shared
{
    public class Enumerators
    {
        /// <summary>
        /// What the status is as it pertains to the APP device status, per spec
        /// </summary>
        public enum DeviceStatus
        {
            /// <summary>
            /// These numbers are the values sent over the wire, so renumbering changes what clients
            /// mean.
            /// </summary>
            Ready = 0,
            Error = 1,
            InProgress = 2,
            Complete = 3,
            Cancelled = 4,
            // what the client reports when it could not read the status
            Unknown = 5
        };
    }
}
