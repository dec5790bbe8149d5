/*
 * Holds the same service line filters as GetBatchPaymentDTO, without its threshold and batch
 * fields. Every filter except IncludePaid is nullable.
 */
namespace Tortara.Framework.WebAPI.Billing.Shared.DTOs
{
    public class GetBatchPaymentServiceLinesDTO
    {
        public bool IncludePaid { get; set; }
        public int? PatientId { get; set; }
        public int? RenderingProviderId { get; set; }
        public int? PayerId { get; set; }
        public int? BillableServiceId { get; set; }
        public System.DateTime? ServiceFrom { get; set; }
        public System.DateTime? ServiceTo { get; set; }
        public int? ClaimId { get; set; }
    }
}
