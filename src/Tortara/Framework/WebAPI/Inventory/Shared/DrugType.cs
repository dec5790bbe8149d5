using Tortara.Framework.WebAPI.Core.Shared;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Tortara.Framework.WebAPI.Inventory.Shared
{
    /// <summary>Represents a single entry in the DrugType table.  This object is set up to use the WebApiClient class library.</summary>
    [Serializable()]
    public class DrugType
    {
        private int _id;
        private int _parent_id;
        private int _site_id;
        private string _description;
        private int _frequency;
        private bool _allow_takeouts;
        private bool _active;
        private bool _dispense_drug_type;
        private bool _rx_drug_type;
        private bool _drug_screen_drug_type;
        private string _other_code;
        private int _sequence_id;
        private bool _controlled_drug;

        /// <summary>Represents an object for the DrugType table.</summary>
        public DrugType()
        {

        }

        /// <summary>Gets or Sets the ID value for the DrugType.</summary>
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>Gets or Sets the parent_id value for the DrugType.  For instance, if this
        /// DrugType is a child of another type, then that type's ID value would appear in this
        /// field for the child entry.</summary>
        public int parent_id
        {
            get { return _parent_id; }
            set { _parent_id = value; }
        }

        /// <summary>Gets or Sets the site_id value for the DrugType.</summary>
        public int site_id
        {
            get { return _site_id; }
            set { _site_id = value; }
        }

        /// <summary>Gets or Sets the short abbreviated description for the DrugType.  For instance,
        /// "THC - 1st", "Saliva", "THC - Strip Cup - Observed", "THC-1st-(Identif. Bagged)", "Non-Specific",
        /// "Specific", etc.</summary>
        public string description
        {
            get { return _description; }
            set { _description = value; }
        }

        /// <summary>Gets or Sets the frequency (measured in hours) level for the DrugType.</summary>
        public int frequency
        {
            get { return _frequency; }
            set { _frequency = value; }
        }

        /// <summary>Gets or Sets whether or not the DrugType allows Takeout prescriptions.</summary>
        public bool allow_takeouts
        {
            get { return _allow_takeouts; }
            set { _allow_takeouts = value; }
        }

        /// <summary>Gets or Sets whether or not the DrugType allows Rx (BFS) prescriptions.</summary>
        public bool rx_drug_type
        {
            get { return _rx_drug_type; }
            set { _rx_drug_type = value; }
        }

        /// <summary>Gets or Sets whether or not the DrugType allows Pump prescriptions.</summary>
        public bool dispense_drug_type
        {
            get { return _dispense_drug_type; }
            set { _dispense_drug_type = value; }
        }

        /// <summary>Gets or Sets whether or not the DrugType is currently active in the system.</summary>
        public bool active
        {
            get { return _active; }
            set { _active = value; }
        }

        /// <summary>Gets or Sets whether or not the DrugType is available for drug screen.  This is really driven by
        /// whether or not the drug type is setup to use drug screen logic.  We should change the flag to say what we mean.</summary>
        public bool drug_screen_drug_type
        {
            get { return _drug_screen_drug_type; }
            set { _drug_screen_drug_type = value; }
        }

        /// <summary>Gets or Sets the other_code value for the DrugType.  BFS12 doesn't use this any longer.</summary>
        public string other_code
        {
            get { return _other_code; }
            set { _other_code = value; }
        }

        /// <summary>Gets or Sets the sequence_id value for the DrugType.  Sequence_id is used for consistent ordering of Drug Types in the Medication Remote Call Center.</summary>
        public int sequence_id
        {
            get { return _sequence_id; }
            set { _sequence_id = value; }
        }

        /// <summary>Gets or Sets whether or not the DrugType is a controlled drug.</summary>
        public bool controlled_drug
        {
            get { return _controlled_drug; }
            set { _controlled_drug = value; }
        }

        /// <summary>Gets or Sets the SaasGuid for the DrugType.</summary>
        public Guid SaasGuid { get; set; }
    }

    /// <summary>A collection of DrugType objects.</summary>
    [Serializable()]
    public class DrugTypeCollection : List<DrugType>
    {
        /// <summary>Gets a specific Drug Type from the collection based on id.</summary>
        /// <param name="id">The ID field of the collection object you wish to retrieve.</param>
        public DrugType this[long id]
        {
            // Lookup uses SingleOrDefault, so an id that appears on more than one entry throws
            // InvalidOperationException instead of returning one of them; an id that is absent
            // returns null.
            get { return this.Where(p => p.id == id).SingleOrDefault(); }
            set
            {
                // When no entry has this id, d is null, IndexOf returns -1 and base[-1] throws
                // ArgumentOutOfRangeException, so the setter only replaces an existing entry and
                // never adds one.
                DrugType d = this.Where(p => p.id == id).SingleOrDefault();
                // The replacement is stored at the found position, so list order is kept; the new
                // value's own id is not checked against the key.
                int i = IndexOf(d);
                base[i] = value;
            }
        }

        /// <summary>Indicates if this item is contained in this collection.</summary>
        /// <param name="id">The id (int) value of the Drug Type to check for.</param>
        public bool Contains(int id)
        {
            try
            {
                // Duplicate ids make this throw rather than return true, since SingleOrDefault
                // allows at most one match.
                if (this.Where(p => p.id == id).SingleOrDefault() != null)
                    return true;
                else
                    return false;
            }
            catch (Exception)
            {
                throw;
            }
        }

        private string CLASS_NAME = "DrugTypeCollection";

    }
}
