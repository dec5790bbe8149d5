/*
 * Tracks the milligrams needed for each combination of unit type, drug type, dose type and site,
 * in a list that finds entries by a key built from those four ids. Items are matched by
 * recomputing each Key on every lookup. Changing an item's ids therefore changes the key it is
 * found under.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing
{
    public class MgsRequired
    {
        int _iDoseTypeID;
        double _dblTotalMgsNeeded;
        int _iUnitTypeID;
        int _iDrugTypeID;
        string _Key;

        public int iDoseTypeID
        {
            get { return _iDoseTypeID ; }
            set { _iDoseTypeID = value; }
        }

        public double dblTotalMgsNeeded
        {
            get { return _dblTotalMgsNeeded; }
            set { _dblTotalMgsNeeded = value; }
        }

        public int iUnitTypeID
        {
            get { return _iUnitTypeID; }
            set { _iUnitTypeID = value; }
        }

        public int iDrugTypeID
        {
            get { return _iDrugTypeID; }
            set { _iDrugTypeID = value; }
        }

        public int SiteID { get; set; }
        /// <summary>
        /// The getter always builds the key from the current ids. For unit 3, drug 1, dose 2 and
        /// site 5 it returns "3-1-2-5".
        /// </summary>
        public string Key
        {
            get
            {
                return this.iUnitTypeID.ToString() + "-" + this.iDrugTypeID.ToString() + "-" + this.iDoseTypeID.ToString() + "-" + this.SiteID.ToString();
            }
            set
            {
                _Key = value;
            }
        }

        public MgsRequired(int siteID)
        {
            this.SiteID = siteID;
        }
    }
    public class MgsRequiredCollection : List<MgsRequired> 
    {
        string CLASS_NAME = "MgsRequiredCollection";

        public MgsRequiredCollection(){}

        /// <summary>
        /// Reading returns null when no item matches and throws InvalidOperationException when two
        /// items share the key. Setting with an unmatched key gives IndexOf(null) = -1, and the
        /// list indexer then throws ArgumentOutOfRangeException.
        /// </summary>
        public MgsRequired this[string Key]
        {
            get
            {
                return this.Where(i => i.Key == Key).SingleOrDefault();
            }
            set
            {
                var s = this.Where(i => i.Key == Key).SingleOrDefault();
                var index = this.IndexOf(s);
                this[index] = value;
            }
        }
        public void Remove(string Key)
        {
            try
            {
                var s = this.Where(i => i.Key == Key).SingleOrDefault();
                // s is an MgsRequired, so this calls List<T>.Remove(T), not this method. When
                // nothing matches, s is null and nothing is removed.
                this.Remove(s);
            }
            catch (Exception e)
            {
                throw;
            }
        }
        public bool Contains(string Key)
        {
            try
            {
                // Returns true only when exactly one item has the key. A duplicate key throws
                // instead of returning true.
                if (this.Where(i => i.Key == Key).SingleOrDefault() != null)
                {
                    return true;
                }
                return false;

            }
            catch (Exception e)
            {
                throw;
            }
        }


        public MgsRequired GetIndex(int Index)
        {
            try
            {
                return base[Index];
            }
            catch (Exception e)
            {
                throw;
            }
        }
    }
}
