/*
 * Carries one claim's data between billing layers: its patient, payer, status, service period,
 * units and amounts, plus its service lines. It has no logic, and every property is a plain
 * get/set.
 */
using System;
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Billing.Shared
{
  public class Claim
  {
    public Claim() { }
    public int ClaimId { get; set; }
    public int JournalId { get; set; }
    public int PatientId { get; set; }
    public string DisplayId { get; set; }
    public string PatientName { get; set; }
    public int StatusId { get; set; }
    public string Status { get; set; }
    public DateTime ServiceFrom { get; set; }
    public DateTime ServiceTo { get; set; }
    public DateTime LastSubmitDate { get; set; }
    public DateTime EntryDate { get; set; }
    public int EnteredBy { get; set; }
    public bool Submitted { get; set; }
    public decimal Units { get; set; }
    /// <summary>
    /// Amounts here are double while units are decimal, so arithmetic that mixes them needs an
    /// explicit conversion.
    /// </summary>
    public double Amount { get; set; }
    public decimal ClaimedUnits { get; set; }
    public double ClaimedAmount { get; set; }
    /// <summary>
    /// Null until assigned, since the constructor does not create the list.
    /// </summary>
    public List<ServiceLine> ServiceLines { get; set; }
    public double OutstandingPatientAmount { get; set; }
    public double OutstandingThirdPartyAmount { get; set; }

    public int PayerNaturalId { get; set; }
    public string PayerName { get; set; }
    public bool HasPaymentAdjustmentTransActivity { get; set; }
    public string PayerClaimControlNumber { get; set; }
  }
}
