/*
 * Keeps GenericProperty items ordered by PropertyId or by Row then Column, as SortMode says, when
 * they arrive through InsertSorted. Lookups by id scan the list with SingleOrDefault, so they
 * throw InvalidOperationException if two items share an id. InsertSorted skips ids already
 * present, but the inherited Add and Insert neither check ids nor keep the order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Tortara.Framework.WebAPI.Shared
{
    /// <summary>
    /// List of GenericProperty kept in order by InsertSorted; the indexer, Remove and Contains look
    /// items up by PropertyId rather than by position.
    /// </summary>
    // The items go over the wire as a JSON array: as an opt-in object with no member opted in, a
    // property tree's nodes were sent and read as none.
    [JsonArray]
    public class GenericPropertyCollection : List<GenericProperty>
    {
        /// <summary>
        /// Dictates how the collection should sort items added.
        /// </summary>
        public enum SortModes
        {
            PropertyId,
            GridLocation
        }

        /// <summary>
        /// Only InsertSorted reads this; changing it leaves existing items where they are and only
        /// decides where later items go.
        /// </summary>
        private SortModes sortMode;
        public SortModes SortMode
        {
            get { return sortMode; }
            set { sortMode = value; }
        }

        private const String CLASS_NAME = "GenericPropertyCollection";

        public GenericPropertyCollection()
        {
            this.SortMode = SortModes.PropertyId;
        }

        /// <summary>
        /// The key is parsed per item with Convert.ToInt32: "7" finds PropertyId 7, a non-numeric
        /// key throws FormatException, a null key reads as 0, and an empty list returns null
        /// without parsing.
        /// </summary>
        public new GenericProperty this[String PropertyId]
        {
            get
            {
                return this.Where(i => i.PropertyId == Convert.ToInt32(PropertyId)).SingleOrDefault();
            }
            set
            {
                GenericProperty item = this.Where(i => i.PropertyId == Convert.ToInt32(PropertyId)).SingleOrDefault();
                // When no item has that id, item is null, IndexOf returns -1 and the assignment
                // below throws ArgumentOutOfRangeException; an int index picks the base List
                // indexer, not this string one.
                int index = this.IndexOf(item);

                this[index] = value;
            }
        }

        public void Remove(Int32 PropertyId)
        {
            {
                try
                {
                    var item = this.Where(i => i.PropertyId == PropertyId).SingleOrDefault();

                    if (item != null)
                    {
                        // The argument is a GenericProperty, so this resolves to the base
                        // List.Remove, not back to this overload.
                        this.Remove(item);
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        public new bool Contains(Int32 PropertyId)
        {
            {
                try
                {
                    if (this.Where(i => i.PropertyId == PropertyId).SingleOrDefault() != null)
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
        }

        /// <summary>
        /// Scans from the front for the first item that sorts after the new one and inserts before
        /// it, so equal keys land after the ones already there. In PropertyId mode, ids [3, 5, 9]
        /// plus 7 stops at index 2 and gives [3, 5, 7, 9]. In GridLocation mode, (1,2) added to
        /// [(1,1), (1,3), (2,0)] stops at (1,3), index 1.
        /// </summary>
        public void InsertSorted(GenericProperty item)
        {
            try
            {
                if (!Contains(item.PropertyId))
                {
                    int i = 0;

                    while (i < this.Count)
                    {
                        if ((this.sortMode == SortModes.PropertyId && this[i].PropertyId > item.PropertyId) ||
                            (this.sortMode == SortModes.GridLocation && 
                                ((this[i].Row > item.Row) || (this[i].Row == item.Row && this[i].Column > item.Column))))
                            break;

                        i++;
                    }

                    if (this.sortMode == SortModes.GridLocation)
                    {
                        this.Insert(i, item);
                    }
                    else
                    {
                        this.Insert(i, item);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
