/*
 * Holds one detail line of a case note: its text, type name, required flag, sequence and parent
 * header id. IEditableObject support snapshots the item on BeginEdit and puts the data fields back
 * on CancelEdit. The ITreeNode members return fixed values, making the item a leaf with no key or
 * description.
 */
namespace Tortara.Framework.WebAPI.Shared.Counseling.CaseNotes
{
    using Newtonsoft.Json;
    using System.ComponentModel;

    public class CaseNoteDetailItem : IEditableObject, ITreeNode
    {
        private int _parent_hdr_id;
        private string _note_text;
        private string _detail_type_name;
        private bool _required;
        private int _sequence;
        /// <summary>
        /// Snapshot taken by BeginEdit; inTxn marks that an edit is open so the snapshot is not
        /// overwritten.
        /// </summary>
        private CaseNoteDetailItem _backupData;
        private bool inTxn = false;
        private int image_index;

        public CaseNoteDetailItem()
        {
            this.image_index = 5;
        }

        /// <summary>
        /// Copies the five data properties and Image_Index; a null source throws
        /// NullReferenceException.
        /// </summary>
        public CaseNoteDetailItem(CaseNoteDetailItem CN)
        {
            this.DetailTypeName = CN.DetailTypeName;
            this.NoteText = CN.NoteText;
            this.ParentHeaderID = CN.ParentHeaderID;
            this.Required = CN.Required;
            this.Sequence = CN.Sequence;
            this.Image_Index = CN.Image_Index;
        }

        /// <summary>
        /// Null children mark the item as a leaf in the tree.
        /// </summary>
        public ITreeNodeCollection Children
        {
            get
            {
                return null;
            }
        }

        public int Sequence
        {
            get { return _sequence; }
            set { _sequence = value; }
        }

        public string DetailTypeName
        {
            get { return _detail_type_name; }
            set { _detail_type_name = value; }
        }

        public bool Required
        {
            get { return _required; }
            set { _required = value; }
        }

        public int ParentHeaderID
        {
            get { return _parent_hdr_id; }
            set { _parent_hdr_id = value; }
        }

        public string NoteText
        {
            get { return _note_text; }
            set { _note_text = value; }
        }

        void IEditableObject.BeginEdit()
        {
            // A second BeginEdit while an edit is open is ignored, so CancelEdit returns to the
            // state at the first call.
            if (!this.inTxn)
            {
                this._backupData = new CaseNoteDetailItem(this);
                this.inTxn = true;
            }
        }

        void IEditableObject.CancelEdit()
        {
            // Without an open edit this does nothing; otherwise the five data fields from the
            // snapshot are written back.
            if (this.inTxn)
            {
                this.DetailTypeName = this._backupData.DetailTypeName;
                this.NoteText = this._backupData.NoteText;
                this.ParentHeaderID = this._backupData.ParentHeaderID;
                this.Required = this._backupData.Required;
                this.Sequence = this._backupData.Sequence;
                this.inTxn = false;
            }
        }

        void IEditableObject.EndEdit()
        {
            if (this.inTxn)
            {
                // The edited values stay, and the snapshot is swapped for a blank item.
                this._backupData = new CaseNoteDetailItem();
                this.inTxn = false;
            }
        }

        #region ITreeNode interface

        /// <summary>
        /// JsonIgnore keeps the property out of Newtonsoft.Json output even though it only returns
        /// null.
        /// </summary>
        [JsonIgnore]
        public ITreeNodeCollection SubHeaders // Do NOT serialize to save wasted bytes
        {
            get
            {
                return null;
            }
        }

        public string Key_ID
        {
            get
            {
                return "";
            }
        }

        public int Level
        {
            get { return 0; }
        }

        public string Description
        {
            get
            {
                return "";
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
            set
            {
                this.image_index = value;
            }

            get
            {
                return 0;
            }
        }

        #endregion ITreeNode interface
    }
}
