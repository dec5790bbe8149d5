namespace Tortara.Framework.WebAPI.Billing.Shared
{
    /// <summary>
    /// Service line event type ids (ServiceLineEvent.ServiceLineEventTypeId) of the money events:
    /// patient and insurance payments, adjustments and transfers. They form one unbroken range,
    /// PatientPayment to BillingCompanyTransfer; the insurance ones are the events batch payments
    /// post (ServiceLineEvent.ServiceLineEventType Payment 6, Discount 8, Transfer 10).
    /// </summary>
    public enum PaymentAdjusmentType
    {
        PatientPayment = 5,
        InsurancePayment = 6,
        PatientAdjustment = 7,
        InsuranceAdjustment = 8,
        PatientTransfer = 9,
        InsuranceTransfer = 10,
        BillingCompanyTransfer = 12
    }

    /// <summary>
    /// Service line event type ids of the events that move no money.
    /// </summary>
    public enum PaymentAdjusmentEventType
    {
        Comment = 1,
        StatusChange = 2,
        ErrorCorrection = 3
    }

    /// <summary>
    /// Names the service line activity and batch payment screens use for billing ids.
    /// </summary>
    public static class Enums
    {
        public enum ServiceLineEventType
        {
            Comment = PaymentAdjusmentEventType.Comment,
            StatusChange = PaymentAdjusmentEventType.StatusChange,
            ErrorCorrection = PaymentAdjusmentEventType.ErrorCorrection,
            PatientPayment = PaymentAdjusmentType.PatientPayment,
            InsurancePayment = PaymentAdjusmentType.InsurancePayment,
            PatientAdjustment = PaymentAdjusmentType.PatientAdjustment,
            InsuranceAdjustment = PaymentAdjusmentType.InsuranceAdjustment,
            PatientTransfer = PaymentAdjusmentType.PatientTransfer,
            InsuranceTransfer = PaymentAdjusmentType.InsuranceTransfer
        }

        /// <summary>
        /// Comment type a billing comment is filed under.
        /// </summary>
        public enum CommentType
        {
            Billable = 1,
            NonBillable = 2
        }

        /// <summary>
        /// Names of the batch payment screen's preferences.
        /// </summary>
        public static class Preference
        {
            public const string SHOW_CHARGES_IN_BATCH_PAYMENTS = "ShowChargesInBatchPayments";
            public const string ALLOW_OVERPAYMENTS = "AllowOverpayments";
            public const string SHOW_BATCH_REMAINING = "ShowBatchRemaining";
        }
    }
}
