/*
 * Narrows a billing query by date range, payer category, payer, billable service and receiver
 * format. Names and abbreviations travel with the ids for display.
 */
using System;

namespace Tortara.Framework.WebAPI.Billing.Shared
{
    public class BillingFilter
    {

        public BillingFilter()
        {

        }

        /// <summary>
        /// Required, while ToDate, PayerCatId and ReceiverFormatId are nullable, so only those can
        /// be left out.
        /// </summary>
        public DateTime FromDate { get; set; }

        public DateTime? ToDate { get; set; }

        public Int32? PayerCatId { get; set; }

        public String PayerCatDescription { get; set; }

        public String PayerCatAbbrev { get; set; }

        public Int32 PayerId { get; set; }

        public String PayerName { get; set; }

        public String PayerAbbrev { get; set; }

        public Int32 BillableServiceId { get; set; }

        public String BillableServiceName { get; set; }

        public Int32? ReceiverFormatId { get; set; }
    }
}
