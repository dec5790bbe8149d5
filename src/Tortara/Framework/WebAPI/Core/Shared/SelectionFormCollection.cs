/*
 * List of SelectionFormItem looked up by Key with case-sensitive string equality, plus a shallow
 * Clone. Contains and both indexer accessors use SingleOrDefault, so two items sharing a key make
 * them throw InvalidOperationException.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Tortara.Framework.WebAPI.Core.Shared
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class SelectionFormCollection : List<SelectionFormItem>, ICloneable
    {
        private string CLASS_NAME = "SelectionFormCollection";

        public SelectionFormCollection() : base() { }

        public bool Contains(string key)
        {
            try
            {
                return this.Where(i => i.Key == key).SingleOrDefault() != null;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public SelectionFormItem this[string key]
        {
            get
            {
                SelectionFormItem p = this.Where(i => i.Key == key).SingleOrDefault();
                if (p != null) { return p; }
                else { throw new KeyNotFoundException("The given key was not found in the collection!"); }
            }
            set
            {
                // A missing key leaves p null, IndexOf returns -1 and the list indexer throws
                // ArgumentOutOfRangeException; nothing is added.
                SelectionFormItem p = this.Where(i => i.Key == key).SingleOrDefault();
                int index = this.IndexOf(p);
                this[index] = value;
            }
        }



        /// <summary>
        /// The new list holds the same item instances, not SelectionFormItem.Clone copies, so
        /// editing an item through the clone also changes it here.
        /// </summary>
        public virtual object Clone()
        {
            try
            {
                SelectionFormCollection newCol = new SelectionFormCollection();

                for (int i = 0; i < this.Count; i++)
                {
                    newCol.Add(this[i]);
                }

                return newCol;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
