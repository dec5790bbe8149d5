namespace Tortara.HIE.Data.Models {
    // ActivityLog
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.29.0.0")]
    public class ActivityLog
    {
        public System.DateTime LoggedOn { get; set; } // LoggedOn
        public string Source { get; set; } // Source (length: 50)
        public string Category { get; set; } // Category (length: 30)
        public string Details { get; set; } // Details (length: 1000)

        public ActivityLog()
        {
            LoggedOn = System.DateTime.Now;
        }
    }
}
