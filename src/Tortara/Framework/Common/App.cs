/*
 * Holds the per-session application state for a client: the constructors store connection and user
 * details, then Initialize loads everything else from remote services. Those services supply
 * preferences, application identity, the user record, security access, sites, menus, upsell items,
 * form elements, the home-site address and web links, and Initialize blocks on a Task for each one
 * until it returns. Later steps read what earlier ones stored: preferences decide MachineName and
 * the reporting credentials, the user record sets the system-user flag that the security query
 * takes, and the security collection filters the SiteList. After construction the object is mostly
 * a set of get/set properties, and UpdateAppObjectSecurity reloads only the security collection.
 * Any failure inside Initialize leaves as a TortaraException, so the constructor throws instead of
 * returning a half-loaded App.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;

using System.Threading.Tasks;

using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.Remote.Shared;

using Client.Properties;
using Microsoft.Reporting.WinForms;

using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.UpsellItems;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.FormElements;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.WebLinks;

using Tortara.Framework.WebAPI.Core.Shared.Preferences;
using Tortara.Framework.WebAPI.Core.Shared.Security;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Security;

using Tortara.Framework.WebAPI.Client.ServiceWrappers.ClientMerge;

namespace Tortara.Framework.Common
{
    public class App
    {
        /// <summary>
        /// Class name pushed onto a TortaraException's call stack, together with the method name,
        /// when errors pass through Initialize.
        /// </summary>
        private const string CLASS_NAME = "App";

        /// <summary>
        /// These three start at 1. The one-argument constructor keeps _userID at 1, so Initialize
        /// loads user 1's record, menus and favorites. _siteID is not assigned anywhere else in
        /// this class.
        /// </summary>
        private int _companyID = 1;
        private int _siteID = 1;
        private int _userID = 1;

        private string _server;
        private string _serverName;
        private string _databaseName;
        private string _userActiveDirectoryName;
        private string _password;
        private string _machineName;
        private string _osVersion;
        /// <summary>
        /// Loaded in Initialize and reloaded by UpdateAppObjectSecurity. The SiteList is filtered
        /// once, with the copy held during Initialize.
        /// </summary>
        private UserGroupSecurityAccessCollection _userGroupSecurityAccessCollection;
        private CodeTable _codeTables;

        /// <summary>
        /// The two menu collections stay empty when _userID is 0, because Initialize replaces them
        /// only for a nonzero user.
        /// </summary>
        private MenuItemCollection _MenuItemCollection = new MenuItemCollection();
        private MenuItemCollection _FavoriteMenuCollection = new MenuItemCollection();

        /// <summary>
        /// All three are replaced in Initialize with whatever the services return.
        /// </summary>
        private WebLinkItemCollection _webLinks = new WebLinkItemCollection();
        private UpsellItemCollection _upsellItems = new UpsellItemCollection();
        private FormElementCollection _formElementCollection = new FormElementCollection();
        private Preferences _preferences;
        private Printers _printers;

        /// <summary>
        /// Stays false when _userID is 0, and that false is what the security and web-link queries
        /// then receive.
        /// </summary>
        private bool _isSystemUser;
        private string _userName;
        private string _userDisplayID;
        private int _userDefaultSite;
        private bool _isAdmin;
        private SiteList _siteList;
        /// <summary>
        /// Set in Initialize from the first row of the application query, or to fixed defaults when
        /// that query returns no rows.
        /// </summary>
        public int ApplicationId { get; set; }
        public string ApplicationName { get; set; }

        /// <summary>
        /// Filled from preferences in Initialize. They are plain public properties, so any caller
        /// may overwrite them afterwards.
        /// </summary>
        public string ReportingUserName { get; set; }
        public string ReportingPassword { get; set; }
        public string ReportingDomain { get; set; }

        //site attributes that will be available without the overhead of the site class. 
        //common attributes found on most reports.
        private string _siteName;
        private string _siteStreet1;
        private string _siteStreet2;
        private string _siteCity;
        private string _siteState;
        private string _siteZip;
        private string _sitePhone;
        private string _siteFax;

        public ReportViewer ReportViewer = new ReportViewer();

        /// <summary>
        /// holds user hotkeys
        /// </summary>
        private HotkeyTextItemCollection _userHotKeys;

        /// <summary>
        /// Default constructor appends data to the application defaults.
        /// </summary>
        /// <param name="server"></param>
        public App(string server)
        {
            // Only Server is set before Initialize. ServerName, Password and DatabaseName stay
            // null, and UserID keeps its initial 1.
            Server = server;
            Initialize();
        }

        /// <summary>
        /// supplied constructor.
        /// </summary>
        /// <param name="server"></param>        
        public App(string server, int userID, string password, string databaseName)
        {
            Server = server;
            ServerName = server.Substring(7).TrimStart('/');
            String[] a = ServerName.Split('/');
            ServerName = a[0];
            // UserID must be set before Initialize, which uses it for MachineName, the user
            // lookup, security, menus, favorites and web links.
            UserID = userID;
            Password = password;
            DatabaseName = databaseName;
            Initialize();
        }


        #region
        /// <summary>
        /// initialialization that occurs when an Application object is created and alpplied to Statics.App.  
        /// a user does not perform these tasks.
        /// </summary>
        private void Initialize()
        {
            const String CURRENT_METHOD = "Initialize()";

            try
            {

                // CodeTable receives this App while most of its fields are still unset.
                _codeTables = new CodeTable(this);

                OSVersion = Environment.OSVersion.ToString();

                // Task.Run(...).Result blocks the calling thread until the service returns. An
                // exception from the call arrives wrapped in an AggregateException, so it lands in
                // the general catch rather than the TortaraException one.
                List<Preference> preferences = Task.Run(() => { return PreferenceServiceWrapper.GetPreferences(Server); }).Result;
                // Preferences must load first, because the site-security flag and the three
                // reporting values below are read from them.
                _preferences = new Preferences(preferences);

                // With site security enforced, the user ID is appended to the machine name:
                // machine PC7 and user 12 give "PC712".
                if (Preferences.GetBoolPreference((short)CommonEnumerators.PreferenceType.EnforceSiteSecurity))
                {
                    MachineName = Environment.MachineName + UserID.ToString();
                }
                else
                {
                    MachineName = Environment.MachineName;
                }

                System.Data.DataSet dsApp = Task.Run(() => { return RemoteDataAccessServiceWrapper.GetData("common_application_retrieve_p", false); }).Result;

                // An empty application result falls back to ID 1 and a fixed name. A result
                // without a first table throws instead and is wrapped below.
                if (dsApp.Tables[0].Rows.Count == 0)
                {
                    ApplicationId = 1;
                    ApplicationName = "Solsalio";
                }
                else
                {
                    ApplicationId = Convert.ToInt32(dsApp.Tables[0].Rows[0]["id"]);
                    ApplicationName = Convert.ToString(dsApp.Tables[0].Rows[0]["description"]);
                }

                ReportingUserName = Preferences.GetPreference((short)CommonEnumerators.PreferenceType.ReportingUserName);
                ReportingPassword = Preferences.GetPreference((short)CommonEnumerators.PreferenceType.ReportingPassword);
                ReportingDomain = Preferences.GetPreference((short)CommonEnumerators.PreferenceType.ReportingDomain);

                _printers = new Printers(this);

                // User data loads only for a nonzero ID. If the query returns no rows, Rows[0]
                // throws and the whole of Initialize fails through the general catch.
                if (_userID != 0)
                {
                    System.Data.DataSet dataSet = Task.Run(() => { return RemoteDataAccessServiceWrapper.GetData("common_retrieve_users_p", false, _userID); }).Result;
                    _isSystemUser = Convert.ToBoolean(dataSet.Tables[0].Rows[0]["system_user_id"]);
                    UserName = Convert.ToString(dataSet.Tables[0].Rows[0]["full_name"]);
                    UserDisplayID = Convert.ToString(dataSet.Tables[0].Rows[0]["display_id"]);
                    _isAdmin = Convert.ToBoolean(dataSet.Tables[0].Rows[0]["is_admin"]);
                    UserActiveDirectoryName = Convert.ToString(dataSet.Tables[0].Rows[0]["active_directory_user_name"]);
                    UserDefaultSiteID = Convert.ToInt32(dataSet.Tables[0].Rows[0]["default_site_id"]);

                    // Hotkeys stay null when _userID is 0.
                    _userHotKeys = new HotkeyTextItemCollection(_userID, Server);
                }

                // Runs after the user block because it passes _isSystemUser, which that block
                // sets.
                _userGroupSecurityAccessCollection = Task.Run(() => { return UserGroupSecurityAccessCollectionServiceWrapper.GetUserGroupSecurityAccessCollection(_isSystemUser, (int)CommonEnumerators.UserGroupSecurityAccessType.Full, UserID); }).Result;

                // SiteList filters the sites with this collection inside its constructor, so it
                // must come after the security load.
                _siteList = new SiteList(Server, _userGroupSecurityAccessCollection);

                if (_userID != 0)
                {
                    System.Data.DataSet ds = Task.Run(() => { return RemoteDataAccessServiceWrapper.GetData("common_menu_access_p", false); }).Result;

                    _MenuItemCollection = MenuItemCollection.GetMenuItemCollection(ds);

                    // The related-menu query runs only when the base menu query produced items,
                    // and its result replaces the collection.
                    if (_MenuItemCollection.Count > 0)
                    {
                        DataSet ds2 = Task.Run(() => { return RemoteDataAccessServiceWrapper.GetData("common_menu_related_access_p", false); }).Result;

                        _MenuItemCollection = MenuItemCollection.GetRelatedMenuItemCollection(ds2, _MenuItemCollection);
                    }
                }

                _upsellItems = Task.Run(() => { return UpsellItemCollectionServiceWrapper.GetUpsellItemCollection(); }).Result;
                _formElementCollection = Task.Run(() => { return FormElementCollectionServiceWrapper.GetFormElementCollection(); }).Result;

                if (_userID != 0)
                {
                    System.Data.DataSet dsFave = Task.Run(() => { return RemoteDataAccessServiceWrapper.GetData("common_favorite_menu_access_p", false, _userID); }).Result;
                    _FavoriteMenuCollection = FavoriteMenuCollection.GetMenuItemCollection(dsFave);
                }

                // Because _siteID keeps its initial 1, the home-site address is loaded. As with
                // the user query, an empty result throws at Rows[0].
                if (_siteID != 0)
                {
                    DataSet ds3 = null;
                    ds3 = Task.Run(() => { return RemoteDataAccessServiceWrapper.GetData("common_home_site_information_retrieve_p", false); }).Result;

                    SiteName = Convert.ToString(ds3.Tables[0].Rows[0]["site_name"]);
                    SiteStreet1 = Convert.ToString(ds3.Tables[0].Rows[0]["site_street1"]);
                    SiteStreet2 = Convert.ToString(ds3.Tables[0].Rows[0]["site_street2"]);
                    SiteCity = Convert.ToString(ds3.Tables[0].Rows[0]["site_city"]);
                    SiteState = Convert.ToString(ds3.Tables[0].Rows[0]["site_state"]);
                    SiteZip = Convert.ToString(ds3.Tables[0].Rows[0]["site_zip"]);
                    SitePhone = Convert.ToString(ds3.Tables[0].Rows[0]["site_phone"]);
                    SiteFax = Convert.ToString(ds3.Tables[0].Rows[0]["site_fax"]);

                }

                // Web links load last and use the UserID and IsSystemUser values set by the user
                // block.
                WebLinks = Task.Run(() => { return WebLinkItemCollectionServiceWrapper.RetrieveWebLinks(UserID, IsSystemUser); }).Result;
            }
            catch (TortaraException ex)
            {
                // A TortaraException raised directly gains this class and method on its call stack
                // and is rethrown.
                ex.CallStack.Push(CLASS_NAME, CURRENT_METHOD);

                throw ex;
            }
            catch (SqlException ex)
            {
                // SQL errors and any other errors are wrapped in a new TortaraException with an
                // empty message, carrying the original exception.
                throw new TortaraException(Statics.EMPTY_STRING, CLASS_NAME, CURRENT_METHOD, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(Statics.EMPTY_STRING, CLASS_NAME, CURRENT_METHOD, ex);
            }
        }

        /// <summary>
        /// Reloads only the security collection, using the current _isSystemUser and UserID.
        /// SiteList, menus and web links keep the values from Initialize, so the filtered site list
        /// does not follow this refresh. Unlike Initialize, a failure here is not wrapped in a
        /// TortaraException.
        /// </summary>
        public void UpdateAppObjectSecurity()
        {
            _userGroupSecurityAccessCollection = Task.Run(() => { return UserGroupSecurityAccessCollectionServiceWrapper.GetUserGroupSecurityAccessCollection(_isSystemUser, (int)CommonEnumerators.UserGroupSecurityAccessType.Full, UserID); }).Result;
        }

        /// <summary>
        /// user's default site at login
        /// </summary>
        public int UserDefaultSiteID
        {
            get { return _userDefaultSite; }
            set { _userDefaultSite = value; }
        }
        /// <summary>
        /// Application Wide Site List
        /// </summary>
        public SiteList SiteList
        {
            get { return _siteList; }
            set { _siteList = value; }
        }

        public FormElementCollection FormElementCollection
        {
            get { return _formElementCollection; }
            set { _formElementCollection = value; }
        }
        /// <summary>
        /// Gets list of upsell items to display.
        /// </summary>
        public UpsellItemCollection UpsellItems
        {
            get { return _upsellItems; }
            set { _upsellItems = value; }
        }
        public WebLinkItemCollection WebLinks
        {
            get { return _webLinks; }
            set { _webLinks = value; }
        }

        public string MachineName
        {
            get { return _machineName; }
            set { _machineName = value; }
        }
        public string OSVersion
        {
            get { return _osVersion; }
            set { _osVersion = value; }
        }

        public string Server
        {
            get { return _server; }
            set { _server = value; }
        }
        public string ServerName
        {
            get { return _serverName; }
            set { _serverName = value; }
        }

        public int UserID
        {
            get { return _userID; }
            set { _userID = value; }
        }
        public string UserActiveDirectoryName
        {
            get { return _userActiveDirectoryName; }
            set { _userActiveDirectoryName = value; }
        }
        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }
        public string UserDisplayID
        {
            get { return _userDisplayID; }
            set { _userDisplayID = value; }
        }

        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }
        public string DatabaseName
        {
            get { return _databaseName; }
            set { _databaseName = value; }
        }
        /// <summary>
        /// CodeTables, Preferences, SecurityAccessCollection, Printers and IsSystemUser have no
        /// setter. They change only through Initialize or, for security, through
        /// UpdateAppObjectSecurity.
        /// </summary>
        public CodeTable CodeTables
        {
            get { return _codeTables; }
        }
        public Preferences Preferences
        {
            get { return _preferences; }
        }
        /// <summary>
        /// Computed on every read by CommonMethods.GetUserSiteID, not taken from _siteID.
        /// </summary>
        public int SiteID
        {
            get { return CommonMethods.GetUserSiteID(this); }
       }
        public int CompanyID
        {
            get { return _companyID; }
            set { _companyID = value; }
        }
        /// <summary>
        /// Read from the client settings on every access rather than stored in the App.
        /// </summary>
        public string smtpServerName
        {
            get { return ClientSettings.SmtpServer; }
        }
        public UserGroupSecurityAccessCollection SecurityAccessCollection
        {
            get { return _userGroupSecurityAccessCollection; }
        }
        public Printers Printers
        {
            get { return _printers; }
        }
        public bool IsSystemUser
        {
            get { return _isSystemUser; }
        }
        public MenuItemCollection MenuItemCollection
        {
            get { return _MenuItemCollection; }
            set { _MenuItemCollection = value; }
        }
        public MenuItemCollection FavoriteMenuCollection
        {
            get { return _FavoriteMenuCollection; }
            set { _FavoriteMenuCollection = value; }
        }
        public string SiteName
        {
            get { return _siteName; }
            set { _siteName = value; }
        }
        public string SiteStreet1
        {
            get { return _siteStreet1; }
            set { _siteStreet1 = value; }
        }
        public string SiteStreet2
        {
            get { return _siteStreet2; }
            set { _siteStreet2 = value; }
        }
        public string SiteCity
        {
            get { return _siteCity; }
            set { _siteCity = value; }
        }
        public string SiteState
        {
            get { return _siteState; }
            set { _siteState = value; }
        }
        public string SiteZip
        {
            get { return _siteZip; }
            set { _siteZip = value; }
        }
        public string SitePhone
        {
            get { return _sitePhone; }
            set { _sitePhone = value; }
        }
        public string SiteFax
        {
            get { return _siteFax; }
            set { _siteFax = value; }
        }
        #region user management
        public bool IsAdmin
        {
            get { return _isAdmin; }
            set { _isAdmin = value; }
        }
        #endregion
        #endregion

        #region
        /// <summary>
        /// holds user hotkeys
        /// </summary>
        public HotkeyTextItemCollection UserHotKeys
        {
            get { return _userHotKeys; }
            set { _userHotKeys = value; }
        }
        #endregion


        private int _currentClientID;
        private string _currentClientDisplayID;
        /// <summary>
        /// Plain storage for the current client; nothing in this class sets these values.
        /// </summary>
        public int currentClientID
        {
            get { return this._currentClientID; }
            set { this._currentClientID = value; }
        }
        public string currentClientDisplayID
        {
            get { return this._currentClientDisplayID; }
            set { this._currentClientDisplayID = value; }
        }
    }
}
