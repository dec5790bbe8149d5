using System.Collections.Generic;

namespace Tortara.HIE.Data.Models {
    // Subscriptions
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.29.0.0")]
    public class Subscription
    {
        public int SubscriptionId { get; set; } // SubscriptionId (Primary key)
        public short? PublisherId { get; set; } // PublisherId
        public int ApplicationId { get; set; } // ApplicationId
        public int PartnerId { get; set; } // PartnerId
        public int MessageTypeId { get; set; } // MessageTypeId
        public string GeneratorTypeName { get; set; } // GeneratorTypeName (length: 50)

        // Reverse navigation

        /// <summary>
        /// Child Publications where [Publications].[SubscriptionId] point to this entity (FK_Publications_Subscriptions)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<Publication> Publications { get; set; } // Publications.FK_Publications_Subscriptions

        // Foreign keys

        /// <summary>
        /// Parent Applications pointed by [Subscriptions].([ApplicationId]) (FK_Subscriptions_Applications)
        /// </summary>
        public virtual Application Application { get; set; } // FK_Subscriptions_Applications
        /// <summary>
        /// Parent MessageTypes pointed by [Subscriptions].([MessageTypeId]) (FK_Subscriptions_MessageTypes)
        /// </summary>
        public virtual MessageType MessageType { get; set; } // FK_Subscriptions_MessageTypes
        /// <summary>
        /// Parent Partners pointed by [Subscriptions].([PartnerId]) (FK_Subscriptions_Partners)
        /// </summary>
        public virtual Partner Partner { get; set; } // FK_Subscriptions_Partners

        public Subscription()
        {
            Publications = new System.Collections.Generic.List<Publication>();
        }
    }
}
