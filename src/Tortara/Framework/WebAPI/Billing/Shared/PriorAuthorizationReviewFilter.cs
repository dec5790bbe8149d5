using System;

namespace Tortara.Framework.WebAPI.Billing.Shared
{
    /// <summary>
    /// Represents a prior authorization review search criteria.
    /// </summary>
    public class PriorAuthorizationReviewFilter
    {
        /// <summary>
        /// Prior authorization application identifier.
        /// </summary>
        public int? Id { get; set; }
        /// <summary>
        /// Prior authorization request trace reference value.
        /// </summary>
        public string RequesterTraceReferenceId { get; set; }
        /// <summary>
        /// Prior authorization response trace reference value.
        /// </summary>
        public string ReceiverTraceReferenceId { get; set; }
        /// <summary>
        /// Prior authorization patient identifier.
        /// </summary>
        public string PatientDisplayId { get; set; }
        /// <summary>
        /// Prior authorization date range start date.
        /// </summary>
        public DateTime? SentFromDate { get; set; }
        /// <summary>
        /// Prior authorization date range to date.
        /// </summary>
        public DateTime? SentToDate { get; set; }
        /// <summary>
        /// Prior Authorization record identifier.
        /// </summary>
        public int? PriorAuthorizationRecordJournalId { get; set; }
        /// <summary>
        /// Prior Authorization primary payer identifier.
        /// </summary>
        public int? PrimaryPayerJournalId { get; set; }
        /// <summary>
        /// Prior Authorization type identifier.
        /// </summary>
        public int? BillableServiceJournalId { get; set; }
        /// <summary>
        /// Prior Authorization header type identifier.
        /// </summary>
        public int? BillableServiceHdrId { get; set; }
        /// <summary>
        /// Prior Authorization detail type identifier.
        /// </summary>
        public int? BillableServiceDtlId { get; set; }
        /// <summary>
        /// Prior Authorization response review identifier.
        /// </summary>
        public int? PriorAuthorizationReviewStatusId { get; set; }
        /// <summary>
        /// Prior Authorization requested by user identifier.
        /// </summary>
        public int? RequestedByUserId { get; set; }
        /// <summary>
        /// Prior Authorization requested by user notified indicator.
        /// </summary>
        public bool? Notified { get; set; }
    }
}
