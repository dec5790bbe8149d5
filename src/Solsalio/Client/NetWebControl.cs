/*
 * Hosts a WinForms WebBrowser inside a child document and loads a page whose kind is picked by a
 * numeric urlType passed to Display, along with the start URL, optional toolbar flags and optional
 * cloud page info. Display parses the arguments through mapArguments, sets IsPatientAware, then
 * calls initForm (registry browser emulation, toolbar and SmartNote buttons) and Navigate (plain
 * GET, GET with an auth header, or a POST carrying the remote authentication token). After that,
 * webBrowser_Navigated watches each loaded URL for query markers: it calls the main form's
 * Lock_Click, opens the signature manager, report viewers or other documents, and closes a
 * finished SmartNote. RefreshScreen re-navigates when the base form's refresh flags are set.
 * Finish, Close and the parent's FormClosing handler share _dialogResult and allowSmartNoteClose
 * to decide whether a SmartNote may close. mapArguments must run before initForm and Navigate,
 * because both read the fields it fills.
 */
using System;
using System.Data;
using Microsoft.Data.SqlClient;
using System.Windows.Forms;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Win32;

using Solsalio.Client;
using Solsalio.Common.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.Controls;
using Tortara.Framework.Forms;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using Solsalio.Integration;

namespace Solsalio.Client
{
	/// <summary>
	/// A document form built on PriroNixChildDoc whose behaviour is driven almost entirely by
	/// _urlType, which is set once in Display and read by every later handler.
	/// </summary>
	public class NetWebControl : PriroNixChildDoc, ISolsalioForm
	{
		#region Class Level Variables

		/// <summary>
		/// Container for the designer-created tool strip buttons, which are constructed with it;
		/// Dispose releases it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Pushed with each method's METHOD_NAME onto TortaraException call stacks, or passed when
		/// wrapping other exceptions.
		/// </summary>
		private string CLASS_NAME  = "NetWebControl";
        private string strActionType = "";
		/// <summary>
		/// Set true when webBrowser_Navigated sees actionType 2 or 4 and false on 5, 6 or 7; while
		/// it is true, RefreshScreen will not rebuild the Assessment URL for a new patient, so a
		/// form being filled in is not reloaded.
		/// </summary>
		private bool assessmentInProgress = false;
		/// <summary>
		/// Starts true so that only the first actionType 2 or 4 page calls Lock_Click; actionType
		/// 5, 6 or 7 calls Lock_Click again and sets this back to true for the next start.
		/// </summary>
		private bool formNeedsLocking = true;
        /// <summary>
        /// Taken from arguments[0]; initForm, Navigate and RefreshScreen work from it.
        /// RefreshScreen builds new Assessment URLs from it without changing it, so each rebuild
        /// starts from the same base.
        /// </summary>
        private string startingURL = null;
        /// <summary>
        /// Parsed from arguments[1]; decides patient awareness, how Navigate sends the request,
        /// which RefreshScreen branch runs, what webBrowser_Navigated reacts to, and whether the
        /// SmartNote buttons appear.
        /// </summary>
        private urlType _urlType;
		private NPanel nPanel1;
		private NButton btnFinish;
		private NButton btnClose;
		private System.Windows.Forms.WebBrowser webBrowser;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripLabel tslblURL;
		private System.Windows.Forms.ToolStripComboBox tsCboURL;
		private NToolStripButton tsbtnRefresh;
		private NToolStripButton tsbtnPrint;
		private NPanel nPanel2;
		/// <summary>
		/// Only btnClose_Click sets this; once true, ParentForm_FormClosing stops cancelling the
		/// close of a SmartNote or GroupSmartNote.
		/// </summary>
		private bool allowSmartNoteClose = false;
		/// <summary>
		/// This and the next three flags default to false, so when Display gets only two arguments
		/// the URL box, Refresh and Print stay hidden and the URL box stays disabled.
		/// </summary>
		private bool _canChangeURL = false;
		private bool _urlVisible = false;
		private bool _refreshVisible = false;
		private System.Windows.Forms.Panel pnlSmartNoteButtons;
		private bool _printVisible = false;
        /// <summary>
        /// Holds DialogResult.None until btnFinish_Click sets OK or btnClose_Click sets Cancel; the
        /// value is copied onto a PopupDialog parent when it is closed.
        /// </summary>
        private DialogResult _dialogResult;
        #endregion
        #region Public Properties

        /// <summary>
        /// Read-only view of _dialogResult, so a caller can tell whether a SmartNote closed through
        /// Finish (OK) or Close/Cancel (Cancel).
        /// </summary>
        public DialogResult DialogResult
        {
            get { return _dialogResult; }
        }

        /// <summary>
        /// Read by initForm to enable the URL combo box; a value set after Display has run does not
        /// reach the toolbar.
        /// </summary>
        public bool CanChangeURL
		{
			get{
				return _canChangeURL;
			}
			set{
				_canChangeURL = value;
			}
		}

		/// <summary>
		/// Read by initForm to show or hide both the URL label and the combo box.
		/// </summary>
		public bool URLVisible
		{
			get{
				return _urlVisible;
			}
			set{
				_urlVisible = value;
			}
		}

		/// <summary>
		/// Read by initForm to show or hide the Refresh button.
		/// </summary>
		public bool RefreshVisible
		{
			get{
				return _refreshVisible;
			}
			set{
				_refreshVisible = value;
			}
		}

		/// <summary>
		/// Read by initForm to show or hide the Print button.
		/// </summary>
		public bool PrintVisible
		{
			get{
				return _printVisible;
			}
			set{
				_printVisible = value;
			}
		}

        /// <summary>
        /// The authorization token is passed into the header of the webrequest
        /// </summary>
        public string TortaraCloudAuthHeader
        {
            // mapArguments copies this from the page info's CloudPageAuthHeader; Navigate sends it
            // as the additional-headers string, but only for TortaraCloudPage.
            get; set;
        }

        /// <summary>
        /// Stores general information about the page that will be displayed in this webbrowser
        /// </summary>
        public Tortara.Framework.WebAPI.Shared.TortaraCloud.TortaraCloudPageInfo NetCloudPageInfo
        {
            // Filled by mapArguments only when arguments[6] has this type; both Display overloads
            // read IsPatientAware from it for TortaraCloudPage, so for that type it must be
            // supplied or already set.
            get; set;
        }
		#endregion
		#region Enums
        /// <summary>
        /// The numeric values matter because Display reads arguments[1] with Convert.ToInt32 and
        /// casts the result; for example "7" becomes SmartNote. A number outside 1 to 16 still
        /// casts and takes the default branches.
        /// </summary>
        public enum urlType
        {
            WebPage = 1,
            Assessment = 2,
            Perspective = 3,
            Help = 4,
            AssessmentWizard = 5,
            WhatsNew = 6,
            SmartNote = 7,
            GroupSmartNote = 8,
            DrFirstPatient = 9,
            DrFirstProblem = 10,
            DrFirstMedication = 11,
            DrFirstAllergies = 12,
            DrFirstRenewalRequest = 13,
            DrFirstPendingPrescriptions = 14,
            SolsalioHome = 15,
            TortaraCloudPage = 16,
        }

        /// <summary>
        /// The integer values are the DWORD data that SetBrowserEmulationVersion writes under
        /// FEATURE_BROWSER_EMULATION; Default is never written, and asking for it deletes the
        /// value.
        /// </summary>
        public enum BrowserEmulationVersion
        {
            Default = 0,
            Version7 = 7000,
            Version8 = 8000,
            Version8Standards = 8888,
            Version9 = 9000,
            Version9Standards = 9999,
            Version10 = 10000,
            Version10Standards = 10001,
            Version11 = 11000,
            Version11Edge = 11001
        }

        #endregion
		
		#region Constructor / Dispose

