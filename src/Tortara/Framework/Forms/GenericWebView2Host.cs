/*
 * Hosts a WebView2 browser inside a child document window and opens pages either by plain
 * navigation or by a form-encoded POST request. Display reads its argument array to choose the
 * path. On the first path, InitForm validates the address and sets the browser Source. On the
 * second, InitFormWithWebRequest builds a request with a body and headers and navigates with it.
 * Cloud page arguments first pass through mapArguments, which fills the display flags and the
 * static NetCloudPageInfo that the request then reads for its token and headers. RefreshScreen
 * reloads help and DrFirst pages while NeedsRefreshing is set, and Dispose tears the browser down.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Tortara.Framework.ExceptionManagement;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using Tortara.Framework.WebAPI.Shared.TortaraCloud;
using Solsalio.Integration;
using Tortara.Framework.Common.Forms;
using System.Net.Http;

namespace Tortara.Framework.Forms
{
    public class GenericWebView2Host : SdiChildDoc
    {
        /// <summary>
        /// Created in InitializeComponent and docked to fill the form, then hidden, removed from
        /// Controls and disposed by DisposeWebView2.
        /// </summary>
        public WebView2 webView21;
        /// <summary>
        /// Serves as the form name and as the class name recorded in every TortaraException this
        /// class raises or passes on.
        /// </summary>
        private const string CLASS_NAME = "GenericWebView2Host";
        /// <summary>
        /// Holds the first Display argument as text; for cloud pages it is the POST target, and for
        /// Help pages RefreshScreen reloads it.
        /// </summary>
        private string startingURL;
        /// <summary>
        /// Only the cloud page path of Display assigns this; until then it holds 0, which matches
        /// no case in RefreshScreen, so a refresh does nothing.
        /// </summary>
        private urlType _urlType;
        /// <summary>
        /// Created on the first DrFirst refresh and reused by every later one.
        /// </summary>
        public DrFirstMgmt drFirstMgr;
        // GenericWebView2Host properties
        private bool _canChangeURL;
        private bool _urlVisible;
        private bool _refreshVisible;
        private bool _printVisible;
        /// <summary>
        /// InitFormWithWebRequest sends the member name, through ToString, as the HTTP verb, so the
        /// names must stay valid method names.
        /// </summary>
        public enum httpMethods { GET = 1, POST = 2 }
        /// <summary>
        /// Display casts argument 1 to this enum from its number, so the numeric values are part of
        /// what callers pass; changing a value changes which page kind a caller's number selects.
        /// </summary>
        public enum urlType { WebPage = 1, Assessment = 2, Perspective = 3, Help = 4, AssessmentWizard = 5, WhatsNew = 6, SmartNote = 7, GroupSmartNote = 8, DrFirstPatient = 9, DrFirstProblem = 10, DrFirstMedication = 11, DrFirstAllergies = 12, DrFirstRenewalRequest = 13, DrFirstPendingPrescriptions = 14, SolsalioHome = 15, TortaraCloudPage = 16, ASAMContinuum = 17,
            // the other kinds the main window passes when it opens a page
            TortaraCloudIframe = 18, OpenPMRedirect = 19, PendingPrescriptions = 20, RenewalRequests = 21, ManageProblems = 22, ManageMedications = 23, ManageAllergies = 24, eDrFirstPatientSummary = 25, eHelpDocumentation = 26, SolsalioOnlineHelpMenu = 27, registeredAppUri = 28, other = 29 }

        /// <summary>
        /// Copied from NetCloudPageInfo.CloudPageAuthHeader by mapArguments.
        /// </summary>
        public string TortaraCloudAuthHeader { get; set; }
        /// <summary>
        /// Static, so one value is shared by every instance of this form: the last cloud page
        /// opened replaces it, and InitFormWithWebRequest reads it for any TortaraCloudPage
        /// request.
        /// </summary>
        public static TortaraCloudPageInfo NetCloudPageInfo { get; set; }

        /// <summary>
        /// This and the three properties below only wrap their fields; mapArguments fills them from
        /// Display arguments 2 to 5.
        /// </summary>
        public bool CanChangeURL
        {
            get { return _canChangeURL; }
            set { _canChangeURL = value; }
        }

        public bool URLVisible
        {
            get { return _urlVisible; }
            set { _urlVisible = value; }
        }

        public bool RefreshVisible
        {
            get { return _refreshVisible; }
            set { _refreshVisible = value; }
        }

        public bool PrintVisible
        {
            get { return _printVisible; }
            set { _printVisible = value; }
        }


        /// <summary>
        /// Builds the browser control only; no page loads until Display is called.
        /// </summary>
        public GenericWebView2Host()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The browser is set to fill the form, and BeginInit/EndInit bracket its property
        /// settings.
        /// </summary>
        private void InitializeComponent()
        {
            webView21 = new WebView2();
            ((System.ComponentModel.ISupportInitialize)(this.webView21)).BeginInit();
            this.SuspendLayout();
            // 
            // webView21
            // 
            this.webView21.CreationProperties = null;
            this.webView21.DefaultBackgroundColor = System.Drawing.Color.White;
            this.webView21.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webView21.Location = new System.Drawing.Point(0, 0);
            this.webView21.Name = "webView21";
            this.webView21.Size = new System.Drawing.Size(788, 494);
            this.webView21.TabIndex = 1;
            this.webView21.ZoomFactor = 1D;
            // 
            // GenericWebView2Host
            // 
            this.Controls.Add(this.webView21);
            this.Name = CLASS_NAME;
            ((System.ComponentModel.ISupportInitialize)(this.webView21)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The first element is always read, so an empty array fails and is wrapped as a
        /// TortaraException. Two elements, where the second is exactly a
        /// List&lt;KeyValuePair&lt;string,string&gt;&gt;, post that list and lock the chart. Seven
        /// or more, with a TortaraCloudPageInfo at index 6, post to a cloud page. Anything else is
        /// plain navigation to the first element.
        /// </summary>
        public override void Display(params object[] arguments)
        {
            string thisMethodName = "Display";
            try
            {
                // Stored before branching so every path has the address, including the cloud path
                // that posts to it; a null first element throws here and is wrapped below.
                startingURL = arguments[0].ToString();
                
                // One element reaches the same plain navigation as the final else.
                if (arguments.Length == 1)
                {
                    InitForm(arguments[0].ToString());
                }
                else if(arguments.Length == 2 && arguments[1].GetType() == typeof(List<KeyValuePair<string, string>>))
                {
                    List <KeyValuePair<string, string>> bodyValues = (List<KeyValuePair<string, string>>)arguments[1];
                    // The urlType passed here, not _urlType, is what makes InitFormWithWebRequest
                    // call LockForm; _urlType is left unchanged on this path.
                    InitFormWithWebRequest(urlType.ASAMContinuum, arguments[0].ToString(), httpMethods.POST, bodyValues);
                }
                else if (arguments.Length > 6 && arguments[6] is TortaraCloudPageInfo)   // when opening with Tortara cloud pages
                {
                    // Index 1 may be numeric text or a boxed urlType. For example, "16" parses to
                    // TortaraCloudPage. Any other value fails the cast below.
                    string tmpArgs = arguments[1].ToString();
                    int tmInt = 0;
                    if (Int32.TryParse(tmpArgs, out tmInt))
                    {
                        _urlType = (urlType)Convert.ToInt32(tmpArgs);
                    }
                    else
                    {
                        _urlType = (urlType)arguments[1];
                    }
                    // Must run before the body is built, because it stores arguments[6] in the
                    // static NetCloudPageInfo that the next lines read.
                    mapArguments(arguments);
                    List<KeyValuePair<string, string>> bodyContents = new List<KeyValuePair<string, string>>();
                    // The body carries a single field, encoded as Token=<header text>; the same
                    // header also replaces the request headers in InitFormWithWebRequest.
                    bodyContents.Add(new KeyValuePair<string, string>("Token", NetCloudPageInfo.CloudPageAuthHeader.ToString()));
                    // The page opens at the address the caller built (startingURL: the page's
                    // address with its parameters), not at the bare page address.
                    InitFormWithWebRequest(urlType.TortaraCloudPage, startingURL, httpMethods.POST, bodyContents);
                }
                else
                {
                    InitForm(arguments[0].ToString());
                }
            }
            catch (TortaraException err)
            {
                // Adds this method to the exception's call stack record and passes the same
                // exception up.
                err.CallStack.Push(CLASS_NAME, thisMethodName);
                throw err;
            }
            catch (System.Data.SqlClient.SqlException err)
            {
                // Database and other failures are wrapped so that callers only ever receive
                // TortaraException.
                throw new TortaraException(string.Empty, CLASS_NAME, thisMethodName, err);
            }
            catch (Exception err)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, thisMethodName, err);
            }
        }

        /// <summary>
        /// Always plain navigation to the first element; an empty array fails and is wrapped like
        /// the object overload.
        /// </summary>
        public override void Display(params string[] arguments)
        {
            string thisMethodName = "Display";
            try
            {
                InitForm(arguments[0]);
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, thisMethodName);
                throw err;
            }
            catch (System.Data.SqlClient.SqlException err)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, thisMethodName, err);
            }
            catch (Exception err)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, thisMethodName, err);
            }
        }

        /// <summary>
        /// Being async void, it returns to Display at the first await, so Display cannot observe
        /// how navigation ends; every failure is handled inside this method.
        /// </summary>
        private async void InitForm(string navigateURL)
        {
            string methodName = "InitForm";
            try
            {
                // An empty result means ValidateURL rejected the address.
                string formattedURI = ValidateURL(navigateURL);

                if (formattedURI.Length > 0)
                {
                    // CoreWebView2 must exist before Source is set, so this waits for the browser
                    // engine to start.
                    await webView21.EnsureCoreWebView2Async();
                    webView21.Source = new Uri(formattedURI);

                }
                else
                {
                    MessageBox.Show("Invalid Link. Please Correct the Web Links URL.", "Invalid Link", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // Close receives the form's Tag as text; calling ToString on a null Tag
                    // throws, and the general catch below shows that error.
                    Close(this.Tag.ToString());
                }
            }
            catch (TortaraException err)
            {
                // Shown rather than rethrown: this async void method has no caller to catch it.
                err.CallStack.Push(CLASS_NAME, methodName);
                Common.Error.Show(err);
            }
            catch (System.Data.SqlClient.SqlException err)
            {
                Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, err));
            }
            catch (Exception err)
            {
                Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, err));
            }
        }

        /// <summary>
        /// Navigates with a hand-built request rather than a plain address so that a body can be
        /// sent; screen chooses the header handling and whether to lock, and emethod supplies the
        /// verb.
        /// </summary>
        private async void InitFormWithWebRequest(urlType screen, string navigateURL, httpMethods emethod, List<KeyValuePair<string,string>> bodyContent)
        {
            string methodName = "InitFormWithWebRequest";
            try
            {
                // CoreWebView2 and its Environment are only available after this completes.
                await webView21.EnsureCoreWebView2Async();

                // Default header for a form-encoded body; cloud pages replace it below.
                string headers = @"Content-Type: application/x-www-form-urlencoded";
                string method = emethod.ToString();

                // Encodes the pairs as escaped name=value joined by &; for example a single pair
                // (Token, abc) becomes Token=abc.
                FormUrlEncodedContent content = new FormUrlEncodedContent(bodyContent);
                System.IO.Stream postData = await content.ReadAsStreamAsync();
                if (screen == urlType.TortaraCloudPage)
                {
                    // With the built-in error page disabled, a failed cloud request does not show
                    // WebView2's own error page.
                    webView21.CoreWebView2.Settings.IsBuiltInErrorPageEnabled = false;
                    // Replaces the whole header string, so the Content-Type line above is not sent
                    // for cloud pages; the auth header text goes in as the raw header text.
                    headers = NetCloudPageInfo.CloudPageAuthHeader.ToString();
                }
                CoreWebView2WebResourceRequest request = webView21.CoreWebView2.Environment.CreateWebResourceRequest(navigateURL, method, postData, headers);

                
                // Starts the navigation and returns without waiting for the page to load.
                webView21.CoreWebView2.NavigateWithWebResourceRequest(request);

                //  temply used way to lock the form so the user does not make any change of the URL to continuum
                if (screen == urlType.ASAMContinuum)
                {
                    // Runs as soon as navigation starts, not after the page finishes loading.
                    LockForm();
                }
                
            }
            catch (TortaraException err)
            {
                // Shown rather than rethrown: this async void method has no caller to catch it.
                err.CallStack.Push(CLASS_NAME, methodName);
                Common.Error.Show(err);
            }
            catch (System.Data.SqlClient.SqlException err)
            {
                Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, err));
            }
            catch (Exception err)
            {
                Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, err));
            }
        }

        /// <summary>
        /// Raises the parent's document lock with the current client's display ID and client ID,
        /// naming the browser as sender. Failures are thrown as TortaraException, and when called
        /// from InitFormWithWebRequest they are shown there.
        /// </summary>
        private void LockForm()
        {
            string methodName = "LockForm";
            try
            {
                LockDocEventArgs args = new LockDocEventArgs(SdiParent.appObject.currentClientDisplayID, SdiParent.appObject.currentClientID);
                SdiParent.OnSystemLockDoc(webView21, args);
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, methodName);
                throw err;
            }
            catch (System.Data.SqlClient.SqlException err)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, err);
            }
            catch (Exception err)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, err);
            }
        }

        /// <summary>
        /// Acts only while NeedsRefreshing is set and then clears it; any _urlType without a case
        /// falls through the switch untouched.
        /// </summary>
        public override void RefreshScreen()
        {
            try
            {
                switch (_urlType)
                {
                    case urlType.Help:
                        if (NeedsRefreshing)
                        {
                            // Reloads the address stored by Display rather than the browser's
                            // current page.
                            webView21.Source = new Uri(startingURL);
                            NeedsRefreshing = false;
                        }
                        break;
                    case urlType.DrFirstPatient:
                        // The flag is cleared only inside the block, so if the DrFirst user
                        // mapping check fails the document stays marked and the next refresh tries
                        // again.
                        if (NeedsRefreshing
                                && CommonMethods.CheckDrFirstUserMapped(SdiParent.Server, SdiParent.appObject.UserID, 3, true))
                        {
                            // Built lazily once per form and shared by all the DrFirst cases
                            // below.
                            if (drFirstMgr == null)
                            {
                                drFirstMgr = new DrFirstMgmt(SdiParent.Server, SdiParent.appObject.UserID, SdiParent.appObject.SiteName, SdiParent.appObject.MachineName, SdiParent.appObject.CodeTables, SdiParent.appObject.Preferences, null);
                            }
                            // The address is built for the parent application's current client ID.
                            string pUrl = drFirstMgr.GetUrlPatientSummaryURL(SdiParent.appObject.currentClientID.ToString());
                            webView21.Source = new Uri(pUrl);
                            NeedsRefreshing = false;
                        }
                        break;
                    case urlType.DrFirstProblem:
                        if (NeedsRefreshing
                               && CommonMethods.CheckDrFirstUserMapped(SdiParent.Server, SdiParent.appObject.UserID, 3, true))
                        {
                            if (drFirstMgr == null)
                            {
                                drFirstMgr = new DrFirstMgmt(SdiParent.Server, SdiParent.appObject.UserID, SdiParent.appObject.SiteName, SdiParent.appObject.MachineName, SdiParent.appObject.CodeTables, SdiParent.appObject.Preferences, null);
                            }
                            string pUrl = drFirstMgr.GetUrlManageProblemURL(SdiParent.appObject.currentClientID.ToString());
                            webView21.Source = new Uri(pUrl);
                            NeedsRefreshing = false;
                        }
                        break;
                    case urlType.DrFirstMedication:
                        if (NeedsRefreshing
                                && CommonMethods.CheckDrFirstUserMapped(SdiParent.Server, SdiParent.appObject.UserID, 3, true))
                        {
                            if (drFirstMgr == null)
                            {
                                drFirstMgr = new DrFirstMgmt(SdiParent.Server, SdiParent.appObject.UserID, SdiParent.appObject.SiteName, SdiParent.appObject.MachineName, SdiParent.appObject.CodeTables, SdiParent.appObject.Preferences, null);
                            }
                            string pUrl = drFirstMgr.GetUrlManageMedicationsURL(SdiParent.appObject.currentClientID.ToString());
                            webView21.Source = new Uri(pUrl);
                            NeedsRefreshing = false;
                        }
                        break;
                    case urlType.DrFirstAllergies:
                        if (NeedsRefreshing
                                && CommonMethods.CheckDrFirstUserMapped(SdiParent.Server, SdiParent.appObject.UserID, 3, true))
                        {
                            if (drFirstMgr == null)
                            {
                                drFirstMgr = new DrFirstMgmt(SdiParent.Server, SdiParent.appObject.UserID, SdiParent.appObject.SiteName, SdiParent.appObject.MachineName, SdiParent.appObject.CodeTables, SdiParent.appObject.Preferences, null);
                            }
                            string pUrl = drFirstMgr.GetUrlManageAllergiesURL(SdiParent.appObject.currentClientID.ToString());
                            webView21.Source = new Uri(pUrl);
                            NeedsRefreshing = false;
                        }
                        break;
                    case urlType.DrFirstPendingPrescriptions:
                        if (NeedsRefreshing
                                && CommonMethods.CheckDrFirstUserMapped(SdiParent.Server, SdiParent.appObject.UserID, 3, true))
                        {
                            if (drFirstMgr == null)
                            {
                                drFirstMgr = new DrFirstMgmt(SdiParent.Server, SdiParent.appObject.UserID, SdiParent.appObject.SiteName, SdiParent.appObject.MachineName, SdiParent.appObject.CodeTables, SdiParent.appObject.Preferences, null);
                            }
                            // This address takes no client ID.
                            string pUrl = drFirstMgr.GetPendingPrescriptionsURL();
                            webView21.Source = new Uri(pUrl);
                            NeedsRefreshing = false;
                        }
                        break;
                    case urlType.DrFirstRenewalRequest:
                        if (NeedsRefreshing
                                && CommonMethods.CheckDrFirstUserMapped(SdiParent.Server, SdiParent.appObject.UserID, 3, true))
                        {
                            if (drFirstMgr == null)
                            {
                                drFirstMgr = new DrFirstMgmt(SdiParent.Server, SdiParent.appObject.UserID, SdiParent.appObject.SiteName, SdiParent.appObject.MachineName, SdiParent.appObject.CodeTables, SdiParent.appObject.Preferences, null);
                            }
                            string pUrl = drFirstMgr.GetPendingPrescriptionsURL();
                            webView21.Source = new Uri(pUrl);
                            NeedsRefreshing = false;
                        }
                        break;

                }


            }
            catch (Exception) { throw; } 
        }

        /// <summary>
        /// Converts positions 2 to 5 with Convert.ToBoolean, so each may be a bool, a number (0
        /// gives false) or the text True or False. With 3 to 5 elements the indexing throws, and
        /// the exception goes up unchanged.
        /// </summary>
        private void mapArguments(params object[] arguments)
        {
            try
            {
                if (arguments.Length > 2)
                {
                    CanChangeURL = Convert.ToBoolean(arguments[2]);
                    URLVisible = Convert.ToBoolean(arguments[3]);
                    RefreshVisible = Convert.ToBoolean(arguments[4]);
                    PrintVisible = Convert.ToBoolean(arguments[5]);
                }
                if (arguments.Length > 6 && arguments[6] is TortaraCloudPageInfo)
                {
                    // Replaces the static shared info, including any value left by another
                    // instance.
                    NetCloudPageInfo = (TortaraCloudPageInfo)arguments[6];
                    TortaraCloudAuthHeader = NetCloudPageInfo.CloudPageAuthHeader;
                }
            }
            catch (Exception) { throw; }
        }

        #region PRIVATE METHODS
        private string ValidateURL(string url)  // check if url is valid. Returns "" if invalid otherwise returns url.
        {
            try
            {
                string aURL = "";
                if (Uri.IsWellFormedUriString(url, UriKind.Absolute)) { aURL = url; }
                else if (Uri.IsWellFormedUriString(url, UriKind.Relative)) { aURL = "https://" + url; }
                else { aURL = ""; }

                return aURL;
            }
            catch (Exception) { throw; }
        }


        /// <summary>
        /// The browser is removed from Controls before it is disposed, so base.Dispose does not
        /// reach it again through the control collection.
        /// </summary>
        protected void DisposeWebView2()
        {
            try
            {
                this.webView21.Visible = false;
                this.webView21.Stop();
                // detach
                this.Controls.Remove(webView21);
                // dispose
                webView21.Dispose();
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Tears down the browser first, on every call whatever disposing is, then lets the base
        /// class dispose the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                DisposeWebView2();
                base.Dispose(disposing);
            }
            catch (Exception) { throw; }
        }

        #endregion
    }
}
