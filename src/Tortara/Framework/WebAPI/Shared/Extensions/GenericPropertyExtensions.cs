/*
 * Finds a node in a GenericProperty tree by PropertyId, using a depth-first search that checks
 * each node before its children. It returns null for a null root, for an id of zero or less, or
 * when nothing matches.
 */
using Tortara.Framework.WebAPI.Shared;
using System.Linq;

namespace Tortara.Framework.WebAPI.Shared.Extensions
{
    public static class GenericPropertyExtensions
    {
        public static GenericProperty GetProperty (this GenericProperty prop, int propertyID)
        {
            GenericProperty property = null;
            // Each recursive call repeats this guard, so a null child is skipped rather than
            // dereferenced.
            if (prop != null && propertyID > 0)
            {
                if (prop.PropertyId == propertyID)
                {
                    property = prop;
                }
                else if (prop.Children != null && prop.Children.Any())
                {
                    // Children are searched in order, and the loop stops at the first hit. If ids
                    // are duplicated, the first match in this order wins.
                    foreach (var child in prop.Children)
                    {
                        property = child.GetProperty(propertyID);
                        if (property != null)
                        {
                            break;
                        }
                    }
                }
            }
            return property;
        }
    }
}
