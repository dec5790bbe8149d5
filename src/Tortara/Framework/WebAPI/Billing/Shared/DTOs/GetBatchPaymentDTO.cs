/*
 * Filters for fetching batch payment rows: nullable patient, provider, payer, service, claim,
 * batch and service-date criteria, together with an IncludePaid flag, a row threshold and a
 * batch-only switch.
 */
using Tortara.Framework.WebAPI.Billing.Shared.BatchPayments;

namespace Tortara.Framework.WebAPI.Billing.Shared.DTOs
{
    public class GetBatchPaymentDTO
    {
        public bool IncludePaid { get; set; }
        public int? PatientId { get; set; }
        public int? RenderingProviderId { get; set; }
        public int? PayerId { get; set; }
        public int? BillableServiceId { get; set; }
        public System.DateTime? ServiceFrom { get; set; }
        public System.DateTime? ServiceTo { get; set; }
        public int? ClaimId { get; set; }
        /// <summary>
        /// Unlike the filters, this is a plain int, so it reads 0 when not set.
        /// </summary>
        public int RowByRowThreshold { get; set; }
        public int? BatchId { get; set; }
        public bool UseBatchIDOnly { get; set; }
    }
}
