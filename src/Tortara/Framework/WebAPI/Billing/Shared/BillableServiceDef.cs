/*
 * Defines a billable service for charge generation and regeneration: header and detail identity,
 * linked-service flags, a rule with dose amounts, credential options, a regeneration date range
 * and journal type ids. RuleType is the only computed member, and it turns the stored RuleTypeId
 * into BillableLinkedServiceRuleTypes.
 */
using System;

namespace Tortara.Framework.WebAPI.Billing.Shared
{
    public class BillableServiceDef
    {

        public BillableServiceDef()
        {

        }

        public String BillableServiceName { get; set; }

        public Int32 BillableServiceNaturalId { get; set; }

        public Int32 BillableServiceHdrId { get; set; }

        public String BillableServiceHdrDesc { get; set; }

        public Int32 BillableServiceDtlId { get; set; }

        public Int32 BillableServiceDtlKeyId { get; set; }

        public String BillableServiceDtlDesc { get; set; }

        public Int32 ParentServiceHdrId { get; set; }

        public String ParentServiceFullDesc { get; set; }

        public String GenerateName { get; set; }

        public String RegenAllName { get; set; }

        public String RegenSelectedName { get; set; }

        public String SchedEventChargeDatePref { get; set; }

        public Boolean IsLinkedBillableService { get; set; }

        public Boolean IsUserSelectable { get; set; }

        public Boolean IsAutomatic { get; set; }

        public Boolean IsConditional { get; set; }

        public Int32 RuleTypeId { get; set; }

        /// <summary>
        /// Read-only and recomputed on every get, so it always follows RuleTypeId and cannot be set
        /// directly.
        /// </summary>
        public BillableLinkedServiceRuleTypes RuleType
        {
            get
            {
                // Enum.TryParse sets the out value to the enum default on failure, so the branch
                // below is what restores Unspecified in that case.
                BillableLinkedServiceRuleTypes ruleType = BillableLinkedServiceRuleTypes.Unspecified;

                // Parses the number's string form, so RuleTypeId 2 becomes "2" and maps to the
                // member whose value is 2. A numeric string that fits the enum's underlying type
                // parses even without a named member, so 99 yields the value 99, not Unspecified.
                if (!Enum.TryParse<BillableLinkedServiceRuleTypes>(Convert.ToString(RuleTypeId), out ruleType))
                    ruleType = BillableLinkedServiceRuleTypes.Unspecified;

                return ruleType;
            }
        }

        public Int32 RuleId { get; set; }

        public Int32 InvDispenseId { get; set; }

        public Single MinAmount { get; set; }

        public Single MaxAmount { get; set; }

        public Boolean UserSelectionLocked { get; set; }

        public Boolean UserSelectionDefault { get; set; }

        public Int32 ServiceInstanceId { get; set; }

        public Boolean IsSelected { get; set; }

        public DateTime RegenFromDate { get; set; }

        /// <summary>
        /// May be null, while RegenFromDate cannot be. An unset RegenFromDate is DateTime.MinValue.
        /// </summary>
        public DateTime? RegenToDate { get; set; }

        public Boolean HasOnlyValidRateChanges { get; set; }

        /// <summary>
        /// The DC-prefixed fields are a second dispense id and amount range, and their amounts are
        /// nullable, unlike MinAmount and MaxAmount.
        /// </summary>
        public Int32 DCInvDispenseId { get; set; }

        public Single? DCMinAmount { get; set; }

        public Single? DCMaxAmount { get; set; }

        public Boolean HasUserCredential { get; set; }

        public Boolean UseOneUnitRate { get; set; }

        public Int32 CredentialTypeId { get; set; }

        public Int32 DCDosingManagedServiceTypeID { get; set; }

        public Int32 JournalTypeID { get; set; }

        public Int32 UndoJournalTypeID { get; set; }

        public Int32 ThirdPartyTypeId { get; set; } 

        public Int32 SpecificProviderNaturalId { get; set; }
    }
}
