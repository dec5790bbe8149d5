/*
 * Gathers the payer, billing provider, subscriber and patient details and the request stamp for an
 * eligibility inquiry as plain properties.
 */
using System;

namespace Tortara.Framework.WebAPI.Billing.Shared
{
  public class EligibilityInfo
  {
    public String PayerName { get; set; }
    public String PayerIdCodeType { get; set; }
    public String PayerIdCode { get; set; }
    public String BillingProviderEntityType { get; set; }
    public String BillingProviderLastOrOrgName { get; set; }
    public String BillingProviderPrimIdCodeType { get; set; }
    public String BillingProviderPrimIdCode { get; set; }
    public String SubscriberEntityType { get; set; }
    public String SubscriberLastName { get; set; }
    public String SubscriberFirstName { get; set; }
    /// <summary>
    /// Birth dates and the request date and time are held as strings, so their format is whatever
    /// the filling code writes; nothing here parses or checks them.
    /// </summary>
    public String SubscriberDOB { get; set; }
    public String SubscriberIdCodeType { get; set; }
    public String SubscriberIdCode { get; set; }
    public String SubscriberTrnRefId { get; set; }
    public String PatientLastName { get; set; }
    public String PatientFirstName { get; set; }
    public String PatientMiddleInitial { get; set; }
    /// <summary>
    /// PatientId is the only non-string member and defaults to 0.
    /// </summary>
    public int PatientId { get; set; }
    public String PatientDOB { get; set; }
    public String RequestDate { get; set; }
    public String RequestTime { get; set; }
    public String TransactionSetID { get; set; }
    public String ReferenceID { get; set; }
    public String GenderTypeID { get; set; }
  }
}
