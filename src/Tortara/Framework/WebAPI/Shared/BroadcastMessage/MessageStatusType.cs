/*
 * A status lookup row for messages; the constructor gives Messages an empty list, and JsonIgnore
 * keeps that list out of serialized output.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Tortara.Framework.WebAPI.Shared.BroadcastMessage
{
    public class MessageStatusType
    {
        public MessageStatusType()
        {
            Messages = new List<Message>();
        }
        public int ID { get; set; }
        public string Description { get; set; }
        [JsonIgnore]
        public virtual ICollection<Message> Messages { get; set; }
    }
}
