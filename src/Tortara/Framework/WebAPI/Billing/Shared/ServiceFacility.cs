namespace Tortara.Framework.WebAPI.Billing.Shared
{
    /// <summary>
    /// Represents the basic information for an Facility.
    /// </summary>
    public class ServiceFacility
    {
        /// <summary>
        /// Gets or sets the facility Id of the Service Facility.
        /// </summary>
        public int JournalId { get; set; }

        /// <summary>
        /// Gets or sets the natural Id of the Service Facility.
        /// </summary>
        public int NaturalId { get; set; }

        /// <summary>
        /// Gets or sets the facility code value identifier
        /// </summary>
        public int FacilityCodeValueNaturalId { get; set; }

        /// <summary>
        /// Gets or sets the facility code value
        /// </summary>
        public string FacilityCodeValue { get; set; }

        /// <summary>
        /// Gets or sets the facility code value description
        /// </summary>
        public string FacilityCodeValueDesc { get; set; }

        /// <summary>
        /// Gets or sets the facility location entity type identifier
        /// </summary>
        public int FacilityLocationEntityTypeNaturalId { get; set; }

        /// <summary>
        /// Gets or sets the facility location entity type
        /// </summary>
        public string FacilityLocationEntityType { get; set; }

        /// <summary>
        /// Gets or sets the facility location entity type description
        /// </summary>
        public string FacilityLocationEntityTypeDesc { get; set; }

        /// <summary>
        /// Gets or sets the facility name
        /// </summary>
        public string FacilityName { get; set; }

        /// <summary>
        /// Gets or sets the facility identifier type Id
        /// </summary>
        public int IdTypeNaturalId { get; set; }

        /// <summary>
        /// Gets or sets the facility identifier type
        /// </summary>
        public string IdType { get; set; }

        /// <summary>
        /// Gets or sets the facility identifier type description
        /// </summary>
        public string IdTypeDesc { get; set; }

        /// <summary>
        /// Gets or sets the identifier value
        /// </summary>
        public string IdValue { get; set; }

        /// <summary>
        /// Gets or sets the Street Address 1 of the facility
        /// </summary>
        public string StreetAddress1 { get; set; }

        /// <summary>
        /// Gets or sets the Street Address 2 of the facility
        /// </summary>
        public string StreetAddress2 { get; set; }

        /// <summary>
        /// Gets or sets the city of the facility
        /// </summary>
        public string City { get; set; }

        /// <summary>
        /// Gets or sets the state of the facility
        /// </summary>
        public string State { get; set; }

        /// <summary>
        /// Gets or sets the postal code of the facility
        /// </summary>
        public string Zip { get; set; }

        /// <summary>
        /// Gets or sets the country code of the facility
        /// </summary>
        public string CountryCode { get; set; }

        /// <summary>
        /// Gets or sets the secondary identifier type Id
        /// </summary>
        public int SecondaryIdTypeNaturalId { get; set; }

        /// <summary>
        /// Gets or sets the secondary identifier type
        /// </summary>
        public string SecondaryIdType { get; set; }

        /// <summary>
        /// Gets or sets the secondary identifier type description
        /// </summary>
        public string SecondaryIdTypeDesc { get; set; }

        /// <summary>
        /// Gets or sets the secondary identifier value
        /// </summary>
        public string SecondaryIdValue { get; set; }
    }
}
