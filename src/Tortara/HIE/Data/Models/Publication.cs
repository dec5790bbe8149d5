using System.Collections.Generic;

namespace Tortara.HIE.Data.Models {
    // Publications
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.29.0.0")]
    public class Publication
    {
        public int PublicationId { get; set; } // PublicationId (Primary key)
        public int SubscriptionId { get; set; } // SubscriptionId
        public int? ObjectId { get; set; } // ObjectId
        public byte Status { get; set; } // Status
        public System.DateTime CreatedOn { get; set; } // CreatedOn
        public System.DateTime? DeliveredOn { get; set; } // DeliveredOn
        public System.DateTime? CompletedOn { get; set; } // CompletedOn

        // Reverse navigation

        /// <summary>
        /// Child Messages where [Messages].[PublicationId] point to this entity (FK_Messages_Publications)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<Message> Messages { get; set; } // Messages.FK_Messages_Publications

        // Foreign keys

        /// <summary>
        /// Parent Subscriptions pointed by [Publications].([SubscriptionId]) (FK_Publications_Subscriptions)
        /// </summary>
        public virtual Subscription Subscription { get; set; } // FK_Publications_Subscriptions

        public Publication()
        {
            Status = 0;
            CreatedOn = System.DateTime.Now;
            Messages = new System.Collections.Generic.List<Message>();
        }
    }
}
