/*
 * Holds the header data of one payment batch: its id, batch and check number, check amount, and
 * when and by which user id it was created.
 */
using System;

namespace Tortara.Framework.WebAPI.Billing.Shared.BatchPayments
{
    public class BatchPaymentInformation
    {
        #region Declarations

        private Int32 batchId;

        private String batchNumber;
        /// <summary>
        /// Typed here as String and Decimal, whereas BatchPayment keeps check number and amount as
        /// Object.
        /// </summary>
        private String checkNumber;
        private Decimal checkAmount;

        private DateTime createDate;
        private Int32 createUser;

        #endregion
        #region Properties

        public Int32 BatchId
        {
            get { return batchId; }
            set { batchId = value; }
        }
        public String BatchNumber
        {
            get { return batchNumber; }
            set { batchNumber = value; }
        }

        public String CheckNumber
        {
            get { return checkNumber; }
            set { checkNumber = value; }
        }
        public Decimal CheckAmount
        {
            get { return checkAmount; }
            set { checkAmount = value; }
        }
        public DateTime CreateDate
        {
            get { return createDate; }
            set { createDate = value; }
        }
        public Int32 CreateUser
        {
            get { return createUser; }
            set { createUser = value; }
        }

        #endregion
        #region Constructor

        /// <summary>
        /// Sets nothing, so the strings start null, the numbers at 0 and CreateDate at
        /// DateTime.MinValue.
        /// </summary>
        public BatchPaymentInformation()
        {
        }
        #endregion

        #region Declarations

        private String CLASS_NAME = "BatchPaymentInformation";

        #endregion
    }
}
