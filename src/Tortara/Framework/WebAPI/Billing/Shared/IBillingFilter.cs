/*
 * Contract with one read returning the billable service filter list.
 */
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Billing.Shared
{
    public interface IBillingFilter
    {
        List<BillingFilter> GetBillableServiceFilter();
    }
}
