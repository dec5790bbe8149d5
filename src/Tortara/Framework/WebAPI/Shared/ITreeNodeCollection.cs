/*
 * A BindingList of ITreeNode that serves as the child list of tree nodes such as NodeHeader.
 */
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Shared.Extensions;
using Tortara.Framework.WebAPI.Shared.UtilClasses;
using System.ComponentModel;

namespace Tortara.Framework.WebAPI.Shared
{
    public class ITreeNodeCollection : BindingList<ITreeNode>
    {


        public ITreeNodeCollection()
        {

        }

        public ITreeNodeCollection Members
        {
            get
            {
                // Members always returns null and never returns this collection.
                return null;
            }
        }
    }
}
