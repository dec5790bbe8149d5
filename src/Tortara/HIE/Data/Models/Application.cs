using System.Collections.Generic;

namespace Tortara.HIE.Data.Models {
    // Applications
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.29.0.0")]
    public class Application
    {
        public int ApplicationId { get; set; } // ApplicationId (Primary key)
        public int PartnerId { get; set; } // PartnerId
        public int? ResponseTypeId { get; set; } // ResponseTypeId
        public string Description { get; set; } // Description (length: 50)
        public string Code { get; set; } // Code (length: 5)
        public string Username { get; set; } // Username (length: 50)
        public string Password { get; set; } // Password (length: 50)

        // Reverse navigation

        /// <summary>
        /// Child ApplicationsFormatTypes where [ApplicationsFormatTypes].[ApplicationId] point to this entity (FK_ApplicationsFormatTypes_Applications)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<ApplicationsFormatType> ApplicationsFormatTypes { get; set; } // ApplicationsFormatTypes.FK_ApplicationsFormatTypes_Applications
        /// <summary>
        /// Child Messages where [Messages].[ApplicationId] point to this entity (FK_Messages_Applications)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<Message> Messages { get; set; } // Messages.FK_Messages_Applications
        public virtual System.Collections.Generic.ICollection<MessageType> MessageTypes { get; set; } // MessageTypes.FK_MessageTypes_Applications
        /// <summary>
        /// Child RequestSettings where [RequestSettings].[ApplicationId] point to this entity (FK_RequestSettings_Applications)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<RequestSetting> RequestSettings { get; set; } // RequestSettings.FK_RequestSettings_Applications
        /// <summary>
        /// Child ResponseSettings where [ResponseSettings].[ApplicationId] point to this entity (FK_ResponseSettings_Applications)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<ResponseSetting> ResponseSettings { get; set; } // ResponseSettings.FK_ResponseSettings_Applications
        /// <summary>
        /// Child Subscriptions where [Subscriptions].[ApplicationId] point to this entity (FK_Subscriptions_Applications)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<Subscription> Subscriptions { get; set; } // Subscriptions.FK_Subscriptions_Applications

        // Foreign keys

        /// <summary>
        /// Parent Partners pointed by [Applications].([PartnerId]) (FK_Applications_Partners)
        /// </summary>
        public virtual Partner Partner { get; set; } // FK_Applications_Partners
        /// <summary>
        /// Parent ResponseType pointed by [Applications].([ResponseTypeId]) (FK_Applications_ResponseTypes)
        /// </summary>
        public virtual ResponseType ResponseType { get; set; } // FK_Applications_ResponseTypes

        public Application()
        {
            ApplicationsFormatTypes = new System.Collections.Generic.List<ApplicationsFormatType>();
            Messages = new System.Collections.Generic.List<Message>();
            RequestSettings = new System.Collections.Generic.List<RequestSetting>();
            ResponseSettings = new System.Collections.Generic.List<ResponseSetting>();
            Subscriptions = new System.Collections.Generic.List<Subscription>();
            MessageTypes = new System.Collections.Generic.List<MessageType>();
        }
    }
}
