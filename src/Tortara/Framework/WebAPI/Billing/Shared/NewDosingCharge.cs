/*
 * Bundles the values for one new dosing charge: patient, billable service, date, patient and
 * third-party totals, journal type, an XML payload and the user.
 */
using System;

namespace Tortara.Framework.WebAPI.Billing.Shared
{
  /// <summary>
  /// Because this is a struct, assigning or passing it copies every value, so changing a property
  /// on a copy leaves the original alone.
  /// </summary>
  public struct NewDosingCharge
  {
    public int PatientID 
      { get; set; }
    public int BillableServiceID 
      { get; set; }
    public DateTime ChargeDate 
      { get; set; }
    public decimal PatientChargeAmountsTotal 
      { get; set; }
    public decimal ThirdPartyChargeAmountsTotal 
      { get; set; }
    public int JournalTypeID 
      { get; set; }
    public string XML   
      { get; set; }
    public int UserID 
      { get; set; }
    /// <summary>
    /// Sets all eight properties from the arguments, in order.
    /// </summary>
    public NewDosingCharge(int patientID 
              , int billableServiceID 
              , DateTime chargeDate 
              , decimal patientChargeAmountsTotal 
              , decimal thirdPartyChargeAmountsTotal 
              , int journalTypeID 
              , string xml 
              , int userID)
    {
      this.PatientID = patientID;
      this.BillableServiceID = billableServiceID;
      this.ChargeDate = chargeDate;
      this.PatientChargeAmountsTotal = patientChargeAmountsTotal;
      this.ThirdPartyChargeAmountsTotal = thirdPartyChargeAmountsTotal;
      this.JournalTypeID = journalTypeID;
      this.XML = xml;
      this.UserID = userID;
    }

  }
}
