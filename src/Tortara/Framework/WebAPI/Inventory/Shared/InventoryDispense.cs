using System;
using System.Collections.Generic;
using System.Linq;

namespace Tortara.Framework.WebAPI.Inventory.Shared
{
    /// <summary>A class representing a record in the InventoryDispense table.</summary>
    [Serializable()]
    public class InventoryDispense
    {
        /// <summary>The ID of the object from the InventoryDispense table.</summary>
        public int ID { get; set; }

        private int _iDrugType;
        private int _iDoseType;
        private int _iInhouseDispenseUnitType; //Enum Value
        private int _iInhouseSplitDispenseUnitType; //Enum Value
        private int _iTakeoutDispenseUnitType; //Enum Value
        private string _sDrugMfr;
        private int _iShelfLife;
        private string _sCurrentLotNumber;
        private double _dblBottleMgs;
        private double _dblOneUnitMgs;
        private int _site_id;
        private int _phase_id;
        private bool _auto_close_bottle;

        /// <summary>The default constructor.</summary>
        public InventoryDispense() { }

        /// <summary>Returns a composite key combined from the DrugType, DoseType, Phase, and SiteID values of this object.</summary>
        public string Key
        {
            // Built as DrugType-DoseType-Phase-Site, for example drug 3, dose 7, phase 0, site 2
            // gives "3-7-0-2". The collection parses this order back by splitting on '-', so the
            // field order must stay the same.
            get { return this._iDrugType.ToString() + "-" + this._iDoseType.ToString() + "-" + this.phase_id.ToString() + "-" + this.site_id.ToString(); }
        }

        /// <summary>The DrugType ID of this object.</summary>
        public int iDrugType
        {
            get { return _iDrugType; }
            set { _iDrugType = value; }
        }

        /// <summary>The DoseType ID of this object.</summary>
        public int iDoseType
        {
            get { return _iDoseType; }
            set { _iDoseType = value; }
        }

        /// <summary>InHouseDispenseUnitType of this object.</summary>
        public int iInhouseDispenseUnitType
        {
            get { return _iInhouseDispenseUnitType; }
            set { _iInhouseDispenseUnitType = value; }
        }

        /// <summary>InHouseSplitDispenseUnitType of this object.</summary>
        public int iInhouseSplitDispenseUnitType
        {
            get { return _iInhouseSplitDispenseUnitType; }
            set { _iInhouseSplitDispenseUnitType = value; }
        }

        /// <summary>TakeoutDispenseUnitType of this object.</summary>
        public int iTakeoutDispenseUnitType
        {
            get { return _iTakeoutDispenseUnitType; }
            set { _iTakeoutDispenseUnitType = value; }
        }

        /// <summary>The manufacturer of the associated DrugType and DoseType.</summary>
        public string sDrugMfr
        {
            get { return _sDrugMfr; }
            set { _sDrugMfr = value; }
        }

        /// <summary>The shelf life (in days) of this specific configuration.</summary>
        public int iShelfLife
        {
            get { return _iShelfLife; }
            set { _iShelfLife = value; }
        }

        /// <summary>The current lot number of the inventory item (if set).</summary>
        public string sCurrentLotNumber
        {
            get { return _sCurrentLotNumber; }
            set { _sCurrentLotNumber = value; }
        }

        /// <summary>The amount (in MGs) of the overall dosage in a bottle of this inventory item.</summary>
        public double dblBottleMgs
        {
            get { return _dblBottleMgs; }
            set { _dblBottleMgs = value; }
        }

        /// <summary>The amount (in MGs) of an individual dose of this inventory item.</summary>
        public double dblOneUnitMgs
        {
            get { return _dblOneUnitMgs; }
            set { _dblOneUnitMgs = value; }
        }

        /// <summary>The ID of the associated BFS site.</summary>
        public int site_id
        {
            get { return _site_id; }
            set { _site_id = value; }
        }

        /// <summary>The ID of the Phase that this inventory item is currently being used at.</summary>
        public int phase_id
        {
            get { return _phase_id; }
            set { _phase_id = value; }
        }

        /// <summary>Whether the appropriate BFS is set to automatically close bottles or not.  This affects how the BFS handles evaluating dispensing requests, opening new bottles, etc.</summary>
        public bool auto_close_bottle
        {
            get { return _auto_close_bottle; }
            set { _auto_close_bottle = value; }
        }

        /// <summary>Records whether we should automatically switch to in house packaged bulk, or prompt the user each time.  This will be passed down to the microBFS by the mBFS5000.</summary>
        public bool Auto_Switch_To_Bulk { get; set; }
    }

    /// <summary>A collection of InventoryDispense objects.</summary>
    [Serializable()]
    public class InventoryDispenseCollection : List<InventoryDispense>
    {
        private string CLASS_NAME = "InventoryDispenseCollection";

        //This specifies whether or not we're sharing the same inventory across all sites or not.
        private bool _useHomeSiteRulesAccrossAllSites = true;

        /// <summary>The default constructor.</summary>
        public InventoryDispenseCollection() { }

