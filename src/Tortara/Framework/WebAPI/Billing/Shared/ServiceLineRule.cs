/*
 * One configured service line rule: its id and rule type, the payer, service and service type it
 * applies to, a position, a value and an active flag.
 */
namespace Tortara.Framework.WebAPI.Billing.Shared
{
    public class ServiceLineRule
    {
        public int RuleId { get; set; }

        public string RuleTypeNaturalKey { get; set; }

        //Payer

        public int PayerId { get; set; }

        public string PayerName { get; set; }

        //Service

        public int ServiceId { get; set; }

        public string ServiceDescription { get; set; }

        //Service Type

        public int ServiceTypeId { get; set; }

        public string ServiceTypeDescription { get; set; }

        //Rule Type

        public int RuleTypeId { get; set; }

        public string RuleTypeName { get; set; }

        public string RuleTypeDescription { get; set; }

        //Rest

        public int Position { get; set; }

        /// <summary>
        /// Value is a string whatever the rule type, so typed use needs parsing.
        /// </summary>
        public string Value { get; set; }

        public bool IsActive { get; set; }

    }
}
