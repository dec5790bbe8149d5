/*
 * Shows one patient's chart as a row of tabs, one page per chart tab the server returns, each page
 * holding a DocumentViewerCtrl filtered by PatientID and the two period dates. Display sets the
 * default dates and patient name, and RefreshScreen takes the patient from the main form; both
 * then call LoadTabs, which rebuilds every page and fills only the first. Later, a tab switch
 * reloads that page's viewer, and a date change rebuilds all pages. The pages, their Tag tab IDs,
 * PatientID and the date controls are the state these methods share. Export reads the same dates
 * and patient and hands them, with dialog choices, to the service wrapper.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Tortara.Framework.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Common;
using Solsalio.Integration;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Microsoft.Data.SqlClient;
using System.Threading.Tasks;
using Tortara.Framework.WebAPI.Shared.DocumentManagement.PatientChart;
using Tortara.Framework.WebAPI.Shared.DocumentManagement;

namespace Solsalio.Client
{
       /// <summary>
       /// MainSDIForm, PatientID, IsPatientAware, IsLocked, NeedsPatientRefresh and Close are not
       /// declared in this class and are inherited, so this screen only reads and sets them.
       /// </summary>
       public class PatientChart : PriroNixChildDoc, ISolsalioForm
       {

              #region Declarations

              /// <summary>
              /// Each page's Tag holds its chart tab ID as text, and its viewer is a
              /// DocumentViewerCtrl docked to fill the page.
              /// </summary>
              private NTabControl tabChart;
       	private NPanel pnlBottom;
       	private NPanel nPanel1;
              private NLabel lblStartDateLabel;
              private NLabel lblPatient;
              private NLabel lblChartFor;
              private NJanusCalendar dteChartPeriodEndDate;
              private NLabel lblChartPeriodEndDate;
              private NJanusCalendar dteChartPeriodStartDate;
              private NButton btnGoTo;
              private NButton btnExportPatientChart;
              private NButton btnClose;

              private enum NodeTypes { nodeHeader, nodeItem }
              /// <summary>
              /// Pushed with the method name onto the exception call stack in every catch block, so
              /// error reports name this screen.
              /// </summary>
              private string CLASS_NAME = "PatientChart2";

              #endregion

              #region Constructor

              /// <summary>
              /// Only builds the controls and wires their handlers; no patient or document data
              /// loads until Display is called.
              /// </summary>
              public PatientChart()
              {
                     InitializeComponent();
              }

              #endregion

              #region Dispose

              /// <summary>
              /// Hiding the tab control first keeps it from repainting while its pages and their
              /// viewers are disposed one by one.
              /// </summary>
              protected override void Dispose(Boolean disposing)
              {
                     //Dispose the control keeping track of the tabs (Control is set to visiable = false and is not .dispose())
                     this.tabChart.Visible = false;
                     //Dispose of all the controls on the tab pages
                     foreach (TabPage tbp in this.tabChart.TabPages)
                     {
                            // Each viewer on a page is disposed before the page that held it.
                            foreach (Control cont in tbp.Controls)
                            {
                                   cont.Dispose();
                            }
                            tbp.Dispose();
                     }

                     // Unregistering stops patient changes on the main form from calling back into
                     // this closed screen.
                     UnRegisterPatientListener();
                     // The base class is disposed last, after the pages and the listener are gone.
                     base.Dispose(disposing);
              }

              #endregion

              #region Methods and Events

              private void btnClose_Click(object sender, EventArgs e)
              {
                     // Errors on a button click are shown to the user here rather than passed up,
                     // since no caller above an event handler would catch them.
                     string METHOD_NAME = "btnClose_Click()";
                     // The form's own Tag is passed to Close as text; a null Tag throws here, and
                     // the general catch below shows the error.
                     try
                     {
                            // close the module
                            Close(this.Tag.ToString());
                     }
                     catch (TortaraException err) { err.CallStack.Push(this.CLASS_NAME, METHOD_NAME); Error.Show(err); }
                     catch (SqlException exc) { Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, METHOD_NAME, exc)); }
                     catch (Exception exc) { Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, METHOD_NAME, exc)); }
              }

              /// <summary>
              /// The arguments are not read. Unlike the click handlers, errors here are wrapped in
              /// a TortaraException and rethrown for the caller to show.
              /// </summary>
              public override void Display(params string[] arguments)
              {
                     string METHOD_NAME = "Display";
                     // Starts at zero so the variable has a value before the preference lookup.
                     Int32 chartStartGoBack = 0;
                     try
                     {
                            // Both dates are cleared before the defaults are set, so each control
                            // sees a change from null even if its new value equals the old one.
                            dteChartPeriodStartDate.BindableValue = DBNull.Value;
                            dteChartPeriodEndDate.BindableValue = DBNull.Value;

                            #region Set Default Dates

                            // Preference 521 holds a count of days and is negated to step
                            // backwards; for example 30 becomes -30, so the start date lands 30
                            // days before now.
                            chartStartGoBack = this.MainSDIForm.appObject.Preferences.GetIntPreference(521) * -1;
                            // The start date keeps the current time of day from DateTime.Now,
                            // while the end date takes MainSDIForm.CurrentDate as it stands.
                            dteChartPeriodStartDate.Value = DateTime.Now.Add(new TimeSpan(chartStartGoBack, 0, 0, 0));
                            dteChartPeriodEndDate.Value = MainSDIForm.CurrentDate;

                            #endregion

                            lblPatient.Text = this.MainSDIForm.CurrentPatientDisplayName;
                            // Set only after the patient label is filled; the flag itself lives in
                            // the base class.
                            IsPatientAware = true;
                            // Export stays off without a patient; only RefreshScreen turns it back
                            // on once a patient is selected.
                            if (PatientID == 0)
                            {
                                   btnExportPatientChart.Enabled = false;
                            }

                            // Display shows the main form's patient name but does not copy
                            // CurrentPatientID into PatientID, so these tabs load for whatever
                            // PatientID already holds; RefreshScreen is what copies it.
                            LoadTabs();
                     }
                     catch (TortaraException err) { err.CallStack.Push(this.CLASS_NAME, METHOD_NAME); throw err; }
                     catch (SqlException exc) { throw new TortaraException(string.Empty, this.CLASS_NAME, METHOD_NAME, exc); }
                     catch (Exception exc) { throw new TortaraException(string.Empty, this.CLASS_NAME, METHOD_NAME, exc); }
              }

              /// <summary>
              /// Reloads only when the screen is unlocked and the base class reports a patient
              /// refresh is needed. There is no SqlException catch, so SQL errors reach the general
              /// catch and are wrapped the same way.
              /// </summary>
              public override void RefreshScreen()
              {
                     string METHOD_NAME = "RefreshScreen";
                     try
                     {
                            // The wait cursor covers the server call and the tab rebuild in
                            // LoadTabs.
                            this.Cursor = Cursors.WaitCursor;

                            // A locked screen, or one that does not need a patient refresh, keeps
                            // its current tabs and patient.
                            if (!IsLocked)
                            {
                                   if (NeedsPatientRefresh)
                                   {
                                          // The second test alone passes for any non-zero
                                          // PatientID, so a loaded patient always reloads; with
                                          // PatientID 0 it reloads only when the main form has a
                                          // different current patient.
                                          if (PatientID != MainSDIForm.CurrentPatientID || PatientID != 0)
                                          {
                                                 // A cleared date still reloads the tabs, passing the
                                                 // empty date text through to the viewers, but leaves
                                                 // PatientID and the export button unchanged.
                                                 if (dteChartPeriodStartDate.IsNullDate)
                                                 {
                                                        // The start date is tested first, so with both dates
                                                        // cleared the user sees only this message.
                                                        MessageBox.Show("Your Chart Start Date is invalid.  Please select valid dates and refresh the screen again.", "Invalid Chart Date", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                        // Loads with the blank start date text so the screen
                                                        // does not keep tabs from the earlier period.
                                                        LoadTabs();
                                                 }
                                                 else if (dteChartPeriodEndDate.IsNullDate)
                                                 {
                                                        MessageBox.Show("Your Chart End Date is invalid.  Please select valid dates and refresh the screen again.", "Invalid Chart Date", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                        LoadTabs();
                                                 }
                                                 else
                                                 {
                                                        // The patient is taken from the main form only once
                                                        // both dates hold values.
                                                        PatientID = this.MainSDIForm.CurrentPatientID;
                                                        // The label and PatientID change together here, so
                                                        // the name shown matches the patient the tabs load
                                                        // for.
                                                        lblPatient.Text = this.MainSDIForm.CurrentPatientDisplayName;
                                                        // Export is enabled exactly when PatientID is
                                                        // non-zero; for example, PatientID 0 disables it and
                                                        // 1042 enables it.
                                                        if (PatientID == 0)
                                                        {
                                                               btnExportPatientChart.Enabled = false;
                                                        }
                                                        else
                                                        {
                                                               btnExportPatientChart.Enabled = true;
                                                        }
                                                        // The base refresh runs before the tabs load, so the
                                                        // tabs are built after it with the new PatientID.
                                                        base.RefreshScreen();
                                                        LoadTabs();
                                                 }
                                          }
                                   }
                            }
                     }
                     catch (TortaraException err) { err.CallStack.Push(this.CLASS_NAME, METHOD_NAME); throw err; }
                     catch (Exception exc) { throw new TortaraException(string.Empty, this.CLASS_NAME, METHOD_NAME, exc); }
                     finally
                     {
                            // Runs even when the refresh throws, so the cursor never stays as the
                            // wait cursor.
                            this.Cursor = Cursors.Default;
                     }
              }

              /// <summary>
              /// Rebuilds every chart page from the server's tab list using the current PatientID
              /// and date text. It is called from Display, RefreshScreen and both date handlers,
              /// and it rethrows wrapped errors, which those handlers then show.
              /// </summary>
              private void LoadTabs()
              {
                     string METHOD_NAME = "LoadTabs";
                     try
                     {
                            // The control stays hidden while pages are torn down and rebuilt, and
                            // the finally block shows it again even if loading fails.
                            this.tabChart.Visible = false;

                            // Old pages are disposed before Clear because Clear only detaches them
                            // and would leave their viewer controls alive.
                            foreach (TabPage tb in this.tabChart.TabPages)
                            {
                                   // Disposing a page here also disposes the viewer control it
                                   // holds.
                                   tb.Dispose();
                            }
                            this.tabChart.TabPages.Clear();

                            // pull patient chart tabs from the server and load them in the chart view
                            var tabTask = Task.Run(() =>
                                   {
                                          // The server address comes from the main form each time,
                                          // so each rebuild asks the server afresh and nothing is
                                          // cached.
                                          return PatientChartServiceWrapper.GetChartTabs(this.MainSDIForm.Server);
                                   });

                            // One-based, so the first tab returned matches counter 1. With three
                            // tabs A, B and C, only A's viewer gets Display now; B and C load on
                            // selection.
                            int counter = 1;

                            // Reading Result blocks the UI thread until the server call ends, so
                            // the background task only moves the request off this thread, not the
                            // wait; a failure inside the task arrives wrapped in an
                            // AggregateException and reaches the general catch below.
                            foreach (ChartTab tab in tabTask.Result)
                            {
                                   // The page title is the server's tab name as given.
                                   TabPage newTab = new TabPage(tab.TabName);

                                   // The tab ID is kept as a string in Tag and parsed back with
                                   // Convert when the tab is shown, so Tag must always hold a
                                   // whole number.
                                   newTab.Tag = tab.TabID.ToString();
                                   // Each page gets its own viewer, which
                                   // tabChart_SelectedIndexChanged later finds by type among the
                                   // page's controls.
                                   DocumentViewerCtrl newTabCtrl = new DocumentViewerCtrl();
                                   newTabCtrl.Dock = DockStyle.Fill;

                                   // Only the first tab loads its documents now; every other tab
                                   // waits until it is selected, which keeps a reload down to a
                                   // single document query.
                                   if (counter == 1)
                                   {
                                          // The viewer receives the dates as the controls'
                                          // displayed Text, not their Value, so a cleared date
                                          // arrives as empty text.
                                          newTabCtrl.Display(MainSDIForm, Convert.ToInt32(newTab.Tag), PatientID, this.dteChartPeriodStartDate.Text, this.dteChartPeriodEndDate.Text);
                                   }

                                   newTab.Controls.Add(newTabCtrl);
                                   newTab.BringToFront();

                                   // The page is added only after its viewer is in place, so a
                                   // selection event raised by the add finds the viewer.
                                   this.tabChart.TabPages.Add(newTab);
                                   // Incremented for every tab, so only the very first page ever
                                   // meets the counter test.
                                   counter++;
                            }
                     }
                     catch (TortaraException err) { err.CallStack.Push(this.CLASS_NAME, METHOD_NAME); throw err; }
                     catch (SqlException exc) { throw new TortaraException(string.Empty, this.CLASS_NAME, METHOD_NAME, exc); }
                     catch (Exception exc) { throw new TortaraException(string.Empty, this.CLASS_NAME, METHOD_NAME, exc); }
                     finally
                     {
                            this.tabChart.Visible = true;
                     }
              }

              /// <summary>
              /// Runs on each tab switch and reloads that tab's viewer with the dates as they are
              /// now, so a tab shows the current period even if it was built under older dates.
              /// </summary>
              private void tabChart_SelectedIndexChanged(object sender, EventArgs e)
              {
                     // This handler shows errors to the user itself, because no caller above an
                     // event handler would catch them.
                     string METHOD_NAME = "tabChart_SelectedIndexChanged()";
                     try
                     {
                            // Guards the index lookup when the tab set is empty, as it is partway
                            // through LoadTabs.
                            if (this.tabChart.TabPages != null && this.tabChart.TabPages.Count > 0)
                            {
                                   // SelectedIndex is used as a direct index into TabPages, so it
                                   // must name an existing page.
                                   TabPage newTab = this.tabChart.TabPages[this.tabChart.SelectedIndex];
                                   foreach (Control ctrl in newTab.Controls)
                                   {
                                          // Only controls whose exact type is DocumentViewerCtrl
                                          // are redisplayed. Here the Tag is parsed with
                                          // Convert.ToInt16, so a tab ID above 32767 throws
                                          // OverflowException, which the general catch shows.
                                          if (ctrl.GetType() == typeof(DocumentViewerCtrl))
                                          {
                                                 ((DocumentViewerCtrl)ctrl).Display(MainSDIForm, Convert.ToInt16(newTab.Tag), PatientID, dteChartPeriodStartDate.Text, dteChartPeriodEndDate.Text);
                                          }
                                   }
                            }
                     }
                     catch (TortaraException err) { err.CallStack.Push(this.CLASS_NAME, METHOD_NAME); Error.Show(err); }
                     catch (SqlException exc) { Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, METHOD_NAME, exc)); }
                     catch (Exception exc) { Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, METHOD_NAME, exc)); }
              }

              /// <summary>
              /// The export uses the patient and period currently shown, not the values from when
              /// the tabs were built.
              /// </summary>
              private void btnExportPatientChart_Click(object sender, EventArgs e)
              {
                     string METHOD_NAME = "btnExportPatientChart_Click";
                     try
                     {
                            var dialog = new PatientChartExportDialog();
                            // ShowDialog blocks until the user closes the dialog, so every value
                            // below reflects the user's final choices.
                            dialog.ShowDialog();

                            // The values are read before the result is checked, but they are only
                            // used when the dialog ends with OK; cancelling starts nothing.
                            var patientID = this.PatientID;
                            // A null password means the export is not protected; the password is
                            // used only when the dialog's option is ticked.
                            var password = dialog.UsePassword ? dialog.Password : null;
                            // The export takes each control's DateTime Value, while the viewers
                            // take the dates as Text.
                            var startDate = this.dteChartPeriodStartDate.Value;
                            var endDate = this.dteChartPeriodEndDate.Value;
                            // The user ID comes from the application object rather than from the
                            // dialog.
                            var userID = MainSDIForm.appObject.UserID;
                            var exportMode = dialog.ExportMode;

                            // Any result other than OK, including closing the window, skips the
                            // export.
                            if (dialog.DialogResult == DialogResult.OK)
                            {
                                   ExportPatientChart(patientID, startDate, endDate, exportMode, userID, password);
                            }
                     }
                     catch (TortaraException err) { err.CallStack.Push(this.CLASS_NAME, METHOD_NAME); Error.Show(err); }
                     catch (SqlException exc) { Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, METHOD_NAME, exc)); }
                     catch (Exception exc) { Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, METHOD_NAME, exc)); }
              }

              /// <summary>
              /// The service call only starts the export; completion is reported later, so this
              /// message confirms the request, not a finished file.
              /// </summary>
              private void ExportPatientChart(int patientID, DateTime startDate, DateTime endDate, ChartExportMode exportMode, int userID, string password)
              {
                     // Service errors are shown here, so btnExportPatientChart_Click's own catch
                     // blocks do not receive them.
                     string METHOD_NAME = "ExportPatientChart";
                     try
                     {
                            // The user's active sites are passed as the text of UserActiveSites.
                            PatientChartServiceWrapper.ExportPatientChart(MainSDIForm.Server, patientID, startDate, endDate, exportMode, userID, password, this.MainSDIForm.appObject.SiteList.UserActiveSites.ToString());
                            // Reached only when the service call returns without throwing.
                            MessageBox.Show("Patient chart has begun exporting. You will be notified once the export process is completed. You may continue working on other tasks while the chart is exporting.");
                     }
                     catch (TortaraException err) { err.CallStack.Push(this.CLASS_NAME, METHOD_NAME); Error.Show(err); }
                     catch (SqlException exc) { Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, METHOD_NAME, exc)); }
                     catch (Exception exc) { Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, METHOD_NAME, exc)); }
              }

              /// <summary>
              /// Each date change rebuilds every tab, so setting both defaults in Display triggers
              /// two reloads before its own LoadTabs call.
              /// </summary>
              private void dteChartPeriodStartDate_ValueChanged(object sender, EventArgs e)
              {
                     // Both date handlers share the same body, so a change to either date rebuilds
                     // the tabs the same way.
                     string METHOD_NAME = "dteChartPeriodStartDate_ValueChanged";
                     try
                     {
                            // Any Value change calls this, whether the user picks a date, clears
                            // it with the null button or code sets it.
                            LoadTabs();
                     }
                     catch (TortaraException err) { err.CallStack.Push(this.CLASS_NAME, METHOD_NAME); Error.Show(err); }
                     catch (SqlException exc) { Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, METHOD_NAME, exc)); }
                     catch (Exception exc) { Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, METHOD_NAME, exc)); }
              }

              private void dteChartPeriodEndDate_ValueChanged(object sender, EventArgs e)
              {
                     string METHOD_NAME = "dteChartPeriodEndDate_ValueChanged";
                     try
                     {
                            // Same rebuild as the start date handler, using both dates as they
                            // stand after this change.
                            LoadTabs();
                     }
                     catch (TortaraException err) { err.CallStack.Push(this.CLASS_NAME, METHOD_NAME); Error.Show(err); }
                     catch (SqlException exc) { Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, METHOD_NAME, exc)); }
                     catch (Exception exc) { Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, METHOD_NAME, exc)); }
              }


              #endregion

              #region Windows Form Designer generated code

              /// <summary>
              /// Docks tabChart to fill the space between the top panel, which holds the patient
              /// name and the two date pickers, and the bottom panel of buttons. It wires five
              /// handlers: tab switch, export click, close click and both date changes. Both date
              /// pickers are nullable with a Clear button, which is how IsNullDate can become true
              /// in RefreshScreen, and both start at their minimum date of 1 January 1800.
              /// </summary>
              private void InitializeComponent()
              {
                     this.tabChart = new NTabControl();
                     this.pnlBottom = new NPanel();
                     this.btnExportPatientChart = new NButton();
                     this.btnGoTo = new NButton();
                     this.btnClose = new NButton();
                     this.nPanel1 = new NPanel();
                     this.dteChartPeriodEndDate = new NJanusCalendar();
                     this.lblChartPeriodEndDate = new NLabel();
                     this.dteChartPeriodStartDate = new NJanusCalendar();
                     this.lblStartDateLabel = new NLabel();
                     this.lblPatient = new NLabel();
                     this.lblChartFor = new NLabel();
                     this.pnlBottom.SuspendLayout();
                     this.nPanel1.SuspendLayout();
                     this.SuspendLayout();
                     // 
                     // tabChart
                     // 
                     this.tabChart.Dock = DockStyle.Fill;
                     this.tabChart.Location = new Point(0, 34);
                     this.tabChart.Name = "tabChart";
                     this.tabChart.SelectedIndex = 0;
                     this.tabChart.Size = new Size(788, 426);
                     this.tabChart.TabIndex = 1;
                     this.tabChart.SelectedIndexChanged += new EventHandler(this.tabChart_SelectedIndexChanged);
                     // 
                     // pnlBottom
                     // 
                     this.pnlBottom.AssociatedLabel = null;
                     this.pnlBottom.BackColor = System.Drawing.Color.Transparent;
                     this.pnlBottom.CanGrowHorizontally = false;
                     this.pnlBottom.CanGrowVertically = false;
                     this.pnlBottom.Controls.Add(this.btnExportPatientChart);
                     this.pnlBottom.Controls.Add(this.btnGoTo);
                     this.pnlBottom.Controls.Add(this.btnClose);
                     this.pnlBottom.Dock = DockStyle.Bottom;
                     this.pnlBottom.FixedHeight = 0D;
                     this.pnlBottom.FixedWidth = 0D;
                     this.pnlBottom.HeightFactor = 1D;
                     this.pnlBottom.Location = new Point(0, 460);
                     this.pnlBottom.Name = "pnlBottom";
                     this.pnlBottom.Required = false;
                     this.pnlBottom.Size = new Size(788, 34);
                     this.pnlBottom.TabIndex = 7;
                     this.pnlBottom.WidthFactor = 1D;
                     // 
                     // btnExportPatientChart
                     // 
                     this.btnExportPatientChart.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
                     this.btnExportPatientChart.AssociatedLabel = null;
                     this.btnExportPatientChart.AssociatedMenuName = null;
                     this.btnExportPatientChart.ButtonFunction = ((NButton.ButtonType)(NButton.ButtonType.GENERAL));
                     this.btnExportPatientChart.FlatStyle = FlatStyle.System;
                     this.btnExportPatientChart.Location = new Point(629, 6);
                     this.btnExportPatientChart.Name = "btnExportPatientChart";
                     this.btnExportPatientChart.Required = false;
                     this.btnExportPatientChart.Size = new Size(75, 23);
                     this.btnExportPatientChart.TabIndex = 2;
                     this.btnExportPatientChart.Text = "&Export Chart";
                     this.btnExportPatientChart.UseVisualStyleBackColor = true;
                     this.btnExportPatientChart.Click += new EventHandler(this.btnExportPatientChart_Click);
                     // 
                     // btnGoTo
                     // 
                     this.btnGoTo.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
                     this.btnGoTo.AssociatedLabel = null;
                     this.btnGoTo.AssociatedMenuName = null;
                     this.btnGoTo.ButtonFunction = ((NButton.ButtonType)(NButton.ButtonType.GENERAL));
                     this.btnGoTo.FlatStyle = FlatStyle.System;
                     this.btnGoTo.Location = new Point(3, 6);
                     this.btnGoTo.Name = "btnGoTo";
                     this.btnGoTo.Required = false;
                     this.btnGoTo.Size = new Size(75, 23);
                     this.btnGoTo.TabIndex = 1;
                     this.btnGoTo.Text = "&Go To...";
                     this.btnGoTo.UseVisualStyleBackColor = true;
                     this.btnGoTo.Visible = false;
                     // 
                     // btnClose
                     // 
                     this.btnClose.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
                     this.btnClose.AssociatedLabel = null;
                     this.btnClose.AssociatedMenuName = null;
                     this.btnClose.ButtonFunction = ((NButton.ButtonType)(NButton.ButtonType.GENERAL));
                     this.btnClose.FlatStyle = FlatStyle.System;
                     this.btnClose.Location = new Point(710, 6);
                     this.btnClose.Name = "btnClose";
                     this.btnClose.Required = false;
                     this.btnClose.Size = new Size(75, 23);
                     this.btnClose.TabIndex = 0;
                     this.btnClose.Text = "&Close";
                     this.btnClose.UseVisualStyleBackColor = true;
                     this.btnClose.Click += new EventHandler(this.btnClose_Click);
                     // 
                     // nPanel1
                     // 
                     this.nPanel1.AssociatedLabel = null;
                     this.nPanel1.BackColor = System.Drawing.Color.Transparent;
                     this.nPanel1.CanGrowHorizontally = false;
                     this.nPanel1.CanGrowVertically = false;
                     this.nPanel1.Controls.Add(this.dteChartPeriodEndDate);
                     this.nPanel1.Controls.Add(this.lblChartPeriodEndDate);
                     this.nPanel1.Controls.Add(this.dteChartPeriodStartDate);
                     this.nPanel1.Controls.Add(this.lblStartDateLabel);
                     this.nPanel1.Controls.Add(this.lblPatient);
                     this.nPanel1.Controls.Add(this.lblChartFor);
                     this.nPanel1.Dock = DockStyle.Top;
                     this.nPanel1.FixedHeight = 0D;
                     this.nPanel1.FixedWidth = 0D;
                     this.nPanel1.HeightFactor = 1D;
                     this.nPanel1.Location = new Point(0, 0);
                     this.nPanel1.Name = "nPanel1";
                     this.nPanel1.Required = false;
                     this.nPanel1.Size = new Size(788, 34);
                     this.nPanel1.TabIndex = 8;
                     this.nPanel1.WidthFactor = 1D;
                     // 
                     // dteChartPeriodEndDate
                     // 
                     this.dteChartPeriodEndDate.AssociatedLabel = null;
                     this.dteChartPeriodEndDate.BindableValue = new DateTime(1800, 1, 1, 0, 0, 0, 0);
                     this.dteChartPeriodEndDate.DropDownCalendar.Location = new Point(0, 0);
                     this.dteChartPeriodEndDate.DropDownCalendar.Name = "";
                     this.dteChartPeriodEndDate.DropDownCalendar.Size = new Size(166, 169);
                     this.dteChartPeriodEndDate.DropDownCalendar.TabIndex = 0;
                     this.dteChartPeriodEndDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Normal;
                     this.dteChartPeriodEndDate.IsDirty = false;
                     this.dteChartPeriodEndDate.Location = new Point(682, 7);
                     this.dteChartPeriodEndDate.MinDate = new DateTime(1800, 1, 1, 0, 0, 0, 0);
                     this.dteChartPeriodEndDate.Name = "dteChartPeriodEndDate";
                     this.dteChartPeriodEndDate.Nullable = true;
                     this.dteChartPeriodEndDate.NullButtonText = "Clear";
                     this.dteChartPeriodEndDate.Required = true;
                     this.dteChartPeriodEndDate.ShowNullButton = true;
                     this.dteChartPeriodEndDate.Size = new Size(89, 20);
                     this.dteChartPeriodEndDate.TabIndex = 10;
                     this.dteChartPeriodEndDate.Value = new DateTime(1800, 1, 1, 0, 0, 0, 0);
                     this.dteChartPeriodEndDate.ValueChanged += new EventHandler(this.dteChartPeriodEndDate_ValueChanged);
                     // 
                     // lblChartPeriodEndDate
                     // 
                     this.lblChartPeriodEndDate.AssociatedLabel = null;
                     this.lblChartPeriodEndDate.AutoSize = true;
                     this.lblChartPeriodEndDate.IsDataLabel = false;
                     this.lblChartPeriodEndDate.Location = new Point(560, 10);
                     this.lblChartPeriodEndDate.Name = "lblChartPeriodEndDate";
                     this.lblChartPeriodEndDate.Required = false;
                     this.lblChartPeriodEndDate.Size = new Size(116, 13);
                     this.lblChartPeriodEndDate.TabIndex = 9;
                     this.lblChartPeriodEndDate.Text = "Chart Period End Date:";
                     // 
                     // dteChartPeriodStartDate
                     // 
                     this.dteChartPeriodStartDate.AssociatedLabel = null;
                     this.dteChartPeriodStartDate.BindableValue = new DateTime(1800, 1, 1, 0, 0, 0, 0);
                     this.dteChartPeriodStartDate.DropDownCalendar.Location = new Point(0, 0);
                     this.dteChartPeriodStartDate.DropDownCalendar.Name = "";
                     this.dteChartPeriodStartDate.DropDownCalendar.Size = new Size(166, 169);
                     this.dteChartPeriodStartDate.DropDownCalendar.TabIndex = 0;
                     this.dteChartPeriodStartDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Normal;
                     this.dteChartPeriodStartDate.IsDirty = false;
                     this.dteChartPeriodStartDate.Location = new Point(450, 7);
                     this.dteChartPeriodStartDate.MinDate = new DateTime(1800, 1, 1, 0, 0, 0, 0);
                     this.dteChartPeriodStartDate.Name = "dteChartPeriodStartDate";
                     this.dteChartPeriodStartDate.Nullable = true;
                     this.dteChartPeriodStartDate.NullButtonText = "Clear";
                     this.dteChartPeriodStartDate.Required = true;
                     this.dteChartPeriodStartDate.ShowNullButton = true;
                     this.dteChartPeriodStartDate.Size = new Size(89, 20);
                     this.dteChartPeriodStartDate.TabIndex = 8;
                     this.dteChartPeriodStartDate.Value = new DateTime(1800, 1, 1, 0, 0, 0, 0);
                     this.dteChartPeriodStartDate.ValueChanged += new EventHandler(this.dteChartPeriodStartDate_ValueChanged);
                     // 
                     // lblStartDateLabel
                     // 
                     this.lblStartDateLabel.AssociatedLabel = null;
                     this.lblStartDateLabel.AutoSize = true;
                     this.lblStartDateLabel.IsDataLabel = false;
                     this.lblStartDateLabel.Location = new Point(325, 10);
                     this.lblStartDateLabel.Name = "lblStartDateLabel";
                     this.lblStartDateLabel.Required = false;
                     this.lblStartDateLabel.Size = new Size(119, 13);
                     this.lblStartDateLabel.TabIndex = 2;
                     this.lblStartDateLabel.Text = "Chart Period Start Date:";
                     // 
                     // lblPatient
                     // 
                     this.lblPatient.AssociatedLabel = null;
                     this.lblPatient.IsDataLabel = false;
                     this.lblPatient.Location = new Point(69, 10);
                     this.lblPatient.Name = "lblPatient";
                     this.lblPatient.Required = false;
                     this.lblPatient.Size = new Size(253, 13);
                     this.lblPatient.TabIndex = 1;
                     // 
                     // lblChartFor
                     // 
                     this.lblChartFor.AssociatedLabel = null;
                     this.lblChartFor.AutoSize = true;
                     this.lblChartFor.IsDataLabel = false;
                     this.lblChartFor.Location = new Point(7, 10);
                     this.lblChartFor.Name = "lblChartFor";
                     this.lblChartFor.Required = false;
                     this.lblChartFor.Size = new Size(56, 13);
                     this.lblChartFor.TabIndex = 0;
                     this.lblChartFor.Text = "Chart For: ";
                     // 
                     // PatientChart
                     // 
                     this.Controls.Add(this.tabChart);
                     this.Controls.Add(this.nPanel1);
                     this.Controls.Add(this.pnlBottom);
                     this.Name = "PatientChart";
                     this.pnlBottom.ResumeLayout(false);
                     this.nPanel1.ResumeLayout(false);
                     this.nPanel1.PerformLayout();
                     this.ResumeLayout(false);

              }

              #endregion
       }
}
