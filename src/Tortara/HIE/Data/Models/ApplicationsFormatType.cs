namespace Tortara.HIE.Data.Models {
    // ApplicationsFormatTypes
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.29.0.0")]
    public class ApplicationsFormatType
    {
        public int ApplicationId { get; set; } // ApplicationId (Primary key)
        public int FormatTypeId { get; set; } // FormatTypeId (Primary key)
        public string ServiceUrl { get; set; } // ServiceUrl (length: 1000)
        public string AuthenticationUrl { get; set; } // AuthenticationUrl (length: 1000)
        public string AuthUserName { get; set; } // AuthUserName (length: 1000)
        public string AuthPassword { get; set; } // AuthPassword (length: 1000)


        // Foreign keys

        /// <summary>
        /// Parent Applications pointed by [ApplicationsFormatTypes].([ApplicationId]) (FK_ApplicationsFormatTypes_Applications)
        /// </summary>
        public virtual Application Application { get; set; } // FK_ApplicationsFormatTypes_Applications
        /// <summary>
        /// Parent FormatTypes pointed by [ApplicationsFormatTypes].([FormatTypeId]) (FK_ApplicationsFormatTypes_FormatTypes)
        /// </summary>
        public virtual FormatType FormatType { get; set; } // FK_ApplicationsFormatTypes_FormatTypes
    }
}
