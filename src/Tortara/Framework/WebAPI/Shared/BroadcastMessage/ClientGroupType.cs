/*
 * A lookup naming a kind of client group; the constructor starts ClientGroups as an empty list,
 * which JsonIgnore keeps out of JSON output.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Tortara.Framework.WebAPI.Shared.BroadcastMessage
{
    public class ClientGroupType
    {
        public ClientGroupType()
        {
            ClientGroups = new List<ClientGroup>();
        }
        public int GroupTypeID { get; set; }
        public string Description { get; set; }

        [JsonIgnore]
        public virtual ICollection<ClientGroup> ClientGroups { get; set; }

    }
}
