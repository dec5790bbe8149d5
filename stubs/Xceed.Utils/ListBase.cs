// Stand-in for the Xceed.Utils library (no registry serves it), written from the project's callers:
// the base of the grid's row lists, which callers read the count through and walk as a collection.
using System.Collections;
using System.Collections.Generic;

namespace Xceed.Utils.Collections
{
    public abstract class ListBase : ICollection
    {
        // The items in order; the lists deriving from this one add and remove through it.
        protected readonly List<object> InnerItems = new List<object>();

        public int Count
        {
            get { return InnerItems.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            // A copy, so a caller may change the list while walking it.
            return InnerItems.ToArray().GetEnumerator();
        }

        // Callers walk a grid's rows as an ICollection.
        void ICollection.CopyTo(System.Array array, int index)
        {
            ((ICollection)InnerItems).CopyTo(array, index);
        }

        bool ICollection.IsSynchronized
        {
            get { return false; }
        }

        object ICollection.SyncRoot
        {
            get { return InnerItems; }
        }
    }
}
