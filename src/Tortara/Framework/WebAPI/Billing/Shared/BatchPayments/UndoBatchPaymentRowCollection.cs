/*
 * Bindable list of UndoBatchPaymentRow entries that also carries a user id; it adds no other
 * behaviour to BindingList.
 */
using System;

namespace Tortara.Framework.WebAPI.Billing.Shared.BatchPayments
{
    using System.ComponentModel;

    public class UndoBatchPaymentRowCollection : BindingList<UndoBatchPaymentRow>
    {
        #region Constructors

        public UndoBatchPaymentRowCollection() { }
        #endregion

        #region Properties

        /// <summary>
        /// Auto-property that is 0 until a caller sets it.
        /// </summary>
        public Int32 UserID
        {
            get;
            set;
        }

     #endregion

        #region Declarations

        private String CLASS_NAME = "UndoBatchPaymentRowCollection";

        #endregion
    }
}
