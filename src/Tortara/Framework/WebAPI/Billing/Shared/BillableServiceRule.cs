/*
 * Holds a rule for a billable service: rule type, inventory dispense, drug and dose type, an
 * amount range and a unit multiplier for the dose type, all as plain settable values.
 */
namespace Tortara.Framework.WebAPI.Billing.Shared
{
    public class BillableServiceRule
    {
        public BillableServiceRule()
        {
        }

        public int ID { get; set; }

        public int BillableServiceRuleTypeId { get; set; }

        public int InventoryDispenseId { get; set; }

        public int DrugTypeId { get; set; }

        public int DoseTypeId { get; set; }

        public float MinAmount { get; set; }

        public float MaxAmount { get; set; }

        public float DoseTypeUnitMultiplier { get; set; }

    }
}
