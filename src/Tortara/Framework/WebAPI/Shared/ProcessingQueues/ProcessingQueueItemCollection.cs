/*
 * Presents processing queue items as an IList while storing them in a Dictionary keyed by each
 * item's ItemId, so no two items can share an ItemId. Lookups by Guid go straight to the
 * dictionary. Positional members count through the dictionary's enumeration order, which the
 * Dictionary type does not promise to keep. Adding an item whose ItemId is already present throws
 * ArgumentException, through Add, AddRange, Insert and the int indexer's re-keying path alike. The
 * dictionary is created on first use by InternalCollection, and every member reaches it through
 * that property.
 */
using System;

using System.Linq;

using System.Collections;
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Shared.ProcessingQueues
{
    public sealed class ProcessingQueueItemCollection : IList<ProcessingQueueItem>, IProcessingQueueItemCollection
    {
        /// <summary>
        /// Creates the dictionary lazily, so a new collection allocates nothing until first
        /// touched.
        /// </summary>
        private Dictionary<Guid, ProcessingQueueItem> InternalCollection
        {
            get
            {
                if (this._collection == null)
                {
                    this._collection = new Dictionary<Guid, ProcessingQueueItem>();
                }
                return this._collection;
            }
        }
        private Dictionary<Guid, ProcessingQueueItem> _collection;

        /// <summary>
        /// The getter throws KeyNotFoundException for an unknown id; the setter adds a new entry
        /// when the id is absent and replaces the stored item otherwise.
        /// </summary>
        public ProcessingQueueItem this[Guid id]
        {
            get
            {
                return this.InternalCollection[id];
            }
            set
            {
                this.InternalCollection[id] = value;
            }
        }

        public ProcessingQueueItem this[Int32 index]
        {
            get
            {
                // Copies all pairs into a new list on each read, so every positional read costs
                // O(n); an out-of-range index throws ArgumentOutOfRangeException from that list.
                return this.InternalCollection.ToList()[index].Value;
            }
            set
            {
                if (index < 0 || index >= this.InternalCollection.Count)
                {
                    throw new ArgumentOutOfRangeException("index");
                }

                Int32 counter = 0;
                foreach (KeyValuePair<Guid, ProcessingQueueItem> kvp in this.InternalCollection)
                {
                    if (counter == index)
                    {
                        // Replaces the value under the existing key. If value has a different
                        // ItemId, it is stored under its own ItemId and the old entry is removed.
                        if (value != null && value.ItemId != kvp.Key)
                        {
                            // Add runs before Remove, so if value.ItemId already exists Add throws
                            // and the old entry is kept.
                            this.InternalCollection.Add(value.ItemId, value);
                            this.InternalCollection.Remove(kvp.Key);
                        }
                        else
                        {
                            // A null value is stored under the existing key, since there is no
                            // ItemId to re-key by.
                            this[kvp.Key] = value;
                        }
                        // The loop must stop right after the dictionary changes, because advancing
                        // an enumeration after an Add throws InvalidOperationException.
                        break;
                    }
                    counter++;
                }
            }
        }

        public Int32 Count { get { return this.InternalCollection.Count; } }
        public Boolean IsReadOnly { get { return false; } }

        public ProcessingQueueItemCollection()
        { }

        public ProcessingQueueItemCollection(IEnumerable<ProcessingQueueItem> items)
            : this()
        {
            this.AddRange(items);
        }

        /// <summary>
        /// ContainsKey rules out missing ids quickly; the scan then reads through the int indexer,
        /// which copies the dictionary each time, so an id at position 2 costs three full copies
        /// before returning 2.
        /// </summary>
        public Int32 IndexOf(Guid id)
        {
            Int32 retValue = -1;
            if (this.InternalCollection.ContainsKey(id))
            {
                for (Int32 i = 0; i < this.InternalCollection.Count; i++)
                {
                    if (this[i].ItemId == id)
                    {
                        retValue = i;
                        break;
                    }
                }
            }
            return retValue;
        }

        /// <summary>
        /// Matches by ItemId rather than by reference, so another instance with the same ItemId is
        /// found; null gives -1.
        /// </summary>
        public Int32 IndexOf(ProcessingQueueItem item)
        {
            Int32 retValue = -1;
            if (item != null)
            {
                retValue = this.IndexOf(item.ItemId);
            }
            return retValue;
        }

        /// <summary>
        /// The item goes in through the dictionary by its ItemId just like Add, so its position
        /// follows the dictionary's order rather than the index passed in.
        /// </summary>
        void IList<ProcessingQueueItem>.Insert(Int32 index, ProcessingQueueItem item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            this.InternalCollection.Add(item.ItemId, item);
        }

        /// <summary>
        /// Enumeration stops right after the removal so the modified dictionary is not enumerated
        /// further.
        /// </summary>
        public void RemoveAt(Int32 index)
        {
            if (index < 0 || index >= this.InternalCollection.Count)
            {
                throw new ArgumentOutOfRangeException("index");
            }

            Int32 counter = 0;
            foreach (KeyValuePair<Guid, ProcessingQueueItem> kvp in this.InternalCollection)
            {
                if (counter == index)
                {
                    this.InternalCollection.Remove(kvp.Key);
                    break;
                }
                counter++;
            }
        }

        public void Add(ProcessingQueueItem item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            // Dictionary.Add throws ArgumentException when this ItemId is already stored.
            this.InternalCollection.Add(item.ItemId, item);
        }

        /// <summary>
        /// Items are added one at a time, so a null or duplicate part way through throws after the
        /// earlier items are already in.
        /// </summary>
        public void AddRange(IEnumerable<ProcessingQueueItem> items)
        {
            if (items == null)
            {
                throw new ArgumentNullException("items");
            }

            foreach (ProcessingQueueItem pqi in items)
            {
                this.Add(pqi);
            }
        }

        public void Clear()
        {
            this.InternalCollection.Clear();
        }

        public Boolean Contains(ProcessingQueueItem item)
        {
            return item == null ? false : this.IndexOf(item) >= 0;
        }

        /// <summary>
        /// Copies the items in dictionary order and throws as Dictionary.ValueCollection.CopyTo
        /// does when the array is null or too small.
        /// </summary>
        public void CopyTo(ProcessingQueueItem[] array, Int32 arrayIndex)
        {
            this.InternalCollection.Values.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// A null item gives index -1 and returns false before ItemId is read; otherwise the entry
        /// is removed by ItemId, which may be a different instance with the same ItemId.
        /// </summary>
        public Boolean Remove(ProcessingQueueItem item)
        {
            Int32 index = this.IndexOf(item);
            Boolean retValue = false;
            if (index >= 0)
            {
                retValue = this.InternalCollection.Remove(item.ItemId);
            }
            return retValue;
        }

        /// <summary>
        /// Enumerates the stored items directly, so changing the collection during a foreach ends
        /// that enumeration with InvalidOperationException.
        /// </summary>
        public IEnumerator<ProcessingQueueItem> GetEnumerator()
        {
            return this.InternalCollection.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
