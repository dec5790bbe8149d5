/*
 * Bundles a transaction id, the IncludePaid and RowByRow flags, the field switches in
 * MatchingParamsDTO, and the Payment835ServiceLine rows to match.
 */
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Billing.Shared.DTOs
{
    public class BillingPaymentParamsDTO
    {
        public int TransactionId { get; set; }
        public bool IncludePaid { get; set; }
        public bool RowByRow { get; set; }
        public MatchingParamsDTO MatchingParams { get; set; }
        public List<Payment835ServiceLine> Payment835ServiceLines { get; set; }
    }
}
