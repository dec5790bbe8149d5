using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Remote.Shared;
using Enumerators = Tortara.Framework.Remote.Shared.Enumerators;

namespace Tortara.Framework.Common.Forms
{
    /// <summary>
    /// This is the class which represents a typical menu, used for allowing user to access a particular component of the application
    /// </summary>
    [Serializable]
    public class MenuItem
    {
        #region ClassPrivateMembers
        //This is a unique and main identifier of the menu item
        private long _id;
        //The name of the menu item
        private string _MenuName;
        //The caption of the menu item as displayed in the Toolbars and Menus
        private string _MenuCaption;
        //The ID of the parent menu item to which this particuler menu belongs
        private int _Parent;
        //The level at which this menu belongs to
        private int _Level;
        //The relative order in which this item appears in the same level of the hierarchy
        private int _Order;
        //The directory from which this assembly is to be loaded if an assembly is applicable to be loaded on launch of event
        private string _Assembly;
        //Indicates whether a user can lock the current menu item to his/her personalised toolbars and menus
        private bool _Lockable;
        //Indicates the type of resource used for both the toolbar and the menu items. Allows 3 different sources of resource
        //a)Assembly
        //b)ImageResource (mapped to an index in the image list)
        //c)Icon (mapped to an index in the image list)
        private int _ResourceType;
        //The source of the particualr resource
        private string _ResourceName;
        //The corresponding index in the corresponding image list to which the current menu belongs to.
        private int _ResourceIndex;
        //This acts as the menu item collection. Just a list of items for each toolbar item
        private string _ToolbarName;
        //This denotes a composite relation between the current menu item and a related menu items.
        private MenuItemCollection _RelatedItemCollection;
        //The partial path where the corresponding help page is located
        private string _partialHelpURL;
        //The URL caption
        private string _helpCaption;
        //Class constant
        private string CLASS_NAME = "MenuItem";

        #endregion

        //Constructor
		public MenuItem()
		{}

		#region Properties
		/// <summary>
		/// Property representing the unique identifier of the current menu item
		/// </summary>
		public long ID
		{
			get
			{
				return _id;
			}
			set
			{
				_id = value;
			}
		} 
		/// <summary>
		/// Property representing the access name of the current menu item
		/// </summary>
		public string MenuName
		{
			get
			{
				return _MenuName;
			}
			set
			{
				_MenuName = value;
			}
		}	
		/// <summary>
		/// Property representing the caption of the current menu item
		/// </summary>
		public string MenuCaption
		{
			get
			{
				return _MenuCaption;
			}
			set
			{
				_MenuCaption = value;
			}
		}	
		/// <summary>
		/// Property representing the ID of the parent to which the current menu item belongs. 0 means the root level.
		/// </summary>
		public int Parent
		{
			get
			{
				return _Parent;
			}
			set
			{
				_Parent = value;
			}
		}	
		/// <summary>
		/// Property representing the relative level at which the menu item belongs
		/// </summary>
		public int Level
		{
			get
			{
				return _Level;
			}
			set
			{
				_Level = value;
			}
		}	
		/// <summary>
		/// Property representing the relative order of the menu item within the current level of the hierarchy.
		/// </summary>
		public int Order
		{
			get
			{
				return _Order;
			}
			set
			{
				_Order = value;
			}
		}	
		/// <summary>
		/// Property representing the full clr internal location of the assembly used to load the current menu item
		/// </summary>
		public string Assembly
		{
			get
			{
				return _Assembly;
			}
			set
			{
				_Assembly = value;
			}
		}	
		/// <summary>
		/// Property to denote if the current menu item is lockable by the user to his/her personalised toolbar for spefici direct access
		/// </summary>
		public bool Lockable
		{
			get
			{
				return _Lockable;
			}
			set
			{
				_Lockable = value;
			}
		}	
		/// <summary>
		/// Property representing the type of resource attached to the menu item. Assembly, Imageresource or icon
		/// </summary>
		public int ResourceType
		{
			get
			{
				return _ResourceType;
			}
			set
			{
				_ResourceType = value;
			}
		}	
		/// <summary>
		/// Property representing the internal location of the resource. Image resource must have the complete location and icons can be loaded from the casade of path names eg. "common.forms.coreforms.metabase.images.dp_secured"
		/// </summary>
		public string ResourceName
		{
			get
			{
				return _ResourceName;
			}
			set
			{
				_ResourceName = value;
			}
		}
		/// <summary>
		/// Property representing the index of the imae in the image list
		/// </summary>
		public int ResourceIndex
		{
			get
			{
				return _ResourceIndex;
			}
			set
			{
				_ResourceIndex = value;
			}
		}
		/// <summary>
		/// Property representing the unique name of the toolbar which the menu item belongs to as the name is the same for both the toolbar and the menu item collection. Unique name is "frm_" + FormName + "Toolbar"
		/// </summary>
		public string ToolbarName
		{
			get
			{
				return _ToolbarName;
			}
			set
			{
				_ToolbarName = value;
			}
		}
		/// <summary>
		/// Property representing the menu items which are related to the current menu item.
		/// </summary>
		public MenuItemCollection RelatedItemCollection
		{
			get
			{
				return _RelatedItemCollection;
			}
			set
			{
				_RelatedItemCollection = value;
			}
		}
		/// <summary>
		/// Represents the local help URL applicable to the item if any
		/// </summary>
		public string PartialHelpURL
		{
			
			get
			{
				return _partialHelpURL;
			}
			set
			{
				_partialHelpURL = value;
			}
		}
		/// <summary>
		/// Represents the help caption applicable to the item if any
		/// </summary>
		public string HelpCaption
		{
			
			get
			{
				return _helpCaption;
			}
			set
			{ 
				_helpCaption = value;
			}
		}

