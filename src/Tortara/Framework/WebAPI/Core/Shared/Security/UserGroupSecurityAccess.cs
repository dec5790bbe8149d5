/*
 * Holds one security row: an object under a security type, the user or group it applies to and its
 * group level, with a Permission value for each of access, add, edit, delete and print. The Has
 * methods turn those values into booleans: a permission counts when it equals enuUser or enuGroup,
 * and IsSystem makes every one of them true. The constructor sets the key fields and starts all
 * five permissions at enuFalse.
 */
namespace Tortara.Framework.WebAPI.Core.Shared.Security
{
    /// <summary>
    /// The four constructor arguments form the key UserGroupSecurityAccessCollection matches on;
    /// the class has no parameterless constructor.
    /// </summary>
    public class UserGroupSecurityAccess
    {
        private short _securityTypeId;
        private int _objectId;
        private int _userOrGroupId;
        /// <summary>
        /// Part of that key, so entries that differ only in level are distinct.
        /// </summary>
        private CommonEnumerators.GroupLevelType _groupLevelTypeId;
        private CommonEnumerators.Permission _access;
        private CommonEnumerators.Permission _add;
        private CommonEnumerators.Permission _edit;
        private CommonEnumerators.Permission _delete;
        private CommonEnumerators.Permission _print;

        private string _group_by;
        private string _caption;
        private bool _all;
        private bool _none;
        /// <summary>
        /// Held as an int, not a bool; the constructor sets 0 and nothing here changes it.
        /// </summary>
        private int _changed;
        private bool _hasMultiple;
        private bool _isSystem;
        public int ModifiedBy { get; set; }


        public bool HasMultiple
        {
            get { return _hasMultiple; }
            set { _hasMultiple = value; }
        }

        public bool All
        {
            get { return _all; }
            set { _all = value; }
        }

        public bool None
        {
            get { return _none; }
            set { _none = value; }
        }

        public int Changed
        {
            get { return _changed; }
            set { _changed = value; }
        }

        public string GroupBy
        {
            get { return _group_by; }
            set { _group_by = value; }
        }

        public string Caption
        {
            get { return _caption; }
            set { _caption = value; }
        }

        public short SecurityTypeId
        {
            get { return _securityTypeId; }
            set { _securityTypeId = value; }
        }
        public int ObjectId
        {
            get { return _objectId; }
            set { _objectId = value; }
        }
        public int UserOrGroupId
        {
            get { return _userOrGroupId; }
            set { _userOrGroupId = value; }
        }
        public CommonEnumerators.GroupLevelType GroupLevelTypeId
        {
            get { return _groupLevelTypeId; }
            set { _groupLevelTypeId = value; }
        }
        public CommonEnumerators.Permission Access
        {
            get { return _access; }
            set { _access = value; }
        }
        public CommonEnumerators.Permission Add
        {
            get { return _add; }
            set { _add = value; }
        }
        public CommonEnumerators.Permission Edit
        {
            get { return _edit; }
            set { _edit = value; }
        }
        public CommonEnumerators.Permission Delete
        {
            get { return _delete; }
            set { _delete = value; }
        }
        public CommonEnumerators.Permission Print
        {
            get { return _print; }
            set { _print = value; }
        }

        public bool HasAccessPremission()
        {
            // Any Permission value besides enuUser and enuGroup, enuFalse among them, counts as no
            // access.
            if (this.Access == CommonEnumerators.Permission.enuUser || this.Access == CommonEnumerators.Permission.enuGroup || this.IsSystem)
            {
                return true;
            }
            else { return false; }
        }

        public bool HasAddPermission()
        {
            if (this.Add == CommonEnumerators.Permission.enuUser || this.Add == CommonEnumerators.Permission.enuGroup || this.IsSystem)
            {
                return true;
            }
            else { return false; }
        }


        public bool HasEditPermission()
        {
            if (this.Edit == CommonEnumerators.Permission.enuUser || this.Edit == CommonEnumerators.Permission.enuGroup || this.IsSystem)
            {
                return true;
            }
            else { return false; }
        }

        public bool HasDeletePermission()
        {
            if (this.Delete == CommonEnumerators.Permission.enuUser || this.Delete == CommonEnumerators.Permission.enuGroup || this.IsSystem)
            {
                return true;
            }
            else { return false; }
        }

        public bool HasPrintPermission()
        {
            if (this.Print == CommonEnumerators.Permission.enuUser || this.Print == CommonEnumerators.Permission.enuGroup || this.IsSystem)
            {
                return true;
            }
            else { return false; }
        }

        /// <summary>
        /// True when access is granted and at least one of add, delete or edit is enuFalse, or when
        /// IsSystem; print is not checked. With Access enuGroup, Add enuUser, Edit enuUser and
        /// Delete enuFalse it returns true, and a system entry is read-only and fully permitted at
        /// once.
        /// </summary>
        public bool HasReadOnlyPermission()
        {
            if (((this.Access == CommonEnumerators.Permission.enuUser || this.Access == CommonEnumerators.Permission.enuGroup)
                 && (this.Add == CommonEnumerators.Permission.enuFalse || this.Delete == CommonEnumerators.Permission.enuFalse ||
                    this.Edit == CommonEnumerators.Permission.enuFalse)) || this.IsSystem)
            {
                return true;
            }
            else { return false; }
        }

        /// <summary>
        /// Overrides every permission value in the Has methods; the collection's indexer copies its
        /// own IsSystem into entries it makes for missing keys.
        /// </summary>
        public bool IsSystem
        {
            get { return _isSystem; }
            set { _isSystem = value; }
        }


        /// <summary>
        /// All, None, HasMultiple and IsSystem stay false and Caption and GroupBy stay null; the
        /// collection's indexer sets Caption to an empty string for entries it creates.
        /// </summary>
        public UserGroupSecurityAccess(short securityTypeId, int objectId, int userOrGroupId, CommonEnumerators.GroupLevelType groupLevelId)
        {
            this._securityTypeId = securityTypeId;
            this._objectId = objectId;
            this._userOrGroupId = userOrGroupId;
            this._groupLevelTypeId = groupLevelId;
            this._access = CommonEnumerators.Permission.enuFalse;
            this._add = CommonEnumerators.Permission.enuFalse;
            this._edit = CommonEnumerators.Permission.enuFalse;
            this._delete = CommonEnumerators.Permission.enuFalse;
            this._print = CommonEnumerators.Permission.enuFalse;
            this._changed = 0;
        }
    }
}
