/*
 * Lists the scheduled event items that match a set of criteria in a read-only grid, and runs add,
 * edit, complete, reschedule, delete, status update and history actions on the selected one.
 * Display fills the criteria controls and calls Reset. Reset queries the grid rows and,
 * separately, a SchedEventItemInfo collection for the date range, and then InitForm lays out the
 * columns. Actions read event_item_queue_id from the current row and look up the full item in that
 * collection. Row changes reach SetCM through the currency manager, criteria changes reach
 * RefreshData, and most actions end by calling Reset.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Timers;
using System.Threading.Tasks;
using System.Windows.Forms;
using Tortara.Framework.Biometrics;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.Report;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Notifications.Scheduler;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Shared.Scheduler;
using Solsalio.Common;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using CommonMethods = Tortara.Framework.Common.CommonMethods;

namespace Solsalio.Client
{
	/// <summary>
	/// Keeps two views of the loaded events. The first is dsReviewEvents, whose first table feeds
	/// the grid, the detail labels and the currency manager. The second is
	/// schedEventItemInfoCollection, which holds the full items that the actions pass to dialogs
	/// and services. Reset reloads both on every call, so they are always replaced together.
	/// </summary>
	public class SchedulerReviewEvent : MethCenteredSDIChildDoc, ISolsalioForm
	{
		#region " Inner Class For Item Column "

		/// <summary>
		/// Each member's value is used as the index of a column in the result table of
		/// sched_retrieve_event_items_p. InitForm uses the values as grid column indexes and SetCM
		/// uses them as DataRowView indexes. The members must therefore stay in the same order as
		/// the columns the procedure returns, because inserting or moving a member shifts every
		/// index after it.
		/// </summary>
		private enum gridColumns
		{
			/// <summary>
			/// Starting at 0 gives the 61 members the indexes 0 to 60, which matches
			/// gridColumnCount.
			/// </summary>
			colOverdue = 0,
			colStartDateTime,
			colEndDateTime, 
			/// <summary>
			/// Index 3. SetCM treats the values 3, 4, 5 and 6 in this column as locking the row
			/// against every edit action.
			/// </summary>
			colStatusId,
			colStatusDescription,
			colEventObjectId,
			colFirstEventItemStartDueDate,
			colFirstEventItemEndDueDate,
			colScheduledEventObjectId,
			colScheduledEventObjectDescription,
			colEventCategoryId,
			colEventCategoryDescription,
			/// <summary>
			/// Index 12. A value of 2 here, together with a colUserId that differs from the current
			/// user, locks the row in SetCM.
			/// </summary>
			colEventScopeId,
			colEventScopeDescription,
			colRecurrenceId,
			colRecurrenceTypeId,
			colRecurrenceCategoryId,
			colEndOfRecurrence,
			colRecursFor,
			colDailyDetailDay,
			colSunday,
			colMonday,
			colTuesday,
			colWednesday,
			colThursday,
			colFriday,
			colSaturday,
			colMonthlyDetailDay,
			colMonthlyDetailSpecificDayOfTheWeek,
			colMonthlyDetailDayOfTheWeek,
			colYearlyDetailDay,
			colYearlyDetailMonth,
			colYearlyDetailSpecificDayOfTheWeek,
			colYearlyDetailDayOfTheWeek,
			colRecurrenceOverrideSetting,
			colTimeOption,
			colMaxAllowed,
			colHasFollowup,
			colFollowupSchedEvntObjId,
			colSendReminder,
			colReminderSeverityId,
			colReminderTypeId,
			colNumberOfDaysForReminderExpiry,
			colDaysPriorToEventDisplayReminder,
			colPopUpTimeInMinutes,
			colReminderOverrideSetting,
			colSendEmail,
			colDaysPriorEventSendEmail,
			colEmailOverrideSetting,
			colRemindResponsibleStaff,
			colCommentText,
			colSubstitutedCommentText,
			colCommentOverrideSetting,
			colAssignedByName,
			/// <summary>
			/// Index 54. SetCM compares it with MainSDIForm.appObject.UserID for scope 2 rows.
			/// </summary>
			colUserId,
			colResponsibleStaffName,
			colEventItemQueueId,
			colAddPermission,
			/// <summary>
			/// Index 58. SetCM reads this column and colDeletePermission (59) as booleans to enable
			/// Edit, Update Status and Delete on rows that are not locked.
			/// </summary>
			colEditPermission,
			colDeletePermission, 
			/// <summary>
			/// Index 60, the last member. The result table needs at least 61 columns for the loop
			/// in InitForm to find every grid column it sets.
			/// </summary>
			colDisplayAttendeeList
		}

		#endregion

		#region " Private Fields "

		/// <summary>
		/// These keys are used only by the image viewer in InitForm.
		/// </summary>
		private const int CT_OVERDUE = 1;
		private const int CT_NOTOVERDUE = 0;
		/// <summary>
		/// The number of fixed report parameters. CreateReportParams sizes its array at this count
		/// plus one and stores the event instance id at this index, so with 26 the instance id
		/// lands in slot 26.
		/// </summary>
		private const int STANDARD_PARAM_COUNT = 26;

		/// <summary>
		/// The result of the last Reset. Table 0 is the grid's data source, the binding source of
		/// the detail labels and the list behind cm. DeleteEvent removes rows from it directly,
		/// without a reload.
		/// </summary>
		private DataSet dsReviewEvents;
		/// <summary>
		/// Loaded by RetrieveEvents during each Reset. Action handlers fetch the full item from it
		/// with GetSchedEventItem, keyed by the current row's event_item_queue_id.
		/// </summary>
		private SchedEventItemInfoCollection schedEventItemInfoCollection;
		private CodeTable ctCodeTables;
		/// <summary>
		/// The currency manager of table 0, taken from the form's BindingContext in Reset. Its
		/// position is the selected row that SetCM, btnShowHistory_Click and the report methods
		/// read.
		/// </summary>
		private CurrencyManager cm;
		/// <summary>
		/// The current row as last computed by Reset or SetCM, or null when there is none. The
		/// row-based action handlers skip their action when it is null.
		/// </summary>
		private DataRowView currentRowView;
		/// <summary>
		/// Built by InitForm with one entry per gridColumns member, and then passed to
		/// ResizeGridColumns.
		/// </summary>
		private ColumnInfo[] columnInfo;
		/// <summary>
		/// True while LoadListsandCombos fills and sets the criteria controls, so RefreshData
		/// ignores the change events that the filling raises.
		/// </summary>
		private bool bIsLoading;
		/// <summary>
		/// The signature labels loaded by RetrieveSignatureReportParameters. CreateReportParams
		/// reads Sig1 to Sig6 from its first row.
		/// </summary>
		private DataSet _dsReportSignatureParams;
		/// <summary>
		/// The report definition loaded by CreateReportParams. btnShowHistory_Click reads its first
		/// row after calling that method.
		/// </summary>
		private DataSet _reportDefinition;
		/// <summary>
		/// Pushed, together with the method name, onto the call stack of each TortaraException.
		/// </summary>
		private string CLASS_NAME = "SchedulerReviewEvent";
		/// <summary>
		/// The query parameters for sched_retrieve_event_items_p. Reset clears this list and
		/// rebuilds it in the same order on every call.
		/// </summary>
		private ArrayList arrayParameters = new ArrayList();
		/// <summary>
		/// Must equal the number of gridColumns members (61). InitForm sizes columnInfo with it and
		/// sets grid columns 0 to 60.
		/// </summary>
		private int gridColumnCount = 61;
		private string msLastPatientId = "";
		/// <summary>
		/// Starts as true and is replaced in Display from the security collection. The double-click
		/// handlers require it, while the Edit button itself depends only on what SetCM sets.
		/// </summary>
		private bool mbhHasEditPermission = true;

		#endregion

		#region " Designer generated code "

		private NPanel pnlTop;
		private NPanel pnlBottom;
		private NPanel pnlFill;
		private NGroupBox grpEventDetails;
		private NGroupBox grpEventCriteria;
		private NLabel lblFromDate;
		private NLabel lblToDate;
		private NLabel lblEventType;
		private NLabel lblEventScopeCriteria;
		private NJanusCalendar dteFromDate;
		private NJanusCalendar dteToDate;
		private NStandardCombo cboEventType;
		private NStandardCombo cboEventScope;
		private NGroupBox grpEventStatus;
		private NCheckedListBox chkEventStatus;
		private NButton cmdRefresh;
		private NButton btnClearCriteria;
		private NGroupBox grpScheduledUser;
		private NRadioButton optStaff;
		private NRadioButton optPatient;
		private NStandardCombo cboScheduledStaff;
		private NSimpleTextBox txtPatientId;
		private NLabel lblStartDateTimeName;
		private NLabel lblEndDateTimeName;
		private NLabel lblStartDateTime;
		private NLabel lblEndDateTime;
		private NLabel lblAssignedByName;
		private NLabel lblResponsibleStaffName;
		private NLabel lblAssignedBy;
		private NLabel lblResponsibleStaff;
		private NLabel lblEventScopeName;
		private NLabel lblEventStatusName;
		private NLabel lblEventScope;
		private NLabel lblEventStatus;
		private NLabel lblPatientFlagName;
		private NLabel lblRecurrenceName;
		private NLabel lblPatientFlag;
		private NLabel lblRecurrence;
		private NLabel lblAttendeeListName;
		private NLabel lblAttendeeList;
		private NGroupBox grpScheduledEvents;
		private NGrid grdScheduledEvents;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private NButton btnAdd;
		private NButton btnEdit;
		private NButton btnComplete;
		private NButton btnReschedule;
		private NButton btnDelete;
		private NButton btnShowHistory;
		private NButton btnUpdateStatus;
		private NButton btnClose;
		private NButton btnFindPatient;
		private NLabel lblPatientNameText;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Only builds the controls; no data is loaded until Display runs.
		/// </summary>
		public SchedulerReviewEvent()
		{
			//This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.pnlTop = new Tortara.Framework.Controls.NPanel();
            this.grpEventCriteria = new Tortara.Framework.Controls.NGroupBox();
            this.grpScheduledUser = new Tortara.Framework.Controls.NGroupBox();
            this.lblPatientNameText = new Tortara.Framework.Controls.NLabel();
            this.btnFindPatient = new Tortara.Framework.Controls.NButton();
            this.txtPatientId = new Tortara.Framework.Controls.NSimpleTextBox();
            this.cboScheduledStaff = new Tortara.Framework.Controls.NStandardCombo();
            this.optPatient = new Tortara.Framework.Controls.NRadioButton();
            this.optStaff = new Tortara.Framework.Controls.NRadioButton();
            this.btnClearCriteria = new Tortara.Framework.Controls.NButton();
            this.cmdRefresh = new Tortara.Framework.Controls.NButton();
            this.grpEventStatus = new Tortara.Framework.Controls.NGroupBox();
            this.chkEventStatus = new Tortara.Framework.Controls.NCheckedListBox();
            this.cboEventScope = new Tortara.Framework.Controls.NStandardCombo();
            this.cboEventType = new Tortara.Framework.Controls.NStandardCombo();
            this.dteToDate = new Tortara.Framework.Controls.NJanusCalendar();
            this.dteFromDate = new Tortara.Framework.Controls.NJanusCalendar();
            this.lblEventScopeCriteria = new Tortara.Framework.Controls.NLabel();
            this.lblEventType = new Tortara.Framework.Controls.NLabel();
            this.lblToDate = new Tortara.Framework.Controls.NLabel();
            this.lblFromDate = new Tortara.Framework.Controls.NLabel();
            this.grpEventDetails = new Tortara.Framework.Controls.NGroupBox();
            this.lblAttendeeList = new Tortara.Framework.Controls.NLabel();
            this.lblAttendeeListName = new Tortara.Framework.Controls.NLabel();
            this.lblRecurrence = new Tortara.Framework.Controls.NLabel();
            this.lblPatientFlag = new Tortara.Framework.Controls.NLabel();
            this.lblRecurrenceName = new Tortara.Framework.Controls.NLabel();
            this.lblPatientFlagName = new Tortara.Framework.Controls.NLabel();
            this.lblEventStatus = new Tortara.Framework.Controls.NLabel();
            this.lblEventScope = new Tortara.Framework.Controls.NLabel();
            this.lblEventStatusName = new Tortara.Framework.Controls.NLabel();
            this.lblEventScopeName = new Tortara.Framework.Controls.NLabel();
            this.lblResponsibleStaff = new Tortara.Framework.Controls.NLabel();
            this.lblAssignedBy = new Tortara.Framework.Controls.NLabel();
            this.lblResponsibleStaffName = new Tortara.Framework.Controls.NLabel();
            this.lblAssignedByName = new Tortara.Framework.Controls.NLabel();
            this.lblEndDateTime = new Tortara.Framework.Controls.NLabel();
            this.lblStartDateTime = new Tortara.Framework.Controls.NLabel();
            this.lblEndDateTimeName = new Tortara.Framework.Controls.NLabel();
            this.lblStartDateTimeName = new Tortara.Framework.Controls.NLabel();
            this.pnlBottom = new Tortara.Framework.Controls.NPanel();
            this.btnClose = new Tortara.Framework.Controls.NButton();
            this.btnUpdateStatus = new Tortara.Framework.Controls.NButton();
            this.btnShowHistory = new Tortara.Framework.Controls.NButton();
            this.btnDelete = new Tortara.Framework.Controls.NButton();
            this.btnReschedule = new Tortara.Framework.Controls.NButton();
            this.btnComplete = new Tortara.Framework.Controls.NButton();
            this.btnEdit = new Tortara.Framework.Controls.NButton();
            this.btnAdd = new Tortara.Framework.Controls.NButton();
            this.pnlFill = new Tortara.Framework.Controls.NPanel();
            this.grpScheduledEvents = new Tortara.Framework.Controls.NGroupBox();
            this.grdScheduledEvents = new Tortara.Framework.Controls.NGrid();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.pnlMain.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.grpEventCriteria.SuspendLayout();
            this.grpScheduledUser.SuspendLayout();
            this.grpEventStatus.SuspendLayout();
            this.grpEventDetails.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlFill.SuspendLayout();
            this.grpScheduledEvents.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdScheduledEvents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlFill);
            this.pnlMain.Controls.Add(this.pnlBottom);
            this.pnlMain.Controls.Add(this.pnlTop);
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlTop.CanGrowHorizontally = false;
            this.pnlTop.CanGrowVertically = false;
            this.pnlTop.Controls.Add(this.grpEventCriteria);
            this.pnlTop.Controls.Add(this.grpEventDetails);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.FixedHeight = 0D;
            this.pnlTop.FixedWidth = 0D;
            this.pnlTop.HeightFactor = 1D;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(784, 241);
            this.pnlTop.TabIndex = 0;
            this.pnlTop.WidthFactor = 1D;
            // 
            // grpEventCriteria
            // 
            this.grpEventCriteria.AssociatedLabel = null;
            this.grpEventCriteria.CanGrowHorizontally = false;
            this.grpEventCriteria.CanGrowVertically = false;
            this.grpEventCriteria.Controls.Add(this.grpScheduledUser);
            this.grpEventCriteria.Controls.Add(this.btnClearCriteria);
            this.grpEventCriteria.Controls.Add(this.cmdRefresh);
            this.grpEventCriteria.Controls.Add(this.grpEventStatus);
            this.grpEventCriteria.Controls.Add(this.cboEventScope);
            this.grpEventCriteria.Controls.Add(this.cboEventType);
            this.grpEventCriteria.Controls.Add(this.dteToDate);
            this.grpEventCriteria.Controls.Add(this.dteFromDate);
            this.grpEventCriteria.Controls.Add(this.lblEventScopeCriteria);
            this.grpEventCriteria.Controls.Add(this.lblEventType);
            this.grpEventCriteria.Controls.Add(this.lblToDate);
            this.grpEventCriteria.Controls.Add(this.lblFromDate);
            this.grpEventCriteria.FixedHeight = 0D;
            this.grpEventCriteria.FixedWidth = 0D;
            this.grpEventCriteria.HeightFactor = 1D;
            this.grpEventCriteria.Location = new System.Drawing.Point(9, 3);
            this.grpEventCriteria.Name = "grpEventCriteria";
            this.grpEventCriteria.Required = false;
            this.grpEventCriteria.Size = new System.Drawing.Size(770, 140);
            this.grpEventCriteria.TabIndex = 1;
            this.grpEventCriteria.TabStop = false;
            this.grpEventCriteria.Text = "Event Criteria:";
            this.grpEventCriteria.WidthFactor = 1D;
            // 
            // grpScheduledUser
            // 
            this.grpScheduledUser.AssociatedLabel = null;
            this.grpScheduledUser.CanGrowHorizontally = false;
            this.grpScheduledUser.CanGrowVertically = false;
            this.grpScheduledUser.Controls.Add(this.lblPatientNameText);
            this.grpScheduledUser.Controls.Add(this.btnFindPatient);
            this.grpScheduledUser.Controls.Add(this.txtPatientId);
            this.grpScheduledUser.Controls.Add(this.cboScheduledStaff);
            this.grpScheduledUser.Controls.Add(this.optPatient);
            this.grpScheduledUser.Controls.Add(this.optStaff);
            this.grpScheduledUser.FixedHeight = 0D;
            this.grpScheduledUser.FixedWidth = 0D;
            this.grpScheduledUser.HeightFactor = 1D;
            this.grpScheduledUser.Location = new System.Drawing.Point(251, 71);
            this.grpScheduledUser.Name = "grpScheduledUser";
            this.grpScheduledUser.Required = false;
            this.grpScheduledUser.Size = new System.Drawing.Size(512, 65);
            this.grpScheduledUser.TabIndex = 11;
            this.grpScheduledUser.TabStop = false;
            this.grpScheduledUser.Text = "Scheduled/Responsible For:";
            this.grpScheduledUser.WidthFactor = 1D;
            // 
            // lblPatientNameText
            // 
            this.lblPatientNameText.AssociatedLabel = null;
            this.lblPatientNameText.AutoSize = true;
            this.lblPatientNameText.Location = new System.Drawing.Point(246, 42);
            this.lblPatientNameText.Name = "lblPatientNameText";
            this.lblPatientNameText.Required = false;
            this.lblPatientNameText.Size = new System.Drawing.Size(0, 13);
            this.lblPatientNameText.TabIndex = 5;
            // 
            // btnFindPatient
            // 
            this.btnFindPatient.AssociatedLabel = null;
            this.btnFindPatient.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
            this.btnFindPatient.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnFindPatient.Location = new System.Drawing.Point(206, 39);
            this.btnFindPatient.Name = "btnFindPatient";
            this.btnFindPatient.Required = false;
            this.btnFindPatient.Size = new System.Drawing.Size(25, 20);
            this.btnFindPatient.TabIndex = 4;
            this.btnFindPatient.Text = "...";
            this.btnFindPatient.Click += new System.EventHandler(this.btnFindPatient_Click);
            // 
            // txtPatientId
            // 
            this.txtPatientId.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.txtPatientId.AssociatedLabel = null;
            this.txtPatientId.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtPatientId.HiddenText = "";
            this.txtPatientId.HideSelection = false;
            this.txtPatientId.IsDirty = false;
            this.txtPatientId.Location = new System.Drawing.Point(82, 39);
            this.txtPatientId.MaxLength = 12;
            this.txtPatientId.Name = "txtPatientId";
            this.txtPatientId.Required = false;
            this.txtPatientId.ShowCutCopyPasteContextMenu = false;
            this.txtPatientId.Size = new System.Drawing.Size(124, 19);
            this.txtPatientId.TabIndex = 3;
            this.txtPatientId.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.UpperAlphaAndNumeric;
            this.txtPatientId.UnderlineYOffset = 0;
            this.txtPatientId.Leave += new System.EventHandler(this.txtPatientId_Leave);
            this.txtPatientId.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtPatientId_KeyUp);
            // 
            // cboScheduledStaff
            // 
            this.cboScheduledStaff.AssociatedLabel = null;
            this.cboScheduledStaff.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboScheduledStaff.FormattingEnabled = true;
            this.cboScheduledStaff.IsDirty = false;
            this.cboScheduledStaff.Location = new System.Drawing.Point(82, 13);
            this.cboScheduledStaff.Name = "cboScheduledStaff";
            this.cboScheduledStaff.Required = false;
            this.cboScheduledStaff.Size = new System.Drawing.Size(145, 21);
            this.cboScheduledStaff.TabIndex = 2;
            this.cboScheduledStaff.SelectedIndexChanged += new System.EventHandler(this.RefreshData);
            // 
            // optPatient
            // 
            this.optPatient.AssociatedLabel = null;
            this.optPatient.IsDirty = false;
            this.optPatient.Location = new System.Drawing.Point(14, 39);
            this.optPatient.Name = "optPatient";
            this.optPatient.Required = false;
            this.optPatient.Size = new System.Drawing.Size(72, 17);
            this.optPatient.TabIndex = 1;
            this.optPatient.Text = "Patient:";
            this.optPatient.Click += new System.EventHandler(this.optPatient_Click);
            // 
            // optStaff
            // 
            this.optStaff.AssociatedLabel = null;
            this.optStaff.IsDirty = false;
            this.optStaff.Location = new System.Drawing.Point(14, 16);
            this.optStaff.Name = "optStaff";
            this.optStaff.Required = false;
            this.optStaff.Size = new System.Drawing.Size(55, 18);
            this.optStaff.TabIndex = 0;
            this.optStaff.Text = "Staff:";
            this.optStaff.Click += new System.EventHandler(this.optStaff_Click);
            // 
            // btnClearCriteria
            // 
            this.btnClearCriteria.AssociatedLabel = null;
            this.btnClearCriteria.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
            this.btnClearCriteria.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClearCriteria.Location = new System.Drawing.Point(684, 43);
            this.btnClearCriteria.Name = "btnClearCriteria";
            this.btnClearCriteria.Required = false;
            this.btnClearCriteria.Size = new System.Drawing.Size(79, 23);
            this.btnClearCriteria.TabIndex = 10;
            this.btnClearCriteria.Text = "C&lear Criteria";
            this.btnClearCriteria.Click += new System.EventHandler(this.btnClearCriteria_Click);
            // 
            // cmdRefresh
            // 
            this.cmdRefresh.AssociatedLabel = null;
            this.cmdRefresh.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
            this.cmdRefresh.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmdRefresh.Location = new System.Drawing.Point(684, 15);
            this.cmdRefresh.Name = "cmdRefresh";
            this.cmdRefresh.Required = false;
            this.cmdRefresh.Size = new System.Drawing.Size(79, 23);
            this.cmdRefresh.TabIndex = 9;
            this.cmdRefresh.Text = "&Refresh";
            this.cmdRefresh.Click += new System.EventHandler(this.cmdRefresh_Click);
            // 
            // grpEventStatus
            // 
            this.grpEventStatus.AssociatedLabel = null;
            this.grpEventStatus.CanGrowHorizontally = false;
            this.grpEventStatus.CanGrowVertically = false;
            this.grpEventStatus.Controls.Add(this.chkEventStatus);
            this.grpEventStatus.FixedHeight = 0D;
            this.grpEventStatus.FixedWidth = 0D;
            this.grpEventStatus.HeightFactor = 1D;
            this.grpEventStatus.Location = new System.Drawing.Point(251, 9);
            this.grpEventStatus.Name = "grpEventStatus";
            this.grpEventStatus.Required = false;
            this.grpEventStatus.Size = new System.Drawing.Size(426, 57);
            this.grpEventStatus.TabIndex = 8;
            this.grpEventStatus.TabStop = false;
            this.grpEventStatus.Text = "Event Status:";
            this.grpEventStatus.WidthFactor = 1D;
            // 
            // chkEventStatus
            // 
            this.chkEventStatus.AssociatedLabel = null;
            this.chkEventStatus.CheckOnClick = true;
            this.chkEventStatus.Delimiter = ",";
            this.chkEventStatus.FormattingEnabled = true;
            this.chkEventStatus.IsDirty = false;
            this.chkEventStatus.Location = new System.Drawing.Point(10, 16);
            this.chkEventStatus.MultiColumn = true;
            this.chkEventStatus.Name = "chkEventStatus";
            this.chkEventStatus.Required = false;
            this.chkEventStatus.SelectedIndicesList = "";
            this.chkEventStatus.Size = new System.Drawing.Size(406, 34);
            this.chkEventStatus.TabIndex = 0;
            this.chkEventStatus.SelectedIndicesListChanged += new System.EventHandler(this.RefreshData);
            // 
            // cboEventScope
            // 
            this.cboEventScope.AssociatedLabel = null;
            this.cboEventScope.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEventScope.FormattingEnabled = true;
            this.cboEventScope.IsDirty = false;
            this.cboEventScope.Location = new System.Drawing.Point(87, 112);
            this.cboEventScope.Name = "cboEventScope";
            this.cboEventScope.Required = false;
            this.cboEventScope.Size = new System.Drawing.Size(151, 21);
            this.cboEventScope.TabIndex = 7;
            this.cboEventScope.SelectedIndexChanged += new System.EventHandler(this.RefreshData);
            // 
            // cboEventType
            // 
            this.cboEventType.AssociatedLabel = null;
            this.cboEventType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEventType.FormattingEnabled = true;
            this.cboEventType.IsDirty = false;
            this.cboEventType.Location = new System.Drawing.Point(87, 82);
            this.cboEventType.Name = "cboEventType";
            this.cboEventType.Required = false;
            this.cboEventType.Size = new System.Drawing.Size(151, 21);
            this.cboEventType.TabIndex = 6;
            this.cboEventType.SelectedIndexChanged += new System.EventHandler(this.RefreshData);
            // 
            // dteToDate
            // 
            this.dteToDate.AssociatedLabel = null;
            this.dteToDate.BindableValue = new System.DateTime(2005, 3, 24, 0, 0, 0, 0);
            this.dteToDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteToDate.DropDownCalendar.Name = "";
            this.dteToDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteToDate.DropDownCalendar.TabIndex = 0;
            this.dteToDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.TextBoxWithIncrementDecrementArrows;
            this.dteToDate.IsDirty = false;
            this.dteToDate.Location = new System.Drawing.Point(87, 48);
            this.dteToDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteToDate.Name = "dteToDate";
            this.dteToDate.Nullable = true;
            this.dteToDate.NullButtonText = "Clear";
            this.dteToDate.Required = false;
            this.dteToDate.ShowNullButton = true;
            this.dteToDate.Size = new System.Drawing.Size(104, 20);
            this.dteToDate.TabIndex = 5;
            this.dteToDate.Value = new System.DateTime(2005, 3, 24, 0, 0, 0, 0);
            this.dteToDate.ValueChanged += new System.EventHandler(this.RefreshData);
            // 
            // dteFromDate
            // 
            this.dteFromDate.AssociatedLabel = null;
            this.dteFromDate.BindableValue = new System.DateTime(2006, 7, 28, 0, 0, 0, 0);
            this.dteFromDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteFromDate.DropDownCalendar.Name = "";
            this.dteFromDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteFromDate.DropDownCalendar.TabIndex = 0;
            this.dteFromDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.TextBoxWithIncrementDecrementArrows;
            this.dteFromDate.IsDirty = false;
            this.dteFromDate.Location = new System.Drawing.Point(87, 18);
            this.dteFromDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteFromDate.Name = "dteFromDate";
            this.dteFromDate.Nullable = true;
            this.dteFromDate.NullButtonText = "Clear";
            this.dteFromDate.Required = false;
            this.dteFromDate.ShowNullButton = true;
            this.dteFromDate.Size = new System.Drawing.Size(104, 20);
            this.dteFromDate.TabIndex = 4;
            this.dteFromDate.Value = new System.DateTime(2006, 7, 28, 0, 0, 0, 0);
            this.dteFromDate.ValueChanged += new System.EventHandler(this.RefreshData);
            // 
            // lblEventScopeCriteria
            // 
            this.lblEventScopeCriteria.AssociatedLabel = null;
            this.lblEventScopeCriteria.Location = new System.Drawing.Point(11, 116);
            this.lblEventScopeCriteria.Name = "lblEventScopeCriteria";
            this.lblEventScopeCriteria.Required = false;
            this.lblEventScopeCriteria.Size = new System.Drawing.Size(75, 13);
            this.lblEventScopeCriteria.TabIndex = 3;
            this.lblEventScopeCriteria.Text = "Event Scope:";
            // 
            // lblEventType
            // 
            this.lblEventType.AssociatedLabel = null;
            this.lblEventType.Location = new System.Drawing.Point(11, 86);
            this.lblEventType.Name = "lblEventType";
            this.lblEventType.Required = false;
            this.lblEventType.Size = new System.Drawing.Size(65, 13);
            this.lblEventType.TabIndex = 2;
            this.lblEventType.Text = "Event Type:";
            // 
            // lblToDate
            // 
            this.lblToDate.AssociatedLabel = null;
            this.lblToDate.Location = new System.Drawing.Point(11, 52);
            this.lblToDate.Name = "lblToDate";
            this.lblToDate.Required = false;
            this.lblToDate.Size = new System.Drawing.Size(59, 13);
            this.lblToDate.TabIndex = 1;
            this.lblToDate.Text = "To Date:";
            // 
            // lblFromDate
            // 
            this.lblFromDate.AssociatedLabel = null;
            this.lblFromDate.Location = new System.Drawing.Point(11, 22);
            this.lblFromDate.Name = "lblFromDate";
            this.lblFromDate.Required = false;
            this.lblFromDate.Size = new System.Drawing.Size(63, 13);
            this.lblFromDate.TabIndex = 0;
            this.lblFromDate.Text = "From Date:";
            // 
            // grpEventDetails
            // 
            this.grpEventDetails.AssociatedLabel = null;
            this.grpEventDetails.CanGrowHorizontally = false;
            this.grpEventDetails.CanGrowVertically = false;
            this.grpEventDetails.Controls.Add(this.lblAttendeeList);
            this.grpEventDetails.Controls.Add(this.lblAttendeeListName);
            this.grpEventDetails.Controls.Add(this.lblRecurrence);
            this.grpEventDetails.Controls.Add(this.lblPatientFlag);
            this.grpEventDetails.Controls.Add(this.lblRecurrenceName);
            this.grpEventDetails.Controls.Add(this.lblPatientFlagName);
            this.grpEventDetails.Controls.Add(this.lblEventStatus);
            this.grpEventDetails.Controls.Add(this.lblEventScope);
            this.grpEventDetails.Controls.Add(this.lblEventStatusName);
            this.grpEventDetails.Controls.Add(this.lblEventScopeName);
            this.grpEventDetails.Controls.Add(this.lblResponsibleStaff);
            this.grpEventDetails.Controls.Add(this.lblAssignedBy);
            this.grpEventDetails.Controls.Add(this.lblResponsibleStaffName);
            this.grpEventDetails.Controls.Add(this.lblAssignedByName);
            this.grpEventDetails.Controls.Add(this.lblEndDateTime);
            this.grpEventDetails.Controls.Add(this.lblStartDateTime);
            this.grpEventDetails.Controls.Add(this.lblEndDateTimeName);
            this.grpEventDetails.Controls.Add(this.lblStartDateTimeName);
            this.grpEventDetails.FixedHeight = 0D;
            this.grpEventDetails.FixedWidth = 0D;
            this.grpEventDetails.HeightFactor = 1D;
            this.grpEventDetails.Location = new System.Drawing.Point(7, 148);
            this.grpEventDetails.Name = "grpEventDetails";
            this.grpEventDetails.Required = false;
            this.grpEventDetails.Size = new System.Drawing.Size(772, 87);
            this.grpEventDetails.TabIndex = 0;
            this.grpEventDetails.TabStop = false;
            this.grpEventDetails.Text = "Event Details:";
            this.grpEventDetails.WidthFactor = 1D;
            // 
            // lblAttendeeList
            // 
            this.lblAttendeeList.AssociatedLabel = null;
            this.lblAttendeeList.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAttendeeList.Location = new System.Drawing.Point(91, 64);
            this.lblAttendeeList.Name = "lblAttendeeList";
            this.lblAttendeeList.Required = false;
            this.lblAttendeeList.Size = new System.Drawing.Size(671, 13);
            this.lblAttendeeList.TabIndex = 17;
            // 
            // lblAttendeeListName
            // 
            this.lblAttendeeListName.AssociatedLabel = null;
            this.lblAttendeeListName.Location = new System.Drawing.Point(10, 64);
            this.lblAttendeeListName.Name = "lblAttendeeListName";
            this.lblAttendeeListName.Required = false;
            this.lblAttendeeListName.Size = new System.Drawing.Size(75, 13);
            this.lblAttendeeListName.TabIndex = 16;
            this.lblAttendeeListName.Text = "Attendee List:";
            // 
            // lblRecurrence
            // 
            this.lblRecurrence.AssociatedLabel = null;
            this.lblRecurrence.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRecurrence.Location = new System.Drawing.Point(728, 43);
            this.lblRecurrence.Name = "lblRecurrence";
            this.lblRecurrence.Required = false;
            this.lblRecurrence.Size = new System.Drawing.Size(38, 13);
            this.lblRecurrence.TabIndex = 15;
            // 
            // lblPatientFlag
            // 
            this.lblPatientFlag.AssociatedLabel = null;
            this.lblPatientFlag.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPatientFlag.Location = new System.Drawing.Point(728, 20);
            this.lblPatientFlag.Name = "lblPatientFlag";
            this.lblPatientFlag.Required = false;
            this.lblPatientFlag.Size = new System.Drawing.Size(38, 13);
            this.lblPatientFlag.TabIndex = 14;
            // 
            // lblRecurrenceName
            // 
            this.lblRecurrenceName.AssociatedLabel = null;
            this.lblRecurrenceName.Location = new System.Drawing.Point(664, 43);
            this.lblRecurrenceName.Name = "lblRecurrenceName";
            this.lblRecurrenceName.Required = false;
            this.lblRecurrenceName.Size = new System.Drawing.Size(67, 13);
            this.lblRecurrenceName.TabIndex = 13;
            this.lblRecurrenceName.Text = "Recurrence:";
            // 
            // lblPatientFlagName
            // 
            this.lblPatientFlagName.AssociatedLabel = null;
            this.lblPatientFlagName.Location = new System.Drawing.Point(664, 20);
            this.lblPatientFlagName.Name = "lblPatientFlagName";
            this.lblPatientFlagName.Required = false;
            this.lblPatientFlagName.Size = new System.Drawing.Size(69, 13);
            this.lblPatientFlagName.TabIndex = 12;
            this.lblPatientFlagName.Text = "Patient Flag:";
            // 
            // lblEventStatus
            // 
            this.lblEventStatus.AssociatedLabel = null;
            this.lblEventStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEventStatus.Location = new System.Drawing.Point(565, 43);
            this.lblEventStatus.Name = "lblEventStatus";
            this.lblEventStatus.Required = false;
            this.lblEventStatus.Size = new System.Drawing.Size(82, 13);
            this.lblEventStatus.TabIndex = 11;
            // 
            // lblEventScope
            // 
            this.lblEventScope.AssociatedLabel = null;
            this.lblEventScope.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEventScope.Location = new System.Drawing.Point(565, 20);
            this.lblEventScope.Name = "lblEventScope";
            this.lblEventScope.Required = false;
            this.lblEventScope.Size = new System.Drawing.Size(82, 13);
            this.lblEventScope.TabIndex = 10;
            // 
            // lblEventStatusName
            // 
            this.lblEventStatusName.AssociatedLabel = null;
            this.lblEventStatusName.Location = new System.Drawing.Point(496, 43);
            this.lblEventStatusName.Name = "lblEventStatusName";
            this.lblEventStatusName.Required = false;
            this.lblEventStatusName.Size = new System.Drawing.Size(73, 13);
            this.lblEventStatusName.TabIndex = 9;
            this.lblEventStatusName.Text = "Event Status:";
            // 
            // lblEventScopeName
            // 
            this.lblEventScopeName.AssociatedLabel = null;
            this.lblEventScopeName.Location = new System.Drawing.Point(496, 20);
            this.lblEventScopeName.Name = "lblEventScopeName";
            this.lblEventScopeName.Required = false;
            this.lblEventScopeName.Size = new System.Drawing.Size(75, 13);
            this.lblEventScopeName.TabIndex = 8;
            this.lblEventScopeName.Text = "Event Scope:";
            // 
            // lblResponsibleStaff
            // 
            this.lblResponsibleStaff.AssociatedLabel = null;
            this.lblResponsibleStaff.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblResponsibleStaff.Location = new System.Drawing.Point(343, 43);
            this.lblResponsibleStaff.Name = "lblResponsibleStaff";
            this.lblResponsibleStaff.Required = false;
            this.lblResponsibleStaff.Size = new System.Drawing.Size(148, 13);
            this.lblResponsibleStaff.TabIndex = 7;
            // 
            // lblAssignedBy
            // 
            this.lblAssignedBy.AssociatedLabel = null;
            this.lblAssignedBy.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAssignedBy.Location = new System.Drawing.Point(343, 20);
            this.lblAssignedBy.Name = "lblAssignedBy";
            this.lblAssignedBy.Required = false;
            this.lblAssignedBy.Size = new System.Drawing.Size(148, 13);
            this.lblAssignedBy.TabIndex = 6;
            // 
            // lblResponsibleStaffName
            // 
            this.lblResponsibleStaffName.AssociatedLabel = null;
            this.lblResponsibleStaffName.Location = new System.Drawing.Point(250, 43);
            this.lblResponsibleStaffName.Name = "lblResponsibleStaffName";
            this.lblResponsibleStaffName.Required = false;
            this.lblResponsibleStaffName.Size = new System.Drawing.Size(97, 13);
            this.lblResponsibleStaffName.TabIndex = 5;
            this.lblResponsibleStaffName.Text = "Responsible Staff:";
            // 
            // lblAssignedByName
            // 
            this.lblAssignedByName.AssociatedLabel = null;
            this.lblAssignedByName.Location = new System.Drawing.Point(250, 20);
            this.lblAssignedByName.Name = "lblAssignedByName";
            this.lblAssignedByName.Required = false;
            this.lblAssignedByName.Size = new System.Drawing.Size(72, 13);
            this.lblAssignedByName.TabIndex = 4;
            this.lblAssignedByName.Text = "Assigned By:";
            // 
            // lblEndDateTime
            // 
            this.lblEndDateTime.AssociatedLabel = null;
            this.lblEndDateTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEndDateTime.Location = new System.Drawing.Point(91, 43);
            this.lblEndDateTime.Name = "lblEndDateTime";
            this.lblEndDateTime.Required = false;
            this.lblEndDateTime.Size = new System.Drawing.Size(153, 13);
            this.lblEndDateTime.TabIndex = 3;
            // 
            // lblStartDateTime
            // 
            this.lblStartDateTime.AssociatedLabel = null;
            this.lblStartDateTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStartDateTime.Location = new System.Drawing.Point(91, 20);
            this.lblStartDateTime.Name = "lblStartDateTime";
            this.lblStartDateTime.Required = false;
            this.lblStartDateTime.Size = new System.Drawing.Size(153, 13);
            this.lblStartDateTime.TabIndex = 2;
            // 
            // lblEndDateTimeName
            // 
            this.lblEndDateTimeName.AssociatedLabel = null;
            this.lblEndDateTimeName.Location = new System.Drawing.Point(10, 43);
            this.lblEndDateTimeName.Name = "lblEndDateTimeName";
            this.lblEndDateTimeName.Required = false;
            this.lblEndDateTimeName.Size = new System.Drawing.Size(84, 13);
            this.lblEndDateTimeName.TabIndex = 1;
            this.lblEndDateTimeName.Text = "End Date/Time:";
            // 
            // lblStartDateTimeName
            // 
            this.lblStartDateTimeName.AssociatedLabel = null;
            this.lblStartDateTimeName.Location = new System.Drawing.Point(10, 20);
            this.lblStartDateTimeName.Name = "lblStartDateTimeName";
            this.lblStartDateTimeName.Required = false;
            this.lblStartDateTimeName.Size = new System.Drawing.Size(88, 15);
            this.lblStartDateTimeName.TabIndex = 0;
            this.lblStartDateTimeName.Text = "Start Date/Time:";
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlBottom.CanGrowHorizontally = false;
            this.pnlBottom.CanGrowVertically = false;
            this.pnlBottom.Controls.Add(this.btnClose);
            this.pnlBottom.Controls.Add(this.btnUpdateStatus);
            this.pnlBottom.Controls.Add(this.btnShowHistory);
            this.pnlBottom.Controls.Add(this.btnDelete);
            this.pnlBottom.Controls.Add(this.btnReschedule);
            this.pnlBottom.Controls.Add(this.btnComplete);
            this.pnlBottom.Controls.Add(this.btnEdit);
            this.pnlBottom.Controls.Add(this.btnAdd);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.FixedHeight = 0D;
            this.pnlBottom.FixedWidth = 0D;
            this.pnlBottom.HeightFactor = 1D;
            this.pnlBottom.Location = new System.Drawing.Point(0, 458);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(784, 32);
            this.pnlBottom.TabIndex = 1;
            this.pnlBottom.WidthFactor = 1D;
            // 
            // btnClose
            // 
            this.btnClose.AssociatedLabel = null;
            this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Close;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClose.Location = new System.Drawing.Point(700, 5);
            this.btnClose.Name = "btnClose";
            this.btnClose.Required = false;
            this.btnClose.Size = new System.Drawing.Size(77, 23);
            this.btnClose.TabIndex = 7;
            this.btnClose.Text = "&Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnUpdateStatus
            // 
            this.btnUpdateStatus.AssociatedLabel = null;
            this.btnUpdateStatus.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Continue;
            this.btnUpdateStatus.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnUpdateStatus.Location = new System.Drawing.Point(604, 5);
            this.btnUpdateStatus.Name = "btnUpdateStatus";
            this.btnUpdateStatus.Required = false;
            this.btnUpdateStatus.Size = new System.Drawing.Size(87, 23);
            this.btnUpdateStatus.TabIndex = 6;
            this.btnUpdateStatus.Text = "&Update Status";
            this.btnUpdateStatus.Click += new System.EventHandler(this.btnUpdateStatus_Click);
            // 
            // btnShowHistory
            // 
            this.btnShowHistory.AssociatedLabel = null;
            this.btnShowHistory.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
            this.btnShowHistory.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnShowHistory.Location = new System.Drawing.Point(465, 5);
            this.btnShowHistory.Name = "btnShowHistory";
            this.btnShowHistory.Required = false;
            this.btnShowHistory.Size = new System.Drawing.Size(82, 23);
            this.btnShowHistory.TabIndex = 5;
            this.btnShowHistory.Text = "&Show History";
            this.btnShowHistory.Click += new System.EventHandler(this.btnShowHistory_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.AssociatedLabel = null;
            this.btnDelete.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Cancel;
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDelete.Location = new System.Drawing.Point(373, 5);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Required = false;
            this.btnDelete.Size = new System.Drawing.Size(82, 23);
            this.btnDelete.TabIndex = 4;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnReschedule
            // 
            this.btnReschedule.AssociatedLabel = null;
            this.btnReschedule.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Continue;
            this.btnReschedule.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnReschedule.Location = new System.Drawing.Point(281, 5);
            this.btnReschedule.Name = "btnReschedule";
            this.btnReschedule.Required = false;
            this.btnReschedule.Size = new System.Drawing.Size(82, 23);
            this.btnReschedule.TabIndex = 3;
            this.btnReschedule.Text = "&Reschedule";
            this.btnReschedule.Click += new System.EventHandler(this.btnReschedule_Click);
            // 
            // btnComplete
            // 
            this.btnComplete.AssociatedLabel = null;
            this.btnComplete.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Continue;
            this.btnComplete.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnComplete.Location = new System.Drawing.Point(189, 5);
            this.btnComplete.Name = "btnComplete";
            this.btnComplete.Required = false;
            this.btnComplete.Size = new System.Drawing.Size(82, 23);
            this.btnComplete.TabIndex = 2;
            this.btnComplete.Text = "C&omplete";
            this.btnComplete.Click += new System.EventHandler(this.btnComplete_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.AssociatedLabel = null;
            this.btnEdit.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Continue;
            this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEdit.Location = new System.Drawing.Point(97, 5);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Required = false;
            this.btnEdit.Size = new System.Drawing.Size(82, 23);
            this.btnEdit.TabIndex = 1;
            this.btnEdit.Text = "&Edit";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.AssociatedLabel = null;
            this.btnAdd.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Add;
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAdd.Location = new System.Drawing.Point(5, 5);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Required = false;
            this.btnAdd.Size = new System.Drawing.Size(82, 23);
            this.btnAdd.TabIndex = 0;
            this.btnAdd.Text = "&Add";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // pnlFill
            // 
            this.pnlFill.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlFill.CanGrowHorizontally = false;
            this.pnlFill.CanGrowVertically = false;
            this.pnlFill.Controls.Add(this.grpScheduledEvents);
            this.pnlFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFill.FixedHeight = 0D;
            this.pnlFill.FixedWidth = 0D;
            this.pnlFill.HeightFactor = 1D;
            this.pnlFill.Location = new System.Drawing.Point(0, 241);
            this.pnlFill.Name = "pnlFill";
            this.pnlFill.Size = new System.Drawing.Size(784, 217);
            this.pnlFill.TabIndex = 2;
            this.pnlFill.WidthFactor = 1D;
            // 
            // grpScheduledEvents
            // 
            this.grpScheduledEvents.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.grpScheduledEvents.AssociatedLabel = null;
            this.grpScheduledEvents.CanGrowHorizontally = false;
            this.grpScheduledEvents.CanGrowVertically = false;
            this.grpScheduledEvents.Controls.Add(this.grdScheduledEvents);
            this.grpScheduledEvents.FixedHeight = 0D;
            this.grpScheduledEvents.FixedWidth = 0D;
            this.grpScheduledEvents.HeightFactor = 1D;
            this.grpScheduledEvents.Location = new System.Drawing.Point(7, 3);
            this.grpScheduledEvents.Name = "grpScheduledEvents";
            this.grpScheduledEvents.Required = false;
            this.grpScheduledEvents.Size = new System.Drawing.Size(770, 209);
            this.grpScheduledEvents.TabIndex = 0;
            this.grpScheduledEvents.TabStop = false;
            this.grpScheduledEvents.Text = "Scheduled Events:";
            this.grpScheduledEvents.WidthFactor = 1D;
            // 
            // grdScheduledEvents
            // 
            this.grdScheduledEvents.AllowCellNavigation = false;
            this.grdScheduledEvents.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.grdScheduledEvents.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdScheduledEvents.DataRowTemplate = this.dataRowTemplate1;
            this.grdScheduledEvents.FixedHeaderRows.Add(this.columnManagerRow1);
            this.grdScheduledEvents.Location = new System.Drawing.Point(8, 19);
            this.grdScheduledEvents.Name = "grdScheduledEvents";
            this.grdScheduledEvents.ReadOnly = true;
            this.grdScheduledEvents.RowSelectorPane.Visible = false;
            this.grdScheduledEvents.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdScheduledEvents.Size = new System.Drawing.Size(751, 182);
            this.grdScheduledEvents.TabIndex = 0;
            this.grdScheduledEvents.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.grdScheduledEvents_MouseDoubleClick);
            this.grdScheduledEvents.DoubleClick += new System.EventHandler(this.grdScheduledEvents_DoubleClick);
            // 
            // SchedulerReviewEvent
            // 
            this.Name = "SchedulerReviewEvent";
            this.pnlMain.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.grpEventCriteria.ResumeLayout(false);
            this.grpScheduledUser.ResumeLayout(false);
            this.grpScheduledUser.PerformLayout();
            this.grpEventStatus.ResumeLayout(false);
            this.grpEventDetails.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.pnlFill.ResumeLayout(false);
            this.grpScheduledEvents.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdScheduledEvents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		#endregion

		#region " Private Methods "
		
		/// <summary>
		/// The form is closed using its Tag string.
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			string strMethodName = "btnClose_Click";
			try
			{
				// Tag must be set before the form closes. A null Tag throws on ToString, and the
				// error is shown instead of the form closing.
				this.Close(this.Tag.ToString());
			}
			catch (TortaraException nhe)
			{
				// Event handlers end the error chain. A TortaraException gets this method's name
				// added to its call stack and is shown, and any other exception is wrapped first.
				// The private helpers rethrow instead, so each failure is shown once, by the
				// handler that started the action.
				nhe.CallStack.Push(this.CLASS_NAME, strMethodName);
				Error.Show(nhe); 
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				Error.Show(new TortaraException("", this.CLASS_NAME, strMethodName, sqlEx));
			}
			catch(Exception exp)
			{
				Error.Show(new TortaraException("", this.CLASS_NAME, strMethodName, exp));
			}
		}

		/// <summary>
		/// Clears each label and rebinds it to the current result table. The old bindings are
		/// cleared first because WinForms throws when the same property is bound twice, and Reset
		/// calls this every time it reloads.
		/// </summary>
		private void BindControls()
		{
			string strMethodName = "BindControls";
			try
			{
				lblStartDateTime.Text = "";
				lblEndDateTime.Text = "";
				lblAssignedBy.Text = "";
				lblResponsibleStaff.Text = "";
				lblEventScope.Text = "";
				// lblEventStatus is blanked here but is not bound below. SetCM fills it from the
				// overdue and status_description columns.
				lblEventStatus.Text = "";
				// The attendee label is bound to display_attendee_list, the same data that the
				// Attendee List grid column shows.
				lblAttendeeList.Text = "";

				// Clear
				lblStartDateTime.DataBindings.Clear();
				// Bind
				lblStartDateTime.DataBindings.Add("Text", dsReviewEvents.Tables[0], "start_due_datetime");
				// Clear
				lblEndDateTime.DataBindings.Clear();
				// Bind
				lblEndDateTime.DataBindings.Add("Text", dsReviewEvents.Tables[0], "end_due_datetime");
				// Clear
				lblAssignedBy.DataBindings.Clear();
				// Bind
				lblAssignedBy.DataBindings.Add("Text", dsReviewEvents.Tables[0], "assigned_by_name");
				// Clear
				lblResponsibleStaff.DataBindings.Clear();
				// Bind
				lblResponsibleStaff.DataBindings.Add("Text", dsReviewEvents.Tables[0], "responsible_staff_name");
				// Clear
				lblEventScope.DataBindings.Clear();
				// Bind
				lblEventScope.DataBindings.Add("Text", dsReviewEvents.Tables[0], "scope_description");
				// Clear
				lblAttendeeList.DataBindings.Clear();
				// Bind
				lblAttendeeList.DataBindings.Add("Text", dsReviewEvents.Tables[0], "display_attendee_list");
			}
			catch (TortaraException nhe)
			{
				nhe.CallStack.Push(this.CLASS_NAME, strMethodName);
				// Rethrown so the calling handler can add its own name and show the error.
				throw nhe;
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				throw new TortaraException("", this.CLASS_NAME, strMethodName, sqlEx);
			}
			catch(Exception exp)
			{
				throw new TortaraException("", this.CLASS_NAME, strMethodName, exp);
			}
		}	

		/// <summary>
		/// Sets the grid's column titles, visibility and order from a ColumnInfo table that is
		/// indexed by the gridColumns enum. It must run after Reset has given the grid its data
		/// source, because the grid's columns come from the result table.
		/// </summary>
		private void InitForm()
		{
			string strMethodName = "InitForm";
			try
			{
				// Turn on the grid control's interface
				this.grdScheduledEvents.BeginInit();

				// image viewer for cell
				Tortara.Framework.Common.Forms.Grid.ImageViewer imgViewer = new Tortara.Framework.Common.Forms.Grid.ImageViewer(15, 15);
				// The image keys match the values of the overdue column, so 1 shows the overdue
				// icon and 0 shows the not-overdue icon.
				imgViewer.addImage(CT_OVERDUE, Tortara.Framework.App.Resource.ResourceManagment.GetIcon("overdue"));
				imgViewer.addImage(CT_NOTOVERDUE, Tortara.Framework.App.Resource.ResourceManagment.GetIcon("notoverdue"));
																		
				// gridColumnCount (61) equals the number of gridColumns members, so each enum
				// value indexes one grid column. Entries that are not set below keep their default
				// values, which leaves those columns hidden with no title.
				columnInfo = new ColumnInfo[gridColumnCount];          
				// OverDue
				columnInfo[(int)gridColumns.colOverdue].columnVisible = true;
				columnInfo[(int)gridColumns.colOverdue].columnLabel = "Overdue";
				columnInfo[(int)gridColumns.colOverdue].columnDisplayIndex = 1;
				columnInfo[(int)gridColumns.colOverdue].columnDisplayWidth = 50;

				// StartDueDateTime
				columnInfo[(int)gridColumns.colStartDateTime].columnVisible = true;
				columnInfo[(int)gridColumns.colStartDateTime].columnLabel = "Start Due Date/Time";
				columnInfo[(int)gridColumns.colStartDateTime].columnDisplayIndex = 1;
				columnInfo[(int)gridColumns.colStartDateTime].columnDisplayWidth = 100;
	
				// EndDueDateTime
				columnInfo[(int)gridColumns.colEndDateTime].columnVisible = true;
				columnInfo[(int)gridColumns.colEndDateTime].columnLabel = "End Due Date/Time";
				columnInfo[(int)gridColumns.colEndDateTime].columnDisplayIndex = 2;
				columnInfo[(int)gridColumns.colEndDateTime].columnDisplayWidth = 100;
	
				// Event Type
				columnInfo[(int)gridColumns.colScheduledEventObjectDescription].columnVisible = true;
				columnInfo[(int)gridColumns.colScheduledEventObjectDescription].columnLabel = "Event Type";
				columnInfo[(int)gridColumns.colScheduledEventObjectDescription].columnDisplayIndex = 3;
				// Event Type gets a width percentage instead of a pixel width. ResizeGridColumns
				// receives that value through columnInfo.
				columnInfo[(int)gridColumns.colScheduledEventObjectDescription].columnDisplayWidthPercent = 100;
	
				// substituted comment_text
				columnInfo[(int)gridColumns.colSubstitutedCommentText].columnVisible = false;
				columnInfo[(int)gridColumns.colSubstitutedCommentText].columnLabel = "Comment";
				// The substituted comment column keeps its title and width in columnInfo but stays
				// hidden.
				columnInfo[(int)gridColumns.colSubstitutedCommentText].columnDisplayIndex = 0;
				columnInfo[(int)gridColumns.colSubstitutedCommentText].columnDisplayWidth = 300;

				// Attendee List
				columnInfo[(int)gridColumns.colDisplayAttendeeList].columnVisible = true;
				// Attendee List is the last visible column, at display index 4.
				columnInfo[(int)gridColumns.colDisplayAttendeeList].columnLabel = "Attendee List";
				columnInfo[(int)gridColumns.colDisplayAttendeeList].columnDisplayIndex = 4;
				columnInfo[(int)gridColumns.colDisplayAttendeeList].columnDisplayWidth = 300;

				// display the columns
				for (int i = 0; i < columnInfo.Length; i++)
				{
					// The loop reads Columns[0] to Columns[60], so the grid must already have at
					// least 61 columns from table 0. Display calls Reset, which sets that data
					// source, before it calls this method.
					grdScheduledEvents.Columns[i].Visible = columnInfo[i].columnVisible;
					grdScheduledEvents.Columns[i].Title = columnInfo[i].columnLabel;
					grdScheduledEvents.Columns[i].VisibleIndex = columnInfo[i].columnDisplayIndex;
				}

				// the first column show images
				grdScheduledEvents.Columns[(int)gridColumns.colOverdue].CellViewer = imgViewer;
				// Turn off the grid's design-time interface.
				this.grdScheduledEvents.EndInit();

				// Only after that the Grid.EndInit is executed the real column count is defined.
				Tortara.Framework.Common.Forms.Grid.ResizeGridColumns(columnInfo, this.grdScheduledEvents);
			}
			catch (TortaraException nhe)
			{
				nhe.CallStack.Push(this.CLASS_NAME, strMethodName);
				throw nhe;
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				throw new TortaraException("", this.CLASS_NAME, strMethodName, sqlEx);
			}
			catch(Exception exp)
			{
				throw new TortaraException("", this.CLASS_NAME, strMethodName, exp);
			}
		}

		/// <summary>
		/// Syncs the grid selection, the status/flag/recurrence labels and the enabled buttons with
		/// the currency manager's current row. All action buttons are disabled when there is no
		/// current row.
		/// </summary>
		private void SetCM()
		{
			string strMethodName = "SetCM";
			try
			{
				//// Unselect all Rows
				grdScheduledEvents.SelectedRows.Clear();

				// Get Current Row
				currentRowView = null;
				// The position is checked against the grid's row count before indexing, so an
				// empty result or a stale position selects nothing instead of throwing.
				if (cm.Position >= 0 && grdScheduledEvents.DataRows.Count > 0 && cm.Position < grdScheduledEvents.DataRows.Count)
					grdScheduledEvents.SelectedRows.Add(grdScheduledEvents.DataRows[cm.Position]);

				// SetCM depends on Reset having assigned cm, because the selection test above
				// reads cm.Position before this null test runs.
				if (cm != null && cm.Position >= 0) currentRowView = (DataRowView)cm.Current;

				if (currentRowView != null)
				{
					// Overdue takes precedence over the stored status, so an overdue row shows
					// "Overdue" whatever its status_description holds.
					if (Convert.ToBoolean(currentRowView["overdue"])) lblEventStatus.Text = "Overdue";
					else lblEventStatus.Text = currentRowView["status_description"].ToString();
				}
				// An empty send_reminder value shows "-", because Convert.ToBoolean cannot convert
				// an empty string.
				if (currentRowView != null && (currentRowView["send_reminder"].ToString().Length > 0))
				{
					// The Patient Flag label shows the row's send_reminder value.
					if (Convert.ToBoolean(currentRowView["send_reminder"])) lblPatientFlag.Text = "Yes";
					else lblPatientFlag.Text = "No";		
				}
				else lblPatientFlag.Text = "-";

				// An empty recurrence_type_id shows "-". A value above 0 means the event recurs.
				if (currentRowView != null && (currentRowView["recurrence_type_id"].ToString().Length > 0))
				{
					// For example, a recurrence_type_id of 0 shows No and a value of 3 shows Yes.
					// UpdateEvent, DeleteEvent and btnDelete_Click apply the same "above 0" test
					// to the item's RecurrenceTypeId.
					if (Convert.ToInt32(currentRowView["recurrence_type_id"]) > 0) lblRecurrence.Text = "Yes";
					else lblRecurrence.Text = "No";		
				}
				else lblRecurrence.Text = "-";
				
				// Set Button State
				if (currentRowView == null)
				{
					// btnAdd is not touched in SetCM, so adding stays available with or without a
					// current row.
					btnEdit.Enabled = btnComplete.Enabled = btnReschedule.Enabled = btnDelete.Enabled = btnUpdateStatus.Enabled = btnShowHistory.Enabled = false;
				}
				// Completed Or Cancelled Event|Private Event from someone else
				else if (Convert.ToInt32(currentRowView[(int)gridColumns.colStatusId]) == 4 || Convert.ToInt32(currentRowView[(int)gridColumns.colStatusId]) == 3 || Convert.ToInt32(currentRowView[(int)gridColumns.colStatusId]) == 5 || Convert.ToInt32(currentRowView[(int)gridColumns.colStatusId]) == 6 || (Convert.ToInt32(currentRowView[(int)gridColumns.colEventScopeId]) == 2 && Convert.ToInt32(currentRowView[(int)gridColumns.colUserId]) != MainSDIForm.appObject.UserID))
				{
					// For example, a row with status 4 disables Edit, Complete, Reschedule, Delete
					// and Update Status but leaves Show History on. A scope 2 row with user id 17,
					// viewed while the current user is 12, disables all six buttons.
					btnEdit.Enabled = btnComplete.Enabled = btnReschedule.Enabled = btnDelete.Enabled = btnUpdateStatus.Enabled = false;

					// For a scope 2 row owned by another user, history is disabled. For every
					// other locked row, history stays available.
					if (Convert.ToInt32(currentRowView[(int)gridColumns.colEventScopeId]) == 2 && Convert.ToInt32(currentRowView[(int)gridColumns.colUserId]) != MainSDIForm.appObject.UserID)
						btnShowHistory.Enabled = false;
					else
						btnShowHistory.Enabled = true;
				}
				else
				{
					// On an editable row, Edit and Update Status follow the row's edit permission
					// and Delete follows its delete permission. Complete, Reschedule and History
					// are always enabled here.
					btnEdit.Enabled = Convert.ToBoolean(currentRowView[(int)gridColumns.colEditPermission]);
					// Update Status follows the same edit permission column as Edit.
					btnUpdateStatus.Enabled = Convert.ToBoolean(currentRowView[(int)gridColumns.colEditPermission]);
					btnDelete.Enabled = Convert.ToBoolean(currentRowView[(int)gridColumns.colDeletePermission]);
					btnComplete.Enabled = btnReschedule.Enabled = btnShowHistory.Enabled = true;
				}
			}
			catch (TortaraException nhe)
			{
				nhe.CallStack.Push(this.CLASS_NAME, strMethodName);
				throw nhe;
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				throw new TortaraException("", this.CLASS_NAME, strMethodName, sqlEx);
			}
			catch(Exception exp)
			{
				throw new TortaraException("", this.CLASS_NAME, strMethodName, exp);
			}
		}

		/// <summary>
		/// Runs on each change of cm's position. As an event handler, it shows errors instead of
		/// rethrowing them.
		/// </summary>
		private void cm_PositionChanged(object sender, System.EventArgs e)
		{
			string strMethodName = "cm_PositionChanged()";
			try
			{
				SetCM();
			}
			catch (TortaraException nhe)
			{
				nhe.CallStack.Push(this.CLASS_NAME, strMethodName);
				Error.Show(nhe); 
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				Error.Show(new TortaraException("", this.CLASS_NAME, strMethodName, sqlEx));
			}
			catch(Exception exp)
			{
				Error.Show(new TortaraException("", this.CLASS_NAME, strMethodName, exp));
			}
		}

		#endregion

		#region " Public Methods "

		/// <summary>
		/// Entry point when the form is shown. The main panel is hidden while the combos, the data
		/// and the grid layout are built, and the finally block shows it again even if a step
		/// throws.
		/// </summary>
		public override void Display(params string[] arguments)
		{
			string strMethodName = "Display";

			try
			{
				pnlMain.Visible = false;

				// MainSDIForm is set first because LoadListsandCombos and Reset read the server,
				// the code tables, the preferences and the user id through it.
				MainSDIForm = (MainForm)this.SdiParent;
				// The combos must be filled before Reset, because Reset builds its query
				// parameters from their values.
				LoadListsandCombos();
				Reset();
				// InitForm is called only here. Later Reset calls rebind the grid but do not apply
				// the column settings again.
				InitForm();
				// Read once here. Double-clicking a row opens Edit only when this is true and the
				// Edit button is enabled.
				mbhHasEditPermission = MainSDIForm.appObject.SecurityAccessCollection.HasEditPermission(1, 73);
			}
			catch (TortaraException nhe)
			{
				nhe.CallStack.Push(this.CLASS_NAME, strMethodName);
				// Display rethrows instead of showing the error, which leaves the error to its
				// caller.
				throw nhe;
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				throw new TortaraException("", this.CLASS_NAME, strMethodName, sqlEx);
			}
			catch(Exception exp)
			{
				throw new TortaraException("", this.CLASS_NAME, strMethodName, exp);
			}
			finally
			{
				pnlMain.Visible = true;
			}
		}

		/// <summary>
		/// Opens the event dialog in NewEvent mode with a fresh item. The item is owned by the
		/// current user as both responsible staff and assigner. The list is reloaded only when the
		/// dialog returns OK.
		/// </summary>
		private bool CreateNewEvent(DateTime startDateTime, DateTime endDateTime, int schedEventObjectId)
		{
			string strMethodName = "CreateNewEvent()";
			try 
			{
				// Nothing is sent to a service in this method. The item is built on the client and
				// only passed to the ScheduledEvent dialog.
				SchedEventItemInfo eventItem = new SchedEventItemInfo();

				eventItem.ScheduledEventObjectId = schedEventObjectId;
				eventItem.StartDueDateTime = startDateTime;
				eventItem.EndDueDateTime = endDateTime;
				// Round-tripping through a string under the current culture drops the sub-second
				// part of the start time.
				eventItem.FirstEventItemStartDueDate = DateTime.Parse(eventItem.StartDueDateTime.ToString());
				eventItem.FirstEventItemEndDueDate = DateTime.Parse(eventItem.EndDueDateTime.ToString());
				// For a new item, the end of recurrence defaults to now.
				eventItem.EndOfRecurrence = DateTime.Now;
				// The responsible and assigned-by ids come from SdiParent's appObject. After
				// Display, MainSDIForm refers to that same parent.
				eventItem.ResponsibleUserId = this.SdiParent.appObject.UserID;
				eventItem.AssignedById = this.SdiParent.appObject.UserID;

				// The wait cursor covers the modal dialog and is set back to Default after the
				// dialog closes.
				this.Cursor = Cursors.WaitCursor;
				// ShowDialogDoc returns an object that is cast to DialogResult. The argument array
				// carries the mode first and the item second.
				DialogResult doResult = (DialogResult)this.SdiParent.ShowDialogDoc("Solsalio.Client.ScheduledEvent", "ScheduledEvent", 0, false, 0, 0,
					new object[]
					{
						Solsalio.Common.MethEnumerators.ScheduledEventModes.newMode,
						eventItem
					});
				this.Cursor = Cursors.Default;

				// A dialog that does not return OK gives false and leaves the grid as it was.
				if (doResult == DialogResult.OK)
				{
					Reset();
					return true;
				}
				else return false;
			}
			catch (TortaraException nhe)
			{
				nhe.CallStack.Push(this.CLASS_NAME, strMethodName);
				throw nhe;
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				throw new TortaraException("", this.CLASS_NAME, strMethodName, sqlEx);
			}
			catch(Exception exp)
			{
				throw new TortaraException("", this.CLASS_NAME, strMethodName, exp);
			}

		}
		/// <summary>
		/// Same as CreateNewEvent, except that the follow-up copies the parent's attendee
		/// collection and event scope. The attendee collection is assigned by reference, not built
		/// anew.
		/// </summary>
		private bool CreateFollowupEvent(DateTime startDateTime, DateTime endDateTime, int schedEventObjectId, SchedEventItemInfo parentItem)
		{
			string strMethodName = "CreateNewEvent()";
			try
			{
				SchedEventItemInfo eventItem = new SchedEventItemInfo();

				eventItem.ScheduledEventObjectId = schedEventObjectId;
				eventItem.AttendeeCollection = parentItem.AttendeeCollection;
				eventItem.StartDueDateTime = startDateTime;
				eventItem.EndDueDateTime = endDateTime;
				// Complete passes DateTime.Now for both times, so a follow-up starts and ends at
				// the moment it is created, before the dialog edits it.
				eventItem.FirstEventItemStartDueDate = DateTime.Parse(eventItem.StartDueDateTime.ToString());
				eventItem.FirstEventItemEndDueDate = DateTime.Parse(eventItem.EndDueDateTime.ToString());
				eventItem.EndOfRecurrence = DateTime.Now;
				eventItem.ResponsibleUserId = this.SdiParent.appObject.UserID;
				eventItem.AssignedById = this.SdiParent.appObject.UserID;
				// Copying the parent's scope means that a follow-up to a scope 2 event is also
				// scope 2.
				eventItem.EventScopeId = parentItem.EventScopeId;

				this.Cursor = Cursors.WaitCursor;
				DialogResult doResult = (DialogResult)this.SdiParent.ShowDialogDoc("Solsalio.Client.ScheduledEvent", "ScheduledEvent", 0, false, 0, 0,
					new object[]
					{
						Solsalio.Common.MethEnumerators.ScheduledEventModes.newMode,
						eventItem
					});
				this.Cursor = Cursors.Default;

				// Like CreateNewEvent, this method reloads only when the dialog returns OK.
				if (doResult == DialogResult.OK)
				{
					Reset();
					return true;
				}
				else return false;
			}
			catch (TortaraException nhe)
			{
				nhe.CallStack.Push(this.CLASS_NAME, strMethodName);
				throw nhe;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				throw new TortaraException("", this.CLASS_NAME, strMethodName, sqlEx);
			}
			catch (Exception exp)
			{
				throw new TortaraException("", this.CLASS_NAME, strMethodName, exp);
			}

		}

		/// <summary>
		/// resets the data (keep the state of the user interface).
		/// </summary>
		protected void Reset()
		{
			// Each criterion left empty is sent as a null parameter. @user_id carries a value only
			// in Staff mode with a staff member selected. @patient_id carries a value only in
			// Patient mode with a patient id already applied.
			string strMethodName = "Reset";
			try
			{
				// arrIds is used only to count the status ids for @status_ids_count.
				string[] arrIds;
				
				// The checked-list value is a comma-separated list of the checked ids. It is
				// reduced to exactly one trailing comma. For example, "1,2" and "1,2," both become
				// "1,2,".
				string strStatusIds = chkEventStatus.SelectedIndicesList;
				if ((strStatusIds.Length > 0) && (strStatusIds.Substring((strStatusIds.Length - 1), 1) == ",")) strStatusIds = strStatusIds.TrimEnd(new Char[] {','});
				if (strStatusIds.Length > 0) strStatusIds += ",";

				// Splitting leaves an empty last element, so Length - 1 is the number of ids. For
				// example, "1,2," gives 3 parts, so the count is 2. With nothing checked the
				// string stays "", the split gives 1 part, and the count is 0.
				arrIds = strStatusIds.Split(',');
				
				// Clear params
				arrayParameters.Clear();
				
				// @should_replace_substitution_variables
				if (MainSDIForm.appObject.Preferences.GetBoolPreference("ReplaceSubstitutionVariables"))
					arrayParameters.Add(CommonMethods.CreateParamObject("@should_replace_substitution_variables", SqlDbType.Bit, 1, ParameterDirection.Input, 1));
				else
					arrayParameters.Add(CommonMethods.CreateParamObject("@should_replace_substitution_variables", SqlDbType.Bit, 1, ParameterDirection.Input, 0));
				// @event_scope_id
				if (cboEventScope.SelectedValue != System.DBNull.Value)
					arrayParameters.Add(CommonMethods.CreateParamObject("@event_scope_id", SqlDbType.Int, 4, ParameterDirection.Input, Convert.ToInt32(cboEventScope.SelectedValue)));
				else														   
					arrayParameters.Add(CommonMethods.CreateParamObject("@event_scope_id", SqlDbType.Int, 4, ParameterDirection.Input, null));
				// @from_date
				if (dteFromDate.Text.Length > 0)    
					arrayParameters.Add(CommonMethods.CreateParamObject("@from_date", SqlDbType.DateTime, 4, ParameterDirection.Input, Convert.ToDateTime(dteFromDate.Text)));
				else 
					arrayParameters.Add(CommonMethods.CreateParamObject("@from_date", SqlDbType.DateTime, 4, ParameterDirection.Input, null));
				// @to_date
				if (dteToDate.Text.Length > 0)    
					arrayParameters.Add(CommonMethods.CreateParamObject("@to_date", SqlDbType.DateTime, 4, ParameterDirection.Input, Convert.ToDateTime(dteToDate.Text)));
				else 
					arrayParameters.Add(CommonMethods.CreateParamObject("@to_date", SqlDbType.DateTime, 4, ParameterDirection.Input, null));
				// @status_ids
				arrayParameters.Add(CommonMethods.CreateParamObject("@status_ids", SqlDbType.VarChar, 50, ParameterDirection.Input, strStatusIds));
				// @status_ids_count
				arrayParameters.Add(CommonMethods.CreateParamObject("@status_ids_count", SqlDbType.Int, 4, ParameterDirection.Input, (arrIds.Length - 1)));
				// @sched_event_object_id
				if (cboEventType.SelectedValue != System.DBNull.Value)    
					arrayParameters.Add(CommonMethods.CreateParamObject("@sched_event_object_id", SqlDbType.Int, 4, ParameterDirection.Input, Convert.ToInt32(cboEventType.SelectedValue)));
				else 
					arrayParameters.Add(CommonMethods.CreateParamObject("@sched_event_object_id", SqlDbType.Int, 4, ParameterDirection.Input, null));
				// @patient_id
				if (optPatient.Checked == true && msLastPatientId.Length > 0)
				{
					// A display id that does not resolve to a patient (0 or less) is sent as null.
					// That drops the patient filter instead of matching no patient.
					long patientId = Solsalio.Common.Common.GetClientIdActual(this.MainSDIForm.Server, msLastPatientId);

					if (patientId > 0)
						arrayParameters.Add(CommonMethods.CreateParamObject("@patient_id", SqlDbType.Int, 4, ParameterDirection.Input, patientId));
					else
						arrayParameters.Add(CommonMethods.CreateParamObject("@patient_id", SqlDbType.Int, 4, ParameterDirection.Input, null));						
				}
				else
					arrayParameters.Add(CommonMethods.CreateParamObject("@patient_id", SqlDbType.Int, 4, ParameterDirection.Input,null));
				// @user_id
				if (optStaff.Checked == true && cboScheduledStaff.SelectedValue != (DBNull.Value))    
					arrayParameters.Add(CommonMethods.CreateParamObject("@user_id", SqlDbType.Int, 4, ParameterDirection.Input, Convert.ToInt32(cboScheduledStaff.SelectedValue)));
				else 
					arrayParameters.Add(CommonMethods.CreateParamObject("@user_id", SqlDbType.Int, 4, ParameterDirection.Input,null));
				// @current_user_id
				arrayParameters.Add(CommonMethods.CreateParamObject("@current_user_id", SqlDbType.Int, 4, ParameterDirection.Input, MainSDIForm.appObject.UserID));
				// Retrieve the Data
				dsReviewEvents =  Task.Run(() => RemoteDataAccessServiceWrapper.GetData("sched_retrieve_event_items_p", false, arrayParameters)).Result;
				
				// Retrieve all events in the event queue that is displayed on the grid
				RetrieveEvents();

				// Both service calls above block with .Result until they return, so by this point
				// the grid table and the item collection both come from this Reset. The old
				// bindings are cleared before the new table is assigned.
				grdScheduledEvents.DataBindings.Clear();
				grdScheduledEvents.AllowCellNavigation = false;
				grdScheduledEvents.DataSource = dsReviewEvents.Tables[0];
				grdScheduledEvents.EndInit();

				// Get CurrencyManager
				cm = (CurrencyManager)this.BindingContext[dsReviewEvents.Tables[0]];
				// From here on, each move of the current row calls SetCM through
				// cm_PositionChanged.
				cm.PositionChanged += new System.EventHandler(this.cm_PositionChanged);
				// currentRowView is set here and set again by the SetCM call below.
				if (cm != null && cm.Position >= 0) currentRowView = (DataRowView)cm.Current;
				// Highlight First Row
				if (grdScheduledEvents.DataRows.Count > 0) grdScheduledEvents.SelectedRows.Add(grdScheduledEvents.DataRows[0]);
				
				// BindControls must run after the new table is bound, and SetCM must run after
				// that, so the labels and buttons reflect the new current row.
				BindControls();
				SetCM();
				
			}
			catch (TortaraException nhe)
			{
				nhe.CallStack.Push(this.CLASS_NAME, strMethodName);
				throw nhe;
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				throw new TortaraException("", this.CLASS_NAME, strMethodName, sqlEx);
			}
			catch(Exception exp)
			{
				throw new TortaraException("", this.CLASS_NAME, strMethodName, exp);
			}
		}
		#endregion

		#region " Private Methods "
		/// <summary>
		/// Fills the criteria controls and sets their defaults. The defaults are no event type,
		/// statuses "1,2", the current user as staff, Staff mode, no from date and the to date set
		/// to the current date. bIsLoading stays true for the whole method, so the change events
		/// that fire during filling do not each trigger a reload.
		/// </summary>
		private void LoadListsandCombos()
		{
			string strMethodName = "LoadListsandCombos";
			try
			{
				ctCodeTables = MainSDIForm.appObject.CodeTables;
				bIsLoading = true;
				Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(this.MainSDIForm.Server, "id", "name", "sched_event_object_t", cboEventType, null, true, false);
				// DBNull is the value that Reset tests for, so by default no event type filter is
				// sent.
				cboEventType.SelectedValue = System.DBNull.Value;
				Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(this.MainSDIForm.Server, "id", "description", "sched_event_scope_t", cboEventScope, null, true, false);
				Tortara.Framework.Common.Forms.CommonMethods.FillBoundListControl(this.MainSDIForm.Server, "id", "description", "sched_status_types_t", chkEventStatus);
				// This is the same string that Reset sends as @status_ids, so "1,2" becomes "1,2,"
				// with a count of 2.
				chkEventStatus.SelectedIndicesList = "1,2";
				Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(this.MainSDIForm.Server, "id", "full_name", "common_user_profile_v", cboScheduledStaff, null, true, false);
				// With the current user selected, Reset sends that user's id as @user_id by
				// default.
				cboScheduledStaff.SelectedValue = MainSDIForm.appObject.UserID;
				// One chained assignment both enables the staff combo and puts the form in Staff
				// mode.
				cboScheduledStaff.Enabled = optStaff.Checked = true;
				txtPatientId.Text = "";
				txtPatientId.Enabled = btnFindPatient.Enabled = false;
				// With From Date cleared, Reset sends a null @from_date whenever the calendar's
				// text is empty, and RetrieveEvents falls back to 28 years before now.
				dteFromDate.BindableValue = System.DBNull.Value;
				// To Date starts at MainSDIForm.CurrentDate rather than at DateTime.Now.
				dteToDate.Value = MainSDIForm.CurrentDate;

				// This is not reached if a fill throws, so RefreshData would then stay suppressed.
				bIsLoading = false;
			}
			catch (TortaraException nhe)
			{
				nhe.CallStack.Push(this.CLASS_NAME, strMethodName);
				throw nhe;
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				throw new TortaraException("", this.CLASS_NAME, strMethodName, sqlEx);
			}
			catch(Exception exp)
			{
				throw new TortaraException("", this.CLASS_NAME, strMethodName, exp);
			}
		}

		#endregion

		#region " Element Action Events "
		
		/// <summary>
		/// The item starts with object id 0 and both times set to now. The list reloads even when
		/// the dialog was cancelled.
		/// </summary>
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			string strMethodName = "btnAdd_Click";

			int schedEventObjectId = 0;

			try
			{
				// The result is not checked. CreateNewEvent already reloads after OK, so an
				// accepted add reloads twice and a cancelled add reloads once.
				CreateNewEvent(DateTime.Now, DateTime.Now, schedEventObjectId);
				Reset();
			}
			catch (TortaraException nhe)
			{
				nhe.CallStack.Push(this.CLASS_NAME, strMethodName);
				Error.Show(nhe); 
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				Error.Show(new TortaraException("", this.CLASS_NAME, strMethodName, sqlEx));
			}
			catch(Exception exp)
			{
				Error.Show(new TortaraException("", this.CLASS_NAME, strMethodName, exp));
			}
		}

		private void btnEdit_Click(object sender, System.EventArgs e)
		{
			string strMethodName = "btnEdit_Click";

			try
			{
				// Edit rethrows, so errors from the lookup, the dialog or the reload are shown
				// here.
				Edit();
			}
			catch (TortaraException nhe)
			{
				nhe.CallStack.Push(this.CLASS_NAME, strMethodName);
				Error.Show(nhe); 
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				Error.Show(new TortaraException("", this.CLASS_NAME, strMethodName, sqlEx));
			}
			catch(Exception exp)
			{
				Error.Show(new TortaraException("", this.CLASS_NAME, strMethodName, exp));
			}

		}

		/// <summary>
		/// Opens the selected event for editing. A clone is passed so that changes made in the
		/// dialog do not alter the cached collection. The list reloads whatever the dialog result
		/// was.
		/// </summary>
		private void Edit()
		{
			string strMethodName = "Edit";

			try
			{
				if (currentRowView != null)
				{
					// The full item is looked up by the row's event_item_queue_id. The null check
					// below covers a lookup that finds nothing, and the reload still runs in that
					// case.
					SchedEventItemInfo eventItem = schedEventItemInfoCollection.GetSchedEventItem(Convert.ToInt32(currentRowView["event_item_queue_id"]));

					if (eventItem != null)
					{
						// UpdateEvent's result is not used. A locked item makes it return before
						// any dialog opens.
						UpdateEvent((SchedEventItemInfo)eventItem.Clone(), Solsalio.Common.MethEnumerators.ScheduledEventModes.editMode);
					}
					Reset();
				}
			}
			catch (TortaraException nhe)
			{
				nhe.CallStack.Push(this.CLASS_NAME, strMethodName);
				throw nhe;
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				throw new TortaraException("", this.CLASS_NAME, strMethodName, sqlEx);
			}
			catch(Exception exp)
			{
				throw new TortaraException("", this.CLASS_NAME, strMethodName, exp);
			}

		}

		/// <summary>
		/// Shows the schedule dialog for an item. It returns true only when the dialog returns OK.
		/// </summary>
		private bool UpdateEvent(SchedEventItemInfo eventItem, Solsalio.Common.MethEnumerators.ScheduledEventModes mode)
		{
			string strMethodName = "UpdateEvent()";
			try
			{
				// None remains when no dialog runs, for example when the chooser is cancelled, so
				// those paths return false.
				DialogResult doResult = DialogResult.None;

				// Do not allow pending of complected , cancel or private event which belongs to someone else to be edited 
				if (eventItem.StatusId > 2 || (eventItem.EventScopeId == 2 && eventItem.ResponsibleUserId != this.SdiParent.appObject.UserID))
				{
					// This lock is checked on the item and uses ResponsibleUserId, while SetCM
					// locks grid rows by the colUserId column.
					return false;
				}

				switch (mode)
				{
					case Solsalio.Common.MethEnumerators.ScheduledEventModes.editMode:
						//Check for Recurring Event
						if (eventItem.RecurrenceTypeId > 0)
						{
							// Options 1 and 2 are handled below. Any other selection, or a chooser
							// that does not return OK, leaves doResult at None.
							Tortara.Framework.Forms.SelectOption msgBox = new Tortara.Framework.Forms.SelectOption();
							if (msgBox.Display("Edit Event", eventItem.ScheduledEventObjectDescription + " is a recurring event. Do you want to edit this occurrence or the series?", "Edit this occurrence", "Edit the series") == DialogResult.OK)
							{
								switch (msgBox.OptionSelection)
								{
									// Editing one occurrence opens the dialog in rescheduleMode
									// with enuRecurranceItem, not in editMode.
									case 1:
										this.Cursor = Cursors.WaitCursor;
										doResult = (DialogResult)this.SdiParent.ShowDialogDoc("Solsalio.Client.ScheduledEvent", "Rescheduled Event", 0, false, 0, 0,
											new object[]
                                            {
                                                Solsalio.Common.MethEnumerators.ScheduledEventModes.rescheduleMode,
                                                eventItem,
                                                Solsalio.Common.MethEnumerators.SchedEventEditType.enuRecurranceItem
                                            });
										this.Cursor = Cursors.Default;
										break;
									// Editing the series opens editMode with enuFirstEventItem.
									case 2:
										this.Cursor = Cursors.WaitCursor;
										doResult = (DialogResult) this.SdiParent.ShowDialogDoc("Solsalio.Client.ScheduledEvent",
											"Edit Scheduled Event", 0, false, 0, 0,
											new object[]
                                            {
                                                Solsalio.Common.MethEnumerators.ScheduledEventModes.editMode, 
                                                eventItem, 
                                                Solsalio.Common.MethEnumerators.SchedEventEditType.enuFirstEventItem
                                            });
										this.Cursor = Cursors.Default;
										break;
								}
							}

							// The chooser is disposed whether or not it returned OK.
							msgBox.Dispose();
						}
						else
						{
							this.Cursor = Cursors.WaitCursor;
							// A non-recurring item opens editMode with no edit type in the
							// argument array.
							doResult = (DialogResult) this.SdiParent.ShowDialogDoc("Solsalio.Client.ScheduledEvent",
								"Rescheduled Event", 0, false,0, 0,
								new object[]
									{
										Solsalio.Common.MethEnumerators.ScheduledEventModes.editMode, 
										eventItem
									});

							this.Cursor = Cursors.Default;
						}

						break;
					case Solsalio.Common.MethEnumerators.ScheduledEventModes.rescheduleMode:
						this.Cursor = Cursors.WaitCursor;
						// Reschedule shows no recurrence prompt. Recurring and single items both
						// open rescheduleMode with only the item.
						doResult = (DialogResult)this.SdiParent.ShowDialogDoc("Solsalio.Client.ScheduledEvent", "Reschedule Event", 0, false, 0, 0,
							new object[]
							{
								Solsalio.Common.MethEnumerators.ScheduledEventModes.rescheduleMode,
								eventItem
							});
						this.Cursor = Cursors.Default;
						break;
				}

				if (doResult == DialogResult.OK)
				{
					return true;
				}
				else return false;
			}
			catch (TortaraException nhe)
			{
				nhe.CallStack.Push(this.CLASS_NAME, strMethodName);
				throw nhe;
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				throw new TortaraException("", this.CLASS_NAME, strMethodName, sqlEx);
			}
			catch(Exception exp)
			{
				throw new TortaraException("", this.CLASS_NAME, strMethodName, exp);
			}

		}

		/// <summary>
		/// Loads the event item collection for the chosen date range. An empty from date or to date
		/// falls back to 28 years before or after now, so that side is effectively unbounded.
		/// </summary>
		private void RetrieveEvents()
		{
			string strMethodName = "RetrieveEvents()";

			try
			{
				DateTime startDate = DateTime.Now.AddYears(-28);
				DateTime endDate = DateTime.Now.AddYears(28);
				// @from_date
				if (dteFromDate.Text.Length > 0)
				{
					// Convert.ToDateTime parses the calendar text under the current culture, the
					// same way Reset parses it for the query.
					startDate = Convert.ToDateTime(dteFromDate.Text);
				}
				// @to_date
				if (dteToDate.Text.Length > 0)
				{
					endDate = Convert.ToDateTime(dteToDate.Text);
				}

				// Only the dates come from the criteria. The type, scope, status, staff and
				// patient filters apply to the grid query alone, so the collection can hold items
				// that the grid does not show.
				schedEventItemInfoCollection = Task.Run(() => SchedEventItemInfoCollectionServiceWrapper.GetSchedEventItemCollection(startDate,endDate,0,0,0)).Result;
				
			}
			catch (TortaraException nhe)
			{
				nhe.CallStack.Push(this.CLASS_NAME, strMethodName);
				throw nhe;
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				throw new TortaraException("", this.CLASS_NAME, strMethodName, sqlEx);
			}
			catch(Exception exp)
			{
				throw new TortaraException("", this.CLASS_NAME, strMethodName, exp);
			}

		}

		/// <summary>
		/// Completion applies to the whole event. When there are several attendees, the user must
		/// confirm before it affects all of them.
		/// </summary>
		private void btnComplete_Click(object sender, System.EventArgs e)
		{
			string strMethodName = "btnComplete_Click";
			try
			{
				if (currentRowView != null) 
				{
					bool doComplete = true;

					SchedEventItemInfo eventItem = schedEventItemInfoCollection.GetSchedEventItem(Convert.ToInt32(currentRowView["event_item_queue_id"]));
					
					// Declining the attendee warning leaves doComplete false, so nothing is
					// completed and the grid is not reloaded.
					if (eventItem.HasMultipleAttendees)
						doComplete = MessageBox.Show("Warning this event has multiple attendees. Completing it will mark the event complete for everyone. Do you wish to do this?", "Complete Event?", MessageBoxButtons.YesNo) == DialogResult.Yes;

					if (doComplete)
					{
						// Complete's result is not checked. The grid reloads after any attempt
						// that got past the attendee warning, including one the user then
						// declined.
						Complete(eventItem);
						Reset();
					}
				}
			}
			catch (TortaraException nhe)
			{
				nhe.CallStack.Push(this.CLASS_NAME, strMethodName);
				Error.Show(nhe); 
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				Error.Show(new TortaraException("", this.CLASS_NAME, strMethodName, sqlEx));
			}
			catch(Exception exp)
			{
				Error.Show(new TortaraException("", this.CLASS_NAME, strMethodName, exp));
			}
		}

		/// <summary>
		/// Marks an item complete after the user confirms. It may first move the item's dates to
		/// today, and afterwards it may offer to create the follow-up event. It returns false when
		/// the status is above 2, when the user declines, or when the user cancels the date prompt.
		/// </summary>
		private bool Complete(SchedEventItemInfo eventItem)
		{
			string strMethodName = "Complete()";
			try
			{
				// Do not allow pending of complected event or cancelled event to be completed
				if (eventItem.StatusId > 2)
				{
					// Status ids above 2 are refused without any prompt. This matches the lock
					// that SetCM applies for statuses 3 to 6.
					return false;
				}
				if (MessageBox.Show("Are you sure you want to change the status of the event to Complete?", "Complete this event?", MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					bool doSyncDates = false;

					if (MainSDIForm.appObject.Preferences.GetBoolPreference("PromptToSyncDatesWhenCompletingEvent"))
					{
						// The sync prompt appears only when the preference is on and the start
						// date is not today. Cancel on that prompt aborts the whole completion.
						if (DateTime.Today != eventItem.StartDueDateTime.Date)
						{
							DialogResult result = MessageBox.Show( string.Format("This event was originally scheduled for {0:d}.  " +
								"Would you like to change the Scheduled Date to today when marking this event as Completed?",eventItem.StartDueDateTime),
                                "Synchronize Dates?", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

							// No keeps doSyncDates false, and completion goes ahead on the
							// original dates. No is the default button of this prompt.
							if (result == DialogResult.Yes)
							{
								doSyncDates = true;
							}
							else if (result == DialogResult.Cancel)
							{
								return false;
							}
						}
					}

					if (doSyncDates)
					{
						// Keeps the event's length and moves it to today at the original start
						// hour and minute; seconds are set to 0. For example, 09:30 to 11:00 on an
						// earlier day is 0.0625 days long, so it becomes 09:30 to 11:00 today.
						double eventLengthDays = (eventItem.EndDueDateTime - eventItem.StartDueDateTime).TotalDays;
						// For example, a start of 09:30:45 and an end of 10:30:45 become 09:30:00
						// and 10:30:00 today, because the new end is the new start plus the
						// original one-hour length.
						DateTime newStartDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, eventItem.StartDueDateTime.Hour, eventItem.StartDueDateTime.Minute, 0);
						// An event running from 22:00 to 01:00 is 0.125 days long, so it becomes
						// 22:00 today to 01:00 tomorrow.
						DateTime newEndDate = newStartDate.AddDays(eventLengthDays);
						
						// The reschedule must finish before Complete is called, so the completed
						// record carries the new dates.
						_ = Task.Run(() => SchedEventItemInfoServiceWrapper.Reschedule(eventItem.EventItemQueueId, newStartDate, newEndDate, MainSDIForm.appObject.UserID)).Result;
					}

					// The status is passed as 3. The follow-up object id goes with the call, and a
					// result of 0 is treated as success.
					var res = Task.Run(() => SchedEventItemInfoServiceWrapper.Complete(eventItem.EventItemQueueId, 3, this.SdiParent.appObject.UserID, eventItem.FollowupScheduleEventObjectId)).Result;

					if (res == 0)
					{
						// The follow-up prompt only appears on success and only when a follow-up
						// object is set. The method returns true either way.
						if (eventItem.FollowupScheduleEventObjectId > 0)
						{
							if (MessageBox.Show("This event has a Followup event. Do you want to schedule the Follow-up event?", "Confirm Follow-up?",
								MessageBoxButtons.YesNo) == DialogResult.Yes)
							{
								// The follow-up starts and ends now and copies the parent's
								// attendees and scope. Its dialog reloads the grid only on OK.
								CreateFollowupEvent(DateTime.Now, DateTime.Now, eventItem.FollowupScheduleEventObjectId, eventItem);
							}
						}

						return true;
					}
					// A nonzero result from Complete also ends here with true, and skips the
					// follow-up prompt.
					return true;
				}
				else return false;
			}
			catch (TortaraException nhe)
			{
				nhe.CallStack.Push(this.CLASS_NAME, strMethodName);
				throw nhe;
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				throw new TortaraException("", this.CLASS_NAME, strMethodName, sqlEx);
			}
			catch(Exception exp)
			{
				throw new TortaraException("", this.CLASS_NAME, strMethodName, exp);
			}
		}

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			string strMethodName = "btnDelete_Click";
			try
			{
                if (currentRowView != null) 
				{
					SchedEventItemInfo eventItem = schedEventItemInfoCollection.GetSchedEventItem(Convert.ToInt32(currentRowView["event_item_queue_id"]));

					// After a successful non-recurring delete, DeleteEvent has already removed the
					// row from table 0, so no reload follows.
					if (DeleteEvent(eventItem))
					{
						// Only the selected row is removed locally. A recurring delete can affect
						// other rows, so the list is fully reloaded only in that case.
						if (eventItem.RecurrenceTypeId > 0)
						{
							Reset();
						}
					}

				}
			}
			catch (TortaraException nhe)
			{
				nhe.CallStack.Push(this.CLASS_NAME, strMethodName);
				Error.Show(nhe); 
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				Error.Show(new TortaraException("", this.CLASS_NAME, strMethodName, sqlEx));
			}
			catch(Exception exp)
			{
				Error.Show(new TortaraException("", this.CLASS_NAME, strMethodName, exp));
			}
		}

		/// <summary>
		/// Deletes an item on the service and removes its row from the local table. It refuses
		/// items with a status above 2 and scope 2 items owned by another user. It returns true
		/// when the service result is 0, and result stays 0 when nothing was deleted.
		/// </summary>
		private bool DeleteEvent(SchedEventItemInfo eventItem)
		{
			string strMethodName = "DeleteEvent()";
			try
			{
				
				// Do not allow pending of complected , cancel or private event which belongs to someone else to be deleted
				if (eventItem.StatusId > 2 || (eventItem.EventScopeId == 2 && eventItem.ResponsibleUserId != this.SdiParent.appObject.UserID))
				{
					return false;
				}

				// -1 means nothing was deleted. A declined confirmation, a cancelled chooser, or
				// an option other than 1 or 2 leaves this value, so the method returns false.
				int result = -1;
				
				// Check for Recurring Event
				if (eventItem.RecurrenceTypeId > 0)
				{
					Tortara.Framework.Forms.SelectOption msgBox = new Tortara.Framework.Forms.SelectOption();

					// For a recurring item, option 1 deletes one occurrence and option 2 deletes
					// the series. The local row is removed only after the chooser returns OK.
					if (msgBox.Display("Delete Event", "Do you want to delete all ocurrences of the "+eventItem.ScheduledEventObjectDescription+" Event or just this one?", "Delete this occurrence", "Delete the series") == DialogResult.OK)
					{
						switch (msgBox.OptionSelection)
						{
							case 1:
								// A single occurrence passes false as the second argument, and the
								// series passes true.
								result = Task.Run(() => SchedEventItemInfoServiceWrapper.Delete(eventItem.EventItemQueueId, false, this.SdiParent.appObject.UserID)).Result;
								break;
							case 2:
								result = Task.Run(() => SchedEventItemInfoServiceWrapper.Delete(eventItem.EventItemQueueId,true, this.SdiParent.appObject.UserID)).Result;
								break;
						}

						// The local row is removed whatever the service returned, matched on
						// event_item_queue_id. The loop stops at the first match, so one row is
						// removed even when a series delete covers several rows.
						foreach (DataRow dr in dsReviewEvents.Tables[0].Rows)
						{
							if (Convert.ToInt32(dr["event_item_queue_id"]) == eventItem.EventItemQueueId)
							{
								dr.Delete();
								break;
							}
						}

						// AcceptChanges turns the deleted row into a real removal. Otherwise it
						// would remain in the table as a pending delete.
						dsReviewEvents.AcceptChanges();

					}

					// The chooser is disposed whether or not it returned OK.
					msgBox.Dispose();
				}
				else if (MessageBox.Show("Are you sure you want to Delete this event?", "Delete this event?", MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					// A non-recurring item gets a plain Yes/No confirmation and a
					// single-occurrence delete.
					result = Task.Run(() => SchedEventItemInfoServiceWrapper.Delete(eventItem.EventItemQueueId, false, this.SdiParent.appObject.UserID)).Result;

					foreach (DataRow dr in dsReviewEvents.Tables[0].Rows)
					{
						if (Convert.ToInt32(dr["event_item_queue_id"]) == eventItem.EventItemQueueId)
						{
							dr.Delete();
							break;
						}
					}
					dsReviewEvents.AcceptChanges();

				}
				if (result == 0)
				{ 
					return true;
				}
				else return false;
			}
			catch (TortaraException nhe)
			{
				nhe.CallStack.Push(this.CLASS_NAME, strMethodName);
				throw nhe;
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				throw new TortaraException("", this.CLASS_NAME, strMethodName, sqlEx);
			}
			catch(Exception exp)
			{
				throw new TortaraException("", this.CLASS_NAME, strMethodName, exp);
			}
		}

		private void btnUpdateStatus_Click(object sender, System.EventArgs e)
		{
			string strMethodName = "btnUpdateStatus_Click";
			try
			{
				if (currentRowView != null) 
				{
					SchedEventItemInfo eventItem = schedEventItemInfoCollection.GetSchedEventItem(Convert.ToInt32(currentRowView["event_item_queue_id"]));

					// UpdateStatus receives a clone, so the cached item stays as it was loaded.
					// The result of UpdateStatus is not used.
					UpdateStatus((SchedEventItemInfo)eventItem.Clone());
				}
				// The list reloads even when no row was selected.
				Reset();
			}
			catch (TortaraException nhe)
			{
				nhe.CallStack.Push(this.CLASS_NAME, strMethodName);
				Error.Show(nhe); 
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				Error.Show(new TortaraException("", this.CLASS_NAME, strMethodName, sqlEx));
			}
			catch(Exception exp)
			{
				Error.Show(new TortaraException("", this.CLASS_NAME, strMethodName, exp));
			}

		}
		
		/// <summary>
		/// Opens the status dialog for an item whose status is 1 or 2 and returns true only when
		/// the dialog returns OK.
		/// </summary>
		private bool UpdateStatus(SchedEventItemInfo eventItem)
		{
			string strMethodName = "UpdateStatus()";
			try
			{
				// Do not allow pending of complected event or cancelled event to be updated
				if (eventItem.StatusId > 2)
				{
					return false;
				}
				this.Cursor = Cursors.WaitCursor;
                // The status dialog receives only the item; no mode is passed.
                DialogResult doResult = (DialogResult)this.SdiParent.ShowDialogDoc("Solsalio.Client.SchedulerUpdateStatus", "Update Event Status", 0, false, 0, 0,
                    new object[]
					{
						eventItem
					});
				this.Cursor = Cursors.Default;
				
				if (doResult == DialogResult.OK)
				{
					return true;
				}
				else return false;
			}
			catch (TortaraException nhe)
			{
				nhe.CallStack.Push(this.CLASS_NAME, strMethodName);
				throw nhe;
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				throw new TortaraException("", this.CLASS_NAME, strMethodName, sqlEx);
			}
			catch(Exception exp)
			{
				throw new TortaraException("", this.CLASS_NAME, strMethodName, exp);
			}
		}
		
		private void optStaff_Click(object sender, System.EventArgs e)
		{
			string strMethodName = "optStaff_Click";

			try
			{
				// Both option handlers run the same two steps: first the enabled controls are
				// adjusted, then the grid reloads under the new mode.
				SwitchResponsibleFor();
				Reset();
			}
			catch (TortaraException nhe)
			{
				nhe.CallStack.Push(this.CLASS_NAME, strMethodName);
				Error.Show(nhe); 
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				Error.Show(new TortaraException("", this.CLASS_NAME, strMethodName, sqlEx));
			}
			catch(Exception exp)
			{
				Error.Show(new TortaraException("", this.CLASS_NAME, strMethodName, exp));
			}

		}

		private void optPatient_Click(object sender, System.EventArgs e)
		{
			string strMethodName = "optPatient_Click";

			try
			{
				SwitchResponsibleFor();
				Reset();
			}
			catch (TortaraException nhe)
			{
				nhe.CallStack.Push(this.CLASS_NAME, strMethodName);
				Error.Show(nhe); 
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				Error.Show(new TortaraException("", this.CLASS_NAME, strMethodName, sqlEx));
			}
			catch(Exception exp)
			{
				Error.Show(new TortaraException("", this.CLASS_NAME, strMethodName, exp));
			}

		}
		
		/// <summary>
		/// Staff mode clears the patient entry and enables the staff combo. Patient mode disables
		/// the staff combo and enables the patient entry. Reset reads these same option buttons
		/// when it builds the query.
		/// </summary>
		private void SwitchResponsibleFor()
		{
			string strMethodName = "SwitchResponsibleFor";

			try
			{
				if (optStaff.Checked)
				{
					btnFindPatient.Enabled = txtPatientId.Enabled = false;
					// msLastPatientId is cleared here as well, so Reset no longer sends a patient
					// filter.
					txtPatientId.Text = lblPatientNameText.Text = msLastPatientId = "";
					cboScheduledStaff.Enabled = true;
				}
				// These are separate if statements rather than if and else, so nothing changes
				// when neither option is checked.
				if (optPatient.Checked)
				{
					cboScheduledStaff.Enabled = false;
					// The staff selection is kept while the combo is disabled. Reset ignores it
					// because optStaff is not checked.
					btnFindPatient.Enabled = txtPatientId.Enabled = true;
				}
			}
			catch (TortaraException nhe)
			{
				nhe.CallStack.Push(this.CLASS_NAME, strMethodName);
				throw nhe;
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				throw new TortaraException("", this.CLASS_NAME, strMethodName, sqlEx);
			}
			catch(Exception exp)
			{
				throw new TortaraException("", this.CLASS_NAME, strMethodName, exp);
			}

		}

		/// <summary>
		/// A shared handler for the criteria controls' change events. It reloads for combos only
		/// when an item is selected (SelectedIndex &gt; -1), and for the calendars and the status
		/// list on any change. Nothing reloads while bIsLoading is set.
		/// </summary>
		private void RefreshData(object sender, System.EventArgs e)
		{
			string strMethodName = "RefreshData";
			try
			{
				if (bIsLoading == false)
				{
					// The sender is matched by its exact type name, so a control of a derived type
					// causes no reload. A combo whose SelectedIndex is -1, for example after its
					// selection is cleared, also causes none.
					if (sender.GetType().ToString() == "Tortara.Framework.Controls.NStandardCombo")
						if (((NStandardCombo)sender).SelectedIndex > -1)
							Reset();
					
					if (sender.GetType().ToString() == "Tortara.Framework.Controls.NJanusCalendar")
						Reset();
						
					if (sender.GetType().ToString() == "Tortara.Framework.Controls.NCheckedListBox")
						Reset();
				}
			}
			catch (TortaraException nhe)
			{
				nhe.CallStack.Push(this.CLASS_NAME, strMethodName);
				Error.Show(nhe); 
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				Error.Show(new TortaraException("", this.CLASS_NAME, strMethodName, sqlEx));
			}
			catch(Exception exp)
			{
				Error.Show(new TortaraException("", this.CLASS_NAME, strMethodName, exp));
			}
		}

		private void cmdRefresh_Click(object sender, System.EventArgs e)
		{
			string strMethodName = "cmdRefresh_Click";

			try
			{
				// Reloads with the current criteria and leaves them unchanged.
				Reset();
			}
			catch (TortaraException nhe)
			{
				nhe.CallStack.Push(this.CLASS_NAME, strMethodName);
				Error.Show(nhe); 
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				Error.Show(new TortaraException("", this.CLASS_NAME, strMethodName, sqlEx));
			}
			catch(Exception exp)
			{
				Error.Show(new TortaraException("", this.CLASS_NAME, strMethodName, exp));
			}

		}

		private void btnClearCriteria_Click(object sender, System.EventArgs e)
		{
			string strMethodName = "btnClearCriteria_Click";
			try
			{
				// Refills every list from the server and restores the default criteria. The change
				// events this raises are suppressed, so the reload comes from the Reset call that
				// follows.
				LoadListsandCombos();
				Reset();
			}
			catch (TortaraException nhe)
			{
				nhe.CallStack.Push(this.CLASS_NAME, strMethodName);
				Error.Show(nhe); 
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				Error.Show(new TortaraException("", this.CLASS_NAME, strMethodName, sqlEx));
			}
			catch(Exception exp)
			{
				Error.Show(new TortaraException("", this.CLASS_NAME, strMethodName, exp));
			}

		}

		private void btnReschedule_Click(object sender, System.EventArgs e)
		{
			string strMethodName = "btnReschedule_Click";
			try
			{
				if (currentRowView != null) 
				{
					SchedEventItemInfo eventItem = schedEventItemInfoCollection.GetSchedEventItem(Convert.ToInt32(currentRowView["event_item_queue_id"]));

					// Reschedule passes a clone, so the cached item stays as loaded. The list
					// always reloads afterwards.
					UpdateEvent((SchedEventItemInfo)eventItem.Clone(), Solsalio.Common.MethEnumerators.ScheduledEventModes.rescheduleMode);
					
					Reset();
				}
			}
			catch (TortaraException nhe)
			{
				nhe.CallStack.Push(this.CLASS_NAME, strMethodName);
				Error.Show(nhe); 
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				Error.Show(new TortaraException("", this.CLASS_NAME, strMethodName, sqlEx));
			}
			catch(Exception exp)
			{
				Error.Show(new TortaraException("", this.CLASS_NAME, strMethodName, exp));
			}

		}

		/// <summary>
		/// The search returns a key id. Its display id is stored both in the text box and in
		/// msLastPatientId, so the Leave and KeyUp handlers see no change and do not reload a
		/// second time.
		/// </summary>
		private void btnFindPatient_Click(object sender, System.EventArgs e)
		{
			string strMethodName = "btnFindPatient_Click";
			int patientKeyId = 0;
			try
			{
				PatientSearch patientSearch = new PatientSearch(this.MainSDIForm);
				// Display returns the chosen patient's key id. A value of 0 or less means no
				// patient was chosen, and nothing changes.
				patientKeyId = patientSearch.Display();

				if (patientKeyId > 0)
				{
					// Widens the int key id to a long for GetClientDisplayId.
					long patientId = long.Parse(patientKeyId.ToString());
					string displayPatientId = Solsalio.Common.Common.GetClientDisplayId(this.SdiParent.Server, patientId);
					txtPatientId.Text = displayPatientId.ToString();
					msLastPatientId = displayPatientId;
					Reset();
				}
			}
			catch (TortaraException nhe)
			{
				nhe.CallStack.Push(this.CLASS_NAME, strMethodName);
				Error.Show(nhe); 
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				Error.Show(new TortaraException("", this.CLASS_NAME, strMethodName, sqlEx));
			}
			catch(Exception exp)
			{
				Error.Show(new TortaraException("", this.CLASS_NAME, strMethodName, exp));
			}

		}

		/// <summary>
		/// Loads the history data for the selected row's sched_event_instance_id and opens the
		/// print preview with the report definition. The preview opens only when the definition's
		/// type_id is 1.
		/// </summary>
		private void btnShowHistory_Click(object sender, System.EventArgs e)
		{
			string strMethodName = "btnShowHistory_Click";
			try
			{
				this.Cursor = Cursors.WaitCursor;

				// SetCM enables this button only while there is a current row, so cm.Current
				// normally refers to a row here.
				DataRowView currentView = (DataRowView)cm.Current;
				ArrayList parameters = new ArrayList();
										
				// The instance id is read through the row's string form, so an empty value fails
				// in Convert.ToInt32 and the error is shown.
				parameters.Add(CommonMethods.CreateParamObject("@event_id", SqlDbType.Int, 4, ParameterDirection.Input, Convert.ToInt32(currentView.Row["sched_event_instance_id"].ToString())));
 				DataSet dsInfo =  Task.Run(() => RemoteDataAccessServiceWrapper.GetData("rpt_event_history_retrieve_p", false, parameters)).Result;

				// This call also loads _reportDefinition, which the lines below read, so it must
				// come before them.
				CreateReportParams();

				// A definition whose type_id is not 1 opens nothing, and no message is shown.
				if(Convert.ToInt32(_reportDefinition.Tables[0].Rows[0]["type_id"].ToString()) == 1) 
				{
					string strParameterFields = _reportDefinition.Tables[0].Rows[0]["proc_name"].ToString();
					// The preview receives dsInfo, the history rows, as its data. The title, sort,
					// signature count, margins, page size and orientation come from the definition
					// row.
					this.SdiParent.ShowDoc("Tortara.Framework.Report.PrintPreview", "Report - " + Convert.ToString(_reportDefinition.Tables[0].Rows[0]["report_title"].ToString()), null, "0", false,
						_reportDefinition.Tables[0].Rows[0]["report_id"],
						_reportDefinition.Tables[0].Rows[0]["type_id"],
						_reportDefinition.Tables[0].Rows[0]["report_title"],
						_reportDefinition.Tables[0].Rows[0]["report_assembly_name"],
						_reportDefinition.Tables[0].Rows[0]["default_sort_by_value"],
						_reportDefinition.Tables[0].Rows[0]["default_order"],
						_reportDefinition.Tables[0].Rows[0]["signatureCount"],
						dsInfo,
						_reportDefinition.Tables[0].Rows[0]["top_margin"],
						_reportDefinition.Tables[0].Rows[0]["bottom_margin"],
						_reportDefinition.Tables[0].Rows[0]["left_margin"],
						_reportDefinition.Tables[0].Rows[0]["right_margin"],
						_reportDefinition.Tables[0].Rows[0]["page_width"],
						_reportDefinition.Tables[0].Rows[0]["page_height"],
						_reportDefinition.Tables[0].Rows[0]["is_landscape"]);
				}
			}
			catch (TortaraException nhe)
			{
				nhe.CallStack.Push(this.CLASS_NAME, strMethodName);
				Error.Show(nhe); 
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				Error.Show(new TortaraException("", this.CLASS_NAME, strMethodName, sqlEx));
			}
			catch(Exception exp)
			{
				Error.Show(new TortaraException("", this.CLASS_NAME, strMethodName, exp));
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		private void txtPatientId_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			string strMethodName = "";
			try
			{
				if (e.KeyCode == System.Windows.Forms.Keys.Return || e.KeyCode == System.Windows.Forms.Keys.Return)
				{
					// Pressing Return reloads only when the entered id differs from the last one
					// applied.
					if (msLastPatientId == txtPatientId.Text) return;

					// For example, typing AB12 and pressing Return applies that id, looks up the
					// name and reloads. Pressing Return again finds msLastPatientId equal to the
					// text and returns at once.
					if (txtPatientId.Text.Length > 0)
					{
						msLastPatientId = txtPatientId.Text;
						lblPatientNameText.Text = Solsalio.Common.Common.GetNameFromClientDisplayId(this.MainSDIForm.Server, txtPatientId.Text);
					}
					else
					{
						// Clearing the box and pressing Return removes the patient filter, because
						// Reset sends @patient_id only when msLastPatientId is not empty.
						msLastPatientId = "";
						lblPatientNameText.Text = "";
					}
					Reset();
				}
			}
			catch (TortaraException nhe)
			{
				nhe.CallStack.Push(this.CLASS_NAME, strMethodName);
				Error.Show(nhe); 
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				Error.Show(new TortaraException("", this.CLASS_NAME, strMethodName, sqlEx));
			}
			catch(Exception exp)
			{
				Error.Show(new TortaraException("", this.CLASS_NAME, strMethodName, exp));
			}
		}

		private void txtPatientId_Leave(object sender, System.EventArgs e)
		{
			string strMethodName = "txtPatientId_Leave";

			try
			{
				// The same rule applies as for Return: leaving the box with an unchanged id does
				// not reload.
				if (msLastPatientId == txtPatientId.Text) return;

				if (txtPatientId.Text.Length > 0)
				{
					// Entering a different id and leaving the box applies it, looks up the name
					// and reloads, the same as pressing Return.
					msLastPatientId = txtPatientId.Text;
					lblPatientNameText.Text = Solsalio.Common.Common.GetNameFromClientDisplayId(this.MainSDIForm.Server, txtPatientId.Text);
				}
				else
				{
					msLastPatientId = "";
					lblPatientNameText.Text = "";
				}

				Reset();
			}
			catch (TortaraException nhe)
			{
				nhe.CallStack.Push(this.CLASS_NAME, strMethodName);
				Error.Show(nhe); 
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				Error.Show(new TortaraException("", this.CLASS_NAME, strMethodName, sqlEx));
			}
			catch(Exception exp)
			{
				Error.Show(new TortaraException("", this.CLASS_NAME, strMethodName, exp));
			}
		}

		/// <summary>
		/// Both the click-based and the mouse-based double-click events are handled. Each opens
		/// Edit only under the same permission and button state as the Edit button.
		/// </summary>
		private void grdScheduledEvents_DoubleClick(object sender, System.EventArgs e)
		{
			string strMethodName = "grdScheduledEvents_DoubleClick";
			try
			{
				// mbhHasEditPermission comes from Display. btnEdit.Enabled reflects the row lock
				// and the row's edit permission as set by SetCM.
				if(mbhHasEditPermission && btnEdit.Enabled)
					Edit();
			}
			catch (TortaraException nhe)
			{
				nhe.CallStack.Push(this.CLASS_NAME, strMethodName);
				Error.Show(nhe); 
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				Error.Show(new TortaraException("", this.CLASS_NAME, strMethodName, sqlEx));
			}
			catch(Exception exp)
			{
				Error.Show(new TortaraException("", this.CLASS_NAME, strMethodName, exp));
			}
		}
		
		private void grdScheduledEvents_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			string strMethodName = "grdScheduledEvents_MouseDoubleClick";
			try
			{
				if(mbhHasEditPermission && btnEdit.Enabled)
					Edit();
			}
			catch (TortaraException nhe)
			{
				nhe.CallStack.Push(this.CLASS_NAME, strMethodName);
				Error.Show(nhe); 
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				Error.Show(new TortaraException("", this.CLASS_NAME, strMethodName, sqlEx));
			}
			catch(Exception exp)
			{
				Error.Show(new TortaraException("", this.CLASS_NAME, strMethodName, exp));
			}

		}

		#endregion

		#region "Reporting"
		/// <summary>
		/// Builds STANDARD_PARAM_COUNT + 1 (27) values. Slots 0 to 25 hold the standard report
		/// parameters in the order named in their comments, and slot 26 holds the selected row's
		/// sched_event_instance_id. It also loads _reportDefinition as a side effect.
		/// </summary>
		private object[] CreateReportParams()
		{
			string strMethodName = "CreateReportParam()";
			try
			{
				// The current row is read first, and its instance id fills the final slot.
				DataRowView drReport = (DataRowView)cm.Current; //selected row
				
				object[] paramsArray = new object[STANDARD_PARAM_COUNT+1];

				// This is the same report id that RetrieveSignatureReportParameters uses for the
				// signature labels.
				int[] reportIdParam = new int[]{126};
				// The definition is fetched on every call and kept in _reportDefinition for
				// btnShowHistory_Click.
				_reportDefinition  =  Task.Run(() => RemoteDataAccessServiceWrapper.GetData("report_definition_retrieve_p", false, null, reportIdParam[0], false)).Result;

				paramsArray[0] = "True";// @default_or_last_preferences
				paramsArray[1] = "";// @parameter_fields
				paramsArray[2] = _reportDefinition.Tables[0].Rows[0]["report_title"];// @title
				paramsArray[3] = this.SdiParent.appObject.SiteName;// @site_name
				paramsArray[4] = this.SdiParent.appObject.SiteStreet1;// @site_street
				paramsArray[5] = this.SdiParent.appObject.SiteStreet2;// @site_street2
				paramsArray[6] = this.SdiParent.appObject.SiteCity;// @site_city
				paramsArray[7] = this.SdiParent.appObject.SiteState;// @site_province_state
				paramsArray[8] = this.SdiParent.appObject.SiteZip;// @site_postal_code_zip_code
				paramsArray[9] = this.SdiParent.appObject.SitePhone;// @site_phone_no
				paramsArray[10] = "";// @site_phone2_no
				paramsArray[11] = this.SdiParent.appObject.SiteFax;// @site_fax_no
				paramsArray[12] = "";// @site_email_address
				paramsArray[13] = "";// @site_contact_name
				paramsArray[14] = "";// @preferences_site_id
				paramsArray[15] = "";// @preferences_identifier 
				paramsArray[16] = "";// @preferences_user_id
				paramsArray[17] = "";// @preferences_identifier 
				paramsArray[18] = _reportDefinition.Tables[0].Rows[0]["default_sort_by_value"].ToString();	// @sort_by_value 
				// Sort value and order are taken from the definition's defaults as strings.
				paramsArray[19] = _reportDefinition.Tables[0].Rows[0]["default_order"].ToString();	// @order 
				// When the signature count is "0", the six signature slots are set to null.
				// Otherwise they are filled from the first row of the signature label data.
				if (_reportDefinition.Tables[0].Rows[0]["signatureCount"].ToString() == "0") 
				{
					paramsArray[20] = null;// @default_sig1
					paramsArray[21] = null;// @default_sig2
					paramsArray[22] = null;// @default_sig3
					paramsArray[23] = null;// @default_sig4
					paramsArray[24] = null;// @default_sig5
					paramsArray[25] = null;// @default_sig6
				}
				else if (RetrieveSignatureReportParameters())
				{
					// RetrieveSignatureReportParameters always returns true, so this branch runs
					// whenever signatureCount is not "0". If it returned false, slots 20 to 25
					// would stay null.
					paramsArray[20] = _dsReportSignatureParams.Tables[0].Rows[0]["Sig1"].ToString();// @default_sig1 
					paramsArray[21] = _dsReportSignatureParams.Tables[0].Rows[0]["Sig2"].ToString();// @default_sig2 
					paramsArray[22] = _dsReportSignatureParams.Tables[0].Rows[0]["Sig3"].ToString();// @default_sig3 
					paramsArray[23] = _dsReportSignatureParams.Tables[0].Rows[0]["Sig4"].ToString();// @default_sig4 
					paramsArray[24] = _dsReportSignatureParams.Tables[0].Rows[0]["Sig5"].ToString();// @default_sig5 
					paramsArray[25] = _dsReportSignatureParams.Tables[0].Rows[0]["Sig6"].ToString();// @default_sig6 
				}
					
				// Slot 26 (STANDARD_PARAM_COUNT) holds the instance id, parsed from the row's
				// string value.
				paramsArray[STANDARD_PARAM_COUNT] = Convert.ToInt32(drReport.Row["sched_event_instance_id"].ToString());
				return (paramsArray);				
			}
			catch (TortaraException nhe)
			{
				nhe.CallStack.Push(this.CLASS_NAME, strMethodName);
				throw nhe;
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				throw new TortaraException("", this.CLASS_NAME, strMethodName, sqlEx);
			}
			catch(Exception exp)
			{
				throw new TortaraException("", this.CLASS_NAME, strMethodName, exp);
			}

		}
		/// <summary>
		/// Loads the signature labels for the same report id that CreateReportParams uses. It
		/// always returns true; a failure surfaces as an exception instead.
		/// </summary>
		private bool RetrieveSignatureReportParameters()
		{
			string strMethodName = "RetrieveSignatureReportParameters()";
			try
			{
				DataRowView currentView = (DataRowView)cm.Current;

				// Must match the report id in CreateReportParams, because these labels fill that
				// report's signature slots.
				int intReportId = 126;
				// Loaded fresh on each call and stored in _dsReportSignatureParams for
				// CreateReportParams to read.
				_dsReportSignatureParams = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("report_signature_labels_retrieve_p", false, intReportId)).Result;

				return true;				
			}
			catch (TortaraException nhe)
			{
				nhe.CallStack.Push(this.CLASS_NAME, strMethodName);
				throw nhe;
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				throw new TortaraException("", this.CLASS_NAME, strMethodName, sqlEx);
			}
			catch(Exception exp)
			{
				throw new TortaraException("", this.CLASS_NAME, strMethodName, exp);
			}
		}
		#endregion
	}
}
