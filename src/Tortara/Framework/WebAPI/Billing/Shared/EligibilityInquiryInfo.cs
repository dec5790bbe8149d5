/*
 * Pairs an eligibility inquiry's trace reference with its patient and a result message.
 */
using System;

namespace Tortara.Framework.WebAPI.Billing.Shared
{
  public class EligibilityInquiryInfo
  {
    public String TraceReferenceId { get; set; }
    public int PatientId { get; set; }
    public String Message { get; set; }
  }
}
