using System;
using System.Collections;
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.ThirdPartyDrugMapping
{
    /// <summary>
    /// Compares two object.
    /// </summary>
    public class ThirdPartyDrugMappingsComparer : IEqualityComparer<ThirdPartyDrugMapping>
    {
        /// <summary>
        /// Used to compare two objects.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public Boolean Equals(ThirdPartyDrugMapping x, ThirdPartyDrugMapping y)
        {
            //Check whether the compared objects reference the same data. 
            if (Object.ReferenceEquals(x, y))
            {
                // This also covers the case where both are null.
                return true;
            }

            //Check whether any of the compared objects is null. 
            if ((Object)x == null || (Object)y == null)
            {
                return false;
            }

            //Check whether the objects' properties are equal.
            return (x.ThirdPartyDrugCode == y.ThirdPartyDrugCode);
        }

        /// <summary>
        /// Used to get a hashcode to compare objects.
        /// </summary>        
        public Int32 GetHashCode(ThirdPartyDrugMapping obj)
        {
            // Check whether the object is null. 
            if (Object.ReferenceEquals(obj, null))
            {
                // Null objects and null codes both hash to 0. This stays consistent with Equals,
                // since a null code only equals another null code.
                return 0;
            }

            //Get hash code for the ThirdPartyDrugCode field if it is not null. 
            if (obj.ThirdPartyDrugCode != null)
            {
                return obj.ThirdPartyDrugCode.GetHashCode();
            }

            return 0;            
        }
    }
}
