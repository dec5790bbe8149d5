namespace Tortara.Framework.WebAPI.Billing.Shared
{
    /// <summary>
    /// Represents a prior authorization publication request.
    /// </summary>
    public class PublicationRequest
    {
        /// <summary>
        /// The identifier of the application.
        /// </summary>
        public int ApplicationId { get; set; }

        /// <summary>
        /// Authorization publication message type identifier
        /// </summary>
        public int MessageTypeId { get; set; }

        /// <summary>
        /// Object identifier.
        /// </summary>
        public int ObjectId { get; set; }

        /// <summary>
        /// Trading Partner identifier.
        /// </summary>
        public int PartnerId { get; set; }
    }
}
