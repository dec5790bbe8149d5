/*
 * Shows one patient's flags and scheduler reminders in a single read-only grid, with toolbar
 * actions for the selected row. Display takes the patient id, a flag collection and a scheduler
 * collection, and fetches each scheduler item again from the scheduler service. BindControls
 * merges both kinds into one FlagMessageCollection ordered by a severity display sequence and
 * binds it to the grid. A CurrencyManager tracks the selected row in currentFlagMessage, and
 * SetIconState enables tools for it. Each tool handler calls a scheduler or flag service
 * synchronously, removes the item from the working collections, rebuilds the grid through
 * BindControls, and closes the view once no rows remain.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

using Solsalio.Common;
using Tortara.Framework.Common;
using Tortara.Framework.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Controls;
using static Tortara.Framework.Common.Forms.Grid;
using ImageViewer = Tortara.Framework.Common.Forms.Grid.ImageViewer;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.App.Resource;
using Xceed.Grid;
using Xceed.Editors;

namespace Solsalio.Client
{
    /// <summary>
    /// Summary description for FlagMessages.
    /// </summary>
    public class FlagMessages : MethCenteredSDIChildDoc
    {
        /// <summary>
        /// Takes apart the wiring that InitForm, BindControls and InitializeComponent set up. The
        /// per-cell handler loop runs first because those cells belong to grdFlags, which is
        /// disposed a few steps later.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1804:RemoveUnusedLocals", MessageId = "obj")]
        protected override void  Dispose( bool disposing )
        {
            if( disposing )
            {
                // InitForm attaches MouseEnter and MouseLeave only to FlagNotes cells, so only
                // those cells are unhooked here.
                foreach (DataRow  obj in grdFlags.DataRows)
                {
                    foreach (DataCell cell in obj.Cells)
                    {
                        if (cell.FieldName == "FlagNotes")
                        {
                            cell.MouseEnter -= new EventHandler(FlagMessages_MouseEnter);
                            cell.MouseLeave -= new EventHandler(cell_MouseLeave);
                        }
                    }
                }
                if( components != null )
                    components.Dispose();

                if (grdFlags != null)
                    grdFlags.Dispose();

                // Only the reference is dropped. The popup dialog is the parent form, and this
                // control does not dispose it.
                this.popupForm = null;

                // cm is the CurrencyManager taken from BindingContext in BindControls. Removing
                // its PositionChanged handler keeps position changes from reaching
                // cmPositionChanged after disposal.
                if (cm != null)
                {
                    cm.PositionChanged -= new EventHandler(cm_PositionChanged);
                    cm = null;
                }

                // _tip is whichever ToolTip was created last, either in Display or in
                // FlagMessages_MouseEnter.
                if (_tip != null)
                    _tip.Dispose();

                // These are the handlers wired in InitializeComponent. grdFlags has already been
                // disposed above when its DataRowsChanged handler is removed.
                this.toolBar.Click -= new EventHandler(this.toolBar_Click);
                toolDelete.Click -= new Xceed.SmartUI.SmartItemClickEventHandler(this.toolDelete_Click);
                toolComplete.Click -= new Xceed.SmartUI.SmartItemClickEventHandler(this.toolComplete_Click);
                toolReschedule.Click -= new Xceed.SmartUI.SmartItemClickEventHandler(this.toolReschedule_Click);
                toolUpdateStatus.Click -= new Xceed.SmartUI.SmartItemClickEventHandler(this.toolUpdateStatus_Click);
                this.btnClose.Click -= new EventHandler(this.btnClose_Click);
                grdFlags.DataRowsChanged -= new EventHandler(this.grdFlags_DataRowsChanged);
            }

            // The base class disposes on both the disposing and the finalizer paths.
            base.Dispose( disposing );
        }

        private ImageList imgList;
        private Xceed.SmartUI.Controls.ToolBar.Tool toolDelete;
        private global::System.ComponentModel.IContainer components;
        private Xceed.SmartUI.Controls.ToolBar.Tool toolComplete;
        private Xceed.SmartUI.Controls.ToolBar.Tool toolReschedule;
        private Xceed.SmartUI.Controls.ToolBar.Tool toolUpdateStatus;

        //Custom Defiend************************************************************

        private PopupDialog popupForm;
        /// <summary>
        /// Pairs with each method's PROCEDURE_NAME in the catch blocks, which push the pair onto
        /// the TortaraException call stack or pass it to a new TortaraException.
        /// </summary>
        private string CLASS_NAME = "FlagMessages";

        private enum gridColumns
        {
            colPatientID = 0,
            colDisplaySequence = 1,
            colHasMultipleAttendees = 2,
            colPatientDisplayID = 3,
            colFlagDate = 4,
            colType = 5,
            colNotes = 6,
            colSchedulerFlagKey = 7,
            colEnteredByDisplayId = 8,
            colFlagType = 9,
            colSeverity = 10,
            colEnteredById = 11,
            colKey = 12,
            colCreatedDate = 13,
            colEnteredByFullName = 14,
            colPhoneExtension = 15,
            colEnteredByWithExt = 16
        }
        private Xceed.SmartUI.Controls.ToolBar.SmartToolBar toolBar;
        /// <summary>
        /// The FlagMessage at cm.Position. BindControls and cmPositionChanged set it; SetIconState
        /// and the tool handlers read it to decide what the selected row is. When the list is empty
        /// it is not cleared and keeps its earlier value.
        /// </summary>
        private Tortara.Framework.WebAPI.Shared.FlagMessage currentFlagMessage;
        /// <summary>
        /// Working list of regular flags. BindControls points it at holdFlags, so both fields refer
        /// to the same collection, and DeleteFlag removes entries from it.
        /// </summary>
        private Tortara.Framework.WebAPI.Shared.FlagCollection FlagsCollection;
        /// <summary>
        /// The grid's data source. BindControls builds a new instance on every call from
        /// FlagsCollection and SchedEventItemInfoCollection.
        /// </summary>
        private Tortara.Framework.WebAPI.Shared.FlagMessageCollection flagMessagesCollection;
        /// <summary>
        /// Working list of scheduler items. BindControls points it at holdSched. Complete,
        /// UpdateStatus, Reschedule, DeleteEvent and NotifyPatient remove the item they acted on,
        /// so the next rebind drops its row.
        /// </summary>
        private Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfoCollection SchedEventItemInfoCollection;
        /// <summary>
        /// InitForm hides grid columns 0 through 19 and sizes columnInfo from this count.
        /// </summary>
        private int gridColumnCount = 20;
        private Tortara.Framework.WebAPI.Core.Shared.Structures.ColumnInfo[] columnInfo;
        private NPanel pnlBottom;
        private NButton btnClose;
        private NPanel pnlFill;
        private NGrid grdFlags;
        private ColumnManagerRow gridFlagsColumnManagerRow;
        private DataRow dataRowTemplate1;

        /// <summary>
        /// The flag list the next BindControls starts from. Display sets it from arguments[1]; the
        /// action methods assign FlagsCollection back to it after editing.
        /// </summary>
        private Tortara.Framework.WebAPI.Shared.FlagCollection holdFlags;
        /// <summary>
        /// The scheduler list the next BindControls starts from. Display sets it from arguments[2];
        /// the action methods assign SchedEventItemInfoCollection back to it.
        /// </summary>
        private Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfoCollection holdSched;
        /// <summary>
        /// Scheduler items fetched one by one from the service in Display; Display is the only code
        /// that fills it. The reschedule, update-status and complete handlers look their item up
        /// here rather than in SchedEventItemInfoCollection, and it is not pruned after an action.
        /// </summary>
        private Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfoCollection _fullSchedColl;
        /// <summary>
        /// Parsed from arguments[0]. Reschedule and CreateNewEvent use it to build the patient
        /// attendee, and NotifyPatient sends it to the service.
        /// </summary>
        private int mlPatientId;
        /// <summary>
        /// Created anew in BindControls for each new data source. A Position of -1 means there is
        /// no current row, and every reader checks for that before indexing cm.List.
        /// </summary>
        private CurrencyManager cm;
        /// <summary>
        /// True only while Display runs its loading steps. It is reset after BindControls and the
        /// first selection sync succeed.
        /// </summary>
        bool isLoading = false;
        private ToolTip _tip;
        /// <summary>
        /// Set from the AppendPhoneExtensionOnFlags preference in each BindControls. InitForm shows
        /// either EnteredByWithStaffExtension or FlagedByWithTime based on it, and never both.
        /// </summary>
        private bool appendPhoneExtension = false;
        /// <summary>
        /// Only builds the controls. Nothing is shown until Display supplies the patient and
        /// collections.
        /// </summary>
        public FlagMessages()
        {
            InitializeComponent();
        }

        #region Component Designer generated code

        /// <summary>
        /// Lays out the toolbar on top, the Close button in a bottom panel and the grid filling the
        /// rest, all inside pnlMain. The grid is read-only, allows one selected row and hides the
        /// row selector pane. Every event handler wired here is removed again in Dispose.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(FlagMessages));
            this.imgList = new System.Windows.Forms.ImageList(this.components);
            this.toolBar = new Xceed.SmartUI.Controls.ToolBar.SmartToolBar(this.components);
            this.toolDelete = new Xceed.SmartUI.Controls.ToolBar.Tool("Delete", 0);
            this.toolComplete = new Xceed.SmartUI.Controls.ToolBar.Tool("Complete", 1);
            this.toolReschedule = new Xceed.SmartUI.Controls.ToolBar.Tool("Reschedule", 2);
            this.toolUpdateStatus = new Xceed.SmartUI.Controls.ToolBar.Tool("Update Status", 2);
            this.pnlBottom = new Tortara.Framework.Controls.NPanel();
            this.btnClose = new Tortara.Framework.Controls.NButton();
            this.pnlFill = new Tortara.Framework.Controls.NPanel();
            this.grdFlags = new Tortara.Framework.Controls.NGrid();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.gridFlagsColumnManagerRow = new Xceed.Grid.ColumnManagerRow();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.toolBar)).BeginInit();
            this.pnlBottom.SuspendLayout();
            this.pnlFill.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdFlags)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridFlagsColumnManagerRow)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlLeftSizable
            // 
            this.pnlLeftSizable.Size = new System.Drawing.Size(0, 320);
            // 
            // pnlRightSizable
            // 
            this.pnlRightSizable.Location = new System.Drawing.Point(512, 1);
            this.pnlRightSizable.Size = new System.Drawing.Size(0, 320);
            // 
            // pnlMain
            // 
            this.pnlMain.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.pnlMain.Controls.Add(this.pnlFill);
            this.pnlMain.Controls.Add(this.pnlBottom);
            this.pnlMain.Controls.Add(this.toolBar);
            this.pnlMain.Location = new System.Drawing.Point(0, 1);
            this.pnlMain.Size = new System.Drawing.Size(512, 320);
            // 
            // pnlTopSizable
            // 
            this.pnlTopSizable.Size = new System.Drawing.Size(512, 1);
            // 
            // pnlBottomSizable
            // 
            this.pnlBottomSizable.Location = new System.Drawing.Point(0, 321);
            this.pnlBottomSizable.Size = new System.Drawing.Size(512, 1);
            // 
            // imgList
            // 
            this.imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList.ImageStream")));
            this.imgList.TransparentColor = System.Drawing.Color.Transparent;
            this.imgList.Images.SetKeyName(0, "");
            this.imgList.Images.SetKeyName(1, "");
            this.imgList.Images.SetKeyName(2, "");
            // 
            // toolBar
            // 
            this.toolBar.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.toolDelete,
            this.toolComplete,
            this.toolReschedule,
            this.toolUpdateStatus});
            this.toolBar.ItemsImageList = this.imgList;
            this.toolBar.Location = new System.Drawing.Point(0, 0);
            this.toolBar.Name = "toolBar";
            this.toolBar.Size = new System.Drawing.Size(512, 26);
            this.toolBar.TabIndex = 0;
            this.toolBar.Click += new System.EventHandler(this.toolBar_Click);
            // 
            // toolDelete
            // 
            this.toolDelete.ImageIndex = 0;
            this.toolDelete.Text = "Delete";
            this.toolDelete.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.toolDelete_Click);
            // 
            // toolComplete
            // 
            this.toolComplete.ImageIndex = 1;
            this.toolComplete.Text = "Complete";
            this.toolComplete.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.toolComplete_Click);
            // 
            // toolReschedule
            // 
            this.toolReschedule.ImageIndex = 2;
            this.toolReschedule.Text = "Reschedule";
            this.toolReschedule.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.toolReschedule_Click);
            // 
            // toolUpdateStatus
            // 
            this.toolUpdateStatus.ImageIndex = 2;
            this.toolUpdateStatus.Text = "Update Status";
            this.toolUpdateStatus.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.toolUpdateStatus_Click);
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlBottom.CanGrowHorizontally = false;
            this.pnlBottom.CanGrowVertically = false;
            this.pnlBottom.Controls.Add(this.btnClose);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.FixedHeight = 0D;
            this.pnlBottom.FixedWidth = 0D;
            this.pnlBottom.HeightFactor = 1D;
            this.pnlBottom.Location = new System.Drawing.Point(0, 284);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(512, 36);
            this.pnlBottom.TabIndex = 1;
            this.pnlBottom.WidthFactor = 1D;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.AssociatedLabel = null;
            this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Close;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClose.Location = new System.Drawing.Point(431, 5);
            this.btnClose.Name = "btnClose";
            this.btnClose.Required = false;
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "&Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // pnlFill
            // 
            this.pnlFill.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlFill.CanGrowHorizontally = false;
            this.pnlFill.CanGrowVertically = false;
            this.pnlFill.Controls.Add(this.grdFlags);
            this.pnlFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFill.FixedHeight = 0D;
            this.pnlFill.FixedWidth = 0D;
            this.pnlFill.HeightFactor = 1D;
            this.pnlFill.Location = new System.Drawing.Point(0, 26);
            this.pnlFill.Name = "pnlFill";
            this.pnlFill.Size = new System.Drawing.Size(512, 258);
            this.pnlFill.TabIndex = 2;
            this.pnlFill.WidthFactor = 1D;
            // 
            // grdFlags
            // 
            this.grdFlags.AllowCellNavigation = false;
            this.grdFlags.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdFlags.DataRowTemplate = this.dataRowTemplate1;
            this.grdFlags.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdFlags.FixedHeaderRows.Add(this.gridFlagsColumnManagerRow);
            this.grdFlags.Location = new System.Drawing.Point(0, 0);
            this.grdFlags.Name = "grdFlags";
            this.grdFlags.ReadOnly = true;
            this.grdFlags.RowSelectorPane.Visible = false;
            this.grdFlags.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdFlags.Size = new System.Drawing.Size(512, 258);
            this.grdFlags.TabIndex = 0;
            this.grdFlags.DataRowsChanged += new System.EventHandler(this.grdFlags_DataRowsChanged);
            // 
            // gridFlagsColumnManagerRow
            // 
            this.gridFlagsColumnManagerRow.BackColor = System.Drawing.Color.WhiteSmoke;
            // 
            // FlagMessages
            // 
            this.Name = "FlagMessages";
            this.Size = new System.Drawing.Size(512, 322);
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.toolBar)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.pnlFill.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdFlags)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridFlagsColumnManagerRow)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Entry point that loads the view. It expects arguments[0] to be the patient id,
        /// arguments[1] a FlagCollection and arguments[2] a SchedEventItemInfoCollection. With no
        /// arguments it returns before any binding. With one or two arguments the indexer throws,
        /// and the general catch wraps the error. BindControls enumerates both hold collections, so
        /// by the time it runs they must be non-null from this call or an earlier one.
        /// </summary>
        public override void Display(params object[] arguments)
        {
            string PROCEDURE_NAME = "Display";

            try
            {
                isLoading = true;
                // Created up front so that cell_MouseLeave and Dispose have a tooltip instance
                // even before the mouse has entered any notes cell.
                _tip = new ToolTip();
                // A PopupDialog parent, or a form derived from it, sets popupForm; any other parent
                // takes the else branch, and popupForm stays null.
                if (this.ParentForm is PopupDialog)
                {
                    this.popupForm = (PopupDialog) this.ParentForm;
                    // Both casts require the SDI parent to be a MainForm. MainSDIForm supplies the
                    // app object, preferences and dialogs used throughout this class.
                    this.MainSDIForm = (MainForm)this.popupForm.SdiParent;
                }
                else
                {
                    this.MainSDIForm = (MainForm)this.SdiParent;
                }
                // Returning here leaves cm null and the grid empty, and isLoading stays true.
                if (arguments.Length == 0) { return; }
                
                // Goes through ToString, so either an int or a numeric string works. Anything else
                // throws FormatException, which the general catch wraps.
                this.mlPatientId = int.Parse(arguments[0].ToString());
                // A null entry leaves holdFlags as it was, so a later call can pass null to keep
                // the flags from an earlier call.
                if (arguments[1] != null)
                {
                    this.holdFlags = (Tortara.Framework.WebAPI.Shared.FlagCollection)arguments[1];
                }

                if (arguments[2] != null)
                {
                    this.holdSched = (Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfoCollection)arguments[2];
                    // Rebuilt from scratch on every Display, with one GetEventItem service call
                    // per item in holdSched. Task.Run moves each call to the thread pool, and
                    // .Result blocks the UI thread until that call returns. Three reminders
                    // therefore mean three sequential round trips before the grid appears. A
                    // failed call surfaces as an AggregateException, which the general catch
                    // wraps.
                    this._fullSchedColl = new Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfoCollection();
                    foreach (Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfo item in this.holdSched)
                    {
                        _fullSchedColl.Add(System.Threading.Tasks.Task.Run(() =>
                        {
                            return Tortara.Framework.WebAPI.Client.ServiceWrappers.Notifications.Scheduler.SchedEventItemInfoServiceWrapper.GetEventItem(item.EventItemQueueId, 0);
                        }).Result);
                    }
                }

                // The order matters. BindControls creates cm, and cmPositionChanged reads
                // cm.Position to select the grid row and set the toolbar state.
                BindControls();
                cmPositionChanged();
                isLoading = false;
            }
            catch (TortaraException e)
            { e.CallStack.Push(CLASS_NAME, PROCEDURE_NAME); throw (e); }
            catch (Microsoft.Data.SqlClient.SqlException e)
            { throw new TortaraException(string.Empty, CLASS_NAME, PROCEDURE_NAME, e); }
            catch (Exception e)
            { throw new TortaraException(string.Empty, CLASS_NAME, PROCEDURE_NAME, e); }
        }

        /// <summary>
        /// Rebuilds the whole grid from holdFlags and holdSched. It maps each item's severity code
        /// to a display sequence from the severity code table and orders by that sequence. It then
        /// adds phone extensions if the preference asks for them, binds the list and recreates the
        /// grid columns through InitForm. Every action handler calls it after changing the working
        /// collections.
        /// </summary>
        private void BindControls()
        {
            string PROCEDURE_NAME = "BindControls";

            try
            {
                // The old rows and binding are dropped before the new collection is attached, so
                // nothing from the previous list survives a rebind.
                grdFlags.Clear();
                grdFlags.DataSource = null;
                grdFlags.DataBindings.Clear();

                this.flagMessagesCollection = new Tortara.Framework.WebAPI.Shared.FlagMessageCollection();
                // This is a reference assignment, so FlagsCollection and holdFlags name the same
                // collection afterwards. The same holds for the scheduler pair on the next line.
                this.FlagsCollection = this.holdFlags;
                this.SchedEventItemInfoCollection = this.holdSched;

                // Setting codeType selects which code table CurrentCodeTableItemCollection
                // returns, so it has to happen before the read on the next line.
                this.MainSDIForm.appObject.CodeTables.codeType = (int)MethEnumerators.CodeTableTypes.ctSeverityTypes;
                Tortara.Framework.Common.CodeTableItemCollection codeTableColl = this.MainSDIForm.appObject.CodeTables.CurrentCodeTableItemCollection;
                // Each pair holds a severity code ID and that code's ExtraFieldValue converted to
                // int, which is used as the display sequence. A null value converts to 0, and a
                // non-numeric string throws.
                var severityList = new List<Tuple<int, int>>();
                foreach (Tortara.Framework.Common.CodeTableItem item in codeTableColl)
                {
                    severityList.Add(new Tuple<int, int>(item.ID, Convert.ToInt32(item.ExtraFieldValue)));
                }

                var tempColl = new FlagMessageCollection();
                foreach (var flag in this.FlagsCollection)
                {
                    // Single() requires exactly one FlagSeverity code entry whose ID equals the
                    // flag's SeverityType; a missing or duplicated entry throws, and the catch
                    // below rethrows it wrapped in a TortaraException, so nothing is shown.
                    int sequence = severityList.Where(s => s.Item1 == flag.SeverityType).Single().Item2;
                    flag.DisplaySequence = sequence; 
                    tempColl.Add(flag);
                }

                // Scheduler items look up their sequence by ReminderSeverityId, with the same
                // exactly-one-match rule as flags. The sequence is stored in
                // FlagMessageDisplaySequence.
                foreach (var sched in this.SchedEventItemInfoCollection)
                {
                    var seq = severityList.Where(s => s.Item1 == sched.ReminderSeverityId).Single().Item2;
                    sched.FlagMessageDisplaySequence = seq; 
                    tempColl.Add(sched);
                }

                // Orders by DisplaySequence with the highest first, breaking ties by ascending ID.
                // For example, items (sequence 3, ID 7), (1, 2) and (3, 5) come out as (3,5),
                // (3,7), (1,2).
                this.flagMessagesCollection.AddRange(tempColl.OrderByDescending(i => i.DisplaySequence).ThenBy(x => x.ID));

                //Attach Flag the Entered By With Extension
                appendPhoneExtension = this.MainSDIForm.appObject.Preferences.GetBoolPreference("AppendPhoneExtensionOnFlags");
                // Each message whose EnteredById is positive costs one extra service round trip in
                // GetPhoneExtension.
                if (appendPhoneExtension == true)
                {
                    foreach (Tortara.Framework.WebAPI.Shared.FlagMessage flag in this.flagMessagesCollection)
                    {
                        flag.PhoneExtension = GetPhoneExtension(flag.EnteredById);
                    }
                }
                //Should the Flags Sort Newest to Oldest
                if (this.MainSDIForm.appObject.Preferences.HasPreference("FlagSortNewestToOldest") && this.MainSDIForm.appObject.Preferences.GetBoolPreference("FlagSortNewestToOldest") == true)
                {
                    // Applied after the severity ordering, and only when the preference exists and
                    // is true. A missing preference keeps the severity order.
                    this.flagMessagesCollection.SortNewestToOldest();
                }

                grdFlags.DataSource = this.flagMessagesCollection;
                // BindingContext returns the manager for this data source and member. Its Position
                // is -1 when the list is empty.
                this.cm = (CurrencyManager)this.BindingContext[grdFlags.DataSource, grdFlags.DataMember];
                // Each rebind hooks the new manager. Dispose unhooks only the manager held in cm
                // at that time.
                this.cm.PositionChanged += new EventHandler(this.cm_PositionChanged);
                if (this.cm.Position >= 0)
                    this.currentFlagMessage = (Tortara.Framework.WebAPI.Shared.FlagMessage)this.cm.List[this.cm.Position];

                // This runs before InitForm, which disables the toolbar again. The SetIconState
                // call at the end of InitForm therefore sets the final toolbar state.
                this.SetIconState();

                this.InitForm();
            }
            catch (TortaraException e)
            { e.CallStack.Push(CLASS_NAME, PROCEDURE_NAME); throw (e); }
            catch (Microsoft.Data.SqlClient.SqlException e)
            { throw new TortaraException(string.Empty, CLASS_NAME, PROCEDURE_NAME, e); }
            catch (Exception e)
            { throw new TortaraException(string.Empty, CLASS_NAME, PROCEDURE_NAME, e); }
        }

        /// <summary>
        /// Returns the phone extension for the user id p. A non-positive id returns an empty string
        /// without calling the service. Otherwise it reads phone_extension from the first row of
        /// the first table. A database null converts to an empty string. A result with no rows
        /// throws, and the general catch wraps the error.
        /// </summary>
        private string GetPhoneExtension(int p)
        {
            string PROCEDURE_NAME = "GetPhoneExtension";

            try
            {
                if (p > 0)
                {
                    return Convert.ToString(System.Threading.Tasks.Task.Run(() =>
                    {
                        return Tortara.Framework.WebAPI.Client.ServiceWrappers.RemoteDataAccessServiceWrapper.GetData("common_get_user_phone_extension_p", false, p);
                    }).Result.Tables[0].Rows[0]["phone_extension"]);
                }
                else
                {
                    return "";
                }
            }
            catch (TortaraException e)
            { e.CallStack.Push(CLASS_NAME, PROCEDURE_NAME); throw (e); }
            catch (Microsoft.Data.SqlClient.SqlException e)
            { throw new TortaraException(string.Empty, CLASS_NAME, PROCEDURE_NAME, e); }
            catch (Exception e)
            { throw new TortaraException(string.Empty, CLASS_NAME, PROCEDURE_NAME, e); }
        }

        /// <summary>
        /// Sets up the grid's columns and cell viewers for the freshly bound list, and hooks the
        /// tooltip handlers on the notes cells. It ends by setting the toolbar state, after
        /// disabling the toolbar at the start.
        /// </summary>
        private void InitForm()
        {
            string PROCEDURE_NAME = "InitForm";

            try
            {
                // Disabled for the length of the rebuild. SetIconState at the end re-enables
                // whatever tools apply to the current row.
                this.toolBar.Enabled = false;

                this.columnInfo = new Tortara.Framework.WebAPI.Core.Shared.Structures.ColumnInfo[gridColumnCount];

                // BeginInit and EndInit wrap all column and row changes so the grid applies them
                // together.
                this.grdFlags.BeginInit();
                // Hides whatever columns sit at positions 0 through 19 and moves them to visible
                // index 0. Only the columns added explicitly below end up visible.
                for (int i = 0; i < gridColumnCount; i++)
                {
                    this.grdFlags.Columns[i].Visible = false;
                    this.grdFlags.Columns[i].VisibleIndex = 0;
                }

                //image lists
                ImageViewer iviewSeverity = new ImageViewer(32, 32);
                // Each ImageViewer maps an integer cell value to an icon. Severity uses keys 1
                // through 5 and FlagType uses keys 0 through 6. FlagType 0 gets the scheduler
                // icon, and keys 1 through 6 share the patient-flag icon.
                ImageViewer iviewType = new ImageViewer(32, 32);

                ImageViewer iviewUserGroup = new ImageViewer(32, 32);
                iviewSeverity.addImage(1, ResourceManagment.GetIcon("stop"));
                iviewSeverity.addImage(4, ResourceManagment.GetIcon("payments"));
                iviewSeverity.addImage(2, ResourceManagment.GetIcon("med_severity"));
                iviewSeverity.addImage(3, ResourceManagment.GetIcon("Symbol_Question"));
                iviewSeverity.addImage(5, ResourceManagment.GetIcon("NoCheckIn2"));

                iviewType.addImage(0, ResourceManagment.GetIcon("scheduler"));
                iviewType.addImage(1, ResourceManagment.GetIcon("patient_flags"));
                iviewType.addImage(2, ResourceManagment.GetIcon("patient_flags"));
                iviewType.addImage(3, ResourceManagment.GetIcon("patient_flags"));
                iviewType.addImage(4, ResourceManagment.GetIcon("patient_flags"));
                iviewType.addImage(5, ResourceManagment.GetIcon("patient_flags"));
                iviewType.addImage(6, ResourceManagment.GetIcon("patient_flags"));

                // HasMultipleAttendees cells show the user icon for key 0 and the group icon for
                // key 1.
                iviewUserGroup.addImage(0, Tortara.Framework.Resource.ResourceManagement.GetIcon("user"));
                iviewUserGroup.addImage(1, Tortara.Framework.App.Resource.ResourceManagment.GetIcon("group"));

                grdFlags.HeaderRows.Add(new ColumnManagerRow());

                // The columns below bind by property name to the FlagMessage items. The Title,
                // VisibleIndex and Width set on each decide how they look.
                DataBoundColumn colSeverity = new DataBoundColumn("Severity");
                grdFlags.Columns.Add(colSeverity);
                grdFlags.Columns["Severity"].Visible = true;
                grdFlags.Columns["Severity"].Title = "Severity";
                grdFlags.Columns["Severity"].VisibleIndex = 1;
                grdFlags.Columns["Severity"].CellViewer = iviewSeverity;
                grdFlags.Columns["Severity"].HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;
                grdFlags.Columns["Severity"].Width = 60;

                DataBoundColumn colFlagBy = new DataBoundColumn("EnteredByDisplayId");
                grdFlags.Columns.Add(colFlagBy);
                grdFlags.Columns["EnteredByDisplayId"].Visible = false;
                grdFlags.Columns["EnteredByDisplayId"].Title = "EnteredBy";
                grdFlags.Columns["EnteredByDisplayId"].VisibleIndex = 2;
                grdFlags.Columns["EnteredByDisplayId"].Width = 90;

                // Width is capped at 210. Longer notes can be read in the balloon tooltip that the
                // MouseEnter handler hooked below shows.
                DataBoundColumn colFlagNotes = new DataBoundColumn("FlagNotes");
                grdFlags.Columns.Add(colFlagNotes);
                grdFlags.Columns["FlagNotes"].Visible = true;
                grdFlags.Columns["FlagNotes"].Title = "Flag Notes/Scheduler Comments";
                grdFlags.Columns["FlagNotes"].VisibleIndex = 3;
                grdFlags.Columns["FlagNotes"].Width = 210;
                grdFlags.Columns["FlagNotes"].MaxWidth = 210;

                // Shown only when phone extensions were loaded in BindControls. The
                // FlagedByWithTime column below uses the opposite condition.
                DataBoundColumn colEnteredByExt = new DataBoundColumn("EnteredByWithStaffExtension");
                grdFlags.Columns.Add(colEnteredByExt);
                if (appendPhoneExtension == true)
                {
                    grdFlags.Columns["EnteredByWithStaffExtension"].Visible = true;
                }
                else
                {
                    grdFlags.Columns["EnteredByWithStaffExtension"].Visible = false;
                }
                grdFlags.Columns["EnteredByWithStaffExtension"].Title = "Flag Notes/Scheduler Comments";
                grdFlags.Columns["EnteredByWithStaffExtension"].VisibleIndex = 3;
                grdFlags.Columns["EnteredByWithStaffExtension"].Width = 90;
                grdFlags.Columns["EnteredByWithStaffExtension"].MaxWidth = 90;

                DataBoundColumn colFlagType = new DataBoundColumn("FlagType");
                grdFlags.Columns.Add(colFlagType);
                grdFlags.Columns["FlagType"].Visible = true;
                grdFlags.Columns["FlagType"].Title = "Flag Type";
                grdFlags.Columns["FlagType"].VisibleIndex = 4;
                grdFlags.Columns["FlagType"].CellViewer = iviewType;
                grdFlags.Columns["FlagType"].HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;
                grdFlags.Columns["FlagType"].Width = 60;

                DataBoundColumn colHasMultipleAttendees = new DataBoundColumn("HasMultipleAttendees");
                grdFlags.Columns.Add(colHasMultipleAttendees);
                grdFlags.Columns["HasMultipleAttendees"].Visible = true;
                grdFlags.Columns["HasMultipleAttendees"].Title = "Group/User";
                grdFlags.Columns["HasMultipleAttendees"].VisibleIndex = 5;
                grdFlags.Columns["HasMultipleAttendees"].CellViewer = iviewUserGroup;
                grdFlags.Columns["HasMultipleAttendees"].HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;
                grdFlags.Columns["HasMultipleAttendees"].Width = 70;

                DataBoundColumn colenteredbyFull = new DataBoundColumn("EnteredByFullName");
                grdFlags.Columns.Add(colenteredbyFull);
                grdFlags.Columns["EnteredByFullName"].Visible = false;
                grdFlags.Columns["EnteredByFullName"].Title = "Entered By";
                grdFlags.Columns["EnteredByFullName"].VisibleIndex = 0;
                grdFlags.Columns["EnteredByFullName"].HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;
                grdFlags.Columns["EnteredByFullName"].Width = 90;

                // This column stays hidden. The grid's own sort direction on it is set to
                // ascending.
                DataBoundColumn displaySequence = new DataBoundColumn("DisplaySequence");
                grdFlags.Columns.Add(displaySequence);
                grdFlags.Columns["DisplaySequence"].Visible = false;
                grdFlags.Columns["DisplaySequence"].Title = "Entered By";
                grdFlags.Columns["DisplaySequence"].VisibleIndex = 0;
                grdFlags.Columns["DisplaySequence"].HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;
                grdFlags.Columns["DisplaySequence"].Width = 90;
                grdFlags.Columns["DisplaySequence"].SortDirection = Xceed.Grid.SortDirection.Ascending;

                // This column takes the entered-by slot when extensions are off, so exactly one
                // entered-by column is visible.
                DataBoundColumn colenteredbyWithTime = new DataBoundColumn("FlagedByWithTime");
                grdFlags.Columns.Add(colenteredbyWithTime);
                if (appendPhoneExtension == false) //Only show this when appendphone extension is false
                {
                    grdFlags.Columns["FlagedByWithTime"].Visible = true;
                }
                else
                {
                    grdFlags.Columns["FlagedByWithTime"].Visible = false;
                }
                grdFlags.Columns["FlagedByWithTime"].Title = "Entered By";
                grdFlags.Columns["FlagedByWithTime"].VisibleIndex =2;
                grdFlags.Columns["FlagedByWithTime"].HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;
                grdFlags.Columns["FlagedByWithTime"].Width = 90;


                // Row height is set to 60 for every bound row. Only FlagNotes cells get the enter
                // and leave handlers, which Dispose removes by the same field-name test.
                for (int r = 0; r < grdFlags.DataRows.Count; r++)
                {
                    grdFlags.DataRows[r].Height = 60;

                    foreach (DataCell cell in grdFlags.DataRows[r].Cells)
                    {
                        if (cell.FieldName == "FlagNotes")
                        {
                            cell.MouseEnter += new EventHandler(FlagMessages_MouseEnter);
                            cell.MouseLeave += new EventHandler(cell_MouseLeave);
                        }
                    }
                }

                this.grdFlags.EndInit();

                this.SetIconState();
            }
            catch (TortaraException e)
            { e.CallStack.Push(CLASS_NAME, PROCEDURE_NAME); throw (e); }
            catch (Microsoft.Data.SqlClient.SqlException e)
            { throw new TortaraException(string.Empty, CLASS_NAME, PROCEDURE_NAME, e); }
            catch (Exception e)
            { throw new TortaraException(string.Empty, CLASS_NAME, PROCEDURE_NAME, e); }
        }

        /// <summary>
        /// Hides and clears the current tooltip when the pointer leaves a notes cell. As an event
        /// handler it shows any error through Error.Show instead of rethrowing it.
        /// </summary>
        private void cell_MouseLeave(object sender, EventArgs e)
        {
            string PROCEDURE_NAME = "cell_MouseLeave";
            try
            {
                if (_tip != null)
                {
                    _tip.Active = false;
                    _tip.RemoveAll();
                }
            }
            catch (TortaraException ex)
            { ex.CallStack.Push(CLASS_NAME, PROCEDURE_NAME); Tortara.Framework.Common.Error.Show((Exception) ex); }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            { Tortara.Framework.Common.Error.Show((Exception) new TortaraException(string.Empty, CLASS_NAME, PROCEDURE_NAME, ex)); }
            catch (Exception ex)
            { Tortara.Framework.Common.Error.Show((Exception) new TortaraException(string.Empty, CLASS_NAME, PROCEDURE_NAME, ex)); }
        }
        
        /// <summary>
        /// Shows the hovered notes cell's full text as a steel-blue balloon tooltip. The tooltip is
        /// attached to the whole grid control, not to the cell. A new ToolTip replaces _tip on
        /// every enter. A null cell value throws on ToString, and the error goes to Error.Show.
        /// </summary>
        private void FlagMessages_MouseEnter(object sender, EventArgs e)
        {
            string PROCEDURE_NAME = "FlagMessages_MouseEnter";

            try
            {
                string tempText = "";

                tempText = ((DataCell)sender).Value.ToString();

                _tip = new ToolTip();
                _tip.BackColor = System.Drawing.Color.SteelBlue;
                _tip.IsBalloon = true;
                _tip.Active = true;
                _tip.SetToolTip(this.grdFlags, tempText);
            }
            catch (TortaraException ne)
            { ne.CallStack.Push(CLASS_NAME, PROCEDURE_NAME); Tortara.Framework.Common.Error.Show((Exception)ne); }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            { Tortara.Framework.Common.Error.Show((Exception)new TortaraException(string.Empty, CLASS_NAME, PROCEDURE_NAME, ex)); }
            catch (Exception ex)
            { Tortara.Framework.Common.Error.Show((Exception)new TortaraException(string.Empty, CLASS_NAME, PROCEDURE_NAME, ex)); }
        }

        /// <summary>
        /// Closes the hosting popup when Display found one. Otherwise it closes this document
        /// through the base Close overload, using the Tag text, which must be non-null.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void Close()
        {
            string PROCEDURE_NAME = "Close";

			try
			{
				if (popupForm != null)
					popupForm.Close();
				else
					this.Close(this.Tag.ToString());
			}
			catch(TortaraException e)
			{	e.CallStack.Push(CLASS_NAME, PROCEDURE_NAME); throw(e);		}
			catch(Microsoft.Data.SqlClient.SqlException e)
			{	throw new TortaraException(string.Empty, CLASS_NAME, PROCEDURE_NAME ,e);	}
			catch(Exception e)
			{	throw new TortaraException(string.Empty, CLASS_NAME, PROCEDURE_NAME ,e);	}
		}
	
		#region Event Handlers

        /// <summary>
        /// Event-handler wrapper around Close that shows errors instead of rethrowing them.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
		{
			string PROCEDURE_NAME = "btnClose_Click";

			try
			{
				Close();
			}
            catch (TortaraException ne)
            { ne.CallStack.Push(CLASS_NAME, PROCEDURE_NAME); Tortara.Framework.Common.Error.Show((Exception)ne); }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            { Tortara.Framework.Common.Error.Show((Exception)new TortaraException(string.Empty, CLASS_NAME, PROCEDURE_NAME, ex)); }
            catch (Exception ex)
            { Tortara.Framework.Common.Error.Show((Exception)new TortaraException(string.Empty, CLASS_NAME, PROCEDURE_NAME, ex)); }
		}

		/// <summary>
		/// Runs on every CurrencyManager position change. It shows errors itself because an
		/// exception must not escape an event handler.
		/// </summary>
		protected void cm_PositionChanged(Object sender, EventArgs e)
		{
			string PROCEDURE_NAME = "cm_PositionChanged()";

			try
			{
				cmPositionChanged();
			}
			catch ( TortaraException ne)
			{	ne.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);	Tortara.Framework.Common.Error.Show((Exception) ne);	}
            catch (Microsoft.Data.SqlClient.SqlException ex)
            { Tortara.Framework.Common.Error.Show((Exception)new TortaraException(string.Empty, CLASS_NAME, PROCEDURE_NAME, ex)); }
			catch ( Exception ex)
			{	Tortara.Framework.Common.Error.Show((Exception) new TortaraException(string.Empty,CLASS_NAME,PROCEDURE_NAME,ex));	}
		}

        #endregion


        /// <summary>
        /// Keeps the grid selection, currentFlagMessage and the toolbar in step with cm.Position. A
        /// grid row is selected only when the position falls inside the grid's DataRows range.
        /// currentFlagMessage comes from cm.List at that position.
        /// </summary>
        private void cmPositionChanged()
        {
            string PROCEDURE_NAME = "cmPositionChanged";

            try
            {
                this.grdFlags.SelectedRows.Clear();
                if (this.cm.Position >= 0)
                {
                    if (this.grdFlags.DataRows.Count > 0 && this.cm.Position < this.grdFlags.DataRows.Count)
                        this.grdFlags.SelectedRows.Add(this.grdFlags.DataRows[this.cm.Position]);
                }
                if (this.cm.Position >= 0)
                    this.currentFlagMessage = (Tortara.Framework.WebAPI.Shared.FlagMessage)this.cm.List[this.cm.Position];
                this.SetIconState();
            }
            catch (TortaraException ne)
            { ne.CallStack.Push(CLASS_NAME, PROCEDURE_NAME); throw(ne); }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            { throw new TortaraException(string.Empty,CLASS_NAME,PROCEDURE_NAME,ex); }
            catch (Exception ex)
            { throw new TortaraException(string.Empty,CLASS_NAME,PROCEDURE_NAME,ex); }
        }

        /// <summary>
        /// Enables the toolbar tools for the kind of message that is current. Message types other
        /// than the two handled in the switch leave the tools as they were. The inactive check at
        /// the end overrides both cases.
        /// </summary>
        private void SetIconState()
        {
            string PROCEDURE_NAME = "SetIconState";

            try
            {
                CommonEnumerators.FlagMessagesType flagMsgType = CommonEnumerators.FlagMessagesType.enuRegularFlag;
                if (this.cm.Position >= 0)
                {
                    flagMsgType = this.currentFlagMessage.FlagMessageType;

                    switch (flagMsgType)
                    {
                        // Flags with isSystem set disable the whole toolbar, so system flags
                        // cannot be acted on here.
                        case CommonEnumerators.FlagMessagesType.enuRegularFlag:
                            if (this.currentFlagMessage.isSystem == false)
                            {
                                this.toolBar.Enabled = true;
                                this.toolComplete.Enabled = false;
                                this.toolReschedule.Enabled = false;
                                this.toolUpdateStatus.Enabled = false;
                                // Plain flags can only be deleted, and only with delete permission
                                // on the scheduled events security object (73).
                                this.toolDelete.Enabled = (((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SecurityAccessCollection.HasDeletePermission(1, 73));
                                this.toolDelete.Text = "Delete";
                            }
                            else
                            {
                                this.toolBar.Enabled = false;
                            }
                            break;
                        // Scheduler rows reuse the Delete tool, relabelled Notify. A
                        // single-attendee item enables Complete and disables Notify; a
                        // multi-attendee item does the reverse. Reschedule is always enabled for
                        // scheduler rows. Update Status depends on the item's EditPermission.
                        case CommonEnumerators.FlagMessagesType.enuSchedulerFlag:
                            this.toolBar.Enabled = true;
                            this.toolDelete.Enabled = true;

                            int schedulerID = currentFlagMessage.SchedulerFlagKey;
                            if (currentFlagMessage.HasMultipleAttendees == false)
                            {
                                this.toolComplete.Enabled = true;
                                this.toolDelete.Enabled = false;
                            }
                            else
                            {
                                this.toolComplete.Enabled = false;
                                this.toolDelete.Enabled = true;
                            }
                            this.toolReschedule.Enabled = true;
                            // The item is looked up by SchedulerFlagKey in
                            // SchedEventItemInfoCollection, not in _fullSchedColl.
                            if (this.SchedEventItemInfoCollection.GetSchedEventItem(schedulerID).EditPermission == true)
                            {
                                this.toolUpdateStatus.Enabled = true;
                            }
                            else
                            {
                                this.toolUpdateStatus.Enabled = false;
                            }
                            this.toolDelete.Text = "Notify";
                            break;
                    }
                    // An inactive main form disables the whole toolbar whatever the row type.
                    if (this.MainSDIForm.isInactive == true)
                    {
                        this.toolBar.Enabled = false;
                    }
                }
                else
                {
                    // With no current row, the four tools are disabled one by one, and
                    // toolBar.Enabled itself is left unchanged.
                    this.toolComplete.Enabled = this.toolDelete.Enabled = this.toolReschedule.Enabled = this.toolUpdateStatus.Enabled = false;
                }
            }
            catch (TortaraException ne)
            { ne.CallStack.Push(CLASS_NAME, PROCEDURE_NAME); throw (ne); 
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            { throw new TortaraException(string.Empty, CLASS_NAME, PROCEDURE_NAME, ex); }
            catch (Exception ex)
            { throw new TortaraException(string.Empty, CLASS_NAME, PROCEDURE_NAME, ex); }
        }

        /// <summary>
        /// Marks a scheduler item complete through the service and returns true only when the
        /// service reports success. It can first move the item's dates to today, and it can offer
        /// to schedule a follow-up afterwards. A finished item or a cancelled prompt returns false
        /// without a service call.
        /// </summary>
        private bool Complete(Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfo eventItem)
        {
            string PROCEDURE_NAME = "Complete()";
            try
            {
                // This depends on the numeric order of EventStatus: every value greater than
                // rescheduled counts as finished.
                if (eventItem.StatusId > (int)MethEnumerators.EventStatus.rescheduled)
                {
                    return false;
                }
                // Dates are synced only when the preference is on and the item is not due today.
                // Yes syncs and No completes as scheduled. Cancel aborts, and the default button
                // is No.
                bool syncDates = false;
                if (this.MainSDIForm.appObject.Preferences.GetBoolPreference("PromptToSyncDatesWhenCompletingEvent"))
                {
                    if (DateTime.Today != eventItem.StartDueDateTime.Date)
                    {
                        DialogResult result = MessageBox.Show(string.Format("This event was originally scheduled for {0:d}.  Would you like to change the Scheduled Date to today when marking this event as Completed?", eventItem.StartDueDateTime), "Synchronize Dates?", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                        if (result == DialogResult.Yes)
                        {
                            syncDates = true;
                        }
                        else if (result == DialogResult.Cancel)
                        {
                            return false;
                        }
                    }
                }
                if (syncDates)
                {
                    // Keeps the original length and time of day but moves the item to today. For
                    // example, 09:30 to 10:15 on an earlier day is 0.03125 days. The new start is
                    // today at 09:30:00 and the new end is today at 10:15, with seconds dropped.
                    double eventDuration = (eventItem.EndDueDateTime - eventItem.StartDueDateTime).TotalDays;
                    DateTime newStartDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, eventItem.StartDueDateTime.Hour, eventItem.StartDueDateTime.Minute, 0);
                    DateTime newEndDate = newStartDate.AddDays(eventDuration);
                    // The reschedule result is discarded. Completion goes ahead once the call
                    // returns without throwing.
                    _ = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Notifications.Scheduler.SchedEventItemInfoServiceWrapper.Reschedule(eventItem.EventItemQueueId, newStartDate, newEndDate, this.MainSDIForm.appObject.UserID)).Result;
                }

                int result2 = System.Threading.Tasks.Task.Run(() =>
                {
                    return Tortara.Framework.WebAPI.Client.ServiceWrappers.Notifications.Scheduler.SchedEventItemInfoServiceWrapper.Complete(eventItem.EventItemQueueId, (short)MethEnumerators.EventStatus.complete, this.MainSDIForm.appObject.UserID, eventItem.FollowupScheduleEventObjectId);

                }).Result;

                // The item is dropped from the local list only when result2 is 0, so it leaves the
                // grid on the next rebind.
                // 0 is the service's success value.
                if (result2 == 0)
                {
                    // The item passed in comes from _fullSchedColl, a separate collection. It is
                    // therefore found again by EventItemQueueId in SchedEventItemInfoCollection
                    // before removal.
                    this.SchedEventItemInfoCollection.Remove(this.SchedEventItemInfoCollection.GetSchedEventItem(eventItem.EventItemQueueId));
                    this.holdFlags = this.FlagsCollection;
                    this.holdSched = this.SchedEventItemInfoCollection;

                    // A follow-up is offered only when the item names a positive follow-up object
                    // id. The follow-up gets the current time as both start and end.
                    if (eventItem.FollowupScheduleEventObjectId > 0)
                    {
                        if (MessageBox.Show("This event has a Followup event. Do you want to schedule the Follow-up event?", "Confirm Follow-up?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            CreateFollowupEvent(DateTime.Now, DateTime.Now, eventItem.FollowupScheduleEventObjectId, eventItem);
                        }
                    }
                    return true; 
                }
                
                return false;
            }
            catch (TortaraException ne)
            { ne.CallStack.Push(CLASS_NAME, PROCEDURE_NAME); throw (ne); }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            { throw new TortaraException(string.Empty, CLASS_NAME, PROCEDURE_NAME, ex); }
            catch (Exception ex)
            { 
                throw new TortaraException(string.Empty, CLASS_NAME, PROCEDURE_NAME, ex); }
        }

        /// <summary>
        /// Opens a new ScheduledEvent dialog for the given event object. The patient is its only
        /// attendee, and the current user is both responsible and assigning. It returns true only
        /// when the dialog ends with OK.
        /// </summary>
        private bool CreateNewEvent(DateTime startDateTime, DateTime endDateTime, int schedEventObjectId)
        {
            string PROCEDURE_NAME = "CreateNewEvent()";
            try
            {
                Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfo eventItem = new Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfo();
                eventItem.ScheduledEventObjectId = schedEventObjectId;
                Tortara.Framework.WebAPI.Shared.Scheduler.Attendee attend = new Tortara.Framework.WebAPI.Shared.Scheduler.Attendee();

                string displayId = Solsalio.Common.Common.GetClientDisplayId(this.MainSDIForm.Server, this.mlPatientId);

                attend.Key = this.mlPatientId.ToString();
                attend.DisplayId = displayId;
                attend.GroupDetailID = 3;
                attend.ShortDescription = "P";
                attend.Description = Solsalio.Common.Common.GetNameFromActualId(this.MainSDIForm.Server, this.mlPatientId);
                eventItem.AttendeeCollection.Add(attend);
                eventItem.ScheduledEventObjectId = schedEventObjectId;
                eventItem.StartDueDateTime = startDateTime;
                eventItem.EndDueDateTime = endDateTime;
                // The round trip through ToString and Parse uses the current culture and drops
                // sub-second precision from the first-occurrence dates.
                eventItem.FirstEventItemStartDueDate = DateTime.Parse(eventItem.StartDueDateTime.ToString());
                eventItem.FirstEventItemEndDueDate = DateTime.Parse(eventItem.EndDueDateTime.ToString());
                eventItem.EndOfRecurrence = DateTime.Now;
                eventItem.ResponsibleUserId = SdiParent.appObject.UserID;
                eventItem.AssignedById = SdiParent.appObject.UserID;

                // The wait cursor is restored after the modal dialog returns. An exception from
                // the dialog skips the restore.
                this.Cursor = Cursors.WaitCursor;
                DialogResult result = this.MainSDIForm.ShowDialogDoc("Solsalio.Client.ScheduledEvent", "ScheduledEvent", 0, false, 0, 0, Solsalio.Common.MethEnumerators.ScheduledEventModes.newMode, eventItem);
                this.Cursor = Cursors.Default;
                if (result == DialogResult.OK)
                {
                    return true;
                }
                return false;
            }
            catch (TortaraException ne)
            { ne.CallStack.Push(CLASS_NAME, PROCEDURE_NAME); throw(ne); }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            { throw new TortaraException(string.Empty, CLASS_NAME, PROCEDURE_NAME, ex); }
            catch (Exception ex)
            { throw new TortaraException(string.Empty, CLASS_NAME, PROCEDURE_NAME, ex); }
        }

        /// <summary>
        /// Opens a new ScheduledEvent dialog for a follow-up of parentEvent. It ignores the dialog
        /// result and returns true unless an exception is thrown.
        /// </summary>
        private bool CreateFollowupEvent(DateTime startDateTime, DateTime endDateTime, int schedEventObjectId, Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfo parentEvent)
        {
            string PROCEDURE_NAME = "CreateNewEvent()";
            try
            {
                Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfo eventItem = new Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfo();

                eventItem.ScheduledEventObjectId = schedEventObjectId;

                // Assigns the parent's attendee collection itself, so the follow-up and the parent
                // share one collection object.
                eventItem.AttendeeCollection = parentEvent.AttendeeCollection;
                eventItem.StartDueDateTime = startDateTime;
                eventItem.EndDueDateTime = endDateTime;
                eventItem.TimeSelectionOption = true;
                eventItem.FirstEventItemStartDueDate = DateTime.Parse(eventItem.StartDueDateTime.ToString());
                eventItem.FirstEventItemEndDueDate = DateTime.Parse(eventItem.EndDueDateTime.ToString());
                eventItem.EndOfRecurrence = DateTime.Now;
                eventItem.ResponsibleUserId = SdiParent.appObject.UserID;
                eventItem.AssignedById = SdiParent.appObject.UserID;
                eventItem.EventScopeId = parentEvent.EventScopeId;
                this.Cursor = Cursors.WaitCursor;
                // Unlike CreateNewEvent, this passes the control's SecurityObjectID and goes
                // through SdiParent rather than MainSDIForm.
                SdiParent.ShowDialogDoc("Solsalio.Client.ScheduledEvent", "ScheduledEvent", this.SecurityObjectID, false, 0, 0, Solsalio.Common.MethEnumerators.ScheduledEventModes.newMode, eventItem);
                this.Cursor = Cursors.Default;
            }
            catch (TortaraException ne)
            { ne.CallStack.Push(CLASS_NAME, PROCEDURE_NAME); 
                throw (ne); 
                
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            { 
                throw new TortaraException(string.Empty, CLASS_NAME, PROCEDURE_NAME, ex); }
            catch (Exception ex)
            { 
                throw new TortaraException(string.Empty, CLASS_NAME, PROCEDURE_NAME, ex); }
            return true;
        }
        
        /// <summary>
        /// Opens the update-status dialog for a scheduler item that is not yet finished. An OK
        /// result removes the item locally, by EventItemQueueId, so the caller's rebind drops its
        /// row.
        /// </summary>
        private bool UpdateStatus(Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfo eventItem)
        {
            string PROCEDURE_NAME = "UpdateStatus()";
            try
            {
                if (eventItem.StatusId > (int)MethEnumerators.EventStatus.rescheduled)
                {
                    return false;
                }
                this.Cursor = Cursors.WaitCursor;
                DialogResult result = this.MainSDIForm.ShowDialogDoc("Solsalio.Client.SchedulerUpdateStatus", "Update Event Status", 0, false, 0, 0, eventItem);
                this.Cursor = Cursors.Default;
                if (result == DialogResult.OK)
                {
                    this.SchedEventItemInfoCollection.Remove(this.SchedEventItemInfoCollection.GetSchedEventItem(eventItem.EventItemQueueId));
                    this.holdFlags = this.FlagsCollection;
                    this.holdSched = this.SchedEventItemInfoCollection;
                    return true;
                }
                return false;
            }
            catch (TortaraException ne)
            { ne.CallStack.Push(CLASS_NAME, PROCEDURE_NAME); throw (ne); }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            { throw new TortaraException(string.Empty, CLASS_NAME, PROCEDURE_NAME, ex); }
            catch (Exception ex)
            { throw new TortaraException(string.Empty, CLASS_NAME, PROCEDURE_NAME, ex); }
        }

        /// <summary>
        /// Deletes a scheduler item after asking the user. Finished items, and private items whose
        /// responsible user is someone else, return false without a prompt.
        /// </summary>
        private bool DeleteEvent(Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfo eventItem)
        {
            string PROCEDURE_NAME = "DeleteEvent()";
            try
            {
                if (eventItem.StatusId > (int)MethEnumerators.EventStatus.rescheduled ||
                    (eventItem.EventScopeId == (int)Solsalio.Common.MethEnumerators.EventScope.privateEvent && 
                              eventItem.ResponsibleUserId != this.SdiParent.appObject.UserID))
                {
                    return false;
                }
                
                // Starts at -1 so that a dismissed prompt, No, or an unknown option leaves it
                // nonzero, and the method returns false.
                int result=-1;
                // Recurring items let the user choose between option 1, which deletes this
                // occurrence with the series flag false, and option 2, which deletes the whole
                // series with the flag true.
                if (eventItem.RecurrenceTypeId > 0)
                {
                    Tortara.Framework.Forms.SelectOption option = new Tortara.Framework.Forms.SelectOption();
                    if (option.Display("Delete Event", "Do you want to delete all ocurrences of the " + eventItem.ScheduledEventObjectDescription + " Event or just this one?", "Delete this occurrence", "Delete the series") == DialogResult.OK)
                    {
                        switch(option.OptionSelection)
                        {
                            case 1:  //Delete this instance only
                                result = System.Threading.Tasks.Task.Run(() =>
                                {
                                    return Tortara.Framework.WebAPI.Client.ServiceWrappers.Notifications.Scheduler.SchedEventItemInfoServiceWrapper.Delete(eventItem.EventItemQueueId, false, this.SdiParent.appObject.UserID);
                                }).Result;
                                break;
                            case 2: //Delete the whole series
                                result = System.Threading.Tasks.Task.Run(() =>
                                {
                                    return Tortara.Framework.WebAPI.Client.ServiceWrappers.Notifications.Scheduler.SchedEventItemInfoServiceWrapper.Delete(eventItem.EventItemQueueId, true, this.SdiParent.appObject.UserID);
                                }).Result;
                                break;
                        }
                    }
                    option.Dispose();
                }
                else
                {
                    if (MessageBox.Show("Are you sure you want to Delete this event?", "Delete this event?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        result = System.Threading.Tasks.Task.Run(() =>
                        {
                            return Tortara.Framework.WebAPI.Client.ServiceWrappers.Notifications.Scheduler.SchedEventItemInfoServiceWrapper.Delete(eventItem.EventItemQueueId, false, this.SdiParent.appObject.UserID);
                        }).Result; 
                    }
                }
                if (result == 0)
                {
                    // Removes by reference, so eventItem must be the same object held in
                    // SchedEventItemInfoCollection.
                    SchedEventItemInfoCollection.Remove(eventItem);
                    this.holdFlags = this.FlagsCollection;
                    this.holdSched = this.SchedEventItemInfoCollection;
                    return true; 
                }
                return false;
            }
            catch (TortaraException ne)
            { ne.CallStack.Push(CLASS_NAME, PROCEDURE_NAME); throw (ne); }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            { throw new TortaraException(string.Empty, CLASS_NAME, PROCEDURE_NAME, ex); }
            catch (Exception ex)
            { throw new TortaraException(string.Empty, CLASS_NAME, PROCEDURE_NAME, ex); }
        }

        /// <summary>
        /// Opens the ScheduledEvent dialog to reschedule or edit an item. First it replaces the
        /// item's attendees with the patient alone. The same finished and private-item guards as
        /// DeleteEvent apply. An OK result removes the item locally by EventItemQueueId and returns
        /// true.
        /// </summary>
        private bool Reschedule(Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfo eventItem, Solsalio.Common.MethEnumerators.ScheduledEventModes mode)
        {
            string PROCEDURE_NAME = "Reschedule";
            try
            {
                DialogResult result = DialogResult.None;
                // This changes the object passed in. toolReschedule_Click passes the result of
                // Clone() rather than the item taken from _fullSchedColl.
                eventItem.AttendeeCollection = new Tortara.Framework.WebAPI.Shared.Scheduler.Attendees();
                Tortara.Framework.WebAPI.Shared.Scheduler.Attendee attend = new Tortara.Framework.WebAPI.Shared.Scheduler.Attendee();

                string displayId = Solsalio.Common.Common.GetClientDisplayId(this.MainSDIForm.Server, this.mlPatientId);

                attend.Key = this.mlPatientId.ToString();
                attend.DisplayId = displayId;
                attend.Description = Solsalio.Common.Common.GetNameFromActualId(this.MainSDIForm.Server, this.mlPatientId);
                attend.ShortDescription = "P";
                attend.GroupDetailID = 3;
                eventItem.AttendeeCollection.Add(attend);

                if (eventItem.StatusId > (int)MethEnumerators.EventStatus.rescheduled ||
                   (eventItem.EventScopeId == (int)Solsalio.Common.MethEnumerators.EventScope.privateEvent &&
                             eventItem.ResponsibleUserId != this.SdiParent.appObject.UserID))
                {
                    return false;
                }
                // Modes other than rescheduleMode and editMode leave result as None, so the method
                // returns false.
                switch (mode)
                {
                    case Solsalio.Common.MethEnumerators.ScheduledEventModes.rescheduleMode:
                        // For recurring items, option 1 edits only this occurrence, in editMode
                        // with enuFirstEventItem. Option 2 reschedules the series, in
                        // rescheduleMode with enuRecurranceItem.
                        if (eventItem.RecurrenceTypeId > 0)
                        {
                            Tortara.Framework.Forms.SelectOption option = new Tortara.Framework.Forms.SelectOption();
                            if (option.Display("Edit Event", eventItem.ScheduledEventObjectDescription + " is a recurring event. Do you want to edit this occurrence or the series?", "Edit this occurrence", "Edit the series") == DialogResult.OK)
                            {
                                switch (option.OptionSelection)
                                {
                                    case 1: //Edit this instance only
                                        this.Cursor = Cursors.WaitCursor;
                                        result = this.MainSDIForm.ShowDialogDoc("Solsalio.Client.ScheduledEvent", "Edit Scheduled Event", 0, false, 0, 0, Solsalio.Common.MethEnumerators.ScheduledEventModes.editMode, eventItem, Solsalio.Common.MethEnumerators.SchedEventEditType.enuFirstEventItem);
                                        this.Cursor = Cursors.Default;
                                        break;
                                    case 2: //Edit the whole series
                                        this.Cursor = Cursors.WaitCursor;
                                        result = this.MainSDIForm.ShowDialogDoc("Solsalio.Client.ScheduledEvent", "Rescheduled Event", 0, false, 0, 0, Solsalio.Common.MethEnumerators.ScheduledEventModes.rescheduleMode, eventItem, Solsalio.Common.MethEnumerators.SchedEventEditType.enuRecurranceItem);
                                        this.Cursor = Cursors.Default;
                                        break;
                                }
                            }
                            option.Dispose();
                        }
                        else
                        {
                            this.Cursor = Cursors.WaitCursor;
                            result = this.MainSDIForm.ShowDialogDoc("Solsalio.Client.ScheduledEvent", "Rescheduled Event", 0, false, 0, 0, Solsalio.Common.MethEnumerators.ScheduledEventModes.rescheduleMode, eventItem);
                            this.Cursor = Cursors.Default;
                        }
                        break;
                    // toolReschedule_Click passes editMode, so that handler takes this branch.
                    case Solsalio.Common.MethEnumerators.ScheduledEventModes.editMode:
                        this.Cursor = Cursors.WaitCursor;
                        result = this.MainSDIForm.ShowDialogDoc("Solsalio.Client.ScheduledEvent", "Rescheduled Event", 0, false, 0, 0, Solsalio.Common.MethEnumerators.ScheduledEventModes.editMode, eventItem);
                        this.Cursor = Cursors.Default;
                        break;
                }
                if (result == DialogResult.OK)
                {
                    this.SchedEventItemInfoCollection.Remove(this.SchedEventItemInfoCollection.GetSchedEventItem(eventItem.EventItemQueueId));
                    this.holdFlags = this.FlagsCollection;
                    this.holdSched = this.SchedEventItemInfoCollection;
                    return true;
                }
                return false;
            }
            catch (TortaraException ne)
            { ne.CallStack.Push(CLASS_NAME, PROCEDURE_NAME); throw (ne); }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            { throw new TortaraException(string.Empty, CLASS_NAME, PROCEDURE_NAME, ex); }
            catch (Exception ex)
            { throw new TortaraException(string.Empty, CLASS_NAME, PROCEDURE_NAME, ex); }
        }

        #region Tool Event Handlers
        /// <summary>
        /// Reschedules the current scheduler row, then rebuilds the list. It closes the view when
        /// no rows are left. Errors are shown rather than rethrown.
        /// </summary>
        private void toolReschedule_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
        {
            string PROCEDURE_NAME = "toolReschedule_Click";
            try
            {
                Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfo eventItem = null;
                // Found by SchedulerFlagKey in _fullSchedColl, the collection of items fetched
                // again from the service in Display.
                eventItem = this._fullSchedColl.GetSchedEventItem(currentFlagMessage.SchedulerFlagKey);
                Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfo retrievedFromWebServer = eventItem;

                Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfo tempItem = (Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfo)retrievedFromWebServer.Clone();

                Reschedule(tempItem, Solsalio.Common.MethEnumerators.ScheduledEventModes.editMode);

                this.BindControls();
                this.refresh();

                // Checked after the rebind, so closing happens only once the last item has been
                // removed from both working collections.
                if (this.grdFlags.DataRows.Count == 0)
                {
                    this.Close();
                }
            }
            catch (TortaraException ne)
            { ne.CallStack.Push(CLASS_NAME, PROCEDURE_NAME); Error.Show((Exception) ne); }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            { Error.Show((Exception)new TortaraException(string.Empty, CLASS_NAME, PROCEDURE_NAME, ex)); }
            catch (Exception ex)
            { Error.Show((Exception)new TortaraException(string.Empty, CLASS_NAME, PROCEDURE_NAME, ex)); }
        }

        /// <summary>
        /// Runs the status dialog on a clone of the cached item. UpdateStatus removes the item by
        /// id, so the clone still removes the right entry. The grid is rebuilt afterwards, and the
        /// view closes if it is empty.
        /// </summary>
        private void toolUpdateStatus_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
        {
            string PROCEDURE_NAME = "toolUpdateStatus_Click";
            Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfo eventItem = null;
            try
            {
                eventItem = this._fullSchedColl.GetSchedEventItem(currentFlagMessage.SchedulerFlagKey);
                UpdateStatus((Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfo)eventItem.Clone());

                this.BindControls();
                this.refresh();

                if (this.grdFlags.DataRows.Count == 0)
                {
                    this.Close();
                }
            }
            catch (TortaraException ne)
            { ne.CallStack.Push(CLASS_NAME, PROCEDURE_NAME); Error.Show((Exception)ne); }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            { Error.Show((Exception)new TortaraException(string.Empty, CLASS_NAME, PROCEDURE_NAME, ex)); }
            catch (Exception ex)
            { Error.Show((Exception)new TortaraException(string.Empty, CLASS_NAME, PROCEDURE_NAME, ex)); }
        }

        /// <summary>
        /// Completes the cached item from _fullSchedColl directly, with no clone. The grid is
        /// rebuilt whether or not Complete succeeded.
        /// </summary>
        private void toolComplete_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
        {
            string PROCEDURE_NAME = "toolComplete_Click";
            Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfo eventItem = null;
            try
            {
                eventItem = this._fullSchedColl.GetSchedEventItem(currentFlagMessage.SchedulerFlagKey);
                this.Complete(eventItem);

                this.BindControls();
                this.refresh();

                if (this.grdFlags.DataRows.Count == 0)
                {
                    this.Close();
                }
            }
            catch (TortaraException ne)
            { ne.CallStack.Push(CLASS_NAME, PROCEDURE_NAME); Error.Show((Exception)ne); }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            { Error.Show((Exception)new TortaraException(string.Empty, CLASS_NAME, PROCEDURE_NAME, ex)); }
            catch (Exception ex)
            { Error.Show((Exception)new TortaraException(string.Empty, CLASS_NAME, PROCEDURE_NAME, ex)); }
        }

        /// <summary>
        /// Handles both meanings of the Delete tool. For regular flags it deletes the flag, after
        /// the same delete-permission check that SetIconState uses. For scheduler rows, where the
        /// tool reads Notify, it notifies the patient. A failed notify returns before the rebind,
        /// so the row stays.
        /// </summary>
        private void toolDelete_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
        {
            string PROCEDURE_NAME = "toolDelete_Click";

            try
            {
                if (this.currentFlagMessage.FlagMessageType == CommonEnumerators.FlagMessagesType.enuRegularFlag)
                {
                    if (this.MainSDIForm.appObject.SecurityAccessCollection.HasDeletePermission((short)1, 73) == true)
                    {
                        Tortara.Framework.WebAPI.Shared.Flag flag = null;
                        // Finds the flag by the row's SchedulerFlagKey and key.
                        flag = this.FlagsCollection.GetFlag(this.currentFlagMessage.SchedulerFlagKey, this.currentFlagMessage.key);
                        this.DeleteFlag(flag);
                    }
                }
                else
                {
                    Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfo eventItem = null;
                    // NotifyPatient removes the item by reference, so the item must come from
                    // SchedEventItemInfoCollection itself and not from _fullSchedColl.
                    eventItem = this.SchedEventItemInfoCollection.GetSchedEventItem(this.currentFlagMessage.SchedulerFlagKey);
                    if (this.NotifyPatient(eventItem) == false)
                    {
                        MessageBox.Show("Patient could not be notified at this time. Please try again.");
                        return;
                    }
                }

                this.BindControls();
                if (this.grdFlags.DataRows.Count == 0)
                {
                    this.Close();
                }
            }
            catch (TortaraException ne)
            { ne.CallStack.Push(CLASS_NAME, PROCEDURE_NAME); Error.Show((Exception)ne); }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            { Error.Show((Exception)new TortaraException(string.Empty, CLASS_NAME, PROCEDURE_NAME, ex)); }
            catch (Exception ex)
            { Error.Show((Exception)new TortaraException(string.Empty, CLASS_NAME, PROCEDURE_NAME, ex)); }
        }

        /// <summary>
        /// Sends a notification for the item and patient and blocks until the service answers. A
        /// negative result means failure. Zero or a positive result removes the item locally.
        /// </summary>
        private bool NotifyPatient(Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfo eventItem)
        {
            string PROCEDURE_NAME = "NotifyPatient";
            try
            {
                int result = System.Threading.Tasks.Task.Run(() =>
                {
                    return Tortara.Framework.WebAPI.Client.ServiceWrappers.Notifications.Scheduler.SchedEventItemInfoServiceWrapper.NotifyPatient(eventItem.EventItemQueueId, this.mlPatientId);
                }).Result;
                if (result < 0)
                {
                    return false; 
                }
                this.SchedEventItemInfoCollection.Remove(eventItem);
                this.holdFlags = this.FlagsCollection;
                this.holdSched = this.SchedEventItemInfoCollection;
                return true;
            }
            catch (TortaraException ne)
            { ne.CallStack.Push(CLASS_NAME, PROCEDURE_NAME); throw (ne); }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            { throw new TortaraException(string.Empty, CLASS_NAME, PROCEDURE_NAME ,ex); }
            catch (Exception ex)
            { throw new TortaraException(string.Empty,CLASS_NAME,PROCEDURE_NAME,ex); }
        }

        /// <summary>
        /// Rebuilds the grid through BindControls and adds its own frame to the TortaraException
        /// call stack.
        /// </summary>
        void refresh()
        {
            string PROCEDURE_NAME = "refresh";
            try
            {
                this.BindControls();
            }
            catch (TortaraException ne)
            { ne.CallStack.Push(CLASS_NAME, PROCEDURE_NAME); throw (ne); }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            { throw new TortaraException(string.Empty, CLASS_NAME, PROCEDURE_NAME, ex); }
            catch (Exception ex)
            { throw new TortaraException(string.Empty,CLASS_NAME,PROCEDURE_NAME,ex); }
        }

        /// <summary>
        /// Deletes a flag after a Yes confirmation, sending its FlagId, the current user as
        /// ModifiedBy, and its ChangeCounter. Answering No returns true with nothing changed.
        /// </summary>
        bool DeleteFlag(Tortara.Framework.WebAPI.Shared.Flag flagItem)
        {
            string PROCEDURE_NAME = "DeleteFlag";
            try
            {
                if (MessageBox.Show("Are you sure you want to delete this Flag?", "Confirm Delete!", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    int result = 0;
                    flagItem.ModifiedBy = this.MainSDIForm.appObject.UserID;
                    // The service's return value is not captured. Once Wait returns without
                    // throwing, the flag is removed from the local collection.
                    System.Threading.Tasks.Task.Run(() =>
                    {
                        return Tortara.Framework.WebAPI.Client.ServiceWrappers.Notifications.Flags.FlagsServiceWrapper.Delete(flagItem.FlagId, flagItem.ModifiedBy, flagItem.ChangeCounter);

                    }).Wait();
                    this.FlagsCollection.Remove(flagItem);
                    this.holdFlags = this.FlagsCollection;
                    this.holdSched = this.SchedEventItemInfoCollection;

                    if(result > 0)
                    {
                        return true;
                    }

                    return false;
                }
                return true;
            }
            catch (TortaraException ne)
            { ne.CallStack.Push(CLASS_NAME, PROCEDURE_NAME); throw (ne); }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            { throw new TortaraException(string.Empty, CLASS_NAME, PROCEDURE_NAME, ex); }
            catch (Exception ex)
            { throw new TortaraException(string.Empty, CLASS_NAME, PROCEDURE_NAME, ex); }
        }
        #endregion

        /// <summary>
        /// Has no body. Clicks on individual tools go to the tool Click handlers.
        /// </summary>
        private void toolBar_Click(object sender, EventArgs e)
        {
        
        }

        /// <summary>
        /// Has no body. It is wired in InitializeComponent and unhooked in Dispose.
        /// </summary>
        private void grdFlags_DataRowsChanged(object sender, EventArgs e)
        {
        }

    }
}
