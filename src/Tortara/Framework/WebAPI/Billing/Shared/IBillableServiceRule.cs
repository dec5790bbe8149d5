/*
 * Contract with one read: the full list of billable service rules.
 */
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Billing.Shared
{
    public interface IBillableServiceRule
    {
        List<BillableServiceRule> GetBillableServiceRules();
    }
}
