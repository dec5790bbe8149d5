/*
 * Holds one charge-regeneration record: a patient and billable service, an invalid date range, a
 * validation result and a regeneration stamp.
 */
using System;

namespace Tortara.Framework.WebAPI.Billing.Shared
{
  public class ChargeRegenBlock
  {
    public ChargeRegenBlock()
    {
      // Message starts empty rather than null, while BillableServiceName stays null until set.
      Message = "";
    }

    public int BillableServiceNaturalId { get; set; }
    public String BillableServiceName { get; set; }
    public int PatientId { get; set; }
    public DateTime InvalidFromDate { get; set; }
    public DateTime InvalidToDate { get; set; }
    public String Message { get; set; }
    public Boolean IsValid { get; set; }
    public DateTime RegenDate { get; set; }
    public int RegenUserId { get; set; }
  }
}
