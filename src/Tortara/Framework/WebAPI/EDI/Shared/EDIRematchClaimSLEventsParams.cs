/*
 * Bundles a transaction id, user id and claim and service line mappings for one rematch request.
 */
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.EDI.Shared
{
    public class EDIRematchClaimSLEventsParams
    {
        public int TransactionId { get; set; }
        public int UserId { get; set; }
        public List<EDIClaimServiceLineMapping> EDIClaimServiceLineMappings { get; set; }
    }
}
