/*
 * Holds a billable service header's id, description and a Linkable flag.
 */
using System;

namespace Tortara.Framework.WebAPI.Billing.Shared
{
    public class BillableServiceHdrDesc
    {
        public Int32 ID { get; set; }

        public String Description { get; set; }

        public Boolean Linkable { get; set; }
    }
}
