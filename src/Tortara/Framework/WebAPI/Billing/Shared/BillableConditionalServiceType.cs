/*
 * Describes a conditional service type under a billable service header and detail. It holds a drug
 * and dose type combination with optional minimum and maximum amounts, a condition type, a service
 * type, an active flag, and credential and rate options. Most ids come with a display string.
 */
using System;

namespace Tortara.Framework.WebAPI.Billing.Shared
{
    public class BillableConditionalServiceType
    {
        public BillableConditionalServiceType()
        {

        }

        public Int32 ConditionalServiceTypeId { get; set; }

        public Int32 BillableServiceDetailId { get; set; }

        public Int32 BillableServiceHeaderId { get; set; }

        public String ConditionalServiceTypeDesc { get; set; }

        public Int32 InventoryDispenseId { get; set; }

        public Int32 DrugTypeId { get; set; }

        public Int32 DoseTypeId { get; set; }

        public String DrugTypeDoseTypeComboDesc { get; set; }

        /// <summary>
        /// Null means no bound on that side. Single keeps the amounts as 32-bit floats, not
        /// decimals.
        /// </summary>
        public Single? MinAmount { get; set; }

        public Single? MaxAmount { get; set; }

        public String MinAmountColumnDesc { get; set; }

        public String MaxAmountColumnDesc { get; set; }

        public Int32 ConditionalServiceConditionTypeId { get; set; }

        public String ConditionalServiceConditionTypeDesc { get; set; }

        public Int32 ServiceTypeId { get; set; }

        public String ServiceTypeDesc { get; set; }

        public Boolean Active { get; set; }

        public String ActiveStatusDesc { get; set; }

        /// <summary>
        /// IsInUseService and HasUserCredential are stored flags set by the caller, and nothing
        /// here derives them from the other fields.
        /// </summary>
        public Boolean IsInUseService { get; set; }

        public Int32 UserCredentialTypeId { get; set; }

        public String UserCredentialDescription { get; set; }

        public Boolean HasUserCredential { get; set; }

        public Boolean UseOneUnitRate { get; set; }

        public Boolean UsePerDiemRate { get; set; }
    }

}
