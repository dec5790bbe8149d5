/*
 * Carries an adjustment rule with its group code and reason code, each as id, code text and
 * description, alongside the same payer, type and journal ids that AdjustmentRule holds.
 */
using System;

namespace Tortara.Framework.WebAPI.Billing.Shared
{
    public class AdjustmentRule835
    {
        public Int32 AdjustmentRuleId { get; set; }
     
        public Int32 PayerNaturalId { get; set; }
        
        /// <summary>
        /// Unlike AdjustmentRule, this id is not nullable, so an absent service reads as 0.
        /// </summary>
        public Int32 BillabeServiceNaturalId { get; set; }

        public Int32 BillingAdjustmentRuleTypeId { get; set; }

        public Int32 GroupCodeId { get; set; }

        public String GroupCode { get; set; }

        public String GroupCodeDescription { get; set; }

        public Int32 ReasonCodeId { get; set; }

        public String ReasonCode { get; set; }

        public String ReasonCodeDescription { get; set; }
        
        public Int32 BatchPaymentTypesId { get; set; }

        public Int32 JournalTypesId { get; set; }

        public Int32 AppliesToTypesId { get; set; }
    }
}
