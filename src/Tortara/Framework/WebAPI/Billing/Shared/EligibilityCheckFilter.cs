/*
 * Holds search criteria for eligibility checks, mirroring fields of EligibilityCheck.
 */
using System;

namespace Tortara.Framework.WebAPI.Billing.Shared
{
  public class EligibilityCheckFilter
  {
    public EligibilityCheckFilter() { }
    /// <summary>
    /// Every criterion is nullable or a string, so an unset field is null rather than 0 or false.
    /// </summary>
    public int? Id { get; set; }
    public string TraceReferenceId { get; set; }
    public DateTime? FromDate { get; set; }
    public DateTime? ToDate { get; set; }
    public int? PayerJournalId { get; set; }
    public int? EligibilityStatusId { get; set; }
    public string PatientDisplayId { get; set; }
    public int? RequestedByUserId { get; set; }
    public bool? Notified { get; set; }
  }
}
