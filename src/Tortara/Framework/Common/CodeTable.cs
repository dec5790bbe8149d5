/*
 * Caches code-table item collections by code table type ID. Each collection is loaded on first use
 * through CodeTableItemCollection.GetCodeTableItems, using the server name and user ID given at
 * construction. Every lookup first assigns the codeType property, which either picks the cached
 * collection or loads and caches it, and makes it the current collection. The lookup then reads
 * only from that current collection. Items are indexed by a string of the form "id-typeID", the
 * same form CodeTableItem.Key builds. The class also offers two fixed sentinel items, a blank one
 * and an "All" one, for callers to place in lists.
 */
using System;
using System.Collections;
using System.Data;
using Microsoft.Data.SqlClient;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;

namespace Tortara.Framework.Common
{
    /// <summary>
    /// Summary description for CodeTable.
    /// </summary>
    public class CodeTable
    {
        #region Public Fields

        /// <summary>
        /// Blank sentinel with ID -1 and a single-space Description (Key "-1-0"), built as a system
        /// item with no add, update or delete rights; this class never puts it into a loaded
        /// collection.
        /// </summary>
        public CodeTableItem nullCodeTableItem;
        /// <summary>
        /// "All" sentinel with ID 0 (Key "0-0"), set up the same way as the blank item.
        /// </summary>
        public CodeTableItem allCodeTableItem;

        #endregion Public Fields

        #region Private Fields

        private string CLASS_NAME = "CodeTable";
        /// <summary>
        /// Maps a boxed int type ID to its loaded CodeTableItemCollection; an entry stays until
        /// Clear or ReloadSpecific removes it.
        /// </summary>
        private Hashtable hashCodeTables = new Hashtable();
        private int _codeType;
        // codetable type
        private int _userID;
        // userID
        private string _serverName;
        private System.Data.DataSet dataSet;
        private System.Data.DataView currentView;
        private System.Data.DataRow dataRow;
        /// <summary>
        /// After codeType is set this is the same object as the cache entry for _codeType, so
        /// clearing or changing one shows through the other.
        /// </summary>
        private CodeTableItemCollection _currentCodeTableItemCollection;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// Nothing is loaded here; userID and server are only stored and passed to each load that
        /// the codeType setter triggers.
        /// </summary>
        public CodeTable(int userID, string server)
        {
            _userID = userID;
            _serverName = server;
            nullCodeTableItem = new CodeTableItem();
            nullCodeTableItem.ID = -1;
            nullCodeTableItem.CodeTableTypeID = 0;
            nullCodeTableItem.Description = " ";
            nullCodeTableItem.Active = true;
            nullCodeTableItem.CanAdd = false;
            nullCodeTableItem.CanDelete = false;
            nullCodeTableItem.CanUpdate = false;
            nullCodeTableItem.CodeValue = null;
            nullCodeTableItem.ExtraFieldDatatype = null;
            nullCodeTableItem.ExtraFieldDesc = null;
            nullCodeTableItem.ExtraFieldValue = null;
            nullCodeTableItem.System = true;
            allCodeTableItem = new CodeTableItem();
            allCodeTableItem.ID = 0;
            allCodeTableItem.CodeTableTypeID = 0;
            allCodeTableItem.Description = "All";
            allCodeTableItem.Active = true;
            allCodeTableItem.CanAdd = false;
            allCodeTableItem.CanDelete = false;
            allCodeTableItem.CanUpdate = false;
            allCodeTableItem.CodeValue = null;
            allCodeTableItem.ExtraFieldDatatype = null;
            allCodeTableItem.ExtraFieldDesc = null;
            allCodeTableItem.ExtraFieldValue = null;
            allCodeTableItem.System = true;
        }

