/*
 * Maps each party element to plain string properties that XmlSerializer fills, by default, from
 * child elements of the same name, so names must match exactly, case included. Being anonymous
 * types, they bind only as nested elements.
 */
namespace Solsalio.Integration.DrFirst {
    using System.Xml.Serialization;

    // The Patient, Provider and Preparer elements of a prescription in the Response document,
    // with the child elements DrFirstPrescription.FromXML reads from the same elements.

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ResponsePrescriptionListPrescriptionPatient {
        /// <summary>
        /// Values, IDs included, stay strings; an absent element leaves its property null.
        /// </summary>
        public string RcopiaID { get; set; }
        public string ExternalID { get; set; }
        /// <summary>
        /// Patient alone has a practice ID and no Username.
        /// </summary>
        public string RcopiaPracticeID { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ResponsePrescriptionListPrescriptionProvider {
        public string RcopiaID { get; set; }
        public string Username { get; set; }
        public string ExternalID { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        /// <summary>
        /// Provider adds NPI and DEA to the fields Preparer has.
        /// </summary>
        public string NPI { get; set; }
        public string DEA { get; set; }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ResponsePrescriptionListPrescriptionPreparer {
        public string RcopiaID { get; set; }
        public string Username { get; set; }
        public string ExternalID { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
    }
}
