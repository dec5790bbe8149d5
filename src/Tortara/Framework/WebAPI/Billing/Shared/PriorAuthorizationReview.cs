using System;

namespace Tortara.Framework.WebAPI.Billing.Shared
{
    /// <summary>
    /// Represents information available from a prior authorization (278) review response.
    /// </summary>
    public class PriorAuthorizationReview
    {
        /// <summary>
        /// Prior authorization identifier.
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Original request transaction identifier.
        /// </summary>
        public string RequesterTraceReferenceId { get; set; }
        /// <summary>
        /// Original request transaction identifier origin identifier.
        /// </summary>
        public string RequesterTraceReferenceIdOriginID { get; set; }
        /// <summary>
        /// Original request transaction identifier additional identifier.
        /// </summary>
        public string RequesterTraceReferenceIdAdditionalID { get; set; }
        /// <summary>
        /// Returned transaction identifier.
        /// </summary>
        public string ReceiverTraceReferenceId { get; set; }
        /// <summary>
        /// Returned transaction identifier origin identifier.
        /// </summary>
        public string ReceiverTraceReferenceIdOriginID { get; set; }
        /// <summary>
        /// Returned transaction identifier additional identifier.
        /// </summary>
        public string ReceiverTraceReferenceIdAdditionalID { get; set; }
        /// <summary>
        /// Prior authorization patient identifier.
        /// </summary>
        public int PatientId { get; set; }
        /// <summary>
        /// Prior authorization patient display identifier.
        /// </summary>
        public string PatientDisplayId { get; set; }
        /// <summary>
        /// Prior authorization patient full name formatted.
        /// </summary>
        public string PatientFullName { get; set; }
        /// <summary>
        /// Prior authorization authorized start date.
        /// </summary>
        public DateTime? PriorAuthoriationStartDate { get; set; }
        /// <summary>
        /// Prior authorization authorized end date.
        /// </summary>
        public DateTime? PriorAuthorizationEndDate { get; set; }
        /// <summary>
        /// Prior authorization request date.
        /// </summary>
        public DateTime SentDate { get; set; }
        /// <summary>
        /// Prior authorization response date.
        /// </summary>
        public DateTime? ResponseDate { get; set; }
        /// <summary>
        /// Prior authorization billing episode journal identifier.
        /// </summary>
        public int BillingEpisodeJournalId { get; set; }
        /// <summary>
        /// Prior authorization payer journal identifier.
        /// </summary>
        public int PrimaryPayerJournalId { get; set; }
        /// <summary>
        /// Prior authorization payer natural identifier.
        /// </summary>
        public int PrimaryPayerNaturalId { get; set; }
        /// <summary>
        /// Prior authorization payer name.
        /// </summary>
        public string PrimaryPayerName { get; set; }
        /// <summary>
        /// Prior authorization type header identifier.
        /// </summary>
        public int BillableServiceHdrId { get; set; }
        /// <summary>
        /// Prior authorization type detail identifier.
        /// </summary>
        public int BillableServiceDtlId { get; set; }
        /// <summary>
        /// Prior authorization type detail journal identifier.
        /// </summary>
        public int BillableServiceJournalId { get; set; }
        /// <summary>
        /// Prior authorization type header description.
        /// </summary>
        public string BillableServiceHdrTypeDesc { get; set; }
        /// <summary>
        /// Prior authorization type detail description.
        /// </summary>
        public string BillableServiceDtlTypeDesc { get; set; }
        /// <summary>
        /// Prior authorization format journal identifier.
        /// </summary>
        public int ReceiverFormatJournalId { get; set; }
        /// <summary>
        /// Prior authorization format natural identifier.
        /// </summary>
        public int? ReceiverFormatNaturalId { get; set; }
        /// <summary>
        /// Prior authorization record journal identifier.
        /// </summary>
        public int PriorAuthorizationJournalId { get; set; }
        /// <summary>
        /// Prior authorization review number.
        /// </summary>
        public string PriorAuthorizationNumber { get; set; }
        /// <summary>
        /// Prior authorization units.
        /// </summary>
        public float PriorAuthorizationUnits { get; set; }
        /// <summary>
        /// Prior authorization amount.
        /// </summary>
        public float PriorAuthorizationAmount { get; set; }
        /// <summary>
        /// Prior authorization comment.
        /// </summary>
        public string PriorAuthorizationComment { get; set; }
        /// <summary>
        /// Prior authorization review status identifier.
        /// </summary>
        public int PriorAuthorizationReviewStatusId { get; set; }
        /// <summary>
        /// Prior authorization review status.
        /// </summary>
        public string PriorAuthorizationReviewStatus { get; set; }
        /// <summary>
        /// The prior authorization response message received from the payer.
        /// </summary>
        public string PriorAuthorization278ResponseMessage { get; set; }
        /// <summary>
        /// The detailed prior authorization response message received from the trading partner.
        /// </summary>
        public string PriorAuthorizationDetails { get; set; }
        /// <summary>
        /// Previous Prior authorization review journal identifier.
        /// </summary>
        public int PreviousPriorAuthorizationJournalId { get; set; }
        /// <summary>
        /// Previous Prior authorization review number.
        /// </summary>
        public string PreviousPriorAuthorizationNumber { get; set; }
        /// <summary>
        /// Previous Prior authorization review admin ref number.
        /// </summary>
        public string PreviousPriorAuthorizationNumberAdminRefNumber { get; set; }
        /// <summary>
        /// Prior authorization review requested by user identifier.
        /// </summary>
        public int RequestedByUserId { get; set; }
        /// <summary>
        /// Prior authorization review requested by user display identifier.
        /// </summary>
        public string RequestedByUserDisplayId { get; set; }
        /// <summary>
        /// Prior authorization review notified user indicator.
        /// </summary>
        public bool Notified { get; set; }
    }
}
