/*
 * Holds the BatchPayment entries applied to one payment row and totals them. Payments, Discounts
 * and Transfers each walk the list once, add up one amount and return 0.00 for an empty list. As a
 * BindingList it raises change events to bound controls when entries are added or removed.
 */
using System;
using System.ComponentModel;

namespace Tortara.Framework.WebAPI.Billing.Shared.BatchPayments
{
    public class BatchPaymentCollection : BindingList<BatchPayment>
    {
        #region Declarations

        String CLASS_NAME = "BatchPaymentCollection";

        #endregion
        #region Constructors

        public BatchPaymentCollection()
        {
        }

        #endregion
        #region Methods

        public Decimal Payments()
        {
            try
            {
                // Starting at .00M keeps a scale of at least two places: entries of 10.5 and 2 sum
                // to 12.50.
                Decimal p = .00M;

                foreach (BatchPayment ag in this)
                    p += ag.Payment;

                return p;
            }
            catch (Exception )
            {
                throw;
            }
        }
        public Decimal Discounts()
        {
            try
            {
                Decimal p = .00M;

                foreach (BatchPayment ag in this)
                    p += ag.Discount;

                return p;
            }
            catch (Exception )
            {
                throw;
            }
        }
        public Decimal Transfers()
        {
            try
            {
                Decimal p = .00M;

                foreach (BatchPayment ag in this)
                    p += ag.Transfer;

                return p;

            }
            catch (Exception )
            {
                throw;
            }
        }

        #endregion
    }
}
