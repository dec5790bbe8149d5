using System;
using System.Data;
using System.ComponentModel;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Remote.Shared;
using Enumerators = Tortara.Framework.Remote.Shared.Enumerators;
using Tortara.Framework.WebAPI.Client;
using ServiceWrappers = Tortara.Framework.WebAPI.Client.ServiceWrappers;

namespace Tortara.Framework.Common.Forms
{
    /// <summary>
    /// This is a hotkey and its associated text
    /// </summary>
	public class HotkeyTextItem
    {
        #region HotkeyTextItemClassConstants
        private const string CLASS_NAME = "HotkeyTextItem";
        #endregion

		private int user_id;

        public int UserID
        {
            get { return user_id; }
            set { user_id = value; }
        }

        private string text = "";

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

		private Enumerators.HotKeys hotkey_value;

        public Enumerators.HotKeys HotKeyValue
        {
            get { return hotkey_value; }
            set { hotkey_value = value; }
        }

        private bool _appendDate;

        public bool AppendDate
        {
            get { return _appendDate; }
            set { _appendDate = value; }
        }

        private bool _appendTime;

        public bool AppendTime
        {
            get { return _appendTime; }
            set { _appendTime = value; }
        }

        private bool _appendPatientID;

        public bool AppendPatientID
        {
            get { return _appendPatientID; }
            set { _appendPatientID = value; }
        }

        private bool _appendPatientName;

        public bool AppendPatientName
        {
            get { return _appendPatientName; }
            set { _appendPatientName = value; }
        }

        public HotkeyTextItem()
		{
		}

        /// <summary>
        /// Parameter order differs from field order: the name flag comes before the id flag here,
        /// so positional callers must pass appendpatientname sixth and appendpatientid seventh.
        /// </summary>
        public HotkeyTextItem(int _user, string _text, Enumerators.HotKeys _hotkey, bool appenddate, bool appendtime, bool appendpatientname, bool appendpatientid)
		{
			user_id = _user;
			hotkey_value = _hotkey;
			text = _text;
            _appendDate = appenddate;
            _appendPatientID = appendpatientid;
            _appendPatientName = appendpatientname;
            _appendTime = appendtime;
		}

    }

    /// <summary>
    /// This represents the collection of the hotkey text items
    /// </summary>
    public class HotkeyTextItemCollection : BindingList<HotkeyTextItem>
    {
        #region HotkeyTextItemCollectionConstants
        private const string CLASS_NAME = "HotkeyTextItemCollection";
        #endregion

        #region HotkeyTextItemCollectionConstructors

        /// <summary>
        /// Loading happens in the constructor, so a remote failure surfaces here as a thrown
        /// TortaraException and no partially built collection is returned.
        /// </summary>
        public HotkeyTextItemCollection(int user_id, String _serverName)
        {
            this.LoadHotKeys(user_id, _serverName);
        }
        
        #endregion

        #region PrivateMethods
        private void LoadHotKeys(int user_id, string _serverName)
        {
            string MethodName = "LoadHotKeys()";

            try
            {
                // The async fetch is run on a pool thread and blocked on with .Result, so this
                // constructor waits synchronously; a failure arrives wrapped in an
                // AggregateException and is caught by the general handler.
                DataSet ds = System.Threading.Tasks.Task.Run(async () => await ServiceWrappers.RemoteDataAccessServiceWrapper.GetData("common_retrieve_user_paste_hotkey_list_p", false, user_id)).Result;
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // Rows map to the constructor by column name; append_client_name feeds the
                    // patient name flag and append_client_id the patient id flag. A null in any
                    // column makes Convert throw, and the load is rethrown as a TortaraException.
                    this.Add(new HotkeyTextItem(Convert.ToInt32(dr["user_id"]), dr["text"].ToString(),
                        (Enumerators.HotKeys)Convert.ToInt32(dr["hotkey_value"]), Convert.ToBoolean(dr["append_date"]), Convert.ToBoolean(dr["append_time"]),
                        Convert.ToBoolean(dr["append_client_name"]), Convert.ToBoolean(dr["append_client_id"])));
                }
            }
            catch (TortaraException appException)
            {
                // An existing TortaraException keeps its identity and only gains this frame on
                // its call stack before being rethrown.
                appException.CallStack.Push(CLASS_NAME, MethodName);
                throw appException;
            }
            catch (Microsoft.Data.SqlClient.SqlException Sqlerr)
            {
                throw new TortaraException("", CLASS_NAME, MethodName, Sqlerr);
                

            }
            catch (Exception err)
            {
                throw new TortaraException("", CLASS_NAME, MethodName, err);
            }
        }

        #endregion

        #region PublicMethods

        /// <summary>
        /// This is the method which is used to determine, if a specific hotkey already exists in the collection.
        /// </summary>
        /// <param name="keyVal">Enumeration type denoting the hotkey value to be tested</param>
        /// <returns>Return type integer denoting the position of the current hotkey value within the collection if found else -1</returns>
        public int Contains(Enumerators.HotKeys keyVal)
        {
            string MethodName = "Contains";

            try
            {
                // The loop does not stop at the first match, so with duplicate hotkeys the index
                // of the last matching item is returned; -1 means no match.
                int val = -1;
                foreach (HotkeyTextItem item in this)
                {
                    if (item.HotKeyValue == keyVal)
                    {
                        val = this.IndexOf(item);
                    }
                }
                return val;
            }
            catch (TortaraException appException)
            {
                appException.CallStack.Push(CLASS_NAME, MethodName);
                throw appException;
            }
            catch (Microsoft.Data.SqlClient.SqlException Sqlerr)
            {
                throw new TortaraException("", CLASS_NAME, MethodName, Sqlerr);
            }
            catch (Exception err)
            {
                throw new TortaraException("", CLASS_NAME, MethodName, err);
            }
        }

        #endregion

    }//End of public class
}
