/*
 * Carries the inputs of a prior authorization: the patient, LOCUS level, principal diagnosis and
 * its date, the valid date range, receiver format, billable service, certification type, service
 * type and an attachment control number. Coded items come as an id with a description, and for
 * codes also an export value. Receiver format and billable service carry both a journal id and a
 * natural id. With no constructor, strings start null, ints at 0 and dates at DateTime.MinValue.
 */
using System;

namespace Tortara.Framework.WebAPI.Billing.Shared.DTOs
{
    public class PriorAuthorizationParamsDTO
    {
        #region Patient

        public Int32 PatientId { get; set; }
        public string PatientDisplayId { get; set; }
        public string PatientFullName { get; set; }

        #endregion

        #region Clinical info

        #region LOCUS

        public Int32 LOCUSLevelId { get; set; }
        public string LOCUSLevelDesc { get; set; }

        #endregion

        #region Principal Diagnosis

        public Int32 PrincipalDiagnosisCodeId { get; set; }
        public string PrincipalDiagnosisCodeDesc { get; set; }
        public string PrincipalDiagnosisCodeExportValue { get; set; }
        public DateTime PrincipalDiagnosisDate { get; set; }
      
        #endregion

        #endregion

        #region Claim Info

        #region Valid dates

        /// <summary>
        /// The class keeps no rule between these two dates, so any ordering has to be checked by
        /// callers.
        /// </summary>
        public DateTime PriorAuthStartDate { get; set; }
        public DateTime PriorAuthEndDate { get; set; }

        #endregion

        #region Receiver Format

        public Int32 ReceiverFormatJournalId { get; set; }
        public Int32 ReceiverFormatNaturalId { get; set; }
        public string ReceiverFormatDesc { get; set; }

        #endregion

       #region Billable Service

        public Int32 BillableServiceJournalId { get; set; }
        public Int32 BillableServiceNaturalId { get; set; }
        public string BillableServiceDesc { get; set; }

        #endregion

        #region CertificationType

        public Int32 CertificationTypeCodeId { get; set; }
        public string CertificationTypeCodeDesc { get; set; }
        public string CertificationTypeCodeExportValue { get; set; }

        #endregion

        #region ServiceTypeCodeId

        public Int32 ServiceTypeCodeId { get; set; }
        public string ServiceTypeCodeDesc { get; set; }
        public string ServiceTypeCodeExportValue { get; set; }

        #endregion

        #region AttachmentControlNumber

        public string AttachmentControlNumber { get; set; }

        #endregion

        #endregion
    }
}
