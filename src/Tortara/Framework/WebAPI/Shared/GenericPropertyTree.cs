/*
 * Builds a tree of GenericProperty nodes passed one at a time to AddToTree: the first node becomes
 * Root and each later one is handed to the root's own AddToTree with its ParentPropertyId. Every
 * node is also listed in Nodes, and those with a nonzero ControlTypeId also in LeafNodes, each
 * through InsertSorted in that collection's sort mode, which is PropertyId by default. Callers
 * must add the intended root first, as its ParentPropertyId is not checked. RootId and RootTypeId
 * are only stored here.
 */
using System;

namespace Tortara.Framework.WebAPI.Shared
{
    public class GenericPropertyTree
    {
        private GenericProperty root;
        private GenericPropertyCollection nodes;
        private GenericPropertyCollection leafNodes;
        private int rootId;
        private int rootTypeId;

        public GenericProperty Root
        {
            get
            {
                return root;
            }

            set
            {
                root = value;
            }
        }

        public GenericPropertyCollection Nodes
        {
            get
            {
                return nodes;
            }

            set
            {
                nodes = value;
            }
        }

        public GenericPropertyCollection LeafNodes
        {
            get
            {
                return leafNodes;
            }

            set
            {
                leafNodes = value;
            }
        }

        public int RootId
        {
            get
            {
                return rootId;
            }

            set
            {
                rootId = value;
            }
        }

        public int RootTypeId
        {
            get
            {
                return rootTypeId;
            }

            set
            {
                rootTypeId = value;
            }
        }

        private const String CLASS_NAME = "GenericPropertyTree";

        public GenericPropertyTree()
        {
            root = null;
            nodes = new GenericPropertyCollection();
            leafNodes = new GenericPropertyCollection();
            rootId = 0;
            rootTypeId = 0;
        }

        public GenericPropertyTree(int RootTypeId)
        {
            root = null;
            nodes = new GenericPropertyCollection();
            leafNodes = new GenericPropertyCollection();
            rootId = 0;
            rootTypeId = RootTypeId;
        }

        /// <summary>
        /// All three constructors start with no root and two empty collections; they differ only in
        /// the two ids they store.
        /// </summary>
        public GenericPropertyTree(int RootId, int RootTypeId)
        {
            root = null;
            nodes = new GenericPropertyCollection();
            leafNodes = new GenericPropertyCollection();
            rootId = RootId;
            rootTypeId = RootTypeId;
        }

        public void AddToTree(GenericProperty Node)
        {
            {
                try
                {
                    // If Root is set back to null, the next node added becomes the new root, while
                    // Nodes and LeafNodes keep the earlier entries.
                    if (root == null)
                    {
                        this.root = Node;
                    }
                    else
                    {
                        root.AddToTree(Node.ParentPropertyId, Node);
                    }

                    // A PropertyId already in Nodes is not listed again, though the tree step
                    // above has already run for that node.
                    this.nodes.InsertSorted(Node);

                    if (Node.ControlTypeId != 0)
                    {
                        this.leafNodes.InsertSorted(Node);
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }
    }
}
