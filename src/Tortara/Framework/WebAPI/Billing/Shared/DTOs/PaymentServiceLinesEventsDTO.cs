/*
 * Pairs payment service lines with service line events, plus a flag saying whether row-by-row mode
 * was in use.
 */
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Billing.Shared.DTOs
{
    public class PaymentServiceLinesEventsDTO
    {
        public List<PaymentServiceLine> paymentServiceLines { get; set; }
        public List<ServiceLineEvent> serviceLineEvents { get; set; }
        public bool UsingRowByRow { get; set; }
    }
}
