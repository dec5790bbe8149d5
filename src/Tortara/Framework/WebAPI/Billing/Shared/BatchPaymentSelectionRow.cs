/*
 * Describes one payment batch as a selectable row: who entered it and when, the payer, the service
 * date span, batch and check numbers, check amount, payment source type and a comment.
 */
using System;

namespace Tortara.Framework.WebAPI.Billing.Shared
{
    public class BatchPaymentSelectionRow
    {
        /// <summary>
        /// Numeric id paired with EnteredByDisplay for the readable name, the same id-plus-text
        /// pattern used for the payer and the payment source type.
        /// </summary>
        public Int32 EnteredBy { get; set; }

        public String EnteredByDisplay { get; set; }

        public Int32 BatchId { get; set; }

        public DateTime EntryDate { get; set; }

        public Int32 PayerNaturalId { get; set; }

        public String PayerName { get; set; }

        public DateTime ServiceFrom { get; set; }

        public DateTime ServiceTo { get; set; }

        public String BatchNumber { get; set; }

        public String CheckNumber { get; set; }

        public Decimal CheckAmount { get; set; }

        public Int32 BillingPaymentSourceTypeId { get; set; }

        public String BillingPaymentSourceTypeDescription { get; set; }

        public String CommentText { get; set; }

    }
}
