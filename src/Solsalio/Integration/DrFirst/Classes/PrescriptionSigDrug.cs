/*
 * Carries one drug's identifiers and descriptive text as mutable properties that XmlSerializer
 * maps directly to and from XML child elements, without parsing or validation.
 */
using System.Xml.Serialization;

namespace Solsalio.Integration.DrFirst.Classes
{
    /// <summary>
    /// AnonymousType makes the serializer treat this class as the unnamed inline type of its parent
    /// element rather than a named schema type. No property has an XmlElement attribute, so each
    /// child element is named after its property, and renaming a property changes the XML it reads
    /// and writes.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PrescriptionSigDrug
    {

        /// <summary>
        /// A string field left null is left out of serialized XML, and an absent element leaves it
        /// null. Values are carried as text, so an identifier such as NDCID keeps whatever
        /// formatting the source XML used.
        /// </summary>
        private string nDCIDField;

        private string firstDataBankMedIDField;

        /// <summary>
        /// Unlike its neighbours this is a long, so it is always written, as 0 when never set. A
        /// missing element also reads back as 0, so absent and zero cannot be told apart.
        /// Non-numeric text in the element makes deserialization throw.
        /// </summary>
        private long rcopiaIDField;

        private string rxnormIDField;

        private string rxnormIDTypeField;

        private string drugDescriptionField;

        private string brandNameField;

        private string genericNameField;

        /// <summary>
        /// Schedule and Strength stay plain strings rather than numbers, so any text in them
        /// round-trips and callers must interpret it themselves.
        /// </summary>
        private string scheduleField;

        private string brandTypeField;

        private string legendStatusField;

        private string routeField;

        private string formField;

        private string strengthField;

        /// <summary>
        /// Every property is a plain pass-through. XmlSerializer binds only public members with
        /// both get and set, so removing a setter silently drops that element from deserialization.
        /// </summary>
        public string NDCID
        {
            get
            {
                return this.nDCIDField;
            }
            set
            {
                this.nDCIDField = value;
            }
        }

        public string FirstDataBankMedID
        {
            get
            {
                return this.firstDataBankMedIDField;
            }
            set
            {
                this.firstDataBankMedIDField = value;
            }
        }

        public long RcopiaID
        {
            get
            {
                return this.rcopiaIDField;
            }
            set
            {
                this.rcopiaIDField = value;
            }
        }

        public string RxnormID
        {
            get
            {
                return this.rxnormIDField;
            }
            set
            {
                this.rxnormIDField = value;
            }
        }

        public string RxnormIDType
        {
            get
            {
                return this.rxnormIDTypeField;
            }
            set
            {
                this.rxnormIDTypeField = value;
            }
        }

        public string DrugDescription
        {
            get
            {
                return this.drugDescriptionField;
            }
            set
            {
                this.drugDescriptionField = value;
            }
        }

        public string BrandName
        {
            get
            {
                return this.brandNameField;
            }
            set
            {
                this.brandNameField = value;
            }
        }

        public string GenericName
        {
            get
            {
                return this.genericNameField;
            }
            set
            {
                this.genericNameField = value;
            }
        }

        public string Schedule
        {
            get
            {
                return this.scheduleField;
            }
            set
            {
                this.scheduleField = value;
            }
        }

        public string BrandType
        {
            get
            {
                return this.brandTypeField;
            }
            set
            {
                this.brandTypeField = value;
            }
        }

        public string LegendStatus
        {
            get
            {
                return this.legendStatusField;
            }
            set
            {
                this.legendStatusField = value;
            }
        }

        public string Route
        {
            get
            {
                return this.routeField;
            }
            set
            {
                this.routeField = value;
            }
        }

        public string Form
        {
            get
            {
                return this.formField;
            }
            set
            {
                this.formField = value;
            }
        }

        public string Strength
        {
            get
            {
                return this.strengthField;
            }
            set
            {
                this.strengthField = value;
            }
        }
    }
}
