/*
 * Describes one broadcast message: its text, date, icon and short description, the IDs of its
 * type, priority, status and display level, and its recipient mappings, which the constructor
 * starts as an empty list.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Tortara.Framework.WebAPI.Shared.BroadcastMessage
{
    public class Message
    {
        public Message()
        {
            MessageRecipientMappings = new List<MessageRecipientMapping>();
        }
        public int ID { get; set; }
        public int MessageTypeID { get; set; }
        public string MessageText { get; set; }
        public int MessagePriorityID { get; set; }
        public int MessageStatusID { get; set; }
        public DateTime MessageDate { get; set; }
        public string MessageIconName { get; set; }
        public int MessageUserDisplayLevelID { get; set; }
        public string ShortDesc { get; set; }

        /// <summary>
        /// These links have no JsonIgnore, so serializing a Message includes them; their own
        /// Messages lists and each mapping's Message link are ignored, which keeps the output from
        /// cycling back to the message.
        /// </summary>
        public virtual MessagePriority MessagePriority { get; set; }
        public virtual ICollection<MessageRecipientMapping> MessageRecipientMappings { get; set; }
        public virtual MessageType MessageType { get; set; }
        public virtual MessageStatusType MessageStatusType { get; set; }
        public virtual MessageUserDisplayLevel MessageUserDisplayLevel { get; set; }
        public bool IsNotified { get; set; }
    }
}