        public CodeTable(string server)
        {
            _serverName = server;
            // The server-only constructor fixes the user ID passed to every load at 3.
            _userID = 3;
            nullCodeTableItem = new CodeTableItem();
            nullCodeTableItem.ID = -1;
            nullCodeTableItem.CodeTableTypeID = 0;
            nullCodeTableItem.Description = " ";
            nullCodeTableItem.Active = true;
            nullCodeTableItem.CanAdd = false;
            nullCodeTableItem.CanDelete = false;
            nullCodeTableItem.CanUpdate = false;
            nullCodeTableItem.CodeValue = null;
            nullCodeTableItem.ExtraFieldDatatype = null;
            nullCodeTableItem.ExtraFieldDesc = null;
            nullCodeTableItem.ExtraFieldValue = null;
            nullCodeTableItem.System = true;
            allCodeTableItem = new CodeTableItem();
            allCodeTableItem.ID = 0;
            allCodeTableItem.CodeTableTypeID = 0;
            allCodeTableItem.Description = "All";
            allCodeTableItem.Active = true;
            allCodeTableItem.CanAdd = false;
            allCodeTableItem.CanDelete = false;
            allCodeTableItem.CanUpdate = false;
            allCodeTableItem.CodeValue = null;
            allCodeTableItem.ExtraFieldDatatype = null;
            allCodeTableItem.ExtraFieldDesc = null;
            allCodeTableItem.ExtraFieldValue = null;
            allCodeTableItem.System = true;
        }

        #endregion Public Constructors

        #region Public Properties

        /// <summary>
        /// Setting this directly changes neither codeType nor the cache, and the next lookup method
        /// replaces it when it assigns codeType.
        /// </summary>
        public CodeTableItemCollection CurrentCodeTableItemCollection
        {
            get
            {
                return _currentCodeTableItemCollection;
            }

            set
            {
                _currentCodeTableItemCollection = value;
            }
        }

        public int codeType
        {
            get
            {
                return _codeType;
            }

            // Selects or loads the collection for a type; for example, the first assignment of 7
            // loads and caches type 7, and assigning 7 again reuses the cached collection without
            // another load.
            set
            {
                // _codeType is updated before any load, so if the load throws, codeType reports
                // the new type while the current collection is still the previous one.
                _codeType = value;
                if (hashCodeTables.Contains(_codeType))
                {
                    _currentCodeTableItemCollection = (CodeTableItemCollection)hashCodeTables[_codeType];
                }
                else
                {
                    CodeTableItemCollection myCodeTable = new CodeTableItemCollection();
                    // The Contains check above ensures Add never meets a duplicate key; the loaded
                    // result is cached before it becomes current.
                    hashCodeTables.Add(_codeType, myCodeTable.GetCodeTableItems(_codeType, _serverName, _userID));
                    _currentCodeTableItemCollection = (CodeTableItemCollection)hashCodeTables[_codeType];
                }
            }
        }

        #endregion Public Properties

        #region Public Methods

