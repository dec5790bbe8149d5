/*
 * Bundles the data one batch payment operation passes along: the batch information, the payment
 * collection, the site, user and batch payment ids, and the EDIRematchClaimSLEventsParams rematch
 * parameters.
 */
using Tortara.Framework.WebAPI.Billing.Shared.BatchPayments;
using Tortara.Framework.WebAPI.EDI.Shared;

namespace Tortara.Framework.WebAPI.Billing.Shared.DTOs
{
    public class BatchPaymentsDTO
    {
        public EDIRematchClaimSLEventsParams RematchClaimSLEventParams { get; set; }
        public BatchPaymentInformation BatchInfo { get; set; }
        public int SiteId { get; set; }
        public int UserId { get; set; }
        public int BatchPaymentId { get; set; }
        public BatchPaymentCollection Payments { get; set; }
    }
}
