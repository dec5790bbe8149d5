namespace Tortara.HIE.Data.Models {
    // RequestSettings
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.29.0.0")]
    public class RequestSetting
    {
        public int RequestSettingId { get; set; } // RequestSettingId (Primary key)
        public int ApplicationId { get; set; } // ApplicationId
        public string Source { get; set; } // Source (length: 1000)
        public string Username { get; set; } // Username (length: 100)
        public string Password { get; set; } // Password (length: 100)
        public int? Port { get; set; } // Port
        public string Protocol { get; set; } // Protocol (length: 4)
        public int RequestTypeId { get; set; } // RequestTypeId
        public int FormatTypeId { get; set; } // FormatTypeId
        public string Extension { get; set; } // Extension (length: 50)
        public string FileName { get; set; } // FileName (length: 100)
        public string RemoteFolder { get; set; } // RemoteFolder (length: 100)
        public bool Active { get; set; } // Active

        // Foreign keys

        /// <summary>
        /// Parent Applications pointed by [RequestSettings].([ApplicationId]) (FK_RequestSettings_Applications)
        /// </summary>
        public virtual Application Application { get; set; } // FK_RequestSettings_Applications
        /// <summary>
        /// Parent FormatTypes pointed by [RequestSettings].([FormatTypeId]) (FK_RequestSettings_FormatTypes)
        /// </summary>
        public virtual FormatType FormatType { get; set; } // FK_RequestSettings_FormatTypes
        /// <summary>
        /// Parent RequestTypes pointed by [RequestSettings].([RequestTypeId]) (FK_RequestSettings_RequestTypes)
        /// </summary>
        public virtual RequestType RequestType { get; set; } // FK_RequestSettings_RequestTypes

        public RequestSetting()
        {
            Active = true;
        }
    }
}