        /// <summary>Removes the item with the specified key from the collection.</summary>
        /// <param name="key">The key of the item you wish to remove.</param>
        /// <exception cref="Exception">Exception object that may be thrown by methods contained in this method body.</exception>
        public void Remove(string key)
        {
            try
            {
                // The exact key is matched here even though Contains and the indexer use the site
                // 1 override, so an item found by Contains can still be missing for Remove.
                InventoryDispense d = this.Where(i => i.Key == key).SingleOrDefault();

                if (d != null)
                    base.Remove(d);
                else
                    throw new Exception("Item with key " + key + " was not found in the collection.");
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>Returns whether or not the item you're looking for is in the collection.</summary>
        /// <param name="key">The key of the item you're looking for.</param>
        public bool Contains(string key)
        {
            try
            {
                // With the override on, a key for any site reports true when a site 1 entry with
                // the same drug, dose and phase exists.
                if (_useHomeSiteRulesAccrossAllSites)
                {
                    if (GetItemWithHomeSiteOverride(key) != null)
                        return true;
                    else
                        return false;
                }
                else
                {
                    if (this.Where(i => i.Key == key).SingleOrDefault() != null)
                        return true;
                    else
                        return false;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        private InventoryDispense GetItemWithHomeSiteOverride(string key)
        {
            try
            {
              
                //Split the key to make sure we have a valid key here.
                string[] s = key.Split('-');

                int drugType = Convert.ToInt32(s[0]);
                int doseType = Convert.ToInt32(s[1]);
                int phaseType = Convert.ToInt32(s[2]);
                // The site part is parsed only so that a non-numeric site fails the same way as
                // the other parts; its value is not used in the match.
                Convert.ToInt32(s[3]);

                // The match is pinned to site_id 1 whatever site the key names; for example
                // "3-7-0-5" finds the entry keyed "3-7-0-1".
                return this.Where(i => i.iDrugType == drugType && i.iDoseType == doseType && i.phase_id == phaseType && i.site_id == 1).SingleOrDefault();
            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>Gets or Sets the item with the specified key of the collection.</summary>
        /// <param name="key">The key of the item you're looking for.</param>
        public InventoryDispense this[string key]
        {
            get
            {
                if (_useHomeSiteRulesAccrossAllSites)
                {
                    // The getter returns null when there is no match and throws when there are
                    // duplicate matches.
                    return GetItemWithHomeSiteOverride(key);
                }

                return this.Where(i => i.Key == key).SingleOrDefault();

            }
            set
            {

                if (_useHomeSiteRulesAccrossAllSites)
                {
                    // The entry to replace is found through the site 1 override, so setting a key
                    // for another site overwrites the site 1 entry.
                    InventoryDispense d = GetItemWithHomeSiteOverride(key);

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
                        throw new Exception("Item with key " + key + " was not found in the collection.");
                    }

                }
                else
                {
                    InventoryDispense d = this.Where(i => i.Key == key).SingleOrDefault();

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
                        throw new Exception("Item with key " + key + " was not found in the collection.");
                    }
                }


            }
        }

        /// <summary>Gets an InventoryDispense object from the collection based on a composite key.</summary>
        /// <param name="key">The string representation of the item to search for.</param>
        public InventoryDispense GetInventoryDispenseByKey(string key)
        {
            try
            {
                // First try the phase-specific key; if that misses, fall back to the same drug,
                // dose and site with phase 0.
                if (this.Contains(key))
                {
                    return this[key];
                }
                else
                {
                    string[] stringSplit = key.Split('-');
                    // For example "3-7-4-2" becomes "3-7-0-2". Parts past the fourth are dropped,
                    // and a key with fewer than four parts throws here.
                    key = stringSplit[0] + "-" + stringSplit[1] + "-0-" + stringSplit[3];
                    // Returns null when the phase 0 entry is also missing.
                    return this[key];
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>Gets an InventoryDispense object from the collection based on four values.</summary>
        /// <param name="drugtype">The drug type value of the item you're looking for.</param>
        /// <param name="dosetype">The dose type value of the item you're looking for.</param>
        /// <param name="phasetype">The phase type value of the item you're looking for.</param>
        /// <param name="siteID">The ID of the BFS site of the item you're looking for.</param>
        public InventoryDispense GetInventoryDispense(int drugtype, int dosetype, int phasetype, int siteID)
        {
            try
            {
                // Builds the key in the same order as InventoryDispense.Key, so the phase 0
                // fallback applies here as well.
                return this.GetInventoryDispenseByKey(drugtype.ToString() + "-" + dosetype.ToString() + "-" + phasetype.ToString() + "-" + siteID.ToString());
            }
            catch (Exception)
            {
                throw;
            }
        }
    }

    /// <summary>A ListView-friendly overview for the items contained in the InventoryDispense class.  This is used when creating datagrid or
    /// list views in the applications for selecting values.</summary>
    public class InventoryDispenseListView
    {
        /// <summary>The index of the the row matching these values from the InventoryDispense class.</summary>
        public int ID { get; set; }
        /// <summary>The DrugType ID of this object.</summary>
        public int DrugType { get; set; }
        /// <summary>The DoseType ID of this object.</summary>
        public int DoseType { get; set; }

        /// <summary>PhaseID of InventoryDispense object</summary>
        public int PhaseType { get; set; }
        /// <summary>The drug type description of the drug type from the InventoryDispense object.</summary>
        public string DrugTypeDesc { get; set; }
        /// <summary>The dose type description of the drug type from the InventoryDispense object.</summary>
        public string DoseTypeDesc { get; set; }

        /// <summary>Description from PhaseType object</summary>
        public string PhaseTypeDesc { get; set; }
        /// <summary>The composite DrugType-DoseType description of this InventoryDispense object.</summary>
        public string DisplayDescription
        {
            get
            {
                // A null description adds nothing to the string, for example "Methadone -  - Phase
                // ()".
                return  DrugTypeDesc + " - " + DoseTypeDesc + " - Phase (" + PhaseTypeDesc + ")";
            }
        }
    }
}
