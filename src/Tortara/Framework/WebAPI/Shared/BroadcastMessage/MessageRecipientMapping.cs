/*
 * Records one recipient of a message; ReceiptAcknowledged is nullable, so null stays distinct from
 * false, and the Message link is not serialized.
 */
using Newtonsoft.Json;

namespace Tortara.Framework.WebAPI.Shared.BroadcastMessage
{
    public class MessageRecipientMapping
    {
        public int ID { get; set; }
        public int MessageID { get; set; }
        public int RecipientID { get; set; }
        public bool? ReceiptAcknowledged { get; set; }

        [JsonIgnore]
        public virtual Message Message { get; set; }
    }
}
