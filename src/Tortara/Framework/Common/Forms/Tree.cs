using System;
using System.Windows.Forms;

using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Controls;
using Tortara.Framework.WebAPI.Shared;

namespace Tortara.Framework.Common.Forms
{
    /// <summary>
    /// Key_ID strings stored in node tags are read back by splitting on '-', so every helper here
    /// assumes the six-part layout &lt;parent-level-objecttype-itemtype-id-deleted&gt;.
    /// </summary>
    public static class Tree
    {
        #region Constructors / Destructors
        #endregion Constructors / Destructors

        #region Constants
        private const string CLASS_NAME = "Tree";
        #endregion Constants

        #region Methods

        /// <summary>
        /// Adds one node under parent with its Key_ID as the tag; no image or deleted colouring is
        /// applied here, unlike BuildTree.
        /// </summary>
        public static void AddNodeToTree(NTreeView tree, ITreeNode iNode, TreeNode parent)
        {
            // the method name - for exceptions & tracing purposes
            string METHOD_NAME = "AddNodeToTree";

    		// Every failure leaves as a TortaraException: existing ones get this class and method
    		// pushed onto their call stack, anything else is wrapped with it.
    		try
            {
                TreeNode node = new TreeNode(iNode.Description);
                node.Tag = iNode.Key_ID;
                parent.Nodes.Add(node);
    		}
    		catch(TortaraException tortaraException)
    		{
                // add class and method where exception occurred
                tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                // rethrow
                throw tortaraException;
    		}
    		catch(Microsoft.Data.SqlClient.SqlException sqlException)
    		{
        		throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlException);
    		}
    		catch(Exception genericException)
    		{
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, genericException);
    		}
        }

        /// <summary>
        /// Finds the tree node given a key.
        /// </summary>
        /// <param name="nodeCol"></param>
        /// <param name="nodeKey"></param>
        /// <returns></returns>
        public static TreeNode FindNode(TreeNodeCollection nodeCol, string nodeKey)
        {
            // the method name - for exceptions & tracing purposes
            string METHOD_NAME = "FindNode";

    		try
            {
                // Stays null when nothing matches, including when nodeCol is empty.
                TreeNode node = null;
                foreach(TreeNode treeNode in nodeCol)
                {
                    // Every node visited must have a non-null Tag; ToString on a null tag throws
                    // and is wrapped as a TortaraException.
                    if (treeNode.Tag.ToString() == nodeKey)
                    {
                        node = treeNode;
                        break;
                    }
                    else
                    {
                        if (treeNode.Nodes.Count > 0)
                        {
                            // A match in a subtree ends the search at this level too; otherwise
                            // the loop goes on to the next sibling.
                            node = FindNode(treeNode.Nodes, nodeKey);
                            if (node != null)
                            {
                                break;
                            }
                        }
                    }
                }
                return node;
    		}
    		catch(TortaraException tortaraException)
    		{
                // add class and method where exception occurred
                tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                // rethrow
                throw tortaraException;
    		}
    		catch(Microsoft.Data.SqlClient.SqlException sqlException)
    		{
        		throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlException);
    		}
    		catch(Exception genericException)
    		{
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, genericException);
    		}
        }

        /// <summary>
        /// Gets the id from the node's key.
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public static int GetIdFromNode(TreeNode node)
        {
            // the method name - for exceptions & tracing purposes
            string METHOD_NAME = "GetIdFromNode";

    		try
            {
                // Splitting on '-' means no key part may contain a minus sign; a negative value
                // would shift every later index.
                string[] nodeKey = node.Tag.ToString().Split('-');
                // Part 4 is the id, e.g. "<12-2-5-3-40-0>" gives 40.
                return Convert.ToInt32(nodeKey[4]);
     		}
    		catch(TortaraException tortaraException)
    		{
                // add class and method where exception occurred
                tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                // rethrow
                throw tortaraException;
    		}
    		catch(Microsoft.Data.SqlClient.SqlException sqlException)
    		{
        		throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlException);
    		}
    		catch(Exception genericException)
    		{
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, genericException);
    		}
        }

        /// <summary>
        /// Gets the parent id from the node's key.
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public static int GetParentIdFromNode(TreeNode node)
        {
            // the method name - for exceptions & tracing purposes
            string METHOD_NAME = "GetParentIdFromNode";

    		try
            {
                string[] nodeKey = node.Tag.ToString().Split('-');
                // Part 0 carries the opening '<' of the key, which must be stripped before
                // parsing, e.g. "<12" gives 12.
                return Convert.ToInt32(nodeKey[0].TrimStart('<'));
     		}
    		catch(TortaraException tortaraException)
    		{
                // add class and method where exception occurred
                tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                // rethrow
                throw tortaraException;
    		}
    		catch(Microsoft.Data.SqlClient.SqlException sqlException)
    		{
        		throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlException);
    		}
    		catch(Exception genericException)
    		{
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, genericException);
    		}
        }

        /// <summary>
        /// Gets the object type from the node's key.
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public static int GetObjectTypeFromNode(TreeNode node)
        {
            // the method name - for exceptions & tracing purposes
            string METHOD_NAME = "GetTypeFromNode";

    		try
            {
                string[] nodeKey = node.Tag.ToString().Split('-');
                // Part 2 is the object type, e.g. "<12-2-5-3-40-0>" gives 5.
                return Convert.ToInt32(nodeKey[2]);
     		}
    		catch(TortaraException tortaraException)
    		{
                // add class and method where exception occurred
                tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                // rethrow
                throw tortaraException;
    		}
    		catch(Microsoft.Data.SqlClient.SqlException sqlException)
    		{
        		throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlException);
    		}
    		catch(Exception genericException)
    		{
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, genericException);
    		}
        }

        /// <summary>
        /// Gets the level from the node's key.
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public static int GetLevelFromNode(TreeNode node)
        {
            // the method name - for exceptions & tracing purposes
            string METHOD_NAME = "GetLevelFromNode";

    		try
            {
                string[] nodeKey = node.Tag.ToString().Split('-');
                // Part 1 is the level, e.g. "<12-2-5-3-40-0>" gives 2.
                return Convert.ToInt32(nodeKey[1]);
     		}
    		catch(TortaraException tortaraException)
    		{
                // add class and method where exception occurred
                tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                // rethrow
                throw tortaraException;
    		}
    		catch(Microsoft.Data.SqlClient.SqlException sqlException)
    		{
        		throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlException);
    		}
    		catch(Exception genericException)
    		{
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, genericException);
    		}
        }

        /// <summary>
        /// Gets the item type from the node's key.
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public static int GetItemTypeFromNode(TreeNode node)
        {
            // the method name - for exceptions & tracing purposes
            string METHOD_NAME = "GetTypeFromNode";

    		try
            {
                string[] nodeKey = node.Tag.ToString().Split('-');
                // Part 3 is the item type, e.g. "<12-2-5-3-40-0>" gives 3.
                return Convert.ToInt32(nodeKey[3]);
     		}
    		catch(TortaraException tortaraException)
    		{
                // add class and method where exception occurred
                tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                // rethrow
                throw tortaraException;
    		}
    		catch(Microsoft.Data.SqlClient.SqlException sqlException)
    		{
        		throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlException);
    		}
    		catch(Exception genericException)
    		{
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, genericException);
    		}
        }

        /// <summary>
        /// Gets the deleted flag from the node's key.
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public static bool GetDeletedFromNode(TreeNode node)
        {
            // the method name - for exceptions & tracing purposes
            string METHOD_NAME = "GetDeletedFromNode";

    		try
            {
                string[] nodeKey = node.Tag.ToString().Split('-');
                // Part 5 carries the closing '>' of the key. Convert.ToBoolean accepts only "True"
                // or "False" text, so a "0" flag is mapped to "False" and a "1" flag to "True"
                // first; any other text must already be "True" or "False" or the conversion throws.
                if (nodeKey[5].TrimEnd('>') == "0")
                {
                    nodeKey[5] = "False";
                }
                else if (nodeKey[5].TrimEnd('>') == "1")
                {
                    nodeKey[5] = "True";
                }
                return Convert.ToBoolean(nodeKey[5].TrimEnd('>'));
     		}
    		catch(TortaraException tortaraException)
    		{
                // add class and method where exception occurred
                tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                // rethrow
                throw tortaraException;
    		}
    		catch(Microsoft.Data.SqlClient.SqlException sqlException)
    		{
        		throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlException);
    		}
    		catch(Exception genericException)
    		{
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, genericException);
    		}
        }

        /// <summary>
        /// Gets the master parent from node.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <returns></returns>
        public static TreeNode GetMasterParentFromNode(TreeNode node)
        {
            // the method name - for exceptions & tracing purposes
            string METHOD_NAME = "GetMasterParentFromNode";

    		try
            {
                // A node with no parent is itself the root and is returned as is.
                if (node.Parent != null)
                {
                    TreeNode parent = node.Parent;
                    // Walks up until the topmost ancestor, the node held directly by the tree
                    // view's own collection.
                    while (parent.Parent != null)
                    {
                        parent = parent.Parent;
                    }
                    return parent;
                }
                else
                {
                    return node;
                }
     		}
    		catch(TortaraException tortaraException)
    		{
                // add class and method where exception occurred
                tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                // rethrow
                throw tortaraException;
    		}
    		catch(Microsoft.Data.SqlClient.SqlException sqlException)
    		{
        		throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlException);
    		}
    		catch(Exception genericException)
    		{
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, genericException);
    		}
        }

        /// <summary>
        /// Builds the tree.
        /// </summary>
        /// <param name="nodeCol">The node col.</param>
        /// <param name="iNodeCollection">The i node collection.</param>
        public static void BuildTree(TreeNodeCollection nodeCol, ITreeNodeCollectionInterface iNodeCollection)
        {
            // the method name - for exceptions & tracing purposes
            string METHOD_NAME = "BuildTree";

    		try
            {
                // Clearing first keeps a rebuild from appending duplicates to nodes already shown.
                nodeCol.Clear();
                // first handle the site level nodes
                foreach (ITreeNode iNodeMember in iNodeCollection.Members)
                {
                    TreeNode levelNode = new TreeNode(iNodeMember.Description);
                    levelNode.Tag = iNodeMember.Key_ID;
                    levelNode.ImageIndex = iNodeMember.Image_Index;
                    // Deleted items stay in the tree but are drawn grey; Color.Empty puts back the
                    // tree's default text colour for the rest.
                    if (iNodeMember.Is_Deleted)
                    {
                        levelNode.ForeColor = System.Drawing.Color.Gray;
                    }
                    else
                    {
                        levelNode.ForeColor = System.Drawing.Color.Empty;
                    }
                    //site node
                    nodeCol.Add(levelNode);
                    // Children are built after the node is added, so each subtree ends up under
                    // its own site node.
                    BuildTree(levelNode.Nodes, iNodeMember.Children);

                }
     		}
    		catch(TortaraException tortaraException)
    		{
                // add class and method where exception occurred
                tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                // rethrow
                throw tortaraException;
    		}
    		catch(Microsoft.Data.SqlClient.SqlException sqlException)
    		{
        		throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlException);
    		}
    		catch(Exception genericException)
    		{
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, genericException);
    		}
        }

        /// <summary>
        /// Builds the tree.
        /// </summary>
        /// <param name="nodeCol">The node col.</param>
        /// <param name="iNodeCol">The i node col.</param>
        private static void BuildTree(TreeNodeCollection nodeCol, ITreeNodeCollection iNodeCol)
        {
            // the method name - for exceptions & tracing purposes
            string METHOD_NAME = "BuildTree";

    		try
            {
                if (iNodeCol != null)
                {
                    // Clearing only when children are given means a null collection never wipes
                    // nodes that are already there.
                    nodeCol.Clear();
                    foreach(ITreeNode iNode in iNodeCol)
                    {
                        TreeNode node = new TreeNode(iNode.Description);
                        node.Tag = iNode.Key_ID;
                        node.ImageIndex = iNode.Image_Index;
                        if (iNode.Is_Deleted)
                        {
                            node.ForeColor = System.Drawing.Color.Gray;
                        }
                        else
                        {
                            node.ForeColor = System.Drawing.Color.Empty;
                        }
                        nodeCol.Add(node);
                        // Recursion depth follows the depth of the server-supplied hierarchy.
                        BuildTree(node.Nodes, iNode.Children);
                    }
                }
     		}
    		catch(TortaraException tortaraException)
    		{
                // add class and method where exception occurred
                tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                // rethrow
                throw tortaraException;
    		}
    		catch(Microsoft.Data.SqlClient.SqlException sqlException)
    		{
        		throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlException);
    		}
    		catch(Exception genericException)
    		{
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, genericException);
    		}
        }

        /// <summary>
        /// Gets the last node index.
        /// </summary>
        /// <param name="nodeCol">The node col.</param>
        /// <returns>index value (zero based) or null</returns>
        public static int? GetLastNodeIndexOfType(TreeNodeCollection nodeCol, int type_id)
        {
            // the method name - for exceptions & tracing purposes
            string METHOD_NAME = "GetLastNodeIndexOfType";

    		try
            {
                int? returnIndex = null;
                int startingNodeType;
                int index = 0;
                // The caller's type is the reference type; an empty collection
                // returns null straight away (the caller appends: Mono refuses an index past the end).
                if (nodeCol.Count > 0)
                {
                    startingNodeType = type_id;
                }
                else
                {
                    return null;
                }
                    
                foreach (TreeNode node in nodeCol)
                {
                    // Each node of the reference type moves the index to it, so the last one's is
                    // returned, e.g. types 7,5,5 give 2 for type 5; none of that type gives null.
                    if (startingNodeType == GetObjectTypeFromNode(node))
                    {
                        returnIndex = index;
                    }
                    index++;
                }
                return returnIndex;
     		}
    		catch(TortaraException tortaraException)
    		{
                // add class and method where exception occurred
                tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                // rethrow
                throw tortaraException;
    		}
    		catch(Microsoft.Data.SqlClient.SqlException sqlException)
    		{
        		throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlException);
    		}
    		catch(Exception genericException)
    		{
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, genericException);
    		}
        }
        #endregion Methods
    }
}
