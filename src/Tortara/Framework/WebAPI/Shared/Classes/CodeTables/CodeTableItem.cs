/*
 * One entry of a code table: an ID within a table type, a description and code value, an optional
 * extra field with its description and datatype, and flags for system, active and allowed add,
 * update and delete. Key combines ID and type so entries stay distinct across tables, and ToString
 * shows the description.
 */
using System;

namespace Tortara.Framework.WebAPI.Shared.Classes.CodeTables
{
    public class CodeTableItem
    {
        private string CLASS_NAME = "CodeTableItem";

        #region Public Properties
        public int ModifiedBy { get; set; }
        public Guid? SaasGuid { get; set; }

        private int _id;
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public int CodeTableTypeID
        {
            get { return _codeTableTypeID; }
            set { _codeTableTypeID = value; }
        }

        /// <summary>
        /// Read-only; built as ID, hyphen, type ID, so ID 5 in table type 12 gives '5-12'. It stays
        /// unique where the same ID appears under two types.
        /// </summary>
        public string Key
        {
            get { return _id.ToString() + "-" + _codeTableTypeID.ToString(); }
        }

        private int _codeTableTypeID;

        private string _description;
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        private string _extraFieldValue;
        public string ExtraFieldValue
        {
            get { return _extraFieldValue; }
            set { _extraFieldValue = value; }
        }

        private string _extraFieldDesc;
        public string ExtraFieldDesc
        {
            get { return _extraFieldDesc; }
            set { _extraFieldDesc = value; }
        }

        private string _extraFieldDatatype;
        public string ExtraFieldDatatype
        {
            get { return _extraFieldDatatype; }
            set { _extraFieldDatatype = value; }
        }

        private string _codeValue;
        public string CodeValue
        {
            get { return _codeValue; }
            set { _codeValue = value; }
        }

        private bool _system;
        /// <summary>
        /// Inside this class the simple name System resolves to this property, not the namespace,
        /// so a fully qualified System.X needs global::System.
        /// </summary>
        public bool System
        {
            get { return _system; }
            set { _system = value; }
        }

        private bool _active;
        public bool Active
        {
            get { return _active; }
            set { _active = value; }
        }

        private bool _canAdd;
        public bool CanAdd
        {
            get { return _canAdd; }
            set { _canAdd = value; }
        }

        private bool _canUpdate;
        public bool CanUpdate
        {
            get { return _canUpdate; }
            set { _canUpdate = value; }
        }

        private bool _canDelete;
        public bool CanDelete
        {
            get { return _canDelete; }
            set { _canDelete = value; }
        }
        #endregion Public Properties

        #region Overridden Methods

        /// <summary>
        /// Returns Description, so anything that shows items through ToString displays the
        /// description; a null description gives null.
        /// </summary>
        public override string ToString()
        {
            return Description;
        }
        #endregion
    }
}
