/*
 * Holds a client group with its type ID; the mapping list and type link are marked JsonIgnore, so
 * Newtonsoft serialization emits only GroupID, Description and GroupTypeID.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Tortara.Framework.WebAPI.Shared.BroadcastMessage
{
    public class ClientGroup
    {

        public ClientGroup()
        {
            ClientGroupMappings = new List<ClientGroupMapping>();
        }


        public int GroupID { get; set; }
        public string Description { get; set; }
        public int GroupTypeID { get; set; }

        [JsonIgnore]
        public virtual ICollection<ClientGroupMapping> ClientGroupMappings { get; set; }
        [JsonIgnore]
        public virtual ClientGroupType ClientGroupType { get; set; }


    }
}
