/*
 * Bundles a root type, a list of node-to-preference pairs and a control Type. The public
 * constructor rejects a null for any of them, so only the default value, exposed as Null, leaves
 * them unset. GetPreferenceID looks up a property's preference id through the pairs, falling back
 * to its subtree, and ContainsPreference only tests whether that result has a value.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Tortara.Framework.WebAPI.Shared
{
    public struct GenericPropertyTreeArgs
    {
        /// <summary>
        /// This is null in a default instance; the Preferences getter and setter create it on first
        /// use, so Preferences never returns null.
        /// </summary>
        private List<GenericPropertyNodePreferenceKeyValue> _preferenceIDs;

        public static GenericPropertyTreeArgs Null
        {
            get { return new GenericPropertyTreeArgs(); }
        }

        public Boolean IsNull
        {
            // An instance from the public constructor is never null here, even with no
            // preferences, because Root and ControlType are set.
            get { return Root == null && !Preferences.Any() && ControlType == null; }
        }

        public GenericRootType Root { get; private set; }

        public IReadOnlyList<GenericPropertyNodePreferenceKeyValue> Preferences
        {
            get
            {
                if (_preferenceIDs == null) { _preferenceIDs = new List<GenericPropertyNodePreferenceKeyValue>(); }
                return _preferenceIDs.AsReadOnly();
            }

            private set
            {
                if (_preferenceIDs == null) { _preferenceIDs = new List<GenericPropertyNodePreferenceKeyValue>(); }
                else { _preferenceIDs.Clear(); }

                _preferenceIDs.AddRange(value);
            }
        }

        public Type ControlType { get; private set; }

        public GenericPropertyTreeArgs(GenericRootType root, IEnumerable<GenericPropertyNodePreferenceKeyValue> propertyPreferences, Type controlType) : this()
        {
            if (root == null) { throw new ArgumentNullException("root"); }
            if (propertyPreferences == null) { throw new ArgumentNullException("propertyPreferences"); }
            if (controlType == null) { throw new ArgumentNullException("controlType"); }

            Root = root;
            Preferences = propertyPreferences.ToList();
            ControlType = controlType;
        }

        /// <summary>
        /// Checks the property itself first, then its children in order, depth first, and returns
        /// the first id found. Example: with pairs [(5, 12)], a property 1 whose child 3 has a
        /// child 5 misses on 1 and on 3, then returns 12. With no match or a null property the
        /// result is null.
        /// </summary>
        public Int32? GetPreferenceID(GenericProperty property)
        {
            var result = default(Int32?);

            if (property != null)
            {
                if (Preferences.Where(p => p.PropertyTreeNodeID == property.PropertyId).Any())
                {
                    // If several pairs name the same node, the first one in the list wins.
                    result = Preferences.Where(p => p.PropertyTreeNodeID == property.PropertyId).FirstOrDefault().PreferenceID;
                }
                else if (property.Children.Count > 0)
                {
                    // If we haven't found a preference ID for this node search the children
                    foreach (var child in property.Children)
                    {
                        result = GetPreferenceID(child);
                        if (result.HasValue)
                        {
                            break;
                        }
                    }
                }
            }

            return result;
        }

        public Boolean ContainsPreference(GenericProperty property)
        {
            return GetPreferenceID(property).HasValue;
        }
    }
}
