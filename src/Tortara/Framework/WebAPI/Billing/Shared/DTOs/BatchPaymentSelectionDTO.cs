/*
 * Carries filters for selecting batch payments by batch, payer, check and entry or service date
 * ranges. Every property is nullable, so any filter can be left unset.
 */
using System;

namespace Tortara.Framework.WebAPI.Billing.Shared.DTOs
{
    public class BatchPaymentSelectionDTO
    {
        public int? BatchId { get; set; }
        public int? PayerNaturalId { get; set; }
        public string BatchNumber { get; set; }
        public string CheckNumber { get; set; }
        public decimal? CheckAmount { get; set; }
        public DateTime? EntryFrom { get; set; }
        public DateTime? EntryTo { get; set; }
        public DateTime? ServiceFrom { get; set; }
        public DateTime? ServiceTo { get; set; }
    }
}
