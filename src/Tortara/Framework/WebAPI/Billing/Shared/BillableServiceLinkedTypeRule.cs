/*
 * Pairs a linked service type with a service rule, both null until assigned.
 */
namespace Tortara.Framework.WebAPI.Billing.Shared
{
    public class BillableServiceLinkedTypeRule
    {

        public BillableLinkedServiceType LinkedServiceType { get; set; }

        public BillableServiceRule ServiceRule { get; set; }
    }
}
