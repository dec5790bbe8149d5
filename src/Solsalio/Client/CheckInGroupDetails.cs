/*
 * Keeps a list of check-in groups, each with a name, an active flag, default start and end hours
 * and optional per-day hours, and lets the user browse, add, edit and delete them. Groups come
 * from the check-in web service into checkInGroups, which a BindingSource exposes to a read-only
 * grid. Each change of the current item copies that group into the detail controls. New and Edit
 * unlock the details, Save validates and writes the controls back into the bound item before
 * sending it to the service, and Delete removes the group after a confirmation. Per-day hours
 * travel in one TimeString, which MapControlValues parses and GenerateTimeString builds, while
 * SetControls mirrors the default hours into every day whose "use default" box is ticked.
 * currentMode and bs.Current are the shared state most methods read, and every RetrieveData must
 * be followed by BindControls.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Solsalio.Integration;
using Tortara.Framework.Remote.Shared;
using Tortara.Framework.WebAPI.Shared.Classes.CheckIn;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.CheckIn;

namespace Solsalio.Client
{
    /// <summary>
    /// Summary description for CheckInGroupDetails.
    /// </summary>
    public class CheckInGroupDetails : MethCenteredSDIChildDoc
    {
        /// <summary>
        /// Pushed onto the framework exception's call stack by every catch block, together with the
        /// local strMethodName, so a reported error lists the methods it passed through in this
        /// class.
        /// </summary>
        private const string CLASS_NAME = "CheckInGroupDetails";

        /// <summary>
        /// Day numbers run from Sunday = 1 to Saturday = 7. The same numbers are written into and
        /// read back from the stored TimeString, so renumbering these members changes how existing
        /// saved overrides are read.
        /// </summary>
        public enum DayOfTheWeek
        {
            /// <summary>
            /// Sunday is 1 here, while System.DayOfWeek numbers Sunday as 0, so values cannot be
            /// cast between the two types without shifting by one.
            /// </summary>
            enuSunday = 1,
            enuMonday = 2,
            enuTuesday = 3,
            enuWednesday = 4,
            enuThursday = 5,
            enuFriday = 6,
            enuSaturday = 7
        }

        /// <summary>
        /// Set to false only at the end of InitForm, after the first load and binding have
        /// finished.
        /// </summary>
        private bool isLoading = true;
        /// <summary>
        /// Starts at the enum's default value. READ, NEW and EDIT drive button and lock state
        /// through SetButtonState, setFormState and SetControls.
        /// </summary>
        private Tortara.Framework.Remote.Shared.Enumerators.FormModes currentMode;
        /// <summary>
        /// Set to true by NewRow and EditRow when a change starts, and set back to false by
        /// CancelAddorEdit.
        /// </summary>
        private bool isDirty = false;
        /// <summary>
        /// The list object behind the binding source. RetrieveData replaces it, so BindControls
        /// must run afterwards to point the binding source at the new list.
        /// </summary>
        private List<CheckInGroup> checkInGroups = new List<CheckInGroup>();
        /// <summary>
        /// Null until BindControls first runs. Its Current item is the group that MapControlValues,
        /// SaveData, DeleteRow and CancelAddorEdit read or change, so none of them may run before
        /// InitForm has bound the grid.
        /// </summary>
        private System.Windows.Forms.BindingSource bs;
        private Tortara.Framework.Controls.NPanel pnlBottom;
        /// <summary>
        /// Passed to LockControls, RestoreLabels and ResetLabel, so the controls inside it are
        /// locked, unlocked, validated and recoloured as one unit.
        /// </summary>
        protected Tortara.Framework.Controls.NNicePanel pnlDetails;
        /// <summary>
        /// Designer container, released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Tortara.Framework.Controls.NPanel pnlButtons;
        protected Tortara.Framework.Controls.NButton btnDelete;
        protected Tortara.Framework.Controls.NButton btnEdit;
        protected Tortara.Framework.Controls.NButton btnNew;
        protected Tortara.Framework.Controls.NLabel lblRequired;
        protected Tortara.Framework.Controls.NButton btnSave;
        protected Tortara.Framework.Controls.NButton btnCancel;
        private Tortara.Framework.Controls.NPanel pnlGrd;
        /// <summary>
        /// Bound to bs in BindControls. The designer makes it read-only with single-row selection,
        /// so every edit goes through the detail controls.
        /// </summary>
        protected Tortara.Framework.Controls.NGrid grdDetails;
        /// <summary>
        /// Template for the grid's data rows. CaptureGridEvents walks its cells to wire the
        /// double-click that starts an edit.
        /// </summary>
        protected Xceed.Grid.DataRow dataRowTemplate1;
        /// <summary>
        /// Added to FixedHeaderRows in InitializeComponent. setFormState finds it there at index 0
        /// to turn column sorting on and off.
        /// </summary>
        protected Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private Tortara.Framework.Controls.NGroupBox grpCheckInGroupDtl;
        /// <summary>
        /// One "use default" checkbox per day. A ticked day follows the default hours and is left
        /// out of the TimeString. An unticked day keeps and saves its own start and end times.
        /// </summary>
        private Tortara.Framework.Controls.NCheckBox chkDefaultSunday;
        private Tortara.Framework.Controls.NCheckBox chkDefaultSaturday;
        private Tortara.Framework.Controls.NCheckBox chkDefaultFriday;
        private Tortara.Framework.Controls.NCheckBox chkDefaultThursday;
        private Tortara.Framework.Controls.NCheckBox chkDefaultWednesday;
        private Tortara.Framework.Controls.NCheckBox chkDefaultTuesday;
        private Tortara.Framework.Controls.NCheckBox chkDefaultMonday;
        private Tortara.Framework.Controls.NLabel lblGroupName;
        private Tortara.Framework.Controls.NLabel lblSunday;
        private Tortara.Framework.Controls.NLabel lblSaturday;
        private Tortara.Framework.Controls.NLabel lblFriday;
        private Tortara.Framework.Controls.NLabel lblThursday;
        private Tortara.Framework.Controls.NLabel lblWednesday;
        private Tortara.Framework.Controls.NLabel lblTuesday;
        private Tortara.Framework.Controls.NLabel lblMonday;
        private Tortara.Framework.Controls.NLabel lblEndTime;
        private Tortara.Framework.Controls.NLabel lblStartTime;
        private Tortara.Framework.Controls.NLabel lblDay;
        private Tortara.Framework.Controls.NLabel lblDefault;
        private Tortara.Framework.Controls.NCheckBox chkActive;
        private Tortara.Framework.Controls.NLabel lblDefaultStartTime;
        private Tortara.Framework.Controls.NLabel lblDefaultEndTime;
        private Tortara.Framework.Controls.NLabel lblActive;
        private Tortara.Framework.Controls.NSimpleTextBox txtCheckInName;
        /// <summary>
        /// The group's default hours. SetControls copies their Time into every ticked day, and
        /// SaveData stores their Text as DefaultStartTime and DefaultEndTime.
        /// </summary>
        private Tortara.Framework.Controls.NTimeControl txtDefaultStartTime;
        /// <summary>
        /// Per-day start and end controls. Their Text is written into the TimeString only for days
        /// whose checkbox is unticked.
        /// </summary>
        private Tortara.Framework.Controls.NTimeControl txtStartMonday;
        private Tortara.Framework.Controls.NTimeControl txtEndMonday;
        private Tortara.Framework.Controls.NTimeControl txtEndSunday;
        private Tortara.Framework.Controls.NTimeControl txtStartSunday;
        private Tortara.Framework.Controls.NTimeControl txtEndSaturday;
        private Tortara.Framework.Controls.NTimeControl txtStartSaturday;
        private Tortara.Framework.Controls.NTimeControl txtEndFriday;
        private Tortara.Framework.Controls.NTimeControl txtStartFriday;
        private Tortara.Framework.Controls.NTimeControl txtEndThursday;
        private Tortara.Framework.Controls.NTimeControl txtStartThursday;
        private Tortara.Framework.Controls.NTimeControl txtEndWednesday;
        private Tortara.Framework.Controls.NTimeControl txtStartWednesday;
        private Tortara.Framework.Controls.NTimeControl txtEndTuesday;
        private Tortara.Framework.Controls.NTimeControl txtStartTuesday;
        private Tortara.Framework.Controls.NTimeControl txtDefaultEndTime;
        /// <summary>
        /// Decides whether RetrieveData asks the service for inactive groups as well. Its
        /// CheckedChanged handler reloads and rebinds the grid.
        /// </summary>
        protected Tortara.Framework.Controls.NCheckBox chkIncludeInactive;

        /// <summary>
        /// Builds the controls only. No data is loaded until Display calls InitForm.
        /// </summary>
        public CheckInGroupDetails()
		{
			InitializeComponent();
        }

        /// <summary>
        /// Both Display overloads pass their arguments to InitForm. InitForm does not read them.
        /// </summary>
        public override void Display(params object[] arguments)
        {
            // Recorded with CLASS_NAME if an exception passes through this method.
            string strMethodName = "Display";
            try
            {
                InitForm(arguments);
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                // A framework exception already carries a call stack, so this method only adds its
                // own frame and rethrows. Any other exception is wrapped once here.
                nex.CallStack.Push(CLASS_NAME, strMethodName);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                // SQL errors have their own catch, but they are wrapped the same way as any other
                // exception, with an empty message and this method's name.
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, sex);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, ex);
            }
        }
        
        /// <summary>
        /// Hands the string array to InitForm as object[] through array covariance, so one InitForm
        /// serves both overloads.
        /// </summary>
        public override void Display(params string[] arguments)
        {
            string strMethodName = "Display";
            try
            {
                object[] args = arguments;
                InitForm(args);
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethodName);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, sex);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, ex);
            }
        }

        /// <summary>
        /// Sets up the screen in a fixed order. The grid needs its columns before data is bound.
        /// Mode-based button and lock state comes next. Details are then cleared and defaults are
        /// filled. Binding then shows the current row, and SetControls runs last to apply the day
        /// checkboxes.
        /// </summary>
        private void InitForm(Object[] arguments)
        {
            string strMethodName = "InitForm";
            try
            {
                InitGrid();
                // The first load follows the "Include Inactive" checkbox as set by the designer.
                // That checkbox is unchecked by default, so only active groups load at first.
                RetrieveData(this.chkIncludeInactive.Checked);
                // Nothing in InitForm sets currentMode before these two calls, so they act on the
                // field's initial value.
                SetButtonState();
                setFormState();
                // Clearing before binding means an empty list leaves blank details with every day
                // ticked, because BSCurrentChanged changes nothing when there is no current item.
                ClearDetails();
                RefreshDefaults();
                // BindControls raises the current-row refresh itself, so the first group's values
                // appear without waiting for a selection change.
                BindControls();
                SetControls();

                // The grid takes focus so the keyboard can move between groups straight away.
                grdDetails.Focus();
                // Cleared only on success. If any earlier step throws, the flag stays true.
                isLoading = false;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethodName);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, sex);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, ex);
            }


        }

        /// <summary>
        /// Replaces the in-memory list with the groups returned by the web service. When
        /// include_inactive is true, inactive groups are included as well.
        /// </summary>
        private void RetrieveData(bool include_inactive)
        {
            string strMethodName = "RetrieveData";
            try
            {
                // The wait cursor is reset in finally, so a failed call does not leave it stuck.
                this.Cursor = Cursors.WaitCursor;

                // If the service call below throws, checkInGroups keeps this emptied list object,
                // which may still be the one the binding source points at.
                checkInGroups.Clear();
                // The service call runs on a thread-pool task while the UI thread blocks on Result
                // until it returns. A failure inside the task arrives as an AggregateException and
                // is wrapped by the general catch below.
                checkInGroups = System.Threading.Tasks.Task.Run(() =>
                        CheckInGroupsServiceWrapper.GetCheckInGroups(MainSDIForm.Server, include_inactive)).Result;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethodName);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, sex);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Points the binding source at the current list and the grid at the binding source. Call
        /// this after every RetrieveData, because the list reference changes.
        /// </summary>
        private void BindControls()
        {
            string strMethodName = "BindControls";
            try
            {
                // The binding source is created once and reused across reloads, so the grid keeps
                // the same data source object.
                if (bs == null)
                {
                    bs = new System.Windows.Forms.BindingSource();
                }

                // The binding source now reads the new list. Its first group becomes the item
                // whose values the details show once the refresh below runs.
                bs.DataSource = this.checkInGroups;
				
                // The handler is detached while the data source is swapped, so rebinding does not
                // run the detail refresh for intermediate positions. It is reattached afterwards,
                // and the refresh is then run once by hand.
                bs.CurrentChanged -= new EventHandler(bs_CurrentChanged);

                // Removes any simple property bindings on the grid control itself. The grid's rows
                // come from the DataSource set next.
                grdDetails.DataBindings.Clear();
                grdDetails.DataSource = bs;

                bs.CurrentChanged += new EventHandler(bs_CurrentChanged);
                // Called directly because reattaching the handler does not raise CurrentChanged
                // for the row that is already current.
                this.BSCurrentChanged();

                // Repaints the grid after its rows and the details have changed.
                grdDetails.Refresh();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethodName);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, sex);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, ex);
            }
        }

        /// <summary>
        /// Builds the grid columns by property name of CheckInGroup. The names must match the
        /// property names exactly, or the columns bind to nothing.
        /// </summary>
        private void InitGrid()
        {
            string strMethodName = "InitGrid";
            try
            {
                Xceed.Grid.DataBoundColumn IDColumn = new Xceed.Grid.DataBoundColumn("Id");
                Xceed.Grid.DataBoundColumn GroupNameColumn = new Xceed.Grid.DataBoundColumn("GroupName");
                Xceed.Grid.DataBoundColumn DefaultStartTimeColumn = new Xceed.Grid.DataBoundColumn("DefaultStartTime");
                Xceed.Grid.DataBoundColumn DefaultEndTimeColumn = new Xceed.Grid.DataBoundColumn("DefaultEndTime");
                Xceed.Grid.DataBoundColumn TimeStringColumn = new Xceed.Grid.DataBoundColumn("TimeString");
                Xceed.Grid.DataBoundColumn ActiveColumn = new Xceed.Grid.DataBoundColumn("Active");


                // VisibleIndex sets the left-to-right order: name 0, default start 1, default end
                // 2, active 3. Widths are in pixels, and 300 + 156 × 3 = 768, the grid width set
                // in the designer.
                GroupNameColumn.Visible = true;
                GroupNameColumn.VisibleIndex = 0;
                GroupNameColumn.Width = 300;
                GroupNameColumn.Title = "Group Name";

                DefaultStartTimeColumn.Visible = true;
                DefaultStartTimeColumn.VisibleIndex = 1;
                DefaultStartTimeColumn.Width = 156;
                DefaultStartTimeColumn.Title = "Default Start Time";

                DefaultEndTimeColumn.Visible = true;
                DefaultEndTimeColumn.VisibleIndex = 2;
                DefaultEndTimeColumn.Width = 156;
                DefaultEndTimeColumn.Title = "Default End Time";

                ActiveColumn.Visible = true;
                ActiveColumn.VisibleIndex = 3;
                ActiveColumn.Width = 156;
                ActiveColumn.Title = "Active";
              

                // Id and TimeString are added as hidden columns, so their values travel with each
                // row without being shown.
                TimeStringColumn.Visible = false;
                IDColumn.Visible = false;

                // Display order comes from VisibleIndex rather than from the order of these Add
                // calls.
                this.grdDetails.Columns.Add(IDColumn);
                this.grdDetails.Columns.Add(GroupNameColumn);
                this.grdDetails.Columns.Add(DefaultStartTimeColumn);
                this.grdDetails.Columns.Add(DefaultEndTimeColumn);
                this.grdDetails.Columns.Add(TimeStringColumn);

                // Must run after the columns exist, because it wires events on the cells of the
                // data row template.
                this.CaptureGridEvents();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethodName);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, sex);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, ex);
            }
        }

        /// <summary>
        /// Captures Grid Events related to the Data Row Template
        /// </summary>
        protected void CaptureGridEvents()
        {
            // Wires a double-click on any data cell to start an edit, the same as pressing Edit.
            string strMethodName = "CaptureGridEvents()";
            try
            {
                // The cast to IEnumerable lets foreach walk the template's cell collection as
                // DataCell items. The handler is placed on the template row's cells, so the data
                // rows made from that template carry it.
                foreach (Xceed.Grid.DataCell dc in this.grdDetails.DataRowTemplate.Cells as IEnumerable)
                {
                    // Removing the handler before adding it keeps exactly one subscription, so
                    // repeated calls do not make a double-click start the edit several times.
                    dc.DoubleClick -= new EventHandler(this.btnEdit_Click);
                    dc.DoubleClick += new EventHandler(this.btnEdit_Click);
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethodName);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, sex);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, ex);
            }
        }

        /// <summary>
        /// Locks or unlocks the detail panel for the current mode. In NEW and EDIT the grid is
        /// disabled and sorting is turned off, so the selected row cannot change while its details
        /// are being edited.
        /// </summary>
        private void setFormState()
        {
            string strMethodName = "setFormState";
            try
            {
                // A fresh ColumnManagerRow is the fallback when the grid has no header row in slot
                // 0. In that case, changing AllowSort below has no effect on the grid.
                Xceed.Grid.ColumnManagerRow colMgr = new Xceed.Grid.ColumnManagerRow();

                // Index 0 holds columnManagerRow1, added in InitializeComponent. The cast expects
                // the first fixed header row to be a ColumnManagerRow, and any other row type
                // would throw InvalidCastException here.
                if (this.grdDetails.FixedHeaderRows[0] != null)
                {
                    colMgr = (Xceed.Grid.ColumnManagerRow)this.grdDetails.FixedHeaderRows[0];
                }

                switch (currentMode)
                {
                    // READ: the grid can be used and the details are locked.
                    case Tortara.Framework.Remote.Shared.Enumerators.FormModes.READ:
                        // With the grid enabled, clicking a row moves the current item, which
                        // reruns BSCurrentChanged through bs_CurrentChanged.
                        this.grdDetails.Enabled = true;
                        Tortara.Framework.Common.Forms.CommonMethods.LockControls(pnlDetails, true);

                        if (colMgr != null)
                        {
                            colMgr.AllowSort = true;
                        }
                        break;
                    case Tortara.Framework.Remote.Shared.Enumerators.FormModes.NEW:
                    case Tortara.Framework.Remote.Shared.Enumerators.FormModes.EDIT:
                        this.grdDetails.Enabled = false;
                        Tortara.Framework.Common.Forms.CommonMethods.LockControls(pnlDetails, false);

                        if (colMgr != null)
                        {
                            colMgr.AllowSort = false;
                        }
                        break;
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethodName);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, sex);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, ex);
            }
        }

        /// <summary>
        /// Enable disable buttons based on current mode  
        /// </summary>
        private void SetButtonState()
        {
            string strMethodName = "SetButtonState";
            try
            {
                // A mode other than READ, NEW or EDIT matches no case, so the buttons keep the
                // state they already had.
                switch (currentMode)
                {
                    case Tortara.Framework.Remote.Shared.Enumerators.FormModes.READ:
                        this.btnEdit.Enabled = true;
                        // Delete also depends on there being at least one row, so SetDeleteButton
                        // decides it.
                        this.SetDeleteButton();
                        this.btnNew.Enabled = true;
                        // Save is both hidden and disabled, so neither a click nor its Alt
                        // shortcut can start a save in READ mode.
                        this.btnSave.Visible = false;
                        this.btnSave.Enabled = false;
                        // The '&' marks the Alt-key letter. The same button reads Close here and
                        // Cancel in NEW or EDIT. btnCancel_Click branches on currentMode, not on
                        // this caption.
                        this.btnCancel.Text = "&Close";
                        break;
                    case Tortara.Framework.Remote.Shared.Enumerators.FormModes.NEW:
                    case Tortara.Framework.Remote.Shared.Enumerators.FormModes.EDIT:
                        this.btnEdit.Enabled = false;
                        this.btnDelete.Enabled = false;
                        this.btnNew.Enabled = false;
                        this.btnSave.Visible = true;
                        this.btnSave.Enabled = true;
                        this.btnCancel.Text = "&Cancel";
                        break;
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethodName);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, sex);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, ex);
            }
        }

        /// <summary>
        /// Fills an empty default start or end time from the clinic opening and closing
        /// preferences. A value that is already set is left alone.
        /// </summary>
        private void RefreshDefaults()
        {
            string strMethodName = "RefreshDefaults";
            try
            {
                // Only a null Time is replaced. A time control holding any other value, including
                // one set from the selected group, keeps it.
                if (txtDefaultStartTime.Time == null)
                {
                    // The preference value goes into Time as it is returned, with no parsing here,
                    // and it is read again on each call that finds a null Time.
                    txtDefaultStartTime.Time = MainSDIForm.appObject.Preferences.GetPreference("ClinicHoursOpen");
                }
                if (txtDefaultEndTime.Time == null)
                { 
                    txtDefaultEndTime.Time = MainSDIForm.appObject.Preferences.GetPreference("ClinicHoursClose");
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
             {
                nex.CallStack.Push(CLASS_NAME, strMethodName); 
                throw nex; 
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, sex);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, ex);
            }
        }

        /// <summary>
        /// Refreshes the detail area from the newly current group. With no current item, such as an
        /// empty list, the details are left as they are.
        /// </summary>
        private void BSCurrentChanged()
        {
            string strMethodName = "BSCurrentChanged";
            try
            {
                if (bs.Current != null)
                {
                    // The order matters. Clearing first sets every day to "use default". Mapping
                    // then unchecks only the days that have overrides. Defaults are filled next.
                    // SetControls runs last, so it copies the default hours into the days that are
                    // still checked.
                    ClearDetails();
                    MapControlValues();
                    RefreshDefaults();
                    // Buttons and locks are reapplied on every row change, so SetDeleteButton sees
                    // the current row count each time.
                    SetButtonState();
                    setFormState();
                    SetControls();
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethodName);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, sex);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, ex);
            }
        }

        /// <summary>
        /// Copies the current group into the detail controls, including the per-day overrides
        /// stored in TimeString.
        /// </summary>
        private void MapControlValues()
        {
            string strMethodName = "MapControlValues";
            try
            {
                if (bs.Current != null)
                {
                    // bs only ever points at checkInGroups, a List<CheckInGroup>, so the current
                    // item is always a CheckInGroup, including one added by AddNew.
                    CheckInGroup selectedCheckInGroup = (CheckInGroup)bs.Current;

                    this.txtCheckInName.Text = selectedCheckInGroup.GroupName;
                    this.chkActive.Checked = selectedCheckInGroup.Active;
                    // A null stored default leaves the control open to the RefreshDefaults call
                    // that follows in BSCurrentChanged, because that method replaces only a null
                    // Time.
                    this.txtDefaultStartTime.Time = selectedCheckInGroup.DefaultStartTime;
                    this.txtDefaultEndTime.Time = selectedCheckInGroup.DefaultEndTime;

                    // An empty or null TimeString means that no day overrides the default hours,
                    // so every day checkbox stays as the preceding ClearDetails left it.
                    if (selectedCheckInGroup.TimeString != string.Empty && selectedCheckInGroup.TimeString != null)
                    {
                        // The format is "day,start,end" entries joined by ';'. For example,
                        // "2,09:00 AM,01:00 PM;1,10:00 AM,12:00 PM" overrides Monday with 9 to 1
                        // and Sunday with 10 to 12.
                        string[] timeString = selectedCheckInGroup.TimeString.Split(';');

                        foreach (string day in timeString)
                        {
                            // For example, the entry "2,09:00 AM,01:00 PM" splits into "2", "09:00
                            // AM" and "01:00 PM": day number, start and end.
                            string[] dayTime = day.Split(',');
                            // The first field must be an integer. Convert.ToInt32 throws on text
                            // that is not numeric, and the method's catch wraps that exception.
                            int intDay = Convert.ToInt32(dayTime[0]);

                            // An empty entry, such as a trailing ';' would produce, reaches the
                            // conversion above as "" and throws FormatException.
                            // GenerateTimeString drops the final ';' so its output never has one.
                            // The 0 set here matches no member and is overwritten at once.
                            DayOfTheWeek dow = 0;

                            // Any integer can be cast to the enum. A number outside 1–7 matches no
                            // case below and is skipped.
                            dow = (DayOfTheWeek)intDay;

                            // A day listed twice is applied twice, and the later entry's times
                            // win, because each case simply overwrites the controls.
                            switch (dow)
                            {
                                case DayOfTheWeek.enuSunday:
                                    // Unchecking "use default" marks this day as overridden.
                                    // SetControls later leaves the stored times in place instead
                                    // of copying the defaults over them.
                                    this.chkDefaultSunday.Checked = false;
                                    // Each entry must have three fields. An entry with fewer
                                    // fields throws IndexOutOfRangeException here.
                                    this.txtStartSunday.Time = dayTime[1];
                                    this.txtEndSunday.Time = dayTime[2];
                                    break;
                                // Monday to Saturday follow the Sunday pattern: untick the day,
                                // then copy the stored start and end into its controls.
                                case DayOfTheWeek.enuMonday:
                                    this.chkDefaultMonday.Checked = false;
                                    this.txtStartMonday.Time = dayTime[1];
                                    this.txtEndMonday.Time = dayTime[2];
                                    break;
                                case DayOfTheWeek.enuTuesday:
                                    this.chkDefaultTuesday.Checked = false;
                                    this.txtStartTuesday.Time = dayTime[1];
                                    this.txtEndTuesday.Time = dayTime[2];
                                    break;
                                case DayOfTheWeek.enuWednesday:
                                    this.chkDefaultWednesday.Checked = false;
                                    this.txtStartWednesday.Time = dayTime[1];
                                    this.txtEndWednesday.Time = dayTime[2];
                                    break;
                                case DayOfTheWeek.enuThursday:
                                    this.chkDefaultThursday.Checked = false;
                                    this.txtStartThursday.Time = dayTime[1];
                                    this.txtEndThursday.Time = dayTime[2];
                                    break;
                                case DayOfTheWeek.enuFriday:
                                    this.chkDefaultFriday.Checked = false;
                                    this.txtStartFriday.Time = dayTime[1];
                                    this.txtEndFriday.Time = dayTime[2];
                                    break;
                                case DayOfTheWeek.enuSaturday:
                                    this.chkDefaultSaturday.Checked = false;
                                    this.txtStartSaturday.Time = dayTime[1];
                                    this.txtEndSaturday.Time = dayTime[2];
                                    break;
                            }
                        }
                    }
                }
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME, strMethodName);
				throw nex;
			}
			catch (Microsoft.Data.SqlClient.SqlException sex)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, sex);
			}
			catch (Exception ex)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, ex);
			}
		}

        /// <summary>
        /// Delete is enabled only in READ mode and only while the grid has at least one row.
        /// </summary>
        private void SetDeleteButton()
        {
            string strMethodName = "SetDeleteButton";
            try
            {
                // DataRows counts the rows the grid holds after binding. In NEW or EDIT the else
                // branch runs even when rows exist.
                if (this.grdDetails.DataRows.Count > 0 && this.currentMode == Tortara.Framework.Remote.Shared.Enumerators.FormModes.READ)
                {
                    this.btnDelete.Enabled = true;
                }
                else
                {
                    this.btnDelete.Enabled = false;
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethodName);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, sex);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, ex);
            }
        }

        /// <summary>
        /// Leaves NEW or EDIT without saving, puts the selection back and returns to READ mode.
        /// </summary>
        private void CancelAddorEdit()
        {
            string strMethodName = "CancelAddorEdit";
            try
            {
                // Puts back the label colours that ValidateDetails may have set to Firebrick, so a
                // cancel after a failed save leaves no marked labels.
                Tortara.Framework.Common.Forms.CommonMethods.RestoreLabels(pnlDetails, System.Drawing.Color.Empty);
                lblRequired.Visible = false;
                // For a row started with AddNew, CancelEdit discards that uncommitted new item
                // from the list.
                bs.CancelEdit();

                // The index is read before the selection is cleared, so the same row can be
                // reselected below in EDIT mode.
                int intSelectRow = this.grdDetails.DataRows.IndexOf(this.grdDetails.CurrentRow);

                // The grid allows a single selection, so the old selection is cleared before the
                // chosen row is added below.
                this.grdDetails.SelectedRows.Clear();

                // The mode is still NEW or EDIT at this point and tells the two cases apart. It is
                // switched to READ only after the selection is restored.
                if (this.grdDetails.DataRows.Count > 0 && this.currentMode == Tortara.Framework.Remote.Shared.Enumerators.FormModes.EDIT)
                {
                    this.grdDetails.SelectedRows.Add(this.grdDetails.DataRows[intSelectRow]);
                    this.grdDetails.CurrentRow = this.grdDetails.DataRows[intSelectRow];
                }
                else if (this.grdDetails.DataRows.Count > 0 && this.currentMode == Tortara.Framework.Remote.Shared.Enumerators.FormModes.NEW)
                {
                    // After a cancelled new row, the last row in the grid is selected.
                    this.grdDetails.SelectedRows.Add(this.grdDetails.DataRows[this.grdDetails.DataRows.Count - 1]);
                    // For example, with four rows left after the new item is discarded, index 4 −
                    // 1 = 3 becomes both the selected and the current row.
                    this.grdDetails.CurrentRow = this.grdDetails.DataRows[this.grdDetails.DataRows.Count - 1];
                }

                // The mode is changed before setFormState, which switches on it to re-enable the
                // grid and lock the details. The caller then runs SetButtonState.
                currentMode = Tortara.Framework.Remote.Shared.Enumerators.FormModes.READ;
                setFormState();
                // ResetBindings pushes the unchanged values of the bound item back out, and the
                // resulting refresh redraws the details.
                bs.ResetBindings(false);
                isDirty = false;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethodName);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, sex);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, ex);
            }
        }

        /// <summary>
        /// Each day checkbox only reruns SetControls, which copies the defaults into a day when it
        /// is ticked and enables the day's own times when it is unticked.
        /// </summary>
        private void chkDefaultMonday_CheckedChanged(object sender, EventArgs e)
        {
            string strMethodName = "chkDefaultMonday_CheckedChanged";
            try
            {
                this.SetControls();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethodName);
                // Event handlers show the error to the user instead of rethrowing, so an exception
                // does not leave the handler and reach the message loop.
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, sex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, ex));
            }
        }

        /// <summary>
        /// Raised both by the user and by code that sets Checked, such as ClearDetails and
        /// MapControlValues. Each time, SetControls reapplies all seven days, not only this one.
        /// </summary>
        private void chkDefaultTuesday_CheckedChanged(object sender, EventArgs e)
        {
            string strMethodName = "chkDefaultTuesday_CheckedChanged";
            try
            {
                this.SetControls();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethodName);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, sex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, ex));
            }
        }

        private void chkDefaultWednesday_CheckedChanged(object sender, EventArgs e)
        {
            string strMethodName = "chkDefaultWednesday_CheckedChanged";
            try
            {
                this.SetControls();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethodName);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, sex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, ex));
            }
        }

        private void chkDefaultThursday_CheckedChanged(object sender, EventArgs e)
        {
            string strMethodName = "chkDefaultThursday_CheckedChanged";
            try
            {
                this.SetControls();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethodName);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, sex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, ex));
            }
        }

        private void chkDefaultFriday_CheckedChanged(object sender, EventArgs e)
        {
            string strMethodName = "chkDefaultFriday_CheckedChanged";
            try
            {
                this.SetControls();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethodName);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, sex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, ex));
            }
        }

        private void chkDefaultSaturday_CheckedChanged(object sender, EventArgs e)
        {
            string strMethodName = "chkDefaultSaturday_CheckedChanged";
            try
            {
                this.SetControls();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethodName);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, sex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, ex));
            }
        }

        private void chkDefaultSunday_CheckedChanged(object sender, EventArgs e)
        {
            string strMethodName = "chkDefaultSunday_CheckedChanged";
            try
            {
                this.SetControls();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethodName);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, sex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, ex));
            }
        }

        /// <summary>
        /// Delete asks for confirmation inside DeleteRow. Errors are shown to the user here instead
        /// of being rethrown.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            string strMethodName = "btnDelete_Click";
            try
            {
                this.DeleteRow();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethodName);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, sex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, ex));
            }
        }

        /// <summary>
        /// The details are cleared before the new row is added, so the blank form starts with every
        /// day on the default hours.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            string strMethodName = "btnNew_Click";
            try
            {
                ClearDetails();
                // The AddNew inside NewRow makes the new group current. That raises CurrentChanged
                // and runs BSCurrentChanged while currentMode is already NEW.
                NewRow();
                // Focus moves to the name box, which is the first required field of a new group.
                this.txtCheckInName.Focus();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethodName);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, sex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, ex));
            }
        }

        /// <summary>
        /// Also reached by double-clicking a grid cell, through CaptureGridEvents.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            string strMethodName = "btnEdit_Click";
            try
            {
                // A double-click on a grid cell arrives here with the cell as sender. The sender
                // is not used.
                EditRow();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethodName);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, sex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, ex));
            }
        }

        /// <summary>
        /// The same button closes the screen in READ mode and cancels the edit in NEW or EDIT mode.
        /// Its caption is switched by SetButtonState to match.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            string strMethodName = "btnCancel_Click";
            try
            {
                if (currentMode == Tortara.Framework.Remote.Shared.Enumerators.FormModes.READ)
				{
					// With no Tag, the hosting parent form is closed. Otherwise the screen closes
					// through its base Close, using the Tag text.
					if (this.Tag == null)
					{
						this.ParentForm.Close();
					}
					else
					{
						this.Close(this.Tag.ToString());
					}
				}
                else
                {
                    CancelAddorEdit();
                    // Button state is refreshed after CancelAddorEdit has set the mode to READ.
                    SetButtonState();
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethodName);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, sex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, ex));
            }
        }

        /// <summary>
        /// The screen returns to READ mode only when SaveData reports success. If validation fails,
        /// the form stays in edit mode with the errors marked.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            string strMethodName = "btnSave_Click";
            try
            {
                // SaveData returns false only when validation fails. A service error throws
                // instead, is shown by the catches below, and leaves the form in NEW or EDIT mode.
                if (this.SaveData())
                {
                    // No reload from the service takes place. The list keeps the object that
                    // SaveData filled in and updated with the returned Id.
                    currentMode = Tortara.Framework.Remote.Shared.Enumerators.FormModes.READ;
                    setFormState();
                    SetButtonState();
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethodName);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, sex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, ex));
            }
        }

        /// <summary>
        /// BindControls detaches and reattaches this handler. Unlike BSCurrentChanged, which
        /// BindControls also calls directly, it shows errors instead of rethrowing them.
        /// </summary>
        private void bs_CurrentChanged(object sender, System.EventArgs e)
        {
            string strMethodName = "bs_CurrentChanged";
            try
            {
                this.BSCurrentChanged();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethodName);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, sex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, ex));
            }
        }

        /// <summary>
        /// Leaving a default time box reruns SetControls, so days still on the default pick up the
        /// new default hours.
        /// </summary>
        private void txtDefaultStartTime_LostFocus(object sender, EventArgs e)
        {
            string strMethodName = "txtDefaultStartTime_LostFocus";
            try
            {
                this.SetControls();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethodName);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, sex);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, ex);
            }
        }

        /// <summary>
        /// Works like the start-time handler, for the end of the default hours.
        /// </summary>
        private void txtDefaultEndTime_LostFocus(object sender, EventArgs e)
        {
            string strMethodName = "txtDefaultEndTime_LostFocus";
            try
            {
                this.SetControls();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethodName);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, sex);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, ex);
            }
        }

        /// <summary>
        /// Reloads from the service with or without inactive groups, then rebinds, because
        /// RetrieveData replaces the list object.
        /// </summary>
        private void chkIncludeInactive_CheckedChanged(object sender, EventArgs e)
        {
            string strMethodName = "chkIncludeInactive_CheckChanged";
            try
            {
                if (this.chkIncludeInactive.Checked)
                {
                    this.RetrieveData(true);
                }
                else
                {
                    this.RetrieveData(false);
                }
                this.BindControls();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethodName);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, sex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, ex));
            }
        }

        /// <summary>
        /// Builds the stored override string from the days that are not on the default. The entries
        /// are written Monday first and Sunday last, each as "day,start,end", joined by ';'.
        /// </summary>
        private string GenerateTimeString()
        {
            string strMethodName = "GenerateTimeString";
            try
            {
                // Built by appending. Each day that is not on the default adds one entry that ends
                // in ';'.
                string timeString = "";


                // Text is stored rather than Time, so each entry holds the time as displayed in
                // the control's "hh:mm tt" format, for example "09:00 AM".
                if (this.chkDefaultMonday.Checked == false)
                {
                    // GetHashCode of an int-based enum returns its numeric value, so Monday is
                    // written as 2. For example, Monday from 08:00 AM to 04:00 PM gives "2,08:00
                    // AM,04:00 PM;".
                    timeString += DayOfTheWeek.enuMonday.GetHashCode().ToString() + "," + this.txtStartMonday.Text + "," + this.txtEndMonday.Text + ";";
                }

                // Tuesday writes 3, and so on up to Saturday, which writes 7. Sunday is numbered 1
                // but is appended last.
                if (this.chkDefaultTuesday.Checked == false)
                {
                    timeString += DayOfTheWeek.enuTuesday.GetHashCode().ToString() + "," + this.txtStartTuesday.Text + "," + this.txtEndTuesday.Text + ";";
                }

                if (this.chkDefaultWednesday.Checked == false)
                {
                    timeString += DayOfTheWeek.enuWednesday.GetHashCode().ToString() + "," + this.txtStartWednesday.Text + "," + this.txtEndWednesday.Text + ";";
                }

                if (this.chkDefaultThursday.Checked == false)
                {
                    timeString += DayOfTheWeek.enuThursday.GetHashCode().ToString() + "," + this.txtStartThursday.Text + "," + this.txtEndThursday.Text + ";";
                }

                if (this.chkDefaultFriday.Checked == false)
                {
                    timeString += DayOfTheWeek.enuFriday.GetHashCode().ToString() + "," + this.txtStartFriday.Text + "," + this.txtEndFriday.Text + ";";
                }

                if (this.chkDefaultSaturday.Checked == false)
                {
                    timeString += DayOfTheWeek.enuSaturday.GetHashCode().ToString() + "," + this.txtStartSaturday.Text + "," + this.txtEndSaturday.Text + ";";
                }

                // A group that overrides Monday and Sunday therefore stores "2,…;1,…", with Monday
                // first. MapControlValues does not depend on entry order.
                if (this.chkDefaultSunday.Checked == false)
                {
                    timeString += DayOfTheWeek.enuSunday.GetHashCode().ToString() + "," + this.txtStartSunday.Text + "," + this.txtEndSunday.Text + ";";
                }

                // With every day on the default, the result is an empty string. MapControlValues
                // reads that as "no overrides".
                if (timeString == "")
                {
                    return timeString;
                }
                else
                {
                    // Drops the final ';' that each entry appends. For example, "2,a,b;3,c,d;"
                    // becomes "2,a,b;3,c,d".
                    return timeString.Substring(0, timeString.Length - 1);
                }


            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethodName);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, sex);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, ex);
            }
        
        }

        /// <summary>
        /// Applies the "use default" checkboxes to every day. A ticked day shows the default hours
        /// and is locked and not required. An unticked day requires its own times and is editable
        /// only outside READ mode.
        /// </summary>
        private void SetControls()
        {
            string strMethodName = "SetControls";
            try
            {
                // blRequired only sets Enabled for the overridden days below. Their Required flag
                // is set to true in every mode.
                bool blRequired = true;


                // In READ mode the overridden days stay visible but cannot be edited, while still
                // being marked required.
                if (currentMode == Tortara.Framework.Remote.Shared.Enumerators.FormModes.READ)
                {
                    blRequired = false;
                }


                if (this.chkDefaultMonday.Checked)
                {
                    // The default hours are copied on every call, so a change to the default times
                    // flows into all days that follow the default.
                    this.txtStartMonday.Time = this.txtDefaultStartTime.Time;
                    this.txtEndMonday.Time = this.txtDefaultEndTime.Time;
                    this.txtStartMonday.Enabled = false;
                    this.txtEndMonday.Enabled = false;
                    // Ticked days are not required, so the required-field check in ValidateDetails
                    // does not flag them. For example, with defaults of 08:00 AM and 05:00 PM, a
                    // ticked Monday shows 08:00 AM to 05:00 PM and cannot be edited.
                    this.txtStartMonday.Required = false;
                    this.txtEndMonday.Required = false;
                }
                else
                {
                    // An unticked day is enabled only outside READ mode and is always required, so
                    // ValidateDetails asks for both of its times.
                    this.txtStartMonday.Enabled = blRequired;
                    this.txtEndMonday.Enabled = blRequired;
                    this.txtStartMonday.Required = true;
                    this.txtEndMonday.Required = true;
                }

                // Each remaining day repeats the Monday block with its own checkbox and time
                // controls.
                if (this.chkDefaultTuesday.Checked)
                {
                    this.txtStartTuesday.Time = this.txtDefaultStartTime.Time;
                    this.txtEndTuesday.Time = this.txtDefaultEndTime.Time;
                    this.txtStartTuesday.Enabled = false;
                    this.txtEndTuesday.Enabled = false;
                    this.txtStartTuesday.Required = false;
                    this.txtEndTuesday.Required = false;
                }
                else
                {
                    this.txtStartTuesday.Enabled = blRequired;
                    this.txtEndTuesday.Enabled = blRequired;
                    this.txtStartTuesday.Required = true;
                    this.txtEndTuesday.Required = true;
                }

                if (this.chkDefaultWednesday.Checked)
                {
                    this.txtStartWednesday.Time = this.txtDefaultStartTime.Time;
                    this.txtEndWednesday.Time = this.txtDefaultEndTime.Time;
                    this.txtStartWednesday.Enabled = false;
                    this.txtEndWednesday.Enabled = false;
                    this.txtStartWednesday.Required = false;
                    this.txtEndWednesday.Required = false;
                }
                else
                {
                    this.txtStartWednesday.Enabled = blRequired;
                    this.txtEndWednesday.Enabled = blRequired;
                    this.txtStartWednesday.Required = true;
                    this.txtEndWednesday.Required = true;
                }

                if (this.chkDefaultThursday.Checked)
                {
                    this.txtStartThursday.Time = this.txtDefaultStartTime.Time;
                    this.txtEndThursday.Time = this.txtDefaultEndTime.Time;
                    this.txtStartThursday.Enabled = false;
                    this.txtEndThursday.Enabled = false;
                    this.txtStartThursday.Required = false;
                    this.txtEndThursday.Required = false;
                }
                else
                {
                    this.txtStartThursday.Enabled = blRequired;
                    this.txtEndThursday.Enabled = blRequired;
                    this.txtStartThursday.Required = true;
                    this.txtEndThursday.Required = true;
                }

                if (this.chkDefaultFriday.Checked)
                {
                    this.txtStartFriday.Time = this.txtDefaultStartTime.Time;
                    this.txtEndFriday.Time = this.txtDefaultEndTime.Time;
                    this.txtStartFriday.Enabled = false;
                    this.txtEndFriday.Enabled = false;
                    this.txtStartFriday.Required = false;
                    this.txtEndFriday.Required = false;
                }
                else
                {
                    this.txtStartFriday.Enabled = blRequired;
                    this.txtEndFriday.Enabled = blRequired;
                    this.txtStartFriday.Required = true;
                    this.txtEndFriday.Required = true;
                }

                if (this.chkDefaultSaturday.Checked)
                {
                    this.txtStartSaturday.Time = this.txtDefaultStartTime.Time;
                    this.txtEndSaturday.Time = this.txtDefaultEndTime.Time;
                    this.txtStartSaturday.Enabled = false;
                    this.txtEndSaturday.Enabled = false;
                    this.txtStartSaturday.Required = false;
                    this.txtEndSaturday.Required = false;
                }
                else
                {
                    this.txtStartSaturday.Enabled = blRequired;
                    this.txtEndSaturday.Enabled = blRequired;
                    this.txtStartSaturday.Required = true;
                    this.txtEndSaturday.Required = true;
                }

                if (this.chkDefaultSunday.Checked)
                {
                    this.txtStartSunday.Time = this.txtDefaultStartTime.Time;
                    this.txtEndSunday.Time = this.txtDefaultEndTime.Time;
                    this.txtStartSunday.Enabled = false;
                    this.txtEndSunday.Enabled = false;
                    this.txtStartSunday.Required = false;
                    this.txtEndSunday.Required = false;
                }
                else
                {
                    this.txtStartSunday.Enabled = blRequired;
                    this.txtEndSunday.Enabled = blRequired;
                    this.txtStartSunday.Required = true;
                    this.txtEndSunday.Required = true;
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethodName);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, sex);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, ex);
            }
        
        
        }

        /// <summary>
        /// Resets the detail area to a blank group with every day on the default hours. Errors are
        /// shown here instead of being rethrown to the caller.
        /// </summary>
        private void ClearDetails()
        {
            string strMethodName = "ClearDetails";
            try
            {
                // Blanks the name and clears Active, so a new group starts inactive unless the
                // user ticks the box.
                this.txtCheckInName.Text = "";
                this.chkActive.Checked = false;
                // The Time values are set to "" rather than null. RefreshDefaults replaces only a
                // null Time.
                this.txtDefaultStartTime.Time = "";
                this.txtDefaultEndTime.Time = "";
                this.txtStartMonday.Time = "";
                this.txtEndMonday.Time = "";
                this.txtStartTuesday.Time = "";
                this.txtEndTuesday.Time = "";
                this.txtStartWednesday.Time = "";
                this.txtEndWednesday.Time = "";
                this.txtStartThursday.Time = "";
                this.txtEndThursday.Time = "";
                this.txtStartFriday.Time = "";
                this.txtEndFriday.Time = "";
                this.txtStartSaturday.Time = "";
                this.txtEndSaturday.Time = "";
                this.txtStartSunday.Time = "";
                this.txtEndSunday.Time = "";
                // Ticking each day raises its CheckedChanged handler, so SetControls runs once for
                // every checkbox whose state changes.
                this.chkDefaultSunday.Checked = true;
                // A box that is already ticked raises no CheckedChanged. When all seven were
                // ticked, SetControls does not run here and the day times stay blank until a
                // caller runs SetControls afterwards.
                this.chkDefaultMonday.Checked = true;
                this.chkDefaultTuesday.Checked = true;
                this.chkDefaultWednesday.Checked = true;
                this.chkDefaultThursday.Checked = true;
                this.chkDefaultFriday.Checked = true;
                this.chkDefaultSaturday.Checked = true;



            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethodName);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, sex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, ex));
            }
        
        }

        /// <summary>
        /// Validates, copies the form into the current bound group, sends it to the service and
        /// stores the Id the service returns. Returns false without calling the service when
        /// validation fails.
        /// </summary>
        private bool SaveData()
        {
            string strMethodName = "SaveData";
            // Receives the object returned by the service. Only its Id is used.
            CheckInGroup grp;
            try
            {
                // The cursor is reset in finally, and that also covers the false return after a
                // failed validation.
                this.Cursor = Cursors.WaitCursor;
                
                // Stays false when validation fails, so btnSave_Click keeps the form in NEW or
                // EDIT mode.
                bool blFlag = false;
                //Validate
                if (ValidateDetails())
                { 
					((CheckInGroup)bs.Current).GroupName = this.txtCheckInName.Text;
					((CheckInGroup)bs.Current).Active = this.chkActive.Checked;
					((CheckInGroup)bs.Current).DefaultStartTime = this.txtDefaultStartTime.Text;
					((CheckInGroup)bs.Current).DefaultEndTime = this.txtDefaultEndTime.Text;
					((CheckInGroup)bs.Current).TimeString = GenerateTimeString();

					// The service call blocks the UI thread until it finishes. A failure arrives
					// as an AggregateException, which the general catch wraps, and the method does
					// not return true.
					grp = (CheckInGroup)System.Threading.Tasks.Task.Run(() =>
						CheckInGroupsServiceWrapper.SaveCheckInGroup(MainSDIForm.Server, ((CheckInGroup)bs.Current))).Result;

					((CheckInGroup)bs.Current).Id = grp.Id;

                
					// True is reached only after the service call has returned and the returned Id
					// has been copied to the bound group.
					blFlag = true;

					}
                return blFlag; 

            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethodName);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, sex);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Returns false when required fields fail the framework check, or when any start time is
        /// not strictly before its end time. The failing day labels are coloured Firebrick and
        /// listed in one message.
        /// </summary>
        private bool ValidateDetails()
        {
            string strMethodName = "ValidateDetails";
            try
            {
                // Not reset in this method. SaveData, its caller, sets the cursor back in its
                // finally block.
                this.Cursor = Cursors.WaitCursor;

                //Validations here
                bool blFlag = true;
                // Collects the names of failing rows, each followed by ", ", for the single
                // message shown at the end.
                string strFields = "";

                // Label colours from an earlier attempt are reset first, so only this attempt's
                // failures stay marked.
                Tortara.Framework.Common.Forms.CommonMethods.RestoreLabels(pnlDetails, System.Drawing.Color.Empty);
                lblRequired.Visible = false;

                // When the framework's required-field check reports a problem, the method stops
                // here, before any time comparison, so the comparisons never parse an empty
                // required field.
                blFlag = !Tortara.Framework.Common.Forms.CommonMethods.ResetLabel(pnlDetails, Color.Firebrick);

                // The time comparisons below run only after the required-field check has passed.
                if (!blFlag)
                {
                    return blFlag;
                }

                //DEFAULT
                if (System.Convert.ToDateTime(this.txtDefaultStartTime.BindableValue) >=
                   System.Convert.ToDateTime(this.txtDefaultEndTime.BindableValue))
                {
                    // Equal start and end times count as a failure too, because the test is >=.
                    blFlag = false;
                    // The label linked to the start control is the one coloured, which for the
                    // defaults is lblDefaultStartTime. For example, a start of 01:00 PM with an
                    // end of 09:00 AM fails here.
                    this.txtDefaultStartTime.AssociatedLabel.ForeColor = Color.Firebrick;
                    strFields += "Default, ";
                }

                //MONDAY
		         if (this.chkDefaultMonday.Checked == false && Convert.ToDateTime(this.txtStartMonday.BindableValue) >=
                   System.Convert.ToDateTime(this.txtEndMonday.BindableValue))
                {
                    // A day on the default is skipped, because its times are copies of the default
                    // times that were checked just above.
                    blFlag = false;
                    this.txtStartMonday.AssociatedLabel.ForeColor = Color.Firebrick;
                    strFields += "Monday, ";
                }

                //TUESDAY 
		if (this.chkDefaultTuesday.Checked == false && Convert.ToDateTime(this.txtStartTuesday.BindableValue) >=
                   System.Convert.ToDateTime(this.txtEndTuesday.BindableValue))
                {
                    // Every check runs even after an earlier one has failed, so all bad rows are
                    // coloured and named in one pass.
                    blFlag = false;
                    this.txtStartTuesday.AssociatedLabel.ForeColor = Color.Firebrick;
                    strFields += "Tuesday, ";
                }

                //WEDNESDAY
		if (this.chkDefaultWednesday.Checked == false && Convert.ToDateTime(this.txtStartWednesday.BindableValue) >=
                   System.Convert.ToDateTime(this.txtEndWednesday.BindableValue))
                {
                    blFlag = false;
                    this.txtStartWednesday.AssociatedLabel.ForeColor = Color.Firebrick;
                    strFields += "Wednesday, ";
                }

                //THURSDAY
		if (this.chkDefaultThursday.Checked == false && Convert.ToDateTime(this.txtStartThursday.BindableValue) >=
                   System.Convert.ToDateTime(this.txtEndThursday.BindableValue))
                {
                    blFlag = false;
                    this.txtStartThursday.AssociatedLabel.ForeColor = Color.Firebrick;
                    strFields += "Thursday, ";
                }

                //FRIDAY
                if (this.chkDefaultFriday.Checked == false && Convert.ToDateTime(this.txtStartFriday.BindableValue) >=
                   System.Convert.ToDateTime(this.txtEndFriday.BindableValue))
                {
                    blFlag = false;
                    this.txtStartFriday.AssociatedLabel.ForeColor = Color.Firebrick;
                    strFields += "Friday, ";
                }

                //SATURDAY
		if (this.chkDefaultSaturday.Checked == false && Convert.ToDateTime(this.txtStartSaturday.BindableValue) >=
                   System.Convert.ToDateTime(this.txtEndSaturday.BindableValue))
                {
                    blFlag = false;
                    this.txtStartSaturday.AssociatedLabel.ForeColor = Color.Firebrick;
                    strFields += "Saturday, ";
                }

                //SUNDAY
		if (this.chkDefaultSunday.Checked == false && Convert.ToDateTime(this.txtStartSunday.BindableValue) >=
                   System.Convert.ToDateTime(this.txtEndSunday.BindableValue))
                {
                    blFlag = false;
                    this.txtStartSunday.AssociatedLabel.ForeColor = Color.Firebrick;
                    strFields += "Sunday, ";
                }

                if (!blFlag)
                { 
                    // Removes the trailing ", " from the last name. For example, "Default, Monday,
                    // " becomes "Default, Monday".
                    strFields = strFields.Substring(0, strFields.Length - 2); 
                    // Rows appear in the order they were checked, Default first and then Monday
                    // through Sunday. No exception is raised, and false goes back to SaveData.
                    MessageBox.Show("Start time must come before end time for the follwing sites:\n" + strFields);
                    return blFlag;
                
                }
 
                // True here means the required check passed and every checked start time is before
                // its end time.
                return blFlag;

            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethodName);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, sex);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, ex);
            }

          
        }

        /// <summary>
        /// Deletes the current group on the service after a Yes confirmation, then removes it from
        /// the bound list. Nothing happens when there is no current item or the user answers No.
        /// </summary>
        private void DeleteRow()
        {
            string strMethodName = "DeleteRow";
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // The && stops before the dialog when nothing is current, so no question is asked
                // on an empty grid.
                if (bs.Current != null && MessageBox.Show("Are you sure you want to delete this item?", "Please confirm delete.", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    CheckInGroup grp = (CheckInGroup)bs.Current;

                    // The Id is copied to a local before the task starts, so the lambda does not
                    // read bs.Current from another thread.
                    int grpID = grp.Id;

                    // The local row is removed only after the service call returns. If the call
                    // throws, the row stays in the grid. The returned count is not checked.
                    int result = System.Threading.Tasks.Task.Run(() =>
                        CheckInGroupsServiceWrapper.DeleteCheckInGroup(MainSDIForm.Server, grpID)).Result;

            
                    // Grid updates are suspended during the removal, so the grid redraws once
                    // after the row is gone.
                    grdDetails.BeginInit();
                    // RemoveCurrent removes the item from checkInGroups itself, because that list
                    // is the binding source's data. Another remaining row then becomes current and
                    // refreshes the details.
                    bs.RemoveCurrent();
                    grdDetails.EndInit();

                    // With the last row gone there is no current item to refresh from, so the
                    // details are blanked here.
                    if (this.grdDetails.DataRows.Count == 0)
                    {
                        this.ClearDetails(); 
                    }
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethodName);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, sex);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Switches to EDIT mode on the current row. SetControls then enables the times of days
        /// that are not on the default.
        /// </summary>
        private void EditRow()
        {
            string strMethodName = "EditRow";
            try
            {
                isDirty = true;
                // The mode is set before setFormState and SetButtonState, which both switch on it
                // to unlock the details and show Save.
                currentMode = Tortara.Framework.Remote.Shared.Enumerators.FormModes.EDIT;
                setFormState();
                SetButtonState();
                SetControls();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethodName);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, sex);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, ex);
            }
        }

        /// <summary>
        /// Switches to NEW mode, adds a blank group to the bound list and selects its grid row.
        /// </summary>
        private void NewRow()
        {
            string strMethodName = "NewRow";
            try
            {
                isDirty = true;
                // As in EditRow, the mode comes first because every following call switches on it.
                currentMode = Tortara.Framework.Remote.Shared.Enumerators.FormModes.NEW;
                // The grid is disabled before AddNew, so the user cannot move away from the new
                // row.
                setFormState();
                SetButtonState();
                // AddNew makes the new item current. bs.Position then gives the index of its grid
                // row.
                bs.AddNew();

                int intSelectRow = bs.Position;

                this.grdDetails.SelectedRows.Clear();
                // AddNew appends to the List<CheckInGroup>, so with four groups Position becomes 4
                // and DataRows[4] is selected.
                this.grdDetails.SelectedRows.Add(this.grdDetails.DataRows[intSelectRow]);

                
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethodName);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, sex);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethodName, ex);
            }
        }


        /// <summary>
        /// Disposes the designer's component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is created in InitializeComponent, so the null test covers a dispose that
            // happens before that point.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		#region Windows Form Designer generated code

		/// <summary>
		/// Builds the layout. The grid, with the include-inactive box above it, fills the top. New,
		/// Edit and Delete sit in a strip below it, and the detail panel with Save and Cancel is
		/// docked at the bottom. It wires the handlers for the buttons, the seven day checkboxes,
		/// the include-inactive box and the LostFocus of the two default times. Time controls use
		/// the "hh:mm tt" format, and only the name, the active box and the two default times are
		/// marked Required here. The day times get their Required flag from SetControls.
		/// </summary>
		private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            PureComponents.NicePanel.ContainerImage containerImage1 = new PureComponents.NicePanel.ContainerImage();
            PureComponents.NicePanel.HeaderImage headerImage18 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.HeaderImage headerImage19 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.PanelStyle panelStyle14 = new PureComponents.NicePanel.PanelStyle();
            PureComponents.NicePanel.ContainerStyle containerStyle14 = new PureComponents.NicePanel.ContainerStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle13 = new PureComponents.NicePanel.PanelHeaderStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle14 = new PureComponents.NicePanel.PanelHeaderStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CheckInGroupDetails));
            this.pnlBottom = new Tortara.Framework.Controls.NPanel();
            this.lblRequired = new Tortara.Framework.Controls.NLabel();
            this.btnSave = new Tortara.Framework.Controls.NButton();
            this.btnCancel = new Tortara.Framework.Controls.NButton();
            this.pnlDetails = new Tortara.Framework.Controls.NNicePanel();
            this.grpCheckInGroupDtl = new Tortara.Framework.Controls.NGroupBox();
            this.txtEndSunday = new Tortara.Framework.Controls.NTimeControl();
            this.lblSunday = new Tortara.Framework.Controls.NLabel();
            this.txtStartSunday = new Tortara.Framework.Controls.NTimeControl();
            this.txtEndSaturday = new Tortara.Framework.Controls.NTimeControl();
            this.lblSaturday = new Tortara.Framework.Controls.NLabel();
            this.txtStartSaturday = new Tortara.Framework.Controls.NTimeControl();
            this.txtEndFriday = new Tortara.Framework.Controls.NTimeControl();
            this.lblFriday = new Tortara.Framework.Controls.NLabel();
            this.txtStartFriday = new Tortara.Framework.Controls.NTimeControl();
            this.txtEndThursday = new Tortara.Framework.Controls.NTimeControl();
            this.lblThursday = new Tortara.Framework.Controls.NLabel();
            this.txtStartThursday = new Tortara.Framework.Controls.NTimeControl();
            this.txtEndWednesday = new Tortara.Framework.Controls.NTimeControl();
            this.lblWednesday = new Tortara.Framework.Controls.NLabel();
            this.txtStartWednesday = new Tortara.Framework.Controls.NTimeControl();
            this.txtEndTuesday = new Tortara.Framework.Controls.NTimeControl();
            this.lblTuesday = new Tortara.Framework.Controls.NLabel();
            this.txtStartTuesday = new Tortara.Framework.Controls.NTimeControl();
            this.txtDefaultEndTime = new Tortara.Framework.Controls.NTimeControl();
            this.lblDefaultEndTime = new Tortara.Framework.Controls.NLabel();
            this.txtEndMonday = new Tortara.Framework.Controls.NTimeControl();
            this.lblMonday = new Tortara.Framework.Controls.NLabel();
            this.txtStartMonday = new Tortara.Framework.Controls.NTimeControl();
            this.txtDefaultStartTime = new Tortara.Framework.Controls.NTimeControl();
            this.lblDefaultStartTime = new Tortara.Framework.Controls.NLabel();
            this.chkDefaultSunday = new Tortara.Framework.Controls.NCheckBox();
            this.chkDefaultSaturday = new Tortara.Framework.Controls.NCheckBox();
            this.chkDefaultFriday = new Tortara.Framework.Controls.NCheckBox();
            this.chkDefaultThursday = new Tortara.Framework.Controls.NCheckBox();
            this.chkDefaultWednesday = new Tortara.Framework.Controls.NCheckBox();
            this.chkDefaultTuesday = new Tortara.Framework.Controls.NCheckBox();
            this.chkDefaultMonday = new Tortara.Framework.Controls.NCheckBox();
            this.lblEndTime = new Tortara.Framework.Controls.NLabel();
            this.lblStartTime = new Tortara.Framework.Controls.NLabel();
            this.lblDay = new Tortara.Framework.Controls.NLabel();
            this.lblDefault = new Tortara.Framework.Controls.NLabel();
            this.chkActive = new Tortara.Framework.Controls.NCheckBox();
            this.lblActive = new Tortara.Framework.Controls.NLabel();
            this.lblGroupName = new Tortara.Framework.Controls.NLabel();
            this.txtCheckInName = new Tortara.Framework.Controls.NSimpleTextBox();
            this.pnlButtons = new Tortara.Framework.Controls.NPanel();
            this.btnDelete = new Tortara.Framework.Controls.NButton();
            this.btnEdit = new Tortara.Framework.Controls.NButton();
            this.btnNew = new Tortara.Framework.Controls.NButton();
            this.pnlGrd = new Tortara.Framework.Controls.NPanel();
            this.grdDetails = new Tortara.Framework.Controls.NGrid();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.chkIncludeInactive = new Tortara.Framework.Controls.NCheckBox();
            this.pnlMain.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlDetails.SuspendLayout();
            this.grpCheckInGroupDtl.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.pnlGrd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlGrd);
            this.pnlMain.Controls.Add(this.pnlButtons);
            this.pnlMain.Controls.Add(this.pnlBottom);
            // 
            // pnlBottom
            // 
            this.pnlBottom.AssociatedLabel = null;
            this.pnlBottom.BackColor = System.Drawing.Color.Transparent;
            this.pnlBottom.CanGrowHorizontally = false;
            this.pnlBottom.CanGrowVertically = false;
            this.pnlBottom.Controls.Add(this.lblRequired);
            this.pnlBottom.Controls.Add(this.btnSave);
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Controls.Add(this.pnlDetails);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.FixedHeight = 0;
            this.pnlBottom.FixedWidth = 0;
            this.pnlBottom.HeightFactor = 1;
            this.pnlBottom.Location = new System.Drawing.Point(0, 258);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Required = false;
            this.pnlBottom.Size = new System.Drawing.Size(784, 232);
            this.pnlBottom.TabIndex = 0;
            this.pnlBottom.WidthFactor = 1;

            // 
            // lblRequired
            // 
            this.lblRequired.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblRequired.AssociatedLabel = null;
            this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
            this.lblRequired.IsDataLabel = false;
            this.lblRequired.Location = new System.Drawing.Point(3, 203);
            this.lblRequired.Name = "lblRequired";
            this.lblRequired.Required = false;
            this.lblRequired.Size = new System.Drawing.Size(96, 16);
            this.lblRequired.TabIndex = 52;
            this.lblRequired.Text = "* Required Fields";
            this.lblRequired.Visible = false;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.AssociatedLabel = null;
            this.btnSave.AssociatedMenuName = null;
            this.btnSave.BackColor = System.Drawing.Color.Transparent;
            this.btnSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Save;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSave.Location = new System.Drawing.Point(616, 199);
            this.btnSave.Name = "btnSave";
            this.btnSave.Required = false;
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 53;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.AssociatedLabel = null;
            this.btnCancel.AssociatedMenuName = null;
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Cancel;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(696, 199);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Required = false;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 54;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pnlDetails
            // 
            this.pnlDetails.AssociatedLabel = null;
            this.pnlDetails.BackColor = System.Drawing.Color.Transparent;
            this.pnlDetails.CanGrowHorizontally = false;
            this.pnlDetails.CanGrowVertically = false;
            containerImage1.Alignment = System.Drawing.ContentAlignment.BottomRight;
            containerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            containerImage1.Image = null;
            containerImage1.Size = PureComponents.NicePanel.ContainerImageSize.Normal;
            containerImage1.Transparency = 50;
            this.pnlDetails.ContainerImage = containerImage1;
            this.pnlDetails.Controls.Add(this.grpCheckInGroupDtl);
            this.pnlDetails.FixedHeight = 0;
            this.pnlDetails.FixedWidth = 0;
            headerImage18.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            headerImage18.Image = null;
            this.pnlDetails.FooterImage = headerImage18;
            this.pnlDetails.FooterText = "PureComponents NicePanel for .NET WinForms V1.0.";
            this.pnlDetails.FooterVisible = false;
            this.pnlDetails.ForeColor = System.Drawing.Color.Black;
            headerImage19.ClipArt = PureComponents.NicePanel.ImageClipArt.Row;
            headerImage19.Image = null;
            this.pnlDetails.HeaderImage = headerImage19;
            this.pnlDetails.HeaderText = "NPanelBase";
            this.pnlDetails.HeaderVisible = false;
            this.pnlDetails.HeightFactor = 1;
            this.pnlDetails.IsExpanded = true;
            this.pnlDetails.Location = new System.Drawing.Point(8, 3);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.OriginalFooterVisible = false;
            this.pnlDetails.OriginalHeight = 0;
            this.pnlDetails.Required = false;
            this.pnlDetails.Size = new System.Drawing.Size(768, 190);
            containerStyle14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(162)))), ((int)(((byte)(231)))));
            containerStyle14.BaseColor = System.Drawing.Color.Transparent;
            containerStyle14.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
            containerStyle14.BorderStyle = PureComponents.NicePanel.BorderStyle.Single;
            containerStyle14.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Left;
            containerStyle14.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(117)))), ((int)(((byte)(214)))));
            containerStyle14.FillStyle = PureComponents.NicePanel.FillStyle.Solid;
            containerStyle14.FlashItemBackColor = System.Drawing.Color.Red;
            containerStyle14.FocusItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            containerStyle14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            containerStyle14.ForeColor = System.Drawing.Color.Black;
            containerStyle14.Shape = PureComponents.NicePanel.Shape.Square;
            panelStyle14.ContainerStyle = containerStyle14;
            panelHeaderStyle13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle13.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle13.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle13.FillStyle = PureComponents.NicePanel.FillStyle.Gradient;
            panelHeaderStyle13.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle13.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle13.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            panelHeaderStyle13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(198)))), ((int)(((byte)(237)))));
            panelHeaderStyle13.Size = PureComponents.NicePanel.PanelHeaderSize.Small;
            panelStyle14.FooterStyle = panelHeaderStyle13;
            panelHeaderStyle14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle14.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle14.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle14.FillStyle = PureComponents.NicePanel.FillStyle.Solid;
            panelHeaderStyle14.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle14.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle14.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            panelHeaderStyle14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(251)))));
            panelHeaderStyle14.Size = PureComponents.NicePanel.PanelHeaderSize.Normal;
            panelStyle14.HeaderStyle = panelHeaderStyle14;
            this.pnlDetails.Style = panelStyle14;
            this.pnlDetails.TabIndex = 8;
            this.pnlDetails.Text = "nNicePanel1";
            this.pnlDetails.WidthFactor = 1;
            // 
            // grpCheckInGroupDtl
            // 
            this.grpCheckInGroupDtl.AssociatedLabel = null;
            this.grpCheckInGroupDtl.CanGrowHorizontally = false;
            this.grpCheckInGroupDtl.CanGrowVertically = false;
            this.grpCheckInGroupDtl.Controls.Add(this.txtEndSunday);
            this.grpCheckInGroupDtl.Controls.Add(this.txtStartSunday);
            this.grpCheckInGroupDtl.Controls.Add(this.txtEndSaturday);
            this.grpCheckInGroupDtl.Controls.Add(this.txtStartSaturday);
            this.grpCheckInGroupDtl.Controls.Add(this.txtEndFriday);
            this.grpCheckInGroupDtl.Controls.Add(this.txtStartFriday);
            this.grpCheckInGroupDtl.Controls.Add(this.txtEndThursday);
            this.grpCheckInGroupDtl.Controls.Add(this.txtStartThursday);
            this.grpCheckInGroupDtl.Controls.Add(this.txtEndWednesday);
            this.grpCheckInGroupDtl.Controls.Add(this.txtStartWednesday);
            this.grpCheckInGroupDtl.Controls.Add(this.txtEndTuesday);
            this.grpCheckInGroupDtl.Controls.Add(this.txtStartTuesday);
            this.grpCheckInGroupDtl.Controls.Add(this.txtDefaultEndTime);
            this.grpCheckInGroupDtl.Controls.Add(this.txtEndMonday);
            this.grpCheckInGroupDtl.Controls.Add(this.txtStartMonday);
            this.grpCheckInGroupDtl.Controls.Add(this.txtDefaultStartTime);
            this.grpCheckInGroupDtl.Controls.Add(this.chkDefaultSunday);
            this.grpCheckInGroupDtl.Controls.Add(this.chkDefaultSaturday);
            this.grpCheckInGroupDtl.Controls.Add(this.chkDefaultFriday);
            this.grpCheckInGroupDtl.Controls.Add(this.chkDefaultThursday);
            this.grpCheckInGroupDtl.Controls.Add(this.chkDefaultWednesday);
            this.grpCheckInGroupDtl.Controls.Add(this.chkDefaultTuesday);
            this.grpCheckInGroupDtl.Controls.Add(this.chkDefaultMonday);
            this.grpCheckInGroupDtl.Controls.Add(this.lblSunday);
            this.grpCheckInGroupDtl.Controls.Add(this.lblSaturday);
            this.grpCheckInGroupDtl.Controls.Add(this.lblFriday);
            this.grpCheckInGroupDtl.Controls.Add(this.lblThursday);
            this.grpCheckInGroupDtl.Controls.Add(this.lblWednesday);
            this.grpCheckInGroupDtl.Controls.Add(this.lblTuesday);
            this.grpCheckInGroupDtl.Controls.Add(this.lblMonday);
            this.grpCheckInGroupDtl.Controls.Add(this.lblEndTime);
            this.grpCheckInGroupDtl.Controls.Add(this.lblStartTime);
            this.grpCheckInGroupDtl.Controls.Add(this.lblDay);
            this.grpCheckInGroupDtl.Controls.Add(this.lblDefault);
            this.grpCheckInGroupDtl.Controls.Add(this.chkActive);
            this.grpCheckInGroupDtl.Controls.Add(this.lblDefaultStartTime);
            this.grpCheckInGroupDtl.Controls.Add(this.lblDefaultEndTime);
            this.grpCheckInGroupDtl.Controls.Add(this.lblActive);
            this.grpCheckInGroupDtl.Controls.Add(this.lblGroupName);
            this.grpCheckInGroupDtl.Controls.Add(this.txtCheckInName);
            this.grpCheckInGroupDtl.FixedHeight = 0;
            this.grpCheckInGroupDtl.FixedWidth = 0;
            this.grpCheckInGroupDtl.HeightFactor = 1;
            this.grpCheckInGroupDtl.Location = new System.Drawing.Point(4, 4);
            this.grpCheckInGroupDtl.Name = "grpCheckInGroupDtl";
            this.grpCheckInGroupDtl.Required = false;
            this.grpCheckInGroupDtl.Size = new System.Drawing.Size(759, 183);
            this.grpCheckInGroupDtl.TabIndex = 0;
            this.grpCheckInGroupDtl.TabStop = false;
            this.grpCheckInGroupDtl.Text = "Check-in Group Detail:";
            this.grpCheckInGroupDtl.WidthFactor = 1;
            // 
            // txtEndSunday
            // 
            this.txtEndSunday.AssociatedLabel = this.lblSunday;
            this.txtEndSunday.BindableValue = ((object)(resources.GetObject("txtEndSunday.BindableValue")));
            this.txtEndSunday.CustomFormat = "hh\':\'mm tt";
            this.txtEndSunday.DateFormat = Janus.Windows.CalendarCombo.DateFormat.Custom;
            this.txtEndSunday.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.txtEndSunday.DropDownCalendar.Name = "";
            this.txtEndSunday.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.txtEndSunday.DropDownCalendar.TabIndex = 0;
            this.txtEndSunday.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Standard;
            this.txtEndSunday.IsDirty = false;
            this.txtEndSunday.IsNullDate = true;
            this.txtEndSunday.Location = new System.Drawing.Point(662, 152);
            this.txtEndSunday.Name = "txtEndSunday";
            this.txtEndSunday.Nullable = true;
            this.txtEndSunday.Required = false;
            this.txtEndSunday.ShowDropDown = false;
            this.txtEndSunday.Size = new System.Drawing.Size(80, 20);
            this.txtEndSunday.TabIndex = 250;
            this.txtEndSunday.Time = "";
            // 
            // lblSunday
            // 
            this.lblSunday.AssociatedLabel = null;
            this.lblSunday.AutoSize = true;
            this.lblSunday.IsDataLabel = false;
            this.lblSunday.Location = new System.Drawing.Point(471, 156);
            this.lblSunday.Name = "lblSunday";
            this.lblSunday.Required = false;
            this.lblSunday.Size = new System.Drawing.Size(43, 13);
            this.lblSunday.TabIndex = 66;
            this.lblSunday.Text = "Sunday";
            // 
            // txtStartSunday
            // 
            this.txtStartSunday.AssociatedLabel = this.lblSunday;
            this.txtStartSunday.BindableValue = ((object)(resources.GetObject("txtStartSunday.BindableValue")));
            this.txtStartSunday.CustomFormat = "hh\':\'mm tt";
            this.txtStartSunday.DateFormat = Janus.Windows.CalendarCombo.DateFormat.Custom;
            this.txtStartSunday.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.txtStartSunday.DropDownCalendar.Name = "";
            this.txtStartSunday.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.txtStartSunday.DropDownCalendar.TabIndex = 0;
            this.txtStartSunday.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Standard;
            this.txtStartSunday.IsDirty = false;
            this.txtStartSunday.IsNullDate = true;
            this.txtStartSunday.Location = new System.Drawing.Point(548, 152);
            this.txtStartSunday.Name = "txtStartSunday";
            this.txtStartSunday.Nullable = true;
            this.txtStartSunday.Required = false;
            this.txtStartSunday.ShowDropDown = false;
            this.txtStartSunday.Size = new System.Drawing.Size(80, 20);
            this.txtStartSunday.TabIndex = 240;
            this.txtStartSunday.Time = "";
            // 
            // txtEndSaturday
            // 
            this.txtEndSaturday.AssociatedLabel = this.lblSaturday;
            this.txtEndSaturday.BindableValue = ((object)(resources.GetObject("txtEndSaturday.BindableValue")));
            this.txtEndSaturday.CustomFormat = "hh\':\'mm tt";
            this.txtEndSaturday.DateFormat = Janus.Windows.CalendarCombo.DateFormat.Custom;
            this.txtEndSaturday.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.txtEndSaturday.DropDownCalendar.Name = "";
            this.txtEndSaturday.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.txtEndSaturday.DropDownCalendar.TabIndex = 0;
            this.txtEndSaturday.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Standard;
            this.txtEndSaturday.IsDirty = false;
            this.txtEndSaturday.IsNullDate = true;
            this.txtEndSaturday.Location = new System.Drawing.Point(662, 131);
            this.txtEndSaturday.Name = "txtEndSaturday";
            this.txtEndSaturday.Nullable = true;
            this.txtEndSaturday.Required = false;
            this.txtEndSaturday.ShowDropDown = false;
            this.txtEndSaturday.Size = new System.Drawing.Size(80, 20);
            this.txtEndSaturday.TabIndex = 220;
            this.txtEndSaturday.Time = "";
            // 
            // lblSaturday
            // 
            this.lblSaturday.AssociatedLabel = null;
            this.lblSaturday.AutoSize = true;
            this.lblSaturday.IsDataLabel = false;
            this.lblSaturday.Location = new System.Drawing.Point(471, 135);
            this.lblSaturday.Name = "lblSaturday";
            this.lblSaturday.Required = false;
            this.lblSaturday.Size = new System.Drawing.Size(49, 13);
            this.lblSaturday.TabIndex = 65;
            this.lblSaturday.Text = "Saturday";
            // 
            // txtStartSaturday
            // 
            this.txtStartSaturday.AssociatedLabel = this.lblSaturday;
            this.txtStartSaturday.BindableValue = ((object)(resources.GetObject("txtStartSaturday.BindableValue")));
            this.txtStartSaturday.CustomFormat = "hh\':\'mm tt";
            this.txtStartSaturday.DateFormat = Janus.Windows.CalendarCombo.DateFormat.Custom;
            this.txtStartSaturday.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.txtStartSaturday.DropDownCalendar.Name = "";
            this.txtStartSaturday.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.txtStartSaturday.DropDownCalendar.TabIndex = 0;
            this.txtStartSaturday.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Standard;
            this.txtStartSaturday.IsDirty = false;
            this.txtStartSaturday.IsNullDate = true;
            this.txtStartSaturday.Location = new System.Drawing.Point(548, 131);
            this.txtStartSaturday.Name = "txtStartSaturday";
            this.txtStartSaturday.Nullable = true;
            this.txtStartSaturday.Required = false;
            this.txtStartSaturday.ShowDropDown = false;
            this.txtStartSaturday.Size = new System.Drawing.Size(80, 20);
            this.txtStartSaturday.TabIndex = 210;
            this.txtStartSaturday.Time = "";
            // 
            // txtEndFriday
            // 
            this.txtEndFriday.AssociatedLabel = this.lblFriday;
            this.txtEndFriday.BindableValue = ((object)(resources.GetObject("txtEndFriday.BindableValue")));
            this.txtEndFriday.CustomFormat = "hh\':\'mm tt";
            this.txtEndFriday.DateFormat = Janus.Windows.CalendarCombo.DateFormat.Custom;
            this.txtEndFriday.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.txtEndFriday.DropDownCalendar.Name = "";
            this.txtEndFriday.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.txtEndFriday.DropDownCalendar.TabIndex = 0;
            this.txtEndFriday.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Standard;
            this.txtEndFriday.IsDirty = false;
            this.txtEndFriday.IsNullDate = true;
            this.txtEndFriday.Location = new System.Drawing.Point(662, 110);
            this.txtEndFriday.Name = "txtEndFriday";
            this.txtEndFriday.Nullable = true;
            this.txtEndFriday.Required = false;
            this.txtEndFriday.ShowDropDown = false;
            this.txtEndFriday.Size = new System.Drawing.Size(80, 20);
            this.txtEndFriday.TabIndex = 190;
            this.txtEndFriday.Time = "";
            // 
            // lblFriday
            // 
            this.lblFriday.AssociatedLabel = null;
            this.lblFriday.AutoSize = true;
            this.lblFriday.IsDataLabel = false;
            this.lblFriday.Location = new System.Drawing.Point(471, 114);
            this.lblFriday.Name = "lblFriday";
            this.lblFriday.Required = false;
            this.lblFriday.Size = new System.Drawing.Size(35, 13);
            this.lblFriday.TabIndex = 64;
            this.lblFriday.Text = "Friday";
            // 
            // txtStartFriday
            // 
            this.txtStartFriday.AssociatedLabel = this.lblFriday;
            this.txtStartFriday.BindableValue = ((object)(resources.GetObject("txtStartFriday.BindableValue")));
            this.txtStartFriday.CustomFormat = "hh\':\'mm tt";
            this.txtStartFriday.DateFormat = Janus.Windows.CalendarCombo.DateFormat.Custom;
            this.txtStartFriday.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.txtStartFriday.DropDownCalendar.Name = "";
            this.txtStartFriday.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.txtStartFriday.DropDownCalendar.TabIndex = 0;
            this.txtStartFriday.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Standard;
            this.txtStartFriday.IsDirty = false;
            this.txtStartFriday.IsNullDate = true;
            this.txtStartFriday.Location = new System.Drawing.Point(548, 110);
            this.txtStartFriday.Name = "txtStartFriday";
            this.txtStartFriday.Nullable = true;
            this.txtStartFriday.Required = false;
            this.txtStartFriday.ShowDropDown = false;
            this.txtStartFriday.Size = new System.Drawing.Size(80, 20);
            this.txtStartFriday.TabIndex = 180;
            this.txtStartFriday.Time = "";
            // 
            // txtEndThursday
            // 
            this.txtEndThursday.AssociatedLabel = this.lblThursday;
            this.txtEndThursday.BindableValue = ((object)(resources.GetObject("txtEndThursday.BindableValue")));
            this.txtEndThursday.CustomFormat = "hh\':\'mm tt";
            this.txtEndThursday.DateFormat = Janus.Windows.CalendarCombo.DateFormat.Custom;
            this.txtEndThursday.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.txtEndThursday.DropDownCalendar.Name = "";
            this.txtEndThursday.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.txtEndThursday.DropDownCalendar.TabIndex = 0;
            this.txtEndThursday.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Standard;
            this.txtEndThursday.IsDirty = false;
            this.txtEndThursday.IsNullDate = true;
            this.txtEndThursday.Location = new System.Drawing.Point(662, 89);
            this.txtEndThursday.Name = "txtEndThursday";
            this.txtEndThursday.Nullable = true;
            this.txtEndThursday.Required = false;
            this.txtEndThursday.ShowDropDown = false;
            this.txtEndThursday.Size = new System.Drawing.Size(80, 20);
            this.txtEndThursday.TabIndex = 160;
            this.txtEndThursday.Time = "";
            // 
            // lblThursday
            // 
            this.lblThursday.AssociatedLabel = null;
            this.lblThursday.AutoSize = true;
            this.lblThursday.IsDataLabel = false;
            this.lblThursday.Location = new System.Drawing.Point(471, 93);
            this.lblThursday.Name = "lblThursday";
            this.lblThursday.Required = false;
            this.lblThursday.Size = new System.Drawing.Size(51, 13);
            this.lblThursday.TabIndex = 63;
            this.lblThursday.Text = "Thursday";
            // 
            // txtStartThursday
            // 
            this.txtStartThursday.AssociatedLabel = this.lblThursday;
            this.txtStartThursday.BindableValue = ((object)(resources.GetObject("txtStartThursday.BindableValue")));
            this.txtStartThursday.CustomFormat = "hh\':\'mm tt";
            this.txtStartThursday.DateFormat = Janus.Windows.CalendarCombo.DateFormat.Custom;
            this.txtStartThursday.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.txtStartThursday.DropDownCalendar.Name = "";
            this.txtStartThursday.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.txtStartThursday.DropDownCalendar.TabIndex = 0;
            this.txtStartThursday.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Standard;
            this.txtStartThursday.IsDirty = false;
            this.txtStartThursday.IsNullDate = true;
            this.txtStartThursday.Location = new System.Drawing.Point(548, 89);
            this.txtStartThursday.Name = "txtStartThursday";
            this.txtStartThursday.Nullable = true;
            this.txtStartThursday.Required = false;
            this.txtStartThursday.ShowDropDown = false;
            this.txtStartThursday.Size = new System.Drawing.Size(80, 20);
            this.txtStartThursday.TabIndex = 140;
            this.txtStartThursday.Time = "";
            // 
            // txtEndWednesday
            // 
            this.txtEndWednesday.AssociatedLabel = this.lblWednesday;
            this.txtEndWednesday.BindableValue = ((object)(resources.GetObject("txtEndWednesday.BindableValue")));
            this.txtEndWednesday.CustomFormat = "hh\':\'mm tt";
            this.txtEndWednesday.DateFormat = Janus.Windows.CalendarCombo.DateFormat.Custom;
            this.txtEndWednesday.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.txtEndWednesday.DropDownCalendar.Name = "";
            this.txtEndWednesday.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.txtEndWednesday.DropDownCalendar.TabIndex = 0;
            this.txtEndWednesday.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Standard;
            this.txtEndWednesday.IsDirty = false;
            this.txtEndWednesday.IsNullDate = true;
            this.txtEndWednesday.Location = new System.Drawing.Point(662, 68);
            this.txtEndWednesday.Name = "txtEndWednesday";
            this.txtEndWednesday.Nullable = true;
            this.txtEndWednesday.Required = false;
            this.txtEndWednesday.ShowDropDown = false;
            this.txtEndWednesday.Size = new System.Drawing.Size(80, 20);
            this.txtEndWednesday.TabIndex = 120;
            this.txtEndWednesday.Time = "";
            // 
            // lblWednesday
            // 
            this.lblWednesday.AssociatedLabel = null;
            this.lblWednesday.AutoSize = true;
            this.lblWednesday.IsDataLabel = false;
            this.lblWednesday.Location = new System.Drawing.Point(471, 72);
            this.lblWednesday.Name = "lblWednesday";
            this.lblWednesday.Required = false;
            this.lblWednesday.Size = new System.Drawing.Size(64, 13);
            this.lblWednesday.TabIndex = 62;
            this.lblWednesday.Text = "Wednesday";
            // 
            // txtStartWednesday
            // 
            this.txtStartWednesday.AssociatedLabel = this.lblWednesday;
            this.txtStartWednesday.BindableValue = ((object)(resources.GetObject("txtStartWednesday.BindableValue")));
            this.txtStartWednesday.CustomFormat = "hh\':\'mm tt";
            this.txtStartWednesday.DateFormat = Janus.Windows.CalendarCombo.DateFormat.Custom;
            this.txtStartWednesday.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.txtStartWednesday.DropDownCalendar.Name = "";
            this.txtStartWednesday.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.txtStartWednesday.DropDownCalendar.TabIndex = 0;
            this.txtStartWednesday.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Standard;
            this.txtStartWednesday.IsDirty = false;
            this.txtStartWednesday.IsNullDate = true;
            this.txtStartWednesday.Location = new System.Drawing.Point(548, 68);
            this.txtStartWednesday.Name = "txtStartWednesday";
            this.txtStartWednesday.Nullable = true;
            this.txtStartWednesday.Required = false;
            this.txtStartWednesday.ShowDropDown = false;
            this.txtStartWednesday.Size = new System.Drawing.Size(80, 20);
            this.txtStartWednesday.TabIndex = 110;
            this.txtStartWednesday.Time = "";
            // 
            // txtEndTuesday
            // 
            this.txtEndTuesday.AssociatedLabel = this.lblTuesday;
            this.txtEndTuesday.BindableValue = ((object)(resources.GetObject("txtEndTuesday.BindableValue")));
            this.txtEndTuesday.CustomFormat = "hh\':\'mm tt";
            this.txtEndTuesday.DateFormat = Janus.Windows.CalendarCombo.DateFormat.Custom;
            this.txtEndTuesday.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.txtEndTuesday.DropDownCalendar.Name = "";
            this.txtEndTuesday.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.txtEndTuesday.DropDownCalendar.TabIndex = 0;
            this.txtEndTuesday.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Standard;
            this.txtEndTuesday.IsDirty = false;
            this.txtEndTuesday.IsNullDate = true;
            this.txtEndTuesday.Location = new System.Drawing.Point(662, 47);
            this.txtEndTuesday.Name = "txtEndTuesday";
            this.txtEndTuesday.Nullable = true;
            this.txtEndTuesday.Required = false;
            this.txtEndTuesday.ShowDropDown = false;
            this.txtEndTuesday.Size = new System.Drawing.Size(80, 20);
            this.txtEndTuesday.TabIndex = 90;
            this.txtEndTuesday.Time = "";
            // 
            // lblTuesday
            // 
            this.lblTuesday.AssociatedLabel = null;
            this.lblTuesday.AutoSize = true;
            this.lblTuesday.IsDataLabel = false;
            this.lblTuesday.Location = new System.Drawing.Point(471, 51);
            this.lblTuesday.Name = "lblTuesday";
            this.lblTuesday.Required = false;
            this.lblTuesday.Size = new System.Drawing.Size(48, 13);
            this.lblTuesday.TabIndex = 61;
            this.lblTuesday.Text = "Tuesday";
            // 
            // txtStartTuesday
            // 
            this.txtStartTuesday.AssociatedLabel = this.lblTuesday;
            this.txtStartTuesday.BindableValue = ((object)(resources.GetObject("txtStartTuesday.BindableValue")));
            this.txtStartTuesday.CustomFormat = "hh\':\'mm tt";
            this.txtStartTuesday.DateFormat = Janus.Windows.CalendarCombo.DateFormat.Custom;
            this.txtStartTuesday.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.txtStartTuesday.DropDownCalendar.Name = "";
            this.txtStartTuesday.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.txtStartTuesday.DropDownCalendar.TabIndex = 0;
            this.txtStartTuesday.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Standard;
            this.txtStartTuesday.IsDirty = false;
            this.txtStartTuesday.IsNullDate = true;
            this.txtStartTuesday.Location = new System.Drawing.Point(548, 47);
            this.txtStartTuesday.Name = "txtStartTuesday";
            this.txtStartTuesday.Nullable = true;
            this.txtStartTuesday.Required = false;
            this.txtStartTuesday.ShowDropDown = false;
            this.txtStartTuesday.Size = new System.Drawing.Size(80, 20);
            this.txtStartTuesday.TabIndex = 80;
            this.txtStartTuesday.Time = "";
            // 
            // txtDefaultEndTime
            // 
            this.txtDefaultEndTime.AssociatedLabel = this.lblDefaultEndTime;
            this.txtDefaultEndTime.BindableValue = ((object)(resources.GetObject("txtDefaultEndTime.BindableValue")));
            this.txtDefaultEndTime.CustomFormat = "hh\':\'mm tt";
            this.txtDefaultEndTime.DateFormat = Janus.Windows.CalendarCombo.DateFormat.Custom;
            this.txtDefaultEndTime.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.txtDefaultEndTime.DropDownCalendar.Name = "";
            this.txtDefaultEndTime.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.txtDefaultEndTime.DropDownCalendar.TabIndex = 0;
            this.txtDefaultEndTime.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Standard;
            this.txtDefaultEndTime.IsDirty = false;
            this.txtDefaultEndTime.IsNullDate = true;
            this.txtDefaultEndTime.Location = new System.Drawing.Point(118, 81);
            this.txtDefaultEndTime.Name = "txtDefaultEndTime";
            this.txtDefaultEndTime.Nullable = true;
            this.txtDefaultEndTime.Required = true;
            this.txtDefaultEndTime.ShowDropDown = false;
            this.txtDefaultEndTime.Size = new System.Drawing.Size(106, 20);
            this.txtDefaultEndTime.TabIndex = 30;
            this.txtDefaultEndTime.Time = "";
            this.txtDefaultEndTime.LostFocus += new System.EventHandler(this.txtDefaultEndTime_LostFocus);
            // 
            // lblDefaultEndTime
            // 
            this.lblDefaultEndTime.AssociatedLabel = null;
            this.lblDefaultEndTime.AutoSize = true;
            this.lblDefaultEndTime.IsDataLabel = false;
            this.lblDefaultEndTime.Location = new System.Drawing.Point(17, 85);
            this.lblDefaultEndTime.Name = "lblDefaultEndTime";
            this.lblDefaultEndTime.Required = false;
            this.lblDefaultEndTime.Size = new System.Drawing.Size(92, 13);
            this.lblDefaultEndTime.TabIndex = 52;
            this.lblDefaultEndTime.Text = "Default End Time:";
            // 
            // txtEndMonday
            // 
            this.txtEndMonday.AssociatedLabel = this.lblMonday;
            this.txtEndMonday.BindableValue = ((object)(resources.GetObject("txtEndMonday.BindableValue")));
            this.txtEndMonday.CustomFormat = "hh\':\'mm tt";
            this.txtEndMonday.DateFormat = Janus.Windows.CalendarCombo.DateFormat.Custom;
            this.txtEndMonday.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.txtEndMonday.DropDownCalendar.Name = "";
            this.txtEndMonday.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.txtEndMonday.DropDownCalendar.TabIndex = 0;
            this.txtEndMonday.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Standard;
            this.txtEndMonday.IsDirty = false;
            this.txtEndMonday.IsNullDate = true;
            this.txtEndMonday.Location = new System.Drawing.Point(662, 26);
            this.txtEndMonday.Name = "txtEndMonday";
            this.txtEndMonday.Nullable = true;
            this.txtEndMonday.Required = false;
            this.txtEndMonday.ShowDropDown = false;
            this.txtEndMonday.Size = new System.Drawing.Size(80, 20);
            this.txtEndMonday.TabIndex = 60;
            this.txtEndMonday.Time = "";
            // 
            // lblMonday
            // 
            this.lblMonday.AssociatedLabel = null;
            this.lblMonday.AutoSize = true;
            this.lblMonday.IsDataLabel = false;
            this.lblMonday.Location = new System.Drawing.Point(471, 30);
            this.lblMonday.Name = "lblMonday";
            this.lblMonday.Required = false;
            this.lblMonday.Size = new System.Drawing.Size(45, 13);
            this.lblMonday.TabIndex = 60;
            this.lblMonday.Text = "Monday";
            // 
            // txtStartMonday
            // 
            this.txtStartMonday.AssociatedLabel = this.lblMonday;
            this.txtStartMonday.BindableValue = ((object)(resources.GetObject("txtStartMonday.BindableValue")));
            this.txtStartMonday.CustomFormat = "hh\':\'mm tt";
            this.txtStartMonday.DateFormat = Janus.Windows.CalendarCombo.DateFormat.Custom;
            this.txtStartMonday.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.txtStartMonday.DropDownCalendar.Name = "";
            this.txtStartMonday.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.txtStartMonday.DropDownCalendar.TabIndex = 0;
            this.txtStartMonday.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Standard;
            this.txtStartMonday.IsDirty = false;
            this.txtStartMonday.IsNullDate = true;
            this.txtStartMonday.Location = new System.Drawing.Point(548, 26);
            this.txtStartMonday.Name = "txtStartMonday";
            this.txtStartMonday.Nullable = true;
            this.txtStartMonday.Required = false;
            this.txtStartMonday.ShowDropDown = false;
            this.txtStartMonday.Size = new System.Drawing.Size(80, 20);
            this.txtStartMonday.TabIndex = 50;
            this.txtStartMonday.Time = "";
            // 
            // txtDefaultStartTime
            // 
            this.txtDefaultStartTime.AssociatedLabel = this.lblDefaultStartTime;
            this.txtDefaultStartTime.BindableValue = ((object)(resources.GetObject("txtDefaultStartTime.BindableValue")));
            this.txtDefaultStartTime.CustomFormat = "hh\':\'mm tt";
            this.txtDefaultStartTime.DateFormat = Janus.Windows.CalendarCombo.DateFormat.Custom;
            this.txtDefaultStartTime.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.txtDefaultStartTime.DropDownCalendar.Name = "";
            this.txtDefaultStartTime.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.txtDefaultStartTime.DropDownCalendar.TabIndex = 0;
            this.txtDefaultStartTime.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Standard;
            this.txtDefaultStartTime.IsDirty = false;
            this.txtDefaultStartTime.IsNullDate = true;
            this.txtDefaultStartTime.Location = new System.Drawing.Point(118, 59);
            this.txtDefaultStartTime.Name = "txtDefaultStartTime";
            this.txtDefaultStartTime.Nullable = true;
            this.txtDefaultStartTime.Required = true;
            this.txtDefaultStartTime.ShowDropDown = false;
            this.txtDefaultStartTime.Size = new System.Drawing.Size(106, 20);
            this.txtDefaultStartTime.TabIndex = 20;
            this.txtDefaultStartTime.Time = "";
            this.txtDefaultStartTime.LostFocus += new System.EventHandler(this.txtDefaultStartTime_LostFocus);
            // 
            // lblDefaultStartTime
            // 
            this.lblDefaultStartTime.AssociatedLabel = null;
            this.lblDefaultStartTime.AutoSize = true;
            this.lblDefaultStartTime.IsDataLabel = false;
            this.lblDefaultStartTime.Location = new System.Drawing.Point(17, 63);
            this.lblDefaultStartTime.Name = "lblDefaultStartTime";
            this.lblDefaultStartTime.Required = false;
            this.lblDefaultStartTime.Size = new System.Drawing.Size(95, 13);
            this.lblDefaultStartTime.TabIndex = 53;
            this.lblDefaultStartTime.Text = "Default Start Time:";
            // 
            // chkDefaultSunday
            // 
            this.chkDefaultSunday.AssociatedLabel = null;
            this.chkDefaultSunday.AutoSize = true;
            this.chkDefaultSunday.IsDirty = false;
            this.chkDefaultSunday.Location = new System.Drawing.Point(429, 156);
            this.chkDefaultSunday.Name = "chkDefaultSunday";
            this.chkDefaultSunday.Required = false;
            this.chkDefaultSunday.Size = new System.Drawing.Size(15, 14);
            this.chkDefaultSunday.TabIndex = 230;
            this.chkDefaultSunday.UseVisualStyleBackColor = true;
            this.chkDefaultSunday.CheckedChanged += new System.EventHandler(this.chkDefaultSunday_CheckedChanged);
            // 
            // chkDefaultSaturday
            // 
            this.chkDefaultSaturday.AssociatedLabel = null;
            this.chkDefaultSaturday.AutoSize = true;
            this.chkDefaultSaturday.IsDirty = false;
            this.chkDefaultSaturday.Location = new System.Drawing.Point(429, 135);
            this.chkDefaultSaturday.Name = "chkDefaultSaturday";
            this.chkDefaultSaturday.Required = false;
            this.chkDefaultSaturday.Size = new System.Drawing.Size(15, 14);
            this.chkDefaultSaturday.TabIndex = 200;
            this.chkDefaultSaturday.UseVisualStyleBackColor = true;
            this.chkDefaultSaturday.CheckedChanged += new System.EventHandler(this.chkDefaultSaturday_CheckedChanged);
            // 
            // chkDefaultFriday
            // 
            this.chkDefaultFriday.AssociatedLabel = null;
            this.chkDefaultFriday.AutoSize = true;
            this.chkDefaultFriday.IsDirty = false;
            this.chkDefaultFriday.Location = new System.Drawing.Point(429, 114);
            this.chkDefaultFriday.Name = "chkDefaultFriday";
            this.chkDefaultFriday.Required = false;
            this.chkDefaultFriday.Size = new System.Drawing.Size(15, 14);
            this.chkDefaultFriday.TabIndex = 170;
            this.chkDefaultFriday.UseVisualStyleBackColor = true;
            this.chkDefaultFriday.CheckedChanged += new System.EventHandler(this.chkDefaultFriday_CheckedChanged);
            // 
            // chkDefaultThursday
            // 
            this.chkDefaultThursday.AssociatedLabel = null;
            this.chkDefaultThursday.AutoSize = true;
            this.chkDefaultThursday.IsDirty = false;
            this.chkDefaultThursday.Location = new System.Drawing.Point(429, 93);
            this.chkDefaultThursday.Name = "chkDefaultThursday";
            this.chkDefaultThursday.Required = false;
            this.chkDefaultThursday.Size = new System.Drawing.Size(15, 14);
            this.chkDefaultThursday.TabIndex = 130;
            this.chkDefaultThursday.UseVisualStyleBackColor = true;
            this.chkDefaultThursday.CheckedChanged += new System.EventHandler(this.chkDefaultThursday_CheckedChanged);
            // 
            // chkDefaultWednesday
            // 
            this.chkDefaultWednesday.AssociatedLabel = null;
            this.chkDefaultWednesday.AutoSize = true;
            this.chkDefaultWednesday.IsDirty = false;
            this.chkDefaultWednesday.Location = new System.Drawing.Point(429, 72);
            this.chkDefaultWednesday.Name = "chkDefaultWednesday";
            this.chkDefaultWednesday.Required = false;
            this.chkDefaultWednesday.Size = new System.Drawing.Size(15, 14);
            this.chkDefaultWednesday.TabIndex = 100;
            this.chkDefaultWednesday.UseVisualStyleBackColor = true;
            this.chkDefaultWednesday.CheckedChanged += new System.EventHandler(this.chkDefaultWednesday_CheckedChanged);
            // 
            // chkDefaultTuesday
            // 
            this.chkDefaultTuesday.AssociatedLabel = null;
            this.chkDefaultTuesday.AutoSize = true;
            this.chkDefaultTuesday.IsDirty = false;
            this.chkDefaultTuesday.Location = new System.Drawing.Point(429, 51);
            this.chkDefaultTuesday.Name = "chkDefaultTuesday";
            this.chkDefaultTuesday.Required = false;
            this.chkDefaultTuesday.Size = new System.Drawing.Size(15, 14);
            this.chkDefaultTuesday.TabIndex = 70;
            this.chkDefaultTuesday.UseVisualStyleBackColor = true;
            this.chkDefaultTuesday.CheckedChanged += new System.EventHandler(this.chkDefaultTuesday_CheckedChanged);
            // 
            // chkDefaultMonday
            // 
            this.chkDefaultMonday.AssociatedLabel = null;
            this.chkDefaultMonday.AutoSize = true;
            this.chkDefaultMonday.IsDirty = false;
            this.chkDefaultMonday.Location = new System.Drawing.Point(429, 30);
            this.chkDefaultMonday.Name = "chkDefaultMonday";
            this.chkDefaultMonday.Required = false;
            this.chkDefaultMonday.Size = new System.Drawing.Size(15, 14);
            this.chkDefaultMonday.TabIndex = 40;
            this.chkDefaultMonday.UseVisualStyleBackColor = true;
            this.chkDefaultMonday.CheckedChanged += new System.EventHandler(this.chkDefaultMonday_CheckedChanged);
            // 
            // lblEndTime
            // 
            this.lblEndTime.AssociatedLabel = null;
            this.lblEndTime.AutoSize = true;
            this.lblEndTime.IsDataLabel = false;
            this.lblEndTime.Location = new System.Drawing.Point(659, 13);
            this.lblEndTime.Name = "lblEndTime";
            this.lblEndTime.Required = false;
            this.lblEndTime.Size = new System.Drawing.Size(52, 13);
            this.lblEndTime.TabIndex = 59;
            this.lblEndTime.Text = "End Time";
            // 
            // lblStartTime
            // 
            this.lblStartTime.AssociatedLabel = null;
            this.lblStartTime.AutoSize = true;
            this.lblStartTime.IsDataLabel = false;
            this.lblStartTime.Location = new System.Drawing.Point(545, 13);
            this.lblStartTime.Name = "lblStartTime";
            this.lblStartTime.Required = false;
            this.lblStartTime.Size = new System.Drawing.Size(55, 13);
            this.lblStartTime.TabIndex = 58;
            this.lblStartTime.Text = "Start Time";
            // 
            // lblDay
            // 
            this.lblDay.AssociatedLabel = null;
            this.lblDay.AutoSize = true;
            this.lblDay.IsDataLabel = false;
            this.lblDay.Location = new System.Drawing.Point(471, 13);
            this.lblDay.Name = "lblDay";
            this.lblDay.Required = false;
            this.lblDay.Size = new System.Drawing.Size(26, 13);
            this.lblDay.TabIndex = 57;
            this.lblDay.Text = "Day";
            // 
            // lblDefault
            // 
            this.lblDefault.AssociatedLabel = null;
            this.lblDefault.AutoSize = true;
            this.lblDefault.IsDataLabel = false;
            this.lblDefault.Location = new System.Drawing.Point(415, 13);
            this.lblDefault.Name = "lblDefault";
            this.lblDefault.Required = false;
            this.lblDefault.Size = new System.Drawing.Size(41, 13);
            this.lblDefault.TabIndex = 56;
            this.lblDefault.Text = "Default";
            // 
            // chkActive
            // 
            this.chkActive.AssociatedLabel = null;
            this.chkActive.AutoSize = true;
            this.chkActive.IsDirty = false;
            this.chkActive.Location = new System.Drawing.Point(62, 38);
            this.chkActive.Name = "chkActive";
            this.chkActive.Required = true;
            this.chkActive.Size = new System.Drawing.Size(15, 14);
            this.chkActive.TabIndex = 10;
            this.chkActive.UseVisualStyleBackColor = true;
            // 
            // lblActive
            // 
            this.lblActive.AssociatedLabel = null;
            this.lblActive.AutoSize = true;
            this.lblActive.IsDataLabel = false;
            this.lblActive.Location = new System.Drawing.Point(16, 38);
            this.lblActive.Name = "lblActive";
            this.lblActive.Required = false;
            this.lblActive.Size = new System.Drawing.Size(40, 13);
            this.lblActive.TabIndex = 51;
            this.lblActive.Text = "Active:";
            // 
            // lblGroupName
            // 
            this.lblGroupName.AssociatedLabel = null;
            this.lblGroupName.AutoSize = true;
            this.lblGroupName.IsDataLabel = false;
            this.lblGroupName.Location = new System.Drawing.Point(16, 13);
            this.lblGroupName.Name = "lblGroupName";
            this.lblGroupName.Required = false;
            this.lblGroupName.Size = new System.Drawing.Size(115, 13);
            this.lblGroupName.TabIndex = 49;
            this.lblGroupName.Text = "Check-in Group Name:";
            // 
            // txtCheckInName
            // 
            this.txtCheckInName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCheckInName.AssociatedLabel = this.lblGroupName;
            this.txtCheckInName.HiddenText = "";
            this.txtCheckInName.IsDirty = false;
            this.txtCheckInName.Location = new System.Drawing.Point(137, 10);
            this.txtCheckInName.Name = "txtCheckInName";
            this.txtCheckInName.Required = true;
            this.txtCheckInName.ShowCutCopyPasteContextMenu = false;
            this.txtCheckInName.Size = new System.Drawing.Size(222, 19);
            this.txtCheckInName.TabIndex = 48;
            this.txtCheckInName.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.text;
            this.txtCheckInName.UnderlineYOffset = 0;
            // 
            // pnlButtons
            // 
            this.pnlButtons.AssociatedLabel = null;
            this.pnlButtons.BackColor = System.Drawing.Color.Transparent;
            this.pnlButtons.CanGrowHorizontally = false;
            this.pnlButtons.CanGrowVertically = false;
            this.pnlButtons.Controls.Add(this.btnDelete);
            this.pnlButtons.Controls.Add(this.btnEdit);
            this.pnlButtons.Controls.Add(this.btnNew);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.FixedHeight = 0;
            this.pnlButtons.FixedWidth = 0;
            this.pnlButtons.HeightFactor = 1;
            this.pnlButtons.Location = new System.Drawing.Point(0, 228);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Required = false;
            this.pnlButtons.Size = new System.Drawing.Size(784, 30);
            this.pnlButtons.TabIndex = 1;
            this.pnlButtons.WidthFactor = 1;
            // 
            // btnDelete
            // 
            this.btnDelete.AssociatedLabel = null;
            this.btnDelete.AssociatedMenuName = null;
            this.btnDelete.BackColor = System.Drawing.Color.Transparent;
            this.btnDelete.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Delete;
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDelete.Location = new System.Drawing.Point(168, 4);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Required = false;
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 8;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.AssociatedLabel = null;
            this.btnEdit.AssociatedMenuName = null;
            this.btnEdit.BackColor = System.Drawing.Color.Transparent;
            this.btnEdit.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Edit;
            this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEdit.Location = new System.Drawing.Point(88, 4);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Required = false;
            this.btnEdit.Size = new System.Drawing.Size(75, 23);
            this.btnEdit.TabIndex = 7;
            this.btnEdit.Text = "&Edit";
            this.btnEdit.UseVisualStyleBackColor = false;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnNew
            // 
            this.btnNew.AssociatedLabel = null;
            this.btnNew.AssociatedMenuName = null;
            this.btnNew.BackColor = System.Drawing.Color.Transparent;
            this.btnNew.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Add;
            this.btnNew.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnNew.Location = new System.Drawing.Point(8, 4);
            this.btnNew.Name = "btnNew";
            this.btnNew.Required = false;
            this.btnNew.Size = new System.Drawing.Size(75, 23);
            this.btnNew.TabIndex = 6;
            this.btnNew.Text = "&New";
            this.btnNew.UseVisualStyleBackColor = false;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // pnlGrd
            // 
            this.pnlGrd.AssociatedLabel = null;
            this.pnlGrd.BackColor = System.Drawing.Color.Transparent;
            this.pnlGrd.CanGrowHorizontally = false;
            this.pnlGrd.CanGrowVertically = false;
            this.pnlGrd.Controls.Add(this.chkIncludeInactive);
            this.pnlGrd.Controls.Add(this.grdDetails);
            this.pnlGrd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrd.FixedHeight = 0;
            this.pnlGrd.FixedWidth = 0;
            this.pnlGrd.HeightFactor = 1;
            this.pnlGrd.Location = new System.Drawing.Point(0, 0);
            this.pnlGrd.Name = "pnlGrd";
            this.pnlGrd.Required = false;
            this.pnlGrd.Size = new System.Drawing.Size(784, 228);
            this.pnlGrd.TabIndex = 2;
            this.pnlGrd.WidthFactor = 1;
            // 
            // grdDetails
            // 
            this.grdDetails.AllowCellNavigation = false;
            this.grdDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grdDetails.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdDetails.DataRowTemplate = this.dataRowTemplate1;
            this.grdDetails.FixedHeaderRows.Add(this.columnManagerRow1);
            this.grdDetails.GridLineBackColor = System.Drawing.Color.White;
            this.grdDetails.GridLineColor = System.Drawing.Color.LightSteelBlue;
            this.grdDetails.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.grdDetails.Location = new System.Drawing.Point(8, 22);
            this.grdDetails.Name = "grdDetails";
            this.grdDetails.ReadOnly = true;
            this.grdDetails.RowSelectorPane.Visible = false;
            this.grdDetails.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.grdDetails.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdDetails.Size = new System.Drawing.Size(768, 209);
            this.grdDetails.TabIndex = 2;
            this.grdDetails.Title = "";
            this.grdDetails.TreeLineColor = System.Drawing.Color.Gray;
            this.grdDetails.UIStyle = Xceed.UI.UIStyle.Standard;

            this.columnManagerRow1.BackColor = System.Drawing.Color.WhiteSmoke;
            // 
            // chkIncludeInactive
            // 
            this.chkIncludeInactive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkIncludeInactive.AssociatedLabel = null;
            this.chkIncludeInactive.IsDirty = false;
            this.chkIncludeInactive.Location = new System.Drawing.Point(612, 3);
            this.chkIncludeInactive.Name = "chkIncludeInactive";
            this.chkIncludeInactive.Required = false;
            this.chkIncludeInactive.Size = new System.Drawing.Size(164, 18);
            this.chkIncludeInactive.TabIndex = 3;
            this.chkIncludeInactive.Text = "Include Inactive";
            this.chkIncludeInactive.CheckedChanged += new System.EventHandler(this.chkIncludeInactive_CheckedChanged);
            // 
            // CheckInGroupDetails
            // 
            this.Name = "CheckInGroupDetails";
            this.pnlMain.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.pnlDetails.ResumeLayout(false);
            this.grpCheckInGroupDtl.ResumeLayout(false);
            this.grpCheckInGroupDtl.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.pnlGrd.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion


    }
}
