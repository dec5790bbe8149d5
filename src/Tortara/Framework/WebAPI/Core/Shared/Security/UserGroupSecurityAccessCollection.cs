/*
 * List of UserGroupSecurityAccess rows keyed by security type, object, user-or-group id and group
 * level, with permission checks for the current UserID and Level. UserID and Level, and IsSystem
 * where needed, are set before asking; each permission check for a security type and object then
 * finds the matching entry and calls that entry's own check. IsSystem on the collection grants
 * everything, and a missing entry means no permission. Lookups use SingleOrDefault, so two entries
 * with the same four-part key make them throw InvalidOperationException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;


namespace Tortara.Framework.WebAPI.Core.Shared.Security
{
    /// <summary>
    /// JsonObject makes Newtonsoft.Json write this list as an object rather than a JSON array, and
    /// Fields mode picks fields, private ones included, instead of properties.
    /// </summary>
    [JsonObject(MemberSerialization = MemberSerialization.Fields)]
    public class UserGroupSecurityAccessCollection : List<UserGroupSecurityAccess>
    {
        public int ModifiedBy { get; set; }
        public bool IsSystem { get; set; }
        /// <summary>
        /// UserID and Level complete the key for the permission checks; left unset they are 0 and
        /// the enum's default, which match no entry unless one was stored with those values.
        /// </summary>
        public int UserID { get; set; }
        public CommonEnumerators.GroupLevelType Level { get; set; }

        private string CLASS_NAME = "UserGroupSecurityAccessCollection";

        public UserGroupSecurityAccessCollection() : base() { }

        public UserGroupSecurityAccess this[short securityTypeId, int objectId, int userOrGroupId, CommonEnumerators.GroupLevelType groupLevelId]
        {
            get
            {
                // Get scans twice, once in Contains and once below; a missing key returns a new
                // entry that is not added to the list, so changing it leaves the collection
                // untouched.
                if (this.Contains(securityTypeId, objectId, userOrGroupId, groupLevelId))
                {
                    return this.Where(s => s.SecurityTypeId == securityTypeId && s.ObjectId == objectId && s.UserOrGroupId == userOrGroupId && s.GroupLevelTypeId == groupLevelId).SingleOrDefault();
                }
                else
                {
                    // The fresh entry denies everything unless the collection is system, in which
                    // case its copied IsSystem makes each permission method on it return true.
                    return new UserGroupSecurityAccess(securityTypeId, objectId, userOrGroupId, groupLevelId)
                    {
                        Access = CommonEnumerators.Permission.enuFalse,
                        Add = CommonEnumerators.Permission.enuFalse,
                        All = false,
                        Caption = "",
                        Delete = CommonEnumerators.Permission.enuFalse,
                        Edit = CommonEnumerators.Permission.enuFalse,
                        IsSystem = this.IsSystem
                    };
                }
            }
            // Set only replaces an existing entry, at the index List.IndexOf finds by reference;
            // it never adds, and a missing key throws Exception.
            set
            {
                UserGroupSecurityAccess accessObject = this.Where(s => s.SecurityTypeId == securityTypeId &&
                                                                       s.ObjectId == objectId &&
                                                                       s.UserOrGroupId == userOrGroupId &&
                                                                       s.GroupLevelTypeId == groupLevelId).SingleOrDefault();
                if (accessObject != null)
                {
                    int objectIndex = this.IndexOf(accessObject);
                    this[objectIndex] = value;
                }
                else { throw new Exception("Security item with requested key was not found in collection."); }
            }
        }

        public bool Contains(short securityTypeId, int objectId, int userOrGroupId, CommonEnumerators.GroupLevelType groupLevelId)
        {
            try
            {
                if (this.Where(s => s.SecurityTypeId == securityTypeId &&
                                    s.ObjectId == objectId &&
                                    s.UserOrGroupId == userOrGroupId && s.GroupLevelTypeId == groupLevelId).SingleOrDefault() != null)
                {

                    return true;
                }
                else { return false; }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the position of the keyed entry, or -1 when none matches.
        /// </summary>
        public int IndexOf(short securityTypeId, int objectId, int userOrGroupId, CommonEnumerators.GroupLevelType groupLevelId)
        {
            try
            {
                UserGroupSecurityAccess obj = this.Where(s => s.SecurityTypeId == securityTypeId &&
                                                              s.ObjectId == objectId &&
                                                              s.UserOrGroupId == userOrGroupId && s.GroupLevelTypeId == groupLevelId).SingleOrDefault();
                if (obj != null)
                {
                    return this.IndexOf(obj);
                }
                else
                {
                    return -1;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        public bool HasAccessPermission(short securityTypeId, int objectId)
        {
            try
            {
                bool hasAccess = false;
                // A system collection skips the lookup, so it grants access even for objects with
                // no stored entry.
                if (this.IsSystem)
                {
                    hasAccess = true;
                }
                else
                {
                    // With no entry for the current UserID and Level, hasAccess stays false. With
                    // UserID 7 and an entry (3, 42, 7, Level) whose Access is enuGroup,
                    // HasAccessPermission(3, 42) is true and HasAccessPermission(3, 43) is false.
                    if (Contains(securityTypeId, objectId, this.UserID, this.Level))
                    {
                        // The entry's own IsSystem also grants, even when the collection's
                        // IsSystem is false.
                        if (this[securityTypeId, objectId, this.UserID, this.Level].HasAccessPremission())
                        {
                            hasAccess = true;
                        }
                        else { hasAccess = false; }
                    }
                }

                return hasAccess;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Same steps as HasAccessPermission, with the entry's HasAddPermission deciding.
        /// </summary>
        public bool HasAddPermission(short securityTypeId, int objectId)
        {
            try
            {
                bool hasAccess = false;
                if (this.IsSystem)
                {
                    hasAccess = true;
                }
                else
                {
                    if (Contains(securityTypeId, objectId, this.UserID, this.Level))
                    {
                        if (this[securityTypeId, objectId, this.UserID, this.Level].HasAddPermission())
                        {
                            hasAccess = true;
                        }
                        else { hasAccess = false; }
                    }
                }

                return hasAccess;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Same steps as HasAccessPermission, with the entry's HasEditPermission deciding.
        /// </summary>
        public bool HasEditPermission(short securityTypeId, int objectId)
        {
            try
            {
                bool hasAccess = false;
                if (this.IsSystem)
                {
                    hasAccess = true;
                }
                else
                {
                    if (Contains(securityTypeId, objectId, this.UserID, this.Level))
                    {
                        if (this[securityTypeId, objectId, this.UserID, this.Level].HasEditPermission())
                        {
                            hasAccess = true;
                        }
                        else { hasAccess = false; }
                    }
                }

                return hasAccess;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Same steps as HasAccessPermission, with the entry's HasDeletePermission deciding.
        /// </summary>
        public bool HasDeletePermission(short securityTypeId, int objectId)
        {
            try
            {
                bool hasAccess = false;
                if (this.IsSystem)
                {
                    hasAccess = true;
                }
                else
                {
                    if (Contains(securityTypeId, objectId, this.UserID, this.Level))
                    {
                        if (this[securityTypeId, objectId, this.UserID, this.Level].HasDeletePermission())
                        {
                            hasAccess = true;
                        }
                        else { hasAccess = false; }
                    }
                }

                return hasAccess;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Same steps as HasAccessPermission, with the entry's HasPrintPermission deciding.
        /// </summary>
        public bool HasPrintPermission(short securityTypeId, int objectId)
        {
            try
            {
                bool hasAccess = false;
                if (this.IsSystem)
                {
                    hasAccess = true;
                }
                else
                {
                    if (Contains(securityTypeId, objectId, this.UserID, this.Level))
                    {
                        if (this[securityTypeId, objectId, this.UserID, this.Level].HasPrintPermission())
                        {
                            hasAccess = true;
                        }
                        else { hasAccess = false; }
                    }
                }

                return hasAccess;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Saving is allowed when either add or edit is, so Add enuFalse with Edit enuUser gives
        /// true. Each of the two checks does its own lookups, up to six list scans per call.
        /// </summary>
        public bool HasSavePermission(short securityTypeId, int objectId)
        {
            try
            {
                bool hasAccess = false;

                if (this.IsSystem)
                {
                    hasAccess = true;
                }
                else if (this.HasAddPermission(securityTypeId, objectId) || this.HasEditPermission(securityTypeId, objectId))
                {
                    hasAccess = true;
                }
                else
                {
                    hasAccess = false;
                }

                return hasAccess;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
