using System;
using System.Collections.Generic;
using System.Linq;

namespace Tortara.Framework.WebAPI.Inventory.Shared
{
    /// <summary>Represents a record in the InventoryUnitType table.</summary>
    [Serializable()]
    public class InventoryUnitType
    {
        private int _id;
        private int _parent_id;
        private string _description;
        private bool _has_multiple_doses;

        /// <summary>The default constructor.</summary>
        public InventoryUnitType() { }

        /// <summary>The ID field of the InventoryUnitType object.</summary>
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>Gets or Sets parent_id for the object.</summary>
        public int parent_id
        {
            get { return _parent_id; }
            set { _parent_id = value; }
        }

        /// <summary>Gets or Sets description for the object.</summary>
        public string description
        {
            get { return _description; }
            set { _description = value; }
        }

        /// <summary>Specifies whether or not the inventory unit contains multiple doses.</summary>
        public bool has_multiple_doses
        {
            get { return _has_multiple_doses; }
            set { _has_multiple_doses = value; }
        }
    }

    /// <summary>A collection of InventoryUnitType objects.</summary>
    [Serializable()]
    public class InventoryUnitTypeCollection : List<InventoryUnitType>
    {
        /// <summary>The default constructor.</summary>
        public InventoryUnitTypeCollection() { }

        private string CLASS_NAME = "InventoryUnitTypeCollection";

        /// <summary>Returns a specific item in the collection from an Index passed in.</summary>
        /// <param name="id">An Index object the represents the item you're looking for in the collection.</param>
        /// <exception cref="Exception">Exception object that may be thrown by methods contained in this method body.</exception>
        public InventoryUnitType this[long id]
        {
            // Matching is on the id field, not on list position; an absent id returns null and a
            // duplicate id throws.
            get { return this.Where(i => i.id == id).SingleOrDefault(); }
            set
            {
                // An id that is absent gives IndexOf -1, and the assignment then throws
                // ArgumentOutOfRangeException.
                InventoryUnitType d = this.Where(i => i.id == id).SingleOrDefault();
                int i = IndexOf(d);
                base[i] = value;
            }
        }

        /// <summary>Returns whether or not the item being searched for in the collection exists.</summary>
        /// <param name="id">The ID field of the item you're looking for in the collection.</param>
        public bool Contains(int id)
        {
            try
            {
                if (this.Where(i => i.id == id).SingleOrDefault() != null)
                    return true;
                else
                    return false;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>Returns a specific InventoryUnitType object from the collection based on index number.</summary>
        /// <param name="Index">The index number of the item you're looking for.</param>
        /// <exception cref="Exception">Exception object that may be thrown by methods contained in this method body.</exception>
        public InventoryUnitType GetIndex(int Index)
        {
            try
            {
                return base[Index];
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
