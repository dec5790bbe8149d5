using System.Collections.Generic;

namespace Tortara.HIE.Data.Models {
    // RequestTypes
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.29.0.0")]
    public class RequestType
    {
        public int RequestTypeId { get; set; } // RequestTypeId (Primary key)
        public string Description { get; set; } // Description (length: 15)
        public string ReceivingTypeName { get; set; } // ReceivingTypeName (length: 50)

        // Reverse navigation

        /// <summary>
        /// Child RequestSettings where [RequestSettings].[RequestTypeId] point to this entity (FK_RequestSettings_RequestTypes)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<RequestSetting> RequestSettings { get; set; } // RequestSettings.FK_RequestSettings_RequestTypes

        public RequestType()
        {
            RequestSettings = new System.Collections.Generic.List<RequestSetting>();
        }
    }
}
