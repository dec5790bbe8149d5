/*
 * Byte-sized rule codes 0 to 6 for a billable linked service; Unspecified is 0, the value a field
 * of this type has before assignment.
 */
namespace Tortara.Framework.WebAPI.Billing.Shared
{
    public enum BillableLinkedServiceRuleTypes : byte
    {
        Unspecified = 0,
        ChargePerDoseTypeUnit_MgsContainedOneUnit = 1,
        ChargePerDoseType_SmallestDoseOneUnit = 2, // ( Find smallest dose
        ChargePerDoseType_OneMgOneUnit = 3,
        ChargePerDoseType_FiveMgsOneUnit_RoundUp = 4,
        ChargePerDoseType_FiveMgsOneUnit_RoundDown = 5,
        ChargePerDoseType_FiveMgsOneUnit_Decimals = 6

    }
}
