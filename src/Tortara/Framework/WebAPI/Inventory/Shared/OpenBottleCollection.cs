using System;
using System.Collections.Generic;
using System.Linq;

namespace Tortara.Framework.WebAPI.Inventory.Shared
{
    /// <summary>A collection of BulkBottleInfo objects.</summary>
    [Serializable()]
    public class OpenBottleCollection : BulkBottleInfoCollection
    {
        private string CLASS_NAME = "OpenBottleCollection";

        /// <summary>The default constructor.</summary>
        public OpenBottleCollection() { }

        /// <summary>Gets or Sets an item from the collection based on the passed key object.</summary>
        /// <param name="Key">Key object that identifies the item you want to retrieve.</param>
        public new BulkBottleInfo this[string Key]
        {
            // Hides the base class indexer with new, so calls made through a
            // BulkBottleInfoCollection reference do not reach this lookup.
            get { return this.Where(i => i.Key == Key).SingleOrDefault(); }
            set
            {

                BulkBottleInfo d = this.Where(i => i.Key == Key).SingleOrDefault();

                // Only an existing bottle can be replaced; a key that is absent throws instead of
                // adding the bottle.
                if (d != null)
                {
                    //Save this off since we'll need it to replace the existing value down below.
                    int i = IndexOf(d);

                    //Call the common set method that Microsoft gets to call...
                    base[i] = value;
                    return;
                }
                else
                {
                    throw new Exception("Bottle with Key " + Key + " was not found in collection.");
                }
            }

        }

        /// <summary>Remove a specific BulkBottleInfo object from the collection based on Key.</summary>
        /// <param name="Key">Key object that identifies the item that should be removed from the collection.</param>
        /// <exception cref="Exception">Exception object that may be thrown by methods contained in this method body.</exception>
        private void Remove(string Key)
        {
            try
            {
                // A key that is absent is ignored here, unlike the setter, which throws.
                BulkBottleInfo d = this.Where(i => i.Key == Key).SingleOrDefault();

                if (d != null)
                {
                    base.Remove(d);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>Determines if an entry is contained in the collection already.</summary>
        /// <param name="Key">Key object that identifies the item that we're looking for.</param>
        public bool Contains(string Key)
        {
            try
            {
                if (this.Where(i => i.Key == Key).SingleOrDefault() != null)
                    return true;
                else
                    return false;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>Overridden method which returns a specific BulkBottleInfo object from the collection based on values passed..</summary>
        /// <param name="UnitTypeId">UnitTypeId of item being searched for.</param>
        /// <param name="DrugTypeId">DrugTypeId of item being searched for.</param>
        /// <param name="DoseTypeId">DoseTypeId of item being searched for.</param>
        /// <param name="siteID">ID from the current site for which we are looking for an available item.</param>
        public override BulkBottleInfo GetBulkBottleInfo(int UnitTypeId, int DrugTypeId, int DoseTypeId, int siteID)
        {
            try
            {
                // At most one open bottle may match unit, drug, dose and site; a second match
                // makes SingleOrDefault throw, and no match returns null.
                return this.Where(b => b.UnitTypeId == UnitTypeId && b.DrugTypeId == DrugTypeId && b.DoseTypeId == DoseTypeId && b.SiteId == siteID).SingleOrDefault();
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
