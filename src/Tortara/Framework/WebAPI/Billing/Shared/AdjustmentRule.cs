/*
 * Holds one adjustment rule keyed by payer, with an optional billable service and the type ids
 * that classify it.
 */
using System;

namespace Tortara.Framework.WebAPI.Billing.Shared
{
    public class AdjustmentRule
    {
        public Int32 AdjustmentRuleId { get; set; }

        public Int32 PayerNaturalId { get; set; }

        /// <summary>
        /// Nullable, so a rule can leave the billable service unset.
        /// </summary>
        public Int32? BillabeServiceNaturalId { get; set; }

        public Int32 BillingAdjustmentRuleTypeId { get; set; }

        public Int32 BatchPaymentTypesId { get; set; }

        public Int32 JournalTypesId { get; set; }

        public Int32 AppliesToTypesId { get; set; }
    }
}
