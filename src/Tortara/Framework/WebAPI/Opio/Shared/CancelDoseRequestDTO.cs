namespace Tortara.Framework.WebAPI.Opio.Shared
{
    /// <summary>
    /// Asks one dispenser, named by ZingId, to cancel the dose transaction given by
    /// TransactionHdrId.
    /// </summary>
    public class CancelDoseRequestDTO
    {
        /// <summary>
        /// The id/guid for this particular dose
        /// </summary>
        public System.Guid TransactionHdrId { get; set; }        
        
        /// <summary>
        /// The id of dispenser we are trying to query
        /// </summary>
        public int ZingId { get; set; }
    }
}
