/*
 * Pairs a property tree node id with a preference id and uses the pair (0, 0) as its null value;
 * only the two ids are serialised to JSON.
 */
using System;
using Newtonsoft.Json;

namespace Tortara.Framework.WebAPI.Shared
{
    public struct GenericPropertyNodePreferenceKeyValue
    {
        [JsonIgnore]
        public static GenericPropertyNodePreferenceKeyValue Null
        {
            get
            {
                return new GenericPropertyNodePreferenceKeyValue(0, 0);
            }
        }

        [JsonIgnore]
        public Boolean IsNull
        {
            get
            {
                // Any pair with both ids zero counts as null, including one built from a property
                // whose PropertyId is 0.
                return PropertyTreeNodeID == 0 && PreferenceID == 0;
            }
        }

        [JsonProperty]
        public Int32 PropertyTreeNodeID
        {
            get;
            set;
        }

        [JsonProperty]
        public Int32 PreferenceID
        {
            get;
            set;
        }

        public GenericPropertyNodePreferenceKeyValue(Int32 propertyTreeNodeID, Int32 preferenceID)
            : this()
        {
            this.PropertyTreeNodeID = propertyTreeNodeID;
            this.PreferenceID = preferenceID;
        }

        /// <summary>
        /// The null test in the chained call keeps it from dereferencing null before the body runs,
        /// so a null property throws ArgumentNullException.
        /// </summary>
        public GenericPropertyNodePreferenceKeyValue(GenericProperty property, Int32 preferenceID)
            : this((property == null) ? 0 : property.PropertyId, preferenceID)
        {
            if (property == null) { throw new ArgumentNullException("property"); }
        }
    }
}
