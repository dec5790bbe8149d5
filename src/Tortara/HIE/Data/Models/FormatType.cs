using System.Collections.Generic;

namespace Tortara.HIE.Data.Models
{
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.29.0.0")]
    public class FormatType
    {
        public int FormatTypeId { get; set; } // FormatTypeId (Primary key)
        public string Description { get; set; } // Description (length: 50)
        public string ProcessingAssembly { get; set; } // ProcessingAssembly (length: 50)
        public string PreprocessorTypeName { get; set; } // PreprocessorTypeName (length: 50)

        public virtual System.Collections.Generic.ICollection<ApplicationsFormatType> ApplicationsFormatTypes { get; set; } // ApplicationsFormatTypes.FK_ApplicationsFormatTypes_FormatTypes
        public virtual System.Collections.Generic.ICollection<Message> Messages { get; set; } // Messages.FK_Messages_FormatTypes
        public virtual System.Collections.Generic.ICollection<MessageType> MessageTypes { get; set; } // MessageTypes.FK_MessageTypes_FormatTypes
        public virtual System.Collections.Generic.ICollection<RequestSetting> RequestSettings { get; set; } // RequestSettings.FK_RequestSettings_FormatTypes
        public virtual System.Collections.Generic.ICollection<ResponseSetting> ResponseSettings { get; set; } // ResponseSettings.FK_ResponseSettings_FormatTypes

        public FormatType()
        {
            ApplicationsFormatTypes = new System.Collections.Generic.List<ApplicationsFormatType>();
            Messages = new System.Collections.Generic.List<Message>();
            MessageTypes = new System.Collections.Generic.List<MessageType>();
            RequestSettings = new System.Collections.Generic.List<RequestSetting>();
            ResponseSettings = new System.Collections.Generic.List<ResponseSetting>();
        }
    }
}
