namespace Tortara.HIE.Data.Models {
    // Hl7Message
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.29.0.0")]
    public class Hl7Message
    {
        public int MessageId { get; set; } // MessageId (Primary key)
        public int? ParentMessageId { get; set; } // ParentMessageId
        public bool? RequiresEnhancedMode { get; set; } // RequiresEnhancedMode
        public string AckType { get; set; } // AckType (length: 3)
        public bool? AcceptAckCreated { get; set; } // AcceptAckCreated
        public bool? ApplicationAckCreated { get; set; } // ApplicationAckCreated
        public string SendingApplication { get; set; } // SendingApplication (length: 30)
        public string ReceivingApplication { get; set; } // ReceivingApplication (length: 30)
        public string TriggerEvent { get; set; } // TriggerEvent (length: 50)
        public string ControlId { get; set; } // ControlId (length: 50)
        public string VersionId { get; set; } // VersionId (length: 15)
        public string AcceptAckType { get; set; } // AcceptAckType (length: 2)
        public string ApplicationAckType { get; set; } // ApplicationAckType (length: 2)

        // Reverse navigation

        /// <summary>
        /// Child Message where [Message].[MessageId] point to this entity (FK_Message_HL7Messages)
        /// </summary>
        public virtual Message Message { get; set; } // Messages.FK_Message_HL7Messages
    }
}
