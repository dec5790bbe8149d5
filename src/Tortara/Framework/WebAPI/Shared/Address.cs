/*
 * Holds one address record as private fields behind plain get/set properties, with no validation
 * or derived values. Besides an empty constructor, a copy constructor builds a new Address from an
 * existing one by assigning its fields directly. Because every field is an int or an immutable
 * string, changing a property on the copy afterwards does not alter the source.
 */
using Tortara.Framework;

namespace Tortara.Framework.WebAPI.Shared
{
	/**************************ADDRESSES************************************/
	public class Address
	{
        /// <summary>
        /// Record key. The copy constructor carries it over, so a copy has the same Id as its
        /// source.
        /// </summary>
        private int id;
        private int code_Table_Type;
        private string code_table_type_desc;
        private int address_type_id;
        private string address_type_description;
        private string street_address1;
        private string street_address2;
        private string city;
        private string state;
        private string zip;
        private string phone;
        private string fax;
        private string email;
        private int country_code_id;
        private int county_code_id;
        private string address_string1;
        private string address_string2;
        private string address_string3;
        private int ownerID;
        /// <summary>
        /// Held as a string rather than a bool, and this class gives its values no meaning.
        /// </summary>
        private string address_type_required;
        private string notes;

		#region public Accessors

		public int Id
		{
			get { return id;}
			set {id = value;}
		}
		
		public int Code_Table_Type
		{
			get { return code_Table_Type;}
			set {code_Table_Type = value;}
		}

		public string Code_table_type_desc
		{
			get { return code_table_type_desc;}
			set {code_table_type_desc = value;}
		}

		public int Address_type_id
		{
			get { return address_type_id;}
			set {address_type_id = value;}
		}

		public string Address_type_description
		{
			get { return address_type_description;}
			set {address_type_description = value;}
		}

		public string Street_address1
		{
			get { return street_address1;}
			set {street_address1 = value;}
		}
		
		public string Street_address2
		{
			get { return street_address2;}
			set {street_address2 = value;}
		}

		public string City
		{
			get { return city;}
			set {city = value;}
		}

		public string State
		{
			get { return state;}
			set {state = value;}
		}

		public string Zip
		{
			get { return zip;}
			set {zip = value;}
		}
		
		public string Phone
		{
			get { return phone;}
			set {phone = value;}
		}

		public string Fax
		{
			get { return fax;}
			set {fax = value;}
		}

		public string Email
		{
			get { return email;}
			set {email = value;}
		}

		public int Country_code_id
		{
			get { return country_code_id;}
			set {country_code_id = value;}
		}
		
		public int County_code_id
		{
			get { return county_code_id;}
			set {county_code_id = value;}
		}

		public string Address_string1
		{
			get { return address_string1;}
			set {address_string1 = value;}
		}

		public string Address_string2
		{
			get { return address_string2;}
			set {address_string2 = value;}
		}

		public string Address_string3
		{
			get { return address_string3;}
			set {address_string3 = value;}
		}
		public int OwnerID
		{
			get { return ownerID;}
			set {ownerID = value;}
        }

       
        public string Address_type_required
		{
			get { return address_type_required;}
			set {address_type_required = value;}
		}

		public string Notes
		{
			get { return notes;}
			set {notes = value;}
		}	
		
		#endregion

        /// <summary>
        /// Leaves every int field at 0 and every string at null.
        /// </summary>
        public Address() { }

        /// <summary>
        /// Reads fields straight from address, so passing null throws NullReferenceException.
        /// Sharing string references is harmless because strings are immutable, so the copy can
        /// change independently of the source.
        /// </summary>
        public Address(Address address)
        {
            this.id = address.id;
            this.code_Table_Type = address.code_Table_Type;
            this.code_table_type_desc = address.code_table_type_desc;
            this.address_type_id = address.address_type_id;
            this.address_type_description = address.address_type_description;
            this.street_address1 = address.street_address1;
            this.street_address2 = address.street_address2;
            this.city = address.city;
            this.state = address.state;
            this.zip = address.zip;
            this.phone = address.phone;
            this.fax = address.fax;
            this.email = address.email;
            this.country_code_id = address.country_code_id;
            this.county_code_id = address.county_code_id;
            this.address_string1 = address.address_string1;
            this.address_string2 = address.address_string2;
            this.address_string3 = address.address_string3;
            this.address_string3 = address.address_string3;
            this.ownerID = address.ownerID;
            this.address_type_required = address.address_type_required;
        }
	}
	/**************************ADDRESSES************************************/
}
