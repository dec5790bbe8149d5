/*
 * Describes one billing charge touched by a change: several source record ids, the charge id, its
 * date and units, and the IsDelete and WarnOnly flags. None of the properties is nullable, so an
 * unset id reads 0.
 */
using System;

namespace Tortara.Framework.WebAPI.Billing.Shared.DTOs
{
    public class BillingClaimAffectedDTO
    {
        public int CaseNoteId { get; set; }
        public int SchedEventId { get; set; }
        public int DrugScreenId { get; set; }
        public int InvTransDoseDtlId { get; set; }
        public int ChargeNaturalId { get; set; }
        public int DocumentId { get; set; }
        public DateTime ChargeDate { get; set; }
        public decimal Units { get; set; }
        public bool IsDelete { get; set; }
        public bool WarnOnly { get; set; }
    }
}
