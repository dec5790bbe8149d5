/*
 * Holds one prior authorization for a patient, billable service and payer: its number, units,
 * amount, date range and comment. Clone returns an independent copy.
 */
using System;

namespace Tortara.Framework.WebAPI.Billing.Shared
{
  public class PriorAuthorization : ICloneable
  {
    /// <summary>
    /// Copies all twelve properties into a new object. Strings are immutable and the rest are value
    /// types, so the copy shares nothing mutable. Any property added later must also be copied
    /// here, or the clone keeps that property's default.
    /// </summary>
    public object Clone()
    {
      try
      {
        PriorAuthorization priorAuthorization = new PriorAuthorization();
        priorAuthorization.AuthorizationNumber = AuthorizationNumber;
        priorAuthorization.BillableServiceDtlId = BillableServiceDtlId;
        priorAuthorization.BillableServiceHdrId = BillableServiceHdrId;
        priorAuthorization.Comment = Comment;
        priorAuthorization.EndDate = EndDate;
        priorAuthorization.JournalId = JournalId;
        priorAuthorization.NaturalId = NaturalId;
        priorAuthorization.NumberOfUnits = NumberOfUnits;
        priorAuthorization.PatientId = PatientId;
        priorAuthorization.PayerNaturalId= PayerNaturalId;
        priorAuthorization.PriorAuthAmount= PriorAuthAmount;
        priorAuthorization.StartDate= StartDate;
        return priorAuthorization;
      }
      catch (Exception)
      {
        throw;
      }
    }

    public int NaturalId { get; set; }
    public int JournalId { get; set; }
    public int PatientId { get; set; }

    public int BillableServiceHdrId { get; set; }
    public int BillableServiceDtlId { get; set; }

    public string AuthorizationNumber { get; set; }
    public double NumberOfUnits { get; set; }
    public DateTime StartDate { get; set; }
    public DateTime EndDate { get; set; }
    public string Comment { get; set; }
    public int PayerNaturalId { get; set; }
    public double PriorAuthAmount { get; set; }
  }
}
