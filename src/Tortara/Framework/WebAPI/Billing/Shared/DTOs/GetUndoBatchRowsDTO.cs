/*
 * Filters for finding batch rows to undo. They are the same nine nullable properties as in
 * BatchPaymentSelectionDTO: batch id and number, payer, check number and amount, and entry and
 * service date ranges.
 */
namespace Tortara.Framework.WebAPI.Billing.Shared.DTOs
{
    public class GetUndoBatchRowsDTO
    {
        public int? BatchId { get; set; }
        public int? PayerNaturalId { get; set; }
        public string BatchNumber { get; set; }
        public string CheckNumber { get; set; }
        public decimal? CheckAmount { get; set; } 
        public System.DateTime? EntryFrom { get; set; }
        public System.DateTime? EntryTo { get; set; }
        public System.DateTime? ServiceFrom { get; set; }
        public System.DateTime? ServiceTo { get; set; }
    }
}
