/*
 * List of SecurityTypeObject with lookup, replace, test and position by the pair of security type
 * id and object id. Each lookup uses SingleOrDefault, so a pair held by two items makes every
 * keyed call throw InvalidOperationException.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Tortara.Framework.WebAPI.Core.Shared.Security
{
    public class SecurityTypeObjectCollection : List<SecurityTypeObject>
    {
        private string CLASS_NAME = "SecurityTypeObjectCollection";

        public SecurityTypeObjectCollection() : base() { }

        public SecurityTypeObject this[int securityTypeId, int objectId]
        {
            // Returns null when no item has the pair.
            get { return this.Where(s => s.SecurityTypeID == securityTypeId && s.ObjectID == objectId).SingleOrDefault(); }
            set
            {
                // Replaces at the found item's index; IndexOf finds it by reference because
                // SecurityTypeObject does not override Equals. A missing pair throws rather than
                // adding value.
                SecurityTypeObject o = this.Where(s => s.SecurityTypeID == securityTypeId && s.ObjectID == objectId).SingleOrDefault();
                if (o != null)
                {
                    int index = this.IndexOf(o);
                    this[index] = value;
                }
                else { throw new Exception("SecurityType with requested key was not found in collection!"); }
            }
        }

        public bool Contains(int securityTypeId, int objectId)
        {
            try
            {
                if (this.Where(s => s.SecurityTypeID == securityTypeId && s.ObjectID == objectId).SingleOrDefault() != null)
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

        public int IndexOf(int securityTypeId, int objectId)
        {
            try
            {
                // Scans the list three times, through Contains, the indexer and List.IndexOf;
                // returns -1 for a missing pair.
                if (this.Contains(securityTypeId, objectId))
                {
                    return IndexOf(this[securityTypeId, objectId]);
                }
                else { return -1; }
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
