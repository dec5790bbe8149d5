using System;

namespace Tortara.HIE.Data.Models
{
    /// <summary>
    /// The GetNextMessageReturnModel POCO
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.29.0.0")]
    public class GetNextMessageReturnModel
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
    }
}
