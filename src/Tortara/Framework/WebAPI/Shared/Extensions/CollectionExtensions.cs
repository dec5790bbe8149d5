using System;
using System.Collections.Generic;
using System.Linq;

namespace Tortara.Framework.WebAPI.Shared.Extensions
{
    public static class CollectionExtensions
    {
        /// <summary>
        /// Returns true when both arrays are null. Returns false when exactly one is null.
        /// Otherwise compares length and bytes.
        /// </summary>
        public static bool SpansEqual(this byte[] baseArray, byte[] comparisonArray)
        {
            var ret = false;
            if (baseArray == null && comparisonArray == null)
            {
                ret = true;
            }
            else if (baseArray != null && comparisonArray != null)
            {
                ret = baseArray.AsSpan().SequenceEqual(comparisonArray);
            }
            return ret;
        }

        /// <summary>
        /// Adds the elements of the specified collection to the end of the System.Collections.Generic.ICollection`1.
        /// </summary>
        /// <typeparam name="T">The type of elements in the collection.</typeparam>
        /// <param name="list">The list to which the values should be added.</param>
        /// <param name="items">The collection whose elements should be added to the system.collections.generic.icollection`1. The collection itself cannot be null, but it can
        /// contain elements that are null, if type T is a reference type.</param>
        /// <exception cref="System.ArgumentNullException">list
        /// or
        /// items</exception>
        public static void AddRange<T>(this IList<T> list, IEnumerable<T> items)
        {
            if (list == null)
            {
                throw new ArgumentNullException("list");
            }

            if (items == null)
            {
                throw new ArgumentNullException("items");
            }

            foreach (var item in items)
            {
                list.Add(item);
            }
        }

        /// <summary>
        /// Gets a <see cref="System.Collections.Generic.IReadOnlyList{T}"/> wrapper around the <see cref="System.Collections.Generic.IList{T}"/>.
        /// </summary>
        /// <typeparam name="T">The type of elements in the list.</typeparam>
        /// <param name="list">The list being wrapped.</param>
        /// <returns>
        /// A <see cref="System.Collections.Generic.IReadOnlyList{T}"/> wrapper around the current <see cref="System.Collections.Generic.IList{T}"/>.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">list</exception>
        /// <exception cref="System.ArgumentNullException">list</exception>
        public static IReadOnlyList<T> AsReadOnly<T>(this IList<T> list)
        {
            if (list == null)
            {
                throw new ArgumentNullException("list");
            }

            // Any list other than List<T> gets a ReadOnlyCollection wrapper. In both cases this is
            // a view, so later changes to the source list show through.
            if (!(list is List<T>))
            {
                return new System.Collections.ObjectModel.ReadOnlyCollection<T>(list);
            }

            return (list as List<T>).AsReadOnly();
        }

        /// <summary>
        /// Performs the specified action on each element of the <see cref="IEnumerable{T}">specified collection</see>. The collection itself cannot be null, but it can contain elements that are null, if type T is a reference
        /// type.
        /// </summary>
        /// <typeparam name="T">The type of elements in the collection</typeparam>
        /// <param name="collection">The collection of elements to enumerate.</param>
        /// <param name="action">The <see cref="Action{T}">action</see> to perform on each element of the collection.</param>
        /// <exception cref="System.ArgumentNullException">
        /// collection
        /// or
        /// action
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// collection
        /// or
        /// action
        /// </exception>
        public static void ForEach<T>(this IEnumerable<T> collection, Action<T> action)
        {
            if (collection == null)
            {
                throw new ArgumentNullException("collection");
            }

            if (action == null)
            {
                throw new ArgumentNullException("action");
            }

            // Any() starts an enumeration before the foreach, so a single-pass sequence may be
            // consumed or enumerated twice.
            if (collection.Any())
            {
                foreach (var element in collection)
                {
                    action(element);
                }
            }
        }

        /// <summary>
        /// Builds a delimited list from the elements of the specified collection.
        /// </summary>
        /// <typeparam name="T">The type of elements in the collection</typeparam>
        /// <param name="collection">The collection of elements to enumerate.</param>
        /// <param name="delimiter">The delimiter to insert into the list.</param>
        /// <returns>
        ///   A <see cref="string"/> holding the elements separated by the delimiter.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">collection</exception>
        /// <exception cref="ArgumentNullException">collection</exception>
        public static string ToString<T>(this IEnumerable<T> collection, string delimiter)
        {
            if (collection == null)
            {
                throw new ArgumentNullException("collection");
            }

            var sBuilder = new System.Text.StringBuilder();
            // Buffered into an array so the last index is known and the delimiter can be left off
            // after the final element.
            var collectionAsArray = collection.ToArray();

            for (int i = 0; i < collectionAsArray.Length; i++)
            {
                sBuilder.Append(collectionAsArray[i].ToString());
                if (i < (collectionAsArray.Length - 1))
                {
                    sBuilder.Append(delimiter);
                }
            }

            return sBuilder.ToString();
        }

        /// <summary>
        /// Determines whether any element of the specified collection satisfies the condition.
        /// </summary>
        /// <typeparam name="T">The type of elements in the collection</typeparam>
        /// <param name="collection">The collection of elements to enumerate.</param>
        /// <param name="predicate">The condition to test each element against.</param>
        /// <returns>
        ///   <c>true</c> if an element satisfies the condition; otherwise, <c>false</c>.
        /// </returns>
        public static bool Exists<T>(this IEnumerable<T> collection, Func<T, bool> predicate)
        {
            var doesExist = false;
            if ((collection != null) && collection.Any())
            {
                doesExist = collection.Where(predicate).Any();
            }

            return doesExist;
        }

        /// <summary>
        /// Adds elements to the end of the collection
        /// </summary>
        /// <typeparam name="TKey">The key type of elements in the collection.</typeparam>
        /// <typeparam name="TValue">The value type of elements in the collection.</typeparam>
        /// <param name="collection">The collection to which the Key / Value pairs should be added.</param>
        /// <param name="values">The Key / Values pairs to append to the list. The collection itself cannot be null, but it can contain elements that are null, if type T is a reference type.</param>
        /// <exception cref="System.ArgumentNullException">
        /// collection
        /// or
        /// values
        /// </exception>
        public static void AddRange<TKey, TValue>(this ICollection<KeyValuePair<TKey, TValue>> collection, IEnumerable<KeyValuePair<TKey, TValue>> values)
        {
            if (collection == null)
            {
                throw new ArgumentNullException("collection");
            }
            if (values == null)
            {
                throw new ArgumentNullException("values");
            }
            foreach (var value in values)
            {
                collection.Add(value);
            }
        }

        /// <summary>
        /// Casts the element int a collection to a different type..
        /// </summary>
        /// <typeparam name="T">The original type of the collection.</typeparam>
        /// <typeparam name="TResult">The type to which data should be casted.</typeparam>
        /// <param name="collection">The collection.</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentNullException">collection</exception>
        /// <exception cref="ArgumentNullException">collection</exception>
        public static IEnumerable<TResult> CastEachElement<T, TResult>(this IEnumerable<T> collection)
        {
            if (collection == null)
            {
                throw new ArgumentNullException("collection");
            }

            foreach (var element in collection)
            {
                yield return (TResult)Convert.ChangeType(element, typeof(TResult));
            }
        }
    }
}
