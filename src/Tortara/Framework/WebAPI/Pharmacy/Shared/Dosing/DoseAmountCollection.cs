using System;
using System.Collections.Generic;
using System.Linq;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing
{
    /// <summary>
    /// Collection of DoseAmount objects
    /// </summary>
    public class DoseAmountCollection : List<DoseAmount>
    {
        private string CLASS_NAME = "DoseAmountCollection";

        public DoseAmountCollection()
        {
        }
        /// <summary>
        /// Gets the item associated with the specified dose amount. This method 
        /// can also set the dose amount in the collection.
        /// </summary>
        /// <param name="dblDoseAmount">The dbl dose amount object being returned.</param>
        /// <returns>The item associated with the dose amount index. Returns null
        /// if there is no match for the dose amount index in the collection.</returns>
        public DoseAmount this[double dblDoseAmount]
        {
            get
            {
                DoseAmount _doseAmt = this.Where(i => i.dblDoseAmount == dblDoseAmount).SingleOrDefault();
                if (_doseAmt != null)
                {
                    return _doseAmt;
                }
                return (null);
            }
            // The setter does not store the value it is given.
            set
            {
                DoseAmount _doseAmt = this.Where(i => i.dblDoseAmount == dblDoseAmount).SingleOrDefault();
            }
        }

        /// <summary>
        /// Gets the item associated with the specified dose amount. This method 
        /// can also set the dose amount in the collection.
        /// </summary>
        /// <param name="index">The drug type object being returned.</param>
        /// <returns>The item at the specified index. Returns null
        /// if there is no match for the dose amount associated with the index
        /// in the collection.</returns>
        public DoseAmount this[int index]
        {
            get
            {
                return this.ElementAt(index);
            }
            // This setter also discards the value, so replacing an item needs base.Insert or
            // RemoveAt.
            set
            {
                DoseAmount _doseAmt = this.ElementAt(index);
            }
        }



        /// <summary>
        /// Clears this instance.
        /// </summary>
        public void Clear()
        {
            try
            {
                base.Clear();
            }
            catch (Exception)
            {
                throw;
            }
        }



        /// <summary>
        /// Gets the dose amount at the specified index location.
        /// </summary>
        /// <param name="Index">The dose amount object being retreived..</param>
        /// <returns>The DoseAmount at the associated index.</returns>
        public DoseAmount GetIndex(Int32 Index)
        {
            try
            {
                return this.ElementAt(Index);
            }
            catch (Exception)
            {
                throw;
            }
        }



        /// <summary>
        /// Determines whether the dose amount exists in the collection.
        /// </summary>
        /// <param name="doseAmt">The dose amoun to check within the collection.</param>
        /// <returns>True or false if the dose type exists in the collection.</returns>
        public bool Contains(double doseAmt)
        {
            try
            {
                if (this.Where(i => i.dblDoseAmount == doseAmt).Count() > 0)
                { return (true); }
                return (false);
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
