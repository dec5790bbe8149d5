/*
 * Carries the values an undo of a payment needs: patient, amount, balance journal, site,
 * adjustment reason, comment and its type, acting user and validation. All properties start at
 * their defaults.
 */
using System;

namespace Tortara.Framework.WebAPI.Billing.Shared.DTOs
{
    public class UndoPaymentParamsDTO
    {
        public Int32 CommentType { get; set; }
        public Int32 PatientId { get; set; }
        public String CommentText { get; set; }
        public Decimal Amount { get; set; }
        public Int32 UserId { get; set; }
        public Int32 BalanceJournalId { get; set; }
        public Int32 SiteId { get; set; }
        public Int32 AdjustmentReasonId { get; set; }
        public Boolean Validated { get; set; }
        public Int32 ValidatedBy { get; set; }
    }
}
