/*
 * Carries one service line for payment entry: its claim, patient, payer, service period, billed
 * and claimed amounts, the payment, discount and transfer to apply, adjustment rules and line
 * events. Unlike Payment835ServiceLine, it holds single totals with no per-entry detail lists. It
 * also adds a payer abbreviation, a payer id code and a rendering provider id.
 */
using System;
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Billing.Shared
{
  public class PaymentServiceLine
  {
    public int ClaimId { get; set; }
    public int ServiceLineId { get; set; }
    public int ServiceLineJournalId { get; set; }
    public int PatientId { get; set; }
    public string PatientName { get; set; }
    public string DisplayId { get; set; }
    /// <summary>
    /// Outstanding and Remaining are separate stored values; nothing here computes one from the
    /// other or from Payment.
    /// </summary>
    public decimal Outstanding { get; set; }
    public decimal Remaining { get; set; }
    public int PayerId { get; set; }
    public string PayerName { get; set; }
    public string PayerAbbreviation { get; set; }
    public string PayerIdCode { get; set; }
    public DateTime ServiceFrom { get; set; }
    public DateTime ServiceTo { get; set; }
    public decimal Amount { get; set; }
    public string BillableServiceIdsString { get; set; }
    public int BillableServiceId { get; set; }
    public string ServiceHdrName { get; set; }
    public string ServiceDtlName { get; set; }
    public decimal ClaimedAmount { get; set; }
    public decimal UnClaimedAmount { get; set; }
    public decimal Payment { get; set; }
    public decimal Discount { get; set; }
    public decimal Transfer { get; set; }
    public string ProcedureCodesString { get; set; }
    public int Status { get; set; }
    public string StatusString { get; set; }
    public int PaymentSource { get; set; }
    public int ApplyRemainingTo { get; set; }
    /// <summary>
    /// Nullable here, so a missing expected amount can be stored as null alongside
    /// HasExpectedAmount.
    /// </summary>
    public decimal? ExpectedAmount { get; set; }
    public bool HasExpectedAmount { get; set; }
    public decimal Units { get; set; }
    public decimal ClaimedUnits { get; set; }
    public int RenderingProviderId { get; set; }
    public string RenderingProviderName { get; set; }
    public string Modifier { get; set; }
    /// <summary>
    /// AdjustmentRules and ServiceLineEvents are null until assigned.
    /// </summary>
    public List<AdjustmentRule> AdjustmentRules { get; set; }
    public List<ServiceLineEvent> ServiceLineEvents { get; set; }
    public string GroupCode { get; set; }
    public string ReasonCode { get; set; }
    public string RemarksCode { get; set; }
  }
}