        public CodeTableItem GetCodeTableItem(int codeTableTypeID, int keyValue)
        {
            string methodName = "GetCodeTableItem(codeTableTypeID, keyValue)";

            try
            {
                // This assignment loads or selects the collection that the lookup below reads, so
                // it must come first.
                codeType = codeTableTypeID;

                // Builds the collection key from the item ID and type, e.g. keyValue 12 and type 7
                // give "12-7".
                string index = keyValue.ToString() + "-" + codeTableTypeID.ToString();
                return CurrentCodeTableItemCollection[index];
            }
            catch (TortaraException except)
            {
                // A TortaraException from a load or lookup gets this class and method pushed onto
                // its call stack and is rethrown; SqlException and every other exception are
                // wrapped in a new TortaraException, the same pattern each method here uses.
                except.CallStack.Push(CLASS_NAME, methodName);
                throw except;
            }
            catch (SqlException sqlErr)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlErr);
            }
            catch (Exception err)
            {
                throw new TortaraException("", CLASS_NAME, methodName, err);
            }
        }

        public int GetCodeIDFromDesc(string codeTableDescription, int codeTableTypeID)
        {
            string methodName = "GetCodeIDFromDesc(codeTableDescription, codeTableTypeID)";

            try
            {
                codeType = codeTableTypeID;
                CodeTableItem item;
                int returnValue = 0;

                item = CurrentCodeTableItemCollection.FindByDescription(codeTableDescription);

                // Returns 0 when FindByDescription finds no item with that description.
                if (item != null)
                    returnValue = item.ID;

                return returnValue;
            }
            catch (TortaraException except)
            {
                except.CallStack.Push(CLASS_NAME, methodName);
                throw except;
            }
            catch (SqlException sqlErr)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlErr);
            }
            catch (Exception err)
            {
                throw new TortaraException("", CLASS_NAME, methodName, err);
            }
        }

        public string GetCodeDescFromID(int keyValue, int codeTableTypeID)
        {
            string methodName = "GetCodeDescFromID(keyValue, codeTableTypeID)";
            try
            {
                codeType = codeTableTypeID;
                string index = keyValue.ToString() + "-" + codeTableTypeID.ToString();
                // Reads the Description of the item stored under the "id-typeID" key.
                return CurrentCodeTableItemCollection[index].Description;
            }
            catch (TortaraException except)
            {
                except.CallStack.Push(CLASS_NAME, methodName);
                throw except;
            }
            catch (SqlException sqlErr)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlErr);
            }
            catch (Exception err)
            {
                throw new TortaraException("", CLASS_NAME, methodName, err);
            }
        }

        public string GetCodeValueFromID(int keyValue, int codeTableTypeID)
        {
            string methodName = "GetCodeValueFromID(keyValue, codeTableTypeID)";
            try
            {
                codeType = codeTableTypeID;
                string index = keyValue.ToString() + "-" + codeTableTypeID.ToString();
                // If the item's CodeValue is null, ToString throws a NullReferenceException, which
                // the general catch wraps in a TortaraException.
                return CurrentCodeTableItemCollection[index].CodeValue.ToString();
            }
            catch (TortaraException except)
            {
                except.CallStack.Push(CLASS_NAME, methodName);
                throw except;
            }
            catch (SqlException sqlErr)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlErr);
            }
            catch (Exception err)
            {
                throw new TortaraException("", CLASS_NAME, methodName, err);
            }
        }


        /// <summary>
        /// Lookups of substance payment methods by code value like "CASH" should/would use this.
        /// </summary>
        /// <param name="CodeValue">The code value.</param>
        /// <param name="codeTableTypeID">The code table type ID.</param>
        /// <returns></returns>
        /// <exception cref="TortaraException"></exception>
        public CodeTableItem GetCodeItemFromCodeValue(string CodeValue, int codeTableTypeID)
        {
            string methodName = "GetCodeValueFromID";
            try
            {
                codeType = codeTableTypeID; //load the codetable.
                // Linear scan that returns the first item whose type and CodeValue match. String
                // == is ordinal and case-sensitive, so "cash" does not match "CASH". The method
                // returns null when nothing matches.
                foreach (CodeTableItem item in CurrentCodeTableItemCollection)
                {
                    if ((item.CodeTableTypeID == codeTableTypeID) && (item.CodeValue == CodeValue))
                        return item;

                }
                return null;
            }
            catch (TortaraException except)
            {
                except.CallStack.Push(CLASS_NAME, methodName);
                throw except;
            }
            catch (SqlException sqlErr)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlErr);
            }
            catch (Exception err)
            {
                throw new TortaraException("", CLASS_NAME, methodName, err);
            }
        }

        public void Clear()
        {
            string methodName = "Clear()";
            try
            {
                // Emptying the cache and then the current collection object leaves codeType
                // unchanged, so the next lookup's codeType assignment finds no entry and reloads
                // from the server.
                if (hashCodeTables != null)
                {
                    hashCodeTables.Clear();
                }
                if (CurrentCodeTableItemCollection != null)
                {
                    CurrentCodeTableItemCollection.Clear();
                }
            }
            catch (TortaraException except)
            {
                except.CallStack.Push(CLASS_NAME, methodName);
                throw except;
            }
            catch (SqlException sqlErr)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlErr);
            }
            catch (Exception err)
            {
                throw new TortaraException("", CLASS_NAME, methodName, err);
            }
        }

        public void ReloadSpecific(int codeTableTypeID)
        {
            string methodName = "ReloadSpecific";
            try
            {
                // Hashtable.Remove does nothing for an absent key; the codeType assignment then
                // finds no entry and loads a fresh copy, which becomes the current collection even
                // if another type was current before.
                hashCodeTables.Remove(codeTableTypeID);
                codeType = codeTableTypeID;
            }
            catch (TortaraException except)
            {
                except.CallStack.Push(CLASS_NAME, methodName);
                throw except;
            }
            catch (SqlException sqlErr)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlErr);
            }
            catch (Exception err)
            {
                throw new TortaraException("", CLASS_NAME, methodName, err);
            }
        }

        #endregion Public Methods
    }
}
