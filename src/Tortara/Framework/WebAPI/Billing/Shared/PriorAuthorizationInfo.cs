/*
 * Collects everything for one prior authorization request and its review outcome in a flat set of
 * properties: payer, billing provider, subscriber, patient, service facility, diagnoses, the
 * requested service and dates, and the stored 278 request and response messages. It has no logic,
 * so any consistency between related fields is up to the code that fills it. Several looked-up
 * items appear as an id, description and export value trio, and several records appear as a
 * journal id and natural id pair.
 */
using System;

namespace Tortara.Framework.WebAPI.Billing.Shared
{
  public class PriorAuthorizationInfo
  {
    public int Id { get; set; }
    public String PayerName { get; set; }
    public String PayerIdCodeType { get; set; }
    public String PayerIdCode { get; set; }
    public int PrimaryPayerNaturalId { get; set; }
    public int PrimaryPayerJournalId { get; set; }
    public String BillingProviderEntityType { get; set; }
    public String BillingProviderLastOrOrgName { get; set; }
    public String BillingProviderFirstName { get; set; }
    public String BillingProviderMiddleName { get; set; }
    public String BillingProviderSuffix { get; set; }
    public String BillingProviderPrimIdCodeType { get; set; }
    public String BillingProviderPrimIdCode { get; set; }
    public String BillingProviderSecondaryIdCodeType { get; set; }
    public String BillingProviderSecondaryIdCode { get; set; }
    public string BillingProviderTaxId { get; set; }
    public String BillingProviderStreetAddressOne { get; set; }
    public String BillingProviderStreetAddressTwo { get; set; }
    public String BillingProviderAddressCity { get; set; }
    public String BillingProviderAddressState { get; set; }
    public String BillingProviderAddressZip { get; set; }
    public String BillingProviderContactName { get; set; }
    public String BillingProviderPhone { get; set; }
    public String BillingProviderFax { get; set; }
    public int BillingEpisodeJournalId { get; set; }
    public String SubscriberEntityType { get; set; }
    public String SubscriberLastName { get; set; }
    public String SubscriberFirstName { get; set; }
    public String SubscriberMiddleName { get; set; }
    public String SubscriberSuffix { get; set; }
    public String SubscriberDOB { get; set; }
    public String SubscriberGroupPlanNumber { get; set; }
    public String SubscriberIdCodeType { get; set; }
    public String SubscriberIdCode { get; set; }
    public String SubscriberSecondaryIdCodeType { get; set; }
    public String SubscriberSecondaryIdCode { get; set; }
    public String SubscriberReleaseofInformationCode { get; set; }
    public String SubscriberTrnRefId { get; set; }
    public String PatientLastName { get; set; }
    public String PatientFirstName { get; set; }
    public String PatientMiddleInitial { get; set; }
    public int PatientId { get; set; }
    public string PatientDisplayId { get; set; }
    public String PatientDOB { get; set; }
    public String PatientReleaseOfInformation { get; set; }
    /// <summary>
    /// The request date is stored three times: as a DateTime and as two strings named for eight-
    /// and six-digit layouts. None is derived from another here, so all three must be set together.
    /// </summary>
    public string RequestDateYYYYMMDD { get; set; }
    public string RequestDateYYMMDD { get; set; }
    public DateTime RequestDate { get; set; }
    /// <summary>
    /// RequestTime and ResponseDate are strings, unlike RequestDate.
    /// </summary>
    public String RequestTime { get; set; }
    public String TransactionSetID { get; set; }
    public String ReferenceID { get; set; }
    public int RequestedByUserId { get; set; }
    public String TRNSolsalioReferenceId { get; set; }
    public String BillableServiceTypeCode { get; set; }
    /// <summary>
    /// The patient event dates are strings, while PriorAuthStartDate and PriorAuthEndDate below are
    /// DateTime values that default to DateTime.MinValue.
    /// </summary>
    public String PriorAuthorizationReviewPatientEventStartDate { get; set; }
    public String PriorAuthorizationReviewPatientEventEndDate { get; set; }
    /// <summary>
    /// Four diagnosis slots are plain strings, kept separately from the principal diagnosis id,
    /// description, export value and date further down.
    /// </summary>
    public String PrimaryDiagnosisCode { get; set; }
    public String SecondaryDiagnosisCode { get; set; }
    public String TertiaryDiagnosisCode { get; set; }
    public String QuaternaryDiagnosisCode { get; set; }
    public String ElectronicPaperworkAttachmentControlNumber { get; set; }
    /// <summary>
    /// An int document id sits beside the string control number; AttachmentControlNumber below is a
    /// separate property with no link to this one.
    /// </summary>
    public int ElectronicPaperworkAttachmentLinkedDocumentId { get; set; }
    public String PatientEventProviderOrganizationName { get; set; }
    public String PatientEventProviderOrganizationPrimaryIdCode { get; set; }
    public String ServiceFacilityName { get; set; }
    public String ServiceFacilityPrimaryIdCodeType { get; set; }
    public String ServiceFacilityPrimaryIdCode { get; set; }
    public string PatientFullName { get; set; }
    /// <summary>
    /// LOCUSLevelId and LOCUSLevelDesc form an id and description pair with no export value.
    /// </summary>
    public int LOCUSLevelId { get; set; }
    public string LOCUSLevelDesc { get; set; }
    public int PrincipalDiagnosisCodeId { get; set; }
    public string PrincipalDiagnosisCodeDesc { get; set; }
    public string PrincipalDiagnosisCodeExportValue { get; set; }
    public DateTime PrincipalDiagnosisDate { get; set; }
    public DateTime PriorAuthStartDate { get; set; }
    public DateTime PriorAuthEndDate { get; set; }
    public int ReceiverFormatJournalId { get; set; }
    public int ReceiverFormatNaturalId { get; set; }
    public string ReceiverFormatDesc { get; set; }
    public int BillableServiceJournalId { get; set; }
    public int BillableServiceNaturalId { get; set; }
    public string BillableServiceDesc { get; set; }
    /// <summary>
    /// This trio matches the Id, Description and ExportValue fields of
    /// PriorAuthorizationCertificationType.
    /// </summary>
    public int CertificationTypeCodeId { get; set; }
    public string CertificationTypeCodeDesc { get; set; }
    public string CertificationTypeCodeExportValue { get; set; }
    public int ServiceTypeCodeId { get; set; }
    public string ServiceTypeCodeDesc { get; set; }
    public string ServiceTypeCodeExportValue { get; set; }
    public String AttachmentControlNumber { get; set; }
    public int PriorAuthReviewStatusId { get; set; }
    public string PriorAuthReviewStatus { get; set; }
    public string PriorAuthReviewNumber { get; set; }
    public Boolean Notified { get; set; }
    /// <summary>
    /// The whole 278 request and response messages are kept as text.
    /// </summary>
    public string PriorAuth278RequestMessageString { get; set; }
    public string PriorAuth278ResponseMessageString { get; set; }
    /// <summary>
    /// Nullable, unlike the other journal and natural id pairs, so they can be null and should be
    /// read through HasValue or a null check.
    /// </summary>
    public int? PriorAuthReviewJournalId { get; set; }
    public int? PriorAuthReviewNaturalId { get; set; }
    public string ResponseDate { get; set; }
  }
}
