/*
 * Hosts assessment web pages in a WebView2 inside a child document that has a Close button.
 * Display parses its arguments into the URL, batch-signing flag, main form, mode and locking flag,
 * and InitForm attaches the WebView2 event handlers. On Load the core is initialized, and the
 * initialization-completed handler sets Source to navigateToUrl and calls OnDisplay(true).
 * NavigationStarting reads the actionType text in each URL to lock the main form. It also turns
 * signature and report URLs into a Signature Manager dialog or a print preview, with GoBack
 * reloading the original page under a fresh token. Web messages from the page track dirty and
 * saved state, which the Close button uses.
 */
using Solsalio.Common;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Core.Shared.Preferences;
using Tortara.Framework.WebAPI.Shared;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;
using Convert = System.Convert;

namespace Solsalio.Client
{
        public class AssessmentWebHost : PriroNixChildDoc
    {
        #region Constants, Globals, Constructors


        private const string CLASS_NAME = nameof(AssessmentWebHost);

        private Tortara.Framework.Controls.NPanel pnlMain;
        private Microsoft.Web.WebView2.WinForms.WebView2 webView21;
        private Tortara.Framework.Controls.NPanel pnlBottom;
        private Tortara.Framework.Controls.NButton btnClose;

        /// <summary>
        /// Set by Display. It is the page loaded once the core is ready, the base that GoBack
        /// rebuilds, and the URL that RefreshScreen tests.
        /// </summary>
        public Uri navigateToUrl { get; set; }
        public AssessmentWebHostFormMode FormMode { get; set; }
        
        /// <summary>
        /// Set true on actionType 2 or 4 and false on 0, 5, 6, 7 or no actionType. RefreshScreen
        /// will not reload while it is true.
        /// </summary>
        private bool assessmentInProgress;
        /// <summary>
        /// InitForm makes the form patient-aware only when this is false.
        /// </summary>
        private Boolean loadForBatchSigning;
        /// <summary>
        /// Gates Lock_Click for actionType 0, 2 and 4. Branches 2 and 4 clear it so later
        /// navigations do not lock again, and branches 5 to 7 set it back to true.
        /// </summary>
        private bool formNeedsLocking = true;

        /// <summary>
        /// Set by the "changes_made" message and cleared by "save_success". btnClose_Click asks for
        /// confirmation while it is true in SmartNote mode.
        /// </summary>
        private bool is_Dirty;
        /// <summary>
        /// True after a "save_success" message until the next "changes_made". DoCloseWork turns it
        /// into an OK or Cancel dialog result.
        /// </summary>
        public bool has_saved;
        #endregion
        #region Constants, Globals, Constructors

        public AssessmentWebHost()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The control is hidden, stopped and detached from pnlMain in every case, but disposed
        /// only when IsDisplayed is true.
        /// </summary>
        protected void DisposeWebView2()
        {
            
            webView21.Visible = false;
            webView21.Stop();
            pnlMain.Controls.Remove(webView21);
            if (IsDisplayed)
            {
                webView21.Dispose();
            }
           
        }

        /// <summary>
        /// DisposeWebView2 runs on every call, while the base disposal runs only when IsDisplayed
        /// is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
              DisposeWebView2();
             if (IsDisplayed)
                {
                    base.Dispose(disposing);
                }
        }
        #endregion

