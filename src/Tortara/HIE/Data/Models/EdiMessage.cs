namespace Tortara.HIE.Data.Models {
    // EdiMessage
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.29.0.0")]
    public class EdiMessage
    {
        public int MessageId { get; set; } // MessageId (Primary key)
        public int ParentMessageId { get; set; } // ParentMessageId
        public string TraceReferenceId { get; set; } // TraceReferenceId (length: 50)
        public int? ClientId { get; set; } // ClientId
        public string UniqueId { get; set; } // UniqueId (length: 255)

        // Reverse navigation

        /// <summary>
        /// Child Message where [Message].[MessageId] point to this entity (FK_Message_EdiMessages)
        /// </summary>
        public virtual Message Message { get; set; } // Messages.FK_Message_EdiMessages
    }
}
