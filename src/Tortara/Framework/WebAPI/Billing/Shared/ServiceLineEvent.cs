/*
 * A flat record for one event on a billing service line, plus two enums of event type ids. Its
 * properties are grouped into regions: claim and line ids, event header, batch and check, EDI
 * codes, 835 transaction details, line detail, payment, adjustment or transfer amounts, undo
 * history and line history. GridDesc and DetailsDesc hold display text. Many amounts and
 * quantities are strings rather than numbers, so they must be parsed before any arithmetic.
 */
using System;

namespace Tortara.Framework.WebAPI.Billing.Shared
{
    public class ServiceLineEvent
    {
        /// <summary>
        /// Type ids of the events a batch payment posts to a service line from an 835: the money
        /// events, the explanation shown to the patient, and the adjustment group, reason and
        /// remark codes.
        /// </summary>
        public enum ServiceLineEventType
        {
            /// <summary>
            /// These three ids are taken from PaymentAdjusmentType members and change if that enum
            /// does; the rest of this enum uses literals.
            /// </summary>
            Payment = PaymentAdjusmentType.InsurancePayment,
            Discount = PaymentAdjusmentType.InsuranceAdjustment,
            Transfer = PaymentAdjusmentType.InsuranceTransfer,
            /// <summary>
            /// The literals 27 to 30 must stay clear of the borrowed ids above. Two members with
            /// equal values name the same id, and converting that id to a string could show either
            /// name.
            /// </summary>
            VisibleToPatient = 27,
            AdjustmentGroupCode = 28,
            AdjustmentReasonCode = 29,
            RemarkCode = 30
        }

        /// <summary>
        /// Type ids of the amounts an 835 reports for a service line besides its payments.
        /// </summary>
        public enum PredefinedServiceLineEventType
        {
            /// <summary>
            /// Numbering continues from RemarkCode at 30, so the literal ids of the two enums run
            /// from 27 to 33 without overlap.
            /// </summary>
            PatientResponsibilityAmount = 31,
            Interest = 32,
            TotalCharges = 33
        }

        #region -- Properties --

        #region - Grid Specific -
        public Int32 ClaimNaturalId { get; set; }
        public Int32 ClaimJournalId { get; set; }
        public Int32 ServiceLineNaturalId { get; set; }
        public Int32 ServiceLineJournalId { get; set; }
        public DateTime EntryDate { get; set; }
        /// <summary>
        /// Nullable, unlike EntryDate, so an event may lack its own date.
        /// </summary>
        public DateTime? EventDate { get; set; }

        #endregion

        #region - BillingServiceLineEventHdr -
        public Int32 ServiceLineEventHdrId { get; set; }
        public Int32 ServiceLineEventDtlId { get; set; }
        /// <summary>
        /// Holds a raw int. To compare it with the enums above, cast them: for example,
        /// (int)ServiceLineEventType.RemarkCode gives 30.
        /// </summary>
        public Int32 ServiceLineEventTypeId { get; set; }
        public String ServiceLineEventTypeDescription { get; set; }
        public String TransactionClaimId { get; set; }
        public String TransactionServiceLineId { get; set; }
        #endregion

        #region - BillingBatch -
        public Int32 BatchId { get; set; }
        public String BatchNumber { get; set; }
        public String BatchCheckNumber { get; set; }
        /// <summary>
        /// The check amount is text, not decimal, so it must be parsed before it is compared or
        /// summed.
        /// </summary>
        public String BatchCheckAmount { get; set; }
        public Int32 BatchCommentId { get; set; }
        public String BatchCommentText { get; set; }
        #endregion

        #region - BillingClaimEDITransaction -
        public Int32 BillingClaimEDITransactionId { get; set; }
        public Int32 BillingServiceLineEDITransactionId { get; set; }
        public Int32 BillingEDICodeTypeId { get; set; }
        public String BillingEDICodeTypeDesc { get; set; }
        public Int32 BillingEDICodeId { get; set; }
        public String BillingEDICodeQualifier { get; set; }
        public String BillingEDICode { get; set; }
        public String BillingEDICodeDescription { get; set; }
        #endregion

