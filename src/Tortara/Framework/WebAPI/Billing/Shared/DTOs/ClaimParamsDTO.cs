/*
 * Request parameters for claim operations: claim ids, patient, payers, services, a date range,
 * user and workstation, receiver format, filter flags, the audit action and affected-claim count,
 * and the claim and service line ids to act on.
 */
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Billing.Shared.DTOs
{
    public class ClaimParamsDTO
    {
        public int ClaimNaturalId { get; set; }
        public int ClaimJournalId { get; set; }
        public int PatientId { get; set; }
        public string PatientDisplayId { get; set; }
        public int PayerId { get; set; }
        /// <summary>
        /// A single PayerId and a PayerIds list sit side by side, with no link between them in this
        /// class.
        /// </summary>
        public List<int> PayerIds { get; set; }
        public string BillableServiceIds { get; set; }
        public System.DateTime FromDate { get; set; }
        public System.DateTime ToDate { get; set; }
        public int UserId { get; set; }
        public string WorkstationId { get; set; }
        public int ReceiverFormatNaturalId { get; set; }
        public bool UnSubmittedOnly { get; set; }
        public bool OutStandingOnly { get; set; }
        public bool PatientFilterOnly { get; set; }
        public string Sender { get; set; }
        public int PayerCategoryId { get; set; }
        public int AuditActionId { get; set; }
        public int QtyOfClaimsAffected { get; set; }
        /// <summary>
        /// Claim and service line ids appear both as XML strings and, below, as lists. Nothing here
        /// keeps the two forms in step.
        /// </summary>
        public string XmlClaimNaturalIds { get; set; }
        public string XmlServiceLineNaturalIds { get; set; }
        public List<int> ClaimIds { get; set; }
        public List<int> ServiceLineNaturalIds { get; set; }
    }
}
