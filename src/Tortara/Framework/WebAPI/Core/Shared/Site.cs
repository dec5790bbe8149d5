/*
 * Data holder for a site with company, address and group ids, name, abbreviation, contact, extra
 * info and active and home-clinic flags. Clone goes through the copy constructor, so the two copy
 * exactly the same fields.
 */
using System;

namespace Tortara.Framework.WebAPI.Core.Shared {
    using System;

    /// <summary>
    /// ICloneable.Clone returns object, so callers cast the result back to Site, as SiteCollection
    /// does.
    /// </summary>
    public class Site : ICloneable {
        private const string CLASS_NAME = "Site";

        public int ID
        {
            get;
            set;
        }

        public int CompanyID
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public string Abbreviation
        {
            get;
            set;
        }

        public int AddressID
        {
            get;
            set;
        }

        public string AdditionalInfo
        {
            get;
            set;
        }

        public string Contact
        {
            get;
            set;
        }

        public int GroupID
        {
            get;
            set;
        }

        public bool IsActive
        {
            get;
            set;
        }

        public bool HomeClinic
        {
            get;
            set;
        }

        public Site() { }

        /// <summary>
        /// Takes every field except HomeClinic, which stays false until set.
        /// </summary>
        public Site(int id, int company_id, string name, string abbrev, int address_id, string add_info, string contact, int group_id, bool is_active) {
            this.ID = id;
            this.CompanyID = company_id;
            this.Name = name;
            this.Abbreviation = abbrev;
            this.AddressID = address_id;
            this.Contact = contact;
            this.GroupID = group_id;
            this.AdditionalInfo = add_info;
            this.IsActive = is_active;
        }

        /// <summary>
        /// The fields are copied one by one, HomeClinic among them, so a copy holds the same
        /// values as the source.
        /// </summary>
        public Site(Site toCopy) {
            // A null toCopy throws NullReferenceException here.
            this.ID = toCopy.ID;
            this.CompanyID = toCopy.CompanyID;
            this.Name = toCopy.Name;
            this.Abbreviation = toCopy.Abbreviation;
            this.AddressID = toCopy.AddressID;
            this.Contact = toCopy.Contact;
            this.GroupID = toCopy.GroupID;
            this.AdditionalInfo = toCopy.AdditionalInfo;
            this.IsActive = toCopy.IsActive;
            this.HomeClinic = toCopy.HomeClinic;
        }

        /// <summary>
        /// The copy shares string instances with the source; strings are immutable and the other
        /// fields are value types, so changing one Site never changes the other.
        /// </summary>
        public object Clone() {
            return new Site(this);
        }

    }
}
