using System.Collections.Generic;

namespace Tortara.HIE.Data.Models {
    // Partners
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.29.0.0")]
    public class Partner
    {
        public int PartnerId { get; set; } // PartnerId (Primary key)
        public string Description { get; set; } // Description (length: 50)
        public string Code { get; set; } // Code (length: 5)
        public string AssemblyName { get; set; } // AssemblyName (length: 50)

        // Reverse navigation

        /// <summary>
        /// Child Applications where [Applications].[PartnerId] point to this entity (FK_Applications_Partners)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<Application> Applications { get; set; } // Applications.FK_Applications_Partners
        /// <summary>
        /// Child Subscriptions where [Subscriptions].[PartnerId] point to this entity (FK_Subscriptions_Partners)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<Subscription> Subscriptions { get; set; } // Subscriptions.FK_Subscriptions_Partners

        public Partner()
        {
            Applications = new System.Collections.Generic.List<Application>();
            Subscriptions = new System.Collections.Generic.List<Subscription>();
        }
    }
}
