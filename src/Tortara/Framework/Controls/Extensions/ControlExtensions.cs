/*
 * Walks a WinForms control tree in both directions: GetFlattenedChildren collects every
 * descendant, and GetRoot climbs parent links to the topmost ancestor. Both methods recurse, one
 * step per nesting level.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Tortara.Framework.Controls.Extensions
{
    public static class ControlExtensions
    {
        /// <summary>
        /// Builds a depth-first, pre-order list of all descendants, not including root itself: each
        /// child comes directly before its own subtree. A control with no children yields an empty
        /// list, never null.
        /// </summary>
        public static IEnumerable<Control> GetFlattenedChildren(this Control root)
        {
            if (root == null)
            {
                throw new ArgumentNullException(nameof(root));
            }

            var children = new List<Control>();
            IEnumerable<Control> grandChildren = null;

            if (root.HasChildren)
            {
                foreach (Control child in root.Controls)
                {
                    children.Add(child);
                    grandChildren = GetFlattenedChildren(child);

                    if (grandChildren != null && grandChildren.Any())
                    {
                        children.AddRange(grandChildren);
                    }
                }
            }

            return children;
        }

        /// <summary>
        /// Returns the topmost ancestor, never leaf itself; a control without a parent gives null.
        /// For example, with leaf inside A inside B: parent is A, A has a parent, so GetRoot(A)
        /// returns B.
        /// </summary>
        public static Control GetRoot(this Control leaf)
        {
            if (leaf == null)
            {
                throw new ArgumentNullException(nameof(leaf));
            }

            Control parent = leaf.Parent;

            if (parent != null && parent.Parent != null)
            {
                parent = GetRoot(parent);
            }

            return parent;
        }
    }
}
