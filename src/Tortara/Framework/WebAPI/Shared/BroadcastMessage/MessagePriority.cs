/*
 * A priority lookup row of ID and description; its Messages list starts empty and is left out of
 * JSON.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Tortara.Framework.WebAPI.Shared.BroadcastMessage
{
    public class MessagePriority
    {
        public MessagePriority()
        {
            Messages = new List<Message>();
        }
        public int ID { get; set; }
        public string Description { get; set; }
        [JsonIgnore]
        public virtual ICollection<Message> Messages { get; set; }

    }
}
