/*
 * A tree node that carries only header data: parent id, id, level, type id and description, plus a
 * child collection it creates for itself. Key_ID combines these values into one string key.
 * Is_Deleted, Item_Type_ID and Image_Index are fixed values, so only the constructor arguments and
 * the setters change how a header looks.
 */
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Shared.Extensions;
using Tortara.Framework.WebAPI.Shared.UtilClasses;
using Newtonsoft.Json;

namespace Tortara.Framework.WebAPI.Shared
{
    public class NodeHeader : ITreeNode
    {
        //BEGIN: Member data
        private int _level;
        private int _type_id;
        private int _id;
        private int _parent_id;
        private ITreeNodeCollection _kids;
        private string _description = "";


        //END: Member data

        //BEGIN: Properties
        public NodeHeader()
        {
            // Creates an empty child list so that Children is not null for a newly built header.
            _kids = new ITreeNodeCollection();
        }

        /// <summary>
        /// This constructor sets ID from the id argument.
        /// </summary>
        public NodeHeader(int parentId, int id, int level, int typeId, string description)
        {
            _description = description;
            _level = level;
            _type_id = typeId;
            _parent_id = parentId;
            _id = id;
            _kids = new ITreeNodeCollection();
        }

        public int Type_id
        {
            get { return _type_id; }
            set { _type_id = value; }
        }


        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public string Key_ID
        {
            // Example: parent 3, level 1, type 10, id 42 gives "3-1-10-0-42-false". The fourth
            // part is always 0 and the last part is always false, so two headers share a key
            // exactly when parent, level, type and id are all equal.
            get { return _parent_id.ToString() + "-" + this.Level.ToString() + "-" + this.Type_id.ToString() + "-" + this.Item_Type_ID + "-" + this.ID.ToString() + "-false"; }
        }

        public int Level
        {
            get { return _level; }
            set { _level = value; }
        }
        public string Description
        {
            // There is no setter. The text comes only from the five-argument constructor, and the
            // parameterless one leaves the "" set by the field initializer.
            get { return _description; }
        }

        /// <summary>
        /// JsonIgnore keeps this property out of Newtonsoft serialization. It always returns null.
        /// </summary>
        [JsonIgnore]
        public Tortara.Framework.WebAPI.Shared.ITreeNodeCollection SubHeaders
        {
            get
            {
                return null;
            }
        }

        public Tortara.Framework.WebAPI.Shared.ITreeNodeCollection Children
        {
            get
            {
                return _kids;
            }
            set
            {
                // The setter replaces the owned collection outright, and a null assignment leaves
                // Children null.
                _kids = value;
            }
        }

        public bool Is_Deleted
        {
            get { return false; }
        }


        public int Item_Type_ID
        {
            get { return 0; }
        }

        public int Image_Index
        {
            get { return 0; }
            // The setter discards the value, so Image_Index always reads 0.
            set { }
        }

        //END: Properties
    }
}
