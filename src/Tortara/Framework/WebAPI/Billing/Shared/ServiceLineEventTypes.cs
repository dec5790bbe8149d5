namespace Tortara.Framework.WebAPI.Billing.Shared
{
    /// <summary>
    /// Service line event type ids (ServiceLineEvent.ServiceLineEventTypeId) of the money events:
    /// patient and insurance payments, adjustments and transfers. They form one unbroken range,
    /// PatientPayment to BillingCompanyTransfer, below the code events a batch payment posts (8,
    /// 10 and 11 for a payment's group, reason and remark codes; 28 to 30 for an 835's); the
    /// insurance payment is the payment event a batch payment posts (6).
    /// </summary>
    public enum PaymentAdjusmentType
    {
        PatientPayment = 1,
        PatientAdjustment = 2,
        PatientTransfer = 3,
        InsuranceAdjustment = 4,
        InsuranceTransfer = 5,
        InsurancePayment = 6,
        BillingCompanyTransfer = 7
    }

    /// <summary>
    /// Service line event type ids of the events that move no money.
    /// </summary>
    public enum PaymentAdjusmentEventType
    {
        Comment = 12,
        StatusChange = 13,
        ErrorCorrection = 14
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
