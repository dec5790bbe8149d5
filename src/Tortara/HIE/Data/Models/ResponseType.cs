using System.Collections.Generic;

namespace Tortara.HIE.Data.Models {
    // ResponseTypes
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.29.0.0")]
    public class ResponseType
    {
        public int ResponseTypeId { get; set; } // ResponseTypeId (Primary key)
        public string Description { get; set; } // Description (length: 15)
        public string SendingTypeName { get; set; } // SendingTypeName (length: 50)

        // Reverse navigation

        /// <summary>
        /// Child Applications where [Applications].[ResponseTypeId] point to this entity (FK_Applications_ResponseTypes)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<Application> Applications { get; set; } // Applications.FK_Applications_ResponseTypes
        /// <summary>
        /// Child ResponseSettings where [ResponseSettings].[ResponseTypeId] point to this entity (FK_ResponseSettings_ResponseTypes)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<ResponseSetting> ResponseSettings { get; set; } // ResponseSettings.FK_ResponseSettings_ResponseTypes

        public ResponseType()
        {
            Applications = new System.Collections.Generic.List<Application>();
            ResponseSettings = new System.Collections.Generic.List<ResponseSetting>();
        }
    }
}
