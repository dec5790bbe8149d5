/*
 * Holds one amount entry to be applied to a patient's balance from a payment batch. The entry has
 * a payment, discount and transfer amount, each with its own journal type id, plus optional claim,
 * service line, service line journal and charge ids, batch and check details, an EDI 835
 * transaction id and adjustment codes. The class has no logic: the constructor only gives every
 * field a known starting state, and the nested enums give the integer values some of the id fields
 * are compared against. Entries are gathered in a BatchPaymentCollection, which totals their three
 * amounts.
 */
using System;

namespace Tortara.Framework.WebAPI.Billing.Shared.BatchPayments
{
    public class BatchPayment
    {
        /// <summary>
        /// Which amount of a payment an 835 detail entry carries.
        /// </summary>
        public enum BatchPaymentType
        {
            /// <summary>
            /// The values start at 1, so an int that was never set, which is 0, matches none of
            /// these members.
            /// </summary>
            Payment = 1,
            Discount = 2,
            Transfer = 3
        }

        /// <summary>
        /// Balance a payment is applied against (BalanceTypeId): the current balance.
        /// </summary>
        public enum BalanceType
        {
            /// <summary>
            /// The constructor leaves balanceTypeId at 0, not CurrentBal, so the value has to be
            /// assigned as (Int32)BalanceType.CurrentBal wherever it is needed.
            /// </summary>
            CurrentBal = 1
        }

        /// <summary>
        /// Journal type ids of the amounts (PaymentJournalTypeId and the others): NoPayment marks
        /// an entry whose payment amount is 0.
        /// </summary>
        public enum JournalType
        {
            /// <summary>
            /// NoPayment is 0, the same value the constructor gives all three journal type ids, so
            /// an entry whose ids are never assigned reads as NoPayment in each of them.
            /// </summary>
            NoPayment = 0
        }

        /// <summary>
        /// Set on an adjustment an 835 makes at claim level rather than on one service line.
        /// </summary>
        public Boolean IsClaimLevelAdjustment { get; set; }

        #region Declarations

        /// <summary>
        /// Not nullable: a fresh entry has patient id 0 rather than null.
        /// </summary>
        private Int32 patientId;

        /// <summary>
        /// Null means the entry carries no id of that kind, and all four start null. Test HasValue
        /// before reading .Value, which throws InvalidOperationException on null.
        /// </summary>
        private Nullable<Int32> claimId;
        private Nullable<Int32> serviceLineId;
        private Nullable<Int32> serviceLineJournalId;
        private Nullable<Int32> chargeHdrId;

        /// <summary>
        /// Plain ints that start at 0; BalanceTypeId is read against the BalanceType enum.
        /// </summary>
        private Int32 balanceTypeId;
        private Int32 paymentMethodId;
        private String paymentMethodInfo;

        private String comment;
        /// <summary>
        /// Typed as Object and starting null, so any boxed value can be stored here and readers
        /// have to check for null and cast.
        /// </summary>
        private Object commentId;

        private String reason;
        private String additionalInfo;

        /// <summary>
        /// The three amounts start at 0.0M; BatchPaymentCollection sums each of them across its
        /// entries.
        /// </summary>
        private Decimal payment;
        private Decimal discount;
        private Decimal transfer;

        /// <summary>
        /// Each journal type id goes with the amount of the same name. All three start at 0, which
        /// equals JournalType.NoPayment.
        /// </summary>
        private Int32 paymentJournalTypeId;
        private Int32 discountJournalTypeId;
        private Int32 transferJournalTypeId;

        private String batchNumber;
        /// <summary>
        /// These are Object-typed and null until set, unlike the String and Decimal check fields of
        /// BatchPaymentInformation. A missing check is therefore null rather than an empty string
        /// or 0.
        /// </summary>
        private Object checkNumber;
        private Object checkAmount;
        private Int32 paymentSource;

        /// <summary>
        /// Starts at 0; being a plain Int32 it cannot be null.
        /// </summary>
        private Int32 edi835TransactionId;

        /// <summary>
        /// Null until set, so no date is assumed for a new entry.
        /// </summary>
        private Nullable<DateTime> effectiveDate;

        /// <summary>
        /// Group and reason code ids are nullable and start null, while RemarksCode is text that
        /// starts as "".
        /// </summary>
        private Nullable<Int32> groupCodeId;
        private Nullable<Int32> reasonCodeId;
        private String remarksCode;

