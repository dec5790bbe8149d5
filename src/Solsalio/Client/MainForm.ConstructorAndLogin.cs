/*
 * Builds the main window, runs the user through either the older login or an IAM login, and
 * refuses to start when the database's registration key or version checks fail. The constructor
 * keeps the form hidden while it logs in, installs the resulting principal on the thread, and then
 * checks registration, expiry and client/database version in that order. It finishes by wiring
 * idle tracking, notification timers and SignalR listeners. The IAM path chooses a server, shows
 * the login, then DoPostIAMLogInWork maps the IAM identity to a local user and fills the
 * principal's reporting fields. PresentLogin lets the shared auth token object ask this form to
 * prompt again on the UI thread.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using System.Configuration;
using System.Diagnostics;
using Microsoft.Data.SqlClient;
using System.Data;
using System.Drawing;
using System.Security.AccessControl;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

using Tortara.Framework;
using Tortara.Framework.App.Resource;
using Tortara.Framework.Cryptography;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.Remote;
using Tortara.Framework.Common.Forms;
using Janus.Windows.GridEX;
using Telerik.WinControls.UI;
using AuthorizeNet;
using System.Runtime.CompilerServices;

using Solsalio.Common;
using Solsalio.Common.Forms;
using O2S.Components.PDF4NET.Win;
using O2S.Components.PDFView4NET.Win;
using System.Linq;
using Tortara.Framework.WebAPI.Pharmacy.Shared.DoseInformation;
using ScheduleTypeCollection = Tortara.Framework.WebAPI.Pharmacy.Shared.DoseInformation.ScheduleTypeCollection;
using Tortara.Framework.WebAPI.Authentication.Shared.Interfaces;
using Tortara.Framework.WebAPI.Authentication.Shared.LogIn;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Authentication.Shared.Utils;
using Solsalio.Integration.Opio;
using Solsalio.Client.LogIn.IAM;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Authentication;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.ServerConfigurationVariables;
using Tortara.Framework.WebAPI.Shared.Holidays;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.SignalR.Shared;
using Tortara.Framework.WebAPI.Shared;
using Microsoft.Web.WebView2.WinForms;

namespace Solsalio.Client
{
	public partial class MainForm : Tortara.Framework.Forms.SdiForm, System.Windows.Forms.IMessageFilter, IReloginProvider
    {
		#region Constructor

		/// <summary>
		/// The form stays hidden with a wait cursor until the finally block sees a successful
		/// login. Every failure path sets logOnResult to enuFail before it returns or rethrows, so
		/// on failure the window is never shown.
		/// </summary>
		public MainForm() : base()
		{
            string strProcedureName = "MainForm";
            try
            {
                Cursor = Cursors.WaitCursor;
                // Attached before anything else, so the closing handler is already in place when a
                // failed check below calls base.Close().
                this.Closing += new System.ComponentModel.CancelEventHandler(MainForm_FormClosing);
                base.Visible = false;
                InitializeComponent();

                // These are created after InitializeComponent, so the designer code does not yet
                // see these instances.
                gridEXLayout1 = new Janus.Windows.GridEX.GridEXLayout();
                dsPatients = new DataSet();
                

                // Created here, before any login runs, because PresentLogin invokes this delegate
                // whenever the auth token object asks for a new login.
                presentLoginWorkDelegate = new PresentLoginWorkDelegate(PresentLogInWork);

                // The lockout document is opened before the login so the window has it behind the
                // login prompts.
                ShowWSDoc("Solsalio.Client.LockoutForm", "Login", null, false, false, false, this);
				
                

                // With no IAM servers configured the older login is used; any configured IAM
                // server switches the whole session to IAM mode and sets IsIAMMode.
                if (ClientSettings.IAMServers.Count == 0)
                {
                    if (DoOldLogIn() == LogInResult.enuFail)
                    {
                        logOnResult = LogInResult.enuFail;
                        return;
                    }
                }
                else
                {
                    IsIAMMode = true;
                    if (DoIAMLogin() == LogInResult.enuFail)
                    {
                        logOnResult = LogInResult.enuFail;
                        return;
                    }
                }
                

                is_logged_in = true;


				
				// The principal is set both for this thread and as the AppDomain default, so
				// threads started later also carry the logged-in identity. SetThreadPrincipal can
				// only succeed once per AppDomain.
				Thread.CurrentPrincipal = remotePrincipal;
				AppDomain.CurrentDomain.SetThreadPrincipal(remotePrincipal);

				sbpnlCurrentUserIDVal.ForeColor = Color.Blue;
				sbpnlCurrentUserIDVal.Text = appObject.UserDisplayID;
				LoadDockableWindows();
                ShowNavigationBars(true);
				
				// A RegionDebugVersion other than "default" must be a culture name such as
				// "fr-FR", and the UI culture is forced to it; with "default" the UI culture
				// follows the thread's regional culture.
				if (!appObject.Preferences.GetPreference("RegionDebugVersion").Equals("default"))
				{
					System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(appObject.Preferences.GetPreference("RegionDebugVersion"));
				}
				else
				{
					System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;
				}
				
				// SingleOrDefault throws if the preference is listed twice; if it is missing, the
				// dereference on the next line fails and the catch below wraps it.
				var UrlForAPI = appObject.Preferences.SingleOrDefault(p => p.PreferenceName == "SolsalioAPIServerURL");
				UrlForAPI.PreferenceValue = Server.EndsWith("/") ? Server = Server : Server = Server + "/";

				// Task.Run(...).Result blocks the UI thread until the call completes on a pool
				// thread; a failure arrives as an AggregateException and is wrapped by the general
				// catch.
				var SaveResult = Task.Run(() => PreferenceServiceWrapper.SavePreference(Server, UrlForAPI)).Result;

				
				
				toolPatientSearch.Image = images.GetImage(Tortara.Framework.Resource.Toolbar16.Search);
				toolRefreshList.Image = images.GetImage(Tortara.Framework.Resource.Toolbar16.Refresh); 
                toolIdentify.Image = ResourceManagment.GetImage("fingerprint2");

                SetIdentify();
               
				int iUseChargeMode = 0;
				appObject.Preferences.GetBoolPreference("UseChargeMode");
                
                

                lblpnlCurrentModeVal.ForeColor = Color.Blue;
				lblpnlCurrentModeVal.Text = Assembly.GetExecutingAssembly().GetName().Version.ToString();

                if (iUseChargeMode == 0)
                {
                    
                    // The registration and version checks below run only inside this branch.
                    CheckForExpiration();
                    int lRetVal = 0;
                    string sDBName = "";
                    string sSQLServerName = "";
                    string sScriptValidationKey = "";

                    // The four stored procedures each return one row; a table with no rows leaves
                    // that value empty, or, for db_version, leads to the "no key" path.
                    var GetDatasetDb_Version = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("db_version_retrieve_p", false)).Result;
                    var GetDatasetSQLServerName = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("SQLServerName_retrieve_p", false)).Result;
                    var GetDatasetDBName = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("dbname_retrieve_p", false)).Result;
                    var GetDatasetValidation_key = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("validation_key_retrieve_p", false)).Result;

                    // Server name, database name and validation key are upper-cased, so the
                    // matching fields in the decrypted key must also be upper case to compare
                    // equal.
                    if (GetDatasetSQLServerName.Tables[0].Rows.Count > 0)
                    {
                        sSQLServerName = GetDatasetSQLServerName.Tables[0].Rows[0]["SQLServerName"].ToString().ToUpper();
                    }

                    if (GetDatasetDBName.Tables[0].Rows.Count > 0)
                    {
                        sDBName = GetDatasetDBName.Tables[0].Rows[0]["DBName"].ToString().ToUpper();
                    }

                    if (GetDatasetValidation_key.Tables[0].Rows.Count > 0)
                    {
                        sScriptValidationKey = GetDatasetValidation_key.Tables[0].Rows[0]["validation_key"].ToString().ToUpper();
                    }
                    
                    // registry_key must be present and non-empty; otherwise the user is told no
                    // key exists and startup stops.
                    if (GetDatasetDb_Version.Tables[0].Rows.Count > 0 && GetDatasetDb_Version.Tables[0].Rows[0]["registry_key"].ToString().Length > 0) //Key Exists
                    {
                        
                        // The key is decrypted with the server's encryption key and split on '~'
                        // into four fields: SQL server name, database name, validation key and
                        // expiry date, in that order.
                        string sDecrypted = Tortara.Framework.Cryptography.CryptoService.Decrypt(
                           Tortara.Framework.Remote.Client.RemoteServices.GetEncryptionKey(Server), GetDatasetDb_Version.Tables[0].Rows[0]["registry_key"].ToString());

                        string[] arrValues = sDecrypted.Split('~');

                        // lRetVal holds the outcome: 0 means valid, 1 means a field did not match,
                        // and -1 means the fields match but the expiry date is not in the future.
                        if (arrValues[0].ToString().Equals(sSQLServerName))
                        {
                            if (arrValues[1].ToString().Equals(sDBName))
                            {
                                if (arrValues[2].ToString().Equals(sScriptValidationKey))
                                {
                                    if (!(Tortara.Framework.Common.CommonMethods.IsDateInFuture(Convert.ToDateTime(arrValues[3]).ToShortDateString(), CurrentDate.ToString(), true, Server)))
                                    {
                                        lRetVal = -1; // Past Due
                                    }
                                }
                                else // Invalid key returned
                                {
                                    lRetVal = 1;
                                }
                            }
                            else // Invalid key returned
                            {
                                lRetVal = 1;
                            }
                        }
                        else // Invalid key returned
                        {
                            lRetVal = 1;
                        }

                        // Every non-zero outcome closes the form and fails the login; only the
                        // message or dialog shown differs.
                        if (lRetVal != 0)
                        {
                            if (lRetVal == -1) // it is past due
                            {
                                // When the app server is this machine, the Registration form is
                                // shown so a new key can be entered, using the install date from
                                // the db_version row; remote clients only get the message below.
                                if (appObject.ServerName.Equals(appObject.MachineName)) // are we local?
                                {
                                    Registration lf = new Registration();
                                    lf.Display(this, appObject.OSVersion.ToString(),
                                        Assembly.GetExecutingAssembly().GetName().Version.ToString(),
                                        appObject.Server.ToString(), sDBName, "",
                                        Convert.ToDateTime(GetDatasetDb_Version.Tables[0].Rows[0]["install_date"]).ToShortDateString());
                                    // dwManager is hidden and disposed before base.Close() on each
                                    // failure exit, and the same sequence is repeated in every
                                    // failing branch.
                                    dwManager.Visible = false;
                                    dwManager.Dispose();
                                    base.Close();
                                    logOnResult = LogInResult.enuFail;
                                    return;
                                }

                                MessageBox.Show("The registration key you currently have is not a valid key. Please go to the server and enter a valid registration key, or contact Solsalio Support to obtain a valid key.", "Invalid Registration Key", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                dwManager.Visible = false;
                                dwManager.Dispose();
                                base.Close();
                                logOnResult = LogInResult.enuFail;
                                return;
                            }

                            if (lRetVal == 1)
                            {
                                MessageBox.Show("The registration key you currently have is not a valid key. Please go to the server and enter a valid registration key, or contact Solsalio Support to obtain a valid key.", "Invalid Registration Key", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                dwManager.Visible = false;
                                dwManager.Dispose();
                                base.Close();
                                logOnResult = LogInResult.enuFail;
                                return;
                            }
                        }
                        else // See if it is within 14 days of expiration
                        {
                            // A valid key triggers a warning when it expires within 14 days; for
                            // example an expiry 10 days after CurrentDate gives DateDiff 10, which
                            // is at most 14, so the message reads "expire in 10 days". A date
                            // already past never gets here because it would have made lRetVal -1.
                            if (Tortara.Framework.Common.CommonMethods.DateDiff(CurrentDate, Convert.ToDateTime(arrValues[3]), "d") <= 14)
                            {
                                MessageBox.Show("The Solsalio Software Application is set to expire in " + Tortara.Framework.Common.CommonMethods.DateDiff(CurrentDate, Convert.ToDateTime(arrValues[3]), "d").ToString() + " days. Please enter a new registration key, or if you do not have one, then contact Solsalio Support to obtain one to extend the application. Thank you.", "Solsalio Expiration", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                    }
                    else // No Key Exists
                    {
                        System.Windows.Forms.DialogResult lbln1;
                        // Answering Yes opens iexplore.exe at the server URL; either answer then
                        // closes the form and fails the login.
                        lbln1 = System.Windows.Forms.MessageBox.Show("There is currently no registry key or database version defined for this database. Without this information, you will not be able to log into the system. Please contact Solsalio Support to obtain this information. You can also attempt to check for an update at this time. Would you like to connect to the server and attempt to update your server at this time?", "Check For New Version?", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                        dwManager.Visible = false;
                        dwManager.Dispose();
                        if (lbln1 == System.Windows.Forms.DialogResult.Yes)
                        {
                            System.Diagnostics.Process.Start("iexplore.exe", Server);
                        }
                        base.Close();
                        logOnResult = LogInResult.enuFail;
                        return;
                    }

                    // The version check runs only when the assembly version string differs from
                    // the database's "version" column. The parts are compared left to right as
                    // integers, and the first part that differs decides.
                    if (GetDatasetDb_Version.Tables[0].Rows.Count > 0)
                    {
                        // Test to make sure database is equal to version
                        if (!Assembly.GetExecutingAssembly().GetName().Version.ToString().Equals(GetDatasetDb_Version.Tables[0].Rows[0]["version"]))
                        {
                            string[] cliVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString().Split('.');
                            string[] servVersion = GetDatasetDb_Version.Tables[0].Rows[0]["version"].ToString().Split('.');
                            if (Convert.ToInt32(servVersion[0]) == Convert.ToInt32(cliVersion[0])) // same first number
                            {
                                if (Convert.ToInt32(servVersion[1]) == Convert.ToInt32(cliVersion[1])) // same second number
                                {
                                    if (Convert.ToInt32(servVersion[2]) == Convert.ToInt32(cliVersion[2])) // same third number
                                    {
                                        if (Convert.ToInt32(servVersion[3]) > Convert.ToInt32(cliVersion[3]))
                                        {
                                            DisplayDifferentVersionMessage(true, GetDatasetDb_Version);
                                        }
                                        else
                                        {
                                            DisplayDifferentVersionMessage(false, GetDatasetDb_Version);
                                        }
                                    }
                                    else if (Convert.ToInt32(servVersion[2]) > Convert.ToInt32(cliVersion[2]))
                                    {
                                        DisplayDifferentVersionMessage(true, GetDatasetDb_Version);
                                    }
                                    else
                                    {
                                        DisplayDifferentVersionMessage(false, GetDatasetDb_Version);
                                    }
                                }
                                else if (Convert.ToInt32(servVersion[1]) > Convert.ToInt32(cliVersion[1]))
                                {
                                    DisplayDifferentVersionMessage(true, GetDatasetDb_Version);
                                }
                                else
                                {
                                    DisplayDifferentVersionMessage(false, GetDatasetDb_Version);
                                }
                            }
                            else if (Convert.ToInt32(servVersion[0]) > Convert.ToInt32(cliVersion[0]))
                            {
                                DisplayDifferentVersionMessage(true, GetDatasetDb_Version);
                            }
                            else
                            {
                                DisplayDifferentVersionMessage(false, GetDatasetDb_Version);
                            }
                        }
                    }
                    else // No Key Exists
                    {
                        // Reached when db_version has no rows; the same prompt and exit as the
                        // missing-key case above.
                        System.Windows.Forms.DialogResult lbln1;
                        lbln1 = System.Windows.Forms.MessageBox.Show("There is currently no registry key or database version defined for this database. Without this information, you will not be able to log into the system. Please contact Solsalio Support to obtain this information. You can also attempt to check for an update at this time. Would you like to connect to the server and attempt to update your server at this time?", "Check For New Version?", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                        dwManager.Visible = false;
                        dwManager.Dispose();
                        if (lbln1 == System.Windows.Forms.DialogResult.Yes)
                        {
                            System.Diagnostics.Process.Start("iexplore.exe", Server);
                        }
                        base.Close();
                        logOnResult = LogInResult.enuFail;
                        return;
                    }
                }

				// When the nightly processes are reported as failed, the NightlyProcess check
				// document is shown as a modal dialog before startup continues.
				if (Common.Common.NightlyProcessesFailed(appObject.Server)) 
				{
					var mf = new TestFrm();
					mf.Visible = false;
					mf.Show();
					mf.Close();
					base.ShowDialogDoc("Tortara.Framework.Forms.NightlyProcess", "Nightly Processes Check", 118, false, 0, 0, false, new String[] { "Check" });
				}
				// Idle tracking starts only after a successful login. The Idle handler and this
				// form's message filter work against _lastActivityTime, which is reset here so the
				// SessionTimeout limit counts from login.
				_idleTimeLimit = appObject.Preferences.GetIntPreference("SessionTimeout");

				Application.Idle += new EventHandler(Application_Idle);
				Application.AddMessageFilter(this);
				_lastActivityTime = DateTime.Now;

				// From here on, ActiveDocChanged events reach ActiveDocChangedListener.
				ActiveDocChanged += new EventHandler(ActiveDocChangedListener);
                InitNotificationItems();

			    // The external login uses the application sync credentials stored for this user. A
			    // failed login only shows a warning; startup carries on.
			    if (IsMPMUser())
				{
					GetMPM();
					oMPM.Login(Tortara.Framework.Common.CommonMethods.GetApplicationUserID(Server, appObject.UserID, 2), Tortara.Framework.Common.CommonMethods.GetApplicationPassword(Server, appObject.UserID, 2));
					if (!oMPM.IsLoginned)
					{
						MessageBox.Show("Login to MPMSoft failed.  Please check Application Sync User Name and Password", "Login Failed");
					}
				}

                SetIdentify();

                // The signature enrollment menu item follows the UseSignaturePad setting.
                if (Convert.ToBoolean(Common.Forms.AppSettings.UseSignaturePad))
                {
                    mnuEnrollSignature.Visible = true;
                }
                else
                {
                    mnuEnrollSignature.Visible = false;
                }


				this.Icon = ClientSettings.OEMApplicationIcon;
				
				HelpServerURL = appObject.Preferences.GetPreference("HelpServerURL");

                RunSignalRPreferenceListener();
                RunSignalRCheckInNotificationListener();
                
                // Due time 0 with period -1 (Timeout.Infinite) runs the callback once, right away,
                // on a thread-pool thread rather than the UI thread.
                NotificationWindowTimer = new System.Threading.Timer(notificationWindowTimerCallback,null,0,-1);

                // The listener starts when the integration is configured and the mode is "Batch
                // All" or "Batch Takeouts", or whenever the mode is "All Doses", even if the
                // integration is not configured.
                if ((Common.Forms.AppSettings.ZingIsConfigured &&
                     ((Common.Forms.AppSettings.ZingMode == "Batch All") ||
                      (Common.Forms.AppSettings.ZingMode == "Batch Takeouts"))) ||
                    Common.Forms.AppSettings.ZingMode == "All Doses")
                {
                    RunSignalROpioNotificationListener();
                }
			}
			catch (TortaraException ex)  // Added to prevent showing duplicate messages
			{
				// TortaraException keeps its original message and only gains this frame on its
				// call stack; SQL and other exceptions are wrapped in a new TortaraException.
				// Every catch marks the login as failed first, so the finally block leaves the
				// form hidden.
				logOnResult = LogInResult.enuFail;
				ex.CallStack.Push(CLASS_NAME, strProcedureName);
				throw ex;

			}
			catch (SqlException ex)
			{
				logOnResult = LogInResult.enuFail;
				throw new TortaraException(string.Empty, CLASS_NAME, strProcedureName, ex);
			}
			catch (Exception ex) 
			{
				logOnResult = LogInResult.enuFail;
				throw new TortaraException(string.Empty, CLASS_NAME, strProcedureName, ex);
			}
			finally
			{
				// SetPatient(0) clears the patient context before the window first appears.
				if (logOnResult == LogInResult.enuSuccess)
				{
					SetPatient(0);
					base.Visible = true;
					Cursor = Cursors.Default;
				}
			}
		}

        /// <summary>
        /// Picks the IAM server, shows the IAM login, then runs the post-login mapping; success
        /// needs both steps to succeed. The constructor calls this only when at least one IAM
        /// server is configured.
        /// </summary>
        private LogInResult DoIAMLogin()
        {
            var strProcedureName = "DoIAMLogin";

            try
            {
                // With several servers the user chooses one in a dialog, and cancelling fails the
                // login. With exactly one, its ServerURL is used without asking.
                if (ClientSettings.IAMServers.Count > 1)
                {
                    using (var oIAMServerSelection = new IAMServerSelection(ClientSettings.IAMServers))
                    {
                        oIAMServerSelection.StartPosition = FormStartPosition.CenterScreen;
                        if (oIAMServerSelection.ShowDialog() == DialogResult.OK)
                        {
                            selectedIAMServer = oIAMServerSelection.SelectedIamServer;
                        }
                        else
                        {
                            MessageBox.Show("Selection Canceled");
                            return LogInResult.enuFail;
                        }
                    }
                    

                }
                else
                {
                    selectedIAMServer = ((ServerConfigEntry)ClientSettings.IAMServers[0]).ServerURL;
                }

                // A false result from ShowIAMLogin means no login took place, so no post-login
                // work is attempted.
                if (this.ShowIAMLogin(this.selectedIAMServer))
                {
                    if(this.DoPostIAMLogInWork())
                        return LogInResult.enuSuccess; ;

                    return LogInResult.enuFail;

                }

                return LogInResult.enuFail;
            }
			catch (TortaraException ne)
			{
                ne.CallStack.Push(CLASS_NAME, strProcedureName);
                throw ne;
			}
			catch (SqlException sqlEx)
			{
                throw new TortaraException(string.Empty, CLASS_NAME, strProcedureName, sqlEx);
			}
			catch (Exception unknownEx)
			{
                throw new TortaraException(string.Empty, CLASS_NAME, strProcedureName, unknownEx);
			}
        }

    
        /// <summary>
        /// Matches PresentLogInWork so Control.Invoke can call it on the UI thread and return the
        /// IdentityLoginUser.
        /// </summary>
        private delegate IdentityLoginUser PresentLoginWorkDelegate();

		/// <summary>
		/// Called through IReloginProvider, possibly from a non-UI thread. Invoke runs
		/// PresentLogInWork synchronously on the form's thread and blocks until it returns, which
		/// requires the form's window handle to exist.
		/// </summary>
		public IdentityLoginUser PresentLogin()
		{
		  var strProcedureName = "PresentLogin";

			try
			{
               return (IdentityLoginUser)Invoke(presentLoginWorkDelegate);
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, strProcedureName);
				throw ne;
			}
			catch (SqlException sqlEx)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, strProcedureName, sqlEx);
			}
			catch (Exception unknownEx)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, strProcedureName, unknownEx);
			}

		}

        /// <summary>
        /// Marks the app idle, asks the user to reopen the current screen, and returns the IAM user
        /// held by the token object, whatever it holds at that moment.
        /// </summary>
        public IdentityLoginUser PresentLogInWork()
		{
		  try
			{
               SetAppIdle(); 
				MessageBox.Show("Please Close and reopen the current screen.");
			  return MasterAuthTokenSingleton.Instance.IAMUser;
		    }
			catch(Exception)
			{
			    throw;

			}

		}

        /// <summary>
        /// Turns a completed IAM login into a local session and returns true only when the IAM
        /// identity maps to a local user id above zero. A wait spinner stays up throughout, and the
        /// finally block closes it on every exit, including exceptions.
        /// </summary>
        private bool DoPostIAMLogInWork()
        {

            var waitDialog = new IAMWaitSpinner();

			var strProcedureName = "DoPostIAMLogInWork";

			try
			{
				
               waitDialog.Display(this);
				
				// The IAM user must carry a non-empty AppServer URL, because every later call in
				// this method depends on that setup; without it the user is told and false is
				// returned.
				if (MasterAuthTokenSingleton.Instance.IAMUser.AppServer != null &&
				    MasterAuthTokenSingleton.Instance.IAMUser.AppServer.Length > 0)
                {

					// Registered first, so token refreshes from here on can reach PresentLogin.
					MasterAuthTokenSingleton.Instance.ReloginProvider = (IReloginProvider)this;
                    
	                // The base URLs and auth token are set before any service-wrapper call made in
	                // this method.
	                SetBaseURLsAndAuthToken();

                    var IamAPiServer = Task.Run(() => ServerConfigurationVariablesServiceWrapper.GetServerConfigVariableByName("IAMSettings:Identity.Server.API")).Result; 
					var IamAPiRoutPrefix = Task.Run(() => ServerConfigurationVariablesServiceWrapper.GetServerConfigVariableByName("IAMSettings:Identity.Server.API.IdentityAPIServerRoutePrefix")).Result;

                    MasterAuthTokenSingleton.Instance.IAMUser.IdentityAPIServer = IamAPiServer;
                    MasterAuthTokenSingleton.Instance.IAMUser.IdentityAPIServerRoutePrefix = IamAPiRoutPrefix;

					// The user's profile GUID comes from the IAM access token (a JWT) and is
					// looked up on the AppServer to find the matching local user id.
					var userIDGuidFromToken = IAMLoginHelper.PullUserIDFromJWT(MasterAuthTokenSingleton.Instance.IAMUser.AccessToken);

					int userIDLocal = 0;
					try
					{
						// Any failure in the lookup is treated as fatal: it is shown to the user
						// and false is returned, instead of reaching the outer catch blocks.
						userIDLocal = Task.Run(() => AuthenticatorServiceWrapper.GetLocalUserIDFromProfileGUID(MasterAuthTokenSingleton.Instance.IAMUser.AppServer, userIDGuidFromToken)).Result;
					}
					catch (Exception)
					{
						MessageBox.Show("Unable to retrieve Solsalio / IAM User Link. This is a fatal error. Shutting Down", "IAM Configuration Error");
						return false;
					}

					// An id of zero or below means no local user is linked to this IAM identity.
					if(userIDLocal > 0)
					{
						// The roles are loaded before SetMainFormProperties.
						MasterAuthTokenSingleton.Instance.UserSolsalioRoles = Task.Run(() => AuthenticatorServiceWrapper.GetRolesForUser(userIDLocal)).Result;

						this.SetMainFormProperties(userIDLocal, MasterAuthTokenSingleton.Instance.IAMUser.AppServer);

                        RefreshStaticHttpClients();

                        // The cast expects SetMainFormProperties to have left a RemotePrincipal on
                        // the thread; any other principal type throws here and is wrapped by the
                        // catch blocks.
                        var principal = (RemotePrincipal)Thread.CurrentPrincipal;

						this.SetFieldsForAzureAppInsightsReporting(principal);

						// Workstation settings are reloaded for this machine name only once the
						// login has fully succeeded.
						ClientSettings.ReloadSettingsForWorkstationName(appObject.MachineName);
						return true;
					}
					else
					{
						MessageBox.Show("No matching local user found for the requested IAM Login. Please Contact Support.");
						return false;
					}
					
                }
                else
                {

                    MessageBox.Show("The user site requested did not provided an AppServer URL", "Invalid Setup");
                    return false;
                }
            }
			catch (TortaraException ne)
			{
                ne.CallStack.Push(CLASS_NAME, strProcedureName);
                throw ne;
			}
			catch (SqlException sqlEx)
			{
                throw new TortaraException(string.Empty, CLASS_NAME, strProcedureName, sqlEx);
			}
			catch (Exception unknownEx)
			{
                throw new TortaraException(string.Empty, CLASS_NAME, strProcedureName, unknownEx);
			}
            finally
            {
                waitDialog.Close();
                waitDialog.Dispose();
                this.BringToFront();
            }
        }

 

        /// <summary>
        /// Re-arms tokenTimer to fire once more in 1,800,000 ms (30 minutes). A period of 0 means
        /// no repeat, so each callback schedules the next one.
        /// </summary>
        private void RefreshAuthToken(object stateInfo)
		{
			tokenTimer.Change(1800000, 0);
		}

        /// <summary>
        /// Fills the principal's telemetry fields from the home-site record and preferences. The
        /// Azure Application Insights key is stored AES-encrypted in the AzureInsightsKey
        /// preference and is decrypted here.
        /// </summary>
        internal void SetFieldsForAzureAppInsightsReporting(RemotePrincipal principle)
        {
			var strProcedureName = "SetFieldsForAzureAppInsightsReporting";

			try
			{
				var sqlNameRet = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("common_home_site_information_retrieve_p", false)).Result; 
				// Reads the first row without checking the count, so an empty home-site result
				// throws and is wrapped as a TortaraException.
				var siteName = sqlNameRet.Tables[0].Rows[0]["site_name"].ToString();
				principle.AzureInsightsResourceKey = Tortara.Framework.Cryptography.CryptoService.DecryptStringAES(appObject.Preferences.GetPreference("AzureInsightsKey")); 

				// These are plain preference reads copied onto the principal alongside the display
				// id and site name.
				principle.UseAzureInsightsForExceptionLogging = appObject.Preferences.GetBoolPreference("UseAzureAppInsights");
				principle.CentralClientIDNumber = appObject.Preferences.GetPreference("TortaraClientIDNumber");
				principle.SolsalioUserDisplayID = appObject.UserDisplayID;
				principle.SqlInstanceName = appObject.Preferences.GetPreference("SqlInstanceForReporting");
                principle.SiteName = siteName;

				
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, strProcedureName);
				throw ne;
			}
			catch (SqlException sqlEx)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, strProcedureName, sqlEx);
			}
			catch (Exception unknownEx)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, strProcedureName, unknownEx);
			}
        }

        static void RefreshStaticHttpClients()
        {
        }


		#endregion Constructor
	}

}