        #region - BillingClaimEDITransactionTAN835 Details -
        /// <summary>
        /// This range is a single string, not a pair of dates.
        /// </summary>
        public String EDI835DoSFullDateRange { get; set; }
        public DateTime? EDI835CheckIssueOrPaymentEffectiveDate { get; set; }
        public String EDI835RAEoBPayerName { get; set; }
        public String EDI835TransactionRefControlNumber { get; set; }
        public String EDI835FunctionalGroupControlNumber { get; set; }
        public String EDI835InterchangeControlNumber { get; set; }
        #endregion

        #region - BillingServiceLineEDITransaction -
        /// <summary>
        /// The amount and unit quantity are strings, as are ClaimedAmount and ClaimedUnits below,
        /// whereas ServiceLine stores these as double and decimal.
        /// </summary>
        public String ServiceLineDtlAmount { get; set; }
        public String ServiceLineDtlUnitQuantity { get; set; }

        // Rendering Provider Link Details.
        public Int32 RenderingProvJournalId { get; set; }
        public String RenderingProvLastOrOrgName { get; set; }
        public String RenderingProvFirstName { get; set; }
        public String RenderingProvMiddleName { get; set; }
        public String RenderingProvSuffix { get; set; }

        public String RenderingProvFullDesc { get; set; }
        /// <summary>
        /// Four diagnosis slots, from primary to quaternary, each an id and description pair. The
        /// ids read 0 when unset.
        /// </summary>
        public Int32 PrimaryDiagCodeId { get; set; }
        public String PrimaryDiagCodeDesc { get; set; }
        public Int32 SecondaryDiagCodeId { get; set; }
        public String SecondaryDiagCodeDesc { get; set; }
        public Int32 TertiaryDiagCodeId { get; set; }
        public String TertiaryDiagCodeDesc { get; set; }
        public Int32 QuaternaryDiagCodeId { get; set; }
        public String QuaternaryDiagCodeDesc { get; set; }
        public String ClaimedAmount { get; set; }
        public String ClaimedUnits { get; set; }

        public String Modifier { get; set; }
        public String ProcedureCode { get; set; }
        #endregion

        #region - BillingServiceLinePaymentAdjustmentTransfer -
        /// <summary>
        /// The payment, adjustment or transfer amount and quantity are also strings.
        /// </summary>
        public String PaymentAdjustmentTransferAmount { get; set; }
        public String PaymentAdjustmentTransferUnitQuantity { get; set; }
        #endregion

        #region - BillingServiceLinePaymentTransferHistory  -
        /// <summary>
        /// Undo details: a reason code and its text, plus the entry and effective dates of the
        /// voided transaction, both of which are nullable.
        /// </summary>
        public Int32 UndoTransactionReasonCodeId { get; set; }
        public String UndoTransactionReasonCodeText { get; set; }
        public DateTime? OriginalVoidedTransactionEntryDate { get; set; }
        public DateTime? OriginalVoidedTransactionEffectiveDate { get; set; }
        #endregion

        #region - BillingServiceLineHistory -
        public Int32 CommentId { get; set; }
        public String CommentText { get; set; }
        public Int32 EnteredByUserId { get; set; }
        public String EnteredByUserDisplayId { get; set; }
        public Int32 BalanceJournalId { get; set; }
        public Int32 JournalTypeId { get; set; }
        public String JournalTypeDesc { get; set; }
        public DateTime? EffectiveDate { get; set; }
        /// <summary>
        /// A Boolean, so an event with no voided value reads false.
        /// </summary>
        public Boolean Voided { get; set; }

        public String GridDesc { get; set; }
        public String DetailsDesc { get; set; }

        /// <summary>
        /// A nullable int, so null stays distinct from 0.
        /// </summary>
        public Int32? ServiceLineEventApplied { get; set; }
        #endregion

        #endregion
    }
}
