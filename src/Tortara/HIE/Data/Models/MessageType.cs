using System.Collections.Generic;

namespace Tortara.HIE.Data.Models {
    // MessageTypes
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.29.0.0")]
    public class MessageType
    {
        public int MessageTypeId { get; set; } // MessageTypeId (Primary key)
        public string Description { get; set; } // Description (length: 255)
        public int FormatTypeId { get; set; } // FormatTypeId
        public string Version { get; set; } // Version (length: 5)

        // Reverse navigation

        public virtual System.Collections.Generic.ICollection<Application> Applications { get; set; } // Applications.FK_MessageTypes_Applications
        /// <summary>
        /// Child Messages where [Messages].[MessageTypeId] point to this entity (FK_Messages_MessageTypes)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<Message> Messages { get; set; } // Messages.FK_Messages_MessageTypes
        /// <summary>
        /// Child Subscriptions where [Subscriptions].[MessageTypeId] point to this entity (FK_Subscriptions_MessageTypes)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<Subscription> Subscriptions { get; set; } // Subscriptions.FK_Subscriptions_MessageTypes

        // Foreign keys

        /// <summary>
        /// Parent FormatTypes pointed by [MessageTypes].([FormatTypeId]) (FK_MessageTypes_FormatTypes)
        /// </summary>
        public virtual FormatType FormatType { get; set; } // FK_MessageTypes_FormatTypes

        public MessageType()
        {
            Messages = new System.Collections.Generic.List<Message>();
            Subscriptions = new System.Collections.Generic.List<Subscription>();
            Applications = new System.Collections.Generic.List<Application>();
        }
    }
}
