using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Billing.Shared
{
    /// <summary>
    /// Represents a Referring provider / entity in the system.
    /// </summary>
    public class ReferringProvider
    {
        /// <summary>
        /// Gets or sets the record Journal Id.
        /// </summary>
        public int JournalId { get; set; }

        /// <summary>
        /// Gets or sets the natural Id of the Provider.
        /// </summary>
        public int NaturalId { get; set; }

        /// <summary>
        /// Gets or sets the entity type journal identifier for the entity.
        /// </summary>
        public int EntityTypeId { get; set; }

        /// <summary>
        /// Gets or sets the entity type for the referring provider.
        /// </summary>
        public string EntityType { get; set; } // CodeEntityType: Person / Organization

        /// <summary>
        /// Gets or sets the entity type description.
        /// </summary>
        public string EntityTypeDesc { get; set; }

        /// <summary>
        /// Gets or sets the name of the provider.  In the case of a Non-Person entity, the last or org name is the only
        /// populated field.
        /// </summary>
        public string LastOrOrgName { get; set; }

        /// <summary>
        /// Gets or sets the first name of the provider.  This should only be populated in case of a Person entity type.
        /// </summary>
        public string FirstName { get; set; }

        /// <summary>
        /// Gets or sets the middle name of the provider.  This should only be populated in case of a Person entity type.
        /// </summary>
        public string MiddleName { get; set; }

        /// <summary>
        /// Gets or sets the suffix of the provider.  This should only be populated in case of a Person entity type.
        /// </summary>
        public string Suffix { get; set; }

        /// <summary>
        /// Gets or sets the primary Id code type journal identifier for the entity.
        /// </summary>
        public int PrimaryIdCodeTypeId { get; set; }

        /// <summary>
        /// Gets or sets the primary Id code type.
        /// </summary>
        public string PrimaryIdCodeType { get; set; }

        /// <summary>
        /// Gets or sets the primary Id code type description.
        /// </summary>
        public string PrimaryIdCodeTypeDesc { get; set; }

        /// <summary>
        /// Gets or sets the primary identifier value, such as a NPI number.
        /// </summary>
        public string PrimaryIdCode { get; set; }

        /// <summary>
        /// Gets or sets the secondary Id code type journal identifier for the entity.
        /// </summary>
        public int SecondaryIdCodeTypeId { get; set; }

        /// <summary>
        /// Gets or sets the secondary Id code type.
        /// </summary>
        public string SecondaryIdCodeType { get; set; }

        /// <summary>
        /// Gets or sets the secondary Id code type description.
        /// </summary>
        public string SecondaryIdCodeTypeDesc { get; set; }

        /// <summary>
        /// Gets or sets the secondary identifier value, such as a UPIN number.
        /// </summary>
        public string SecondaryIdCode { get; set; }
        
        /// <summary>
        /// Gets or sets the taxonomy code for the entity.
        /// </summary>
        public string TaxonomyCode { get; set; }

        /// <summary>
        /// Gets or sets the address1 of the provider.
        /// </summary>
        public string Address1 { get; set; }

        /// <summary>
        /// Gets or sets the address2 of the provider.
        /// </summary>
        public string Address2 { get; set; }

        /// <summary>
        /// Gets or sets the city of the provider.
        /// </summary>
        public string City { get; set; }

        /// <summary>
        /// Gets or sets the state of the provider.
        /// </summary>
        public string State { get; set; }

        /// <summary>
        /// Gets or sets the zip of the provider.
        /// </summary>
        public string PostalCode { get; set; }

        /// <summary>
        /// Gets or sets the country journal identifier for the entity.
        /// </summary>
        public int CountryId { get; set; }

        /// <summary>
        /// Gets or sets the country.
        /// </summary>
        public string Country { get; set; }

        /// <summary>
        /// Gets or sets the country description.
        /// </summary>
        public string CountryDesc { get; set; }

        /// <summary>
        /// Gets or sets the credentials for the provider.
        /// </summary>
        public List<Credential> Credentials { get; set; }

        /// <summary>
        /// Gets or sets the user Ids associated with this provider.
        /// </summary>
        public List<int> AssociatedUserIds { get; set; }
    }
}
