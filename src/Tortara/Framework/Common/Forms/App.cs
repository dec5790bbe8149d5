/*
 * Holds the session-wide state of a desktop client: server address, signed-in user, preferences,
 * security, menus, site details and several lookup collections. Both constructors store the
 * connection inputs and then call Initialize, which fills everything in one blocking pass by
 * running each service-wrapper call through Task.Run and waiting on Result. Later steps depend on
 * earlier ones: preferences decide the machine name, the user row supplies the default site and
 * system-user flag used by the profile and security calls, and the security collection feeds
 * SiteList. Values are then exposed through properties, and UpdateAppObjectSecurity is the only
 * method that reloads data after construction.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using Tortara.Framework.Common;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Client;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Security;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.UpsellItems;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.FormElements;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.WebLinks;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Core.Shared.Preferences;
using Tortara.Framework.WebAPI.Core.Shared.Security;
using Tortara.Framework.WebAPI.Shared;

namespace Tortara.Framework.Common.Forms
{
	/// <summary>
	/// All data is loaded during construction; if Initialize throws, the constructor throws a
	/// TortaraException and no instance is returned.
	/// </summary>
	public class App
	{
		#region Application level parameters
		/// <summary>
		/// Represents the application ID of the current application.
		/// </summary>
		public int ApplicationId { get; set; }

		/// <summary>
		/// Represents the application name of the currently active program.
		/// </summary>
		public string ApplicationName { get; set; }

		/// <summary>
		/// The user name used for the currently active instance.
		/// </summary>
		public string ReportingUserName { get; set; }
	
		/// <summary>
		/// The password used for the currently active instance.
		/// </summary>
		public string ReportingPassword { get; set; }
	
		/// <summary>
		/// The user-entered active directory domain of the currently active instance.
		/// </summary>
		public string ReportingDomain { get; set; }

        /// <summary>
        /// The identity server ID of the currently logged in user, if any
        /// </summary>
        public Guid? UserIdentityServiceID { get; set; }

        /// <summary>
        /// The profile service ID of the currently logged in user, if any
        /// </summary>
        public Guid? UserProfileServiceID { get; set; }
		#endregion

		/// <summary>
		/// Backing fields for the properties below; the site address fields are filled only by the
		/// home-site query in Initialize.
		/// </summary>
		private System.String _server;
		private System.String _serverName;
		private System.String _databaseName;
		private System.String _userActiveDirectoryName;
		private System.String _password;
		private System.String _machineName;
		private System.String _osVersion;	
		/// <summary>
		/// _companyID, _siteID and _userID start at 1, so the single-argument constructor loads
		/// data for user 1; _siteID is not changed anywhere in this class, so the site block in
		/// Initialize runs while it stays 1.
		/// </summary>
		private System.Int32 _companyID = 1;
		private System.Int32 _siteID = 1;
		private System.Int32 _userID = 1;
		private System.Boolean _isSystemUser;
		private System.String _userName;
		private System.String _userDisplayID;
		private System.Int32 _userDefaultSite;
		private UserGroupSecurityAccessCollection _userGroupSecurityAccessCollection;
		private System.Boolean _isAdmin = false;
		private CodeTable _codeTables;
        private Preferences _preferences;
		private Printers _printers;
		/// <summary>
		/// Menus start as empty collections so GetMenuItemCollection can be called on them in
		/// Initialize, and callers see empty lists rather than null when the user ID is 0.
		/// </summary>
		private MenuItemCollection _MenuItemCollection = new MenuItemCollection();
		private MenuItemCollection _FavoriteMenuCollection = new MenuItemCollection();
        private SiteList _siteList;
		private System.String _siteName;
		private System.String _siteStreet1;
		private System.String _siteStreet2;
		private System.String _siteCity;
		private System.String _siteState;
		private System.String _siteZip;
		private System.String _sitePhone;
		private System.String _siteFax;
        private WebLinkItemCollection _webLinks = new WebLinkItemCollection();
        private UpsellItemCollection _upsellItems = new UpsellItemCollection();
        private FormElementCollection _formElementCollection = new FormElementCollection();
        /// <summary>
        /// Assigned only when the user ID is nonzero, so it stays null otherwise.
        /// </summary>
        private HotkeyTextItemCollection _userHotKeys;

		/// <summary>
		/// Not touched by Initialize; these stay 0 and null until a caller sets currentClientID and
		/// currentClientDisplayID.
		/// </summary>
		private Int32 _currentClientID;
		private System.String _currentClientDisplayID;

		/// <summary>
		/// Needs to be initialized in the main UI thread.  
		/// </summary>
		public ReportViewer ReportViewer = new ReportViewer();

		/// <summary>
		/// Leaves UserID at its field default of 1 and ServerName, Password and DatabaseName unset
		/// before loading.
		/// </summary>
		public App(System.String server)
		{
			Server = server;
			Initialize();
		}

		public App(System.String server, System.Int32 userID, System.String password, System.String databaseName)
		{
			Server = server;
			ServerName = server.Contains("://") ? server.Substring(server.IndexOf("://", StringComparison.Ordinal) + 3) : server;
			string[] sN = ServerName.Split('/');
			ServerName = sN[0];
			// These must be assigned before Initialize, which reads UserID for every user-scoped
			// query.
			UserID = userID;
			Password = password;
			DatabaseName = databaseName;
			Initialize();
		}

		/// <summary>
		/// Loads state in a fixed order, blocking the calling thread on each remote call; an
		/// exception thrown inside a Task surfaces from Result as an AggregateException, so it
		/// reaches the general catch and is wrapped.
		/// </summary>
		private void Initialize()
		{

			System.String methodBaseName = "Initialize()";
			try
			{
                _codeTables = new CodeTable(UserID, Server);
				OSVersion = Environment.OSVersion.ToString();

				// The cast gives the null argument the type string, which selects the string
				// overload of GetPreferences; the Preferences property below reads the result.
				var _preferenceList = Task.Run(() => PreferenceServiceWrapper.GetPreferences(Server, (string)null)).Result;
                _preferences = new Preferences(_preferenceList);

                // Preferences must be loaded first; when preference 308 is true the user ID is
                // appended, so user 12 on machine PC01 gets the name PC0112.
                if (Preferences.GetBoolPreference(308) == true)
				{
					MachineName = Environment.MachineName + UserID.ToString();
				}
				else
				{
					MachineName = Environment.MachineName;
				}

				DataSet _appSet = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("common_application_retrieve_p", false)).Result;
				// An empty result falls back to application ID 1 and a fixed name; otherwise the
				// id and description of the first row are used.
				if (_appSet.Tables[0].Rows.Count == 0)
				{
					ApplicationId = 1; 
					ApplicationName = "Solsalio";
				}
				else
				{
					ApplicationId = System.Convert.ToInt32(_appSet.Tables[0].Rows[0]["id"]);
					ApplicationName = System.Convert.ToString(_appSet.Tables[0].Rows[0]["description"]);
				}

				// Reporting credentials come only from preferences 366, 367 and 368, not from the
				// constructor arguments.
				ReportingUserName = Preferences.GetPreference(366);
				ReportingPassword = Preferences.GetPreference(367);
				ReportingDomain = Preferences.GetPreference(368);

				// Printers receives this partly initialized instance, so only the state assigned
				// above is available to it at this point.
				_printers = new Printers(this);

				// User ID 0 skips all user-specific loading, leaving _isSystemUser and _isAdmin
				// false and the user name, hotkeys and service IDs unset.
				if (_userID != 0)
				{
					DataSet _userSet = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("common_retrieve_users_p", false, _userID)).Result;
					// Row 0 is read without a count check; an empty result throws, and the general
					// catch wraps the error.
					_isSystemUser = System.Convert.ToBoolean(_userSet.Tables[0].Rows[0]["system_user_id"]);
					UserName = System.Convert.ToString(_userSet.Tables[0].Rows[0]["full_name"]);
					UserDisplayID = System.Convert.ToString(_userSet.Tables[0].Rows[0]["display_id"]);
					_isAdmin = System.Convert.ToBoolean(_userSet.Tables[0].Rows[0]["is_admin"]);
					UserActiveDirectoryName = System.Convert.ToString(_userSet.Tables[0].Rows[0]["active_directory_user_name"]);
					// Must be set here because the profile query below passes UserDefaultSiteID as
					// an argument.
					UserDefaultSiteID = System.Convert.ToInt32(_userSet.Tables[0].Rows[0]["default_site_id"]);

                    DataRow drWebAuthUser; 
                    // The DataSet is disposed once both ID columns have been read from its first
                    // row.
                    using (DataSet dsWebAuthUser = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("common_retrieve_user_profile_p", false, true, false, UserDefaultSiteID, _userID)).Result)
					{
                         drWebAuthUser = dsWebAuthUser.Tables[0].Rows[0];

                        // DBNull maps to null; any other value goes through Guid.Parse on its
                        // string form, so a malformed value throws.
                        if(drWebAuthUser["identity_server_id"] != DBNull.Value)
                        {
                            UserIdentityServiceID = Guid.Parse(drWebAuthUser["identity_server_id"].ToString());
                        }
                        else
                        {
                            UserIdentityServiceID = null;
                        }

                        if (drWebAuthUser["profile_service_id"] != DBNull.Value)
						{
                            UserProfileServiceID = Guid.Parse(drWebAuthUser["profile_service_id"].ToString());
                        }
                        else
                        {
                            UserProfileServiceID = null;
                        }                        
                    }

                    _userHotKeys = new HotkeyTextItemCollection(_userID, Server);
                }

                // Runs after the user block because it needs _isSystemUser, and before SiteList,
                // which is built from its result.
                _userGroupSecurityAccessCollection = Task.Run(() => UserGroupSecurityAccessCollectionServiceWrapper.GetUserGroupSecurityAccessCollection(_isSystemUser, 2, UserID)).Result;
				_siteList = new SiteList(Server, _userGroupSecurityAccessCollection);

				if (_userID != 0)
				{
					DataSet _menuSet = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("common_menu_access_p", false)).Result;
					_MenuItemCollection = this.MenuItemCollection.GetMenuItemCollection(_menuSet);
					// Related menu entries are fetched only when the user has at least one menu
					// item; the second call merges them into the existing collection.
					if (_MenuItemCollection.Count > 0)
					{
						DataSet _relatedMenuSet = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("common_menu_related_access_p", false)).Result;
						_MenuItemCollection = this.MenuItemCollection.GetRelatedMenuItemCollection(_relatedMenuSet, _MenuItemCollection);
					}
				}

                // Upsell items and form elements are loaded regardless of the user ID.
                _upsellItems = Task.Run(() => UpsellItemCollectionServiceWrapper.GetUpsellItemCollection()).Result;
                _formElementCollection = Task.Run(() => FormElementCollectionServiceWrapper.GetFormElementCollection(null)).Result;
				if (_userID != 0)
				{
					// Favorites replace the empty default only for a nonzero user ID.
					DataSet _favoriteMenuSet = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("common_favorite_menu_access_p", false, _userID)).Result;
					_FavoriteMenuCollection = FavoriteMenuCollection.GetMenuItemCollection(_favoriteMenuSet);
				}

				

				// Gets All Site Information except SiteID
				if (_siteID != 0)
				{
					// Each address field comes from the first row of the home-site query; an empty
					// result throws and is wrapped.
					System.Data.DataSet _siteSet = null;
					_siteSet = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("common_home_site_information_retrieve_p", false)).Result;
					SiteName = System.Convert.ToString(_siteSet.Tables[0].Rows[0]["site_name"]);
					SiteStreet1 = System.Convert.ToString(_siteSet.Tables[0].Rows[0]["site_street1"]);
					SiteStreet2 = System.Convert.ToString(_siteSet.Tables[0].Rows[0]["site_street2"]);
					SiteCity = System.Convert.ToString(_siteSet.Tables[0].Rows[0]["site_city"]);
					SiteState = System.Convert.ToString(_siteSet.Tables[0].Rows[0]["site_state"]);
					SiteZip = System.Convert.ToString(_siteSet.Tables[0].Rows[0]["site_zip"]);
					SitePhone = System.Convert.ToString(_siteSet.Tables[0].Rows[0]["site_phone"]);
					SiteFax = System.Convert.ToString(_siteSet.Tables[0].Rows[0]["site_fax"]);
				}

                // Web links use UserID and IsSystemUser, so they reflect what the user block
                // loaded.
                WebLinks = Task.Run(() => WebLinkItemCollectionServiceWrapper.RetrieveWebLinks(UserID, IsSystemUser)).Result;

            }
			catch (TortaraException theException)
			{
				// The class and method name are pushed onto the existing exception's call stack
				// before it is rethrown.
				theException.CallStack.Push("App", methodBaseName);
				throw theException;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlException)
			{
				// SQL failures are wrapped with an empty message and this method name, so callers
				// only need to handle TortaraException.
				throw new TortaraException(String.Empty, "App", methodBaseName, sqlException);
			}
			catch (Exception exc)
			{
				// Any other failure is wrapped the same way as SQL errors, with this method name.
				throw new TortaraException(String.Empty, "App", methodBaseName, exc);
			}
		}

        /// <summary>
        /// Updates the current app with security information only.  New groups, users, or security will require an app refresh.
        /// </summary>
        public void UpdateAppObjectSecurity()
        {
            // Reuses the current UserID and _isSystemUser; SiteList and the menus are not rebuilt
            // by this call.
            _userGroupSecurityAccessCollection = Task.Run(() => UserGroupSecurityAccessCollectionServiceWrapper.GetUserGroupSecurityAccessCollection(_isSystemUser, 2, UserID)).Result;
        }

		/// <summary>
		/// Set by Initialize from the user row; stays 0 when no user was loaded.
		/// </summary>
		public System.Int32 UserDefaultSiteID
		{
			get { return _userDefaultSite; }
			set { _userDefaultSite = value; }
		}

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

        public System.String MachineName
        {
            get { return _machineName; }
            set { _machineName = value; }
        }

        public System.String OSVersion
        {
            get { return _osVersion; }
            set { _osVersion = value; }
        }

        public System.String Server
        {
            get { return _server; }
            set { _server = value; }
        }

        /// <summary>
        /// Assigned only by the four-argument constructor, so it is null after the single-argument
        /// one.
        /// </summary>
        public System.String ServerName
        {
            get { return _serverName; }
            set { _serverName = value; }
        }

        public System.Int32 UserID
        {
            get { return _userID; }
            set { _userID = value; }
        }

        public System.String UserActiveDirectoryName
        {
            get { return _userActiveDirectoryName; }
            set { _userActiveDirectoryName = value; }
        }

        public System.String UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        public System.String UserDisplayID
        {
            get { return _userDisplayID; }
            set { _userDisplayID = value; }
        }

        public System.String Password
        {
            get { return _password; }
            set { _password = value; }
        }

        public System.String DatabaseName
        {
            get { return _databaseName; }
            set { _databaseName = value; }
        }

        /// <summary>
        /// Read-only; CodeTables and Preferences are assigned only by Initialize.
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
        /// SiteID getter only.  Updated through App.UserDefaultSiteID or App.SiteList
        /// </summary>
        public System.Int32 SiteID
        {
            // Computed on every read by passing this instance to CommonMethods.GetUserSiteID, so
            // it does not return the _siteID field.
            get { return CommonMethods.GetUserSiteID(this); }
        }

        public System.Int32 CompanyID
        {
            get { return _companyID; }
            set { _companyID = value; }
        }

        /// <summary>
        /// Returns the SMTP Mail Server
        /// </summary>
        public System.String smtpServerName
        {
            // Read from ClientSettings on each access rather than stored on this instance.
            get { return ClientSettings.SmtpServer; }
        }

        /// <summary>
        /// UpdateAppObjectSecurity replaces the collection, so callers that kept the earlier
        /// reference keep the earlier collection.
        /// </summary>
        public UserGroupSecurityAccessCollection SecurityAccessCollection
        {
            get { return _userGroupSecurityAccessCollection; }
        }

        public Printers Printers
        {
            get { return _printers; }
        }

        /// <summary>
        /// Read-only; loaded from the user row and false when the user ID is 0.
        /// </summary>
        public System.Boolean IsSystemUser
        { 
            get { return _isSystemUser;}
        }

        /// <summary>
        /// Empty unless a nonzero user had rows from the menu access query.
        /// </summary>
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

        public System.String SiteName
        {
            get { return _siteName; }
            set { _siteName = value; }
        }

        public System.String SiteStreet1
        {
            get { return _siteStreet1; }
            set { _siteStreet1 = value; }
        }

        public System.String SiteStreet2
        {
            get { return _siteStreet2; }
            set { _siteStreet2 = value; }
        }

        public System.String SiteCity
        {
            get { return _siteCity; }
            set { _siteCity = value; }
        }

        public System.String SiteState
        {
            get { return _siteState; }
            set { _siteState = value; }
        }

        public System.String SiteZip
        {
            get { return _siteZip; }
            set { _siteZip = value; }
        }

        public System.String SitePhone
        {
            get { return _sitePhone; }
            set { _sitePhone = value; }
        }

        public System.String SiteFax
        {
            get { return _siteFax; }
            set { _siteFax = value; }
        }
        /// <summary>
        /// Loaded from the is_admin column of the user row; the setter lets callers change it
        /// afterwards.
        /// </summary>
        public System.Boolean IsAdmin
        {
            get { return _isAdmin; }
            set { _isAdmin = value; }
        }

        public HotkeyTextItemCollection UserHotKeys
        {
            get { return _userHotKeys; }
            set { _userHotKeys = value; }
        }

        /// <summary>
        /// Nothing in this class reads or writes this apart from the property itself.
        /// </summary>
        public int currentClientID
        {
            get { return _currentClientID; }
            set { _currentClientID = value; }
        }

        public string currentClientDisplayID
        {
            get { return _currentClientDisplayID; }
            set { _currentClientDisplayID = value; }
        }

    }
}