		/// <summary>
		/// Builds the designer controls; the page is loaded later by Display, not by the
		/// constructor.
		/// </summary>
		public NetWebControl()
		{
            InitializeComponent();
            // Stops script errors on hosted pages from opening dialogs over the application.
            webBrowser.ScriptErrorsSuppressed = true;
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer container only on an explicit Dispose, then lets the base
			// class release the rest.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion Constructor / Dispose

        /// <summary>
        /// Called when user selects Mathasoft menu > Access Assessments & Forms
        /// </summary>
        /// <param name="arguments"></param>
        public override void Display(params string[] arguments)
        {
            // Expected arguments: [0] start URL, [1] urlType number as a string, and optionally
            // [2] to [5] boolean strings for the toolbar. A string can never be
            // TortaraCloudPageInfo, so for TortaraCloudPage this overload depends on
            // NetCloudPageInfo having been set before the call.
            string METHOD_NAME = "Display()";
            try
            {
                // Convert.ToInt32 turns "2" into 2, which is Assessment; a non-numeric value
                // throws FormatException, and the generic catch below wraps it in a
                // TortaraException.
                string urlValue = arguments[1].ToString();
                Show();

                this.startingURL = arguments[0].ToString();
                this._urlType = (urlType)Convert.ToInt32(urlValue);
                // Subscribes the closing guard for SmartNotes; each call to Display adds one more
                // subscription to the same parent form.
                ParentForm.FormClosing += new FormClosingEventHandler(ParentForm_FormClosing);
                // Must run before initForm and Navigate, because they read the toolbar flags and
                // the cloud auth header that this fills.
                mapArguments(arguments);

                // Assessment, Perspective and the four patient-specific DrFirst types follow the
                // current patient. TortaraCloudPage takes its setting from the page info. All
                // other types, SmartNote, GroupSmartNote, WhatsNew and SolsalioHome among them,
                // reach false through the default branch.
                switch (this._urlType)
                {
                    case urlType.WebPage:
                        IsPatientAware = false;
                        break;
                    case urlType.Assessment:
                        IsPatientAware = true;
                        break;
                    case urlType.Help:
                        IsPatientAware = false;
                        break;
                    case urlType.Perspective:
                        IsPatientAware = true;
                        break;
                    case urlType.AssessmentWizard:
                        IsPatientAware = false;
                        break;
                    case urlType.DrFirstPatient:
                    case urlType.DrFirstProblem:
                    case urlType.DrFirstMedication:
                    case urlType.DrFirstAllergies:
                        IsPatientAware = true;
                        break;
                    case urlType.DrFirstRenewalRequest:
                    case urlType.DrFirstPendingPrescriptions:
                        IsPatientAware = false;
                        break;
                    case urlType.TortaraCloudPage:
                        IsPatientAware = NetCloudPageInfo.IsPatientAware;
                        break;
                    default:
                        IsPatientAware = false;
                        break;
                }
                // For TortaraCloudPage the URL box and the navigation both use CombinedURL from
                // the page info instead of startingURL; every other type uses arguments[0].
                initForm(_urlType == urlType.TortaraCloudPage ? NetCloudPageInfo.CombinedURL.ToString() : this.startingURL);
                Navigate(_urlType == urlType.TortaraCloudPage ? NetCloudPageInfo.CombinedURL.ToString() : this.startingURL);
            }
            catch (TortaraException ne)
            {
                // A TortaraException gets this method added to its call stack and is rethrown; SQL
                // and other exceptions are wrapped with CLASS_NAME and METHOD_NAME.
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Called when user selects Mathasoft menu > Access Assessments & Forms
        /// </summary>
        /// <param name="arguments"></param>
		public override void Display(params object[] arguments)
		{
			string METHOD_NAME  = "Display()";
			try
			{
				// For batch signing, the caller appends the MainForm as the last argument. It is
				// taken off here so the remaining indices line up with the normal layout; for
				// example, seven items [url, "7", true, false, false, false, form] become six,
				// with MainSDIForm set to form.
				if(LoadedForBatchSigning)
				{
					MainSDIForm = (MainForm) arguments[arguments.Length - 1];

					object[] newArgumentArray = new object[arguments.Length - 1];
					for(int i=0;i<arguments.Length-1;i++)
						newArgumentArray[i] = arguments[i];
					
					arguments = newArgumentArray;
				}
		
				Show();

				this.startingURL = arguments[0].ToString();
                // Convert.ToInt32 accepts either a boxed int or a numeric string here.
                this._urlType = (urlType)Convert.ToInt32(arguments[1]);
                // Same closing guard subscription as in the string overload.
                ParentForm.FormClosing += new FormClosingEventHandler(ParentForm_FormClosing);
                mapArguments(arguments);
			
				
				// Same patient-awareness table as the string overload.
				switch(this._urlType)
				{
					case urlType.WebPage : 
                        IsPatientAware = false;
						break;
					case urlType.Assessment : 
                        IsPatientAware = true;
						break;
					case urlType.Help : 
						IsPatientAware = false;
						break;
					case urlType.Perspective : 
                        IsPatientAware = true;
						break;
                    case urlType.AssessmentWizard:
                        IsPatientAware = false;
                        break;
                    case urlType.DrFirstPatient:
                    case urlType.DrFirstProblem:
                    case urlType.DrFirstMedication:
                    case urlType.DrFirstAllergies:
                        IsPatientAware = true;
                        break;
                    case urlType.DrFirstRenewalRequest:
                    case urlType.DrFirstPendingPrescriptions:
                        IsPatientAware = false;
                        break;
                    case urlType.TortaraCloudPage:
                        IsPatientAware = NetCloudPageInfo.IsPatientAware;
                        break;
					default:
						IsPatientAware = false;
						break;
				}

				// This overload always loads startingURL, including for TortaraCloudPage, where
				// the string overload loads CombinedURL.
				string url = this.startingURL;
				initForm(url);
				Navigate(url);
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ne;
			}
			catch (SqlException sqlEx)
			{
				throw new TortaraException(String.Empty,CLASS_NAME,METHOD_NAME,sqlEx);
			}
			catch (Exception ex)
			{
				throw new TortaraException(String.Empty,CLASS_NAME,METHOD_NAME,ex);
			}
		}

		/// <summary>
		/// Cancels the parent form's close for SmartNote and GroupSmartNote until the page has
		/// reached assessmentComplete.aspx or the Close/Cancel button has set allowSmartNoteClose.
		/// The message names the same button label that initForm gave btnClose.
		/// </summary>
		private void ParentForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			string METHOD_NAME = "ParentForm_FormClosing";
			try
			{
				// If the browser has no Url yet, ToString throws; the exception is shown through
				// Error.Show and, since e.Cancel was never set, the close goes ahead.
				if((_urlType == urlType.SmartNote || _urlType == urlType.GroupSmartNote) && !webBrowser.Url.ToString().Contains("assessmentComplete.aspx") && !allowSmartNoteClose)
				{
					e.Cancel = true;
					if (_urlType == urlType.SmartNote)
					{
						System.Windows.Forms.MessageBox.Show("To close without saving, press the Close button.  To save and close, press the Finish button.");
					}
					else
					{
						System.Windows.Forms.MessageBox.Show("To close without saving, press the Cancel button.  To save and close, press the Finish button.");
					}
				}
			}
			catch (TortaraException ne)
			{
				// Being an event handler, it shows errors with Error.Show instead of rethrowing,
				// so a failure does not break the close sequence.
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ne);
			}
			catch (SqlException sex)
			{
				Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sex));
			}
			catch (Exception e1)
			{
				Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, e1));
			}
		}
		#region Utility Functions

        /// <summary>
        /// When a NetWebControl form is loaded, it passes along various properties to this class depending
        /// on what is loaded into the web browser.
        /// </summary>
        /// <param name="arguments"></param>
		private void mapArguments(params object[] arguments)
		{
			// Positions: [2] CanChangeURL, [3] URLVisible, [4] RefreshVisible, [5] PrintVisible,
			// [6] optional page info. A caller that passes any extra argument must pass all four
			// flags, because three to five items cause an index error that is wrapped below.
			string METHOD_NAME  = "mapArguments";
			try
			{
				if (arguments.Length > 2)
				{
					// Convert.ToBoolean accepts boxed bools or strings such as "True" and "false";
					// any other text throws FormatException.
					this.CanChangeURL = Convert.ToBoolean(arguments[2]);
					this.URLVisible = Convert.ToBoolean(arguments[3]);
					this.RefreshVisible = Convert.ToBoolean(arguments[4]);
					this.PrintVisible = Convert.ToBoolean(arguments[5]);
				}

                // The type test makes a seventh argument of any other type be ignored instead of
                // failing a cast.
                if (arguments.Length > 6 && arguments[6] is Tortara.Framework.WebAPI.Shared.TortaraCloud.TortaraCloudPageInfo)
                {
                    this.NetCloudPageInfo = (Tortara.Framework.WebAPI.Shared.TortaraCloud.TortaraCloudPageInfo)arguments[6];
                    this.TortaraCloudAuthHeader = NetCloudPageInfo.CloudPageAuthHeader;
                }
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ne;
			}
			catch (SqlException sqlEx)
			{
				
				throw new TortaraException(String.Empty,CLASS_NAME,METHOD_NAME,sqlEx);
			}
			catch (Exception ex)
			{
				
				throw new TortaraException(String.Empty,CLASS_NAME,METHOD_NAME,ex);
			}
		}

        /// <summary>
        /// Called right before the webbrowser loads the initial URL.  Makes sure that the correct 
        /// version of Internet explorer is being used to load the webbrowser. Parses all the arguments that
        /// were passed into this class when it was loaded and determines what buttons and features
        /// should be enabled (refresh, print, etc).
        /// The SmartNote buttons always need their text modified depending on which SmartNote is being loaded.
        /// </summary>
        /// <param name="startingURL"></param>
		private void initForm(string startingURL)
		{
			string METHOD_NAME = "initForm";
			try
			{
				// The registry changes happen only when the UseUpgradedWebBrowser preference is
				// true; otherwise the control keeps whatever browser emulation the registry
				// already has.
				bool usingUpgradedBrowser = ((Tortara.Framework.Common.Forms.App)(this.MainSDIForm.appObject)).Preferences.GetBoolPreference("UseUpgradedWebBrowser");

				if(usingUpgradedBrowser)
				{
					// Must come before SetBrowserEmulationVersion, because the registry path
					// fields start empty and only this method fills them.
					SetBrowserEmulationRegKeyNames();
					SetBrowserEmulationVersion();
				}


                // The whole tool strip is hidden here; the visibility and enabled settings below
                // are still applied to the individual items.
                toolStrip1.Visible = false;
				if (this._urlVisible)
				{
					tslblURL.Visible = true;
					tsCboURL.Visible = true;
				}
				else
				{
					tslblURL.Visible = false;
					tsCboURL.Visible = false;
				}

				if (this._refreshVisible)
				{
					this.tsbtnRefresh.Visible = true;
				}
				else
				{
					this.tsbtnRefresh.Visible = false;
				}

				if (this._printVisible)
				{
					this.tsbtnPrint.Visible = true;
				}
				else
				{
					this.tsbtnPrint.Visible = false;
				}

				if (this._canChangeURL)
				{
					this.tsCboURL.Enabled = true;
				}
				else
				{
					this.tsCboURL.Enabled = false;
				}

				// The Finish/Close panel appears only for the two SmartNote types, and the label
				// on btnClose matches the text of the FormClosing message.
				if(this._urlType == urlType.SmartNote || this._urlType == urlType.GroupSmartNote)
				{
					pnlSmartNoteButtons.Visible = true;
					if (this._urlType == urlType.SmartNote)
					{
						this.btnClose.Text = "Close";
					}
					else
					{
						this.btnClose.Text = "Cancel";
					}
				}
				else
				{
					pnlSmartNoteButtons.Visible = false;
				}

				// Replaces the designer images with images loaded through the framework's
				// ResourceManagment.
				tsbtnRefresh.Image = Tortara.Framework.App.Resource.ResourceManagment.GetImage("smallrefresh");
				tsbtnPrint.Image = Tortara.Framework.App.Resource.ResourceManagment.GetIcon("Print_All_Labels").ToBitmap();
				// Shows the URL that Display is about to load, which is CombinedURL for
				// TortaraCloudPage.
				tsCboURL.Text = startingURL;				
			}			
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ne;
			}
			catch (SqlException sqlEx)
			{
				throw new TortaraException(String.Empty,CLASS_NAME,METHOD_NAME,sqlEx);
			}
			catch (Exception ex)
			{
				throw new TortaraException(String.Empty,CLASS_NAME,METHOD_NAME,ex);
			}
		}

		/// <summary>
		/// Sends the request in one of three ways. Help, WhatsNew, the six DrFirst types and
		/// SolsalioHome get a plain GET. TortaraCloudPage gets a GET with TortaraCloudAuthHeader as
		/// extra headers. All other types get a form-encoded POST of "token=" plus the remote
		/// authentication token. In each WebBrowser.Navigate call the second argument is the target
		/// frame name, so the empty string keeps the page in this control.
		/// </summary>
		public void Navigate(string URL)
		{
			string postData = String.Empty;			
			// Built on every call, though only the final POST branch uses it; Encoding.Default
			// means the system ANSI code page turns the text into bytes.
			Byte[] postArray = System.Text.Encoding.Default.GetBytes("token=" + Tortara.Framework.Remote.Client.RemoteServices.AuthenticationToken);			
			string headerData = "Content-Type: application/x-www-form-urlencoded";			

			if (_urlType == urlType.Help || _urlType == urlType.WhatsNew || _urlType == urlType.DrFirstPatient || _urlType == urlType.DrFirstAllergies || _urlType == urlType.DrFirstMedication || _urlType == urlType.DrFirstProblem || _urlType == urlType.DrFirstRenewalRequest || _urlType == urlType.DrFirstPendingPrescriptions)
			{
				webBrowser.Navigate(URL);			
			}
            else if(_urlType == urlType.SolsalioHome)
            {
                webBrowser.Navigate(URL);
            }
            else if (_urlType == urlType.TortaraCloudPage)
            {                
                webBrowser.Navigate(URL, String.Empty, null, TortaraCloudAuthHeader); // authorization header                
            }
			else
			{
                // A non-null post body makes the WebBrowser send a POST with the Content-Type
                // header given above.
                webBrowser.Navigate(URL, postData, postArray, headerData);
            }
		}
        #endregion
		#region Interface Functions & Events

		//implementing interface functions
		public override void RefreshScreen()
		{
			// Re-navigates only for the current urlType and only when the base form's
			// NeedsPatientRefresh or NeedsRefreshing flag is set; each branch clears its flag only
			// after navigating, so a skipped or failed refresh is tried again on the next call.
			try
			{
				if(_urlType == urlType.Assessment)
				{
					// Skipped when startingURL contains entitytype=2 or an assessment is in
					// progress, so such pages are not switched to the new patient.
					if(this.NeedsPatientRefresh && !this.startingURL.Contains("entitytype=2") && !this.assessmentInProgress)
					{
						string newAssessmentURL;
                        // The new URL keeps everything through "&entityid=" (LastIndexOf plus its
                        // 10 characters), inserts the current patient ID, keeps the "&userID="
                        // segment up to "&RN=" or the end, and adds a fresh "&RN=" timestamp. For
                        // example, "...?a=1&entityid=42&userID=7&RN=x" with patient 99 becomes
                        // "...?a=1&entityid=99&userID=7&RN=" followed by the current time. If
                        // "&userID=" is missing, Substring throws and the catch at the end shows
                        // the message.
                        newAssessmentURL = 
							this.startingURL.Substring(0,this.startingURL.LastIndexOf("&entityid=") + 10) +
							this.MainSDIForm.CurrentPatientID +
							this.startingURL.Substring(this.startingURL.LastIndexOf("&userID="), ((this.startingURL.LastIndexOf("&RN=") != -1 ? this.startingURL.LastIndexOf("&RN=") : this.startingURL.Length)) - this.startingURL.LastIndexOf("&userID=")) +
                            "&RN=" + DateTime.Now.ToString();
                        
                        this.Navigate(newAssessmentURL);
						this.NeedsPatientRefresh = false;
					}
				}
				if(_urlType == urlType.Help)
				{
					if(this.NeedsRefreshing)
					{
						// Help pages reload their original URL when NeedsRefreshing is set.
						this.Navigate(this.startingURL);
						this.NeedsRefreshing = false;
					}
				}
				if(_urlType == urlType.Perspective)
				{
					if(this.NeedsPatientRefresh)
					{
						// Perspective reloads startingURL unchanged when the patient changes.
						this.Navigate(this.startingURL);
						this.NeedsPatientRefresh = false;
					}
				}
				if (_urlType == urlType.DrFirstPatient)
				{
					// Runs only if CheckDrFirstUserMapped passes; otherwise NeedsPatientRefresh
					// stays set and the check repeats on the next refresh.
					if (this.NeedsPatientRefresh && Tortara.Framework.Common.Forms.CommonMethods.CheckDrFirstUserMapped(this.MainSDIForm.Server, ((Tortara.Framework.Common.Forms.App) this.MainSDIForm.appObject).UserID, 3, true))
					{
							// The DrFirstMgmt on MainSDIForm is created on first use and then
							// shared by every DrFirst branch and every form that reads it.
							if(MainSDIForm.drFirstMgr == null)
							{
								MainSDIForm.drFirstMgr = new DrFirstMgmt(this.MainSDIForm.Server,
									((Tortara.Framework.Common.Forms.App) this.MainSDIForm.appObject).UserID,
									((Tortara.Framework.Common.Forms.App) this.MainSDIForm.appObject).SiteName,
									((Tortara.Framework.Common.Forms.App) this.MainSDIForm.appObject).MachineName,
									((Tortara.Framework.Common.Forms.App) this.MainSDIForm.appObject).CodeTables,
									((Tortara.Framework.Common.Forms.App) this.MainSDIForm.appObject).Preferences, null);
							}

							// The patient summary URL is built from the app object's
							// currentClientID, while the three branches below use
							// MainSDIForm.CurrentPatientID.
							string drFirstURL = this.MainSDIForm.drFirstMgr.GetUrlPatientSummaryURL(((Tortara.Framework.Common.Forms.App) this.MainSDIForm.appObject).currentClientID.ToString());

							Navigate(drFirstURL);
							this.NeedsPatientRefresh = false;
						}
				}
					
			
			if (_urlType == urlType.DrFirstProblem)
			{
				if (this.NeedsPatientRefresh && Tortara.Framework.Common.Forms.CommonMethods.CheckDrFirstUserMapped(this.MainSDIForm.Server, ((Tortara.Framework.Common.Forms.App) this.MainSDIForm.appObject).UserID, 3, true))
				{
					if(MainSDIForm.drFirstMgr == null)
					{
						MainSDIForm.drFirstMgr = new DrFirstMgmt(this.MainSDIForm.Server,
							((Tortara.Framework.Common.Forms.App) this.MainSDIForm.appObject).UserID,
							((Tortara.Framework.Common.Forms.App) this.MainSDIForm.appObject).SiteName,
							((Tortara.Framework.Common.Forms.App) this.MainSDIForm.appObject).MachineName,
							((Tortara.Framework.Common.Forms.App) this.MainSDIForm.appObject).CodeTables,
							((Tortara.Framework.Common.Forms.App) this.MainSDIForm.appObject).Preferences, null);
					}
					
					// Problem list URL for the current patient; the other steps match the patient
					// summary branch.
					string drFirstURL = this.MainSDIForm.drFirstMgr.GetUrlManageProblemURL(this.MainSDIForm.CurrentPatientID.ToString());
					
					Navigate(drFirstURL);
					this.NeedsPatientRefresh = false;
				}
			}

			if (_urlType == urlType.DrFirstMedication)
			{
				if (this.NeedsPatientRefresh && Tortara.Framework.Common.Forms.CommonMethods.CheckDrFirstUserMapped(this.MainSDIForm.Server, ((Tortara.Framework.Common.Forms.App) this.MainSDIForm.appObject).UserID, 3, true))
				{
					if(MainSDIForm.drFirstMgr == null)
					{
						MainSDIForm.drFirstMgr = new DrFirstMgmt(this.MainSDIForm.Server,
							((Tortara.Framework.Common.Forms.App) this.MainSDIForm.appObject).UserID,
							((Tortara.Framework.Common.Forms.App) this.MainSDIForm.appObject).SiteName,
							((Tortara.Framework.Common.Forms.App) this.MainSDIForm.appObject).MachineName,
							((Tortara.Framework.Common.Forms.App) this.MainSDIForm.appObject).CodeTables,
							((Tortara.Framework.Common.Forms.App) this.MainSDIForm.appObject).Preferences, null);
					}

					// Medications URL for the current patient, built the same way.
					string drFirstURL = this.MainSDIForm.drFirstMgr.GetUrlManageMedicationsURL(this.MainSDIForm.CurrentPatientID.ToString());

					Navigate(drFirstURL);
					this.NeedsPatientRefresh = false;
				}
			}

			if (_urlType == urlType.DrFirstAllergies)
			{
				if (this.NeedsPatientRefresh && Tortara.Framework.Common.Forms.CommonMethods.CheckDrFirstUserMapped(this.MainSDIForm.Server, ((Tortara.Framework.Common.Forms.App) this.MainSDIForm.appObject).UserID, 3, true))
				{
					if(MainSDIForm.drFirstMgr == null)
					{
						MainSDIForm.drFirstMgr = new DrFirstMgmt(this.MainSDIForm.Server,
							((Tortara.Framework.Common.Forms.App) this.MainSDIForm.appObject).UserID,
							((Tortara.Framework.Common.Forms.App) this.MainSDIForm.appObject).SiteName,
							((Tortara.Framework.Common.Forms.App) this.MainSDIForm.appObject).MachineName,
							((Tortara.Framework.Common.Forms.App) this.MainSDIForm.appObject).CodeTables,
							((Tortara.Framework.Common.Forms.App) this.MainSDIForm.appObject).Preferences, null);
					}

					// Allergies URL for the current patient, built the same way.
					string drFirstURL = this.MainSDIForm.drFirstMgr.GetUrlManageAllergiesURL(this.MainSDIForm.CurrentPatientID.ToString());

					Navigate(drFirstURL);
					this.NeedsPatientRefresh = false;
				}
			}

			if (_urlType == urlType.DrFirstPendingPrescriptions)
			{
				// Pending prescriptions and renewal requests do not depend on a patient, so these
				// two branches use NeedsRefreshing and build URLs without a patient ID.
				if (this.NeedsRefreshing && Tortara.Framework.Common.Forms.CommonMethods.CheckDrFirstUserMapped(this.MainSDIForm.Server, ((Tortara.Framework.Common.Forms.App) this.MainSDIForm.appObject).UserID, 3, true))
				{
					if(MainSDIForm.drFirstMgr == null)
					{
						MainSDIForm.drFirstMgr = new DrFirstMgmt(this.MainSDIForm.Server,
							((Tortara.Framework.Common.Forms.App) this.MainSDIForm.appObject).UserID,
							((Tortara.Framework.Common.Forms.App) this.MainSDIForm.appObject).SiteName,
							((Tortara.Framework.Common.Forms.App) this.MainSDIForm.appObject).MachineName,
							((Tortara.Framework.Common.Forms.App) this.MainSDIForm.appObject).CodeTables,
							((Tortara.Framework.Common.Forms.App) this.MainSDIForm.appObject).Preferences, null);
					}

					string drFirstURL = this.MainSDIForm.drFirstMgr.GetPendingPrescriptionsURL();

					Navigate(drFirstURL);
					this.NeedsRefreshing = false;
				}
			}

			if (_urlType == urlType.DrFirstRenewalRequest)
			{
				if (this.NeedsRefreshing && Tortara.Framework.Common.Forms.CommonMethods.CheckDrFirstUserMapped(this.MainSDIForm.Server, ((Tortara.Framework.Common.Forms.App) this.MainSDIForm.appObject).UserID, 3, true))
				{
					if(MainSDIForm.drFirstMgr == null)
					{
						MainSDIForm.drFirstMgr = new DrFirstMgmt(this.MainSDIForm.Server,
							((Tortara.Framework.Common.Forms.App) this.MainSDIForm.appObject).UserID,
							((Tortara.Framework.Common.Forms.App) this.MainSDIForm.appObject).SiteName,
							((Tortara.Framework.Common.Forms.App) this.MainSDIForm.appObject).MachineName,
							((Tortara.Framework.Common.Forms.App) this.MainSDIForm.appObject).CodeTables,
							((Tortara.Framework.Common.Forms.App) this.MainSDIForm.appObject).Preferences, null);
					}

					// Renewal request URL with no patient ID, retried on later refreshes if the
					// mapping check fails.
					string drFirstURL = this.MainSDIForm.drFirstMgr.GetRenewalRequestURL();

					Navigate(drFirstURL);
					this.NeedsRefreshing = false;
				}
			}
		}
		catch(Exception ex)
		{
			// Every failure inside RefreshScreen ends here and is shown as a plain message box
			// titled with the exception source; the flag for the failed branch stays set.
			MessageBox.Show(ex.Message, ex.Source);
		}
		}

		private void NetWebControl_Click(object sender, System.EventArgs e)
		{
			
		}

		private void webBrowser_Navigating(object sender, System.Windows.Forms.WebBrowserNavigatingEventArgs e)
		{
				
		}

		private void webBrowser_LocationChanged(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Reacts to each finished navigation by reading markers in the new URL. Several branches
		/// call GoBack first, so the intercepted link page is left before another document or
		/// dialog opens. Errors are shown, not thrown.
		/// </summary>
		private void webBrowser_Navigated(object sender, System.Windows.Forms.WebBrowserNavigatedEventArgs e)
		{
			string METHOD_NAME = "webBrowser_Navigated";
			string url = e.Url.ToString();

            try
            {
                if (_urlType == urlType.Assessment)
                {
                    char[] charSeparators = { '&', '=', '?' };
                    string[] strSplit = url.Split(charSeparators);

                    // actionType=0 leaves the lock state alone; actionType 2 and 4 mark the start
                    // of an assessment, and 5, 6 and 7 mark its end.
                    if (!url.Contains("&actionType=0"))
                    {
                        if (url.Contains("&actionType=2"))
                        {
                            // With viewMode=true the assessment is still marked in progress, but
                            // Lock_Click is not called.
                            if (formNeedsLocking)
                            {
                                this.assessmentInProgress = true;
                                if (!url.Contains("&viewMode=true"))
                                {
                                    this.MainSDIForm.Lock_Click();
                                }
                                this.formNeedsLocking = false;
                            }
                        }
                        else if (url.Contains("&actionType=4"))
                        {
                            if (formNeedsLocking)
                            {
                                this.assessmentInProgress = true;
                                this.MainSDIForm.Lock_Click();
                                formNeedsLocking = false;
                            }
                        }
                        else if (url.Contains("&actionType=5"))
                        {
                            // actionType 5, 6 and 7 all end the assessment in the same way: clear
                            // the in-progress flag, call Lock_Click, and re-arm formNeedsLocking.
                            this.assessmentInProgress = false;
                            this.MainSDIForm.Lock_Click();
                            this.formNeedsLocking = true;
                        }
                        else if (url.Contains("&actionType=6"))
                        {
                            this.assessmentInProgress = false;
                            this.MainSDIForm.Lock_Click();
                            this.formNeedsLocking = true;
                        }
                        else if (url.Contains("&actionType=7"))
                        {
                            this.assessmentInProgress = false;
                            this.MainSDIForm.Lock_Click();
                            this.formNeedsLocking = true;
                        }
                    }


                    if (url.Contains("&actionType=8") && strSplit[2] != null)
                    {
                        // this is the case for viewing details of the form's current state for a signed assessment
                        // the formID will be used to set up parameters to call sign manager for the assessment

                        int formID = Convert.ToInt32(strSplit[2]);
                        // clientFormID becomes the entity's ObjectSubtypeId and formID its KeyId,
                        // for an Assessment-type SignableEntity passed to the signature manager.
                        int clientFormID = Convert.ToInt32(strSplit[4]);
                        object[] argumentSig = new object[1];
                        argumentSig[0] = new Tortara.Framework.WebAPI.Shared.SignableEntity
                        {
                            SignatureObjectType = Tortara.Framework.WebAPI.Shared.SignatureObjectTypes.Assessment,
                            ObjectSubtypeId = clientFormID,
                            KeyId = formID
                        };

                        this.webBrowser.GoBack(); // this seems a little odd but, aparently, you have to go back one if you cancel the sig manager screen, or you get redirected to the signatuewManager url reltive to the domain not the application
                        this.SdiParent.ShowDialogDoc("Solsalio.Client.SignatureManager", "Signature Manager", 0, false, 0, 0, argumentSig);
                        // Reloads the page after the signature manager dialog returns, so it can
                        // show any signing changes.
                        this.webBrowser.Refresh();
                    }

                    // strSplit[2] is the form type (1, 2 or 3) and strSplit[4] the value passed as
                    // report parameter dynamicParam1.
                    if (url.Contains("assessmentreport.aspx"))
                    {
                        List<Tortara.Framework.WebAPI.Shared.ReportParameterInfo> parameters = new List<Tortara.Framework.WebAPI.Shared.ReportParameterInfo>();
                        string rptType = "";
                        string rptValue = "";
                        string rptFilename = "";

                        // splitting tagvalue
                        if (strSplit[2] != null)
                        {
                            rptType = strSplit[2];
                        }

                        if (strSplit[4] != null)
                        {
                            rptValue = strSplit[4];
                        }

                        // Single() throws if SqlInstanceForReporting is missing or appears more
                        // than once (names compared ignoring case); the same holds for
                        // DBNameForReporting below. The exception is shown through the catch at
                        // the end.
                        string serverName = ((Tortara.Framework.Common.Forms.App)this.MainSDIForm.appObject).Preferences.Where(p => p.PreferenceName.ToLower() == "SqlInstanceForReporting".ToLower()).Single().PreferenceValue;

                        string dbName = ((Tortara.Framework.Common.Forms.App)this.MainSDIForm.appObject).Preferences.Where(p => p.PreferenceName.ToLower() == "DBNameForReporting".ToLower()).Single().PreferenceValue;

                        // Adding each paramter to a list so that they can passed into Common.ViewReport
                        parameters.Add(new Tortara.Framework.WebAPI.Shared.ReportParameterInfo("dynamicParam1", rptValue, 1));
                        // Parameters are numbered 1 to 3 in the order the report viewer receives
                        // them.
                        parameters.Add(new Tortara.Framework.WebAPI.Shared.ReportParameterInfo("RptServerName", serverName, 2));
                        parameters.Add(new Tortara.Framework.WebAPI.Shared.ReportParameterInfo("RptDBName", dbName, 3));

                        int formTypeID = Convert.ToInt32(rptType);
                        // Each case calls assess_report_retrieve_p with its own argument and takes
                        // report_assembly_name from the first row of the first table. A form type
                        // other than 1 to 3 leaves rptFilename empty. Reading .Result blocks this
                        // UI thread until the call finishes, and any failure arrives wrapped in an
                        // AggregateException.
                        switch (formTypeID)
                        {
                            case 1: // SmartNote
                                {
                                    Task<DataSet> task = Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.RemoteDataAccessServiceWrapper.GetData("assess_report_retrieve_p", false, "284"));
                                    DataSet returnData = task.Result;
                                    rptFilename = returnData.Tables[0].Rows[0]["report_assembly_name"].ToString();
                                    break;
                                }
                            case 2: // Group
                                {
                                    Task<DataSet> task = Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.RemoteDataAccessServiceWrapper.GetData("assess_report_retrieve_p", false, "285"));
                                    DataSet returnData = task.Result;
                                    rptFilename = returnData.Tables[0].Rows[0]["report_assembly_name"].ToString();
                                    break;
                                }
                            case 3: // Gambit
                                {
                                    Task<DataSet> task = Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.RemoteDataAccessServiceWrapper.GetData("assess_report_retrieve_p", false, "544"));
                                    DataSet returnData = task.Result;
                                    rptFilename = returnData.Tables[0].Rows[0]["report_assembly_name"].ToString();
                                    break;
                                }
                        }                        
                        // Leaves the report URL before opening the PrintPreview document, so the
                        // browser goes back to the assessment page.
                        this.webBrowser.GoBack();
                        this.MainSDIForm.activeDoc = this.MainSDIForm.ShowDoc("Tortara.Framework.Report.PrintPreview", "Report Viewer", "Report Viewer" + DateTime.Now.ToString(), "0", false, new object[] { "0", "2", "Assessment Report", rptFilename, parameters });
                    }
                }

                if (_urlType == urlType.Perspective)
                {
                    // Expects "AppLink" followed by exactly five ';' fields: [1] document type,
                    // [2] title, [3] name/key, [4] a boolean, [5] "CP" or other. For example,
                    // "AppLink;Ns.Form;Title;123;true;CP" opens Ns.Form with the current patient
                    // ID as its display name. Any other field count is ignored and the browser
                    // stays on the link URL.
                    if (url.Contains("AppLink"))
                    {
                        int appLinkStart = url.IndexOf("AppLink");
                        string appLink = url.Substring(appLinkStart);
                        string[] tagSplit = appLink.Split(';');
                        if (tagSplit.Length == 6)
                        {
                            webBrowser.GoBack();                            
                            string displayName = "";
                            if (tagSplit[5].Equals("CP"))
                            {
                                displayName = this.MainSDIForm.CurrentPatientID.ToString();
                            }
                            else
                            {
                                displayName = tagSplit[3];
                            }
                            this.MainSDIForm.activeDoc = this.MainSDIForm.ShowDoc(tagSplit[1], tagSplit[2], displayName, tagSplit[3], Convert.ToBoolean(tagSplit[4]), new string[] { displayName });
                        }
                    }
                    else if (url.Contains("ReportLink"))
                    {
                        object[] arguments=null;
                        int reportLinkStart = url.IndexOf("ReportLink");
                        string reportLink = url.Substring(reportLinkStart);
                        string[] tagSplit = reportLink.Split(';');
                        string[] splitParmValues = tagSplit[9].Split(',');
                        if (tagSplit.Length == 10)
                        {
                            this.webBrowser.GoBack();

                            // Each parameter is copied as text, with the literal NULL turned into
                            // null; for example "a,NULL,b" becomes ["a", null, "b"].
                            if (splitParmValues != null)
                            {
                                arguments = new object[splitParmValues.Length];
                                for (int x = 0; x < splitParmValues.Length; x++)
                                {
                                    if (splitParmValues[x].ToString() == "NULL")
                                    {
                                        arguments[x] = null;
                                    }
                                    else
                                    {
                                        arguments[x] = splitParmValues[x].ToString();
                                    }
                                }
                            }
                            // Type "1" runs the report locally through ViewReport; anything else
                            // looks up the clinic's remote database settings and runs
                            // ViewRemoteReport.
                            if (tagSplit[1].ToString() == "1")
                            {
                                Solsalio.Common.Forms.Common.ViewReport(this.MainSDIForm.appObject, this.MainSDIForm, Convert.ToInt32(tagSplit[2]), arguments);
                            }
                            else
                            {
                                DataSet corpClinicDef;
                                // The clinic row comes from
                                // corporate_clinic_get_definition_by_name_p, and the first row is
                                // used. DBNull columns become empty strings, and the user name and
                                // password columns are decrypted with
                                // CryptoService.DecryptStringAES before being passed on.
                                Task<DataSet> task = Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.RemoteDataAccessServiceWrapper.GetData("corporate_clinic_get_definition_by_name_p", false, tagSplit[4]));
                                corpClinicDef = task.Result;
                                Solsalio.Common.Forms.Common.ViewRemoteReport(tagSplit[3].ToString(),
                                    tagSplit[4].ToString(),
                                    tagSplit[5].ToString(),
                                    tagSplit[6].ToString(),
                                    tagSplit[7].ToString(),
                                    tagSplit[8].ToString(),
                                    corpClinicDef.Tables[0].Rows[0]["remote_sql_instance_name"] == DBNull.Value ? "" : corpClinicDef.Tables[0].Rows[0]["remote_sql_instance_name"].ToString(),
                                    corpClinicDef.Tables[0].Rows[0]["remote_database_name"] == DBNull.Value ? "" : corpClinicDef.Tables[0].Rows[0]["remote_database_name"].ToString(),
                                    corpClinicDef.Tables[0].Rows[0]["remote_database_user_name"] == DBNull.Value ? "" : Tortara.Framework.Cryptography.CryptoService.DecryptStringAES(corpClinicDef.Tables[0].Rows[0]["remote_database_user_name"].ToString()),
                                    corpClinicDef.Tables[0].Rows[0]["remote_database_password"] == DBNull.Value ? "" : Tortara.Framework.Cryptography.CryptoService.DecryptStringAES(corpClinicDef.Tables[0].Rows[0]["remote_database_password"].ToString()),
                                    Convert.ToInt32(corpClinicDef.Tables[0].Rows[0]["clinic_id"]),
                                    this.MainSDIForm.appObject,
                                    this.MainSDIForm,
                                    Convert.ToInt32(tagSplit[2]),
                                    arguments);
                                
                            }
                        }
                    }
                }

                // Once a SmartNote reaches assessmentComplete.aspx, the form closes itself;
                // because the browser's Url now names that page, ParentForm_FormClosing does not
                // cancel a close of the parent.
                if (_urlType == urlType.SmartNote || _urlType == urlType.GroupSmartNote)
                {
                    if (!url.Contains("assessment.aspx") && url.Contains("assessmentComplete.aspx"))
                    {
                        if (this.ParentForm.GetType() == typeof(PopupDialog))
                        {
                            // The PopupDialog gets _dialogResult: OK if Finish was pressed,
                            // otherwise whatever was set before, DialogResult.None by default.
                            this.ParentForm.DialogResult = _dialogResult;
                            this.ParentForm.Close();
                        }
                        else
                            this.Close(this.Tag.ToString());
                    }
                }
            }
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ne);
			}
			catch (SqlException sex)
			{
				Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sex));
			}
			catch (Exception e1)
			{
				Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, e1));
			}
		}

		/// <summary>
		/// Enter ('\r') loads the typed text by setting Url directly, so it skips Navigate and
		/// sends no token or auth header; text that is not a valid URI throws UriFormatException,
		/// which is shown.
		/// </summary>
		private void tsCboURL_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			string METHOD_NAME = "tsCboURL_KeyPress";
			try
			{
				if (e.KeyChar == '\r')
				{
					webBrowser.Url = new Uri(tsCboURL.Text);
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ne);
			}
			catch (SqlException sex)
			{
				Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sex));
			}
			catch (Exception e1)
			{
				Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, e1));
			}
		}

		private void tsbtnRefresh_Click(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "tsbtnRefresh_Click";
			try
			{
				// Reloads the current page; a POST page is reloaded by the browser itself, without
				// going through Navigate.
				webBrowser.Refresh();
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ne);
			}
			catch (SqlException sex)
			{
				Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sex));
			}
			catch (Exception e1)
			{
				Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, e1));
			}
		}

		private void tsbtnPrint_Click(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "tsbtnPrint_Click";
			try
			{
				// WebBrowser.Print prints the current page with the current page setup, without a
				// print dialog.
				webBrowser.Print();
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ne);
			}
			catch (SqlException sex)
			{
				Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sex));
			}
			catch (Exception e1)
			{
				Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, e1));
			}
		}

		/// <summary>
		/// The page's own AssessmentNavTop_FinishButton exists only on the SmartNote's last page,
		/// so its absence means the user must keep paging. _dialogResult is set to OK before the
		/// click, so that the completion navigation it triggers closes the form with OK. If
		/// Document is still null, the error is shown.
		/// </summary>
		private void btnFinish_Click(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "btnFinish_Click";
			try
			{
				if (_urlType != urlType.SmartNote && _urlType != urlType.GroupSmartNote)
				{
					return;
				}
				HtmlElement controlFinish = this.webBrowser.Document.GetElementById("AssessmentNavTop_FinishButton");
				if (controlFinish == null)
				{
					MessageBox.Show("The SmartNote must be on the last page before finishing.  Click next until on the last page and try again.");
					return;
				}
				_dialogResult = System.Windows.Forms.DialogResult.OK;
                controlFinish.InvokeMember("click");				
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ne);
			}
			catch (SqlException sex)
			{
				Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sex));
			}
			catch (Exception e1)
			{
				Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, e1));
			}			
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "tsbtnPrint_Click";
			try
			{
				// Both flags are set before closing, so the FormClosing guard lets this close
				// through and a PopupDialog parent receives Cancel.
				_dialogResult = System.Windows.Forms.DialogResult.Cancel;
				allowSmartNoteClose = true;
                if (this.ParentForm.GetType() == typeof(PopupDialog))
                {
					ParentForm.DialogResult = _dialogResult;
                    ParentForm.Close();
                }
                else
                    this.Close(this.Tag.ToString());
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ne);
			}
			catch (SqlException sex)
			{
				Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sex));
			}
			catch (Exception e1)
			{
				Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, e1));
			}
		}

		#endregion

		#region Browser Version Functions

		/// <summary>
		/// Reads svcVersion, or Version if that is missing, under HKLM at IERegistryRoot and
		/// returns the number before the first dot: "11.0.9600" gives 11 and "9.11.1" gives 9.
		/// Returns 0 if the key or value is missing, if the text has no dot or does not parse, or
		/// if reading the registry is denied. IERegistryRoot must first be set by
		/// SetBrowserEmulationRegKeyNames.
		/// </summary>
		public int GetInternetExplorerMajorVersion()
		{
			string METHOD_NAME = "GetInternetExplorerMajorVersion";
			try
			{
				int result = 0;

                try
                {
                    RegistryKey key = Registry.LocalMachine.OpenSubKey(this.IERegistryRoot);

                    if (key != null)
                    {
                        Object value = (key.GetValue("svcVersion", null) ?? key.GetValue("Version", null));

                        if (value != null)
                        {
                            string version = value.ToString();
                            int separator = version.IndexOf('.');
                            if (separator != -1)
                            {
                                int.TryParse(version.Substring(0, separator), out result);
                            }
                        }
                    }
                }
                catch (System.Security.SecurityException)
                {
                    // The user does not have the permissions required to read from the registry key.
                }
                catch (UnauthorizedAccessException)
                {
                    // The user does not have the necessary registry rights.
                }
				return result;
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ne;
			}
			catch (SqlException sqlEx)
			{
				throw new TortaraException(String.Empty,CLASS_NAME,METHOD_NAME,sqlEx);
			}
			catch (Exception ex)
			{
				throw new TortaraException(String.Empty,CLASS_NAME,METHOD_NAME,ex);
			}
		}

		#endregion

		#region WebBrowser Control BrowserEmulationVersion Functions

		/// <summary>
		/// Opens the HKCU emulation key for writing and reads the value named after the executable
		/// file name from the command line; 11000, for example, comes back as Version11. Returns
		/// Default when the key or value is missing or access is denied.
		/// </summary>
		public BrowserEmulationVersion GetBrowserEmulationVersion()
		{
			string METHOD_NAME = "GetBrowserEmulationVersion";
			try
			{
				BrowserEmulationVersion result = BrowserEmulationVersion.Default;

                try
                {
                    RegistryKey key = Registry.CurrentUser.OpenSubKey(this.BrowserEmulationKeyPath, true);

                    if (key != null)
                    {
                        string programName = Path.GetFileName(Environment.GetCommandLineArgs()[0]);
                        Object value = key.GetValue(programName, null);

                        if (value != null)
                        {
                            result = (BrowserEmulationVersion)Convert.ToInt32(value);
                        }
                    }
                }
                catch (System.Security.SecurityException)
                {
                    // The user does not have the permissions required to read from the registry key.
                }
                catch (UnauthorizedAccessException)
                {
                    // The user does not have the necessary registry rights.
                }
                return result;
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ne;
			}
			catch (SqlException sqlEx)
			{
				throw new TortaraException(String.Empty,CLASS_NAME,METHOD_NAME,sqlEx);
			}
			catch (Exception ex)
			{
				throw new TortaraException(String.Empty,CLASS_NAME,METHOD_NAME,ex);
			}
		}

		/// <summary>
		/// True whenever any emulation value is found for this executable, whatever version it
		/// names.
		/// </summary>
		public bool CheckBrowserEmulationEnabled()
		{
			string METHOD_NAME = "IsBrowserEmulationSet";
			try
			{
				return (GetBrowserEmulationVersion() != BrowserEmulationVersion.Default);
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ne;
			}
			catch (SqlException sqlEx)
			{
				throw new TortaraException(String.Empty,CLASS_NAME,METHOD_NAME,sqlEx);
			}
			catch (Exception ex)
			{
				throw new TortaraException(String.Empty,CLASS_NAME,METHOD_NAME,ex);
			}
		}

		#endregion

		#region Set Browser Emulation Functions

		/// <summary>
		/// Fills the two registry paths that every browser-version method reads; until this runs,
		/// both are empty strings.
		/// </summary>
		private void SetBrowserEmulationRegKeyNames()
		{
			string METHOD_NAME = "SetBrowserEmulationRegKeyNames";
			try
			{
				IERegistryRoot = "Software\\Microsoft\\Internet Explorer";
				BrowserEmulationKeyPath = @"SOFTWARE\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION";
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ne;
			}
			catch (SqlException sqlEx)
			{
				throw new TortaraException(String.Empty,CLASS_NAME,METHOD_NAME,sqlEx);
			}
			catch (Exception ex)
			{
				throw new TortaraException(String.Empty,CLASS_NAME,METHOD_NAME,ex);
			}
		}

		string BrowserEmulationKeyPath = "";
		string IERegistryRoot = "";

		/// <summary>
		/// Opens or creates the HKCU FEATURE_BROWSER_EMULATION key and writes the chosen version as
		/// a DWORD named after AppDomain.CurrentDomain.FriendlyName, or deletes that value for
		/// Default (no error if it is absent). Returns true on success and false when registry
		/// access is denied; other failures are wrapped and thrown.
		/// </summary>
		public bool SetBrowserEmulationVersion(BrowserEmulationVersion browserEmulationVersion)
		{
			string METHOD_NAME = "SetBrowserEmulationVersion";
			try
			{
				bool result = false;
				try
				{
                    String appName = AppDomain.CurrentDomain.FriendlyName;
                    RegistryKey key = Registry.CurrentUser.OpenSubKey(BrowserEmulationKeyPath, true);

                    // If the path is not correct or
                    // if the user haven't privileges to access the registry
                    if (key == null)
                    {
                        key = Registry.CurrentUser.CreateSubKey(BrowserEmulationKeyPath, true);
                    }

                    if (browserEmulationVersion != BrowserEmulationVersion.Default)
                    {
                        key.SetValue(appName, (int)browserEmulationVersion, RegistryValueKind.DWord);
                        key.Close();
                    }
                    else
                    {
                        key.DeleteValue(appName, false);
                    }
                    result = true;
                }
                catch (System.Security.SecurityException)
                {
                    // The user does not have the permissions required to read from the registry key.
                }
                catch (UnauthorizedAccessException)
                {
                    // The user does not have the necessary registry rights.
                }
				return result;
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ne;
			}
			catch (SqlException sqlEx)
			{
				throw new TortaraException(String.Empty,CLASS_NAME,METHOD_NAME,sqlEx);
			}
			catch (Exception ex)
			{
				throw new TortaraException(String.Empty,CLASS_NAME,METHOD_NAME,ex);
			}
		}

		/// <summary>
		/// Maps the installed major version to an emulation code: 11 or higher gives 11000, 10
		/// gives 10000, 9 gives 9000, 8 gives 8000, and anything else, including the 0 returned on
		/// a failed read, gives 7000. The Standards and Edge codes are never chosen here.
		/// </summary>
		public bool SetBrowserEmulationVersion()
		{
			string METHOD_NAME = "SetBrowserEmulationVersion";
			try
			{
				int ieVersion = GetInternetExplorerMajorVersion();

				BrowserEmulationVersion emulationCode;
				if (ieVersion >= 11)
				{
					emulationCode = BrowserEmulationVersion.Version11;
				}
				else
				{
					switch (ieVersion)
					{
						case 10:
							emulationCode = BrowserEmulationVersion.Version10;
							break;
						case 9:
							emulationCode = BrowserEmulationVersion.Version9;
							break;
						case 8:
							emulationCode = BrowserEmulationVersion.Version8;
							break;
						default:
							emulationCode = BrowserEmulationVersion.Version7;
							break;
					}
				}

				return SetBrowserEmulationVersion(emulationCode);

			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ne;
			}
			catch (SqlException sqlEx)
			{
				throw new TortaraException(String.Empty,CLASS_NAME,METHOD_NAME,sqlEx);
			}
			catch (Exception ex)
			{
				throw new TortaraException(String.Empty,CLASS_NAME,METHOD_NAME,ex);
			}
		}

		#endregion

		#region Web Browser Component Code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NetWebControl));
            this.nPanel1 = new Tortara.Framework.Controls.NPanel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tslblURL = new System.Windows.Forms.ToolStripLabel();
            this.tsCboURL = new System.Windows.Forms.ToolStripComboBox();
            this.tsbtnRefresh = new Tortara.Framework.Controls.NToolStripButton(this.components);
            this.tsbtnPrint = new Tortara.Framework.Controls.NToolStripButton(this.components);
            this.nPanel2 = new Tortara.Framework.Controls.NPanel();
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.pnlSmartNoteButtons = new System.Windows.Forms.Panel();
            this.btnClose = new Tortara.Framework.Controls.NButton();
            this.btnFinish = new Tortara.Framework.Controls.NButton();
            this.nPanel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.nPanel2.SuspendLayout();
            this.pnlSmartNoteButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // nPanel1
            // 
            this.nPanel1.AssociatedLabel = null;
            this.nPanel1.BackColor = System.Drawing.Color.Transparent;
            this.nPanel1.CanGrowHorizontally = false;
            this.nPanel1.CanGrowVertically = false;
            this.nPanel1.Controls.Add(this.toolStrip1);
            this.nPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.nPanel1.FixedHeight = 0;
            this.nPanel1.FixedWidth = 0;
            this.nPanel1.HeightFactor = 1;
            this.nPanel1.Location = new System.Drawing.Point(0, 0);
            this.nPanel1.Name = "nPanel1";
            this.nPanel1.Required = false;
            this.nPanel1.Size = new System.Drawing.Size(788, 27);
            this.nPanel1.TabIndex = 0;
            this.nPanel1.WidthFactor = 1;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslblURL,
            this.tsCboURL,
            this.tsbtnRefresh,
            this.tsbtnPrint});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(788, 25);
            this.toolStrip1.TabIndex = 4;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tslblURL
            // 
            this.tslblURL.Name = "tslblURL";
            this.tslblURL.Size = new System.Drawing.Size(31, 22);
            this.tslblURL.Text = "URL:";
            // 
            // tsCboURL
            // 
            this.tsCboURL.Name = "tsCboURL";
            this.tsCboURL.Size = new System.Drawing.Size(250, 25);
            this.tsCboURL.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tsCboURL_KeyPress);
            // 
            // tsbtnRefresh
            // 
            this.tsbtnRefresh.AssociatedMenuName = null;
            this.tsbtnRefresh.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnRefresh.Image")));
            this.tsbtnRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnRefresh.Name = "tsbtnRefresh";
            this.tsbtnRefresh.Size = new System.Drawing.Size(66, 22);
            this.tsbtnRefresh.Text = "Refresh";
            this.tsbtnRefresh.Click += new System.EventHandler(this.tsbtnRefresh_Click);
            // 
            // tsbtnPrint
            // 
            this.tsbtnPrint.AssociatedMenuName = null;
            this.tsbtnPrint.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnPrint.Image")));
            this.tsbtnPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnPrint.Name = "tsbtnPrint";
            this.tsbtnPrint.Size = new System.Drawing.Size(52, 22);
            this.tsbtnPrint.Text = "Print";
            this.tsbtnPrint.Click += new System.EventHandler(this.tsbtnPrint_Click);
            // 
            // nPanel2
            // 
            this.nPanel2.AssociatedLabel = null;
            this.nPanel2.BackColor = System.Drawing.Color.Transparent;
            this.nPanel2.CanGrowHorizontally = false;
            this.nPanel2.CanGrowVertically = false;
            this.nPanel2.Controls.Add(this.webBrowser);
            this.nPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nPanel2.FixedHeight = 0;
            this.nPanel2.FixedWidth = 0;
            this.nPanel2.HeightFactor = 1;
            this.nPanel2.Location = new System.Drawing.Point(0, 27);
            this.nPanel2.Name = "nPanel2";
            this.nPanel2.Required = false;
            this.nPanel2.Size = new System.Drawing.Size(788, 438);
            this.nPanel2.TabIndex = 1;
            this.nPanel2.WidthFactor = 1;
            // 
            // webBrowser
            // 
            this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser.Location = new System.Drawing.Point(0, 0);
            this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.Size = new System.Drawing.Size(788, 438);
            this.webBrowser.TabIndex = 1;
            this.webBrowser.Navigated += new System.Windows.Forms.WebBrowserNavigatedEventHandler(this.webBrowser_Navigated);
            // 
            // pnlSmartNoteButtons
            // 
            this.pnlSmartNoteButtons.Controls.Add(this.btnClose);
            this.pnlSmartNoteButtons.Controls.Add(this.btnFinish);
            this.pnlSmartNoteButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSmartNoteButtons.Location = new System.Drawing.Point(0, 465);
            this.pnlSmartNoteButtons.Name = "pnlSmartNoteButtons";
            this.pnlSmartNoteButtons.Size = new System.Drawing.Size(788, 29);
            this.pnlSmartNoteButtons.TabIndex = 2;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.AssociatedLabel = null;
            this.btnClose.AssociatedMenuName = null;
            this.btnClose.AutoSize = true;
            this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Regular;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClose.Location = new System.Drawing.Point(629, 3);
            this.btnClose.Name = "btnClose";
            this.btnClose.Required = false;
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnFinish
            // 
            this.btnFinish.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFinish.AssociatedLabel = null;
            this.btnFinish.AssociatedMenuName = null;
            this.btnFinish.AutoSize = true;
            this.btnFinish.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Regular;
            this.btnFinish.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnFinish.Location = new System.Drawing.Point(710, 3);
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Required = false;
            this.btnFinish.Size = new System.Drawing.Size(75, 23);
            this.btnFinish.TabIndex = 0;
            this.btnFinish.Text = "Finish";
            this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
            // 
            // NetWebControl
            // 
            this.Controls.Add(this.nPanel2);
            this.Controls.Add(this.nPanel1);
            this.Controls.Add(this.pnlSmartNoteButtons);
            this.Name = "NetWebControl";
            this.Click += new System.EventHandler(this.NetWebControl_Click);
            this.nPanel1.ResumeLayout(false);
            this.nPanel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.nPanel2.ResumeLayout(false);
            this.pnlSmartNoteButtons.ResumeLayout(false);
            this.pnlSmartNoteButtons.PerformLayout();
            this.ResumeLayout(false);

		}

		#endregion Web Browser Component Code
	}
}
