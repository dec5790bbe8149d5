/*
 * Models payments for one service line from an EDI 835 remittance. Payment835ServiceLine carries
 * the line's claim, patient, payer, service period and amounts, plus Payment, Discount and
 * Transfer totals, each next to its own list of Payment835Dtl entries. Each Payment835Dtl holds a
 * comment and payment, discount and transfer amounts.
 */
using System;
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Billing.Shared
{
  public class Payment835Dtl
  {
    public String Comment { get; set; }
    public int CommentId { get; set; }
    public decimal Payment { get; set; }
    public decimal Discount { get; set; }
    public decimal Transfer { get; set; }
    /// <summary>
    /// Each of the three amounts has its own journal type id, so the three can be typed
    /// independently within one detail.
    /// </summary>
    public int PaymentJournalTypeId { get; set; }
    public int DiscountJournalTypeId { get; set; }
    public int TransferJournalTypeId { get; set; }
  }

  public class Payment835ServiceLine
  {
    public int ClaimId { get; set; }
    public int ServiceLineId { get; set; }
    public int ServiceLineJournalId { get; set; }
    public int PatientId { get; set; }
    public string PatientName { get; set; }
    public string PatientFirstName { get; set; }
    public string PatientLastName { get; set; }
    public string PatientMiddleName { get; set; }
    public string DisplayId { get; set; }
    public decimal Outstanding { get; set; }
    public decimal Remaining { get; set; }
    public int PayerId { get; set; }
    public string PayerName { get; set; }
    public DateTime ServiceFrom { get; set; }
    public DateTime ServiceTo { get; set; }
    public decimal Amount { get; set; }
    public string BillableServiceIdsString { get; set; }
    public int BillableServiceId { get; set; }
    public string ServiceHdrName { get; set; }
    public string ServiceDtlName { get; set; }
    public decimal ClaimedAmount { get; set; }
    public decimal UnClaimedAmount { get; set; }
    public Decimal Payment { get; set; }
    /// <summary>
    /// The three detail lists are null until assigned, and nothing here keeps them in step with the
    /// Payment, Discount and Transfer totals.
    /// </summary>
    public List<Payment835Dtl> Payment835Dtls { get; set; }
    public decimal Discount { get; set; }
    public List<Payment835Dtl> Discount835Dtls { get; set; }
    public decimal Transfer { get; set; }
    public List<Payment835Dtl> Transfer835Dtls { get; set; }
    public string ProcedureCodesString { get; set; }
    public int Status { get; set; }
    public string StatusString { get; set; }
    public int PaymentSource { get; set; }
    public int EDI835ServiceLineId { get; set; }
    public int ApplyRemainingTo { get; set; }
    public string SubsIdCodeType { get; set; }
    public String SubsIdCode { get; set; }
    public string Match { get; set; }
    /// <summary>
    /// ExpectedAmount cannot be null here, unlike on PaymentServiceLine, so its presence is carried
    /// separately in HasExpectedAmount.
    /// </summary>
    public decimal ExpectedAmount { get; set; }
    public bool HasExpectedAmount { get; set; }
    public string RenderingProviderName { get; set; }
    public string Modifier { get; set; }
    public decimal Units { get; set; }
    public decimal ClaimedUnits { get; set; }
    public List<ServiceLineEvent> ServiceLineEvents { get; set; }
    public string TransClaimId { get; set; }
    public string TransServiceLineId { get; set; }
    public bool IsRematched { get; set; }
    /// <summary>
    /// GroupCode, ReasonCode and RemarksCode hold adjustment codes as text; the same three fields
    /// also appear on ClaimEvent and PaymentServiceLine.
    /// </summary>
    public string GroupCode { get; set; }
    public string ReasonCode { get; set; }
    public string RemarksCode { get; set; }
  }
}
