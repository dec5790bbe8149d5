/*
 * Contract for payment service lines, read by optional filters or by an 835 transaction id; both
 * reads take a flag for including paid lines.
 */
using System;
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Billing.Shared
{
    public interface IBillingPayments
    {
        /// <summary>
        /// Every filter except IncludePaid is nullable.
        /// </summary>
        List<PaymentServiceLine> GetPaymentServiceLines(bool IncludePaid, int? PatientId, int? RenderingProviderId, int? PayerId, int? BillableServiceId,
                                                        DateTime? ServiceFrom, DateTime? ServiceTo, int? ClaimId);

        Payment835ServiceLinesInfo Get835PaymentsUsingTransactionId(int transactionId, bool includePaid);
    }
}
