/*
 * Carries one eligibility check and its outcome: the patient, billing episode and payer it
 * concerns, a trace reference, a status, coverage dates and who requested it.
 */
using System;

namespace Tortara.Framework.WebAPI.Billing.Shared
{
  public class EligibilityCheck
  {
    public EligibilityCheck() { }
    public int Id { get; set; }
    public string TraceReferenceId { get; set; }
    public int PatientId { get; set; }
    public string PatientDisplayId { get; set; }
    public string PatientFullName { get; set; }
    public int BillingEpisodeJournalId { get; set; }
    public int PayerJournalId { get; set; }
    public int PayerNaturalId { get; set; }
    public string PayerName { get; set; }
    public int EligibilityStatusId { get; set; }
    public string EligibilityStatus { get; set; }
    /// <summary>
    /// FromDate and ToDate are nullable and may be absent, while SentDate always has a value and is
    /// DateTime.MinValue if never set.
    /// </summary>
    public DateTime? FromDate { get; set; }
    public DateTime? ToDate { get; set; }
    public DateTime SentDate { get; set; }
    public string StatusMessage { get; set; }
    public int RequestedByUserId { get; set; }
    public string RequestedByUserDisplayId { get; set; }
    public bool Notified { get; set; }
  }
}
