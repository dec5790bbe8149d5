/*
 * Links a transaction's claim and service line, each given by journal and natural ids, to
 * transaction id strings and an event type id.
 */
using System.Xml.Serialization;

namespace Tortara.Framework.WebAPI.EDI.Shared
{
    public class EDIClaimServiceLineMapping
    {
        public int TransactionId { get; set; }
        public int ClaimJournalId { get; set; }
        public int ClaimNaturalId { get; set; }
        public int ServiceLineJournalId { get; set; }
        public int ServiceLineNaturalId { get; set; }
        public string TransClaimId { get; set; }
        public string TransServiceLineId { get; set; }
        public int ClaimServiceLineEventTypeId { get; set; }
    }
}
