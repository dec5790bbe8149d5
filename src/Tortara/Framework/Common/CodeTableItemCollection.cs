#region Using Directives
using System;
using System.Data;
using Microsoft.Data.SqlClient;
using System.Collections;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.CodeTables;
using System.Threading.Tasks;
#endregion

namespace Tortara.Framework.Common
{
    /// <summary>
    /// The Hashtable is serialized together with the list, so both stores are restored together.
    /// </summary>
    [Serializable()]
	public class CodeTableItemCollection : System.Collections.CollectionBase, ICloneable
	{ 
		protected Hashtable hash;

        private string CLASS_NAME = "CodeTableItemCollection";


        #region Constructo

        /// <summary>
        /// The constructor of the class.
        /// </summary>
        public CodeTableItemCollection()
        {
            hash = new Hashtable();
        }

        #endregion


        #region Methods

        /// <summary>
        /// Add a code item to the collection.
        /// </summary>
        /// <param name="item">The instance of a CodeTableItem.</param>
        public void Add(CodeTableItem item)
        {
            // Adding an item whose key is already present is silently ignored. The key is checked
            // through the hash, so a duplicate never reaches either store.
            string METHOD_NAME = "Add";

            try
            {
                if (!this.Contains(item.Key))
                {
                    // The hash and the list must stay in step. Every item in List is also
                    // reachable by its key in hash, and each key appears only once.
                    hash.Add(item.Key, item);
                    this.List.Add(item);
                }
            }
            catch (TortaraException netEx)
            {
                // A TortaraException is rethrown with this frame pushed onto its call stack. Any
                // other exception is wrapped once with an empty message, so each failure reaches
                // callers as a single TortaraException that carries its path.
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }



        /// <summary>
        /// Insert a code item in the collection.
        /// </summary>
        /// <param name="insertAt">The 0-index in the collection where method inserts the code item.</param>
        /// <param name="item">The instance of a CodeTableItem.</param>
        public void Insert(int insertAt, CodeTableItem item)
        {
            string METHOD_NAME = "Insert";

            try
            {
                // Duplicate keys are skipped here just as in Add, so nothing is inserted and the
                // positions of existing items do not move.
                if (!this.Contains(item.Key))
                {
                    hash.Add(item.Key, item);
                    this.List.Insert(insertAt, item);
                }
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }



        /// <summary>
        /// Get the a code item with the specified index (0-base).
        /// </summary>
        public CodeTableItem this[int Index]
        {
            //  Get the CodeValueItem the current position.
            get { return ((CodeTableItem)List[Index]); }
        }



        /// <summary>
        /// Clear the collection.
        /// </summary>
        public void Clear()
        {
            string METHOD_NAME = "Clear";

            try
            {
                hash.Clear();
                this.List.Clear();
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }



        /// <summary>
        /// Remove a code item from the collection.
        /// </summary>
        /// <param name="itemValue">The CodeTableItem object to remove.</param>
        public void Remove(CodeTableItem itemValue)
        {
            string METHOD_NAME = "Remove";

            try
            {
                // Both stores are updated. A Hashtable ignores a key that is not present, and
                // List.Remove ignores an item that is not in the list.
                hash.Remove(itemValue.Key);
                this.List.Remove(itemValue);
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }


        /// <summary>
        /// Searches and return a code item by its description.
        /// </summary>
        /// <returns>A codeTableItem object.</returns>
        public CodeTableItem FindByDescription(string description)
        {
            string METHOD_NAME = "FindByDescription";

            try
            {
                // This is a linear scan in list order, so the first item with that description is
                // returned. The comparison is ordinal and case-sensitive. If nothing matches, the
                // result is null.
                foreach (CodeTableItem curItem in this)
                {
                    if (curItem.Description == description)
                        return curItem;
                }

                return null;
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                // A SqlException is wrapped in the same way as any other exception.
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }
        
        
        
        /// <summary>
        /// Removes a code item from the collection by specifying its key.
        /// </summary>
        /// <param name="key">The key of the code item.</param>
        public void Remove(string key)
        {
            string METHOD_NAME = "Remove";

            try
            {
                // The item is read before its key is removed, because List.Remove needs the item
                // itself, not its key. A key that is not present gives null, so the call does
                // nothing.
                object item = hash[key];
                hash.Remove(key);
                if (item != null)
                    this.List.Remove(item);
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }



        /// <summary>
        /// Determines whether the hash table contains a specific key.
        /// </summary>
        /// <param name="key">The key to test for.</param>
        /// <returns>True if the hash table contains the key otherwise false.</returns>
        public bool Contains(string key)
        {
            string METHOD_NAME = "Contains";

            try
            {
                // A null key makes Hashtable throw ArgumentNullException, which reaches the caller
                // wrapped in a TortaraException.
                return hash.Contains(key);
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }


        public CodeTableItem this[string key]
        {
            get
            {
                return((CodeTableItem)hash[key]);
            }
            set
            {
                object old = hash[key];
                int index = old != null ? this.List.IndexOf(old) : -1;
                if (index >= 0)
                    this.List.RemoveAt(index);
                if (value == null)
                    hash.Remove(key);
                else
                {
                    hash[key] = value;
                    this.List.Insert(index >= 0 ? index : this.List.Count, value);
                }
            }
        }


        /// <summary>
        /// This method retrieves a collection of code table items.
        /// </summary>
        /// <param name="codeTableTypeID">The ID of the code table type.</param>
        /// <param name="remoteServer">Not used.</param>
        /// <param name="userID">Not used.</param>
        /// <returns>A codeTableItemCollection object.</returns>
        public CodeTableItemCollection GetCodeTableItems(
            int codeTableTypeID,
            string remoteServer,
            int userID)
        {
            string METHOD_NAME = "GetCodeTableItems";

            try
            {
                // The items are loaded into a new collection. This instance is neither read nor
                // changed, so remoteServer and userID have no effect.
                CodeTableItemCollection codeTableItemCollection = new CodeTableItemCollection();

                // This blocks the calling thread until the service call ends. A failure inside the
                // task surfaces as an AggregateException and is wrapped by the general catch
                // below.
                var objCodeTableWS = Task.Run(async () => await CodeTableServiceWrapper.GetCodeTableItems(codeTableTypeID)).Result;

                foreach (var codeTableItem in objCodeTableWS)
                {
                    // Every field is copied from the service item into a new CodeTableItem. Items
                    // that share a key with an earlier one are dropped by Add.
                    codeTableItemCollection.Add(new CodeTableItem()
                    {
                        Active = codeTableItem.Active,
                        CanAdd = codeTableItem.CanAdd,
                        CanDelete = codeTableItem.CanDelete,
                        CanUpdate = codeTableItem.CanUpdate,
                        CodeTableTypeID = codeTableItem.CodeTableTypeID,
                        CodeValue = codeTableItem.CodeValue,
                        Description = codeTableItem.Description,
                        ExtraFieldDatatype = codeTableItem.ExtraFieldDatatype,
                        ExtraFieldDesc = codeTableItem.ExtraFieldDesc,
                        ExtraFieldValue = codeTableItem.ExtraFieldValue,
                        ID = codeTableItem.ID,
                        ModifiedBy = codeTableItem.ModifiedBy,
                        SaasGuid = codeTableItem.SaasGuid,
                        System = codeTableItem.System,
                    });
                }

                return codeTableItemCollection;
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }


        /// <summary>
        /// This method create a CodeTableItem object from an input row from the code table.
        /// </summary>
        /// <param name="dr">The input row.</param>
        /// <returns>A CodeTableItem object.</returns>
        private CodeTableItem CreateCodeTableItem(DataRow dr)
        {
            string METHOD_NAME = "CreateCodeTableItem";

            try
            {
                CodeTableItem codeTableItem = new CodeTableItem();

                Guid? guid;
                guid = null;
                // The saas_guid column is optional. If it is absent or DBNull, SaasGuid stays
                // null. A value that is not in GUID format makes Guid.Parse throw, and that error
                // is wrapped as a TortaraException.
                if (dr.Table.Columns.Contains("saas_guid") && dr["saas_guid"] != DBNull.Value) guid = Guid.Parse(dr["saas_guid"].ToString());

                // Convert.ToInt32 throws on DBNull, so id and code_table_type_id must always have
                // values.
                codeTableItem.ID = Convert.ToInt32(dr["id"]);
                codeTableItem.CodeTableTypeID = Convert.ToInt32(dr["code_table_type_id"]);
                // Convert.ToString turns DBNull into an empty string, so null text columns become
                // "" rather than null.
                codeTableItem.Description = Convert.ToString(dr["description"]);
                codeTableItem.ExtraFieldValue = Convert.ToString(dr["extra_field_value"]);
                codeTableItem.ExtraFieldDesc = Convert.ToString(dr["extra_field_desc"]);
                codeTableItem.ExtraFieldDatatype = Convert.ToString(dr["extra_field_datatype"]);
                codeTableItem.CodeValue = Convert.ToString(dr["code_value"]);
                // Convert.ToBoolean throws on DBNull, so the flag columns must not be null.
                codeTableItem.System = Convert.ToBoolean(dr["system_value"]);
                codeTableItem.Active = Convert.ToBoolean(dr["active_value"]);
                codeTableItem.CanAdd = Convert.ToBoolean(dr["can_add"]);
                codeTableItem.CanUpdate = Convert.ToBoolean(dr["can_update"]);
                codeTableItem.CanDelete = Convert.ToBoolean(dr["can_delete"]);
                codeTableItem.SaasGuid = guid;

                return codeTableItem;
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }


        #endregion


        #region ICloneable methods
        public virtual object Clone()
        {
            string METHOD_NAME = "Clone";

            try
            {
                // This is a shallow copy. The clone has its own list and hash, but it holds the
                // same CodeTableItem instances in the same order. Changing an item through one
                // collection therefore shows through the other.
                CodeTableItemCollection clone = new CodeTableItemCollection();

                for (int i = 0; i < Count; ++i)
                {
                    // The items are re-added through Add, so the clone's hash is rebuilt from the
                    // items' keys.
                    clone.Add(this[i]);
                }

                return clone;
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }
        #endregion
    }
}
