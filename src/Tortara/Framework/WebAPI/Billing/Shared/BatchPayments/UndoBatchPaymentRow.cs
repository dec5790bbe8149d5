/*
 * Describes one payment batch for the undo list. It records the batch id and number, check number
 * and amount, entry date and service range, payment source id and description, comment, reason
 * code id, validation state and who entered it. There is no logic; the constructor gives every
 * field a starting value.
 */
using System;

namespace Tortara.Framework.WebAPI.Billing.Shared.BatchPayments
{
    public class UndoBatchPaymentRow
    {
        #region Properties

        private Int32 batchId;

        /// <summary>
        /// The three dates start at DateTime.Today, the local date at midnight, not at
        /// DateTime.MinValue as in BatchPaymentRow. A fresh row therefore shows today as its entry
        /// date and a one-day service range.
        /// </summary>
        private DateTime entryDate;

        private DateTime serviceFrom;

        private DateTime serviceTo;

        private String batchNumber;

        private String checkNumber;

        private Decimal checkAmount;

        private Int32 billingPaymentSourceTypeId;

        private String billingPaymentSourceTypeDescription;

        private Int32 reasonCode;

        private String commentText;

        private Int32 reasonCodeId;

        /// <summary>
        /// Validated and ValidatedByUserId start as false and 0.
        /// </summary>
        private Boolean validated;

        private Int32 validatedByUserId;

        /// <summary>
        /// Kept as text, unlike ValidatedByUserId, which is an Int32.
        /// </summary>
        private String enteredBy;

        public  String EnteredBy
             { get { return enteredBy; } set { enteredBy = value; } }

        public Int32 BatchId
        { get { return batchId; } set { batchId = value; } }

        public DateTime EntryDate
        { get { return entryDate; } set { entryDate = value; } }

        public DateTime ServiceFrom
        { get { return serviceFrom; } set { serviceFrom = value; } }

        public DateTime ServiceTo
        { get { return serviceTo; } set { serviceTo = value; } }

        public String BatchNumber
        { get { return batchNumber; } set { batchNumber = value; } }

        public String CheckNumber
        { get { return checkNumber; } set { checkNumber = value; } }

        public Decimal CheckAmount
        { get { return checkAmount; } set { checkAmount = value; } }

        public Int32 BillingPaymentSourceTypeId
        { get { return billingPaymentSourceTypeId; } set { billingPaymentSourceTypeId = value; } }

        public String BillingPaymentSourceTypeDescription
        { get { return billingPaymentSourceTypeDescription; } set { billingPaymentSourceTypeDescription = value; } }

      
        public String CommentText
        { get { return commentText; } set { commentText = value; } }

        public Int32 ReasonCodeId
        { get { return reasonCodeId; } set { reasonCodeId = value; } }

        public Boolean Validated
        {  get { return validated; }  set { validated = value; } }

        public Int32 ValidatedByUserId
        {  get { return validatedByUserId; } set { validatedByUserId = value; } }

        #endregion
        #region Constructor

        /// <summary>
        /// Strings start as "" and numbers at 0, so no property of a fresh row returns null.
        /// </summary>
        public UndoBatchPaymentRow() 
            {
                batchId = 0;

                entryDate = DateTime.Today;

                serviceFrom = DateTime.Today;

                serviceTo = DateTime.Today;

                batchNumber = "";

                checkNumber = "";

                checkAmount = .00M;

                billingPaymentSourceTypeId = 0;

                billingPaymentSourceTypeDescription = "";

                reasonCode = 0;

                commentText = "";

                reasonCodeId = 0;

                validated = false;

                validatedByUserId = 0;

                enteredBy = "";
            }

        #endregion
         #region Declarations

        private String CLASS_NAME = "UndoBatchPaymentRow";

        #endregion
    }



}
