/*
 * Describes a link from a parent billable service header and detail to a child detail. It carries
 * flags for how the link behaves and an optional conditional rule, and the rule also appears as
 * RuleType and Rule strings.
 */
using System;

namespace Tortara.Framework.WebAPI.Billing.Shared
{
    public class BillableLinkedServiceType
    {
        public BillableLinkedServiceType()
        {

        }

        public Int32 TypeId { get; set; }

        public Int32 ParentServiceHdrId { get; set; }

        public String ParentServiceHdrIdDesc { get; set; }

        public Int32 ParentServiceDtlId { get; set; }

        public String ParentServiceDtlIdDesc { get; set; }

        public Int32 ChildServiceDtlId { get; set; }

        public String ChildServiceDtlIdDesc { get; set; }

        public Boolean IsUserSelectable { get; set; }

        public Boolean IsLocked { get; set; }

        public Boolean IsDefault { get; set; }

        public Boolean IsAuto { get; set; }

        public Boolean IsConditional { get; set; }

        /// <summary>
        /// Read together with IsConditional. Nothing here forces this id to be 0 when IsConditional
        /// is false.
        /// </summary>
        public Int32 ConditionalRuleId { get; set; }

        public Boolean IsLinked { get; set; }

        public Boolean IsActive { get; set; }

        public Int32 UserId { get; set; }

        public Boolean IsGroupNote { get; set; }

        public Boolean UseNoteUnits { get; set; }

        public String RuleType { get; set; }

        public String Rule { get; set; }
    }
}
