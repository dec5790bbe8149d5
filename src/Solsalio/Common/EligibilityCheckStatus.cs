namespace Solsalio.Common
{
    /// <summary>
    /// Statuses of an insurance eligibility check (billing_eligibility_check_statuses_t ids):
    /// 3, sent and waiting for its answer (the status BillingEligibility shows for "Sent").
    /// </summary>
    public enum EligibilityCheckStatus
    {
        Sent = 3
    }
}
