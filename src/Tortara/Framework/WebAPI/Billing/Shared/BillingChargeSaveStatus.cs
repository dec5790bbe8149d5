/*
 * Reports the result of saving one BillingCharge, keyed by a Guid, with a success flag and an
 * optional exception. A set Error makes Successful read false.
 */
using System;

namespace Tortara.Framework.WebAPI.Billing.Shared
{
    public struct BillingChargeSaveStatus
    {

        public Guid ID { get; private set; }

        public BillingCharge Charge { get; private set; }

        private Boolean _successful;

        public Boolean Successful
        {
            get
            {
                // Checked first, so any status holding an exception reports failure whatever flag
                // was stored.
                if (Error != null)
                    return false;

                return _successful;
            }
            private set { _successful = value; }
        }

        public Exception Error { get; private set; }

        public BillingChargeSaveStatus(Guid id, BillingCharge charge, bool success)
            : this()
        {

            // Rejects a null charge. A default struct made without a constructor still has a null
            // Charge, which ToString handles.
            if (charge == null)
                throw new ArgumentNullException("charge");

            Charge = charge;

            ID = id;
            Successful = success;
        }

        /// <summary>
        /// Chains to the first constructor with success set to exception == null, so a null
        /// exception gives a successful status.
        /// </summary>
        public BillingChargeSaveStatus(Guid id, BillingCharge charge, Exception exception)
            : this(id, charge, exception == null)
        {
            Error = exception;
        }

        public override string ToString()
        {
            if (Charge == null)
                return "No Charge Specified";

            return String.Format("{0} ({1}) - Amount: {2:C}", Charge.ServiceName, Charge.ServiceDate.ToShortDateString(), Charge.Total);
        }
    }
}
