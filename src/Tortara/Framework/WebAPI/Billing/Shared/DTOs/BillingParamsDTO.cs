/*
 * Request parameters for a billing run: the patient, one or more payers, the billable services, a
 * date range, user and workstation, receiver format, sender, and three flags ending in Only.
 */
using System;
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Billing.Shared.DTOs
{
    public class BillingParamsDTO
    {
        public int PatientId { get; set; }
        public string PatientDisplayId { get; set; }
        public int PayerId { get; set; }
        /// <summary>
        /// A single PayerId and a PayerIds list sit side by side, and nothing in this class keeps
        /// them consistent.
        /// </summary>
        public List<int> PayerIds { get; set; }
        /// <summary>
        /// The service ids arrive as one string, not as a list like PayerIds.
        /// </summary>
        public string BillableServiceIds { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public int UserId { get; set; }
        public int CboGroup { get; set; }
        public int CboReason { get; set; }
        public string WorkstationId { get; set; }
        public int ReceiverFormatNaturalId { get; set; }
        /// <summary>
        /// These flags are plain bools and are false unless set.
        /// </summary>
        public bool UnSubmittedOnly { get; set; }
        public bool OutStandingOnly { get; set; }
        public bool PatientFilterOnly { get; set; }
        public string Sender { get; set; }

        /// <summary>
        /// TrueBillingTools location for exports (for example, 837 files).
        /// </summary>
        public string BillingExportFileDirectoryLocation { get; set; }
    }
}
