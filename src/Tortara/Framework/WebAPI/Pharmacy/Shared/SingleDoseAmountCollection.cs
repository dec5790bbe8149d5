/*
 * Keeps SingleDoseAmount items in a list that can also be read, replaced and searched by each
 * item's ID, and copied into a new list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared
{
    public class SingleDoseAmountCollection : List<SingleDoseAmount>, ICloneable
    {
        private String CLASS_NAME = "SingleDoseAmountCollection";

        public SingleDoseAmountCollection()
        {
        }



        /// <summary>
        /// Passing an Int32 argument picks List's positional indexer instead, so col[5] reads the
        /// sixth item while col[5L] finds the item whose ID is 5. This lookup returns null when no
        /// ID matches and throws when two items share the ID.
        /// </summary>
        public SingleDoseAmount this[Int64 lID]
        {
            get
            {
                return this.Where(i => i.ID == lID).SingleOrDefault();
            }

            set
            {
                // The setter only replaces an existing entry in place, at the position of the
                // match; an unknown ID throws instead of adding a new item.
                SingleDoseAmount x = this.Where(i => i.ID == lID).SingleOrDefault();
                if (x != null)
                {
                    Int32 iIndex = IndexOf(x);
                    base[iIndex] = value;
                }
                else
                {
                    throw new Exception(String.Format("Item with id {0} was not found in collection.", lID));
                }
            }
        }

        public Boolean Contains(Int64 lID)
        {
            try
            {
                if (this.Where(i => i.ID == lID).SingleOrDefault() != null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Implementation of ICloneable method.
        /// </summary>
        /// <returns></returns>
        public Object Clone()
        {
            try
            {
                // This is a shallow copy: the new list holds the same SingleDoseAmount objects, so
                // editing an item through either list shows in both.
                SingleDoseAmountCollection _SingleDoseAmounts = new SingleDoseAmountCollection();
                for (Int32 i = 0; i < Count; i++)
                {
                    _SingleDoseAmounts.Add(base[i]);
                }
                return _SingleDoseAmounts;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
