/*
 * A display level lookup for messages, serialized as ID and description only; the Messages list is
 * created empty and marked JsonIgnore.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Tortara.Framework.WebAPI.Shared.BroadcastMessage
{
    public class MessageUserDisplayLevel
    {

        public MessageUserDisplayLevel()
        {
            Messages = new List<Message>();
        }

        public int ID { get; set; }
        public string Description { get; set; }

        [JsonIgnore]
        public virtual ICollection<Message> Messages { get; set; }
    }
}
