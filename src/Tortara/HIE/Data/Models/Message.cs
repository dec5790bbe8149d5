namespace Tortara.HIE.Data.Models {
    // Messages
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.29.0.0")]
    public class Message
    {
        public int MessageId { get; set; } // MessageId (Primary key)
        public int? FormatTypeId { get; set; } // FormatTypeId
        public int? ApplicationId { get; set; } // ApplicationId
        public int? MessageTypeId { get; set; } // MessageTypeId
        public string MessageBody { get; set; } // MessageBody
        public string Direction { get; set; } // Direction (length: 2)
        public System.DateTime QueuedOn { get; set; } // QueuedOn
        public System.DateTime? DequeuedOn { get; set; } // DequeuedOn
        public bool? IsValid { get; set; } // IsValid
        public System.DateTime? ValidatedOn { get; set; } // ValidatedOn
        public bool? IsProcessed { get; set; } // IsProcessed
        public System.DateTime? SentOn { get; set; } // SentOn
        public string ValidationError { get; set; } // ValidationError
        public int? PublicationId { get; set; } // PublicationId
        public int RetryCount { get; set; } // RetryCount
        public int? ObjectId { get; set; } // ObjectId
        public bool Inactive { get; set; } // Inactive

        // Reverse navigation

        /// <summary>
        /// Child EdiMessage where [EdiMessage].[MessageId] point to this entity (FK_Message_EdiMessages)
        /// </summary>
        public virtual EdiMessage EdiMessage { get; set; } // EdiMessages.FK_Message_EdiMessages
        /// <summary>
        /// Child Hl7Message where [Hl7Message].[MessageId] point to this entity (FK_Message_HL7Messages)
        /// </summary>
        public virtual Hl7Message Hl7Message { get; set; } // HL7Messages.FK_Message_HL7Messages

        // Foreign keys

        /// <summary>
        /// Parent Applications pointed by [Messages].([ApplicationId]) (FK_Messages_Applications)
        /// </summary>
        public virtual Application Application { get; set; } // FK_Messages_Applications
        /// <summary>
        /// Parent FormatTypes pointed by [Messages].([FormatTypeId]) (FK_Messages_FormatTypes)
        /// </summary>
        public virtual FormatType FormatType { get; set; } // FK_Messages_FormatTypes
        /// <summary>
        /// Parent MessageTypes pointed by [Messages].([MessageTypeId]) (FK_Messages_MessageTypes)
        /// </summary>
        public virtual MessageType MessageType { get; set; } // FK_Messages_MessageTypes
        /// <summary>
        /// Parent Publications pointed by [Messages].([PublicationId]) (FK_Messages_Publications)
        /// </summary>
        public virtual Publication Publication { get; set; } // FK_Messages_Publications

        public Message()
        {
            RetryCount = 0;
            Inactive = false;
        }
    }
}