        /// <summary>
        /// Common property root type applicable to the menu item
        /// </summary>
        public int CommonpropertyRootID
        {
            get;
            set;
        }
        /// <summary>
        /// The shortcut for the particular menu item
        /// </summary>
        public System.Windows.Forms.Shortcut ShortcutKey
        { get; set; }
        /// <summary>
        /// Denotes the top level parent menu item ID if any
        /// </summary>
        public int TopLevelParentID
        { get; set; }
        /// <summary>
        /// Indicates if the current menu is any top lvel parent level item for the menu tree.
        /// </summary>
        public bool IsTopLevelParent
        { get; set; }
        /// <summary>
        /// Indicates if the current menu is any list of sub menu items either top level or odd level.
        /// </summary>
        public bool IsSubMenuParent
        { get; set; }

        #endregion

        #region PublicMethods
        /// <summary>
        /// The method which loads the dataset into a menuitem class
        /// </summary>
        /// <param name="ds">The value of the current record</param>
        /// <returns>The modified menuitem object</returns>
        public MenuItem FillProperties(DataSet ds)
        {
            // A new MenuItem is filled and returned; the instance this is called on is left
            // unchanged.
            string MethodName = "FillProperties";
            MenuItem mi = new MenuItem();
            try
            {
                // Only the first row is read; an empty table yields an item with zero, empty and
                // false defaults.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    DataRow dr = ds.Tables[0].Rows[0];
                    object var = null;

                    var = dr["ID"];
                    if (var != DBNull.Value)
                        mi.ID = Convert.ToInt32(var);
                    else
                        mi.ID = 0;

                    var = dr["menu_name"];
                    if (var != DBNull.Value)
                        mi.MenuName = Convert.ToString(var);
                    else
                        mi.MenuName = "";

                    var = dr["menu_caption"];
                    if (var != DBNull.Value)
                        mi.MenuCaption = Convert.ToString(var);
                    else
                        mi.MenuCaption = "";

                    var = dr["parent"];
                    // Parent, level, order, resource type and index pass through Convert.ToInt16,
                    // so values outside -32768 to 32767 throw an overflow that is rethrown as a
                    // TortaraException.
                    if (var != DBNull.Value)
                        mi.Parent = Convert.ToInt16(var);
                    else
                        mi.Parent = 0;

                    var = dr["level"];
                    if (var != DBNull.Value)
                        mi.Level = Convert.ToInt16(var);
                    else
                        mi.Level = 0;

                    var = dr["order"];
                    if (var != DBNull.Value)
                        mi.Order = Convert.ToInt16(var);
                    else
                        mi.Order = 0;

                    var = dr["assembly"];
                    if (var != DBNull.Value)
                        mi.Assembly = Convert.ToString(var);
                    else
                        mi.Assembly = "";

                    var = dr["lockable"];
                    if (var != DBNull.Value)
                        mi.Lockable = Convert.ToBoolean(var);
                    else
                        mi.Lockable = false;

                    var = dr["resource_type"];
                    if (var != DBNull.Value)
                        mi.ResourceType = Convert.ToInt16(var);
                    else
                        mi.ResourceType = 0;

                    var = dr["resource_name"];
                    if (var != DBNull.Value)
                        mi.ResourceName = Convert.ToString(var);
                    else
                        mi.ResourceName = "";

                    var = dr["resource_index"];
                    if (var != DBNull.Value)
                        mi.ResourceIndex = Convert.ToInt16(var);
                    else
                        mi.ResourceIndex = 0;

                    var = dr["toolbar_name"];
                    if (var != DBNull.Value)
                        mi.ToolbarName = Convert.ToString(var);
                    else
                        mi.ToolbarName = "";

                    var = dr["partial_help_url"];
                    if (var != DBNull.Value)
                        mi.PartialHelpURL = Convert.ToString(var);
                    else
                        mi.PartialHelpURL = "";

                    // The help caption is never read from the row; it is always empty after this
                    // call.
                    mi.HelpCaption = "";

                    var = dr["common_property_root_type_id"];
                    if (var != DBNull.Value)
                        mi.CommonpropertyRootID = Convert.ToInt32(var);
                    else
                        mi.CommonpropertyRootID = 0;

                    var = dr["shortcut_key_id"];
                    // Only Ctrl plus a letter maps to a shortcut; any other stored id becomes
                    // Shortcut.None.
                    if (var != DBNull.Value)
                        mi.ShortcutKey = MapShortcutKey((Enumerators.MenuShortcutkeys)Convert.ToInt32(var));
                    else
                        mi.ShortcutKey = System.Windows.Forms.Shortcut.None;

                    var = dr["top_level_parent_id"];
                    if (var != DBNull.Value)
                        mi.TopLevelParentID = Convert.ToInt32(var);
                    else
                        mi.TopLevelParentID = 0;

                    var = dr["is_top_level_parent"];
                    if (var != DBNull.Value)
                        mi.IsTopLevelParent = Convert.ToBoolean(var);
                    else
                        mi.IsTopLevelParent = false;


                    var = dr["is_sub_menu_parent"];
                    if (var != DBNull.Value)
                        mi.IsSubMenuParent = Convert.ToBoolean(var);
                    else
                        mi.IsSubMenuParent = false;
                }
                else
                {
                    // On an empty table the shortcut, root id and top level fields are not
                    // assigned here and keep their defaults of None, 0 and false.
                    mi.ID = 0;
                    mi.MenuName = "";
                    mi.MenuCaption = "";
                    mi.Parent = 0;
                    mi.Level = 0;
                    mi.Order = 0;
                    mi.Assembly = "";
                    mi.Lockable = false;
                    mi.ResourceType = 0;
                    mi.ResourceName = "";
                    mi.ResourceIndex = 0;
                    mi.ToolbarName = "";
                    mi.PartialHelpURL = "";
                    mi.HelpCaption = "";
                }


                return mi;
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

        /// <summary>
        /// This method is used to map the shortcut key combination for the current menu
        /// </summary>
        /// <param name="msk">Menu shortcut key enumeration type</param>
        /// <returns>Equivalent shortcut</returns>
        private System.Windows.Forms.Shortcut MapShortcutKey(Enumerators.MenuShortcutkeys msk)
        {
            string MethodName = "MapShortcutKey";
            try
            {
                switch (msk)
                {
                    case (Enumerators.MenuShortcutkeys.Ctrl_A):
                        return System.Windows.Forms.Shortcut.CtrlA;
                    case (Enumerators.MenuShortcutkeys.Ctrl_B):
                        return System.Windows.Forms.Shortcut.CtrlB;
                    case (Enumerators.MenuShortcutkeys.Ctrl_C):
                        return System.Windows.Forms.Shortcut.CtrlC;
                    case (Enumerators.MenuShortcutkeys.Ctrl_D):
                        return System.Windows.Forms.Shortcut.CtrlD;
                    case (Enumerators.MenuShortcutkeys.Ctrl_E):
                        return System.Windows.Forms.Shortcut.CtrlE;
                    case (Enumerators.MenuShortcutkeys.Ctrl_F):
                        return System.Windows.Forms.Shortcut.CtrlF;
                    case (Enumerators.MenuShortcutkeys.Ctrl_G):
                        return System.Windows.Forms.Shortcut.CtrlG;
                    case (Enumerators.MenuShortcutkeys.Ctrl_H):
                        return System.Windows.Forms.Shortcut.CtrlH;
                    case (Enumerators.MenuShortcutkeys.Ctrl_I):
                        return System.Windows.Forms.Shortcut.CtrlI;
                    case (Enumerators.MenuShortcutkeys.Ctrl_J):
                        return System.Windows.Forms.Shortcut.CtrlJ;
                    case (Enumerators.MenuShortcutkeys.Ctrl_K):
                        return System.Windows.Forms.Shortcut.CtrlK;
                    case (Enumerators.MenuShortcutkeys.Ctrl_L):
                        return System.Windows.Forms.Shortcut.CtrlL;
                    case (Enumerators.MenuShortcutkeys.Ctrl_M):
                        return System.Windows.Forms.Shortcut.CtrlM;
                    case (Enumerators.MenuShortcutkeys.Ctrl_N):
                        return System.Windows.Forms.Shortcut.CtrlN;
                    case (Enumerators.MenuShortcutkeys.Ctrl_O):
                        return System.Windows.Forms.Shortcut.CtrlO;
                    case (Enumerators.MenuShortcutkeys.Ctrl_P):
                        return System.Windows.Forms.Shortcut.CtrlP;
                    case (Enumerators.MenuShortcutkeys.Ctrl_Q):
                        return System.Windows.Forms.Shortcut.CtrlQ;
                    case (Enumerators.MenuShortcutkeys.Ctrl_R):
                        return System.Windows.Forms.Shortcut.CtrlR;
                    case (Enumerators.MenuShortcutkeys.Ctrl_S):
                        return System.Windows.Forms.Shortcut.CtrlS;
                    case (Enumerators.MenuShortcutkeys.Ctrl_T):
                        return System.Windows.Forms.Shortcut.CtrlT;
                    case (Enumerators.MenuShortcutkeys.Ctrl_U):
                        return System.Windows.Forms.Shortcut.CtrlU;
                    case (Enumerators.MenuShortcutkeys.Ctrl_V):
                        return System.Windows.Forms.Shortcut.CtrlV;
                    case (Enumerators.MenuShortcutkeys.Ctrl_W):
                        return System.Windows.Forms.Shortcut.CtrlW;
                    case (Enumerators.MenuShortcutkeys.Ctrl_X):
                        return System.Windows.Forms.Shortcut.CtrlX;
                    case (Enumerators.MenuShortcutkeys.Ctrl_Y):
                        return System.Windows.Forms.Shortcut.CtrlY;
                    case (Enumerators.MenuShortcutkeys.Ctrl_Z):
                        return System.Windows.Forms.Shortcut.CtrlZ;
                    default:
                        return System.Windows.Forms.Shortcut.None;
                }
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
    }

    /// <summary>
    /// This is the class which represents the collection of menu items.
    /// </summary>
    [Serializable]
    public class MenuItemCollection : List<MenuItem>
    {
        #region ClassPrivateDeclarations
        //Class constant
        private string CLASS_NAME = "MenuItemCollection";
        #endregion

        #region ClassConstructors
        //Default Constructor
        public MenuItemCollection() { }
        //Constructor which accepts a generic list type
        public MenuItemCollection(List<MenuItem> list)
        {
            this.AddRange(list);
        }
        #endregion

        #region Properties

        //Exphressed by ID of the MenuItem
        /// <summary>
        /// This is the menu item identified by its ID
        /// </summary>
        public MenuItem this[long ID]
        {
            // The first item with a matching ID wins; null is returned when there is none.
            get
            {
                foreach (MenuItem mi in this)
                {
                    if (mi.ID == ID)
                        return mi;
                }
                return null;
            }
            set
            {
                // The setter replaces every item with a matching ID, not just the first, and adds
                // nothing when no ID matches.
                for (int i = 0; i < this.Count; i++)
                {
                    if (base[i].ID == ID)
                        base[i] = value;
                }
            }
        }

        //Exphressed by index position of the MenuItem
        /// <summary>
        /// This is the menu item identified by the index position
        /// </summary>
        public new MenuItem this[int Index]
        {
            get
            {
                return base[Index];
            }
            set
            {
                base[Index] = value;
            }

        }

        //Another read only index expression
        /// <summary>
        /// This is read only indexer property which returns a MenuItem object based on the MenuItem name.
        /// </summary>
        /// <param name="PassedMenuName">String denoting the menu name to be searched and retrieved</param>
        /// <param name="menuItemCollection">MenuItemCollection object to be searched</param>
        /// <returns>Return type MenuItem object if found else null</returns>
        public MenuItem this[string PassedMenuName, MenuItemCollection menuItemCollection]
        {
            get
            {
                // The name is searched in the passed collection but the ID is looked up in this
                // one. The last match wins, and with no match -1 is looked up, which gives null
                // unless an item has ID -1.
                long ID_ = -1;
                foreach (MenuItem mi in menuItemCollection)
                {
                    if (mi.MenuName == PassedMenuName)
                        ID_ = mi.ID;
                }

                return this[ID_];
            }
        }

        #endregion
        #region ClassPrivateMethods
        //Method to compare 2 MenuItem objects
        /// <summary>
        /// This method compares any 2 MenuItem objects
        /// </summary>
        /// <param name="x">MenuItem object to be compared</param>
        /// <param name="y">MenuItem object to be compared</param>
        /// <returns>integer denoting the comparison status returns -1/0/1</returns>
        private static int CompareMenuItems(MenuItem x, MenuItem y)
        {
            string MethodName = "CompareMenuItems";
            try
            {
                // Two nulls compare equal; a single null throws and is rethrown as a
                // TortaraException from the sort.
                if (x == null && y == null) return 0;
                else if (x.Order > y.Order) return 1;
                else if (x.Order == y.Order) return 0;
                else
                    return -1;

            }
            catch (TortaraException err) { err.CallStack.Push("MenuItemCollection", MethodName); throw err; }
            catch (Microsoft.Data.SqlClient.SqlException Sqlerr) { throw new TortaraException("", "MenuItemCollection", MethodName, Sqlerr); }
            catch (Exception err) { throw new TortaraException("", "MenuItemCollection", MethodName, err); }
        }
        #endregion

        #region ClassPublicMethods

        /// <summary>
        /// This method returns a subset of menu items based on the contextual parent ID supplied to the method
        /// </summary>
        /// <param name="parentID">The ID of the parent which needs to be searched for.</param>
        /// <returns>Return Type of MenuItemCollection</returns>
        public MenuItemCollection GetItemsWithParentID(int parentID)
        {
            string MethodName = "GetItemsWithParentID";
            try
            {
                MenuItemCollection mic = new MenuItemCollection();

                foreach (MenuItem menuItem in this)
                {
                    if (menuItem.Parent == parentID)
                        mic.Add(menuItem);
                }
                //Sort the menu items by order here
                mic.Sort(CompareMenuItems);
                return mic;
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

        /// <summary>
        /// This method returns the menus at the top level parents.
        /// </summary>
        /// <returns>New collection containing the top level parents.</returns>
        public MenuItemCollection GetTopLevelMenus()
        {
            string MethodName = "GetTopLevelMenus";
            try
            {
                // Items are kept in their current order and are the same instances, not copies.
                MenuItemCollection response = new MenuItemCollection(this.Where(i => i.IsTopLevelParent).ToList());
                return response;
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

        /// <summary>
        /// This is method which determines if a particualar ID already exists in a current collection.
        /// </summary>
        /// <param name="id">Id to be searched for.</param>
        /// <returns>Boolean denoting true/false</returns>
        public bool Contains(long id)
        {
            string MethodName = "Contains";
            try
            {
                // This overload searches by ID; List's Contains(MenuItem) still compares by
                // reference.
                foreach (MenuItem item in this)
                {
                    if (item.ID == id)
                    {
                        return true;
                    }
                }
                return false;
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

        /// <summary>
        /// This method returns a MenuItemCollection based on the Dataset containing all the menu items from the database
        /// </summary>
        /// <param name="dsMenuCollection">Dataset containing all the menu items</param>
        /// <returns>MenuItemCollection object</returns>
        public MenuItemCollection GetMenuItemCollection(DataSet dsMenuCollection)
        {
            string MethodName = "GetMenuItemCollection";
            try
            {
                MenuItemCollection mic = new MenuItemCollection();
                
            
                for (int i = 0; i < dsMenuCollection.Tables[0].Rows.Count; i++)
                {
                    DataSet ds = new DataSet();
                    DataTable singleMenuItem = new DataTable("data");
                    DataRow singleRow = dsMenuCollection.Tables[0].Rows[i];
                    // Each row is copied into a one row table with the same schema, because
                    // FillProperties only reads the first row of the first table.
                    singleMenuItem = dsMenuCollection.Tables[0].Clone();
                    singleMenuItem.ImportRow(singleRow);
                    ds.Tables.Add(singleMenuItem);
                    MenuItem mMenu = new MenuItem();
                    mMenu = mMenu.FillProperties(ds);

                    mic.Add(mMenu);
                    
                    
                }
                
                return mic;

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

        /// <summary>
        /// This method creates the related menu item collection. While workin with sub menus there were some cross assembly conditions v.difficult to employ singleton pattern
        /// </summary>
        /// <param name="dsRelatedMenuCollection">Dataset containing all related menu collection for a particular menu ID</param>
        /// <param name="menuItemCollection">Current menu collection object</param>
        /// <returns>Modified collection for only a subset of menu items for a particular menu ID</returns>
        public MenuItemCollection GetRelatedMenuItemCollection(DataSet dsRelatedMenuCollection, MenuItemCollection menuItemCollection)
        {
            string MethodName = "GetMenuItemCollection";
            try
            {

                DataView RelatedMenuView = new DataView(dsRelatedMenuCollection.Tables[0]);
                foreach (MenuItem menuItem in menuItemCollection)
                {
                    // The filter text is built from the ID, so the related table must have a
                    // numeric menu_id column.
                    RelatedMenuView.RowFilter = "menu_id=" + menuItem.ID.ToString();
                    if (RelatedMenuView.Count > 0)
                    {
                        // Items with no related rows keep whatever related collection they already
                        // had; the passed collection itself is changed and returned.
                        menuItem.RelatedItemCollection = new MenuItemCollection();
                        for (int i = 0; i < RelatedMenuView.Count; i++)
                        {
                            // The related id goes through Convert.ToInt16, so ids over 32767
                            // throw. An id not found in the collection adds a null entry, and each
                            // related entry is the same instance held in the main collection.
                            menuItem.RelatedItemCollection.Add(menuItemCollection[(long)Convert.ToInt16(RelatedMenuView[i]["related_menu_id"])]);
                        }
                    }
                }

                return menuItemCollection;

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
    }
}
