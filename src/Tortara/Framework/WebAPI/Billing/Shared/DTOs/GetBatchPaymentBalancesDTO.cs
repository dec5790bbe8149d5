/*
 * Optional patient and minimum or maximum balance filters for batch payment balances; each may be
 * null.
 */
namespace Tortara.Framework.WebAPI.Billing.Shared.DTOs
{
    public class GetBatchPaymentBalancesDTO
    {
        public int? PatientId { get; set; }
        public decimal? MinBalance { get; set; }
        public decimal? MaxBalance { get; set; }
    }
}