        #endregion
        #region Properties

        public Int32 PatientId
        {
            get { return patientId; }
            set { patientId = value; }
        }
        public Nullable<Int32> ClaimId
        {
            get { return claimId; }
            set { claimId = value; }
        }
        public Nullable<Int32> ServiceLineId
        {
            get { return serviceLineId; }
            set { serviceLineId = value; }
        }
        public Nullable<Int32> ServiceLineJournalId
        {
            get { return serviceLineJournalId; }
            set { serviceLineJournalId = value; }
        }
        public Nullable<Int32> ChargeHdrId
        {
            get { return chargeHdrId; }
            set { chargeHdrId = value; }
        }
        public Int32 BalanceTypeId
        {
            get { return balanceTypeId; }
            set { balanceTypeId = value; }
        }
        public Int32 PaymentMethodId
        {
            get { return paymentMethodId; }
            set { paymentMethodId = value; }
        }
        public String PaymentMethodInfo
        {
            get { return paymentMethodInfo; }
            set { paymentMethodInfo = value; }
        }
        public String Comment
        {
            get { return comment; }
            set { comment = value; }
        }
        public Object CommentId
        {
            get { return commentId; }
            set { commentId = value; }
        }
        public String Reason
        {
            get { return reason; }
            set { reason = value; }
        }
        public String AdditionalInfo
        {
            get { return additionalInfo; }
            set { additionalInfo = value; }
        }
        public Decimal Payment
        {
            get { return payment; }
            set { payment = value; }
        }
        public Decimal Discount
        {
            get { return discount; }
            set { discount = value; }
        }
        public Decimal Transfer
        {
            get { return transfer; }
            set { transfer = value; }
        }
        public Int32 PaymentJournalTypeId
        {
            get { return paymentJournalTypeId; }
            set { paymentJournalTypeId = value; }
        }
        public Int32 DiscountJournalTypeId
        {
            get { return discountJournalTypeId; }
            set { discountJournalTypeId = value; }
        }
        public Int32 TransferJournalTypeId
        {
            get { return transferJournalTypeId; }
            set { transferJournalTypeId = value; }
        }
        public String BatchNumber
        {
            get { return batchNumber; }
            set { batchNumber = value; }
        }
        public Object CheckNumber
        {
            get { return checkNumber; }
            set { checkNumber = value; }
        }
        public Object CheckAmount
        {
            get { return checkAmount; }
            set { checkAmount = value; }
        }
        public Int32 PaymentSource
        {
            get { return paymentSource; }
            set { paymentSource = value; }
        }
        public Int32 EDI835TransactionId
        {
            get { return edi835TransactionId; }
            set { edi835TransactionId = value; }
        }
        public Nullable<DateTime> EffectiveDate
        {
            get { return effectiveDate; }
            set { effectiveDate = value; }
        }
        public Nullable<Int32> GroupCodeId
        {
           get { return groupCodeId; }
           set { groupCodeId = value; }
        }
        public Nullable<Int32> ReasonCodeId
          {
           get { return reasonCodeId; }
           set { reasonCodeId = value; }
        }

        public String RemarksCode
        {
           get { return remarksCode; }
          set { remarksCode = value; }
        }
        
        #endregion
        #region Constructors

        /// <summary>
        /// Every String field starts as "", every Nullable and Object field as null, and every
        /// number as 0. Text fields can then be read without null checks, while ids and check
        /// details still show whether they were set. IsClaimLevelAdjustment is not touched here and
        /// stays false.
        /// </summary>
        public BatchPayment()
        {
            patientId = 0;

            claimId = null;
            serviceLineId = null;
            serviceLineJournalId = null;
            chargeHdrId = null;

            balanceTypeId = 0;
            paymentMethodId = 0;
            paymentMethodInfo = "";

            comment = "";
            commentId = null;

            reason = "";
            additionalInfo = "";

            payment = .0M;
            discount = .0M;
            transfer = .0M;

            paymentJournalTypeId = 0;
            discountJournalTypeId = 0;
            transferJournalTypeId = 0;

            batchNumber = "";
            checkNumber = null;
            checkAmount = null;
            paymentSource = 0;

            edi835TransactionId = 0;

            effectiveDate = null;

            groupCodeId = null;
            reasonCodeId = null;
            remarksCode = "";
        }

        #endregion

        #region Declarations

        private String CLASS_NAME = "BatchPayment";

        #endregion
    }
}
