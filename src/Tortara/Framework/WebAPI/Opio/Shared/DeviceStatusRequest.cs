namespace Tortara.Framework.WebAPI.Opio.Shared
{
    /// <summary>
    /// Names the single dispenser, by ZingId, whose status is requested.
    /// </summary>
    public class DeviceStatusRequest
    {   
        /// <summary>
        /// The id of dispenser we are trying to query
        /// </summary>
        public int ZingId { get; set; }
    }
}
