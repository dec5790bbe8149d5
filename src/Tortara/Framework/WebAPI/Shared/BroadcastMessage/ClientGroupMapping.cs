/*
 * Links a client ID to a group ID; the ClientGroup link is JsonIgnore, so JSON carries only the
 * three integer IDs.
 */
using Newtonsoft.Json;

namespace Tortara.Framework.WebAPI.Shared.BroadcastMessage
{
    public class ClientGroupMapping
    {
        public int GroupID { get; set; }

        public int ClientID { get; set; }

        public int ID { get; set; }

        [JsonIgnore]
        public virtual ClientGroup ClientGroup { get; set; }


    }
}