        #region WinForm Designer Generated Code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlBottom = new Tortara.Framework.Controls.NPanel();
            this.btnClose = new Tortara.Framework.Controls.NButton();
            this.pnlMain = new Tortara.Framework.Controls.NPanel();
            this.webView21 = new Microsoft.Web.WebView2.WinForms.WebView2();
            this.pnlBottom.SuspendLayout();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.webView21)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            this.pnlBottom.AssociatedLabel = null;
            this.pnlBottom.BackColor = System.Drawing.Color.Transparent;
            this.pnlBottom.CanGrowHorizontally = false;
            this.pnlBottom.CanGrowVertically = false;
            this.pnlBottom.Controls.Add(this.btnClose);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.FixedHeight = 0D;
            this.pnlBottom.FixedWidth = 0D;
            this.pnlBottom.HeightFactor = 1D;
            this.pnlBottom.Location = new System.Drawing.Point(0, 445);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Required = false;
            this.pnlBottom.Size = new System.Drawing.Size(788, 49);
            this.pnlBottom.TabIndex = 0;
            this.pnlBottom.WidthFactor = 1D;
            // 
            // btnClose
            // 
            this.btnClose.AssociatedLabel = null;
            this.btnClose.AssociatedMenuName = null;
            this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.btn;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClose.Location = new System.Drawing.Point(701, 11);
            this.btnClose.Name = "btnClose";
            this.btnClose.Required = false;
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // pnlMain
            // 
            this.pnlMain.AssociatedLabel = null;
            this.pnlMain.BackColor = System.Drawing.Color.Transparent;
            this.pnlMain.CanGrowHorizontally = false;
            this.pnlMain.CanGrowVertically = false;
            this.pnlMain.Controls.Add(this.webView21);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.FixedHeight = 0D;
            this.pnlMain.FixedWidth = 0D;
            this.pnlMain.HeightFactor = 1D;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Required = false;
            this.pnlMain.Size = new System.Drawing.Size(788, 445);
            this.pnlMain.TabIndex = 1;
            this.pnlMain.WidthFactor = 1D;
            // 
            // webView21
            // 
            this.webView21.CreationProperties = null;
            this.webView21.DefaultBackgroundColor = System.Drawing.Color.White;
            this.webView21.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webView21.Location = new System.Drawing.Point(0, 0);
            this.webView21.Name = "webView21";
            this.webView21.Size = new System.Drawing.Size(788, 445);
            this.webView21.TabIndex = 0;
            this.webView21.ZoomFactor = 1D;
            // 
            // AssessmentWebHost
            // 
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlBottom);
            this.Name = CLASS_NAME;
            this.pnlBottom.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.webView21)).EndInit();
            this.ResumeLayout(false);
            Load += AssessmentWebHost_Load;
        }

        /// <summary>
        /// When initialization fails, Source is never set, yet OnDisplay(true) is still called, so
        /// display completion is signalled either way. If initialization finishes before InitForm
        /// attaches this handler, the handler does not run.
        /// </summary>
        private void WebView21_CoreWebView2InitializationCompleted(object sender, CoreWebView2InitializationCompletedEventArgs e)
        {
            if (e.IsSuccess)
            {
                webView21.CoreWebView2.Settings.IsWebMessageEnabled = true;
                webView21.Source = navigateToUrl;
                
            }
            OnDisplay(true);
        }

        /// <summary>
        /// IsAsyncDisplay is set before the await, so display completion is left to OnDisplay(true)
        /// in the initialization-completed handler.
        /// </summary>
        private async void AssessmentWebHost_Load(object sender, EventArgs e)
        {
            IsAsyncDisplay = true;
            await webView21.EnsureCoreWebView2Async();
        }

        /// <summary>
        /// Argument layout: [0] absolute URL (the Uri constructor throws UriFormatException for
        /// relative or malformed text), [1] batch-signing flag, [2] MainForm, [3] integer form
        /// mode, [4] locking flag. Arguments 1 to 3 are skipped when null or absent, which keeps
        /// their current values.
        /// </summary>
        public override void Display(params object[] arguments)
        {
            try
            {
                navigateToUrl = new Uri(arguments[0].ToString());
                
                if (arguments.Length > 1)
                {
                    if (arguments[1] != null)
                        loadForBatchSigning = Convert.ToBoolean(arguments[1]);
                }

                if (arguments.Length > 2)
                {
                    if (arguments[2] != null)
                        MainSDIForm = (MainForm)arguments[2];
                }

                if (arguments.Length > 3)
                {
                    if (arguments[3] != null)
                        FormMode = (AssessmentWebHostFormMode)Convert.ToInt32(arguments[3]);
                }

                // Argument 4 is cast to string, so a non-string throws InvalidCastException. A
                // null gives false, because Convert.ToBoolean of a null string returns false.
                if (arguments.Length > 4)
                    formNeedsLocking = Convert.ToBoolean((string)arguments[4]);

                InitForm();
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, "Display");
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException dex)
            {
                throw new TortaraException("", CLASS_NAME, "Display", dex);
            }
            catch (Exception ex)
            {
                
                throw new TortaraException("", CLASS_NAME, "Display", ex);
            }
        }
        /// <summary>
        /// Unlike the object overload, this one calls OnDisplay(false) first and has no MainForm
        /// slot, so arguments[2] is ignored. A null arguments[4] yields false.
        /// </summary>
        public override void Display(params string[] arguments)
        {
            try
            {
                OnDisplay(false);

                navigateToUrl = new Uri(arguments[0]);
                if (arguments.Length > 1)
                {
                    if (arguments[1] != null)
                        loadForBatchSigning = Convert.ToBoolean(arguments[1]);
                }

                if (arguments.Length > 3)
                {
                    if (arguments[3] != null)
                        FormMode = (AssessmentWebHostFormMode)Convert.ToInt32(arguments[3]);
                }

                if (arguments.Length > 4)
                    formNeedsLocking = Convert.ToBoolean(arguments[4]);


                InitForm();
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, "Display");
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException dex)
            {
                throw new TortaraException("", CLASS_NAME, "Display", dex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, "Display", ex);
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Each call attaches another copy of every handler below, so a second call makes each
        /// event run its handler twice.
        /// </summary>
        private void InitForm()
        {
            try
            {
                // The Close button is shown and enabled only in SmartNote mode.
                if (FormMode == AssessmentWebHostFormMode.enuSmartNote)
                {
                    btnClose.Enabled = true;
                    btnClose.Visible = true;
                }
                else
                {
                    btnClose.Enabled = false;
                    btnClose.Visible = false;
                }

                IsPatientAware = !loadForBatchSigning;
                webView21.WebMessageReceived += WebView21_WebMessageReceived;
                webView21.NavigationStarting += WebView21_NavigationStarting;
                webView21.NavigationCompleted += WebView21_NavigationCompleted;
                webView21.CoreWebView2InitializationCompleted += WebView21_CoreWebView2InitializationCompleted;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, "InitForm");
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException dex)
            {
                throw new TortaraException("", CLASS_NAME, "InitForm", dex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, "InitForm", ex);
            }
        }

        /// <summary>
        /// The page must post a JSON string. A page posting "save_started" arrives as
        /// "\"save_started\"" and deserializes to save_started. Any other JSON type throws and is
        /// shown by the general catch, and unknown strings change nothing.
        /// </summary>
        private void WebView21_WebMessageReceived(object sender, CoreWebView2WebMessageReceivedEventArgs e)
        {
            var methodName = nameof(WebView21_WebMessageReceived);
            try
            {
                string action = JsonConvert.DeserializeObject<string>(e.WebMessageAsJson);

                switch (action)
                {
                    case "changes_made":
                        is_Dirty = true;
                        has_saved = false; break;
                    case "save_started":
                        // Close stays disabled and the wait cursor stays on until a "save_success"
                        // message arrives.
                        btnClose.Enabled = false;
                        this.Cursor = Cursors.WaitCursor; break;
                    case "save_success":
                        is_Dirty = false;
                        has_saved = true;
                        this.Cursor = Cursors.Default;
                        btnClose.Enabled = true; break;
                }                   
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException dex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, dex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }

        }
        private void WebView21_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
        }

        /// <summary>
        /// The URL is tested as plain text. For example,
        /// "...?id=3&amp;actionType=2&amp;viewMode=true" marks the assessment in progress and
        /// clears formNeedsLocking, but skips Lock_Click because of viewMode. Lock_Click in
        /// branches 0, 2 and 4 depends on formNeedsLocking, while 5, 6 and 7 call it
        /// unconditionally.
        /// </summary>
        private void WebView21_NavigationStarting(object sender, CoreWebView2NavigationStartingEventArgs e)
        {
            try
            {
                string url = e.Uri.ToString();

                char[] delimiterChars = { '&', '=', '?' };
                string[] queryParams = url.Split(delimiterChars);
                if (url.Contains("&actionType=0") || !url.Contains("actionType"))
                {
                    assessmentInProgress = false;
                    if (formNeedsLocking)
                        MainSDIForm.Lock_Click();
                }
                else if (url.Contains("&actionType=2"))
                {
                    if (formNeedsLocking)
                    {
                        assessmentInProgress = true;
                        if (!url.Contains("&viewMode=true"))
                            MainSDIForm.Lock_Click();
                        formNeedsLocking = false;
                    }
                }
                else if (url.Contains("&actionType=4"))
                {
                    if (formNeedsLocking)
                    {
                        assessmentInProgress = true;
                        MainSDIForm.Lock_Click();
                        formNeedsLocking = false;
                    }
                }
                else if (url.Contains("&actionType=5"))
                {
                    assessmentInProgress = false;
                    MainSDIForm.Lock_Click();
                    formNeedsLocking = true;
                }
                else if (url.Contains("&actionType=6"))
                {
                    assessmentInProgress = false;
                    MainSDIForm.Lock_Click();
                    formNeedsLocking = true;
                }
                else if (url.Contains("&actionType=7"))
                {
                    assessmentInProgress = false;
                    MainSDIForm.Lock_Click();
                    formNeedsLocking = true;
                }
                // This test is separate from the chain above, so it runs after whichever branch
                // matched.
                if (url.Contains("&actionType=8"))
                {
                    // Navigation to the signature URL is cancelled. GoBack then reloads the
                    // original page before the modal Signature Manager opens for this assessment
                    // key.
                    e.Cancel = true;
                    if (queryParams[2] != null) // existing signature
                    {
                        int keyId = Convert.ToInt32(queryParams[2]);
                        int objectSubtypeId = Convert.ToInt32(queryParams[4]);
                        var param = new SignableEntity()
                        {
                            SignatureObjectType = SignatureObjectTypes.Assessment,
                            ObjectSubtypeId = objectSubtypeId,
                            KeyId = keyId
                        };
                        object[] args = new object[1] { param };
                        GoBack();
                        SdiParent.ShowDialogDoc("Solsalio.Client.SignatureManager", "Signature Manager", 0, false, 0, 0, args);
                        webView21.Refresh();
                    }
                }
                // This navigation is not cancelled, but GoBack below sets a new Source before the
                // report viewer opens.
                if (url.Contains("assessmentreport?")) {
                    //show report
                    List<ReportParameterInfo> reportParameters = new List<ReportParameterInfo>();
                    Dictionary<string, string> queryList = ParseQuereyString(new Uri(url));
                    string assessmentFormId = "";
                    string formInstance = "";
                    string reportAssemblyName = "";
                    // Single throws when the "type" or "instance" parameter is missing, and the
                    // outer catch rethrows it.
                    assessmentFormId = queryList.Where(k => k.Key == "type").Single().Value.ToString();
                    formInstance = queryList.Where(k => k.Key == "instance").Single().Value.ToString();
                    // Preference names are matched case-insensitively. Single throws when a name
                    // has no match or more than one.
                    var sqlInstanceForReporting = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.Where(p => p.PreferenceName.ToLower() == "SqlInstanceForReporting".ToLower()).Single().PreferenceValue;
                    var sqlDatabaseForReporting = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.Where(p => p.PreferenceName.ToLower() == "DBNameForReporting".ToLower()).Single().PreferenceValue;
                    reportParameters.Add(new ReportParameterInfo("dynamicParam1", formInstance, 1));
                    reportParameters.Add(new ReportParameterInfo("RptServerName", sqlInstanceForReporting, 2));
                    reportParameters.Add(new ReportParameterInfo("RptDBName", sqlDatabaseForReporting, 3));
                    // Only form ids 1, 2 and 3 look up an assembly name, and any other id leaves
                    // reportAssemblyName empty. Task.Run with .Result blocks the UI thread until
                    // the data returns, and a failure arrives wrapped in an AggregateException.
                    switch (Convert.ToInt32(assessmentFormId))
                    {
                        case 1:
                            reportAssemblyName = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("assess_report_retrieve_p", false, "284")).Result.Tables[0].Rows[0]["report_assembly_name"].ToString();
                            break;
                        case 2:
                            reportAssemblyName = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("assess_report_retrieve_p", false, "285")).Result.Tables[0].Rows[0]["report_assembly_name"].ToString();
                            break;
                        case 3:
                            reportAssemblyName = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("assess_report_retrieve_p", false, "544")).Result.Tables[0].Rows[0]["report_assembly_name"].ToString();
                            break;
                    }
                 
                    GoBack();
                    // The appended DateTime.Now gives each opened report a different name.
                    MainSDIForm.activeDoc = MainSDIForm.ShowDoc("Tortara.Framework.Report.PrintPreview", "Report Viewer", "Report Viewer" + DateTime.Now, "0", false, new object[]
                                    {
                                        "0",
                                        "2",
                                        "Assessment Report",
                                        reportAssemblyName,
                                        reportParameters
                                    });
                }
            }
            catch (Exception ex)
            {

                // A bare throw keeps the original stack, and the exception leaves the event
                // handler unchanged.
                throw;
            }
        }
        private void GoBack()
        {
            string methodName = "GoBack";
            try
            {
                Dictionary<string, string> queryList = ParseQuereyString(navigateToUrl);
                string url = navigateToUrl.ToString();
                // A URL without '?' makes IndexOf return -1, so Substring throws
                // ArgumentOutOfRangeException, which is wrapped below.
                string newUrl = url.Substring(0, url.IndexOf('?'));
                // The indexer replaces an existing token entry or adds one if the URL had none.
                queryList["token"] = MasterAuthTokenSingleton.Instance.GetUrlEncodedAuthToken();
                int count = 0;
                foreach (var item in queryList)
                {
                    if (count == 0)
                    {
                        newUrl = newUrl + "?" + item.Key + "=" + item.Value;
                    }
                    else
                    {
                        newUrl = newUrl + "&" + item.Key + "=" + item.Value;
                    }
                    count++;
                }
                webView21.Source = new Uri(newUrl);
                webView21.Refresh();
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, methodName);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException dex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, dex);
            }
            catch (Exception ex)
            {

                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }

        }
        /// <summary>
        /// HttpUtility.ParseQueryString joins repeated keys into one comma-separated value, so Add
        /// never sees a duplicate key. A segment without '=', such as "?flag", comes back under a
        /// null key, and Add rejects it with ArgumentNullException.
        /// </summary>
        private static Dictionary<string, string> ParseQuereyString(Uri url)
        {
            
            try
            {
                System.Collections.Specialized.NameValueCollection HttpUtility = System.Web.HttpUtility.ParseQueryString(url.Query);
                Dictionary<string, string> Item = new Dictionary<string, string>();

                foreach (string key in HttpUtility)
                {
                    Item.Add(key, HttpUtility[key]);
                }
                return Item;
            }
            catch (Exception e)
            {
                throw;
            }
        }
        #endregion

        #region ISolsalioForm Members

        public override void RefreshScreen()
        {
            try
            {
                if (navigateToUrl != null && navigateToUrl.ToString().Contains("assessmentlist") && NeedsPatientRefresh
                    && !navigateToUrl.ToString().Contains("entitytype=2") && !assessmentInProgress)
                {
                    var url = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetPreference("AssessmentsURl").TrimEnd(new char[] { '/' }) + "/assessmentlist?entityid=" + MainSDIForm.CurrentPatientID.ToString() + "&entitytype=" + "1&userID=" + ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID.ToString() + "&token=" + MasterAuthTokenSingleton.Instance.GetUrlEncodedAuthToken();
                    webView21.Source = new Uri(url);
                    webView21.Refresh();
                    // The flag is cleared only after a reload, so it stays pending while any
                    // condition above blocks it.
                    NeedsPatientRefresh = false;
                }
                

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, ex.Source);
            }


        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            var methodName = nameof(btnClose_Click);
            try
            {
                // Confirmation is asked only for unsaved changes in SmartNote mode. Answering No
                // leaves the form open.
                if (is_Dirty && FormMode == AssessmentWebHostFormMode.enuSmartNote)
                {
                    if (MessageBox.Show("You have unsaved changes. Do you really want to close?", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        DoCloseWork();
                    }
                }
                else
                {
                    DoCloseWork();
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException dex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, dex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }


        /// <summary>
        /// Inside a PopupDialog, the dialog result is OK if a save succeeded since the last change
        /// and Cancel otherwise, and the popup closes. Elsewhere the document closes by its Tag. A
        /// null ParentForm or Tag throws NullReferenceException, which is wrapped below.
        /// </summary>
        void DoCloseWork()
        {
            string methodName = "DoCloseWork";
            try
            {
                if (ParentForm.GetType() == typeof(Tortara.Framework.Forms.PopupDialog))
                {
                    if (has_saved)
                    {
                        ParentForm.DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        ParentForm.DialogResult = DialogResult.Cancel;
                    }
                    ParentForm.Close();
                }
                else
                {
                    Close(Tag.ToString());
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, methodName);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException dex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, dex);
            }
            catch (Exception ex)
            {

                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }

        }
        #endregion
    }
}
