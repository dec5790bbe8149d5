/*
 * Shows a calendar of scheduled events for one staff member or one security group, and lets the
 * user act on those events. Display and RefreshScreen run InitForm, which fills the staff, group
 * and event type combos, loads events through RetrieveEvents and binds them in BindControl. Later
 * filter, date and action changes go through RefreshCalendarView to reload and rebind. Selecting
 * one appointment fills the details labels, attendee list and patient contact grid from its bound
 * SchedEventItemInfo. The add, edit, reschedule, status, complete, delete and cancel-completed
 * actions check rights and event state, open a dialog or call a service, and reload on success,
 * while the shared loadingForm flag keeps programmatic control changes from starting reloads.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;

using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Common.Scheduler;
using Tortara.Framework.WebAPI.Core.Shared;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using Tortara.Framework.WebAPI.Core.Shared.Security;
using Tortara.Framework.WebAPI.Shared.Scheduler;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Security;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Notifications.Scheduler;

using Solsalio.Common;
using Xceed.SmartUI.Controls.ToolBar;
using ScheduledEventModes = Solsalio.Common.MethEnumerators.ScheduledEventModes;
using ScheduledEventObjectStatus = Solsalio.Common.MethEnumerators.EventStatus;
using ScheduleEvenScopeTypes = Solsalio.Common.MethEnumerators.EventScope;
using ScheduledEventModeTypes = Solsalio.Common.MethEnumerators.ScheduledEventModeTypes;
using CommonMethods = Tortara.Framework.Common.CommonMethods;
using App = Tortara.Framework.Common.Forms.App;

namespace Solsalio.Client
{
    /// <summary>
    /// The calendar screen. Event data comes from the service in SchedEventItemInfoCollection2 and
    /// is bound to scdCalendarView. The status and scope rules below decide which actions an event
    /// allows.
    /// </summary>
    public class Scheduler : PriroNixChildDoc, ISolsalioForm
    {
        /// <summary>
        /// The values are positions in imgAppointments and must stay in step with its images.
        /// </summary>
        private enum imageListType
        {
            /// <summary>
            /// By declaration order reminder is 0, recurringEvent 1, privateEvent 2 and
            /// multipleAttendee 3. AppointmentRead puts recurringEvent into ImageIndex3 and
            /// privateEvent into ImageIndex2, so inserting a member above either one changes the
            /// icon those slots show.
            /// </summary>
            reminder,
            recurringEvent,
            privateEvent,
            multipleAttendee
        }
        
        // column collection
        private enum grdPatientInfoColumns
        {
            /// <summary>
            /// The values 0, 1 and 2 index columnInfo in InitAttendeeContactInfoGrid. The same
            /// number is then used as a position in grdPatientInfo.Columns, so this order has to
            /// match the order of the columns the contact query returns.
            /// </summary>
            colDisplayId,
		    colPatientName,
            colPhone
        }

        /// <summary>
        /// The enabled and visible state of each item is recomputed in ctmAddEditDelete_Popup every
        /// time the menu opens, so values set elsewhere, such as mnuEditEvent.Enabled in the
        /// double-click handler, last only until the next popup.
        /// </summary>
        private Tortara.Framework.Controls.NContextMenu ctmAddEditDelete;
        private System.Windows.Forms.MenuItem mnuAddEvent;
        private System.Windows.Forms.MenuItem mnuEditEvent;
        private System.Windows.Forms.MenuItem mnuDeleteEvent;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem mnuComplete;
        private System.Windows.Forms.MenuItem mnuReschedule;
        private System.Windows.Forms.MenuItem mnuUpdateStatus;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.MenuItem mnuToday;
        private System.Windows.Forms.MenuItem mnuGoToDate;
        /// <summary>
        /// Each tool takes its icon from imgMain by ImageIndex. The index passed to every Tool
        /// constructor and the ImageIndex set later are the same number, and both must stay aligned
        /// with the images stored in imgMain.
        /// </summary>
        private SmartToolBar SchedulerToolBar;
        private ImageList imgMain;
        private Tool tlBack;
        private Tool tlForward;
        private Tool tlDelete;
        private Tool tlOneDay;
        private SeparatorTool separatorTool1;
        private Tool tlWorkWeek;
        private Tool tlMonth;
        private SeparatorTool separatorTool2;
        private System.ComponentModel.IContainer components;
        private NPanel pnlRight;
        /// <summary>
        /// BindControl binds this schedule to schedEventItemInfoCollection. Every appointment's
        /// DataRow is the SchedEventItemInfo it was built from, and each action handler casts it
        /// back to reach status, scope, permissions and ids.
        /// </summary>
        private Janus.Windows.Schedule.Schedule scdCalendarView;
        private Tool tlWeek;
        private NPanel pnlLeft;

        /// <summary>
        /// This is the number of days added before and after a range when fetching events.
        /// </summary>
        private const int bufferDays = 38;
        /// <summary>
        /// Each method pushes this name, with its own METHOD_NAME, onto a TortaraException call
        /// stack, or passes it when wrapping another exception, so errors record both class and
        /// method.
        /// </summary>
        private string CLASS_NAME = "Scheduler";

        private NPanel pnlRightTop;
        /// <summary>
        /// cldMonth is linked to scdCalendarView through its Schedule property. Its DatesRange
        /// supplies the start and end of every load, both the first load in InitForm and each
        /// RefreshCalendarView.
        /// </summary>
        private Janus.Windows.Schedule.Calendar cldMonth;
        private NPanel pnlRightBottom;
        /// <summary>
        /// This stays null until BindControl first runs. SelectedAppointmentsChanged sets
        /// cm.Position, so it relies on a bind having happened before any appointment can be
        /// selected.
        /// </summary>
        private CurrencyManager cm;
        /// <summary>
        /// Holds the result of the latest query. Each RetrieveEvents call that runs a query
        /// replaces it with a new instance, and BindControl must then run so the schedule and cm
        /// point at that instance.
        /// </summary>
        private SchedEventItemInfoCollection2 schedEventItemInfoCollection;
        private ImageList imgAppointments;
        private SeparatorTool separatorTool3;
        private Tool tlRefresh;
        private ComboBoxTool cboStaff;
        private ComboBoxTool cboEventType;
        private SeparatorTool separatorTool5;
        /// <summary>
        /// Raw preference text for the clinic open time. InitForm splits it and, when it has three
        /// parts, turns it into scdCalendarView.WorkStartTime. The close time below is handled the
        /// same way for WorkEndTime.
        /// </summary>
        private string clinicOpenTime;
        private string clinicCloseTime;
        /// <summary>
        /// When true, BindControl rewrites each appointment's text so it ends with the event's
        /// attendee list.
        /// </summary>
        private bool showDisplayAttendeeList;
        /// <summary>
        /// ExpandAttendeeGroupForDisplay reads this to decide whether group members are added
        /// beneath a group row.
        /// </summary>
        private bool expandAttendeeGroups;
        /// <summary>
        /// Rebuilt with three entries on every InitAttendeeContactInfoGrid call. It holds the
        /// label, width, visibility and display position applied to each grid column.
        /// </summary>
        private ColumnInfo[] columnInfo;
        /// <summary>
        /// Starts false, becomes true at the first single-appointment selection and is never reset
        /// afterwards. It gates the grid clear in ClearEventDetailsSection.
        /// </summary>
        private bool mbRefreshPatientContactInfo;
        /// <summary>
        /// Starts false. Only Display sets it to true.
        /// </summary>
        private bool reloadDataOnRefresh;

        /// <summary>
        /// Starts true, so property changes made during construction cannot start reloads before
        /// Display runs. The staff, group, event type, month date and appointment change handlers
        /// all test it before reloading.
        /// </summary>
        private bool loadingForm = true;
        private ComboBoxTool cboGroup;
        /// <summary>
        /// Starts hidden in the designer settings and is only shown through the popup handler.
        /// </summary>
        private System.Windows.Forms.MenuItem mnuCancelCompleated;
        private NTabControl tabEventInfo;
        private TabPage tabEventDetails;
        private NLabel lblEventTypeVal;
        private NLabel lblEventType;
        private NLabel lblAttendeeListName;
        private NLabel lblRecurrence;
        private NLabel lblEventStatus;
        private NLabel lblPatientFlag;
        private NLabel lblEventScope;
        private NLabel lblResponsibleStaff;
        private NLabel lblAssignedBy;
        private NLabel lblEndDateTime;
        private NLabel lblStartDateTime;
        private NLabel lblResponsibleStaffName;
        private NLabel lblEventStatusName;
        private NLabel lblRecurrenceName;
        private NLabel lblPatientFlagName;
        private NLabel lblEventScopeName;
        private NLabel lblAssignedByName;
        private NLabel lblEndDateTimeName;
        private NLabel lblStartDateTimeName;
        /// <summary>
        /// SelectionMode is None, so this list only displays rows. FillEventDetailsSection appends
        /// one row per attendee, plus indented member rows for expanded groups.
        /// </summary>
        private NListBox lstAttendeeList;
        private TabPage tabPatientContactInfo;
        /// <summary>
        /// The grid is read-only. Its DataSource is replaced on each single selection by
        /// InitAttendeeContactInfoGrid.
        /// </summary>
        private NGrid grdPatientInfo;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Xceed.Grid.GroupByRow groupByRow1;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;

        /// <summary>
        /// Only builds the controls. No data is read and no preference is loaded until Display is
        /// called.
        /// </summary>
        public Scheduler()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// components holds only designer-created parts. Other controls are disposed through the
        /// form's control tree.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Managed parts are released only when Dispose is called explicitly with disposing
            // true, which is the standard disposing pattern.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Reloads events around the calendar's visible range and rebinds them. Every add, edit,
        /// delete and filter change ends here.
        /// </summary>
        private void RefreshCalendarView()
        {
            // Each method names itself in a local so that its catch blocks can push a call-stack
            // entry, or wrap the exception, using the same label.
            string METHOD_NAME = "RefreshCalendarView()";
            try
            {
                // The panel is emptied first because the event it showed may not exist in the
                // reloaded collection, and cm is about to be replaced.
                ClearEventDetailsSection();
                // Bindings on the form itself are dropped before the collection instance is
                // replaced.
                this.DataBindings.Clear();
                // The visible calendar range is widened by bufferDays here, and again inside
                // RetrieveEvents.
                System.DateTime startDate = cldMonth.DatesRange.Start.AddDays(-bufferDays);
                // For example, a visible range from the 1st to the 30th of a month becomes 38 days
                // before the 1st through 38 days after the 30th. RetrieveEvents then widens that
                // range once more.
                System.DateTime endDate = cldMonth.DatesRange.End.AddDays(bufferDays);
                // RetrieveEvents replaces the collection and BindControl then points the schedule
                // and cm at the new instance. Calling them in the other order would bind the old
                // collection.
                RetrieveEvents(startDate, endDate);
                BindControl();
                // Repaints the schedule after the rebind. Exceptions from any step propagate to
                // the calling handler, which shows them.
                scdCalendarView.Refresh();
            }
            catch (TortaraException ex)
            {
                // A framework exception gets this method added to its call stack and is rethrown.
                // SQL and other exceptions are wrapped in a new TortaraException that carries this
                // class and method name.
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sx);
            }
            catch (Exception x)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, x);
            }
        }

        /// <summary>
        /// loads the data in the form
        /// </summary>
        public override void Display(params string[] arguments)
        {
            string METHOD_NAME = "Display()";
            try
            {
                // loadingForm stays true through InitForm so that combo and calendar changes made
                // during setup do not each trigger a reload.
                this.loadingForm = true;

                // The date is set before the form is shown, so the schedule first appears at the
                // main form's current date. InitForm then moves it to the server date.
                this.scdCalendarView.Date = MainSDIForm.CurrentDate;
                // The form becomes visible before InitForm runs, so it is on screen while the
                // combos and events are still being fetched.
                this.Show();
                InitForm();

                // Only after a full Display does RefreshScreen rerun InitForm. Before that, a
                // refresh only calls the base implementation.
                this.reloadDataOnRefresh = true;
                // If InitForm throws, this line is skipped and the exception is wrapped and
                // rethrown. loadingForm then stays true, which keeps the combo and date handlers
                // from reloading.
                this.loadingForm = false;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sx)
            {
                throw new TortaraException(string.Empty,CLASS_NAME, METHOD_NAME, sx);
            }
            catch (Exception x)
            {
                throw new TortaraException(string.Empty,CLASS_NAME,METHOD_NAME,x);
            }
        }

        /// <summary>
        /// Called from Display and, once Display has completed, from RefreshScreen. Each run
        /// fetches the combo lists and the events again and rebinds, so a refresh restores the
        /// event type filter to All and clears the group filter.
        /// </summary>
        private void InitForm()
        {
            string METHOD_NAME = "InitForm";

            try
            {
                // This id is the security object checked by the add, edit and delete permission
                // calls that use this.SecurityObjectID.
                this.SecurityObjectID = 52;

                // All four settings come from the application object on the main form. The two
                // clinic times are strings parsed at the end of this method, while the two
                // attendee flags are read later by BindControl and ExpandAttendeeGroupForDisplay.
                this.clinicOpenTime = ((App)this.MainSDIForm.appObject).Preferences.GetPreference("ClinicHoursOpen");
                this.clinicCloseTime = ((App)this.MainSDIForm.appObject).Preferences.GetPreference("ClinicHoursClose");
                this.showDisplayAttendeeList = ((App)this.MainSDIForm.appObject).Preferences.GetBoolPreference("ShowAttendeesOnCalander");
                this.expandAttendeeGroups = ((App)this.MainSDIForm.appObject).Preferences.GetBoolPreference("ExpandAttendeeGroupsOnCalendar");

                // These local-clock values are overwritten a few lines below by the server date.
                // MaxAllDayRows limits the all-day area to five rows.
                this.scdCalendarView.Date = DateTime.Now;
                this.scdCalendarView.MaxAllDayRows = 5;

                this.cldMonth.CurrentDate = System.DateTime.Now;
                // use the date from the server so if the form serch has been used
                // the correct date will be displayed
                scdCalendarView.Date = CommonMethods.GetSystemDate(SdiParent.appObject.Server);
                // The month calendar follows the schedule's date, so its DatesRange, which the
                // first load uses, is placed around the server date.
                cldMonth.CurrentDate = scdCalendarView.Date;

                // The staff selection is remembered by list position, not by key. If the user list
                // changes between refreshes, a different person can end up selected. An index
                // beyond the new list throws.
                int currentStaff = -1;
                if (cboStaff.SelectedItem != null)
                {
                    // Only the position in the list is kept. The key of the selected item is not
                    // stored.
                    currentStaff = cboStaff.SelectedItem.Index;
                }
                // FillStaffCombo selects the current user if present, and otherwise "All". The
                // restore below then overrides that choice.
                FillStaffCombo();
                if (currentStaff != -1)
                {
                    // For example, if the third entry (index 2) was selected before the refill,
                    // the third entry of the new list is selected again, whoever that entry now
                    // is.
                    cboStaff.SelectedItem = cboStaff.Items[currentStaff];
                }
                FillGroupCombo();
                // The group filter always starts empty, so the first load filters by staff.
                cboGroup.SelectedItem = null;
                // This must run before RetrieveEvents, which reads cboEventType.SelectedItem.Key.
                // The fill leaves "All" selected.
                FillEventTypeCombo();
                // The first load uses the raw calendar range. RetrieveEvents adds bufferDays on
                // each side.
                RetrieveEvents(cldMonth.DatesRange.Start, cldMonth.DatesRange.End);
                // After this bind the schedule shows the first load. cm is also set here for the
                // first time.
                BindControl();
                // No appointment is selected after a fresh bind, so delete stays disabled until
                // SelectedAppointmentsChanged enables it.
                this.tlDelete.Enabled = false;

                // Clinic hours are only applied when they have exactly three ':'-separated parts,
                // such as "08:00:00". Other formats leave the schedule's existing work hours.
                // Non-numeric parts throw.
                String[] saHours = clinicOpenTime.Split(':');
                String[] saHoursClose = clinicCloseTime.Split(':');
                if (saHoursClose.Length == 3)
                {
                    // For "17:30:00" the parts 17, 30 and 0 give a work end of 17:30. The close
                    // time is parsed before the open time, so a bad close value throws before the
                    // open time is applied.
                    scdCalendarView.WorkEndTime = new System.TimeSpan(Convert.ToInt32(saHoursClose[0]), Convert.ToInt32(saHoursClose[1]), Convert.ToInt32(saHoursClose[2]));
                }
                if (saHours.Length == 3)
                {
                    scdCalendarView.WorkStartTime = new System.TimeSpan(Convert.ToInt32(saHours[0]), Convert.ToInt32(saHours[1]), Convert.ToInt32(saHours[2]));
                }

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sx);
            }
            catch (Exception x)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, x);
            }
        }

        /// <summary>
        /// Designer-generated setup of the toolbar, panels, tabs, contact grid, month calendar,
        /// schedule and context menu, including the wiring of every event handler this form uses.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Scheduler));
            this.SchedulerToolBar = new Xceed.SmartUI.Controls.ToolBar.SmartToolBar(this.components);
            this.tlBack = new Xceed.SmartUI.Controls.ToolBar.Tool(0);
            this.tlForward = new Xceed.SmartUI.Controls.ToolBar.Tool(1);
            this.separatorTool1 = new Xceed.SmartUI.Controls.ToolBar.SeparatorTool();
            this.cboStaff = new Xceed.SmartUI.Controls.ToolBar.ComboBoxTool("Staff");
            this.cboGroup = new Xceed.SmartUI.Controls.ToolBar.ComboBoxTool("Group");
            this.cboEventType = new Xceed.SmartUI.Controls.ToolBar.ComboBoxTool("Type");
            this.separatorTool5 = new Xceed.SmartUI.Controls.ToolBar.SeparatorTool();
            this.tlDelete = new Xceed.SmartUI.Controls.ToolBar.Tool(3);
            this.tlRefresh = new Xceed.SmartUI.Controls.ToolBar.Tool(14);
            this.separatorTool3 = new Xceed.SmartUI.Controls.ToolBar.SeparatorTool();
            this.tlOneDay = new Xceed.SmartUI.Controls.ToolBar.Tool("Day", 5);
            this.tlWorkWeek = new Xceed.SmartUI.Controls.ToolBar.Tool("M-F", 6);
            this.tlWeek = new Xceed.SmartUI.Controls.ToolBar.Tool("Week", 7);
            this.tlMonth = new Xceed.SmartUI.Controls.ToolBar.Tool("Month", 8);
            this.separatorTool2 = new Xceed.SmartUI.Controls.ToolBar.SeparatorTool();
            this.imgMain = new System.Windows.Forms.ImageList(this.components);
            this.pnlRight = new Tortara.Framework.Controls.NPanel();
            this.pnlRightBottom = new Tortara.Framework.Controls.NPanel();
            this.tabEventInfo = new Tortara.Framework.Controls.NTabControl();
            this.tabEventDetails = new System.Windows.Forms.TabPage();
            this.lblEventTypeVal = new Tortara.Framework.Controls.NLabel();
            this.lblEventType = new Tortara.Framework.Controls.NLabel();
            this.lblAttendeeListName = new Tortara.Framework.Controls.NLabel();
            this.lblRecurrence = new Tortara.Framework.Controls.NLabel();
            this.lblEventStatus = new Tortara.Framework.Controls.NLabel();
            this.lblPatientFlag = new Tortara.Framework.Controls.NLabel();
            this.lblEventScope = new Tortara.Framework.Controls.NLabel();
            this.lblResponsibleStaff = new Tortara.Framework.Controls.NLabel();
            this.lblAssignedBy = new Tortara.Framework.Controls.NLabel();
            this.lblEndDateTime = new Tortara.Framework.Controls.NLabel();
            this.lblStartDateTime = new Tortara.Framework.Controls.NLabel();
            this.lblResponsibleStaffName = new Tortara.Framework.Controls.NLabel();
            this.lblEventStatusName = new Tortara.Framework.Controls.NLabel();
            this.lblRecurrenceName = new Tortara.Framework.Controls.NLabel();
            this.lblPatientFlagName = new Tortara.Framework.Controls.NLabel();
            this.lblEventScopeName = new Tortara.Framework.Controls.NLabel();
            this.lblAssignedByName = new Tortara.Framework.Controls.NLabel();
            this.lblEndDateTimeName = new Tortara.Framework.Controls.NLabel();
            this.lblStartDateTimeName = new Tortara.Framework.Controls.NLabel();
            this.lstAttendeeList = new Tortara.Framework.Controls.NListBox();
            this.tabPatientContactInfo = new System.Windows.Forms.TabPage();
            this.grdPatientInfo = new Tortara.Framework.Controls.NGrid();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.groupByRow1 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.pnlRightTop = new Tortara.Framework.Controls.NPanel();
            this.cldMonth = new Janus.Windows.Schedule.Calendar();
            this.scdCalendarView = new Janus.Windows.Schedule.Schedule();
            this.imgAppointments = new System.Windows.Forms.ImageList(this.components);
            this.pnlLeft = new Tortara.Framework.Controls.NPanel();
            this.ctmAddEditDelete = new Tortara.Framework.Controls.NContextMenu();
            this.mnuAddEvent = new System.Windows.Forms.MenuItem();
            this.mnuEditEvent = new System.Windows.Forms.MenuItem();
            this.mnuDeleteEvent = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.mnuComplete = new System.Windows.Forms.MenuItem();
            this.mnuReschedule = new System.Windows.Forms.MenuItem();
            this.mnuUpdateStatus = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.mnuToday = new System.Windows.Forms.MenuItem();
            this.mnuGoToDate = new System.Windows.Forms.MenuItem();
            this.mnuCancelCompleated = new System.Windows.Forms.MenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.SchedulerToolBar)).BeginInit();
            this.pnlRight.SuspendLayout();
            this.pnlRightBottom.SuspendLayout();
            this.tabEventInfo.SuspendLayout();
            this.tabEventDetails.SuspendLayout();
            this.tabPatientContactInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdPatientInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.pnlRightTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cldMonth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scdCalendarView)).BeginInit();
            this.pnlLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // SchedulerToolBar
            // 
            this.SchedulerToolBar.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.tlBack,
            this.tlForward,
            this.separatorTool1,
            this.cboStaff,
            this.cboGroup,
            this.cboEventType,
            this.separatorTool5,
            this.tlDelete,
            this.tlRefresh,
            this.separatorTool3,
            this.tlOneDay,
            this.tlWorkWeek,
            this.tlWeek,
            this.tlMonth,
            this.separatorTool2});
            this.SchedulerToolBar.ItemsImageList = this.imgMain;
            this.SchedulerToolBar.Location = new System.Drawing.Point(0, 0);
            this.SchedulerToolBar.Name = "SchedulerToolBar";
            this.SchedulerToolBar.Size = new System.Drawing.Size(788, 27);
            this.SchedulerToolBar.TabIndex = 0;
            this.SchedulerToolBar.Text = "SchedulerToolBar";
            this.SchedulerToolBar.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.XPExplorerBar;
            // 
            // tlBack
            // 
            this.tlBack.ImageIndex = 0;
            this.tlBack.Name = "tlBack";
            this.tlBack.ToolTipText = "Previous";
            this.tlBack.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.tlBack_Click);
            // 
            // tlForward
            // 
            this.tlForward.ImageIndex = 1;
            this.tlForward.Name = "tlForward";
            this.tlForward.ToolTipText = "Next";
            this.tlForward.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.tlForward_Click);
            // 
            // separatorTool1
            // 
            this.separatorTool1.Name = "separatorTool1";
            // 
            // cboStaff
            // 
            this.cboStaff.Name = "cboStaff";
            this.cboStaff.Text = "Staff";
            this.cboStaff.ToolTipText = "Staff";
            this.cboStaff.Width = 155;
            this.cboStaff.SelectedItemChanged += new System.EventHandler(this.cboStaff_SelectedItemChanged);
            // 
            // cboGroup
            // 
            this.cboGroup.Name = "cboGroup";
            this.cboGroup.Text = "Group";
            this.cboGroup.SelectedItemChanged += new System.EventHandler(this.cboGroup_SelectedItemChanged);
            // 
            // cboEventType
            // 
            this.cboEventType.Name = "cboEventType";
            this.cboEventType.Text = "Type";
            this.cboEventType.ToolTipText = "Scheduled Event type";
            this.cboEventType.Width = 160;
            this.cboEventType.SelectedItemChanged += new System.EventHandler(this.cboEventType_SelectedItemChanged);
            // 
            // separatorTool5
            // 
            this.separatorTool5.Name = "separatorTool5";
            // 
            // tlDelete
            // 
            this.tlDelete.ImageIndex = 3;
            this.tlDelete.Name = "tlDelete";
            this.tlDelete.ToolTipText = "Delete event";
            this.tlDelete.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.tlDelete_Click);
            // 
            // tlRefresh
            // 
            this.tlRefresh.ImageIndex = 14;
            this.tlRefresh.Name = "tlRefresh";
            this.tlRefresh.ToolTipText = "Refresh the calendar";
            this.tlRefresh.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.tlRefresh_Click);
            // 
            // separatorTool3
            // 
            this.separatorTool3.Name = "separatorTool3";
            // 
            // tlOneDay
            // 
            this.tlOneDay.ImageIndex = 5;
            this.tlOneDay.Name = "tlOneDay";
            this.tlOneDay.Text = "Day";
            this.tlOneDay.ToolTipText = "Day view of the calendar";
            this.tlOneDay.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.tlOneDay_Click);
            // 
            // tlWorkWeek
            // 
            this.tlWorkWeek.ImageIndex = 6;
            this.tlWorkWeek.Name = "tlWorkWeek";
            this.tlWorkWeek.Text = "M-F";
            this.tlWorkWeek.ToolTipText = "Work week view of the calendar";
            this.tlWorkWeek.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.tlWorkWeek_Click);
            // 
            // tlWeek
            // 
            this.tlWeek.ImageIndex = 7;
            this.tlWeek.Name = "tlWeek";
            this.tlWeek.Text = "Week";
            this.tlWeek.ToolTipText = "Week view of the calendar";
            this.tlWeek.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.tlWeek_Click);
            // 
            // tlMonth
            // 
            this.tlMonth.ImageIndex = 8;
            this.tlMonth.Name = "tlMonth";
            this.tlMonth.Text = "Month";
            this.tlMonth.ToolTipText = "Month view of the Calendar";
            this.tlMonth.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.tlMonth_Click);
            // 
            // separatorTool2
            // 
            this.separatorTool2.Name = "separatorTool2";
            // 
            // imgMain
            // 
            this.imgMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgMain.ImageStream")));
            this.imgMain.TransparentColor = System.Drawing.Color.Transparent;
            this.imgMain.Images.SetKeyName(0, "");
            this.imgMain.Images.SetKeyName(1, "");
            this.imgMain.Images.SetKeyName(2, "");
            this.imgMain.Images.SetKeyName(3, "");
            this.imgMain.Images.SetKeyName(4, "");
            this.imgMain.Images.SetKeyName(5, "");
            this.imgMain.Images.SetKeyName(6, "");
            this.imgMain.Images.SetKeyName(7, "");
            this.imgMain.Images.SetKeyName(8, "");
            this.imgMain.Images.SetKeyName(9, "");
            this.imgMain.Images.SetKeyName(10, "");
            this.imgMain.Images.SetKeyName(11, "");
            this.imgMain.Images.SetKeyName(12, "");
            this.imgMain.Images.SetKeyName(13, "");
            this.imgMain.Images.SetKeyName(14, "");
            // 
            // pnlRight
            // 
            this.pnlRight.AssociatedLabel = null;
            this.pnlRight.BackColor = System.Drawing.Color.Transparent;
            this.pnlRight.CanGrowHorizontally = false;
            this.pnlRight.CanGrowVertically = false;
            this.pnlRight.Controls.Add(this.pnlRightBottom);
            this.pnlRight.Controls.Add(this.pnlRightTop);
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlRight.FixedHeight = 0;
            this.pnlRight.FixedWidth = 0;
            this.pnlRight.HeightFactor = 1;
            this.pnlRight.Location = new System.Drawing.Point(532, 27);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Required = false;
            this.pnlRight.Size = new System.Drawing.Size(256, 471);
            this.pnlRight.TabIndex = 2;
            this.pnlRight.WidthFactor = 1;
            // 
            // pnlRightBottom
            // 
            this.pnlRightBottom.AssociatedLabel = null;
            this.pnlRightBottom.BackColor = System.Drawing.Color.Transparent;
            this.pnlRightBottom.CanGrowHorizontally = false;
            this.pnlRightBottom.CanGrowVertically = false;
            this.pnlRightBottom.Controls.Add(this.tabEventInfo);
            this.pnlRightBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRightBottom.FixedHeight = 0;
            this.pnlRightBottom.FixedWidth = 0;
            this.pnlRightBottom.HeightFactor = 1;
            this.pnlRightBottom.Location = new System.Drawing.Point(0, 136);
            this.pnlRightBottom.Name = "pnlRightBottom";
            this.pnlRightBottom.Required = false;
            this.pnlRightBottom.Size = new System.Drawing.Size(256, 335);
            this.pnlRightBottom.TabIndex = 8;
            this.pnlRightBottom.WidthFactor = 1;
            // 
            // tabEventInfo
            // 
            this.tabEventInfo.Controls.Add(this.tabEventDetails);
            this.tabEventInfo.Controls.Add(this.tabPatientContactInfo);
            this.tabEventInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabEventInfo.Location = new System.Drawing.Point(0, 0);
            this.tabEventInfo.Name = "tabEventInfo";
            this.tabEventInfo.SelectedIndex = 0;
            this.tabEventInfo.Size = new System.Drawing.Size(256, 335);
            this.tabEventInfo.TabIndex = 2;
            // 
            // tabEventDetails
            // 
            this.tabEventDetails.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabEventDetails.Controls.Add(this.lblEventTypeVal);
            this.tabEventDetails.Controls.Add(this.lblEventType);
            this.tabEventDetails.Controls.Add(this.lblAttendeeListName);
            this.tabEventDetails.Controls.Add(this.lblRecurrence);
            this.tabEventDetails.Controls.Add(this.lblEventStatus);
            this.tabEventDetails.Controls.Add(this.lblPatientFlag);
            this.tabEventDetails.Controls.Add(this.lblEventScope);
            this.tabEventDetails.Controls.Add(this.lblResponsibleStaff);
            this.tabEventDetails.Controls.Add(this.lblAssignedBy);
            this.tabEventDetails.Controls.Add(this.lblEndDateTime);
            this.tabEventDetails.Controls.Add(this.lblStartDateTime);
            this.tabEventDetails.Controls.Add(this.lblResponsibleStaffName);
            this.tabEventDetails.Controls.Add(this.lblEventStatusName);
            this.tabEventDetails.Controls.Add(this.lblRecurrenceName);
            this.tabEventDetails.Controls.Add(this.lblPatientFlagName);
            this.tabEventDetails.Controls.Add(this.lblEventScopeName);
            this.tabEventDetails.Controls.Add(this.lblAssignedByName);
            this.tabEventDetails.Controls.Add(this.lblEndDateTimeName);
            this.tabEventDetails.Controls.Add(this.lblStartDateTimeName);
            this.tabEventDetails.Controls.Add(this.lstAttendeeList);
            this.tabEventDetails.Location = new System.Drawing.Point(4, 22);
            this.tabEventDetails.Name = "tabEventDetails";
            this.tabEventDetails.Padding = new System.Windows.Forms.Padding(3);
            this.tabEventDetails.Size = new System.Drawing.Size(248, 309);
            this.tabEventDetails.TabIndex = 0;
            this.tabEventDetails.Text = "Event Details";
            // 
            // lblEventTypeVal
            // 
            this.lblEventTypeVal.AssociatedLabel = null;
            this.lblEventTypeVal.IsDataLabel = false;
            this.lblEventTypeVal.Location = new System.Drawing.Point(93, 147);
            this.lblEventTypeVal.Name = "lblEventTypeVal";
            this.lblEventTypeVal.Required = false;
            this.lblEventTypeVal.Size = new System.Drawing.Size(136, 15);
            this.lblEventTypeVal.TabIndex = 43;
            // 
            // lblEventType
            // 
            this.lblEventType.AssociatedLabel = null;
            this.lblEventType.IsDataLabel = false;
            this.lblEventType.Location = new System.Drawing.Point(3, 147);
            this.lblEventType.Name = "lblEventType";
            this.lblEventType.Required = false;
            this.lblEventType.Size = new System.Drawing.Size(90, 15);
            this.lblEventType.TabIndex = 42;
            this.lblEventType.Text = "Event Type:";
            // 
            // lblAttendeeListName
            // 
            this.lblAttendeeListName.AssociatedLabel = null;
            this.lblAttendeeListName.IsDataLabel = false;
            this.lblAttendeeListName.Location = new System.Drawing.Point(3, 216);
            this.lblAttendeeListName.Name = "lblAttendeeListName";
            this.lblAttendeeListName.Required = false;
            this.lblAttendeeListName.Size = new System.Drawing.Size(90, 15);
            this.lblAttendeeListName.TabIndex = 41;
            this.lblAttendeeListName.Text = "Attendee List:";
            // 
            // lblRecurrence
            // 
            this.lblRecurrence.AssociatedLabel = null;
            this.lblRecurrence.IsDataLabel = false;
            this.lblRecurrence.Location = new System.Drawing.Point(93, 193);
            this.lblRecurrence.Name = "lblRecurrence";
            this.lblRecurrence.Required = false;
            this.lblRecurrence.Size = new System.Drawing.Size(136, 15);
            this.lblRecurrence.TabIndex = 39;
            // 
            // lblEventStatus
            // 
            this.lblEventStatus.AssociatedLabel = null;
            this.lblEventStatus.IsDataLabel = false;
            this.lblEventStatus.Location = new System.Drawing.Point(93, 124);
            this.lblEventStatus.Name = "lblEventStatus";
            this.lblEventStatus.Required = false;
            this.lblEventStatus.Size = new System.Drawing.Size(136, 15);
            this.lblEventStatus.TabIndex = 38;
            // 
            // lblPatientFlag
            // 
            this.lblPatientFlag.AssociatedLabel = null;
            this.lblPatientFlag.IsDataLabel = false;
            this.lblPatientFlag.Location = new System.Drawing.Point(93, 170);
            this.lblPatientFlag.Name = "lblPatientFlag";
            this.lblPatientFlag.Required = false;
            this.lblPatientFlag.Size = new System.Drawing.Size(136, 15);
            this.lblPatientFlag.TabIndex = 37;
            // 
            // lblEventScope
            // 
            this.lblEventScope.AssociatedLabel = null;
            this.lblEventScope.IsDataLabel = false;
            this.lblEventScope.Location = new System.Drawing.Point(93, 101);
            this.lblEventScope.Name = "lblEventScope";
            this.lblEventScope.Required = false;
            this.lblEventScope.Size = new System.Drawing.Size(136, 15);
            this.lblEventScope.TabIndex = 36;
            // 
            // lblResponsibleStaff
            // 
            this.lblResponsibleStaff.AssociatedLabel = null;
            this.lblResponsibleStaff.IsDataLabel = false;
            this.lblResponsibleStaff.Location = new System.Drawing.Point(93, 78);
            this.lblResponsibleStaff.Name = "lblResponsibleStaff";
            this.lblResponsibleStaff.Required = false;
            this.lblResponsibleStaff.Size = new System.Drawing.Size(136, 15);
            this.lblResponsibleStaff.TabIndex = 35;
            // 
            // lblAssignedBy
            // 
            this.lblAssignedBy.AssociatedLabel = null;
            this.lblAssignedBy.IsDataLabel = false;
            this.lblAssignedBy.Location = new System.Drawing.Point(93, 55);
            this.lblAssignedBy.Name = "lblAssignedBy";
            this.lblAssignedBy.Required = false;
            this.lblAssignedBy.Size = new System.Drawing.Size(136, 15);
            this.lblAssignedBy.TabIndex = 34;
            // 
            // lblEndDateTime
            // 
            this.lblEndDateTime.AssociatedLabel = null;
            this.lblEndDateTime.IsDataLabel = false;
            this.lblEndDateTime.Location = new System.Drawing.Point(93, 32);
            this.lblEndDateTime.Name = "lblEndDateTime";
            this.lblEndDateTime.Required = false;
            this.lblEndDateTime.Size = new System.Drawing.Size(136, 15);
            this.lblEndDateTime.TabIndex = 33;
            // 
            // lblStartDateTime
            // 
            this.lblStartDateTime.AssociatedLabel = null;
            this.lblStartDateTime.IsDataLabel = false;
            this.lblStartDateTime.Location = new System.Drawing.Point(93, 8);
            this.lblStartDateTime.Name = "lblStartDateTime";
            this.lblStartDateTime.Required = false;
            this.lblStartDateTime.Size = new System.Drawing.Size(136, 15);
            this.lblStartDateTime.TabIndex = 32;
            // 
            // lblResponsibleStaffName
            // 
            this.lblResponsibleStaffName.AssociatedLabel = null;
            this.lblResponsibleStaffName.IsDataLabel = false;
            this.lblResponsibleStaffName.Location = new System.Drawing.Point(3, 78);
            this.lblResponsibleStaffName.Name = "lblResponsibleStaffName";
            this.lblResponsibleStaffName.Required = false;
            this.lblResponsibleStaffName.Size = new System.Drawing.Size(90, 15);
            this.lblResponsibleStaffName.TabIndex = 31;
            this.lblResponsibleStaffName.Text = "Resp Staff:";
            // 
            // lblEventStatusName
            // 
            this.lblEventStatusName.AssociatedLabel = null;
            this.lblEventStatusName.IsDataLabel = false;
            this.lblEventStatusName.Location = new System.Drawing.Point(3, 124);
            this.lblEventStatusName.Name = "lblEventStatusName";
            this.lblEventStatusName.Required = false;
            this.lblEventStatusName.Size = new System.Drawing.Size(90, 15);
            this.lblEventStatusName.TabIndex = 30;
            this.lblEventStatusName.Text = "Event Status:";
            // 
            // lblRecurrenceName
            // 
            this.lblRecurrenceName.AssociatedLabel = null;
            this.lblRecurrenceName.IsDataLabel = false;
            this.lblRecurrenceName.Location = new System.Drawing.Point(3, 193);
            this.lblRecurrenceName.Name = "lblRecurrenceName";
            this.lblRecurrenceName.Required = false;
            this.lblRecurrenceName.Size = new System.Drawing.Size(90, 15);
            this.lblRecurrenceName.TabIndex = 29;
            this.lblRecurrenceName.Text = "Recurrence:";
            // 
            // lblPatientFlagName
            // 
            this.lblPatientFlagName.AssociatedLabel = null;
            this.lblPatientFlagName.IsDataLabel = false;
            this.lblPatientFlagName.Location = new System.Drawing.Point(3, 170);
            this.lblPatientFlagName.Name = "lblPatientFlagName";
            this.lblPatientFlagName.Required = false;
            this.lblPatientFlagName.Size = new System.Drawing.Size(90, 15);
            this.lblPatientFlagName.TabIndex = 28;
            this.lblPatientFlagName.Text = "Patient Flag:";
            // 
            // lblEventScopeName
            // 
            this.lblEventScopeName.AssociatedLabel = null;
            this.lblEventScopeName.IsDataLabel = false;
            this.lblEventScopeName.Location = new System.Drawing.Point(3, 101);
            this.lblEventScopeName.Name = "lblEventScopeName";
            this.lblEventScopeName.Required = false;
            this.lblEventScopeName.Size = new System.Drawing.Size(90, 15);
            this.lblEventScopeName.TabIndex = 27;
            this.lblEventScopeName.Text = "Event Scope:";
            // 
            // lblAssignedByName
            // 
            this.lblAssignedByName.AssociatedLabel = null;
            this.lblAssignedByName.IsDataLabel = false;
            this.lblAssignedByName.Location = new System.Drawing.Point(3, 55);
            this.lblAssignedByName.Name = "lblAssignedByName";
            this.lblAssignedByName.Required = false;
            this.lblAssignedByName.Size = new System.Drawing.Size(90, 15);
            this.lblAssignedByName.TabIndex = 26;
            this.lblAssignedByName.Text = "Assigned By:";
            // 
            // lblEndDateTimeName
            // 
            this.lblEndDateTimeName.AssociatedLabel = null;
            this.lblEndDateTimeName.IsDataLabel = false;
            this.lblEndDateTimeName.Location = new System.Drawing.Point(3, 32);
            this.lblEndDateTimeName.Name = "lblEndDateTimeName";
            this.lblEndDateTimeName.Required = false;
            this.lblEndDateTimeName.Size = new System.Drawing.Size(90, 15);
            this.lblEndDateTimeName.TabIndex = 25;
            this.lblEndDateTimeName.Text = "End Date/Time:";
            // 
            // lblStartDateTimeName
            // 
            this.lblStartDateTimeName.AssociatedLabel = null;
            this.lblStartDateTimeName.IsDataLabel = false;
            this.lblStartDateTimeName.Location = new System.Drawing.Point(3, 8);
            this.lblStartDateTimeName.Name = "lblStartDateTimeName";
            this.lblStartDateTimeName.Required = false;
            this.lblStartDateTimeName.Size = new System.Drawing.Size(90, 15);
            this.lblStartDateTimeName.TabIndex = 24;
            this.lblStartDateTimeName.Text = "Start Date/Time:";
            // 
            // lstAttendeeList
            // 
            this.lstAttendeeList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.lstAttendeeList.AssociatedLabel = null;
            this.lstAttendeeList.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lstAttendeeList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lstAttendeeList.Delimiter = ",";
            this.lstAttendeeList.FormattingEnabled = true;
            this.lstAttendeeList.IsDirty = false;
            this.lstAttendeeList.Location = new System.Drawing.Point(23, 234);
            this.lstAttendeeList.Name = "lstAttendeeList";
            this.lstAttendeeList.Required = false;
            this.lstAttendeeList.SelectedIndicesList = "";
            this.lstAttendeeList.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.lstAttendeeList.Size = new System.Drawing.Size(216, 52);
            this.lstAttendeeList.TabIndex = 40;
            // 
            // tabPatientContactInfo
            // 
            this.tabPatientContactInfo.Controls.Add(this.grdPatientInfo);
            this.tabPatientContactInfo.Location = new System.Drawing.Point(4, 22);
            this.tabPatientContactInfo.Name = "tabPatientContactInfo";
            this.tabPatientContactInfo.Padding = new System.Windows.Forms.Padding(3);
            this.tabPatientContactInfo.Size = new System.Drawing.Size(248, 309);
            this.tabPatientContactInfo.TabIndex = 1;
            this.tabPatientContactInfo.Text = "Patient Contact Info";
            this.tabPatientContactInfo.UseVisualStyleBackColor = true;
            // 
            // grdPatientInfo
            // 
            this.grdPatientInfo.AllowCellNavigation = false;
            this.grdPatientInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdPatientInfo.DataRowTemplate = this.dataRowTemplate1;
            this.grdPatientInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdPatientInfo.FixedColumnSplitter.Visible = false;
            this.grdPatientInfo.FixedHeaderRows.Add(this.groupByRow1);
            this.grdPatientInfo.FixedHeaderRows.Add(this.columnManagerRow1);
            this.grdPatientInfo.Location = new System.Drawing.Point(3, 3);
            this.grdPatientInfo.Name = "grdPatientInfo";
            this.grdPatientInfo.ReadOnly = true;
            this.grdPatientInfo.RowSelectorPane.Visible = false;
            this.grdPatientInfo.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.grdPatientInfo.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdPatientInfo.Size = new System.Drawing.Size(242, 303);
            this.grdPatientInfo.TabIndex = 0;
            this.grdPatientInfo.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // groupByRow1
            // 
            this.groupByRow1.Visible = false;
            // 
            // pnlRightTop
            // 
            this.pnlRightTop.AssociatedLabel = null;
            this.pnlRightTop.BackColor = System.Drawing.Color.Transparent;
            this.pnlRightTop.CanGrowHorizontally = false;
            this.pnlRightTop.CanGrowVertically = false;
            this.pnlRightTop.Controls.Add(this.cldMonth);
            this.pnlRightTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlRightTop.FixedHeight = 0;
            this.pnlRightTop.FixedWidth = 0;
            this.pnlRightTop.HeightFactor = 1;
            this.pnlRightTop.Location = new System.Drawing.Point(0, 0);
            this.pnlRightTop.Name = "pnlRightTop";
            this.pnlRightTop.Required = false;
            this.pnlRightTop.Size = new System.Drawing.Size(256, 136);
            this.pnlRightTop.TabIndex = 7;
            this.pnlRightTop.WidthFactor = 1;
            // 
            // cldMonth
            // 
            this.cldMonth.AllowDrop = true;
            this.cldMonth.BorderStyle = Janus.Windows.Schedule.BorderStyle.FixedSingle;
            this.cldMonth.CurrentDate = new System.DateTime(2021, 4, 7, 0, 0, 0, 0);
            this.cldMonth.FirstMonth = new System.DateTime(2021, 4, 1, 0, 0, 0, 0);
            this.cldMonth.Location = new System.Drawing.Point(43, 1);
            this.cldMonth.MinDate = new System.DateTime(1773, 2, 1, 0, 0, 0, 0);
            this.cldMonth.Name = "cldMonth";
            this.cldMonth.Schedule = this.scdCalendarView;
            this.cldMonth.SelectedDates = new System.DateTime[] {new System.DateTime(2021, 4, 7, 0, 0, 0, 0)};
            this.cldMonth.SelectionStyle = Janus.Windows.Schedule.CalendarSelectionStyle.MonthAndDay;
            this.cldMonth.Size = new System.Drawing.Size(170, 134);
            this.cldMonth.TabIndex = 7;
            this.cldMonth.DatesChanged += new System.EventHandler(this.cldMonth_DatesChanged);
            this.cldMonth.SelectionChanged += new System.EventHandler(this.cldMonth_SelectionChanged);
            // 
            // scdCalendarView
            // 
            this.scdCalendarView.AddNewMode = Janus.Windows.Schedule.AddNewMode.TextBox;
            this.scdCalendarView.AllowEdit = false;
            this.scdCalendarView.BorderStyle = Janus.Windows.Schedule.BorderStyle.FixedSingle;
            this.scdCalendarView.Date = new System.DateTime(2021, 4, 7, 0, 0, 0, 0);
            this.scdCalendarView.Dates.Add(new System.DateTime(2021, 4, 7, 0, 0, 0, 0));
            this.scdCalendarView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scdCalendarView.HideSelection = Janus.Windows.Schedule.HideSelection.InActiveControl;
            this.scdCalendarView.HourBackgroundStyle.Blend = 0.5F;
            this.scdCalendarView.ImageList = this.imgAppointments;
            this.scdCalendarView.Interval = Janus.Windows.Schedule.Interval.HalfHour;
            this.scdCalendarView.Location = new System.Drawing.Point(0, 0);
            this.scdCalendarView.MinDate = new System.DateTime(1773, 2, 1, 0, 0, 0, 0);
            this.scdCalendarView.MultiSelect = false;
            this.scdCalendarView.Name = "scdCalendarView";
            this.scdCalendarView.Size = new System.Drawing.Size(532, 471);
            this.scdCalendarView.TabIndex = 1;
            this.scdCalendarView.WorkingHourBackgroundStyle.Blend = 0.5F;
            this.scdCalendarView.AppointmentRead += new Janus.Windows.Schedule.AppointmentEventHandler(this.scdCalendarView_AppointmentRead);
            this.scdCalendarView.AppointmentChanged += new Janus.Windows.Schedule.AppointmentChangeEventHandler(this.scdCalendarView_AppointmentChanged);
            this.scdCalendarView.AddingAppointment += new Janus.Windows.Schedule.AddAppointmentEventHandler(this.scdCalendarView_AddingAppointment);
            this.scdCalendarView.AppointmentDoubleClick += new Janus.Windows.Schedule.AppointmentEventHandler(this.scdCalendarView_AppointmentDoubleClick);
            this.scdCalendarView.EditingAppointment += new Janus.Windows.Schedule.AppointmentCancelEventHandler(this.scdCalendarView_EditingAppointment);
            this.scdCalendarView.RemovingAppointment += new Janus.Windows.Schedule.AppointmentCancelEventHandler(this.scdCalendarView_RemovingAppointment);
            this.scdCalendarView.SelectedAppointmentsChanged += new System.EventHandler(this.scdCalendarView_SelectedAppointmentsChanged);
            this.scdCalendarView.DoubleClick += new System.EventHandler(this.scdCalendarView_DoubleClick);
            this.scdCalendarView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.scdCalendarView_MouseDown);
            // 
            // imgAppointments
            // 
            this.imgAppointments.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgAppointments.ImageStream")));
            this.imgAppointments.TransparentColor = System.Drawing.Color.Transparent;
            this.imgAppointments.Images.SetKeyName(0, "");
            this.imgAppointments.Images.SetKeyName(1, "");
            this.imgAppointments.Images.SetKeyName(2, "");
            this.imgAppointments.Images.SetKeyName(3, "");
            this.imgAppointments.Images.SetKeyName(4, "");
            this.imgAppointments.Images.SetKeyName(5, "");
            this.imgAppointments.Images.SetKeyName(6, "");
            this.imgAppointments.Images.SetKeyName(7, "");
            this.imgAppointments.Images.SetKeyName(8, "");
            this.imgAppointments.Images.SetKeyName(9, "");
            this.imgAppointments.Images.SetKeyName(10, "");
            // 
            // pnlLeft
            // 
            this.pnlLeft.AssociatedLabel = null;
            this.pnlLeft.BackColor = System.Drawing.Color.Transparent;
            this.pnlLeft.CanGrowHorizontally = false;
            this.pnlLeft.CanGrowVertically = false;
            this.pnlLeft.Controls.Add(this.scdCalendarView);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLeft.FixedHeight = 0;
            this.pnlLeft.FixedWidth = 0;
            this.pnlLeft.HeightFactor = 1;
            this.pnlLeft.Location = new System.Drawing.Point(0, 27);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Required = false;
            this.pnlLeft.Size = new System.Drawing.Size(532, 471);
            this.pnlLeft.TabIndex = 3;
            this.pnlLeft.WidthFactor = 1;
            // 
            // ctmAddEditDelete
            // 
            this.ctmAddEditDelete.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuAddEvent,
            this.mnuEditEvent,
            this.mnuDeleteEvent,
            this.menuItem2,
            this.mnuComplete,
            this.mnuReschedule,
            this.mnuUpdateStatus,
            this.menuItem3,
            this.mnuToday,
            this.mnuGoToDate,
            this.mnuCancelCompleated});
            this.ctmAddEditDelete.Popup += new System.EventHandler(this.ctmAddEditDelete_Popup);
            // 
            // mnuAddEvent
            // 
            this.mnuAddEvent.Index = 0;
            this.mnuAddEvent.Text = "&Add Event";
            this.mnuAddEvent.Click += new System.EventHandler(this.mnuAddEvent_Click);
            // 
            // mnuEditEvent
            // 
            this.mnuEditEvent.Index = 1;
            this.mnuEditEvent.Text = "&Edit Event";
            this.mnuEditEvent.Click += new System.EventHandler(this.mnuEditEvent_Click);
            // 
            // mnuDeleteEvent
            // 
            this.mnuDeleteEvent.Index = 2;
            this.mnuDeleteEvent.Text = "&Delete Event";
            this.mnuDeleteEvent.Click += new System.EventHandler(this.mnuDeleteEvent_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 3;
            this.menuItem2.Text = "-";
            // 
            // mnuComplete
            // 
            this.mnuComplete.Index = 4;
            this.mnuComplete.Text = "&Complete Event";
            this.mnuComplete.Click += new System.EventHandler(this.mnuComplete_Click);
            // 
            // mnuReschedule
            // 
            this.mnuReschedule.Index = 5;
            this.mnuReschedule.Text = "&Reschedule Event";
            this.mnuReschedule.Click += new System.EventHandler(this.mnuReschedule_Click);
            // 
            // mnuUpdateStatus
            // 
            this.mnuUpdateStatus.Index = 6;
            this.mnuUpdateStatus.Text = "&Update Event Status";
            this.mnuUpdateStatus.Click += new System.EventHandler(this.mnuUpdateStatus_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 7;
            this.menuItem3.Text = "-";
            // 
            // mnuToday
            // 
            this.mnuToday.Index = 8;
            this.mnuToday.Text = "&Today";
            this.mnuToday.Click += new System.EventHandler(this.mnuToday_Click);
            // 
            // mnuGoToDate
            // 
            this.mnuGoToDate.Index = 9;
            this.mnuGoToDate.Text = "&Go To Date...";
            this.mnuGoToDate.Click += new System.EventHandler(this.mnuGoToDate_Click);
            // 
            // mnuCancelCompleated
            // 
            this.mnuCancelCompleated.Index = 10;
            this.mnuCancelCompleated.Text = "Cancel Event";
            this.mnuCancelCompleated.Visible = false;
            this.mnuCancelCompleated.Click += new System.EventHandler(this.mnuCancelCompleated_Click);
            // 
            // Scheduler
            // 
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.pnlRight);
            this.Controls.Add(this.SchedulerToolBar);
            this.Name = "Scheduler";
            this.Size = new System.Drawing.Size(788, 498);
            ((System.ComponentModel.ISupportInitialize)(this.SchedulerToolBar)).EndInit();
            this.pnlRight.ResumeLayout(false);
            this.pnlRightBottom.ResumeLayout(false);
            this.tabEventInfo.ResumeLayout(false);
            this.tabEventDetails.ResumeLayout(false);
            this.tabPatientContactInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdPatientInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.pnlRightTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cldMonth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scdCalendarView)).EndInit();
            this.pnlLeft.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Runs the base refresh first. The form's own data is reloaded only when Display has
        /// already completed, which is signalled by reloadDataOnRefresh.
        /// </summary>
        public override void RefreshScreen()
        {
            string METHOD_NAME = "RefreshScreen";

            try
            {
                // The base refresh runs before loadingForm is raised, so any control changes it
                // makes still reach this form's handlers.
                base.RefreshScreen();
                // loadingForm suppresses handler reloads during InitForm. If InitForm throws, the
                // flag is left true until the next Display or RefreshScreen finishes.
                this.loadingForm = true;

                if (reloadDataOnRefresh)
                {
                    InitForm();
                }

                // Reached only when InitForm returns normally, or when it was not called at all.
                this.loadingForm = false;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sx);
            }
            catch (Exception x)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, x);  
            }
        }

        /// <summary>
        /// Loads events for the current staff or group filter into schedEventItemInfoCollection.
        /// </summary>
        private void RetrieveEvents(DateTime startDate, DateTime endDate)
        {
            const string METHOD_NAME = "RetrieveEvents()";

            try
            {

                // Staff takes priority over group. The two combos are kept mutually exclusive by
                // their change handlers, so at most one should have a selection. If neither has
                // one, no query runs and schedEventItemInfoCollection keeps its previous contents.
                if (cboStaff.SelectedItem != null)
                {
                    // The key is a user id as text, or "0" for the All entry. Convert.ToInt32
                    // throws on text that is not a whole number.
                    int staff = Convert.ToInt32(cboStaff.SelectedItem.Key);
                    // This assumes cboEventType always has a selected item. FillEventTypeCombo
                    // guarantees that by selecting "All" (key "0") after every fill.
                    int eventType = Convert.ToInt32(cboEventType.SelectedItem.Key);

                    // The window sent to the service is the requested range widened by bufferDays
                    // on each side. RefreshCalendarView has already widened its range by
                    // bufferDays, so a refresh asks for the visible range plus 76 days before and
                    // after (38 + 38). A call from InitForm passes the raw calendar range, so it
                    // gets plus 38 days on each side. Staff key "0" is the "All" entry added by
                    // FillStaffCombo.
                    schedEventItemInfoCollection = Task.Run<SchedEventItemInfoCollection2>(() =>
                        SchedEventItemInfoCollectionServiceWrapper.GetSchedEventItem2Collection(startDate.AddDays(-bufferDays), endDate.AddDays(bufferDays),
                        staff, eventType, 0, "1,2,3,5,6", (short)ScheduledEventModeTypes.ScheduleActivityForCurrentUser, 0,
                        ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID, 0)).Result;
                }
                else if (cboGroup.SelectedItem != null)
                {
                    // Both keys are read before the call. A group key of "0" is the All entry
                    // added by FillGroupCombo.
                    int eventTypeKey = Convert.ToInt32(cboEventType.SelectedItem.Key);
                    int cboGroupKey = Convert.ToInt32(cboGroup.SelectedItem.Key);

                    // The group query passes 0 as the staff argument and the group key as the
                    // final argument. The other arguments match the staff branch. As in every
                    // service call here, .Result blocks the UI thread until the pool task
                    // finishes, and a failure arrives as an AggregateException, which the general
                    // catch wraps.
                    schedEventItemInfoCollection = Task.Run<SchedEventItemInfoCollection2>(() =>
                        SchedEventItemInfoCollectionServiceWrapper.GetSchedEventItem2Collection(startDate.AddDays(-bufferDays), endDate.AddDays(bufferDays),
                        0, eventTypeKey, 0, "1,2,3,5,6", (short)ScheduledEventModeTypes.ScheduleActivityForCurrentUser, 0,
                        ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID, cboGroupKey)).Result;
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sx);
            }
            catch (Exception x)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, x);
            }
        }

        /// <summary>
        /// Rebuilds the staff list. An All item keyed "0" comes first, then one item per row of the
        /// user query, keyed by that row's id. The current user's row becomes the selection when it
        /// is found.
        /// </summary>
        private void FillStaffCombo()
        {
            string METHOD_NAME = "FillStaffCombo";

            try
            {
                Xceed.SmartUI.Controls.ToolBar.ComboBoxItem item = null;


                DataSet secUsersDS;
                // The list is cleared before the query runs. If the query then fails, the combo is
                // left without items.
                cboStaff.Items.Clear();

                // System users get a different user list, chosen by the third flag passed to the
                // query.
                if (SdiParent.appObject.IsSystemUser)
                {
                    secUsersDS = Task.Run<DataSet>(() => RemoteDataAccessServiceWrapper.GetData("user_info_retrieve_p", false, true, false, false)).Result;
                }
                else
                {
                    secUsersDS = Task.Run<DataSet>(() => RemoteDataAccessServiceWrapper.GetData("user_info_retrieve_p", false, false, false, false)).Result;
                }

                //Set the "All" item first and default to All

                item = new Xceed.SmartUI.Controls.ToolBar.ComboBoxItem("All");
                item.Key = "0";
                cboStaff.Items.Add(item);
                // "All" only becomes the selection when nothing is selected. Items.Clear may not
                // reset SelectedItem, and a later match on the current user's id overrides it.
                if (cboStaff.SelectedItem == null)
                {
                    cboStaff.SelectedItem = item;
                }

                // The first table of the result must have "description" and "id" columns. A
                // missing column throws when the row is read.
                foreach (DataRow dr in secUsersDS.Tables[0].Rows)
                {
                    item = new Xceed.SmartUI.Controls.ToolBar.ComboBoxItem(dr["description"].ToString());
                    item.Key = dr["id"].ToString();
                    cboStaff.Items.Add(item);

                    // Keys are compared as strings, so the id column must format the same way as
                    // UserID.ToString().
                    if (item.Key == SdiParent.appObject.UserID.ToString())
                    {
                        // A later match overrides an earlier one, so the last row whose id equals
                        // the user id is the one selected.
                        cboStaff.SelectedItem = item;
                    }
                }

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sx);
            }
            catch (Exception x)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, x);
            }

        }

        /// <summary>
        /// Rebuilds the group list from the security groups service, with an All item keyed "0"
        /// first. Unlike the staff list, this method does not select All.
        /// </summary>
        private void FillGroupCombo()
        {
            const string METHOD_NAME = "FillGroupCombo";

            try
            {
                Xceed.SmartUI.Controls.ToolBar.ComboBoxItem item = null;

                // As with the staff list, clearing comes first, so a failed service call leaves
                // the combo without items.
                cboGroup.Items.Clear();

                List<SecurityGroupDTO> securityGroups = Task.Run<List<SecurityGroupDTO>>(() => SecurityGroupServiceWrapper.GetSecurityGroups(false)).Result;

                //Set the "All" item first
                item = new Xceed.SmartUI.Controls.ToolBar.ComboBoxItem("All");
                item.Key = "0";
                cboGroup.Items.Add(item);

                foreach (SecurityGroupDTO securityGroup in securityGroups)
                {
                    item = new Xceed.SmartUI.Controls.ToolBar.ComboBoxItem(securityGroup.description);
                    item.Key = securityGroup.id.ToString();
                    cboGroup.Items.Add(item);

                    // The group key is compared with the user's id. A group whose id equals the
                    // user id becomes selected, and InitForm clears that selection right after.
                    if (item.Key == SdiParent.appObject.UserID.ToString())
                    {
                        cboGroup.SelectedItem = item;
                    }
                }

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sx);
            }
            catch (Exception x)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, x);
            }
        }

        /// <summary>
        /// Rebuilds the event type filter from a lookup query, with an All item keyed "0" first and
        /// selected, followed by one item per row.
        /// </summary>
        private void FillEventTypeCombo()
        {
            const string METHOD_NAME = "FillEventTypeCombo";

            try
            {
                Xceed.SmartUI.Controls.ToolBar.ComboBoxItem item = null;

                // The data is fetched before the combo is cleared. A failed call leaves the old
                // items in place.
                DataSet schedEventObjectGroupsDS = Task.Run<DataSet>(() => RemoteDataAccessServiceWrapper.GetData("meth_event_type_retrieve_p", false)).Result;
                cboEventType.Items.Clear();

                //Set the "All" item first and default to All

                item = new Xceed.SmartUI.Controls.ToolBar.ComboBoxItem("All");
                item.Key = "0";
                cboEventType.Items.Add(item);
                // Event type always defaults to "All" on refill, so a chosen type is lost whenever
                // InitForm runs.
                cboEventType.SelectedItem = item;

                // Each row's id becomes the key that RetrieveEvents converts into the event type
                // argument.
                foreach (DataRow dr in schedEventObjectGroupsDS.Tables[0].Rows)
                {
                    item = new Xceed.SmartUI.Controls.ToolBar.ComboBoxItem(dr["description"].ToString());
                    item.Key = dr["id"].ToString();
                    cboEventType.Items.Add(item);
                }


            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sx);
            }
            catch (Exception x)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, x);
            }

        }
        
 
        /// <summary>
        /// Points the schedule at the current collection and names the fields it reads from each
        /// item. It then takes a new binding position manager and, when the preference is on,
        /// rewrites the appointment texts.
        /// </summary>
        private void BindControl()
        {
            const string METHOD_NAME = "BindControl";

            try
            {
                // The member names must match property names on the collection's items. The
                // schedule reads the start, end and text of each appointment through them.
                scdCalendarView.DataSource = schedEventItemInfoCollection;
                scdCalendarView.StartTimeMember = "StartDueDateTime";
                scdCalendarView.EndTimeMember = "EndDueDateTime";
                scdCalendarView.TextMember = "ScheduledEventObjectDescription";

                // cm is the binding position manager for the current collection. It is taken again
                // on every bind because the collection instance is replaced by each RetrieveEvents
                // call. SelectedAppointmentsChanged moves cm.Position to the selected item.
                cm = (CurrencyManager)this.BindingContext[schedEventItemInfoCollection];

                // For example, a description "Consult" with the attendee text "A, B" is shown as
                // "Consult - A, B".
                if (this.showDisplayAttendeeList)
                {
                    for (int i = 0; i < scdCalendarView.Appointments.Count; i++)
                    {
                        // Appointment i is paired with collection item i by position. This relies
                        // on the schedule listing appointments in the same order as the bound
                        // collection, right after DataSource is set.
                        scdCalendarView.Appointments[i].Text = schedEventItemInfoCollection[i].ScheduledEventObjectDescription + " - " + schedEventItemInfoCollection[i].DisplayAttendeeList;
                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sx);
            }
            catch (Exception x)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, x);
            }
        }

        /// <summary>
        /// Only the view changes here. This handler does not call RefreshCalendarView, so no data
        /// is fetched.
        /// </summary>
        private void tlOneDay_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
        {
            const string METHOD_NAME = "tlOneDay_Click()";

            try
            {
                scdCalendarView.View = Janus.Windows.Schedule.ScheduleView.OneDay;
            }

            catch(TortaraException ex)
            {
                // Handlers show the error rather than rethrow it, so a failure ends with a message
                // and does not leave the event handler.
                ex.CallStack.Push(CLASS_NAME,METHOD_NAME);
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty,CLASS_NAME,METHOD_NAME,sx));
            }
            catch(Exception x)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty,CLASS_NAME,METHOD_NAME,x));
            }
        }

        private void tlWorkWeek_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
        {
            const string METHOD_NAME = "tlWorkWeek_Click()";

            try
            {
                // Switches to the work-week view, which is the "M-F" tool. No reload is started
                // here.
                scdCalendarView.View = Janus.Windows.Schedule.ScheduleView.WorkWeek;
            }

            catch(TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME,METHOD_NAME);
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sx));
            }
            catch(Exception x)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty,CLASS_NAME,METHOD_NAME,x));
            }
        }

        private void tlWeek_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
        {
            const string METHOD_NAME = "tlWeek_Click()";
            try
            {
                // Switches to the full seven-day view, without a reload.
                scdCalendarView.View = Janus.Windows.Schedule.ScheduleView.OneWeek;
            }

            catch(TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME,METHOD_NAME);
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sx));
            }
            catch(Exception x)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty,CLASS_NAME,METHOD_NAME,x));
            }
        }

        private void tlMonth_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
        {
            const string METHOD_NAME = "tlMonth_Click()";
            try
            {
                // Switches to the month view, without a reload. A month shows more days than the
                // other views, but loads are sized from cldMonth.DatesRange, not from the view.
                scdCalendarView.View = Janus.Windows.Schedule.ScheduleView.Month;
            }
            catch(TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME,METHOD_NAME);
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sx));
            }
            catch(Exception x)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty,CLASS_NAME,METHOD_NAME,x));
            }
        }

        private void tlBack_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
        {
            const string METHOD_NAME = "tlBack_Click()";
            try
            {
                // Moves the schedule back one view period. This handler does not reload data
                // itself, so any reload is left to cldMonth_DatesChanged.
                scdCalendarView.MovePrevious();
            }
            

            catch(TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME,METHOD_NAME);
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sx));
            }
            catch(Exception x)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty,CLASS_NAME,METHOD_NAME,x));
            }
        }

        private void tlForward_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
        {
            const string METHOD_NAME = "tlForward_Click()";
            try
            {
                // Moves the schedule forward one view period. As with the back tool, no reload is
                // called here.
                scdCalendarView.MoveNext();
            }

            catch(TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME,METHOD_NAME);
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sx));
            }
            catch(Exception x)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty,CLASS_NAME,METHOD_NAME,x));
            }
        }

        /// <summary>
        /// Handles an appointment moved or resized by the user, either by saving the new times or
        /// by reloading so the stored times return.
        /// </summary>
        private void scdCalendarView_AppointmentChanged(object sender, Janus.Windows.Schedule.AppointmentChangeEventArgs e)
        {
            const string METHOD_NAME = "scdCalendarView_AppointmentChanged";

            try
            {

                // The loadingForm check keeps programmatic changes during Display and
                // RefreshScreen from being treated as user drags. Pending and Postponed events are
                // sent to the server with their new times when the user may edit them, as the Edit
                // menu asks. Any other status, or no edit right, triggers a reload, so the on-screen
                // move is discarded and the stored times are shown again.
                if (!loadingForm && scdCalendarView.SelectedAppointments.Count > 0)
                {
                    // This reads the first selected appointment, not e's appointment. MultiSelect
                    // is false, so the two are expected to be the same item.
                    SchedEventItemInfo eventItem = (SchedEventItemInfo)scdCalendarView.SelectedAppointments[0].DataRow;

                    // For example, a pending event dragged from 9:00 to 10:00 by a user who holds
                    // both edit rights is saved at 10:00. A completed event dragged the same way
                    // is reloaded at 9:00.
                    if ((eventItem.StatusId == (int)ScheduledEventObjectStatus.pending || eventItem.StatusId == (int)ScheduledEventObjectStatus.rescheduled)
                        && eventItem.EditPermission && ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SecurityAccessCollection.HasEditPermission((short)Constants.ModuleList.ScheduledActivity, this.SecurityObjectID))
                    {
                        // RescheduleEvent sends the item's current start and end to the service
                        // and reloads when the result is 0.
                        RescheduleEvent(eventItem);
                    }
                    else
                    {
                        RefreshCalendarView();
                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sx)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sx));
            }
            catch (Exception x)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, x));
            }
        }

        private void scdCalendarView_EditingAppointment(object sender, Janus.Windows.Schedule.AppointmentCancelEventArgs e)
        {
            const string METHOD_NAME = "scdCalendarView_EditingAppointment";
            try
            {
                // Both outcomes allow the edit, so the status check does not stop in-place
                // editing. AllowEdit is false on the control.
                SchedEventItemInfo eventItem = (SchedEventItemInfo)e.Appointment.DataRow;

                if (eventItem.StatusId > (int)ScheduledEventObjectStatus.rescheduled)
                {
                    e.Cancel = false;
                }
                else
                {
                    e.Cancel = false;
                }


            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sx)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sx));
            }
            catch (Exception x)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, x));
            }
        }

        /// <summary>
        /// The caller must clear the panel first. Attendee lines are appended to lstAttendeeList,
        /// not replaced.
        /// </summary>
        private void FillEventDetailsSection(SchedEventItemInfo eventItemInfo)
        {
            // Two paths fill the panel: a short one for another user's private event, and a full
            // one that also loads attendees and the contact grid.
            const string METHOD_NAME = "FillEventDetailsSection()";

            try
            {
                // For another staff member's private event, only times, responsible staff and
                // scope are filled in. Assigned-by, status, flags, attendees and patient contact
                // info stay blank, as left by ClearEventDetailsSection.
                if (eventItemInfo.EventScopeId == (int)ScheduleEvenScopeTypes.privateEvent && eventItemInfo.ResponsibleUserId != SdiParent.appObject.UserID)
                {
                    // Private events are invisiable to other staff members
                    // except the responsible staff person
                    lblStartDateTime.Text = eventItemInfo.StartDueDateTime.ToString();
                    lblEndDateTime.Text = eventItemInfo.EndDueDateTime.ToString();
                    lblResponsibleStaff.Text = eventItemInfo.ResponsibleStaffName;
                    lblEventScope.Text = eventItemInfo.EventScopeDescription;
                }
                else
                {
                    lblStartDateTime.Text = eventItemInfo.StartDueDateTime.ToString();
                    lblEndDateTime.Text = eventItemInfo.EndDueDateTime.ToString();
                    lblAssignedBy.Text = eventItemInfo.AssignedByName;
                    lblResponsibleStaff.Text = eventItemInfo.ResponsibleStaffName;
                    lblEventScope.Text = eventItemInfo.EventScopeDescription;
                    lblEventStatus.Text = eventItemInfo.StatusDescription;
                    lblPatientFlag.Text = (eventItemInfo.SendReminder ? "Yes" : "No");
                    lblRecurrence.Text = (eventItemInfo.RecurrenceTypeId > 0 ? "Yes" : "No");

                    //set the Event Type from the ScheduledEventObject's description
                    var descriptionArray = eventItemInfo.ScheduledEventObjectDescription.Split('-');
                    // For example, "Consult - Room 2" splits on '-' and shows "Consult " with its
                    // trailing space. A description with no '-' is shown whole.
                    lblEventTypeVal.Text = descriptionArray[0].ToString();

                    // The item is handed to LoadAttendeeList, with the main form's server, before
                    // its AttendeeCollection is read below.
                    SchedulerCommonTasks.LoadAttendeeList(eventItemInfo, MainSDIForm.Server);

                    if (eventItemInfo.AttendeeCollection.Count > 0)
                    {
                        for (int i = 0; i < eventItemInfo.AttendeeCollection.Count; i++)
                        {
                            Attendee attendee = (Attendee)eventItemInfo.AttendeeCollection[i];
                            // Each row reads as display id, description and short description, for
                            // example "123 - Description (PG) ".
                            lstAttendeeList.Items.Add(attendee.DisplayId.ToString() + " - " + attendee.Description + " (" + attendee.ShortDescription + ") ");

                            // Attendees with short description "PG" or "UG" are groups. Their
                            // members are listed indented beneath them, but only when the
                            // ExpandAttendeeGroupsOnCalendar preference is on.
                            if (attendee.ShortDescription == "PG" || attendee.ShortDescription == "UG")
                            {
                                this.ExpandAttendeeGroupForDisplay(attendee);
                            }
                        }
                    }

                    //Create and Fill Grid on Patient Contact Info Tab
                    this.InitAttendeeContactInfoGrid(eventItemInfo.EventInstanceId);
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sx);
            }
            catch (Exception x)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, x);
            }
        }

        /// <summary>
        /// Adds the members of an attendee group beneath it in the attendee list.
        /// </summary>
        private void ExpandAttendeeGroupForDisplay(Attendee attendee)
        {
            // The member query runs for every group attendee, even when expandAttendeeGroups is
            // false. In that case the result is simply not shown.
            DataSet groupmemebers = Task.Run<DataSet>(() => RemoteDataAccessServiceWrapper.GetData("meth_expand_attendee_group_for_display_p", false, attendee.GroupDetailID, attendee.Key)).Result;

            // Member rows are indented by four spaces so they read as children of the group row
            // appended just before this call.
            if (expandAttendeeGroups)
            {
                // Rows are added in the order the query returns them. An empty first table adds
                // nothing beneath the group.
                foreach (DataRow dataRow in groupmemebers.Tables[0].Rows)
                {
                    // DISPLAY_ID may be DBNull or null without affecting the row text. LAST_NAME
                    // and FIRST_NAME are converted as they are.
                    lstAttendeeList.Items.Add("    " + dataRow["DISPLAY_ID"]?.ToString() + " - " + dataRow["LAST_NAME"].ToString() + "," + dataRow["FIRST_NAME"].ToString());
                }
            }

        }

        /// <summary>
        /// Empties every value label and the attendee list. The fixed caption labels, such as
        /// "Event Type:", keep their text.
        /// </summary>
        private void ClearEventDetailsSection()
        {
            const string METHOD_NAME = "ClearEventDetailsSection()";
            try
            {
                lblStartDateTime.Text = "";
                lblEndDateTime.Text = "";
                lblAssignedBy.Text = "";
                lblResponsibleStaff.Text = "";
                lblEventScope.Text = "";
                lblEventStatus.Text = "";
                lblPatientFlag.Text = "";
                lblRecurrence.Text = "";
                lblEventTypeVal.Text = "";

                lstAttendeeList.Items.Clear();
                // Resets the list's selection text as well as its items, so no old selected
                // indices remain.
                lstAttendeeList.SelectedIndicesList = "";

                // The grid rows are only cleared once a single appointment has been selected at
                // least once. Until then the grid has no data source set by this form.
                if (this.mbRefreshPatientContactInfo)
                {
                    this.grdPatientInfo.DataRows.Clear();
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME,METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sx)
            {
                throw new TortaraException(string.Empty,CLASS_NAME,METHOD_NAME,sx);
            }
            catch (Exception x)
            {
                throw new TortaraException(string.Empty,CLASS_NAME,METHOD_NAME,x);
            }
        }

        /// <summary>
        /// Decides which built-in ways of adding an appointment the schedule may complete itself.
        /// </summary>
        private void scdCalendarView_AddingAppointment(object sender, Janus.Windows.Schedule.AddAppointmentEventArgs e)
        {
            const string METHOD_NAME = "scdCalendarView_AddingAppointment";

            try
            {
                // A double-click in a split is cancelled here. Creation by double-click goes
                // through scdCalendarView_DoubleClick, which opens the full event dialog instead.
                if (e.AddAction == Janus.Windows.Schedule.AddAction.DoubleClickInSplit)
                {
                    e.Cancel = true;
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sx)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sx));
            }
            catch (Exception x)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, x));
            }
        }

        /// <summary>
        /// Keeps the details panel, the binding position and the delete tool in step with the
        /// schedule's selection.
        /// </summary>
        private void scdCalendarView_SelectedAppointmentsChanged(object sender, EventArgs e)
        {
            const string METHOD_NAME = "scdCalendarView_SelectedAppointmentsChanged";

            try
            {
                // Zero or several selected appointments leave the panel blank and the delete tool
                // disabled.
                if (scdCalendarView.SelectedAppointments.Count == 1)
                {
                    // Setting this before ClearEventDetailsSection lets the clear also empty the
                    // contact grid. Before the first single selection the grid is never touched.
                    this.mbRefreshPatientContactInfo = true;

                    // Clear Event Details Section
                    ClearEventDetailsSection();

                    SchedEventItemInfo eventItem = (SchedEventItemInfo)scdCalendarView.SelectedAppointments[0].DataRow;
                    // This syncs the binding position with the clicked appointment. IndexOf
                    // returns -1 if the item is not in the current collection.
                    cm.Position = cm.List.IndexOf(eventItem);
                    // Filled after the position is synced, so the panel and cm refer to the same
                    // item.
                    FillEventDetailsSection(eventItem);
                    // Delete is only offered for events that are still open. Cancelled, Completed,
                    // NoShow and Rescheduled events keep the toolbar button disabled.
                    if (eventItem.StatusId == (int)ScheduledEventObjectStatus.cancel ||
                        eventItem.StatusId == (int)ScheduledEventObjectStatus.complete ||
                        eventItem.StatusId == (int)ScheduledEventObjectStatus.noShow ||
                        eventItem.StatusId == (int)ScheduledEventObjectStatus.rescheduled)
                    {
                        tlDelete.Enabled = false;
                    }
                    else
                    {
                        tlDelete.Enabled = true;
                    }

                }
                else
                {
                    ClearEventDetailsSection();
                    tlDelete.Enabled = false;
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sx)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sx));
            }
            catch (Exception x)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, x));
            }
        }

        /// <summary>
        /// Runs when the user picks dates in the month calendar. Loading is left to
        /// cldMonth_DatesChanged.
        /// </summary>
        private void cldMonth_SelectionChanged(object sender, EventArgs e)
        {
            const string METHOD_NAME = "cldMonth_SelecttionChanged";

            try
            {
                // Picking a date clears the details panel, because the selected appointment is no
                // longer meaningful.
                ClearEventDetailsSection();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sx)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sx));
            }
            catch (Exception x)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, x));
            }
        }

        /// <summary>
        /// Only the right mouse button has any effect here. Left clicks pass through to the
        /// schedule's own selection handling.
        /// </summary>
        private void scdCalendarView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            const string METHOD_NAME = "scdCalendarView_MouseDown";

            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    // The context menu is attached on the first right click, so it is not present
                    // before one.
                    scdCalendarView.ContextMenu = this.ctmAddEditDelete;
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sx)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sx));
            }
            catch (Exception x)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, x));
            }
        }

        /// <summary>
        /// Opens the edit flow for the selected appointment when both the module right and the
        /// item's own flag allow it. Otherwise it shows a message.
        /// </summary>
        private void scdCalendarView_AppointmentDoubleClick(object sender, Janus.Windows.Schedule.AppointmentEventArgs e)
        {
            string METHOD_NAME = "scdCalendarView_AppointmentDoubleClick";
            try
            {
                if (scdCalendarView.SelectedAppointments.Count > 0)
                {

                    SchedEventItemInfo eventItem = (SchedEventItemInfo)scdCalendarView.SelectedAppointments[0].DataRow;

                    // mnuEditEvent.Enabled serves here as a holder for the item's EditPermission,
                    // which the check below reads. The popup handler recomputes it before the menu
                    // next opens.
                    if (!eventItem.EditPermission)
                    {
                        mnuEditEvent.Enabled = false;
                    }
                    else
                    {
                        mnuEditEvent.Enabled = true;
                    }

                    // Editing by double-click needs both the module edit right for security object
                    // 73 and the event's own EditPermission. Failing either shows the same
                    // message.
                    if (((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SecurityAccessCollection.HasEditPermission((short)Constants.ModuleList.ScheduledActivity,
                        73) && this.mnuEditEvent.Enabled == true)
                    {
                        // A clone is passed so edits made in the dialog do not change the bound
                        // item unless they are saved and reloaded. mnuReschedule passes the bound
                        // item itself.
                        UpdateEvent((SchedEventItemInfo)eventItem.Clone(), ScheduledEventModes.editMode);
                    }
                    else
                    {
                        MessageBox.Show("You do not have permission to edit this event", "Cannot Edit Event");
                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sx)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sx));
            }
            catch (Exception x)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, x));
            }
        }

        /// <summary>
        /// Builds a new item with the given times and event object, opens the ScheduledEvent dialog
        /// in new mode, and reloads when the dialog returns OK. The result tells the caller whether
        /// anything was saved.
        /// </summary>
        private bool CreateNewEvent(DateTime startDateTime, DateTime endDateTime, int schedEventObjectId)
        {
            const string METHOD_NAME = "CreateNewEvent()";

            try
            {
                SchedEventItemInfo eventItemInfo= new SchedEventItemInfo();
                eventItemInfo.ScheduledEventObjectId = schedEventObjectId;
                eventItemInfo.StartDueDateTime = startDateTime;
                eventItemInfo.EndDueDateTime = endDateTime;
                eventItemInfo.TimeSelectionOption = true;
                // These round-trip through ToString and Parse using the current culture. The
                // first-occurrence dates keep the start and end with the sub-second part dropped.
                eventItemInfo.FirstEventItemStartDueDate = System.DateTime.Parse(eventItemInfo.StartDueDateTime.ToString());
                eventItemInfo.FirstEventItemEndDueDate = System.DateTime.Parse(eventItemInfo.EndDueDateTime.ToString());
                //create temp value for EndOfRecurrence Date to ensure that -1 will only be commited to the server
                //if the user actually edits the information on the form.
                eventItemInfo.EndOfRecurrence = System.DateTime.Now;
                // A new event is assigned by and to the current user. The event object id of 0
                // means none is preset.
                eventItemInfo.ResponsibleUserId = SdiParent.appObject.UserID;
                eventItemInfo.AssignedById = SdiParent.appObject.UserID;
                
                this.Cursor = Cursors.WaitCursor;
                // The dialog receives the mode and the item in that order through the object
                // array, together with this form's security object id.
                DialogResult dr = SdiParent.ShowDialogDoc("Solsalio.Client.ScheduledEvent",
                        "ScheduledEvent", this.SecurityObjectID,
                        false, 0, 0, new Object[] { ScheduledEventModes.newMode, eventItemInfo });
                // The cursor is restored right after the modal dialog closes.
                this.Cursor = Cursors.Default;
                // Cancel or any other result leaves the calendar unchanged and returns false.
                if (dr == DialogResult.OK)
                {
                    RefreshCalendarView();
                    return true;
                }
                return false;
            }
            catch (TortaraException nx)
            {
                nx.CallStack.Push(CLASS_NAME,METHOD_NAME);
                throw nx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sx)
            {
                throw new TortaraException(string.Empty,CLASS_NAME,METHOD_NAME,sx);
            }
            catch(Exception x)
            {
                throw new TortaraException(string.Empty,CLASS_NAME,METHOD_NAME,x);
            }
        }

        /// <summary>
        /// Same as CreateNewEvent, but it copies attendees and scope from the completed parent
        /// event.
        /// </summary>
        private bool CreateFollowupEvent(DateTime startDateTime, DateTime endDateTime, int schedEventObjectId, SchedEventItemInfo parentEvent)
        {
            const string METHOD_NAME = "CreateNewEvent()";

            try
            {
                SchedEventItemInfo eventItemInfo = new SchedEventItemInfo();
                eventItemInfo.ScheduledEventObjectId = schedEventObjectId;
                // The follow-up shares the parent's attendee collection object rather than a copy.
                // Changes made in the dialog are visible through the parent item too.
                eventItemInfo.AttendeeCollection = parentEvent.AttendeeCollection;
                eventItemInfo.StartDueDateTime = startDateTime;
                eventItemInfo.EndDueDateTime = endDateTime;
                eventItemInfo.TimeSelectionOption = true;
                eventItemInfo.FirstEventItemStartDueDate = System.DateTime.Parse(eventItemInfo.StartDueDateTime.ToString());
                eventItemInfo.FirstEventItemEndDueDate = System.DateTime.Parse(eventItemInfo.EndDueDateTime.ToString());
                //create temp value for EndOfRecurrence Date to ensure that -1 will only be commited to the server
                //if the user actually edits the information on the form.
                eventItemInfo.EndOfRecurrence = System.DateTime.Now;
                eventItemInfo.ResponsibleUserId = SdiParent.appObject.UserID;
                eventItemInfo.AssignedById = SdiParent.appObject.UserID;
                // The scope is copied, so a follow-up to a private event is private as well.
                // Responsible and assigned-by are the current user, not the parent's users.
                eventItemInfo.EventScopeId = parentEvent.EventScopeId;

                this.Cursor = Cursors.WaitCursor;
                DialogResult dr = SdiParent.ShowDialogDoc("Solsalio.Client.ScheduledEvent",
                        "ScheduledEvent", this.SecurityObjectID,
                        false, 0, 0, new Object[] { ScheduledEventModes.newMode, eventItemInfo });
                this.Cursor = Cursors.Default;
                // As in CreateNewEvent, only OK reloads the view and returns true.
                if (dr == DialogResult.OK)
                {
                    RefreshCalendarView();
                    return true;
                }
                return false;
            }
            catch (TortaraException nx)
            {
                nx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sx);
            }
            catch (Exception x)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, x);
            }
        }
        /// <summary>
        /// Adds through the context menu. The new event spans the days or time slots selected in
        /// the schedule, with event object 0.
        /// </summary>
        private void mnuAddEvent_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "mnuAddEvent_Click";

            try
            {
                if (((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SecurityAccessCollection.HasAddPermission((short)Constants.ModuleList.ScheduledActivity, this.SecurityObjectID))
                {
                    // The return value is not needed here, because CreateNewEvent reloads the view
                    // itself on success.
                    CreateNewEvent(scdCalendarView.SelectedDays.Start, scdCalendarView.SelectedDays.End, 0);
                }
                else
                {
                    MessageBox.Show("You do not have permission to add events", "Cannot Add Event");
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sx)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sx));
            }
            catch (Exception x)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, x));
            }
        }

        /// <summary>
        /// Runs each time the context menu opens and sets which items apply to the current
        /// selection.
        /// </summary>
        private void ctmAddEditDelete_Popup(object sender, EventArgs e)
        {
            const string METHOD_NAME = "ctmAddEditDelete_Popup()";

            try
            {
                if (scdCalendarView.SelectedAppointments.Count == 1)
                {
                    // The same cast as elsewhere, through Appointment explicitly. The DataRow is
                    // the bound SchedEventItemInfo.
                    SchedEventItemInfo eventItem = (SchedEventItemInfo)((Janus.Windows.Schedule.Appointment)scdCalendarView.SelectedAppointments[0]).DataRow;
                    // "Cancel Event" is only shown for a Completed event, and only to users with
                    // access to the reset-database-statuses administrative section. It is hidden
                    // in every other case, including when the selection count is not 1.
                    if (eventItem.StatusId == (int)ScheduledEventObjectStatus.complete && 
                        ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission((short)Constants.ModuleList.AdministrativeFunctions, 
                        (int)Constants.AdministrationSections.ResetDatabaseStatuses))
                    {
                        mnuCancelCompleated.Visible = true;
                    }
                    else
                    {
                        mnuCancelCompleated.Visible = false;
                    }
                    // Any status above Postponed is treated as closed. A closed event, or another
                    // user's private event, disables every per-event action. The same test guards
                    // UpdateEvent, RescheduleEvent and DeleteEvent, so the menu state and those
                    // methods agree.
                    if (eventItem.StatusId > (int)ScheduledEventObjectStatus.rescheduled || 
                        (eventItem.EventScopeId == (int)ScheduleEvenScopeTypes.privateEvent && eventItem.ResponsibleUserId != SdiParent.appObject.UserID))
                    {
                        mnuAddEvent.Enabled = false;
                        mnuEditEvent.Enabled = false;
                        mnuDeleteEvent.Enabled = false;
                        mnuUpdateStatus.Enabled = false;
                        mnuComplete.Enabled = false;
                        mnuReschedule.Enabled = false;
                    }
                    else
                    {
                        // Add is disabled whenever exactly one appointment is selected. It is only
                        // offered on an empty or multi-slot selection.
                        mnuAddEvent.Enabled = false;
                        // Edit and delete follow the item's own permission flags. The module-level
                        // rights are checked again when the item is clicked.
                        mnuEditEvent.Enabled = eventItem.EditPermission;
                        
                        mnuDeleteEvent.Enabled = eventItem.DeletePermission;
                        // Status, complete and reschedule are offered for any open event the user
                        // may see. Their click handlers check the module edit right.
                        mnuUpdateStatus.Enabled = true;
                        mnuComplete.Enabled = true;
                        mnuReschedule.Enabled = true;
                    }
                }
                else
                {
                    // With no single appointment selected, only Add is enabled. The Today and Go
                    // To Date items are never changed here.
                    mnuAddEvent.Enabled = true;
                    mnuEditEvent.Enabled = false;
                    mnuDeleteEvent.Enabled = false;
                    mnuUpdateStatus.Enabled = false;
                    mnuComplete.Enabled = false;
                    mnuReschedule.Enabled = false;
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sx)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sx));
            }
            catch (Exception x)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, x));
            }
        }

        /// <summary>
        /// Called per appointment while the schedule reads the bound collection. Styling and icons
        /// are set from the item's status, recurrence and scope.
        /// </summary>
        private void scdCalendarView_AppointmentRead(object sender, Janus.Windows.Schedule.AppointmentEventArgs e)
        {
            // in this event you can change the color of
            // the font, the back ground, and the border color

            string METHOD_NAME = "scdCalendarView_AppointmentRead()";

            try
            {
                SchedEventItemInfo eventItemInfo =
                    (SchedEventItemInfo)e.Appointment.DataRow;
                // Closed events (status above Postponed) are drawn italic on light steel blue with
                // a gray border. Open events keep the schedule's default styling.
                if (eventItemInfo.StatusId > (int)ScheduledEventObjectStatus.rescheduled)
                {
                    e.Appointment.FormatStyle.BackColor = Color.LightSteelBlue;
                    e.Appointment.FormatStyle.FontItalic = Janus.Windows.Schedule.TriState.True;
                    e.Appointment.BorderColor = Color.Gray;
                }
                if (eventItemInfo.RecurrenceTypeId > 0)
                {
                    // The image slots index imgAppointments through imageListType. Changing the
                    // enum order or the image list order changes which icon appears.
                    e.Appointment.ImageIndex3 = (int)imageListType.recurringEvent;
                }
                // The private icon goes into the second image slot and the recurring icon into the
                // third, so an event that is both shows both icons.
                if (eventItemInfo.EventScopeId == (int)ScheduleEvenScopeTypes.privateEvent)
                {
                    e.Appointment.ImageIndex2 = (int)imageListType.privateEvent;
                }
            }
            catch (TortaraException nx)
            {
                nx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(nx);
            }
            catch (Microsoft.Data.SqlClient.SqlException sx)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sx));
            }
            catch (Exception x)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, x));
            }
        }


        /// <summary>
        /// Opens the event dialog in the chosen mode and reloads on OK.
        /// </summary>
        private bool UpdateEvent(SchedEventItemInfo eventItem, ScheduledEventModes mode)
        {
            // The caller decides whether a clone or the bound item is passed. Changes made by the
            // dialog to that object are only shown after the reload.
            string METHOD_NAME = "UpdateEvent()";

            try
            {
                DialogResult dr = DialogResult.None;


                // This returns false without showing any dialog for a closed event, or for a
                // private event belonging to another user. Callers treat false the same as a
                // cancelled dialog.
                if (eventItem.StatusId > (int)ScheduledEventObjectStatus.rescheduled ||
                        (eventItem.EventScopeId == (int)ScheduleEvenScopeTypes.privateEvent && eventItem.ResponsibleUserId != SdiParent.appObject.UserID))
                {
                    return false;
                }
                // Only the edit and reschedule modes open a dialog. Any other mode leaves dr at
                // None and returns false.
                switch (mode)
                {

                    case ScheduledEventModes.editMode:
                        // A recurring event asks whether to change one occurrence or the whole
                        // series. Option 1 opens the dialog in Reschedule mode, which affects only
                        // this occurrence. Option 2 opens it in EditScheduledEvent mode for the
                        // series. If the chooser is dismissed, dr stays None and nothing is
                        // refreshed.
                        if (eventItem.RecurrenceTypeId > 0)
                        {
                            SelectOption so = new SelectOption();
                            if (so.Display("Edit Event", eventItem.ScheduledEventObjectDescription + " is a recurring event. Do you want to edit this occurrence or the series?",
                                "Edit this occurrence", "Edit the series") == DialogResult.OK)
                            {
                                switch (so.OptionSelection)
                                {
                                    case 1:
                                        this.Cursor = Cursors.WaitCursor;
                                        dr = SdiParent.ShowDialogDoc("Solsalio.Client.ScheduledEvent",
                                            "Rescheduled Event", this.SecurityObjectID, false, 0, 0, new Object[]{ScheduledEventModes.rescheduleMode, eventItem});
                                        this.Cursor = Cursors.Default;
                                        break;
                                    case 2:
                                        this.Cursor = Cursors.WaitCursor;
                                        dr = SdiParent.ShowDialogDoc("Solsalio.Client.ScheduledEvent",
                                            "Edit Scheduled Event", this.SecurityObjectID, false, 0, 0, new Object[]{ScheduledEventModes.editMode, eventItem});
                                        this.Cursor = Cursors.Default;
                                        break;
                                }
                            }
                           
                            // The chooser is disposed whether or not an option was taken.
                            so.Dispose();
                        }
                        else
                        {
                            this.Cursor = Cursors.WaitCursor;
                            // A non-recurring edit opens the dialog in edit mode. Only its caption
                            // is the same as in the reschedule case.
                            dr = SdiParent.ShowDialogDoc("Solsalio.Client.ScheduledEvent",
                                "Rescheduled Event",this.SecurityObjectID, false, 0, 0, new Object[]{ScheduledEventModes.editMode, eventItem});
                            this.Cursor = Cursors.Default;
                        }
                        break;
                    case ScheduledEventModes.rescheduleMode:
                        this.Cursor = Cursors.WaitCursor;
                        dr = SdiParent.ShowDialogDoc("Solsalio.Client.ScheduledEvent",
                             "Rescheduled Event",this.SecurityObjectID, false, 0, 0, new Object[]{ScheduledEventModes.rescheduleMode, eventItem});
                        this.Cursor = Cursors.Default;
                        break;
                }
                // The view is reloaded only when the dialog confirms with OK. Any other result
                // leaves the calendar as it was.
                if (dr == DialogResult.OK)
                {
                    RefreshCalendarView();
                    return true;
                }
                return false;
            }
            catch (TortaraException nx)
            {
                nx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sx);
            }
            catch (Exception x)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, x);
            }
        }

        /// <summary>
        /// Opens the status dialog for an event that is not yet closed, and reloads on OK. This
        /// method checks status only; the popup menu applies the rule for other users' private
        /// events.
        /// </summary>
        private bool UpdateStatus(SchedEventItemInfo eventItem)
        {
            string METHOD_NAME = "UpdateStatus()";
            try
            {
                if (eventItem.StatusId > (int)ScheduledEventObjectStatus.rescheduled)
                {
                    return false;
                }
                else
                {
                    this.Cursor = Cursors.WaitCursor;
                    DialogResult dr = SdiParent.ShowDialogDoc("Solsalio.Client.SchedulerUpdateStatus", "Update Event Status",
                        0, false, 0, 0, new Object[] { eventItem });
                    this.Cursor = Cursors.Default;
                    if (dr == DialogResult.OK)
                    {
                        RefreshCalendarView();
                        return true;
                    }
                    return false;
                }
            }
            catch (TortaraException nx)
            {
                nx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sx);
            }
            catch (Exception x)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, x);
            }
        }

        /// <summary>
        /// Saves a drag-moved open event to the server, using the times already on the item.
        /// </summary>
        private bool RescheduleEvent(SchedEventItemInfo eventItem)
        {
            // Returns true only after a result of 0 and a reload. A closed event, or another
            // user's private event, returns false without calling the service.
            const string METHOD_NAME = "RescheduleEvent";
            try
            {
                if (eventItem.StatusId > (int)ScheduledEventObjectStatus.rescheduled || 
                        (eventItem.EventScopeId == (int)ScheduleEvenScopeTypes.privateEvent && eventItem.ResponsibleUserId != SdiParent.appObject.UserID))
                {
                    return false;
                }
                else
                {
                    // The times sent are those already on the bound item. After a drag, the
                    // schedule has written the new start and end into it. A result of 0 means
                    // success. Any other value leaves the view unrefreshed and returns false.
                    int result = Task.Run<int>(() => SchedEventItemInfoServiceWrapper.Reschedule(eventItem.EventItemQueueId, eventItem.StartDueDateTime, eventItem.EndDueDateTime, SdiParent.appObject.UserID)).Result;

                    if (result == 0)
                    {
                        RefreshCalendarView();
                        return true;
                    }
                    return false;
                }
            }
            catch (TortaraException nx)
            {
                nx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sx);
            }
            catch (Exception x)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, x);
            }
        }

        /// <summary>
        /// Deletes an open event after confirmation. Returns true on result 0; a declined prompt
        /// or a dismissed chooser deletes nothing and returns false.
        /// </summary>
        private bool DeleteEvent(SchedEventItemInfo eventItem)
        {
            string METHOD_NAME = "DeleteEvent()";

            try
            {
                if (eventItem.StatusId > (int)ScheduledEventObjectStatus.rescheduled ||
                        (eventItem.EventScopeId == (int)ScheduleEvenScopeTypes.privateEvent && eventItem.ResponsibleUserId != SdiParent.appObject.UserID))
                {
                    return false;
                }

                // -1 marks "nothing done". Only a service result of 0 counts as success.
                int resultCode = -1;

                // Recurring events ask whether to delete one occurrence or the series. The boolean
                // sent to Delete is true only for the series. If the chooser is dismissed,
                // resultCode stays -1, so nothing is refreshed and false is returned.
                if (eventItem.RecurrenceTypeId > 0)
                {
                    SelectOption so = new SelectOption();
                    if (so.Display("Delete Event", "Do you want to delete all ocurrences of the " +
                        eventItem.ScheduledEventObjectDescription + " Event or just this one?",
                        "Delete this occurrence", "Delete the series") == DialogResult.OK)
                    {
                        switch (so.OptionSelection)
                        {
                            case 1:
                                // false asks the service to delete only this occurrence.
                                resultCode = Task.Run<int>(() => SchedEventItemInfoServiceWrapper.Delete(eventItem.EventItemQueueId, false, SdiParent.appObject.UserID)).Result;
                                break;
                            case 2:
                                // true asks the service to delete the whole series.
                                resultCode = Task.Run<int>(() => SchedEventItemInfoServiceWrapper.Delete(eventItem.EventItemQueueId, true, SdiParent.appObject.UserID)).Result;
                                break;
                        }
                    }
                    // The chooser is disposed whether or not an option was taken.
                    so.Dispose();
                }
                else
                {
                    // For a single event, answering No also leaves resultCode at -1.
                    if (MessageBox.Show("Are you sure you want to Delete this event?",
                        "Delete this event?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        resultCode = Task.Run<int>(() => SchedEventItemInfoServiceWrapper.Delete(eventItem.EventItemQueueId, false, SdiParent.appObject.UserID)).Result;
                    }
                }
                if (resultCode == 0)
                {
                    RefreshCalendarView();
                    return true;
                }
                return false;
            }
            catch (TortaraException nx)
            {
                nx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sx);
            }
            catch (Exception x)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, x);
            }
        }

        /// <summary>
        /// Completes an open event. Returns true only when the completion call returns 0.
        /// </summary>
        private bool Complete(SchedEventItemInfo eventItem)
        {
            // Walks the user through up to four prompts (multiple attendees, confirmation, date
            // sync, follow-up) around one or two service calls.
            string METHOD_NAME = "Complete()";
            try
            {
                bool check = true;
                // Completion checks status only. The popup menu keeps the item disabled for
                // another user's private event.
                if (eventItem.StatusId > (int)ScheduledEventObjectStatus.rescheduled)
                {
                    return false;
                }
                // Completing an event with multiple attendees completes it for every attendee.
                // Declining the warning ends the method with false and makes no server call.
                if (eventItem.HasMultipleAttendees)
                {
                    if (MessageBox.Show("Warning this event has multiple attendees. Completing it will mark the event complete for everyone. Do you wish to do this?", "Complete Event?", MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        check = false;
                    }
                }

                if (check)
                {
                    // resultCode starts at -1. Answering No to the confirmation therefore returns
                    // false with no refresh.
                    int resultCode = -1;

                    if (MessageBox.Show("Are you sure you want to change the status of the event to Complete?",
                        "Complete this event?", MessageBoxButtons.YesNo)
                        == DialogResult.Yes)
                    {
                        // The date-sync prompt only appears when the
                        // PromptToSyncDatesWhenCompletingEvent preference is on and the event does
                        // not start today. No is the default button. Cancel aborts the whole
                        // completion.
                        Boolean syncDatesWhenCompleting = false;
                        if (((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetBoolPreference(
                            "PromptToSyncDatesWhenCompletingEvent"))
                        {
                            //Prompt the user to converts the event time to Today's date
                            if (System.DateTime.Today != eventItem.StartDueDateTime.Date)
                            {
                                DialogResult syncDatesResult = MessageBox.Show(String.Format("This event was originally scheduled for {0:d}.  Would you like to change the Scheduled Date to today when marking this event as Completed?", eventItem.StartDueDateTime), "Synchronize Dates?", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                                if (syncDatesResult == DialogResult.Yes)
                                {
                                    syncDatesWhenCompleting = true;
                                }
                                else if (syncDatesResult == DialogResult.Cancel)
                                {
                                    return false;
                                }

                            }
                        }
                        if (syncDatesWhenCompleting)
                        {
                            //get duration (days)
                            double duration = (eventItem.EndDueDateTime - eventItem.StartDueDateTime).TotalDays;

                            //set new dates
                            DateTime newStartDate = new DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, eventItem.StartDueDateTime.Hour, eventItem.StartDueDateTime.Minute, 0);
                            DateTime newEndDate = newStartDate.AddDays(duration);

                            resultCode = Task.Run<int>(() => SchedEventItemInfoServiceWrapper.Reschedule(eventItem.EventItemQueueId, newStartDate, newEndDate, ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID)).Result;
                        }

                        // Complete runs after the optional reschedule, and its result replaces the
                        // reschedule result. Only the Complete outcome decides success. The
                        // follow-up object id is passed along with the completion.
                        resultCode = Task.Run<int>(() => SchedEventItemInfoServiceWrapper.Complete(eventItem.EventItemQueueId, (short)ScheduledEventObjectStatus.complete, SdiParent.appObject.UserID, eventItem.FollowupScheduleEventObjectId)).Result;
                    }
                    if (resultCode == 0)
                    {
                        RefreshCalendarView();

                        // A follow-up can only be offered after a successful completion and
                        // refresh. It starts and ends at the current time, and inherits the
                        // parent's attendees and scope.
                        if (eventItem.FollowupScheduleEventObjectId > 0)
                        {
                            if (MessageBox.Show("This event has a Followup event. Do you want to schedule the Follow-up event?", "Confirm Follow-up?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                this.CreateFollowupEvent(System.DateTime.Now, System.DateTime.Now, eventItem.FollowupScheduleEventObjectId, eventItem);
                            }
                        }
                        // True is returned after a successful completion, whatever the follow-up
                        // dialog returns.
                        return true;
                    }
                    return false;
                }
                else
                {
                    return false;
                }

            }
            catch (TortaraException nx)
            {
                nx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sx);
            }
            catch (Exception x)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, x);
            }
        }

        /// <summary>
        /// Edits through the context menu. This path checks the form's security object, while the
        /// double-click path checks object 73 and the item's EditPermission.
        /// </summary>
        private void mnuEditEvent_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "mnuEditEvent_Click";

            try
            {
                if (((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SecurityAccessCollection.HasEditPermission((short)Constants.ModuleList.ScheduledActivity, this.SecurityObjectID))
                {
                    SchedEventItemInfo eventItem;
                    // These menu handlers assume one appointment is selected.
                    // ctmAddEditDelete_Popup enables them only in that case.
                    eventItem = (SchedEventItemInfo)scdCalendarView.SelectedAppointments[0].DataRow;
                    UpdateEvent((SchedEventItemInfo)eventItem.Clone(), ScheduledEventModes.editMode);
                }
                else
                {
                    MessageBox.Show("You do not have permission to edit events", "Cannot Edit Event");
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sx)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sx));
            }
            catch (Exception x)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, x));
            }
        }

        /// <summary>
        /// Creates an event where the user double-clicked on empty schedule space, sized from the
        /// view and the current selection.
        /// </summary>
        private void scdCalendarView_DoubleClick(object sender, EventArgs e)
        {
            string METHOD_NAME = "scdCalendarView_DoubleClick()";

            try
            {
                // The time under the mouse goes through ToString and Parse. Only its time of day
                // is used below.
                DateTime dateClicked = DateTime.Parse(scdCalendarView.GetTimeAt().ToString());
                // Adding by double-click checks security object 73. The menu Add checks
                // this.SecurityObjectID, which InitForm also sets to 52.
                if (((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SecurityAccessCollection.HasAddPermission((short)Constants.ModuleList.ScheduledActivity, 73))
                {
                    // Only the Day and WorkWeek views can produce the 15-minute event.
                    if (scdCalendarView.View == Janus.Windows.Schedule.ScheduleView.OneDay || scdCalendarView.View == Janus.Windows.Schedule.ScheduleView.WorkWeek)
                    {
                        // A selection shorter than 23 hours in Day or WorkWeek view creates a
                        // 15-minute event at the clicked time on the clicked date. Longer
                        // selections, and every other view, use the selected days as they are.
                        if (scdCalendarView.SelectedDays.End - scdCalendarView.SelectedDays.Start < new TimeSpan(0, 23, 0, 0))
                        {
                            // The date and time are joined as text and parsed back in the current
                            // culture. For example, a click on a date at 14:30 gives 14:30 to
                            // 14:45 on that date.
                            CreateNewEvent(DateTime.Parse(scdCalendarView.GetDateAt().Date.ToShortDateString() + " " + dateClicked.ToShortTimeString()),
                                DateTime.Parse(scdCalendarView.GetDateAt().Date.ToShortDateString() + " " + dateClicked.AddMinutes(15).ToShortTimeString()), 0);
                        }
                        else
                        {
                            // In Day or WorkWeek view, a selection of 23 hours or more is passed
                            // through as selected.
                            CreateNewEvent(scdCalendarView.SelectedDays.Start, scdCalendarView.SelectedDays.End, 0);
                        }
                    }
                    else
                    {
                        // Week and Month views always use the selected days as they are.
                        CreateNewEvent(scdCalendarView.SelectedDays.Start, scdCalendarView.SelectedDays.End, 0);
                    }
                }
                else
                {
                    MessageBox.Show("You do not have permission to add new events", "Cannot add Event");
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sx)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sx));
            }
            catch (Exception x)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, x));
            }
        }

        /// <summary>
        /// Deletes through the context menu. DeleteEvent handles the prompts and the reload, so its
        /// return value is not needed here.
        /// </summary>
        private void mnuDeleteEvent_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "mnuDeleteEvent_Click";

            try
            {
                if (((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SecurityAccessCollection.HasDeletePermission((short)Constants.ModuleList.ScheduledActivity, this.SecurityObjectID))
                {
                    SchedEventItemInfo eventItem;
                    eventItem = (SchedEventItemInfo)scdCalendarView.SelectedAppointments[0].DataRow;
                    DeleteEvent(eventItem);
                }
                else
                {
                    MessageBox.Show("You do not have permission to delete events", "Cannot delete Event");
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sx)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sx));
            }
            catch (Exception x)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, x));
            }
        }

        /// <summary>
        /// Opens the reschedule dialog for the selected event when the user holds the module edit
        /// right.
        /// </summary>
        private void mnuReschedule_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "mnuReschedule_Click()";

            try
            {
                if (((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SecurityAccessCollection.HasEditPermission((short)Constants.ModuleList.ScheduledActivity, this.SecurityObjectID))
                {
                    SchedEventItemInfo eventItem;
                    eventItem = (SchedEventItemInfo)scdCalendarView.SelectedAppointments[0].DataRow;
                    // Reschedule passes the bound item, not a clone. UpdateEvent opens the dialog
                    // in Reschedule mode.
                    UpdateEvent(eventItem, ScheduledEventModes.rescheduleMode);
                }
                else
                {
                    MessageBox.Show("You do not have permission to edit events", "Cannot Edit Event");
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sx)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sx));
            }
            catch (Exception x)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, x));
            }
        }

        /// <summary>
        /// Complete handles every prompt and the reload. Its return value is not needed here.
        /// </summary>
        private void mnuComplete_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "mnuComplete_Click()";
            try
            {
                if (((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SecurityAccessCollection.HasEditPermission((short)Constants.ModuleList.ScheduledActivity, this.SecurityObjectID))
                {
                    SchedEventItemInfo eventItem;
                    eventItem = (SchedEventItemInfo)scdCalendarView.SelectedAppointments[0].DataRow;
                    // The bound item is passed as it is, not a clone, because Complete only reads
                    // from it.
                    Complete(eventItem);
                }
                else
                {
                    MessageBox.Show("You do not have permission to edit events", "Cannot Edit Event");
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sx)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sx));
            }
            catch (Exception x)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, x));
            }
        }

        /// <summary>
        /// Runs when the schedule is about to remove an appointment, for example on a delete key
        /// press. The server delete is done here, before the schedule drops it.
        /// </summary>
        private void scdCalendarView_RemovingAppointment(object sender, Janus.Windows.Schedule.AppointmentCancelEventArgs e)
        {
            const string METHOD_NAME = "scdCalendarView_RemovingAppointment()";

            try
            {
                // Without delete permission the removal is cancelled. This stops the schedule from
                // dropping the appointment from its own list.
                if (((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SecurityAccessCollection.HasDeletePermission((short)Constants.ModuleList.ScheduledActivity, this.SecurityObjectID))
                {
                    // When the count is not 1, DeleteEvent does not run and e.Cancel is left
                    // unchanged.
                    if (scdCalendarView.SelectedAppointments.Count == 1)
                    {
                        SchedEventItemInfo eventItem;
                        eventItem = (SchedEventItemInfo)scdCalendarView.SelectedAppointments[0].DataRow;
                        // Cancelling the removal keeps the appointment on screen when DeleteEvent
                        // reports false. On true, the refresh inside DeleteEvent has already
                        // rebound the data.
                        if (!(this.DeleteEvent(eventItem)))
                        {
                            e.Cancel = true;
                        }
                    }
                }
                else
                {
                    e.Cancel = true;
                    MessageBox.Show("You do not have permission to delete events", "Cannot delete Event");
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sx)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sx));
            }
            catch (Exception x)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, x));
            }
          
        }

        /// <summary>
        /// Deletes through the toolbar. The tool is only enabled for a single open event, but the
        /// rights are checked again here.
        /// </summary>
        private void tlDelete_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
        {
            const string METHOD_NAME = "tlDelete_Click()";

            try
            {
                if (((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SecurityAccessCollection.HasDeletePermission((short)Constants.ModuleList.ScheduledActivity, this.SecurityObjectID))
                {
                    if (scdCalendarView.SelectedAppointments.Count == 1)
                    {
                        SchedEventItemInfo eventItem;
                        eventItem = (SchedEventItemInfo)scdCalendarView.SelectedAppointments[0].DataRow;
                        // The toolbar button is disabled after a delete reported as successful.
                        // The refresh has cleared the selection.
                        if (this.DeleteEvent(eventItem))
                        {
                            tlDelete.Enabled = false;
                        }
                    }
                }
                else
                {
                    MessageBox.Show("You do not have permission to delete events", "Cannot delete Event");
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sx)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sx));
            }
            catch (Exception x)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, x));
            }
        }

        /// <summary>
        /// Reloads with the current filters and the visible range, for example to pick up changes
        /// made by other users.
        /// </summary>
        private void tlRefresh_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
        {
            const string METHOD_NAME = "tlRefresh_Click()";

            try
            {
                RefreshCalendarView();
                
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sx)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sx));
            }
            catch (Exception x)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, x));
            }
        }

        /// <summary>
        /// Reloads when the staff filter changes and makes it the only active filter.
        /// </summary>
        private void cboStaff_SelectedItemChanged(object sender, EventArgs e)
        {
            const string METHOD_NAME = "cboStaff_SelectedItemChanged";

            try
            {
                // A staff choice clears the group combo. loadingForm is raised around that change
                // so the group handler does not reload as well. One RefreshCalendarView then runs,
                // with staff taking priority.
                if (!loadingForm)
                {
                    if (cboStaff.SelectedItem != null)
                    {
                        this.loadingForm = true;
                        // Clearing the other combo while loadingForm is true only suppresses the
                        // refresh. The combo still changes.
                        cboGroup.SelectedItem = null;
                        this.loadingForm = false;
                    }

                    // Clearing the staff selection also reloads. With no group selected either,
                    // RetrieveEvents keeps the previous collection, so the view does not change.
                    RefreshCalendarView();
                }
            }
            catch(TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME,METHOD_NAME);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sx)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sx));
            }
            catch(Exception x)
            {
                Error.Show(new TortaraException(string.Empty,CLASS_NAME,METHOD_NAME,x));
            }
        }

        /// <summary>
        /// Reloads whenever the month calendar's date range changes, including changes from the
        /// back, forward, Today and Go To Date actions when they move it.
        /// </summary>
        private void cldMonth_DatesChanged(object sender, EventArgs e)
        {
            const string METHOD_NAME = "cldMonth_DatesChanged()";
            try
            {
                // Moving the month calendar reloads data, but not while the form is loading.
                // InitForm sets the calendar date itself and then loads once.
                if (!loadingForm)
                {
                    RefreshCalendarView();
                }
            }
            catch(TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME,METHOD_NAME);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sx)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sx));
            }
            catch(Exception x)
            {
                Error.Show(new TortaraException(string.Empty,CLASS_NAME,METHOD_NAME,x));
            }
        }

        /// <summary>
        /// Any type change reloads, including a change back to All (key "0"). The staff or group
        /// filter stays as it is.
        /// </summary>
        private void cboEventType_SelectedItemChanged(object sender, EventArgs e)
        {
            const string METHOD_NAME = "cboEventType_SelectedItemChanged()";

            try
            {
                if (!loadingForm)
                {
                    RefreshCalendarView();
                }
            }
            catch(TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME,METHOD_NAME);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sx)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sx));
            }
            catch(Exception x)
            {
                Error.Show(new TortaraException(string.Empty,CLASS_NAME,METHOD_NAME,x));
            }
        }

        /// <summary>
        /// Opens the status dialog through the context menu when the user holds the module edit
        /// right.
        /// </summary>
        private void mnuUpdateStatus_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "mnuUpdateStatus_Click()";

            try
            {
                if (((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SecurityAccessCollection.HasEditPermission((short)Constants.ModuleList.ScheduledActivity, this.SecurityObjectID))
                {
                    SchedEventItemInfo eventItem;
                    eventItem = (SchedEventItemInfo)scdCalendarView.SelectedAppointments[0].DataRow;
                    // UpdateStatus works on a clone. Only status up to Postponed opens the dialog,
                    // with security object 0.
                    UpdateStatus((SchedEventItemInfo)eventItem.Clone());
                }
                else
                {
                    MessageBox.Show("You do not have permission to edit events", "Cannot Edit Event");
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sx)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sx));
            }
            catch (Exception x)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, x));
            }
        }

        /// <summary>
        /// Moves both the schedule and the month calendar to now. The cldMonth change can start a
        /// reload through DatesChanged.
        /// </summary>
        private void mnuToday_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "mnuToday_Click()";

            try
            {
                // The local clock is used here, while InitForm uses the server date.
                scdCalendarView.Date = DateTime.Now;
                // Setting the calendar as well keeps the month picker showing the same date as the
                // schedule.
                cldMonth.CurrentDate = DateTime.Now;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sx)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sx));
            }
            catch (Exception x)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, x));
            }
        }

 
        /// <summary>
        /// Opens a date picker that moves the schedule to the chosen date.
        /// </summary>
        private void mnuGoToDate_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "mnuGoToDate_Click()";

            try
            {
                // The navigator receives the schedule itself and moves it directly. cldMonth
                // follows through its Schedule link.
                SchedulerDateNavigator dateForm = new SchedulerDateNavigator();
                // ParentForm is cast to SdiForm. A parent of any other type makes the cast throw,
                // and the error is shown.
                dateForm.ShowDateNavigator((SdiForm)this.ParentForm, scdCalendarView);
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sx)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sx));
            }
            catch (Exception x)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, x));
            }
        }

        /// <summary>
        /// Reloads when the group filter changes and makes it the only active filter.
        /// </summary>
        private void cboGroup_SelectedItemChanged(object sender, EventArgs e)
        {
            const string METHOD_NAME = "cboStaff_SelectedItemChanged";

            try
            {
                if (!loadingForm)
                {
                    // This mirrors the staff handler: a group choice clears the staff combo. That
                    // lets RetrieveEvents reach the group branch, which it only does when no staff
                    // is selected.
                    if (cboGroup.SelectedItem != null)
                    {
                        this.loadingForm = true;
                        cboStaff.SelectedItem = null;
                        this.loadingForm = false;
                    }

                    // Clearing the group selection also reloads. With no staff selected either,
                    // the previous collection stays bound.
                    RefreshCalendarView();
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sx)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sx));
            }
            catch (Exception x)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, x));
            }
        }

        /// <summary>
        /// Resets a completed event. CancelCompleatedEvent does the work and any exception is shown
        /// here.
        /// </summary>
        private void mnuCancelCompleated_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "mnuCancelCompleated_Click";

            try
            {
                CancelCompleatedEvent();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sx)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sx));
            }
            catch (Exception x)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, x));
            }
        }


     
        /// <summary>
        /// Resets a completed event through a stored procedure, once the main form's AllowChange
        /// check agrees, and then reloads.
        /// </summary>
        private void CancelCompleatedEvent()
        {
            const string METHOD_NAME = "CancelCompleatedEvent";

            try
            {
                // This takes the first selected appointment. The menu item is only visible when
                // exactly one is selected.
                SchedEventItemInfo eventItem = (SchedEventItemInfo)scdCalendarView.SelectedAppointments[0].DataRow;

                // AllowChange decides whether the reset runs. The view is reloaded either way. The
                // output values are not read.
                if (MainSDIForm.AllowChange(Constants.TaskGroups.NoTaskGroup, eventItem.EventItemQueueId, 0, 0, 0, 0, System.DateTime.Now, Decimal.One, true, false))
                {
                    // The procedure receives only the event item queue id.
                    NetSqlParameterCollection outputValues = Task.Run<NetSqlParameterCollection>(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("sched_cancel_completed_event_p", eventItem.EventItemQueueId)).Result;
                }

                // The reload runs even when AllowChange refuses, so the view is refreshed whatever
                // the outcome.
                RefreshCalendarView();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sx);
            }
            catch (Exception x)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, x);
            }
        }

        /// <summary>
        /// Rebuilds the patient contact grid for one event instance. The data source is replaced on
        /// each call.
        /// </summary>
        private void InitAttendeeContactInfoGrid(int schedEventInstance)
        {
            // Called from FillEventDetailsSection for every selection that is not another user's
            // private event. It queries contacts for the event instance and applies fixed column
            // settings by position.
            const string METHOD_NAME = "InitAttendeeContactInfoGrid()";

            try
            {
                this.Cursor = Cursors.WaitCursor;
                // The instance id is the one passed in from the selected event.
                DataSet groupMembers = Task.Run<DataSet>(() => RemoteDataAccessServiceWrapper.GetData("sched_attendees_contact_info_retrieve_p", false, schedEventInstance)).Result;
                // Three columns, indexed by grdPatientInfoColumns. The grid's columns are assumed
                // to arrive in the same order as the query returns display_id, patient_name and
                // phone. Settings are applied by position, not by name.
                int numberColumns = 3;

                this.columnInfo = new ColumnInfo[numberColumns];

                this.columnInfo[(int)grdPatientInfoColumns.colDisplayId].columnDBName = "display_id";
                this.columnInfo[(int)grdPatientInfoColumns.colDisplayId].columnVisible = true;
                // Display positions run from 1 to 3 in the same order as the three entries.
                this.columnInfo[(int)grdPatientInfoColumns.colDisplayId].columnDisplayIndex = 1;
                // The widths 62, 90 and 88 add up to 240 pixels, just under the 242 pixel grid
                // width set in the designer.
                this.columnInfo[(int)grdPatientInfoColumns.colDisplayId].columnDisplayWidth = 62;
                this.columnInfo[(int)grdPatientInfoColumns.colDisplayId].columnLabel = "Patient ID";


                this.columnInfo[(int)grdPatientInfoColumns.colPatientName].columnDBName = "patient_name";
                this.columnInfo[(int)grdPatientInfoColumns.colPatientName].columnVisible = true;
                this.columnInfo[(int)grdPatientInfoColumns.colPatientName].columnDisplayIndex = 2;
                this.columnInfo[(int)grdPatientInfoColumns.colPatientName].columnDisplayWidth = 90;
                this.columnInfo[(int)grdPatientInfoColumns.colPatientName].columnLabel = "Patient Name";


                this.columnInfo[(int)grdPatientInfoColumns.colPhone].columnDBName = "phone";
                this.columnInfo[(int)grdPatientInfoColumns.colPhone].columnVisible = true;
                this.columnInfo[(int)grdPatientInfoColumns.colPhone].columnDisplayIndex = 3;
                this.columnInfo[(int)grdPatientInfoColumns.colPhone].columnDisplayWidth = 88;
                this.columnInfo[(int)grdPatientInfoColumns.colPhone].columnLabel = "Phone";

                // do not allow data binding until initialization is complete
                this.grdPatientInfo.BeginInit();

                // The first table of the result is bound. Its columns create the grid columns that
                // the loop below indexes.
                this.grdPatientInfo.DataSource = groupMembers.Tables[0];

                // The grid must already have at least three columns after DataSource is set.
                // Otherwise Columns[i] throws.
                for (int i = 0; i < this.columnInfo.Length; i++)
                {
                    // Settings are copied from columnInfo entry i onto grid column i, so the entry
                    // order and the column order must match.
                    this.grdPatientInfo.Columns[i].Visible = this.columnInfo[i].columnVisible;
                    this.grdPatientInfo.Columns[i].Title = this.columnInfo[i].columnLabel;
                    this.grdPatientInfo.Columns[i].VisibleIndex = this.columnInfo[i].columnDisplayIndex;
                    this.grdPatientInfo.Columns[i].Width = this.columnInfo[i].columnDisplayWidth;
                }

                // columnInfo was assigned a new array above, so this test is always true at this
                // point.
                if (this.columnInfo != null)
                {
                    for (int i = 0; i < this.columnInfo.Length; i++)
                    {
                        // No entry sets bindableControl, so this loop only binds if a ColumnInfo
                        // is given a control elsewhere.
                        if (this.columnInfo[i].bindableControl != null)
                        {
                            ((Control)this.columnInfo[i].bindableControl).DataBindings.Add(this.columnInfo[i].bindableProperty,
                            groupMembers.Tables[0], this.columnInfo[i].columnDBName);
                        }
                    }
                }

                // allow data binding, initialization is complete
                this.grdPatientInfo.EndInit();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sx);
            }
            catch (Exception x)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, x);
            }
            finally
            {
                // The wait cursor is reset here even when loading fails.
                this.Cursor = Cursors.Default;
            }
        }
    }
}
