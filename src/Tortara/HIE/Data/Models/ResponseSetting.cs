namespace Tortara.HIE.Data.Models {
    // ResponseSettings
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.29.0.0")]
    public class ResponseSetting
    {
        public int ResponseSettingId { get; set; } // ResponseSettingId (Primary key)
        public int ApplicationId { get; set; } // ApplicationId
        public string Destination { get; set; } // Destination (length: 1000)
        public string Username { get; set; } // Username (length: 100)
        public string Password { get; set; } // Password (length: 100)
        public int ResponseTypeId { get; set; } // ResponseTypeId
        public int FormatTypeId { get; set; } // FormatTypeId
        public string Extension { get; set; } // Extension (length: 50)
        public string FileName { get; set; } // FileName (length: 100)
        public bool UseCrlfEndings { get; set; } // UseCrlfEndings
        public bool Active { get; set; } // Active

        // Foreign keys

        /// <summary>
        /// Parent Applications pointed by [ResponseSettings].([ApplicationId]) (FK_ResponseSettings_Applications)
        /// </summary>
        public virtual Application Application { get; set; } // FK_ResponseSettings_Applications
        /// <summary>
        /// Parent FormatTypes pointed by [ResponseSettings].([FormatTypeId]) (FK_ResponseSettings_FormatTypes)
        /// </summary>
        public virtual FormatType FormatType { get; set; } // FK_ResponseSettings_FormatTypes
        /// <summary>
        /// Parent ResponseTypes pointed by [ResponseSettings].([ResponseTypeId]) (FK_ResponseSettings_ResponseTypes)
        /// </summary>
        public virtual ResponseType ResponseType { get; set; } // FK_ResponseSettings_ResponseTypes

        public ResponseSetting()
        {
            ResponseTypeId = 1;
            FormatTypeId = 1;
            UseCrlfEndings = false;
            Active = true;
        }
    }
}
