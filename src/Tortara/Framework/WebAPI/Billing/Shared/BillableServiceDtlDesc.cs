/*
 * Describes one billable service detail: its header id, description, active flag and the id of the
 * detail it links to.
 */
using System;

namespace Tortara.Framework.WebAPI.Billing.Shared
{
    public class BillableServiceDtlDesc
    {
        public Int32 ID { get; set; }

        public Int32 BillableServiceHdrId { get; set; }

        public String Description { get; set; }

        public Int32 LinkedToDtlId { get; set; }

        public Boolean Active { get; set; }
    }
}
