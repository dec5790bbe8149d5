/*
 * Holds one billing episode for a patient and payer. It covers the current and previous date
 * ranges, a sequence number, the insurance plan and type, claim filing indicator, release of
 * information, signature source and benefits assignment. It also holds subscriber identity and
 * address, admission and patient status codes, and the patient's relation to the insured. Coded
 * values mostly come as an id, a code and a description.
 */
using System;

namespace Tortara.Framework.WebAPI.Billing.Shared
{
    public class BillingEpisode
    {

        public Int32 NaturalId { get; set; }

        public Int32 JournalId { get; set; }

        public Int32 PatientId { get; set; }

        public String PatientDisplayId { get; set; }

        public Int32 PayerId { get; set; }

        /// <summary>
        /// Both the current and previous date ranges are nullable, so an episode may have no dates
        /// set.
        /// </summary>
        public DateTime? FromDate { get; set; }

        public DateTime? ToDate { get; set; }

        /// <summary>
        /// Stored separately, and nothing here copies FromDate or ToDate into them.
        /// </summary>
        public DateTime? PrevFromDate { get; set; }

        public DateTime? PrevToDate { get; set; }

        public Int32 SequenceNumberId { get; set; }

        public String SequenceNumber { get; set; }

        public String SequenceNumberDesc { get; set; }

        public String InsuredGroupPlanNumber { get; set; }

        public String InsuredGroupPlanName { get; set; }

        public Int32 InsuranceTypeId { get; set; }

        public String InsuranceType { get; set; }

        public String InsuranceTypeDesc { get; set; }

        public Int32 ClaimFilingIndicatorCodeId { get; set; }

        public string ClaimFilingIndicatorCode { get; set; }

        public string ClaimFilingIndicatorCodeDesc { get; set; }

        public String NameOfInsured { get; set; }

        public String EmployerName { get; set; }

        public Boolean AuthorizedAssignmentOfBenefits { get; set; }

        public Int32 ReleaseOfInformationId { get; set; }

        public String ReleaseOfInformationCode { get; set; }

        public String ReleaseOfInformationDesc { get; set; }

        public Int32 PatientSignatureSourceId { get; set; }

        public String PatientSignatureSourceCode { get; set; }

        public String PatientSignatureSourceDesc { get; set; }

        /// <summary>
        /// A single string rather than a list, so its format is set by whoever fills it.
        /// </summary>
        public String EligibleServiceIds { get; set; }

        public Int32 SubscriberEntityTypeId { get; set; }

        /// <summary>
        /// Used under these exact names, so renaming them changes the public shape of the type for
        /// every caller.
        /// </summary>
        public String SubscriberEnitityTypeCode { get; set; }

        public String SubscriberEnitityTypeDesc { get; set; }

        /// <summary>
        /// A plain flag. The subscriber fields are stored separately and are not filled from
        /// patient data here.
        /// </summary>
        public Boolean SubscriberIsPatient { get; set; }

        public String SubscriberLastOrgName { get; set; }

        public String SubscriberFirstName { get; set; }

        public String SubscriberMiddleName { get; set; }

        public String SubscriberSuffix { get; set; }

        public Int32 SubscriberIdCodeTypeId { get; set; }

        public String SubscriberIdCodeType { get; set; }

        public String SubscriberIdCodeTypeDesc { get; set; }

        public String SubscriberIdCode { get; set; }

        /// <summary>
        /// An id held as a string, unlike the other ids in this type, which are Int32.
        /// </summary>
        public String SubscriberCommonAddressId { get; set; }

        public DateTime? SubscriberDateOfBirth { get; set; }

        public Int32 SubscriberGenderId { get; set; }

        public String SubscriberGender { get; set; }

        public Int32 SubscriberSecondaryIdCodeTypeId { get; set; }

        public String SubscriberSecondaryIdCodeType { get; set; }

        public String SubscriberSecondaryIdCodeTypeDesc { get; set; }

        public String SubscriberSecondaryIdCode { get; set; }

        public Int32 BenefitsAssignmentIndicatorId { get; set; }

        public String BenefitsAssignmentIndicatorCode { get; set; }

        public String BenefitsAssignmentIndicatorDesc { get; set; }

        public Int32 BillingReferingProviderId { get; set; }

        public String SubscriberStreetAddress1 { get; set; }

        public String SubscriberStreetAddress2 { get; set; }

        public String SubscriberCity { get; set; }

        public String SubscriberState { get; set; }

        public String SubscriberZip { get; set; }


        /// <summary>
        /// Admission type, admission source and patient status are code strings only, with no id or
        /// description alongside.
        /// </summary>
        public String AdmissionTypeCode { get; set; }


        public String AdmissionSourceCode { get; set; }


        public String PatientStatusCode { get; set; }


        public Int32 PatientRelationToInsuredId { get; set; }

        public string PatientRelationToInsuredDesc { get; set; }

        public string PatientRelationToInsuredCode { get; set; }
    }
}
