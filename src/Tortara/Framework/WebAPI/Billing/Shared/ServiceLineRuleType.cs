/*
 * Describes a service line rule type: its id, natural key, name and description, the billable
 * service header and detail it is available on, and its billing generation rule type id.
 */
namespace Tortara.Framework.WebAPI.Billing.Shared
{
    public class ServiceLineRuleType
    {
        //Only properties that matter

        //Id
        public int Id { get; set; }

        //NaturalKey
        public string NaturalKey { get; set; }

        //Name
        public string Name { get; set; }

        //Description
        public string Description { get; set; }

        //BillableServiceHdrAvailableOnId

        public int BillableServiceHdrAvailableOnId { get; set; }

        //BillableServiceDtlAvailableOnId

        public int BillableServiceDtlAvailableOnId { get; set; }

        //BillingGenerationRuleTypeId

        public int BillingGenerationRuleTypeId { get; set; }

    }
}
