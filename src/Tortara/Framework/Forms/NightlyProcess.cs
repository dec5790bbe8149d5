/*
 * Windows Forms screen that lists scheduled nightly processes in one grid and their log entries in
 * another, and lets the user run one process, run every listed process, reload either list or
 * empty the log. Display picks standard or check mode and binds both grids through remote data
 * calls that block until the data arrives. It also hooks currency-manager handlers that keep each
 * grid's selected row and cached DataRowView in step. Running a process either calls the row's
 * stored procedure and then a schedule-update procedure, or, when the row has no procedure name,
 * sends a DTO built from its assembly name to the nightly-process service. Inner methods push
 * their name onto a TortaraException's call stack and rethrow, wrapping any other exception, while
 * button and grid event handlers end the chain by passing the exception to Error.Show.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Xceed.Grid;

using Tortara.Framework.Common;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Shared.NightlyProcesses.DTOs;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.NightlyProcesses;

namespace Tortara.Framework.Forms
{
    /// <summary>
    /// 	Summary description for NightlyProcess.
    /// </summary>
    public class NightlyProcess : CenteredSdiChildDoc
    {
        private NPanel pnlTop;
        private NPanel pnlBottom;
        private NPanel pnlFill;
        private NTabControl tabControl;
        private TabPage tabNightlySchedule;
        private TabPage tabNightlyResults;
        /// <summary>
        /// Schedule grid. Its columns are added in code by InitGridNPSchedule and addressed through
        /// gridNPScheduleCols indexes.
        /// </summary>
        private NGrid grdNPSchedule;
        /// <summary>
        /// Log grid. Unlike the schedule grid, its columns come from binding in LoadNPLog, and
        /// InitGridNPLog only restyles them by gridNPLogCols index.
        /// </summary>
        private NGrid grdNPLog;
        private ColumnManagerRow columnManagerRow1;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private NButton btnReload;
        private NButton btnRunProcess;
        private NButton btnRunAll;
        private ColumnManagerRow columnManagerRow2;
        private Xceed.Grid.DataRow dataRowTemplate2;
        private NLabel lblLogEntryDate;
        /// <summary>
        /// Date filter passed as the only parameter to the log retrieval procedure. The designer
        /// makes it nullable and starts it as a null date.
        /// </summary>
        private NJanusCalendar dteLogEntryDate;
        private NButton btnRefreshLog;
        private NButton btnTruncateLog;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Column sizing data handed to Grid.ResizeGridColumns. Each grid init method replaces it
        /// with a new array sized to its own column enum, so it holds only the settings of the grid
        /// set up last.
        /// </summary>
        protected Tortara.Framework.WebAPI.Core.Shared.Structures.ColumnInfo[] columnInfo;
        /// <summary>
        /// Number of gridNPScheduleCols members (13), used to size columnInfo.
        /// </summary>
        private int gridNPScheduleCount;
        /// <summary>
        /// Number of gridNPLogCols members (10). It sizes columnInfo and bounds the loop that hides
        /// each log column.
        /// </summary>
        private int gridNPLogCount;
        /// <summary>
        /// Set only when the control is hosted in a PopupDialog, to reach that dialog's SdiParent.
        /// </summary>
        private PopupDialog popupForm;
        private SdiForm _mainForm;
        /// <summary>
        /// Currency managers for the two grids' bound tables. Each is fetched again on every load
        /// and gets its own PositionChanged handler.
        /// </summary>
        private System.Windows.Forms.CurrencyManager cmNPSchedule;
        private System.Windows.Forms.CurrencyManager cmNPLog;
        /// <summary>
        /// Result sets from the remote data service. Tables[0] of each is the matching grid's data
        /// source.
        /// </summary>
        private DataSet dsNPSchedule = new DataSet();
        private DataSet dsNPLog = new DataSet();
        /// <summary>
        /// Row view at the current position of each grid, refreshed by the PositionChanged
        /// handlers. RunProcessClick reads the schedule view to run the selected process.
        /// </summary>
        private DataRowView currentNPScheduleView;
        private DataRowView currentNPLogView;
        /// <summary>
        /// Class name pushed, with each method name, into exception call stacks.
        /// </summary>
        private string CLASS_NAME = "NightlyProcess";
        /// <summary>
        /// Shows "Process n of m" progress while RunAllProcesses works through the grid.
        /// </summary>
        private NLabel lblProcessRunning;
        private NButton btnClose;
        /// <summary>
        /// Instruction text above the schedule grid; Display replaces it in check mode.
        /// </summary>
        private NLabel lblDisplayMessage;
        /// <summary>
        /// Chosen once in Display. It decides which retrieval procedure fills the schedule grid and
        /// how Run All, Run Process and Close behave.
        /// </summary>
        private NPModes currentMode;

        /// <summary>
        /// Standard mode lists the whole schedule. Check mode lists only the failed processes and
        /// asks before closing while any remain.
        /// </summary>
        private enum NPModes
        {
            enuStandard = 0,
            enuCheck = 1
        }

        #region cg> public NightlyProcess()
        /// <summary>
        /// Initializes a new instance of the NightlyProcess class.
        /// </summary>
        public NightlyProcess()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        #endregion

        #region cg> protected override void Dispose( bool disposing )

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only a managed dispose releases the designer container; the base class is called in
            // both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Form Code
        #region cg> protected SdiForm MainSDIForm

        /// <summary>
        /// Owning SDI form, taken in Display from the popup dialog's SdiParent or from this
        /// control's own SdiParent.
        /// </summary>
        protected SdiForm MainSDIForm
        {
            get
            {
                return _mainForm;
            }
            set
            {
                _mainForm = value;
            }
        }

        #endregion

        #region cg> public override void Display( params string[] arguments )
        /// <summary>
        /// Entry point once the control is placed in its host. Order matters: the schedule grid's
        /// columns are built before its data is bound, while the log data is bound before
        /// InitGridNPLog, because that method indexes columns the grid only has after binding.
        /// </summary>
        public override void Display(params string[] arguments)
        {
            string CLASS_METHOD = "Display";

            try
            {
                // Exact type comparison: a class derived from PopupDialog takes the else branch
                // and uses this control's SdiParent.
                if (typeof(PopupDialog) == this.ParentForm.GetType())
                {
                    popupForm = (PopupDialog)this.ParentForm;
                    MainSDIForm = popupForm.SdiParent;
                }
                else
                {
                    MainSDIForm = SdiParent;
                }

                // Only the exact argument "Check" switches to check mode, which lists just the
                // failed processes. Any other first argument, or none (the menu passes none), gives
                // the standard schedule.
                if (arguments.Length == 0 || arguments[0] != "Check")
                {
                    currentMode = NPModes.enuStandard;
                }
                else
                {
                    // Check mode swaps in this red warning in place of the text the designer
                    // loaded from resources.
                    lblDisplayMessage.Text = "One or more of your Nightly Processes failed to run last night.  The processes that failed are listed below.  You need to run these processes before proceeding, to ensure accurate patient records.  Please select 'Run All' to run these processes or call the Solsalio Support Line for assistance.";
                    lblDisplayMessage.ForeColor = System.Drawing.Color.Red;
                    currentMode = NPModes.enuCheck;

                }

                // The wait cursor covers the blocking loads below. The load methods reset it to
                // Default in their finally blocks, and the Arrow at the end is reached only if
                // nothing throws.
                this.Cursor = Cursors.WaitCursor;

                // init and fill checks grid
                InitGridNPSchedule();

                LoadNPSchedule(currentMode);

                LoadNPLog();

                // init and fill results grid
                InitGridNPLog();

                // Runs after both grids are filled, so the Run buttons end up enabled or disabled
                // by permission.
                this.applySecurity();
                this.Cursor = Cursors.Arrow;
            }
            catch (TortaraException ne)
            {
                // Pushes this frame and rethrows the same TortaraException. A SqlException or any
                // other exception is wrapped in a new TortaraException carrying the class and
                // method names.
                ne.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, se);
            }
            catch (Exception err)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, err);
            }
        }
        #endregion

        #region cg> private void applySecurity()
        /// <summary>
        /// Enables Run All and Run Process only when the receptionist security group has save
        /// permission on this form's SecurityObjectID. Reload, Refresh Log and Truncate Log are
        /// left as they are.
        /// </summary>
        private void applySecurity()
        {
            string CLASS_METHOD = "applySecurity";

            try
            {
                this.btnRunAll.Enabled = SdiParent.appObject.SecurityAccessCollection.HasSavePermission((short)SecurityGroups.SecurityGroupID.ReceptionistID, this.SecurityObjectID);
                this.btnRunProcess.Enabled = SdiParent.appObject.SecurityAccessCollection.HasSavePermission((short)SecurityGroups.SecurityGroupID.ReceptionistID, this.SecurityObjectID);
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, se);
            }
            catch (Exception err)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, err);
            }            
        }
        #endregion

        #region cg> private void LoadNPSchedule(NightlyProcess.NPModes mode)
        /// <summary>
        /// Fills the schedule grid from the procedure that matches mode and rebinds its currency
        /// manager. Callers are Display, Reload, RunProcess (standard mode only) and
        /// RunAllProcesses, which calls it before and after its run loop.
        /// </summary>
        private void LoadNPSchedule(NightlyProcess.NPModes mode)
        {
            string CLASS_METHOD = "LoadNPSchedule";
            string procName = "";

            try
            {
                this.Cursor = Cursors.WaitCursor;

                // Standard mode reads the full schedule and check mode only the failed processes.
                // Both results bind to the same columns built in InitGridNPSchedule.
                if (mode == NPModes.enuStandard)
                {
                    procName = "nightly_processes_schedule_retrieve_p";
                }
                else
                {
                    procName = "nightly_processes_failed_retrieve_p";
                }

                // Empties the set still bound to the grid before the reference moves to the new
                // result. This detaches the old rows that any cached row view points at.
                dsNPSchedule.Clear();
                // Task.Run moves the service call to a pool thread, and .Result blocks the UI
                // thread until it returns. A fault surfaces as an AggregateException, which the
                // generic catch wraps.
                dsNPSchedule = System.Threading.Tasks.Task.Run(() => RemoteDataAccessServiceWrapper.GetData(procName, false)).Result;

                this.grdNPSchedule.DataBindings.Clear();
                // Only Tables[0] is bound; this method reads no other table in the result.
                this.grdNPSchedule.DataSource = dsNPSchedule.Tables[0];
                // The BindingContext lookup uses the grid's own DataSource and DataMember, so this
                // is the manager that drives this grid's position.
                this.cmNPSchedule = (System.Windows.Forms.CurrencyManager)this.BindingContext[this.grdNPSchedule.DataSource, this.grdNPSchedule.DataMember];
                // The handler goes on the manager for the newly bound source, so
                // currentNPScheduleView follows row changes after every reload.
                this.cmNPSchedule.PositionChanged += new EventHandler(cmNPSchedule_PositionChanged);

                this.Cursor = Cursors.Default;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, se);
            }
            catch (Exception err)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, err);
            }
            finally
            {
                // Reset again in finally so that a failed load does not leave the wait cursor
                // showing.
                this.Cursor = Cursors.Default;
            }
        }
        #endregion

        #region cg> private void LoadNPLog()
        /// <summary>
        /// Reloads the log grid for the date in dteLogEntryDate, then wires up its selection
        /// tracking and the click on the error-description cell.
        /// </summary>
        private void LoadNPLog()
        {
            string CLASS_METHOD = "LoadNPLog";

            try
            {
                this.dsNPLog.Clear();
                this.Cursor = Cursors.WaitCursor;

                // The control value is read on the UI thread into a local before the pool-thread
                // call; a null date is passed through unchanged.
                object dteLogDate = this.dteLogEntryDate.BindableValue;
                this.dsNPLog = System.Threading.Tasks.Task.Run(() => RemoteDataAccessServiceWrapper.GetData("nightly_processes_log_retrieve_p", false, new object[] { dteLogDate })).Result;

                this.grdNPLog.DataBindings.Clear();
                this.grdNPLog.DataSource = dsNPLog.Tables[0];
                this.cmNPLog = (System.Windows.Forms.CurrencyManager)this.BindingContext[this.grdNPLog.DataSource, this.grdNPLog.DataMember];
                this.cmNPLog.PositionChanged += new EventHandler(cmNPLog_PositionChanged);
                // Remove, then add: the template cell keeps a single handler however many times
                // the log is reloaded, so one click does not open several zoom windows.
                this.grdNPLog.DataRowTemplate.Cells["error_description"].Click -= new EventHandler(celldescription_click);
                this.grdNPLog.DataRowTemplate.Cells["error_description"].Click += new EventHandler(celldescription_click);

                this.Cursor = Cursors.Default;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, se);
            }
            catch (Exception err)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, err);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        #endregion

        #region cg> private void celldescription_click(object sender, EventArgs e)

        /// <summary>
        /// Opens TextZoom with the full error_description of the log grid's current row.
        /// Convert.ToString turns a DBNull cell into an empty string.
        /// </summary>
        private void celldescription_click(object sender, EventArgs e)
        {
            String CLASS_METHOD = "celldescription_click";

            try
            {
                // Reads CurrentRow rather than the sender. The cast to a data row is inside the
                // try, so any exception it throws is shown by the generic catch.
                String sText = Convert.ToString(((Xceed.Grid.DataRow)this.grdNPLog.CurrentRow).Cells["error_description"].Value);
                TextZoom textZoom = new TextZoom();
                textZoom.Display(sText, "Error Description");  
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                // Event-level code ends the chain here: errors are shown instead of rethrown.
                Error.Show(ne);
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, se));
            }
            catch (Exception err)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, err));
            }

        }

        #endregion

        #region cg> protected void InitGridNPSchedule()

        /// <summary>
        /// Builds the schedule grid's columns by name before any data is bound, then sets their
        /// titles, order and sizes. The first 13 columns follow gridNPScheduleCols order. The four
        /// added last are hidden and have no enum entry; debug is read by name in the run code.
        /// </summary>
        protected void InitGridNPSchedule()
        {
            string CLASS_METHOD = "InitGridNPSchedule";

            try
            {
                // The 13 enum names give a 13-slot columnInfo; slots that are never set keep their
                // default values.
                gridNPScheduleCount = System.Convert.ToInt32(Enum.GetNames(typeof(gridNPScheduleCols)).Length);
                columnInfo = new Tortara.Framework.WebAPI.Core.Shared.Structures.ColumnInfo[gridNPScheduleCount];

                // BeginInit defers the grid's processing of the column setup until the EndInit
                // call at the end of the try.
                this.grdNPSchedule.BeginInit();

                // The order of the Add calls fixes each column's index, and those indexes must
                // match the gridNPScheduleCols values used below. Inserting a column here shifts
                // every later index.
                this.grdNPSchedule.Columns.Add(new Xceed.Grid.DataBoundColumn("site_id"));
                this.grdNPSchedule.Columns.Add(new Xceed.Grid.DataBoundColumn("process_id"));
                this.grdNPSchedule.Columns.Add(new Xceed.Grid.DataBoundColumn("process_name"));
                this.grdNPSchedule.Columns.Add(new Xceed.Grid.DataBoundColumn("process_description"));
                this.grdNPSchedule.Columns.Add(new Xceed.Grid.DataBoundColumn("assembly_name"));
                this.grdNPSchedule.Columns.Add(new Xceed.Grid.DataBoundColumn("scheduled_time"));
                this.grdNPSchedule.Columns.Add(new Xceed.Grid.DataBoundColumn("last_successful_completion"));
                this.grdNPSchedule.Columns.Add(new Xceed.Grid.DataBoundColumn("active"));
                this.grdNPSchedule.Columns.Add(new Xceed.Grid.DataBoundColumn("severity"));
                this.grdNPSchedule.Columns.Add(new Xceed.Grid.DataBoundColumn("warning_msg"));
                this.grdNPSchedule.Columns.Add(new Xceed.Grid.DataBoundColumn("sp_name"));
                this.grdNPSchedule.Columns.Add(new Xceed.Grid.DataBoundColumn("day_of_week"));
                this.grdNPSchedule.Columns.Add(new Xceed.Grid.DataBoundColumn("day_of_month"));
                // Hidden columns still carry values for the run code: debug feeds
                // NightlyProcessDTO.Debug.
                this.grdNPSchedule.Columns.Add(new Xceed.Grid.DataBoundColumn("debug") { Visible = false });
                this.grdNPSchedule.Columns.Add(new Xceed.Grid.DataBoundColumn("process_type_id") { Visible = false });
                this.grdNPSchedule.Columns.Add(new Xceed.Grid.DataBoundColumn("xx_units") { Visible = false });
                this.grdNPSchedule.Columns.Add(new Xceed.Grid.DataBoundColumn("log_success") { Visible = false });

                // VisibleIndex is set on hidden columns too, so a column shown later keeps its
                // place in the enum order.
                this.grdNPSchedule.Columns[(int)gridNPScheduleCols.colSiteId].Visible = false;
                this.grdNPSchedule.Columns[(int)gridNPScheduleCols.colSiteId].VisibleIndex = 1;
                this.grdNPSchedule.Columns[(int)gridNPScheduleCols.colSiteId].Title = "Site ID";

                this.grdNPSchedule.Columns[(int)gridNPScheduleCols.colProcessId].Visible = false;
                this.grdNPSchedule.Columns[(int)gridNPScheduleCols.colProcessId].VisibleIndex = 2;
                this.grdNPSchedule.Columns[(int)gridNPScheduleCols.colProcessId].Title = "Process ID";

                this.grdNPSchedule.Columns[(int)gridNPScheduleCols.colProcessName].Visible = true;
                this.grdNPSchedule.Columns[(int)gridNPScheduleCols.colProcessName].VisibleIndex = 3;
                this.grdNPSchedule.Columns[(int)gridNPScheduleCols.colProcessName].Title = "Process";
                this.grdNPSchedule.Columns[(int)gridNPScheduleCols.colProcessName].Width = 160;
                // The width percents for the visible columns are 10, 70 and 20, which sum to 100.
                // Scheduled Time gets no percent entry.
                columnInfo[(int)gridNPScheduleCols.colProcessName].columnDisplayWidthPercent = 10;

                this.grdNPSchedule.Columns[(int)gridNPScheduleCols.colProcessDescription].Visible = true;
                this.grdNPSchedule.Columns[(int)gridNPScheduleCols.colProcessDescription].VisibleIndex = 4;
                this.grdNPSchedule.Columns[(int)gridNPScheduleCols.colProcessDescription].Title = "Description";
                this.grdNPSchedule.Columns[(int)gridNPScheduleCols.colProcessDescription].Width = 300;
                columnInfo[(int)gridNPScheduleCols.colProcessDescription].columnDisplayWidthPercent = 70;

                this.grdNPSchedule.Columns[(int)gridNPScheduleCols.colAssemblyName].Visible = false;
                this.grdNPSchedule.Columns[(int)gridNPScheduleCols.colAssemblyName].VisibleIndex = 5;
                this.grdNPSchedule.Columns[(int)gridNPScheduleCols.colAssemblyName].Title = "Assembly Name";

                this.grdNPSchedule.Columns[(int)gridNPScheduleCols.colScheduledTime].Visible = true;
                this.grdNPSchedule.Columns[(int)gridNPScheduleCols.colScheduledTime].VisibleIndex = 6;
                this.grdNPSchedule.Columns[(int)gridNPScheduleCols.colScheduledTime].Title = "Scheduled Time";
                // "t" is the culture's short time pattern, for example 6:30 PM in en-US. The "g"
                // format below adds the short date in front.
                this.grdNPSchedule.Columns[(int)gridNPScheduleCols.colScheduledTime].FormatSpecifier = "t";
                this.grdNPSchedule.Columns[(int)gridNPScheduleCols.colScheduledTime].FormatProvider = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat;

                this.grdNPSchedule.Columns[(int)gridNPScheduleCols.colLastSucessfulCompletion].Visible = true;
                this.grdNPSchedule.Columns[(int)gridNPScheduleCols.colLastSucessfulCompletion].VisibleIndex = 7;
                this.grdNPSchedule.Columns[(int)gridNPScheduleCols.colLastSucessfulCompletion].Title = "Last Completed";
                this.grdNPSchedule.Columns[(int)gridNPScheduleCols.colLastSucessfulCompletion].FormatSpecifier = "g";
                this.grdNPSchedule.Columns[(int)gridNPScheduleCols.colLastSucessfulCompletion].FormatProvider = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat;
                columnInfo[(int)gridNPScheduleCols.colLastSucessfulCompletion].columnDisplayWidthPercent = 20;

                this.grdNPSchedule.Columns[(int)gridNPScheduleCols.colActive].Visible = false;
                this.grdNPSchedule.Columns[(int)gridNPScheduleCols.colActive].VisibleIndex = 8;
                this.grdNPSchedule.Columns[(int)gridNPScheduleCols.colActive].Title = "Active";

                this.grdNPSchedule.Columns[(int)gridNPScheduleCols.colSeverity].Visible = false;
                this.grdNPSchedule.Columns[(int)gridNPScheduleCols.colSeverity].VisibleIndex = 9;
                this.grdNPSchedule.Columns[(int)gridNPScheduleCols.colSeverity].Title = "Severity";

                this.grdNPSchedule.Columns[(int)gridNPScheduleCols.colWarningMsg].Visible = false;
                this.grdNPSchedule.Columns[(int)gridNPScheduleCols.colWarningMsg].VisibleIndex = 10;
                this.grdNPSchedule.Columns[(int)gridNPScheduleCols.colWarningMsg].Title = "Warning Msg";

                this.grdNPSchedule.Columns[(int)gridNPScheduleCols.colSPName].Visible = false;
                this.grdNPSchedule.Columns[(int)gridNPScheduleCols.colSPName].VisibleIndex = 11;
                this.grdNPSchedule.Columns[(int)gridNPScheduleCols.colSPName].Title = "SP Name";

                this.grdNPSchedule.Columns[(int)gridNPScheduleCols.colDayOfWeek].Visible = false;
                this.grdNPSchedule.Columns[(int)gridNPScheduleCols.colDayOfWeek].VisibleIndex = 12;
                this.grdNPSchedule.Columns[(int)gridNPScheduleCols.colDayOfWeek].Title = "Day Of Week";

                this.grdNPSchedule.Columns[(int)gridNPScheduleCols.colDayOfMonth].Visible = false;
                this.grdNPSchedule.Columns[(int)gridNPScheduleCols.colDayOfMonth].VisibleIndex = 13;
                this.grdNPSchedule.Columns[(int)gridNPScheduleCols.colDayOfMonth].Title = "Day Of Month";

                // Sizing runs while still inside BeginInit, after all the percents are set.
                Tortara.Framework.Common.Forms.Grid.ResizeGridColumns(columnInfo, this.grdNPSchedule);
                this.grdNPSchedule.EndInit();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, se);
            }
            catch (Exception err)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, err);
            }
        }
        #endregion

        #region cg> protected void InitGridNPLog()

        /// <summary>
        /// Hides each bound log column, then shows six of them in a fixed order with titles and
        /// sizes. It expects LoadNPLog to have bound the grid already, so that Columns holds at
        /// least 10 entries.
        /// </summary>
        protected void InitGridNPLog()
        {
            string CLASS_METHOD = "InitGridNPLog";

            try
            {
                gridNPLogCount = System.Convert.ToInt32(Enum.GetNames(typeof(gridNPLogCols)).Length);
                columnInfo = new Tortara.Framework.WebAPI.Core.Shared.Structures.ColumnInfo[gridNPLogCount];

                this.grdNPLog.BeginInit();
                // init all columns to invisible
                for (int gridCount = 0; gridCount <= gridNPLogCount - 1; gridCount++)
                {
                    this.grdNPLog.Columns[gridCount].Visible = false;
                }

                // Entry description gets a fixed width of 175, while error description gets a 100
                // percent share further down.
                columnInfo[(int)gridNPLogCols.colEntryDescription].columnDisplayWidth = 175;

                this.grdNPLog.Columns[(int)gridNPLogCols.colLogEntryDate].Visible = true;
                this.grdNPLog.Columns[(int)gridNPLogCols.colLogEntryDate].VisibleIndex = 1;
                this.grdNPLog.Columns[(int)gridNPLogCols.colLogEntryDate].Title = "Log Entry Date";
                this.grdNPLog.Columns[(int)gridNPLogCols.colLogEntryDate].FormatSpecifier = "g";
                this.grdNPLog.Columns[(int)gridNPLogCols.colLogEntryDate].FormatProvider = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat;

                this.grdNPLog.Columns[(int)gridNPLogCols.colCompletedSucessfully].Visible = true;
                this.grdNPLog.Columns[(int)gridNPLogCols.colCompletedSucessfully].VisibleIndex = 2;
                this.grdNPLog.Columns[(int)gridNPLogCols.colCompletedSucessfully].Title = "Success";

                this.grdNPLog.Columns[(int)gridNPLogCols.colProcessName].Visible = true;
                this.grdNPLog.Columns[(int)gridNPLogCols.colProcessName].VisibleIndex = 3;
                this.grdNPLog.Columns[(int)gridNPLogCols.colProcessName].Title = "Process";

                this.grdNPLog.Columns[(int)gridNPLogCols.colEntryDescription].Visible = true;
                this.grdNPLog.Columns[(int)gridNPLogCols.colEntryDescription].VisibleIndex = 4;
                this.grdNPLog.Columns[(int)gridNPLogCols.colEntryDescription].Title = "Description";

                this.grdNPLog.Columns[(int)gridNPLogCols.colSeverity].Visible = true;
                this.grdNPLog.Columns[(int)gridNPLogCols.colSeverity].VisibleIndex = 5;
                this.grdNPLog.Columns[(int)gridNPLogCols.colSeverity].Title = "Severity";

                this.grdNPLog.Columns[(int)gridNPLogCols.colErrorDescription].Visible = true;
                this.grdNPLog.Columns[(int)gridNPLogCols.colErrorDescription].VisibleIndex = 6;
                this.grdNPLog.Columns[(int)gridNPLogCols.colErrorDescription].Title = "Error Description";
                columnInfo[(int)gridNPLogCols.colErrorDescription].columnDisplayWidthPercent = 100;

                Tortara.Framework.Common.Forms.Grid.ResizeGridColumns(columnInfo, this.grdNPLog);
                this.grdNPLog.EndInit();
                // Runs the schedule position handler once, so the schedule grid's selection and
                // currentNPScheduleView match its current row after Display's loads.
                this.cmNPSchedule_PositionChanged(null, null);
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, se);
            }
            catch (Exception err)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, err);
            }
        }
        #endregion

        #region cg> protected virtual void UpdateCurrentScheduleView()
        /// <summary>
        /// Selects the grid row at the currency manager's position and caches its DataRowView.
        /// Position -1, as on an empty list, selects nothing and keeps the previously cached view.
        /// A position at or past the grid's row count selects nothing but still caches Current.
        /// </summary>
        protected virtual void UpdateCurrentScheduleView()
        {
            // Cleared first, so at most one row is selected, matching SelectionMode.One.
            this.grdNPSchedule.SelectedRows.Clear();

            if (cmNPSchedule.Position >= 0)
            {
                if (this.grdNPSchedule.DataRows.Count > 0)
                {
                    if (cmNPSchedule.Position < this.grdNPSchedule.DataRows.Count)
                    {
                        // Example: Position 2 with 5 data rows selects DataRows[2]; Position 5
                        // with 5 rows is skipped.
                        this.grdNPSchedule.SelectedRows.Add(this.grdNPSchedule.DataRows[cmNPSchedule.Position]);
                    }
                }
            }

            if (cmNPSchedule != null)
            {
                if (cmNPSchedule.Position >= 0)
                {
                    currentNPScheduleView = (DataRowView)cmNPSchedule.Current;
                }
            }
        }
        #endregion

        #region cg> protected void cmNPSchedule_PositionChanged(object sender, EventArgs e)
        /// <summary>
        /// Called by the currency manager when the row changes, and directly by InitGridNPLog with
        /// null arguments. Errors are shown, not rethrown.
        /// </summary>
        protected void cmNPSchedule_PositionChanged(object sender, EventArgs e)
        {
            string CLASS_METHOD = "cmNPSchedule_PositionChanged";

            try
            {
                UpdateCurrentScheduleView();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                Error.Show(ne);
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, se));
            }
            catch (Exception err)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, err));
            }
        }

        #endregion

        #region cg> protected void cmNPLog_PositionChanged(object sender, EventArgs e)
        /// <summary>
        /// Same selection and caching steps as UpdateCurrentScheduleView, applied to the log grid
        /// and currentNPLogView.
        /// </summary>
        protected void cmNPLog_PositionChanged(object sender, EventArgs e)
        {
            string CLASS_METHOD = "cmNPLog_PositionChanged";

            try
            {

                this.grdNPLog.SelectedRows.Clear();

                if (cmNPLog.Position >= 0)
                {
                    if (this.grdNPLog.DataRows.Count > 0)
                    {
                        if (cmNPLog.Position < this.grdNPLog.DataRows.Count)
                        {
                            this.grdNPLog.SelectedRows.Add(this.grdNPLog.DataRows[cmNPLog.Position]);
                        }
                    }
                }

                if (cmNPLog != null)
                {
                    if (cmNPLog.Position >= 0)
                    {
                        currentNPLogView = (DataRowView)cmNPLog.Current;
                    }
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                Error.Show(ne);
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, se));
            }
            catch (Exception err)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, err));
            }
        }

        #endregion

        #region cg> Form Designer
        /// <summary>
        /// Designer-built layout: two tabs in a filled panel. The schedule tab has the grid with
        /// Reload, Run Process, Run All and Close below it. The log tab has its grid with the date
        /// filter and the Refresh and Truncate buttons above it. Each button's Click handler is
        /// wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NightlyProcess));
            this.pnlTop = new NPanel();
            this.pnlBottom = new NPanel();
            this.pnlFill = new NPanel();
            this.tabControl = new NTabControl();
            this.tabNightlySchedule = new TabPage();
            this.lblDisplayMessage = new NLabel();
            this.btnClose = new NButton();
            this.lblProcessRunning = new NLabel();
            this.btnRunAll = new NButton();
            this.btnRunProcess = new NButton();
            this.btnReload = new NButton();
            this.grdNPSchedule = new NGrid();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.tabNightlyResults = new TabPage();
            this.btnTruncateLog = new NButton();
            this.btnRefreshLog = new NButton();
            this.dteLogEntryDate = new NJanusCalendar();
            this.lblLogEntryDate = new NLabel();
            this.grdNPLog = new NGrid();
            this.dataRowTemplate2 = new Xceed.Grid.DataRow();
            this.columnManagerRow2 = new Xceed.Grid.ColumnManagerRow();
            this.pnlMain.SuspendLayout();
            this.pnlFill.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabNightlySchedule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdNPSchedule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.tabNightlyResults.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdNPLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlLeftSizable
            // 
            this.pnlLeftSizable.Size = new System.Drawing.Size(1, 451);
            // 
            // pnlRightSizable
            // 
            this.pnlRightSizable.Size = new System.Drawing.Size(1, 451);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlFill);
            this.pnlMain.Controls.Add(this.pnlBottom);
            this.pnlMain.Controls.Add(this.pnlTop);
            this.pnlMain.Size = new System.Drawing.Size(786, 451);
            // 
            // pnlBottomSizable
            // 
            this.pnlBottomSizable.Location = new System.Drawing.Point(0, 452);
            // 
            // pnlTop
            // 
            this.pnlTop.AssociatedLabel = null;
            this.pnlTop.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlTop.CanGrowHorizontally = false;
            this.pnlTop.CanGrowVertically = false;
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.FixedHeight = 0D;
            this.pnlTop.FixedWidth = 0D;
            this.pnlTop.HeightFactor = 1D;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Required = false;
            this.pnlTop.Size = new System.Drawing.Size(784, 0);
            this.pnlTop.TabIndex = 0;
            this.pnlTop.WidthFactor = 1D;
            // 
            // pnlBottom
            // 
            this.pnlBottom.AssociatedLabel = null;
            this.pnlBottom.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlBottom.CanGrowHorizontally = false;
            this.pnlBottom.CanGrowVertically = false;
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.FixedHeight = 0D;
            this.pnlBottom.FixedWidth = 0D;
            this.pnlBottom.HeightFactor = 1D;
            this.pnlBottom.Location = new System.Drawing.Point(0, 449);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Required = false;
            this.pnlBottom.Size = new System.Drawing.Size(784, 0);
            this.pnlBottom.TabIndex = 1;
            this.pnlBottom.WidthFactor = 1D;
            // 
            // pnlFill
            // 
            this.pnlFill.AssociatedLabel = null;
            this.pnlFill.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlFill.CanGrowHorizontally = false;
            this.pnlFill.CanGrowVertically = false;
            this.pnlFill.Controls.Add(this.tabControl);
            this.pnlFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFill.FixedHeight = 0D;
            this.pnlFill.FixedWidth = 0D;
            this.pnlFill.HeightFactor = 1D;
            this.pnlFill.Location = new System.Drawing.Point(0, 0);
            this.pnlFill.Name = "pnlFill";
            this.pnlFill.Required = false;
            this.pnlFill.Size = new System.Drawing.Size(784, 449);
            this.pnlFill.TabIndex = 2;
            this.pnlFill.WidthFactor = 1D;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabNightlySchedule);
            this.tabControl.Controls.Add(this.tabNightlyResults);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(784, 449);
            this.tabControl.TabIndex = 0;
            // 
            // tabNightlySchedule
            // 
            this.tabNightlySchedule.Controls.Add(this.lblDisplayMessage);
            this.tabNightlySchedule.Controls.Add(this.btnClose);
            this.tabNightlySchedule.Controls.Add(this.lblProcessRunning);
            this.tabNightlySchedule.Controls.Add(this.btnRunAll);
            this.tabNightlySchedule.Controls.Add(this.btnRunProcess);
            this.tabNightlySchedule.Controls.Add(this.btnReload);
            this.tabNightlySchedule.Controls.Add(this.grdNPSchedule);
            this.tabNightlySchedule.Location = new System.Drawing.Point(4, 22);
            this.tabNightlySchedule.Name = "tabNightlySchedule";
            this.tabNightlySchedule.Size = new System.Drawing.Size(776, 423);
            this.tabNightlySchedule.TabIndex = 0;
            this.tabNightlySchedule.Text = "Nightly Schedule";
            this.tabNightlySchedule.UseVisualStyleBackColor = true;
            // 
            // lblDisplayMessage
            // 
            this.lblDisplayMessage.AssociatedLabel = null;
            this.lblDisplayMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDisplayMessage.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDisplayMessage.IsDataLabel = false;
            this.lblDisplayMessage.Location = new System.Drawing.Point(6, 9);
            this.lblDisplayMessage.Name = "lblDisplayMessage";
            this.lblDisplayMessage.Required = false;
            this.lblDisplayMessage.Size = new System.Drawing.Size(763, 28);
            this.lblDisplayMessage.TabIndex = 6;
            this.lblDisplayMessage.Text = resources.GetString("lblDisplayMessage.Text");
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.AssociatedLabel = null;
            this.btnClose.AssociatedMenuName = null;
            this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Undefined;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClose.Location = new System.Drawing.Point(694, 398);
            this.btnClose.Name = "btnClose";
            this.btnClose.Required = false;
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblProcessRunning
            // 
            this.lblProcessRunning.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblProcessRunning.AssociatedLabel = null;
            this.lblProcessRunning.AutoSize = true;
            this.lblProcessRunning.IsDataLabel = false;
            this.lblProcessRunning.Location = new System.Drawing.Point(286, 403);
            this.lblProcessRunning.Name = "lblProcessRunning";
            this.lblProcessRunning.Required = false;
            this.lblProcessRunning.Size = new System.Drawing.Size(0, 13);
            this.lblProcessRunning.TabIndex = 4;
            // 
            // btnRunAll
            // 
            this.btnRunAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRunAll.AssociatedLabel = null;
            this.btnRunAll.AssociatedMenuName = null;
            this.btnRunAll.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Undefined;
            this.btnRunAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnRunAll.Location = new System.Drawing.Point(171, 398);
            this.btnRunAll.Name = "btnRunAll";
            this.btnRunAll.Required = false;
            this.btnRunAll.Size = new System.Drawing.Size(75, 23);
            this.btnRunAll.TabIndex = 3;
            this.btnRunAll.Text = "Run &All";
            this.btnRunAll.Click += new System.EventHandler(this.btnRunAll_Click);
            // 
            // btnRunProcess
            // 
            this.btnRunProcess.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRunProcess.AssociatedLabel = null;
            this.btnRunProcess.AssociatedMenuName = null;
            this.btnRunProcess.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Undefined;
            this.btnRunProcess.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnRunProcess.Location = new System.Drawing.Point(86, 398);
            this.btnRunProcess.Name = "btnRunProcess";
            this.btnRunProcess.Required = false;
            this.btnRunProcess.Size = new System.Drawing.Size(79, 23);
            this.btnRunProcess.TabIndex = 2;
            this.btnRunProcess.Text = "Run &Process";
            this.btnRunProcess.Click += new System.EventHandler(this.btnRunProcess_Click);
            // 
            // btnReload
            // 
            this.btnReload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReload.AssociatedLabel = null;
            this.btnReload.AssociatedMenuName = null;
            this.btnReload.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Undefined;
            this.btnReload.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnReload.Location = new System.Drawing.Point(5, 398);
            this.btnReload.Name = "btnReload";
            this.btnReload.Required = false;
            this.btnReload.Size = new System.Drawing.Size(75, 23);
            this.btnReload.TabIndex = 1;
            this.btnReload.Text = "&Reload";
            this.btnReload.Click += new System.EventHandler(this.btnReload_Click);
            // 
            // grdNPSchedule
            // 
            this.grdNPSchedule.AllowCellNavigation = false;
            this.grdNPSchedule.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdNPSchedule.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdNPSchedule.DataRowTemplate = this.dataRowTemplate1;
            this.grdNPSchedule.FixedColumnSplitter.Visible = false;
            this.grdNPSchedule.FixedHeaderRows.Add(this.columnManagerRow1);
            this.grdNPSchedule.Location = new System.Drawing.Point(6, 40);
            this.grdNPSchedule.Name = "grdNPSchedule";
            this.grdNPSchedule.ReadOnly = true;
            this.grdNPSchedule.RowSelectorPane.Visible = false;
            this.grdNPSchedule.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdNPSchedule.Size = new System.Drawing.Size(763, 356);
            this.grdNPSchedule.TabIndex = 0;
            // 
            // tabNightlyResults
            // 
            this.tabNightlyResults.Controls.Add(this.btnTruncateLog);
            this.tabNightlyResults.Controls.Add(this.btnRefreshLog);
            this.tabNightlyResults.Controls.Add(this.dteLogEntryDate);
            this.tabNightlyResults.Controls.Add(this.lblLogEntryDate);
            this.tabNightlyResults.Controls.Add(this.grdNPLog);
            this.tabNightlyResults.Location = new System.Drawing.Point(4, 22);
            this.tabNightlyResults.Name = "tabNightlyResults";
            this.tabNightlyResults.Size = new System.Drawing.Size(776, 423);
            this.tabNightlyResults.TabIndex = 1;
            this.tabNightlyResults.Text = "Nightly Results";
            this.tabNightlyResults.UseVisualStyleBackColor = true;
            // 
            // btnTruncateLog
            // 
            this.btnTruncateLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTruncateLog.AssociatedLabel = null;
            this.btnTruncateLog.AssociatedMenuName = null;
            this.btnTruncateLog.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Undefined;
            this.btnTruncateLog.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnTruncateLog.Location = new System.Drawing.Point(688, 7);
            this.btnTruncateLog.Name = "btnTruncateLog";
            this.btnTruncateLog.Required = false;
            this.btnTruncateLog.Size = new System.Drawing.Size(81, 23);
            this.btnTruncateLog.TabIndex = 4;
            this.btnTruncateLog.Text = "&Truncate Log";
            this.btnTruncateLog.Click += new System.EventHandler(this.btnTruncateLog_Click);
            // 
            // btnRefreshLog
            // 
            this.btnRefreshLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefreshLog.AssociatedLabel = null;
            this.btnRefreshLog.AssociatedMenuName = null;
            this.btnRefreshLog.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Undefined;
            this.btnRefreshLog.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnRefreshLog.Location = new System.Drawing.Point(609, 7);
            this.btnRefreshLog.Name = "btnRefreshLog";
            this.btnRefreshLog.Required = false;
            this.btnRefreshLog.Size = new System.Drawing.Size(75, 23);
            this.btnRefreshLog.TabIndex = 3;
            this.btnRefreshLog.Text = "&Refresh Log";
            this.btnRefreshLog.Click += new System.EventHandler(this.btnRefreshLog_Click);
            // 
            // dteLogEntryDate
            // 
            this.dteLogEntryDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dteLogEntryDate.AssociatedLabel = null;
            this.dteLogEntryDate.BindableValue = ((object)(resources.GetObject("dteLogEntryDate.BindableValue")));
            // 
            // 
            // 
            this.dteLogEntryDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteLogEntryDate.DropDownCalendar.Name = "";
            this.dteLogEntryDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteLogEntryDate.DropDownCalendar.TabIndex = 0;
            this.dteLogEntryDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDown;
            this.dteLogEntryDate.IsDirty = false;
            this.dteLogEntryDate.IsNullDate = true;
            this.dteLogEntryDate.Location = new System.Drawing.Point(101, 8);
            this.dteLogEntryDate.MinDate = new System.DateTime(2006, 1, 31, 0, 0, 0, 0);
            this.dteLogEntryDate.Name = "dteLogEntryDate";
            this.dteLogEntryDate.Nullable = true;
            this.dteLogEntryDate.NullButtonText = "Clear";
            this.dteLogEntryDate.Required = false;
            this.dteLogEntryDate.ShowNullButton = true;
            this.dteLogEntryDate.Size = new System.Drawing.Size(104, 20);
            this.dteLogEntryDate.TabIndex = 2;
            // 
            // lblLogEntryDate
            // 
            this.lblLogEntryDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLogEntryDate.AssociatedLabel = null;
            this.lblLogEntryDate.IsDataLabel = false;
            this.lblLogEntryDate.Location = new System.Drawing.Point(10, 12);
            this.lblLogEntryDate.Name = "lblLogEntryDate";
            this.lblLogEntryDate.Required = false;
            this.lblLogEntryDate.Size = new System.Drawing.Size(85, 13);
            this.lblLogEntryDate.TabIndex = 1;
            this.lblLogEntryDate.Text = "Log Entry Date:";
            // 
            // grdNPLog
            // 
            this.grdNPLog.AllowCellNavigation = true;
            this.grdNPLog.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdNPLog.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdNPLog.DataRowTemplate = this.dataRowTemplate2;
            this.grdNPLog.FixedColumnSplitter.Visible = false;
            this.grdNPLog.FixedHeaderRows.Add(this.columnManagerRow2);
            this.grdNPLog.Location = new System.Drawing.Point(9, 31);
            this.grdNPLog.Name = "grdNPLog";
            this.grdNPLog.ReadOnly = false;
            this.grdNPLog.RowSelectorPane.Visible = false;
            this.grdNPLog.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdNPLog.Size = new System.Drawing.Size(760, 386);
            this.grdNPLog.TabIndex = 0;
            // 
            // NightlyProcess
            // 
            this.Name = "NightlyProcess";
            this.Size = new System.Drawing.Size(788, 453);
            this.pnlMain.ResumeLayout(false);
            this.pnlFill.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabNightlySchedule.ResumeLayout(false);
            this.tabNightlySchedule.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdNPSchedule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.tabNightlyResults.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdNPLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Returns null; no object is created.
        /// </summary>
        public object CreateObject()
        {
            return null;
        }
        #endregion

        #region Event Code
        
        #region private columns enum
        /// <summary>
        /// Indexes into grdNPSchedule.Columns. The values must match the order in which
        /// InitGridNPSchedule adds the columns.
        /// </summary>
        private enum gridNPScheduleCols
        {
            colSiteId = 0,
            colProcessId = 1,
            colProcessName = 2,
            colProcessDescription = 3,
            colAssemblyName = 4,
            colScheduledTime = 5,
            colLastSucessfulCompletion = 6,
            colActive = 7, 
            colSeverity = 8, 
            colWarningMsg = 9, 
            colSPName = 10, 
            colDayOfWeek = 11, 
            colDayOfMonth = 12
        }

        /// <summary>
        /// Indexes into the log grid's bound columns, so the values assume the column order of the
        /// log retrieval procedure's result.
        /// </summary>
        private enum gridNPLogCols
        {
            colSiteId = 0,
            colWorkstatsionId = 1,
            colUserId = 2,
            colLogEntryDate = 3,
            colProcessId = 4,
            colProcessName = 5,
            colCompletedSucessfully = 6,
            colSeverity = 7,
            colEntryDescription = 8,
            colErrorDescription = 9
        }
        #endregion

        #region cg> public bool RunProcess( int ProcessId, string ProcName, int SeverityId, bool LoadSchedule )
        /// <summary>
        /// Runs one process through its stored procedure, passing site, machine name, user, process
        /// id and severity from the app object, then records the run with UpdateSchedule. With
        /// LoadSchedule true, the grid is reloaded only in standard mode. Returns true on success;
        /// every failure throws instead.
        /// </summary>
        public bool RunProcess(int ProcessId, string ProcName, int SeverityId, bool LoadSchedule)
        {
            string CLASS_METHOD = "RunProcess";

            try
            {
                // Wait blocks until the procedure finishes; the output parameter values it returns
                // are discarded.
                System.Threading.Tasks.Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues(ProcName, new object[] { SdiParent.appObject.SiteID, SdiParent.appObject.MachineName, SdiParent.appObject.UserID, ProcessId, SeverityId })).Wait();
                // Reached only if the procedure call did not throw, so a failed run leaves the
                // schedule unchanged.
                UpdateSchedule(ProcessId);
                if (LoadSchedule)
                {
                    if (currentMode == NPModes.enuStandard)
                    {
                        LoadNPSchedule(currentMode);
                    }
                }
                return true;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, se);
            }
            catch (Exception err)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, err);
            }
        }
        #endregion

        #region cg> private void UpdateSchedule(int ProcessId)
        /// <summary>
        /// Calls nightly_processes_schedule_update_p with the process id, showing a wait cursor
        /// that the finally block resets.
        /// </summary>
        private void UpdateSchedule(int ProcessId)
        {
            string CLASS_METHOD = "UpdateSchedule";

            try
            {
                this.Cursor = Cursors.WaitCursor;
                System.Threading.Tasks.Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("nightly_processes_schedule_update_p", new object[] { ProcessId })).Wait();
                this.Cursor = Cursors.Default;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, se);
            }
            catch (Exception err)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, err);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        #endregion

        #region cg> private void btnReload_Click(object sender, EventArgs e)
        /// <summary>
        /// Re-reads the schedule in the current mode; the log grid is left as it is.
        /// </summary>
        private void btnReload_Click(object sender, EventArgs e)
        {
            String CLASS_METHOD = "btnReload_Click";

            try
            {
                LoadNPSchedule(currentMode);
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                Error.Show(ne);
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, se));
            }
            catch (Exception err)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, err));
            }
        }
        #endregion

        #region cg> private void btnRefreshLog_Click(object sender, EventArgs e)

        /// <summary>
        /// Reloads the log for the date currently in the filter.
        /// </summary>
        private void btnRefreshLog_Click(object sender, EventArgs e)
        {
            String CLASS_METHOD = "btnRefreshLog_Click";

            try
            {
                LoadNPLog();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                Error.Show(ne);
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, se));
            }
            catch (Exception err)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, err));
            }
        }
        #endregion

        #region cg> private void btnTruncateLog_Click(object sender, EventArgs e)
        /// <summary>
        /// Asks for confirmation, then empties the log through a procedure called with no
        /// parameters.
        /// </summary>
        private void btnTruncateLog_Click(object sender, EventArgs e)
        {
            String CLASS_METHOD = "btnTruncateLog_Click";

            try
            {
                if (System.Windows.Forms.MessageBox.Show("Are you sure you want to delete ALL records from the nightly process log?",
                        "Truncate Log?",
                        System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    this.Cursor = Cursors.WaitCursor;
                    // The cast gives the null the type object[] for the call's parameter array.
                    System.Threading.Tasks.Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("nightly_process_log_truncate_p", (object[])null)).Wait();
                    this.Cursor = Cursors.Default;
                }
                // Runs whether the user answered Yes or No, so the grid shows the log as the
                // server now holds it.
                this.LoadNPLog();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                Error.Show(ne);
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, se));
            }
            catch (Exception err)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, err));
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        #endregion

        #region cg> private void btnRunProcess_Click(object sender, EventArgs e)
        /// <summary>
        /// Delegates to RunProcessClick, which shows its own errors; the finally restores the
        /// cursor.
        /// </summary>
        private void btnRunProcess_Click(object sender, EventArgs e)
        {
            String CLASS_METHOD = "btnRunProcess_Click";

            try
            {
                RunProcessClick();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                Error.Show(ne);
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, se));
            }
            catch (Exception err)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, err));
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Runs the process held in currentNPScheduleView, or does nothing if no schedule row has
        /// been current yet. Rows with an sp_name go through RunProcess, which reloads the grid in
        /// standard mode. Rows without one are sent as a NightlyProcessDTO to the nightly-process
        /// service.
        /// </summary>
        private void RunProcessClick()
        {
            String CLASS_METHOD = "RunProcessClick()";

            try
            {
                if (currentNPScheduleView != null)
                {
                    // Probe read. If the cached view's row has left its table, as after
                    // LoadNPSchedule clears the old set, DataRowView throws
                    // RowNotInTableException. The cache is then refreshed from the currency
                    // manager before the real reads.
                    try
                    {
                        string sp = currentNPScheduleView["sp_name"].ToString();
                    }
                    catch (System.Data.RowNotInTableException)
                    {
                        this.UpdateCurrentScheduleView();
                    }

                    this.Cursor = Cursors.WaitCursor;

                    // An empty sp_name picks the assembly-based service path; a DBNull cell also
                    // yields an empty string here.
                    if (currentNPScheduleView["sp_name"].ToString().Length > 0)
                    {
                        this.RunProcess(
                            System.Convert.ToInt32(currentNPScheduleView["process_id"]),
                            currentNPScheduleView["sp_name"].ToString(),
                            System.Convert.ToInt32(currentNPScheduleView["severity"]),
                            true);
                    }
                    else
                    {
                        // Convert.ToInt16 limits process_id on this path to -32768 through 32767.
                        // A larger id throws OverflowException, which the generic catch shows.
                        var npd = new NightlyProcessDTO
                        {
                            AssemblyName = currentNPScheduleView["assembly_name"].ToString(),
                            ProcessID = (int)System.Convert.ToInt16(currentNPScheduleView["process_id"]),
                            Debug = System.Convert.ToBoolean(currentNPScheduleView["debug"]),
                            NPParams = null,
                            ConnectionString = ""
                        };

                        // Blocks until the service returns. No schedule update and no grid reload
                        // follow on this path.
                        System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.NightlyProcesses.NightlyProcessServiceWrapper.RunProcess(npd)).Wait();
                    }
                    this.Cursor = Cursors.Default;
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                Error.Show(ne);
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, se));
            }
            catch (Exception err)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, err));
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        #endregion

        #region cg> private void btnRunAll_Click(object sender, EventArgs e)
        /// <summary>
        /// Delegates to RunAllProcesses, which shows its own errors.
        /// </summary>
        private void btnRunAll_Click(object sender, EventArgs e)
        {
            String CLASS_METHOD = "btnRunAll_Click";

            try
            {
                RunAllProcesses();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                Error.Show(ne);
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, se));
            }
            catch (Exception err)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, err));
            }
        }

        /// <summary>
        /// Reloads the schedule, runs each listed row in order, then reloads again. In check mode,
        /// an empty reloaded list shows a success message and closes the form; otherwise a warning
        /// is shown. An exception on any row ends the loop, leaving the later rows unrun.
        /// </summary>
        private void RunAllProcesses()
        {
            String CLASS_METHOD = "RunAllProcesses()";

            try
            {
                // Reloading first means the loop runs over the current rows, and the total shown
                // in the label stays fixed.
                this.LoadNPSchedule(currentMode);
                for (int i = 0; i < this.grdNPSchedule.DataRows.Count; i++)
                {
                    // Example: the third of five rows shows "Process 3 of 5 ..... Running", then
                    // "..... Done" once it has run.
                    lblProcessRunning.Text = "Process " + (i + 1).ToString() + " of " + this.grdNPSchedule.DataRows.Count.ToString() + " ..... Running";
                    int ProcessId = System.Convert.ToInt32(((Xceed.Grid.DataRow)this.grdNPSchedule.DataRows[i]).Cells["process_id"].Value);
                    // Values come from the grid rows rather than the cached row view, so the
                    // user's selection does not change what runs.
                    string ProcName = ((Xceed.Grid.DataRow)this.grdNPSchedule.DataRows[i]).Cells["sp_name"].Value.ToString();
                    int ProcessSeverityId = System.Convert.ToInt32(((Xceed.Grid.DataRow)this.grdNPSchedule.DataRows[i]).Cells["severity"].Value);
                    if (ProcName.Length > 0)
                    {
                        // LoadSchedule false keeps the grid from being rebound mid-loop, which
                        // would replace DataRows while the loop is still walking it.
                        this.RunProcess(ProcessId, ProcName, ProcessSeverityId, false);
                    }
                    else
                    {
                        var npd = new NightlyProcessDTO
                        {
                            AssemblyName = ((Xceed.Grid.DataRow)this.grdNPSchedule.DataRows[i]).Cells["assembly_name"].Value.ToString(),
                            ProcessID = ProcessId,
                            Debug = System.Convert.ToBoolean(((Xceed.Grid.DataRow)this.grdNPSchedule.DataRows[i]).Cells["debug"].Value),
                            NPParams = null,
                            ConnectionString = ""
                        };

                        System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.NightlyProcesses.NightlyProcessServiceWrapper.RunProcess(npd)).Wait();
                    }
                    lblProcessRunning.Text = "Process " + (i + 1).ToString() + " of " + this.grdNPSchedule.DataRows.Count.ToString() + " ..... Done";
                }

                if (currentMode == NPModes.enuCheck)
                {
                    // This reload also refreshes check mode's list, since RunProcess skips
                    // reloading in that mode.
                    LoadNPSchedule(currentMode);

                    if (this.grdNPSchedule.DataRows.Count == 0)
                    {
                        System.Windows.Forms.MessageBox.Show("All Nightly Processes ran successfully!",
                            "Success");

                        // The grid is empty at this point, so CloseForm closes without asking.
                        this.CloseForm();
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("WARNING: Not all processes ran successfully!  Please try running them again and if they fail again, please call the Solsalio Support Line.",
                            "Failure");
                    }                    
                }
                else
                {
                    LoadNPSchedule(currentMode);
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                Error.Show(ne);
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, se));
            }
            catch (Exception err)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, err));
            }
        }
        #endregion

        #region cg> private void CloseForm()
        /// <summary>
        /// Closes the host. With a non-null Tag it calls Close with the Tag text; without one it
        /// closes ParentForm. In check mode with rows still listed, the user must confirm first,
        /// and answering No leaves the form open.
        /// </summary>
        private void CloseForm()
        {
            string CLASS_METHOD = "CloseForm";
            try
            {
                if (this.currentMode == NPModes.enuCheck)
                {
                    if (this.grdNPSchedule.DataRows.Count > 0)
                    {
                        if (System.Windows.Forms.MessageBox.Show("Are you sure you want to close this Nightly Process window without running the Nightly Processes?",
                            "Close without running?", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                        {
                            if (this.Tag != null)
                            {
                                Close(this.Tag.ToString());
                            }
                            else
                            {
                                this.ParentForm.Close();
                            }
                        }
                    } else {
                        if (this.Tag != null)
                        {
                            Close(this.Tag.ToString());
                        }
                        else
                        {
                            this.ParentForm.Close();
                        }
                    }
                }
                else
                {
                    if (this.Tag != null)
                    {
                        Close(this.Tag.ToString());
                    }
                    else
                    {
                        this.ParentForm.Close();
                    }
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, se);
            }
            catch (Exception err)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, err);
            }
        }
        #endregion

        #region cg> private void btnClose_Click(object sender, EventArgs e)
        /// <summary>
        /// The Close button's path; errors from CloseForm are shown here.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            String CLASS_METHOD = "btnClose_Click";

            try
            {
                CloseForm();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                Error.Show(ne);
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, se));
            }
            catch (Exception err)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, err));
            }
        }
        #endregion	
		
        /// <summary>
        /// The getter returns null and the setter ignores its value.
        /// </summary>
        public string AssemblyName
        {
            get
            {
                return null;
            }
            set
            {
            }
        }
        #endregion
    }
}
