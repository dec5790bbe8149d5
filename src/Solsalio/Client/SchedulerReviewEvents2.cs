/*
 * Runs a scheduler review screen. The criteria controls (date range, event type, scope, checked
 * statuses, and a staff, patient or group filter) feed RetrieveData, which fetches event items
 * from a service and binds them through a shared BindingSource to a read-only grid and a row of
 * detail labels. Display fixes the start-up order: criteria controls first, then the fetch, then
 * the grid columns, then the binding. Each change of current row runs BSCurrentChanged, which uses
 * status, scope, owner and permissions to decide which action buttons are enabled. The action
 * buttons open dialogs or call the service on the current item, and several of them end by calling
 * RetrieveData, which rebuilds the binding and reapplies button state.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using Xceed.Grid;
using Xceed.Grid.Editors;
using Xceed.Grid.Collections;
using Xceed.Utils.Collections;
using Tortara.Framework.Common;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Notifications.Scheduler;
using Tortara.Framework.Common.Forms;
using static Tortara.Framework.Common.Forms.Grid;
using Tortara.Framework.App.Resource;
using Tortara.Framework.Forms;
using Tortara.Framework.Report;
using Tortara.Framework.Report.Rendering;
using Solsalio.Common;
using ScheduledEventModes = Solsalio.Common.MethEnumerators.ScheduledEventModes;
using SchedEventEditType = Solsalio.Common.MethEnumerators.SchedEventEditType;
using ImageViewer = Tortara.Framework.Common.Forms.Grid.ImageViewer;

namespace Solsalio.Client
{
	/// <summary>
	/// A document form hosted by an SDI parent. pnlMain, MainSDIForm, SdiParent, SecurityObjectID
	/// and Close come from the base form and are used throughout for the signed-in user, the
	/// server, dialogs and security checks.
	/// </summary>
	public class SchedulerReviewEvents2 : Solsalio.Client.MethCenteredSDIChildDoc , ISolsalioForm
	{
		#region "GRIDCOLUMNENUM"
		/// <summary>
		/// Each member is named after a column variable that InitGrid creates. The grid itself is
		/// built from those variables and their property names, not from these values.
		/// </summary>
		private enum gridColumns
		{
			coloverdue,
			colstart_due_datetime,
			colend_due_datetime,
			colstatus_id,
			colstatus_description,
			colsched_event_instance_id,
			colfirst_event_item_start_due_date,
			colfirst_event_item_end_due_date ,
			colsched_event_object_id,
			colsched_event_object_desc,
			colevent_category_id,
			colevent_category_description,
			colevent_scope_id,
			colscope_description,
			colrecurrence_id,
			colrecurrence_type_id,
			colrecurrence_category_id,
			colend_of_recurrence,
			colrecurs_for,
			coldaily_detail_day,
			colsunday,
			colmonday,
			coltuesday,
			colwednesday,
			colthursday,
			colfriday,
			colsaturday,
			colmonthly_detail_day,
			colmonthly_detail_specific_day_of_the_week,
			colmonthly_detail_day_of_the_week,
			colyearly_detail_day,
			colyearly_detail_month,
			colyearly_detail_specific_day_of_the_week,
			colyearly_detail_day_of_the_week,
			colrecurrence_override_setting,
			coltime_option,
			colmax_allowed,
			colhas_followup,
			colfollowup_sched_event_object_id,
			colsend_reminder,
			colreminder_severity_id,
			colreminder_type_id,
			colreminder_type_ids,
			colnumber_of_days_for_reminder_expiry,
			colnumber_of_days_prior_to_event_display_reminder,
			colpopup_time_in_minutes,
			colreminder_override_setting,
			colsend_email,
			colnumber_of_days_prior_to_event_send_email,
			colemail_override_setting,
			colremind_responsible_staff,
			colcomment_text,
			colsubstituted_comment_text,
			colcomment_override_setting,
			colassigned_by_name,
			coluser_id,
			colresponsible_staff_name,
			colevent_item_queue_id,
			coladd_permission,
			coledit_permission,
			coldelete_permission,
			coldisplay_attendee_list
		}

		#endregion

		#region "Constants"

		/// <summary>
		/// Pushed onto every TortaraException's call stack together with a method name, so error
		/// reports name this screen by this text rather than by the type name.
		/// </summary>
		private const string CLASS_NAME = "SchedulerReviewEvent";

		#endregion

		#region "Components"

		/// <summary>
		/// These controls are created and laid out in InitializeComponent. The bottom panel holds
		/// the row actions, the top panel holds the criteria and detail labels, and the fill panel
		/// holds the grid.
		/// </summary>
		private Tortara.Framework.Controls.NPanel pnlBottom;
		private Tortara.Framework.Controls.NButton btnClose;
		private Tortara.Framework.Controls.NButton btnUpdateStatus;
		private Tortara.Framework.Controls.NButton btnShowHistory;
		private Tortara.Framework.Controls.NButton btnDelete;
		private Tortara.Framework.Controls.NButton btnReschedule;
		private Tortara.Framework.Controls.NButton btnComplete;
		private Tortara.Framework.Controls.NButton btnEdit;
		private Tortara.Framework.Controls.NButton btnAdd;
		private Tortara.Framework.Controls.NPanel pnlTop;
		private Tortara.Framework.Controls.NGroupBox grpEventCriteria;
		private Tortara.Framework.Controls.NGroupBox grpScheduledUser;
		private Tortara.Framework.Controls.NLabel lblPatientNameText;
		private Tortara.Framework.Controls.NButton btnFindPatient;
		private Tortara.Framework.Controls.NSimpleTextBox txtPatientId;
		private Tortara.Framework.Controls.NStandardCombo cboScheduledStaff;
		private Tortara.Framework.Controls.NRadioButton optPatient;
		private Tortara.Framework.Controls.NRadioButton optStaff;
		private Tortara.Framework.Controls.NButton btnClearCriteria;
		private Tortara.Framework.Controls.NButton cmdRefresh;
		private Tortara.Framework.Controls.NGroupBox grpEventStatus;
		private Tortara.Framework.Controls.NCheckedListBox chkEventStatus;
		private Tortara.Framework.Controls.NStandardCombo cboEventScope;
		private Tortara.Framework.Controls.NStandardCombo cboEventType;
		private Tortara.Framework.Controls.NJanusCalendar dteToDate;
		private Tortara.Framework.Controls.NJanusCalendar dteFromDate;
		private Tortara.Framework.Controls.NLabel lblEventScopeCriteria;
		private Tortara.Framework.Controls.NLabel lblEventType;
		private Tortara.Framework.Controls.NLabel lblToDate;
		private Tortara.Framework.Controls.NLabel lblFromDate;
		private Tortara.Framework.Controls.NGroupBox grpEventDetails;
		private Tortara.Framework.Controls.NLabel lblAttendeeList;
		private Tortara.Framework.Controls.NLabel lblAttendeeListName;
		private Tortara.Framework.Controls.NLabel lblRecurrence;
		private Tortara.Framework.Controls.NLabel lblPatientFlag;
		private Tortara.Framework.Controls.NLabel lblRecurrenceName;
		private Tortara.Framework.Controls.NLabel lblPatientFlagName;
		private Tortara.Framework.Controls.NLabel lblEventStatus;
		private Tortara.Framework.Controls.NLabel lblEventScope;
		private Tortara.Framework.Controls.NLabel lblEventStatusName;
		private Tortara.Framework.Controls.NLabel lblEventScopeName;
		private Tortara.Framework.Controls.NLabel lblResponsibleStaff;
		private Tortara.Framework.Controls.NLabel lblAssignedBy;
		private Tortara.Framework.Controls.NLabel lblResponsibleStaffName;
		private Tortara.Framework.Controls.NLabel lblAssignedByName;
		private Tortara.Framework.Controls.NLabel lblEndDateTime;
		private Tortara.Framework.Controls.NLabel lblStartDateTime;
		private Tortara.Framework.Controls.NLabel lblEndDateTimeName;
		private Tortara.Framework.Controls.NLabel lblStartDateTimeName;
		private Tortara.Framework.Controls.NPanel pnlFill;
		private Tortara.Framework.Controls.NGroupBox grpScheduledEvents;
		/// <summary>
		/// A read-only, single-selection grid. InitGrid adds its columns, and BindGrid points its
		/// data source at bs, so grid selection and bs.Current move together.
		/// </summary>
		private Tortara.Framework.Controls.NGrid grdScheduledEvents;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// The template row and header row the grid is built with. They are initialised with the
		/// grid in InitializeComponent.
		/// </summary>
		private Xceed.Grid.DataRow dataRowTemplate1;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;

		#endregion

		/// <summary>
		/// Taken from the application object in LoadListsandCombos and used there to fill the type,
		/// scope, status and group controls.
		/// </summary>
		CodeTable ctCodeTables;

		#region "Private Data Members"

		/// <summary>
		/// Starts true, so radio handlers raised while the loaders set controls do nothing.
		/// LoadListsandCombos and Display clear it, and ChangeFilterRadios sets it around its own
		/// control changes.
		/// </summary>
		private bool bIsLoading = true;
		/// <summary>
		/// The last result of RetrieveData. BindControls makes it the data source of a new bs, so a
		/// fetch shows on screen only after a bind.
		/// </summary>
		private Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfoCollection2 _eventItems;
		/// <summary>
		/// Null until the first BindControls, and RetrieveData uses that null to tell the first
		/// load from a refresh. It is replaced on every bind, and the labels and every action
		/// handler read the selected item from bs.Current.
		/// </summary>
		private System.Windows.Forms.BindingSource bs;
		/// <summary>
		/// The report id used by Show History to fetch the definition and global parameters, and by
		/// RetrieveSignatureReportParameters for the signature labels.
		/// </summary>
		private int reportID = 126;
		/// <summary>
		/// The patient filter that RetrieveData sends. It is set by the patient search or by
		/// leaving the id box, and 0 means no patient. ChangeFilterRadios resets it to 0 on every
		/// mode change.
		/// </summary>
		int pipatientid;
		/// <summary>
		/// Filled by RetrieveSignatureReportParameters. CreateReportParams reads Sig1 to Sig6 from
		/// its first row.
		/// </summary>
		private System.Data.DataSet _dsReportSignatureParams;
		private System.Data.DataSet dsReport;
		private Tortara.Framework.Controls.NStandardCombo cboGroup;
		private Tortara.Framework.Controls.NRadioButton rdoGroups;
		/// <summary>
		/// Shown only for status 3 rows when the user holds the cancel permission, and hidden again
		/// for open rows by BSCurrentChanged.
		/// </summary>
		private Tortara.Framework.Controls.NButton BtnCancelEvent;

		#endregion
		/// <summary>
		/// Filled by CreateReportParams. Its first row supplies the report title, the default sort
		/// settings and the signature count.
		/// </summary>
		private System.Data.DataSet _reportDefinition;

		#region "Construction and Destruction"

		/// <summary>
		/// Only builds the controls. No data or lists are loaded until Display runs.
		/// </summary>
		public SchedulerReviewEvents2()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Disposes the designer container and the components registered in it, then lets the base
		/// form release its own resources.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion

		#region "Windows Form Designer generated code"

		/// <summary>
		/// Creates the three docked panels and their controls, and wires the click, check-change,
		/// leave and grid double-click handlers. The calendar values set here are replaced when
		/// LoadListsandCombos runs, and the grid's columns are added later by InitGrid.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.pnlBottom = new Tortara.Framework.Controls.NPanel();
			this.BtnCancelEvent = new Tortara.Framework.Controls.NButton();
			this.btnClose = new Tortara.Framework.Controls.NButton();
			this.btnUpdateStatus = new Tortara.Framework.Controls.NButton();
			this.btnShowHistory = new Tortara.Framework.Controls.NButton();
			this.btnDelete = new Tortara.Framework.Controls.NButton();
			this.btnReschedule = new Tortara.Framework.Controls.NButton();
			this.btnComplete = new Tortara.Framework.Controls.NButton();
			this.btnEdit = new Tortara.Framework.Controls.NButton();
			this.btnAdd = new Tortara.Framework.Controls.NButton();
			this.pnlTop = new Tortara.Framework.Controls.NPanel();
			this.grpEventCriteria = new Tortara.Framework.Controls.NGroupBox();
			this.grpScheduledUser = new Tortara.Framework.Controls.NGroupBox();
			this.cboGroup = new Tortara.Framework.Controls.NStandardCombo();
			this.rdoGroups = new Tortara.Framework.Controls.NRadioButton();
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
			this.pnlFill = new Tortara.Framework.Controls.NPanel();
			this.grpScheduledEvents = new Tortara.Framework.Controls.NGroupBox();
			this.grdScheduledEvents = new Tortara.Framework.Controls.NGrid();
			this.dataRowTemplate1 = new Xceed.Grid.DataRow();
			this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
			this.pnlMain.SuspendLayout();
			this.pnlBottom.SuspendLayout();
			this.pnlTop.SuspendLayout();
			this.grpEventCriteria.SuspendLayout();
			this.grpScheduledUser.SuspendLayout();
			this.grpEventStatus.SuspendLayout();
			this.grpEventDetails.SuspendLayout();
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
			this.pnlMain.Controls.Add(this.pnlTop);
			this.pnlMain.Controls.Add(this.pnlBottom);
			// 
			// pnlBottom
			// 
			this.pnlBottom.AssociatedLabel = null;
			this.pnlBottom.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.pnlBottom.CanGrowHorizontally = false;
			this.pnlBottom.CanGrowVertically = false;
			this.pnlBottom.Controls.Add(this.BtnCancelEvent);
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
			this.pnlBottom.Required = false;
			this.pnlBottom.Size = new System.Drawing.Size(784, 32);
			this.pnlBottom.TabIndex = 2;
			this.pnlBottom.WidthFactor = 1D;
			// 
			// BtnCancelEvent
			// 
			this.BtnCancelEvent.AssociatedLabel = null;
			this.BtnCancelEvent.AssociatedMenuName = null;
			this.BtnCancelEvent.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.None;
			this.BtnCancelEvent.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnCancelEvent.Location = new System.Drawing.Point(521, 5);
			this.BtnCancelEvent.Name = "BtnCancelEvent";
			this.BtnCancelEvent.Required = false;
			this.BtnCancelEvent.Size = new System.Drawing.Size(82, 23);
			this.BtnCancelEvent.TabIndex = 8;
			this.BtnCancelEvent.Text = "Ca&ncel Event";
			this.BtnCancelEvent.Click += new System.EventHandler(this.BtnCancelEvent_Click);
			// 
			// btnClose
			// 
			this.btnClose.AssociatedLabel = null;
			this.btnClose.AssociatedMenuName = null;
			this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Close;
			this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnClose.Location = new System.Drawing.Point(698, 5);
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
			this.btnUpdateStatus.AssociatedMenuName = null;
			this.btnUpdateStatus.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Edit;
			this.btnUpdateStatus.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnUpdateStatus.Location = new System.Drawing.Point(607, 5);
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
			this.btnShowHistory.AssociatedMenuName = null;
			this.btnShowHistory.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.None;
			this.btnShowHistory.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnShowHistory.Location = new System.Drawing.Point(435, 5);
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
			this.btnDelete.AssociatedMenuName = null;
			this.btnDelete.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Delete;
			this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnDelete.Location = new System.Drawing.Point(349, 5);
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
			this.btnReschedule.AssociatedMenuName = null;
			this.btnReschedule.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Edit;
			this.btnReschedule.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnReschedule.Location = new System.Drawing.Point(263, 5);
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
			this.btnComplete.AssociatedMenuName = null;
			this.btnComplete.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Edit;
			this.btnComplete.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnComplete.Location = new System.Drawing.Point(177, 5);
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
			this.btnEdit.AssociatedMenuName = null;
			this.btnEdit.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Edit;
			this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnEdit.Location = new System.Drawing.Point(91, 5);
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
			this.btnAdd.AssociatedMenuName = null;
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
			// pnlTop
			// 
			this.pnlTop.AssociatedLabel = null;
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
			this.pnlTop.Required = false;
			this.pnlTop.Size = new System.Drawing.Size(784, 241);
			this.pnlTop.TabIndex = 3;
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
			this.grpScheduledUser.Controls.Add(this.cboGroup);
			this.grpScheduledUser.Controls.Add(this.rdoGroups);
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
			// cboGroup
			// 
			this.cboGroup.AssociatedLabel = null;
			this.cboGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboGroup.FormattingEnabled = true;
			this.cboGroup.IsDirty = false;
			this.cboGroup.Location = new System.Drawing.Point(306, 13);
			this.cboGroup.Name = "cboGroup";
			this.cboGroup.Required = false;
			this.cboGroup.Size = new System.Drawing.Size(145, 21);
			this.cboGroup.TabIndex = 7;
			// 
			// rdoGroups
			// 
			this.rdoGroups.AssociatedLabel = null;
			this.rdoGroups.IsDirty = false;
			this.rdoGroups.Location = new System.Drawing.Point(246, 16);
			this.rdoGroups.Name = "rdoGroups";
			this.rdoGroups.Required = false;
			this.rdoGroups.Size = new System.Drawing.Size(63, 18);
			this.rdoGroups.TabIndex = 6;
			this.rdoGroups.Text = "Group:";
			this.rdoGroups.CheckedChanged += new System.EventHandler(this.rdoGroups_CheckedChanged);
			// 
			// lblPatientNameText
			// 
			this.lblPatientNameText.AssociatedLabel = null;
			this.lblPatientNameText.AutoSize = true;
			this.lblPatientNameText.IsDataLabel = false;
			this.lblPatientNameText.Location = new System.Drawing.Point(246, 42);
			this.lblPatientNameText.Name = "lblPatientNameText";
			this.lblPatientNameText.Required = false;
			this.lblPatientNameText.Size = new System.Drawing.Size(0, 13);
			this.lblPatientNameText.TabIndex = 5;
			// 
			// btnFindPatient
			// 
			this.btnFindPatient.AssociatedLabel = null;
			this.btnFindPatient.AssociatedMenuName = null;
			this.btnFindPatient.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.None;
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
			this.txtPatientId.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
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
			this.txtPatientId.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.AlphaNumeric;
			this.txtPatientId.UnderlineYOffset = 0;
			this.txtPatientId.Leave += new System.EventHandler(this.txtPatientId_Leave);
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
			this.cboScheduledStaff.SelectedIndexChanged += new System.EventHandler(this.cboScheduledStaff_SelectedIndexChanged);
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
			this.optPatient.CheckedChanged += new System.EventHandler(this.optPatient_CheckedChanged);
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
			this.optStaff.CheckedChanged += new System.EventHandler(this.optStaff_CheckedChanged);
			// 
			// btnClearCriteria
			// 
			this.btnClearCriteria.AssociatedLabel = null;
			this.btnClearCriteria.AssociatedMenuName = null;
			this.btnClearCriteria.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.None;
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
			this.cmdRefresh.AssociatedMenuName = null;
			this.cmdRefresh.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.None;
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
			this.chkEventStatus.SelectedIndexChanged += new System.EventHandler(this.chkEventStatus_SelectedIndexChanged);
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
			// 
			// dteToDate
			// 
			this.dteToDate.AssociatedLabel = null;
			this.dteToDate.BindableValue = new System.DateTime(2005, 3, 24, 0, 0, 0, 0);
			this.dteToDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
			this.dteToDate.DropDownCalendar.Name = "";
			this.dteToDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
			this.dteToDate.DropDownCalendar.TabIndex = 0;
			this.dteToDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Free;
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
			// 
			// dteFromDate
			// 
			this.dteFromDate.AssociatedLabel = null;
			this.dteFromDate.BindableValue = new System.DateTime(2006, 7, 28, 0, 0, 0, 0);
			this.dteFromDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
			this.dteFromDate.DropDownCalendar.Name = "";
			this.dteFromDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
			this.dteFromDate.DropDownCalendar.TabIndex = 0;
			this.dteFromDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Free;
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
			// 
			// lblEventScopeCriteria
			// 
			this.lblEventScopeCriteria.AssociatedLabel = null;
			this.lblEventScopeCriteria.IsDataLabel = false;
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
			this.lblEventType.IsDataLabel = false;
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
			this.lblToDate.IsDataLabel = false;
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
			this.lblFromDate.IsDataLabel = false;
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
			this.lblAttendeeList.IsDataLabel = false;
			this.lblAttendeeList.Location = new System.Drawing.Point(91, 64);
			this.lblAttendeeList.Name = "lblAttendeeList";
			this.lblAttendeeList.Required = false;
			this.lblAttendeeList.Size = new System.Drawing.Size(671, 13);
			this.lblAttendeeList.TabIndex = 17;
			// 
			// lblAttendeeListName
			// 
			this.lblAttendeeListName.AssociatedLabel = null;
			this.lblAttendeeListName.IsDataLabel = false;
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
			this.lblRecurrence.IsDataLabel = false;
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
			this.lblPatientFlag.IsDataLabel = false;
			this.lblPatientFlag.Location = new System.Drawing.Point(728, 20);
			this.lblPatientFlag.Name = "lblPatientFlag";
			this.lblPatientFlag.Required = false;
			this.lblPatientFlag.Size = new System.Drawing.Size(38, 13);
			this.lblPatientFlag.TabIndex = 14;
			// 
			// lblRecurrenceName
			// 
			this.lblRecurrenceName.AssociatedLabel = null;
			this.lblRecurrenceName.IsDataLabel = false;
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
			this.lblPatientFlagName.IsDataLabel = false;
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
			this.lblEventStatus.IsDataLabel = false;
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
			this.lblEventScope.IsDataLabel = false;
			this.lblEventScope.Location = new System.Drawing.Point(565, 20);
			this.lblEventScope.Name = "lblEventScope";
			this.lblEventScope.Required = false;
			this.lblEventScope.Size = new System.Drawing.Size(82, 13);
			this.lblEventScope.TabIndex = 10;
			// 
			// lblEventStatusName
			// 
			this.lblEventStatusName.AssociatedLabel = null;
			this.lblEventStatusName.IsDataLabel = false;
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
			this.lblEventScopeName.IsDataLabel = false;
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
			this.lblResponsibleStaff.IsDataLabel = false;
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
			this.lblAssignedBy.IsDataLabel = false;
			this.lblAssignedBy.Location = new System.Drawing.Point(343, 20);
			this.lblAssignedBy.Name = "lblAssignedBy";
			this.lblAssignedBy.Required = false;
			this.lblAssignedBy.Size = new System.Drawing.Size(148, 13);
			this.lblAssignedBy.TabIndex = 6;
			// 
			// lblResponsibleStaffName
			// 
			this.lblResponsibleStaffName.AssociatedLabel = null;
			this.lblResponsibleStaffName.IsDataLabel = false;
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
			this.lblAssignedByName.IsDataLabel = false;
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
			this.lblEndDateTime.IsDataLabel = false;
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
			this.lblStartDateTime.IsDataLabel = false;
			this.lblStartDateTime.Location = new System.Drawing.Point(91, 20);
			this.lblStartDateTime.Name = "lblStartDateTime";
			this.lblStartDateTime.Required = false;
			this.lblStartDateTime.Size = new System.Drawing.Size(153, 13);
			this.lblStartDateTime.TabIndex = 2;
			// 
			// lblEndDateTimeName
			// 
			this.lblEndDateTimeName.AssociatedLabel = null;
			this.lblEndDateTimeName.IsDataLabel = false;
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
			this.lblStartDateTimeName.IsDataLabel = false;
			this.lblStartDateTimeName.Location = new System.Drawing.Point(10, 20);
			this.lblStartDateTimeName.Name = "lblStartDateTimeName";
			this.lblStartDateTimeName.Required = false;
			this.lblStartDateTimeName.Size = new System.Drawing.Size(88, 15);
			this.lblStartDateTimeName.TabIndex = 0;
			this.lblStartDateTimeName.Text = "Start Date/Time:";
			// 
			// pnlFill
			// 
			this.pnlFill.AssociatedLabel = null;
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
			this.pnlFill.Required = false;
			this.pnlFill.Size = new System.Drawing.Size(784, 217);
			this.pnlFill.TabIndex = 4;
			this.pnlFill.WidthFactor = 1D;
			// 
			// grpScheduledEvents
			// 
			this.grpScheduledEvents.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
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
			this.grdScheduledEvents.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.grdScheduledEvents.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.grdScheduledEvents.DataRowTemplate = this.dataRowTemplate1;
			this.grdScheduledEvents.FixedHeaderRows.Add(this.columnManagerRow1);
			this.grdScheduledEvents.Location = new System.Drawing.Point(8, 19);
			this.grdScheduledEvents.Name = "grdScheduledEvents";
			this.grdScheduledEvents.ReadOnly = true;
			this.grdScheduledEvents.RowSelectorPane.Visible = false;
			this.grdScheduledEvents.SelectionBackColor = System.Drawing.Color.SteelBlue;
			this.grdScheduledEvents.SelectionMode = System.Windows.Forms.SelectionMode.One;
			this.grdScheduledEvents.Size = new System.Drawing.Size(751, 182);
			this.grdScheduledEvents.TabIndex = 0;
			this.grdScheduledEvents.UIStyle = Xceed.UI.UIStyle.System;
			this.grdScheduledEvents.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.grdScheduledEvents_MouseDoubleClick);
			// 
			// SchedulerReviewEvents2
			// 
			this.Name = "SchedulerReviewEvents2";
			this.pnlMain.ResumeLayout(false);
			this.pnlBottom.ResumeLayout(false);
			this.pnlTop.ResumeLayout(false);
			this.grpEventCriteria.ResumeLayout(false);
			this.grpScheduledUser.ResumeLayout(false);
			this.grpScheduledUser.PerformLayout();
			this.grpEventStatus.ResumeLayout(false);
			this.grpEventDetails.ResumeLayout(false);
			this.pnlFill.ResumeLayout(false);
			this.grpScheduledEvents.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdScheduledEvents)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		#region "Public Interface Members"

		/// <summary>
		/// Loads the whole screen in one pass. Every exception is rethrown as a TortaraException
		/// carrying this method on its call stack, so the caller, not this form, shows the error.
		/// </summary>
		public override void Display(params string[] arguments)
		{
			const string DISPLAYMETHOD = "Display";

			try
			{
				// bIsLoading suppresses the radio and list handlers while controls are filled.
				// Note that LoadListsandCombos already clears it before RetrieveData runs.
				bIsLoading = true;
				// The main panel stays hidden while combos, data and the grid are built. The
				// finally block shows it again even if loading throws.
				this.pnlMain.Visible = false;
				// Combos must be loaded first, because RetrieveData reads their selected values as
				// filter criteria.
				LoadListsandCombos();
				// bs is still null at this point, so this call only fills _eventItems and does not
				// bind anything.
				RetrieveData();
				// Grid columns are defined before BindControls assigns the data source, so the
				// grid binds to these columns rather than generating its own.
				InitGrid();
				// Creates the first bs. From here on, refreshes through RetrieveData rebind by
				// themselves.
				BindControls();
				bIsLoading = false;
			}
			catch(TortaraException ndae)
			{
				// A framework exception is passed on with this class and method added to its call
				// stack, so the chain of callers can be read from the error.
				ndae.CallStack.Push(CLASS_NAME, DISPLAYMETHOD);
				throw ndae;
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				// SQL errors are wrapped in their own branch, with the same empty message and
				// context as any other exception.
				throw new TortaraException("", CLASS_NAME, DISPLAYMETHOD, sqlexc);
			}
			catch(Exception exc)
			{
				throw new TortaraException("", CLASS_NAME, DISPLAYMETHOD, exc);
			}
			finally
			{
				// Runs on success and on failure, so a failed load leaves the panel visible with
				// whatever had been loaded before the error.
				pnlMain.Visible = true;
			}
		}

		/// <summary>
		/// Reads the criteria controls, calls the scheduler service, and stores the result in
		/// _eventItems. After the first bind it also rebinds and refreshes button state. Errors are
		/// wrapped and rethrown, so each calling handler decides how to show them.
		/// </summary>
		public void RetrieveData()
		{
			const string RETRIEVEMETHOD = "RetrieveData";

			try
			{
				// The wait cursor is restored in finally, even when parsing a date or the service
				// call throws.
				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

				System.DateTime startDate;
				System.DateTime endDate;
				int userID;
				int event_object_id;
				int eventScope;
				string status_list;
				int statusCount;
				int patient_id;
				int group_id;

				// Defaults cover one year back and one year forward from now. They are used only
				// when the matching date box is empty.
				startDate = System.DateTime.Now.AddYears(-1);
				endDate = System.DateTime.Now.AddYears(1);
				// Zero is the value sent for user, scope, type and group whenever the matching
				// control has no real selection.
				userID = 0;
				eventScope = 0;
				// The patient filter comes from the last patient search or typed id, not from the
				// text box. Clearing the radios resets it to 0.
				patient_id = pipatientid;
				event_object_id = 0;
				group_id = 0;

				if (dteToDate.Text.Length > 0)
				{
					// The To box text is parsed with Convert.ToDateTime, which uses the current
					// culture. Text that does not parse throws a FormatException, which is wrapped
					// below.
					endDate = System.Convert.ToDateTime(dteToDate.Text);
				}

				if (dteFromDate.Text.Length > 0)
				{
					startDate = System.Convert.ToDateTime(dteFromDate.Text);
				}
				else
				{
					// Writing the default back shows the user the start of the range actually
					// queried. An empty To box keeps its one-year-forward default without being
					// filled in.
					dteFromDate.Value = startDate;
				}

				// The checked list returns selected indices as a comma-delimited string, possibly
				// with a trailing comma. For example, "1,2," trims to "1,2", splits into two
				// entries, and statusCount becomes 2.
				status_list = chkEventStatus.SelectedIndicesList;
				// If no status is checked, the list is empty, and splitting an empty string still
				// yields one element. In that case statusCount is 1, not 0.
				status_list = status_list.TrimEnd(',');
				string[] statusArray = status_list.Split(',');
				statusCount = statusArray.Length;

				// Index 0 of the scope, staff and type combos is treated as "no filter" and leaves
				// the id at 0. Only a later row sends a real id.
				if (cboEventScope.SelectedIndex > 0)
				{
					eventScope = System.Convert.ToInt32(cboEventScope.SelectedValue);
				}

				if (cboScheduledStaff.SelectedIndex > 0)
				{
					userID = System.Convert.ToInt32(cboScheduledStaff.SelectedValue);
				}

				if (cboEventType.SelectedIndex > 0)
				{
					event_object_id = System.Convert.ToInt32(cboEventType.SelectedValue);
				}

				// The group combo is bound without a leading "all" row and starts with no
				// selection. A DBNull selection therefore means no group filter.
				if(cboGroup.SelectedValue != System.DBNull.Value)
				{
					group_id = System.Convert.ToInt32(cboGroup.SelectedValue);
				}
				else
				{
					group_id = 0;
				}

				// The service call runs on a thread-pool task and is awaited with .Result. This
				// keeps it off the UI synchronization context, so the blocking wait cannot
				// deadlock on that context. The UI thread still waits until the call returns.
				_eventItems = System.Threading.Tasks.Task.Run(() => SchedEventItemInfoCollectionServiceWrapper.GetSchedEventItem2Collection(startDate, endDate, userID, event_object_id, eventScope, status_list, statusCount, patient_id, ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID, group_id)).Result;

				// On the first load from Display, bs is still null, so binding happens later in
				// Display itself. Later refreshes rebuild the binding source here and reapply
				// button state for the new current row.
				if(bs != null)
				{
					// Rebinding creates a new bs over the new collection, so grid selection starts
					// over. BSCurrentChanged is then called directly, so the buttons match the new
					// bs.Current even if no CurrentChanged event was raised.
					BindControls();
					BSCurrentChanged();
				}
			}
			catch (TortaraException ndae)
			{
				ndae.CallStack.Push(CLASS_NAME, RETRIEVEMETHOD);
				throw ndae;
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				throw new TortaraException("", CLASS_NAME, RETRIEVEMETHOD, sqlexc);
			}
			catch(Exception exc)
			{
				throw new TortaraException("", CLASS_NAME, RETRIEVEMETHOD, exc);
			}
			finally
			{
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}
		}

		#endregion

		#region "Private Methods"

		/// <summary>
		/// Fills every criteria control and sets its starting value. It runs once from Display
		/// before RetrieveData, and it clears bIsLoading at its end.
		/// </summary>
		private void LoadListsandCombos()
		{
			const string LOADMETHOD = "LoadListsandCombos";

			try
			{

                // Code-table ids 87, 86, 119 and 109 select the event type, scope, status and
                // group lists respectively, as labelled below.
                ctCodeTables = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).CodeTables;
                //Event Types
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboEventType, 87, true, false);
                // Whether this leaves the combo at index -1 or 0, RetrieveData sends 0 for the
                // type, because it reads only indices above 0.
                cboEventType.SelectedValue = System.DBNull.Value;

                // Event Scope
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboEventScope, 86, true, false);

				// Event status
                ctCodeTables.BindListControl(new DataView(), chkEventStatus, 119);
				// By default, statuses at indices 1 and 2 are checked. Clear Criteria restores the
				// same pair.
				chkEventStatus.SelectedIndicesList = "1,2";

				//Group
				ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboGroup, 109, false, true);
				cboGroup.SelectedIndex = -1;

				// User
				string filterString = "corporate_user=0";
				// Fills the staff combo from common_user_profile_v, using id as the value and
				// full_name as the text, and keeps only rows where corporate_user is 0.
				Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "full_name", "common_user_profile_v", cboScheduledStaff, filterString, true, false);
				// The filter starts on the signed-in user. If that user is not in the
				// non-corporate list, the combo text stays empty and the "(All)" entry is chosen
				// instead.
				cboScheduledStaff.SelectedValue = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID;

				if (cboScheduledStaff.Text == "")
					cboScheduledStaff.SelectedIndex = cboScheduledStaff.FindString("(All)");

				// Staff is the starting filter mode, so the patient and group inputs start
				// disabled.
				cboScheduledStaff.Enabled = optStaff.Checked = true;
				txtPatientId.Text = "";
				txtPatientId.Enabled = btnFindPatient.Enabled = false;
				cboGroup.Enabled = false;

				// The From date starts empty, so RetrieveData fills it with its one-year-back
				// default. The To date starts at the application's current date.
				dteFromDate.BindableValue = System.DBNull.Value;
				dteToDate.Value = MainSDIForm.CurrentDate;
				bIsLoading = false;
			}
			catch (TortaraException ndae)
			{
				ndae.CallStack.Push(CLASS_NAME, LOADMETHOD);
				throw ndae;
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				throw new TortaraException("", CLASS_NAME, LOADMETHOD, sqlexc);
			}
			catch(Exception exc)
			{
				throw new TortaraException("", CLASS_NAME, LOADMETHOD, exc);
			}
		}

		/// <summary>
		/// Creates a fresh BindingSource over _eventItems, points the grid at it, and binds seven
		/// detail labels to properties of its current item. lblPatientFlag and lblRecurrence are
		/// not bound here, because BSCurrentChanged writes them as Yes, No or a dash.
		/// </summary>
		private void BindControls()
		{
			string BINDMETHOD = "BindControls";

			try
			{
				// A new BindingSource is created on every bind and its CurrentChanged handler is
				// attached to it. The grid and detail labels all point at the new instance
				// afterwards.
				bs = new System.Windows.Forms.BindingSource();
				// Attached before DataSource is set, so any current-item change raised by the
				// assignment already reaches BSCurrentChanged.
				bs.CurrentChanged += new System.EventHandler(bs_CurrentChanged);
				bs.DataSource = _eventItems;

				// BindGrid reads the field bs, so it must run after the assignment above. With bs
				// still null it would leave the grid unbound.
				BindGrid();

				// Labels are blanked before rebinding, so an empty result set leaves no text from
				// the previous row.
				lblStartDateTime.Text = "";
				lblEndDateTime.Text = "";
				lblAssignedBy.Text = "";
				lblResponsibleStaff.Text = "";
				lblEventScope.Text = "";
				lblEventStatus.Text = "";
				lblAttendeeList.Text = "";

				// Bindings are cleared before being added, because adding a second "Text" binding
				// to the same control would throw.
				lblStartDateTime.DataBindings.Clear();
				lblStartDateTime.DataBindings.Add("Text",bs,"StartDueDateTime");
				lblEndDateTime.DataBindings.Clear();
				lblEndDateTime.DataBindings.Add("Text",bs,"EndDueDateTime");
				lblAssignedBy.DataBindings.Clear();
				lblAssignedBy.DataBindings.Add("Text",bs,"AssignedByName");
				lblResponsibleStaff.DataBindings.Clear();
				lblResponsibleStaff.DataBindings.Add("Text",bs,"ResponsibleStaffName");
				lblEventScope.DataBindings.Clear();
				lblEventScope.DataBindings.Add("Text",bs,"EventScopeDescription");
				lblAttendeeList.DataBindings.Clear();
				lblAttendeeList.DataBindings.Add("Text",bs,"DisplayAttendeeList");
				lblEventStatus.DataBindings.Clear();
				// BSCurrentChanged writes lblEventStatus after this binding is set, and it puts
				// Overdue in place of the description for overdue items.
				lblEventStatus.DataBindings.Add("Text",bs,"StatusDescription");

			}
			catch (TortaraException ndae)
			{
				ndae.CallStack.Push(CLASS_NAME, BINDMETHOD);
				throw ndae;
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				throw new TortaraException("", CLASS_NAME, BINDMETHOD, sqlexc);
			}
			catch(Exception exc)
			{
				throw new TortaraException("", CLASS_NAME, BINDMETHOD, exc);
			}
		}

		/// <summary>
		/// Points the grid at the current bs. It is called only from BindControls, right after bs
		/// has been replaced.
		/// </summary>
		private void BindGrid()
		{
			string BINDMETHOD = "BindGrid";

			try
			{

				if(bs != null)
				{
					// The grid follows bs, so grid selection moves bs.Current and raises
					// CurrentChanged.
					grdScheduledEvents.DataBindings.Clear();
					grdScheduledEvents.DataSource = bs;
				}

			}
			catch (TortaraException ndae)
			{
				ndae.CallStack.Push(CLASS_NAME, BINDMETHOD);
				throw ndae;
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				throw new TortaraException("", CLASS_NAME, BINDMETHOD, sqlexc);
			}
			catch(Exception exc)
			{
				throw new TortaraException("", CLASS_NAME, BINDMETHOD, exc);
			}
		}

		/// <summary>
		/// Builds the grid's column set before the first bind. Each DataBoundColumn is created with
		/// an item property name, and the later binding to bs fills the column by that name.
		/// </summary>
		private void InitGrid()
		{
			
			string INITMETHOD = "InitGrid";

			try
			{
				// Every property of the item gets a column so the grid can bind it, but only five
				// columns are shown. Each column's header text comes from its property name.
				DataBoundColumn coloverdue = new DataBoundColumn("Overdue");
				DataBoundColumn colstart_due_datetime = new DataBoundColumn("StartDueDateTime");
				DataBoundColumn colend_due_datetime = new DataBoundColumn("EndDueDateTime");
				DataBoundColumn colstatus_id = new DataBoundColumn("StatusId");
				DataBoundColumn colstatus_description = new DataBoundColumn("StatusDescription");
				DataBoundColumn colsched_event_instance_id = new DataBoundColumn("EventInstanceId");
				DataBoundColumn colfirst_event_item_start_due_date = new DataBoundColumn("FirstEventItemStartDueDate");
				DataBoundColumn colfirst_event_item_end_due_date = new DataBoundColumn("FirstEventItemEndDueDate");
				DataBoundColumn colsched_event_object_id = new DataBoundColumn("ScheduledEventObjectId");
				DataBoundColumn colsched_event_object_desc = new DataBoundColumn("ScheduledEventObjectDescription");
				DataBoundColumn colevent_category_id = new DataBoundColumn("EventCategoryId");
				DataBoundColumn colevent_category_description = new DataBoundColumn("EventCategoryDescription");
				DataBoundColumn colevent_scope_id = new DataBoundColumn("EventScopeId");
				DataBoundColumn colscope_description = new DataBoundColumn("EventScopeDescription");
				DataBoundColumn colrecurrence_id = new DataBoundColumn("RecurrenceId");
				DataBoundColumn colrecurrence_type_id = new DataBoundColumn("RecurrenceTypeId");
				DataBoundColumn colrecurrence_category_id = new DataBoundColumn("RecurrenceCategoryId");
				DataBoundColumn colend_of_recurrence = new DataBoundColumn("EndOfRecurrence");
				DataBoundColumn colrecurs_for = new DataBoundColumn("RecursFor");
				DataBoundColumn coldaily_detail_day = new DataBoundColumn("DailyDetailDay");
				DataBoundColumn colsunday = new DataBoundColumn("Sunday");
				DataBoundColumn colmonday = new DataBoundColumn("Monday");
				DataBoundColumn coltuesday = new DataBoundColumn("Tuesday");
				DataBoundColumn colwednesday = new DataBoundColumn("Wednesday");
				DataBoundColumn colthursday = new DataBoundColumn("Thursday");
				DataBoundColumn colfriday = new DataBoundColumn("Friday");
				DataBoundColumn colsaturday = new DataBoundColumn("Saturday");
				DataBoundColumn colmonthly_detail_day = new DataBoundColumn("MonthlyDetailDay");
				DataBoundColumn colmonthly_detail_specific_day_of_the_week = new DataBoundColumn("MonthlyDetailSpecificDayOfTheWeek");
				DataBoundColumn colmonthly_detail_day_of_the_week = new DataBoundColumn("MonthlyDetailDayOfTheWeek");
				DataBoundColumn colyearly_detail_day = new DataBoundColumn("YearlyDetailDay");
				DataBoundColumn colyearly_detail_month = new DataBoundColumn("YearlyDetailMonth");
				DataBoundColumn colyearly_detail_specific_day_of_the_week = new DataBoundColumn("YearlyDetailSpecificDayOfTheWeek");
				DataBoundColumn colyearly_detail_day_of_the_week = new DataBoundColumn("YearlyDetailDayOfTheWeek");
				DataBoundColumn colrecurrence_override_setting = new DataBoundColumn("RecurrenceOverrideSetting");
				DataBoundColumn coltime_option = new DataBoundColumn("TimeSelectionOption");
				DataBoundColumn colmax_allowed = new DataBoundColumn("MaxEventAllowed");
				DataBoundColumn colhas_followup = new DataBoundColumn("HasFollowUp");
				DataBoundColumn colfollowup_sched_event_object_id = new DataBoundColumn("FollowupScheduleEventObjectId");
				DataBoundColumn colsend_reminder = new DataBoundColumn("SendReminder");
				DataBoundColumn colreminder_severity_id = new DataBoundColumn("ReminderSeverityId");
				DataBoundColumn colreminder_type_id = new DataBoundColumn("ReminderTypeId");
				DataBoundColumn colreminder_type_ids = new DataBoundColumn("ReminderTypesList");
				DataBoundColumn colnumber_of_days_for_reminder_expiry = new DataBoundColumn("SendNumberOfDaysForReminderExpiryReminder");
				DataBoundColumn colnumber_of_days_prior_to_event_display_reminder = new DataBoundColumn("NumberOfDaysPriorToEventDisplayReminder");
				DataBoundColumn colpopup_time_in_minutes = new DataBoundColumn("PopupTime");
				DataBoundColumn colreminder_override_setting = new DataBoundColumn("SendReminderOverrideSettingReminder");
				DataBoundColumn colsend_email = new DataBoundColumn("SendEmail");
				DataBoundColumn colnumber_of_days_prior_to_event_send_email = new DataBoundColumn("NumberOfDaysPriorToEventSendEmail");
				DataBoundColumn colemail_override_setting = new DataBoundColumn("EmailOverrideSetting");
				DataBoundColumn colremind_responsible_staff = new DataBoundColumn("RemindResponsibleStaff");
				DataBoundColumn colcomment_text = new DataBoundColumn("CommentText");
				DataBoundColumn colsubstituted_comment_text = new DataBoundColumn("SubstitutedCommentText");
				DataBoundColumn colcomment_override_setting = new DataBoundColumn("CommentOverrideSetting");
				DataBoundColumn colassigned_by_id = new DataBoundColumn("AssignedById");
				DataBoundColumn colassigned_by_name = new DataBoundColumn("AssignedByName");
				DataBoundColumn coluser_id = new DataBoundColumn("ResponsibleUserId");
				DataBoundColumn colresponsible_staff_name = new DataBoundColumn("ResponsibleStaffName");
				DataBoundColumn colevent_item_queue_id = new DataBoundColumn("EventItemQueueId");
				DataBoundColumn coladd_permission =  new DataBoundColumn("AddPermission");
				DataBoundColumn coledit_permission =  new DataBoundColumn("EditPermission");
				DataBoundColumn coldelete_permission =  new DataBoundColumn("DeletePermission");
				DataBoundColumn coldisplay_attendee_list = new DataBoundColumn("DisplayAttendeeList");
				DataBoundColumn colattendeescollection = new DataBoundColumn("AttendeeCollection");
				DataBoundColumn colack = new DataBoundColumn("Acknowledge");
				DataBoundColumn coldispseq = new DataBoundColumn("DisplaySequence");
				DataBoundColumn colhesmulti = new DataBoundColumn("HasMultipleAttendees");
				DataBoundColumn colnumforexpiry = new DataBoundColumn("NumberOfDaysForReminderExpiry");
				DataBoundColumn colremoverride = new DataBoundColumn("ReminderOverrideSetting");
				DataBoundColumn colattendeelistId = new DataBoundColumn("AttendeeListId");
				DataBoundColumn colsaasguid = new DataBoundColumn("SaasGuid");

				// The order of these additions is the display order, so Overdue, the two due
				// dates, Event Type and Attendee List come first.
				grdScheduledEvents.Columns.Add(coloverdue);
				grdScheduledEvents.Columns.Add(colstart_due_datetime);
				grdScheduledEvents.Columns.Add(colend_due_datetime);
				grdScheduledEvents.Columns.Add(colsched_event_object_desc);
				grdScheduledEvents.Columns.Add(coldisplay_attendee_list);
				grdScheduledEvents.Columns.Add(colstatus_id);
				grdScheduledEvents.Columns.Add(colstatus_description);
				grdScheduledEvents.Columns.Add(colsched_event_instance_id);
				grdScheduledEvents.Columns.Add(colfirst_event_item_start_due_date);
				grdScheduledEvents.Columns.Add(colfirst_event_item_end_due_date);
				grdScheduledEvents.Columns.Add(colsched_event_object_id);
				grdScheduledEvents.Columns.Add(colevent_category_id);
				grdScheduledEvents.Columns.Add(colevent_category_description);
				grdScheduledEvents.Columns.Add(colevent_scope_id);
				grdScheduledEvents.Columns.Add(colscope_description);
				grdScheduledEvents.Columns.Add(colrecurrence_id);
				grdScheduledEvents.Columns.Add(colrecurrence_type_id);
				grdScheduledEvents.Columns.Add(colrecurrence_category_id);
				grdScheduledEvents.Columns.Add(colend_of_recurrence);
				grdScheduledEvents.Columns.Add(colrecurs_for);
				grdScheduledEvents.Columns.Add(coldaily_detail_day);
				grdScheduledEvents.Columns.Add(colsunday);
				grdScheduledEvents.Columns.Add(colmonday);
				grdScheduledEvents.Columns.Add(coltuesday);
				grdScheduledEvents.Columns.Add(colwednesday);
				grdScheduledEvents.Columns.Add(colthursday);
				grdScheduledEvents.Columns.Add(colfriday);
				grdScheduledEvents.Columns.Add(colsaturday);
				grdScheduledEvents.Columns.Add(colmonthly_detail_day);
				grdScheduledEvents.Columns.Add(colmonthly_detail_specific_day_of_the_week);
				grdScheduledEvents.Columns.Add(colmonthly_detail_day_of_the_week);
				grdScheduledEvents.Columns.Add(colyearly_detail_day);
				grdScheduledEvents.Columns.Add(colyearly_detail_month);
				grdScheduledEvents.Columns.Add(colyearly_detail_specific_day_of_the_week);
				grdScheduledEvents.Columns.Add(colyearly_detail_day_of_the_week);
				grdScheduledEvents.Columns.Add(colrecurrence_override_setting);
				grdScheduledEvents.Columns.Add(coltime_option);
				grdScheduledEvents.Columns.Add(colmax_allowed);
				grdScheduledEvents.Columns.Add(colhas_followup);
				grdScheduledEvents.Columns.Add(colfollowup_sched_event_object_id);
				grdScheduledEvents.Columns.Add(colsend_reminder);
				grdScheduledEvents.Columns.Add(colreminder_severity_id);
				grdScheduledEvents.Columns.Add(colreminder_type_id);
				grdScheduledEvents.Columns.Add(colreminder_type_ids);
				grdScheduledEvents.Columns.Add(colnumber_of_days_for_reminder_expiry);
				grdScheduledEvents.Columns.Add(colnumber_of_days_prior_to_event_display_reminder);
				grdScheduledEvents.Columns.Add(colpopup_time_in_minutes);
				grdScheduledEvents.Columns.Add(colreminder_override_setting);
				grdScheduledEvents.Columns.Add(colsend_email);
				grdScheduledEvents.Columns.Add(colnumber_of_days_prior_to_event_send_email);
				grdScheduledEvents.Columns.Add(colemail_override_setting);
				grdScheduledEvents.Columns.Add(colremind_responsible_staff);
				grdScheduledEvents.Columns.Add(colcomment_text);
				grdScheduledEvents.Columns.Add(colsubstituted_comment_text);
				grdScheduledEvents.Columns.Add(colcomment_override_setting);
				grdScheduledEvents.Columns.Add(colassigned_by_id);
				grdScheduledEvents.Columns.Add(colassigned_by_name);
				grdScheduledEvents.Columns.Add(coluser_id);
				grdScheduledEvents.Columns.Add(colresponsible_staff_name);
				grdScheduledEvents.Columns.Add(colevent_item_queue_id);
				grdScheduledEvents.Columns.Add(coladd_permission);
				grdScheduledEvents.Columns.Add(coledit_permission);
				grdScheduledEvents.Columns.Add(coldelete_permission);
				grdScheduledEvents.Columns.Add(colattendeescollection);
				grdScheduledEvents.Columns.Add(colack);
				grdScheduledEvents.Columns.Add(coldispseq);
				grdScheduledEvents.Columns.Add(colhesmulti);
				grdScheduledEvents.Columns.Add(colnumforexpiry);
				grdScheduledEvents.Columns.Add(colremoverride);
				grdScheduledEvents.Columns.Add(colattendeelistId);
				grdScheduledEvents.Columns.Add(colsaasguid);

				// All columns are hidden first, and then only the chosen ones are made visible
				// below.
				foreach(DataBoundColumn col in grdScheduledEvents.Columns)
				{
					col.Visible = false;
				}

				//added for rendering a graphic in the overdue column
				ImageViewer imgViewer = new ImageViewer(15,15);
				// The Overdue cell shows the "overdue" icon for value 1 and the "notoverdue" icon
				// for value 0.
				imgViewer.addImage(1, ResourceManagment.GetIcon("overdue"));
				imgViewer.addImage(0, ResourceManagment.GetIcon("notoverdue"));


				coloverdue.Visible = true;
				coloverdue.Title = "Overdue";
				// The five visible widths add up to 50 + 110 + 110 + 140 + 320 = 730, which is
				// within the 751 width the designer gives the grid.
				coloverdue.Width = 50;
				 // With this viewer, the Overdue cell draws the icon registered for its value
				 // rather than the value itself.
				 coloverdue.CellViewer = imgViewer;




				colstart_due_datetime.Visible = true;
				colstart_due_datetime.Title = "Start Due Date/Time";
				colstart_due_datetime.Width = 110;

				colend_due_datetime.Visible = true;
				colend_due_datetime.Title = "End Due Date/Time";
				colend_due_datetime.Width = 110;

				// The Event Type column shows the event object description from the row, not the
				// category description.
				colsched_event_object_desc.Visible = true;
				colsched_event_object_desc.Title = "Event Type";
				colsched_event_object_desc.Width = 140;

				// The Attendee List column shows the same DisplayAttendeeList text that
				// lblAttendeeList is bound to.
				coldisplay_attendee_list.Visible = true;
				coldisplay_attendee_list.Title = "Attendee List";
				coldisplay_attendee_list.Width = 320;


			}
			catch (TortaraException ndae)
			{
				ndae.CallStack.Push(CLASS_NAME, INITMETHOD);
				throw ndae;
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				throw new TortaraException("", CLASS_NAME, INITMETHOD, sqlexc);
			}
			catch(Exception exc)
			{
				throw new TortaraException("", CLASS_NAME, INITMETHOD, exc);
			}
		}

		public override void RefreshScreen()
		{
		}

		/// <summary>
		/// This method sets the detail labels and enables action buttons for the current row. It
		/// runs after every data refresh and on every row change.
		/// </summary>
		private void BSCurrentChanged()
		{
			string BSCURRENTCHANGEDMETHOD = "BSCurrentChanged";

			try
			{
				// The cast assumes bs holds SchedEventItemInfo objects. An empty list or no
				// selection gives a null Current, which takes the null branches below.
				Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfo item = (Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfo)this.bs.Current;
				if(item != null)
				{
					// An overdue item shows "Overdue" in place of its status description.
					if(item.Overdue)
						lblEventStatus.Text = "Overdue";
					else
						lblEventStatus.Text = item.StatusDescription;

					// The Patient Flag label shows the item's SendReminder setting as Yes or No.
					if(item.SendReminder == true)
						lblPatientFlag.Text = "Yes";
					else
						lblPatientFlag.Text = "No";

					// Any recurrence type above 0 counts as a recurring event.
					if(item.RecurrenceTypeId > 0)
						lblRecurrence.Text = "Yes";
					else
						lblRecurrence.Text = "No";
				}
				else
				{
					// A dash marks that no row is current, which keeps it distinct from an item
					// whose answer is No.
					lblPatientFlag.Text = "-";
					lblRecurrence.Text = "-";
				}

				// With no current row, every row action is disabled.
				if (item == null)
				{

					// The six row actions go disabled. Add and Close are not changed here, so a
					// new event can still be added to an empty list.
					btnEdit.Enabled = btnComplete.Enabled = btnReschedule.Enabled = btnDelete.Enabled = btnUpdateStatus.Enabled = btnShowHistory.Enabled = false;
				}
				else if(item.StatusId == (short)4 || item.StatusId == (short)3 || item.StatusId == (short)5 || item.StatusId == (short)6 || (item.EventScopeId == (short)2 && item.ResponsibleUserId != ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID))
				{
					// The six row actions other than History go disabled here. For example,
					// StatusId 1 with scope 2, owned by the signed-in user, goes to the open
					// branch below, while the same item owned by another user lands here.
					btnEdit.Enabled = btnComplete.Enabled = btnReschedule.Enabled = btnDelete.Enabled =  btnUpdateStatus.Enabled = BtnCancelEvent.Enabled = false;
					
					// Only status 3 offers the Cancel Event button, and only to users holding
					// permission 10 on security object 7.
					if(item.StatusId == (short)3 && ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission((short)7, 10))
					{
						BtnCancelEvent.Visible = true;
						BtnCancelEvent.Enabled = true;
					}
					else
						BtnCancelEvent.Visible = false;

					// This branch is reached only for closed items or for scope 2 items owned by
					// someone else. Here, History is withheld on a scope 2 item owned by someone
					// else.
					if(item.EventScopeId == (short)2 && item.ResponsibleUserId != ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID)
						btnShowHistory.Enabled = false;
					else
						btnShowHistory.Enabled = true;
				}
				else
				{
                    // Open items use the row's own edit and delete permissions, while a system
                    // user may always edit and delete. Complete, reschedule and history are always
                    // allowed.
                    btnEdit.Enabled = btnUpdateStatus.Enabled = item.EditPermission || ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).IsSystemUser;
                    btnDelete.Enabled = item.DeletePermission || ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).IsSystemUser;
                    btnComplete.Enabled = btnReschedule.Enabled = btnShowHistory.Enabled = true;
					// Cancel Event is hidden for open rows, because it is offered only for status
					// 3.
					BtnCancelEvent.Visible = false;
				}
			}
			catch (TortaraException ndae)
			{
				ndae.CallStack.Push(CLASS_NAME, BSCURRENTCHANGEDMETHOD);
				throw ndae;
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				throw new TortaraException("", CLASS_NAME, BSCURRENTCHANGEDMETHOD, sqlexc);
			}
			catch(Exception exc)
			{
				throw new TortaraException("", CLASS_NAME, BSCURRENTCHANGEDMETHOD, exc);
			}
		}

		/// <summary>
		/// Returns true when the service reports 0 or when the user backs out before any call.
		/// Statuses above 2 and other users' scope 2 items are refused up front.
		/// </summary>
		private bool DeleteEvent(Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfo eventItem)
		{
			const string DELETEMETHOD = "DeleteEvent()";

			try
			{
				if(eventItem.StatusId > 2 || (eventItem.EventScopeId == (short)2 && eventItem.ResponsibleUserId != this.SdiParent.appObject.UserID))
					return false;

				// If no Delete call runs, retVal stays at -1 and the method returns false at the
				// end.
				int retVal = -1;

				// For recurring events, the user chooses between this occurrence (option 1, series
				// flag false) and the whole series (option 2, series flag true).
				if(eventItem.RecurrenceTypeId > 0)
				{
					Tortara.Framework.Forms.SelectOption options = new Tortara.Framework.Forms.SelectOption();
					if(options.Display("Delete Event","Do you want to delete all ocurrences of the "+eventItem.ScheduledEventObjectDescription+" Event or just this one?","Delete this occurrence","Delete the series") == System.Windows.Forms.DialogResult.OK)
					{
						switch(options.OptionSelection)
						{
							case 1:
							{
								retVal = System.Threading.Tasks.Task.Run(()=>SchedEventItemInfoServiceWrapper.Delete(eventItem.EventItemQueueId, false, this.SdiParent.appObject.UserID)).Result;										
							}
							break;
							case 2:
							{
								retVal = System.Threading.Tasks.Task.Run(()=>SchedEventItemInfoServiceWrapper.Delete(eventItem.EventItemQueueId, true, this.SdiParent.appObject.UserID)).Result;										
							}
							break;
						}
						// The row is removed locally right away, and the list is then reloaded
						// from the server, so the grid matches what remains.
						bs.RemoveCurrent();
					}
					// The option dialog is disposed, and the list is reloaded, even when the user
					// cancels the choice.
					options.Dispose();
					// RetrieveData rebinds, so bs after this line is a new BindingSource. The row
					// selection below then works on the rebuilt grid.
					this.RetrieveData();
				}
				else if( System.Windows.Forms.MessageBox.Show("Are you sure you want to Delete this event?","Delete this event?",System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
				{
					// A non-recurring event is deleted as a single occurrence and removed from bs
					// without a server reload. The grid then shows the local list minus this row.
					retVal = System.Threading.Tasks.Task.Run(()=>SchedEventItemInfoServiceWrapper.Delete(eventItem.EventItemQueueId, false, this.SdiParent.appObject.UserID)).Result;										
					bs.RemoveCurrent();
				}

				// After a delete, the first remaining row is selected and scrolled into view, so
				// bs has a current item for the buttons.
				if(grdScheduledEvents.DataRows.Count > 0)
				{
					(grdScheduledEvents.SelectedRows as Xceed.Grid.Collections.RowList).Add(grdScheduledEvents.DataRows[0]);
					grdScheduledEvents.FirstVisibleRow = grdScheduledEvents.DataRows[0];
				}

				// if it all went ok return true
				if(retVal == 0)
					return true;
				else
					return false;
			}
			catch (TortaraException ndae)
			{
				ndae.CallStack.Push(CLASS_NAME, DELETEMETHOD);
				throw ndae;
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				throw new TortaraException("", CLASS_NAME, DELETEMETHOD, sqlexc);
			}
			catch(Exception exc)
			{
				throw new TortaraException("", CLASS_NAME, DELETEMETHOD, exc);
			}
		}

		/// <summary>
		/// Cancel Event is shown only for status 3 rows, so bs.Current is expected to be a
		/// completed item here. The list is reloaded whether or not the user confirms.
		/// </summary>
		private void CancelCompletedEvent()
		{
			string CANCELMETHOD = "CancelCompleatedEvent";

			try
			{
				if(System.Windows.Forms.MessageBox.Show("Are you sure you want to cancel this completed event?","Cancel this event?",System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
				{
					// bs.Current is read only after the user confirms. With no current row,
					// eventItem is null and the next line throws, which reaches the wrapper below.
					Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfo eventItem = (Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfo)this.bs.Current;

					// The cancel procedure runs only if AllowChange approves a change to this
					// event item queue id.
					if (MainSDIForm.AllowChange(0, eventItem.EventItemQueueId, 0, 0, 0, 0, DateTime.Now, 1, true, false))
					{
						// Runs sched_cancel_completed_event_p with the event item queue id as its
						// input, waiting on the task in the same way as the other service calls.
						Tortara.Framework.WebAPI.Core.Shared.NetSqlParameterCollection parameters = System.Threading.Tasks.Task.Run(()=>RemoteDataAccessServiceWrapper.GetOutputParameterValues("sched_cancel_completed_event_p", eventItem.EventItemQueueId)).Result;
					}
				}

				RetrieveData();
			}
			catch (TortaraException ndae)
			{
				ndae.CallStack.Push(CLASS_NAME, CANCELMETHOD);
				throw ndae;
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				throw new TortaraException("", CLASS_NAME, CANCELMETHOD, sqlexc);
			}
			catch(Exception exc)
			{
				throw new TortaraException("", CLASS_NAME, CANCELMETHOD, exc);
			}
		}

		/// <summary>
		/// This opens the ScheduledEvent dialog in New mode. The current user is both responsible
		/// and assigner, and the list reloads only when the dialog returns OK.
		/// </summary>
		private bool CreateNewEvent(System.DateTime startDateTime, System.DateTime endDateTime, int schedEventObjectId)
		{
			const string NEWEVENTMETHOD = "CreateNewEvent()";

			try
			{
				Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfo newEventItem = new Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfo();

				// btnAdd_Click passes 0 here as the event object id.
				newEventItem.ScheduledEventObjectId = schedEventObjectId;
				newEventItem.StartDueDateTime = startDateTime;
				newEventItem.EndDueDateTime = endDateTime;
				// The first-occurrence dates start as copies of this item's own due dates. The
				// string round trip drops sub-second precision.
				newEventItem.FirstEventItemStartDueDate = System.DateTime.Parse(newEventItem.StartDueDateTime.ToString());
				newEventItem.FirstEventItemEndDueDate = System.DateTime.Parse(newEventItem.EndDueDateTime.ToString());
				// EndOfRecurrence starts at the moment the item is created.
				newEventItem.EndOfRecurrence = System.DateTime.Now;
				newEventItem.ResponsibleUserId = this.SdiParent.appObject.UserID;
				newEventItem.AssignedById = this.SdiParent.appObject.UserID;
				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				// ShowDialogDoc returns only when the modal dialog closes, so the wait cursor
				// stays set for the whole time the dialog is open.
				System.Windows.Forms.DialogResult retVal = this.SdiParent.ShowDialogDoc("Solsalio.Client.ScheduledEvent", "ScheduledEvent", 0, false, 0, 0, ScheduledEventModes.newMode, newEventItem);
				this.Cursor = System.Windows.Forms.Cursors.Default;
				if(retVal == System.Windows.Forms.DialogResult.OK)
				{
					RetrieveData();
					return true;
				}
				else
					return false;
			}
			catch (TortaraException ndae)
			{
				ndae.CallStack.Push(CLASS_NAME, NEWEVENTMETHOD);
				throw ndae;
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				throw new TortaraException("", CLASS_NAME, NEWEVENTMETHOD, sqlexc);
			}
			catch(Exception exc)
			{
				throw new TortaraException("", CLASS_NAME, NEWEVENTMETHOD, exc);
			}
		}

		/// <summary>
		/// Edit requires a current row and edit permission on security object 1. Without them, the
		/// same message is shown in both cases.
		/// </summary>
		private void Edit()
		{
			const string EDITMETHOD = "Edit";

			try
			{
				if (bs.Current != null && this.SdiParent.appObject.SecurityAccessCollection.HasEditPermission((short)1, SecurityObjectID))
				{
					Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfo assessItem = (Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfo)this.bs.Current;
					// This test only guards against a Current of another type, because a null
					// Current never gets this far.
					if(assessItem is Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfo)
					{
						// A clone is passed, so changes made in a cancelled dialog never reach the
						// bound row. Only an OK reload replaces it.
						UpdateEvent((Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfo)assessItem.Clone(), ScheduledEventModes.editMode);
					}
				}
				else
				{
					System.Windows.Forms.MessageBox.Show("You do not have permission to edit events");
				}
			}
			catch (TortaraException ndae)
			{
				ndae.CallStack.Push(CLASS_NAME, EDITMETHOD);
				throw ndae;
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				throw new TortaraException("", CLASS_NAME, EDITMETHOD, sqlexc);
			}
			catch(Exception exc)
			{
				throw new TortaraException("", CLASS_NAME, EDITMETHOD, exc);
			}
		}

		/// <summary>
		/// Returns true only when the dialog returns OK, after the list is reloaded. Closed items
		/// (status above 2) and other users' scope 2 items return false without opening a dialog.
		/// </summary>
		private bool UpdateEvent(Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfo eventItem, ScheduledEventModes mode)
		{
			const string UPDATEMETHOD = "UpdateEvent()";
			
			try
			{
				// None stays the result when the user cancels the occurrence-or-series choice. In
				// that case there is no reload and the method returns false.
				System.Windows.Forms.DialogResult retVal = System.Windows.Forms.DialogResult.None;

                if (eventItem.StatusId > 2 || (eventItem.EventScopeId == 2 && eventItem.ResponsibleUserId != this.SdiParent.appObject.UserID))
                    return false;

				switch(mode)
				{
					case ScheduledEventModes.editMode:
					{
						if(eventItem.RecurrenceTypeId > 0)
						{
							Tortara.Framework.Forms.SelectOption options = new Tortara.Framework.Forms.SelectOption();
							if(options.Display("Edit Event",eventItem.ScheduledEventObjectDescription+" is a recurring event. Do you want to edit this occurrence or the series?","Edit this occurrence","Edit the series") == System.Windows.Forms.DialogResult.OK)
							{
								switch(options.OptionSelection)
								{
									// Editing a single occurrence opens the dialog in Reschedule
									// mode with the Single edit type. Editing the series opens it
									// in Edit mode with the Serial edit type.
									case 1:
									{
										this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
										retVal = this.SdiParent.ShowDialogDoc("Solsalio.Client.ScheduledEvent", "Rescheduled Event", 0, false, 0, 0, ScheduledEventModes.rescheduleMode, eventItem, SchedEventEditType.enuRecurranceItem);
										this.Cursor = System.Windows.Forms.Cursors.Default;
									}
									break;
									case 2:
									{
										this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
										// The series opens in Edit mode under the Edit Scheduled
										// Event title. The dialog receives the same clone
										// whichever option is chosen.
										retVal = this.SdiParent.ShowDialogDoc("Solsalio.Client.ScheduledEvent", "Edit Scheduled Event", 0, false, 0, 0, ScheduledEventModes.editMode, eventItem, SchedEventEditType.enuFirstEventItem);
										this.Cursor = System.Windows.Forms.Cursors.Default;
									}
									break;
								}
							}
							options.Dispose();
						}
						else
						{
							this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
							// A non-recurring item opens straight in Edit mode, with no edit-type
							// argument.
							retVal = this.SdiParent.ShowDialogDoc("Solsalio.Client.ScheduledEvent", "Rescheduled Event", 0, false, 0, 0, ScheduledEventModes.editMode, eventItem);
							this.Cursor = System.Windows.Forms.Cursors.Default;
						}
					}
					break;
					case ScheduledEventModes.rescheduleMode:
					{
						this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
						// Reschedule skips the occurrence choice, even for recurring items, and
						// always opens in Reschedule mode.
						retVal = this.SdiParent.ShowDialogDoc("Solsalio.Client.ScheduledEvent", "Reschedule Event", 0, false, 0, 0, ScheduledEventModes.rescheduleMode, eventItem);
						this.Cursor = System.Windows.Forms.Cursors.Default;
					}
					break;
				}

				if(retVal == System.Windows.Forms.DialogResult.OK)
				{
					// The item passed in is a clone, so nothing changes on screen until this
					// reload.
					RetrieveData();
					return true;
				}
				else
					return false;
			}
			catch (TortaraException ndae)
			{
				ndae.CallStack.Push(CLASS_NAME, UPDATEMETHOD);
				throw ndae;
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				throw new TortaraException("", CLASS_NAME, UPDATEMETHOD, sqlexc);
			}
			catch(Exception exc)
			{
				throw new TortaraException("", CLASS_NAME, UPDATEMETHOD, exc);
			}
		}

		/// <summary>
		/// Complete marks an open item (status 2 or below) as status 3. It can first move the item
		/// to today, and it can then offer its follow-up event.
		/// </summary>
		private bool Complete(Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfo eventItem)
		{
			const string COMPLETEMETHOD = "Complete()";

			try
			{
				// Status is checked again here, so a closed item returns false before any prompt,
				// whichever caller passes it.
				if(eventItem.StatusId > 2)
					return false;

				if(System.Windows.Forms.MessageBox.Show("Are you sure you want to change the status of the event to Complete?","Complete this event?",System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
				{

					// Compute Sync dates
					bool SyncDates = false;
					// The date-sync question is asked only when the user preference is on and the
					// item was not due today. Cancel abandons the whole completion.
					if (((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetBoolPreference("PromptToSyncDatesWhenCompletingEvent"))
					{

						// Only the date part is compared. For example, an item starting at 23:00
						// the day before has a different date and triggers the prompt, while one
						// starting at 06:00 today does not.
						if (System.DateTime.Today != eventItem.StartDueDateTime.Date )
						{
						    // No is the default button. The {0:d} format prints the original start
						    // as a short date in the current culture.
						    System.Windows.Forms.DialogResult messageboxresult = System.Windows.Forms.MessageBox.Show(String.Format("This event was originally scheduled for {0:d}.  Would you like to change the Scheduled Date to today when marking this event as Completed?" , eventItem.StartDueDateTime),"Synchronize Dates?",System.Windows.Forms.MessageBoxButtons.YesNoCancel,System.Windows.Forms.MessageBoxIcon.Question,System.Windows.Forms.MessageBoxDefaultButton.Button2);
						    	if (messageboxresult == System.Windows.Forms.DialogResult.Yes)
							    	SyncDates = true;
							    else if (messageboxresult == System.Windows.Forms.DialogResult.Cancel )
								    return false; 
						}
					}

					// Attempt to sync the time.  Do this before completing the event;
					if (SyncDates)
					{
						// The new dates keep the original start time and duration but move to
						// today, with seconds set to 0. For example, start 3 Mar 09:30 and end 3
						// Mar 11:00 give days = 0.0625; completed on 10 Mar, the item becomes 10
						// Mar 09:30 to 10 Mar 11:00.
						double days = (eventItem.EndDueDateTime - eventItem.StartDueDateTime).TotalDays;
						System.DateTime newStartDate = new System.DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, eventItem.StartDueDateTime.Hour, eventItem.StartDueDateTime.Minute, 0);
						System.DateTime newEndDate = newStartDate.AddDays(days);

						// The reschedule is finished before Complete is called, so the completion
						// records the synced dates.
						_ = System.Threading.Tasks.Task.Run(() => SchedEventItemInfoServiceWrapper.Reschedule(eventItem.EventItemQueueId, newStartDate, newEndDate, ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID)).Result;
					}

					// Complete the event
					int retVal = System.Threading.Tasks.Task.Run(()=>SchedEventItemInfoServiceWrapper.Complete(eventItem.EventItemQueueId, (short)3, this.SdiParent.appObject.UserID, eventItem.FollowupScheduleEventObjectId)).Result;

					// The follow-up prompt appears only when Complete returns 0 and a follow-up
					// object id is set.
					if (retVal == 0)
					{
						// CreateFollowupEvent reloads the list itself on OK, and btnComplete_Click
						// then reloads again after this method returns.
						if (eventItem.FollowupScheduleEventObjectId > 0)
						{
							if(System.Windows.Forms.MessageBox.Show("This event has a Followup event. Do you want to schedule the Follow-up event?","Confirm Follow-up?",System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
								CreateFollowupEvent(System.DateTime.Now, System.DateTime.Now, eventItem.FollowupScheduleEventObjectId, eventItem);
						}
						return true;
					}
					else
						return true;
				}
				else
					return false;
			}
			catch (TortaraException ndae)
			{
				ndae.CallStack.Push(CLASS_NAME, COMPLETEMETHOD);
				throw ndae;
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				throw new TortaraException("", CLASS_NAME, COMPLETEMETHOD, sqlexc);
			}
			catch(Exception exc)
			{
				throw new TortaraException("", CLASS_NAME, COMPLETEMETHOD, exc);
			}

		}

		/// <summary>
		/// A follow-up event copies the parent's attendees and scope, starts at the given time, and
		/// opens in New mode.
		/// </summary>
		private bool CreateFollowupEvent(System.DateTime startDateTime, System.DateTime endDateTime, int schedEventObjectId, Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfo parentItem)
		{
			const string NEWEVENTMETHOD = "CreateNewEvent()";

			try
			{
				Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfo newEventItem = new Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfo();
				newEventItem.ScheduledEventObjectId = schedEventObjectId;
				newEventItem.AttendeeCollection = parentItem.AttendeeCollection;
				newEventItem.StartDueDateTime = startDateTime;
				newEventItem.EndDueDateTime = endDateTime;
				newEventItem.FirstEventItemStartDueDate = System.DateTime.Parse(newEventItem.StartDueDateTime.ToString());
				newEventItem.FirstEventItemEndDueDate = System.DateTime.Parse(newEventItem.EndDueDateTime.ToString());
				newEventItem.EndOfRecurrence = System.DateTime.Now;
				newEventItem.ResponsibleUserId = this.SdiParent.appObject.UserID;
				newEventItem.AssignedById = this.SdiParent.appObject.UserID;
				newEventItem.EventScopeId = parentItem.EventScopeId;
				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				System.Windows.Forms.DialogResult retVal = this.SdiParent.ShowDialogDoc("Solsalio.Client.ScheduledEvent", "ScheduledEvent", 0, false, 0, 0, ScheduledEventModes.newMode, newEventItem);
				this.Cursor = System.Windows.Forms.Cursors.Default;
				if(retVal == System.Windows.Forms.DialogResult.OK)
				{
					RetrieveData();
					return true;
				}
				else
					return false;
			}
			catch (TortaraException ndae)
			{
				ndae.CallStack.Push(CLASS_NAME, NEWEVENTMETHOD);
				throw ndae;
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				throw new TortaraException("", CLASS_NAME, NEWEVENTMETHOD, sqlexc);
			}
			catch(Exception exc)
			{
				throw new TortaraException("", CLASS_NAME, NEWEVENTMETHOD, exc);
			}
		}

		/// <summary>
		/// This builds 27 positional parameters. Index 2 is the title, 3 to 11 hold site details,
		/// 18 and 19 hold the sort settings, 20 to 25 hold the signature labels, and 26 holds the
		/// current event instance id.
		/// </summary>
		private object[] CreateReportParams()
		{
			string CREATEREPORTPARAMSMETHOD = "CreateReportParam()";

			try
			{
				// Holds 27 slots, indices 0 to 26. Slots with no value hold empty strings, except
				// the signature slots when the count is "0", which hold null.
				object[] retVal = new object[27];

				// Rows[0] below assumes the definition procedure returns at least one row. An
				// empty table throws, and that is wrapped below.
				_reportDefinition = System.Threading.Tasks.Task.Run(() => RemoteDataAccessServiceWrapper.GetData("report_definition_retrieve_p", false, null, 126, false)).Result;

				retVal[0] = "True";
				retVal[1] = "";
				retVal[2] = _reportDefinition.Tables[0].Rows[0]["report_title"];
				retVal[3] = this.SdiParent.appObject.SiteName;
				retVal[4] = this.SdiParent.appObject.SiteStreet1;
				retVal[5] = this.SdiParent.appObject.SiteStreet2;
				retVal[6] = this.SdiParent.appObject.SiteCity;
				retVal[7] = this.SdiParent.appObject.SiteState;
				retVal[8] = this.SdiParent.appObject.SiteZip;
				retVal[9] = this.SdiParent.appObject.SitePhone;
				retVal[10] = "";
				retVal[11] = this.SdiParent.appObject.SiteFax;
				retVal[12] = "";
				retVal[13] = "";
				retVal[14] = "";
				retVal[15] = "";
				retVal[16] = "";
				retVal[17] = "";
				retVal[18] = _reportDefinition.Tables[0].Rows[0]["default_sort_by_value"].ToString();
				retVal[19] = _reportDefinition.Tables[0].Rows[0]["default_order"].ToString();
				// A signature count of "0" leaves all six signature slots null. Otherwise the
				// labels are read for reportID.
				if (_reportDefinition.Tables[0].Rows[0]["signatureCount"].ToString() == "0")
				{
					retVal[20] = null;
					retVal[21] = null;
					retVal[22] = null;
					retVal[23] = null;
					retVal[24] = null;
					retVal[25] = null;
				}
				else if (RetrieveSignatureReportParameters())
				{
					retVal[20] = _dsReportSignatureParams.Tables[0].Rows[0]["Sig1"].ToString();
					retVal[21] = _dsReportSignatureParams.Tables[0].Rows[0]["Sig2"].ToString();
					retVal[22] = _dsReportSignatureParams.Tables[0].Rows[0]["Sig3"].ToString();
					retVal[23] = _dsReportSignatureParams.Tables[0].Rows[0]["Sig4"].ToString();
					retVal[24] = _dsReportSignatureParams.Tables[0].Rows[0]["Sig5"].ToString();
					retVal[25] = _dsReportSignatureParams.Tables[0].Rows[0]["Sig6"].ToString();
				}

				// This requires a current row in bs.
				retVal[26] = ((Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfo)this.bs.Current).EventInstanceId;
	
				return retVal;
			}
			catch(TortaraException ndae)
			{
				ndae.CallStack.Push(CLASS_NAME, CREATEREPORTPARAMSMETHOD);
				throw ndae;
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				throw new TortaraException("", CLASS_NAME, CREATEREPORTPARAMSMETHOD, sqlexc);
			}
			catch(Exception exc)
			{
				throw new TortaraException("", CLASS_NAME, CREATEREPORTPARAMSMETHOD, exc);
			}
		}

		/// <summary>
		/// Loads the signature labels for reportID into _dsReportSignatureParams. It returns true
		/// on every path that does not throw.
		/// </summary>
		private bool RetrieveSignatureReportParameters()
		{
			const string RETRIEVESIGPARAMSMETHODNAME = "RetrieveSignatureReportParameters()";

			int parm;

			try
			{
				// reportID is already an int, so the conversion leaves it unchanged. The lambda
				// captures the local parm.
				parm = Convert.ToInt32(reportID);
				_dsReportSignatureParams = System.Threading.Tasks.Task.Run(() => RemoteDataAccessServiceWrapper.GetData("report_signature_labels_retrieve_p", false, parm)).Result;

				return true;
			}
			catch(TortaraException ndae)
			{
				ndae.CallStack.Push(CLASS_NAME, RETRIEVESIGPARAMSMETHODNAME);
				throw ndae;
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				throw new TortaraException("", CLASS_NAME, RETRIEVESIGPARAMSMETHODNAME, sqlexc);
			}
			catch(Exception exc)
			{
				throw new TortaraException("", CLASS_NAME, RETRIEVESIGPARAMSMETHODNAME, exc);
			}
		}

		private bool UpdateStatus(Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfo eventItem)
		{
			const string UPDATESTATUSMETHOD = "UpdateStatus()";

			try
			{
				// Only statuses 2 and below can be updated. Other statuses return false before any
				// dialog opens.
				if(eventItem.StatusId > 2)
					return false;

				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				// The SchedulerUpdateStatus dialog receives the clone passed by
				// btnUpdateStatus_Click, with no mode argument.
				System.Windows.Forms.DialogResult retVal = this.SdiParent.ShowDialogDoc("Solsalio.Client.SchedulerUpdateStatus", "Update Event Status", 0, false, 0, 0, eventItem);
				this.Cursor = System.Windows.Forms.Cursors.Default;

				// Reloads before the result is examined, so the list is refreshed on OK and on
				// Cancel alike.
				RetrieveData();
				if(retVal == System.Windows.Forms.DialogResult.OK)
				{
					return true;
				}
				else
					return false;
			}
			catch (TortaraException ndae)
			{
				ndae.CallStack.Push(CLASS_NAME, UPDATESTATUSMETHOD);
				throw ndae;
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				throw new TortaraException("", CLASS_NAME, UPDATESTATUSMETHOD, sqlexc);
			}
			catch(Exception exc)
			{
				throw new TortaraException("", CLASS_NAME, UPDATESTATUSMETHOD, exc);
			}
		}

		#endregion

		#region "Private Event Handlers"

		/// <summary>
		/// Wraps BSCurrentChanged for the BindingSource event. Errors are shown here rather than
		/// rethrown, the same pattern every handler below follows.
		/// </summary>
		private void bs_CurrentChanged(object sender, EventArgs e)
		{
			string BSCURRENTCHANGEDMETHOD = "bs_CurrentChanged";

			try
			{
				BSCurrentChanged();
			}
			catch (TortaraException ndae)
			{
				ndae.CallStack.Push(CLASS_NAME, BSCURRENTCHANGEDMETHOD);
				Tortara.Framework.Common.Error.Show(ndae);
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, BSCURRENTCHANGEDMETHOD, sqlexc));
			}
			catch(Exception exc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, BSCURRENTCHANGEDMETHOD, exc));
			}
		}

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			const string ADDMETHOD = "btnAdd_Click";

			try
			{
				// Start and end both default to now. The return value is not needed here, because
				// CreateNewEvent reloads the list itself on OK.
				CreateNewEvent(System.DateTime.Now, System.DateTime.Now, 0);
			}
			catch (TortaraException ndae)
			{
				ndae.CallStack.Push(CLASS_NAME, ADDMETHOD);
				Tortara.Framework.Common.Error.Show(ndae);
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, ADDMETHOD, sqlexc));
			}
			catch(Exception exc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, ADDMETHOD, exc));
			}
		}

		private void btnEdit_Click(object sender, System.EventArgs e)
		{
			const string EDITMETHOD = "btnEdit_Click";

			try
			{
				Edit();
			}
			catch (TortaraException ndae)
			{
				ndae.CallStack.Push(CLASS_NAME, EDITMETHOD);
				Tortara.Framework.Common.Error.Show(ndae);
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, EDITMETHOD, sqlexc));
			}
			catch(Exception exc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, EDITMETHOD, exc));
			}
		}

		private void btnComplete_Click(object sender, System.EventArgs e)
		{
			const string COMPLETEMETHOD = "btnComplete_Click";

			try
			{
				// Completing a multi-attendee event completes it for all attendees, so the user
				// must confirm first. The list is reloaded whether or not Complete succeeds.
				if (bs.Current != null && this.SdiParent.appObject.SecurityAccessCollection.HasEditPermission((short)1, SecurityObjectID))
				{
					bool proceed = true;
					Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfo assessItem = (Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfo)this.bs.Current;
					if(assessItem.HasMultipleAttendees)
						if(System.Windows.Forms.MessageBox.Show("Warning this event has multiple attendees. Completing it will mark the event complete for everyone. Do you wish to do this?","Complete Event?",System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
							proceed = false;
						
					if(proceed)
					{
						// The bound row itself is passed, not a clone as in Edit and Reschedule.
						// Complete only reads its properties.
						Complete(assessItem);
						RetrieveData();
					}
				}
				else
				{
					System.Windows.Forms.MessageBox.Show("You do not have permission to complete events");
				}
			}
			catch (TortaraException ndae)
			{
				ndae.CallStack.Push(CLASS_NAME, COMPLETEMETHOD);
				Tortara.Framework.Common.Error.Show(ndae);
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, COMPLETEMETHOD, sqlexc));
			}
			catch(Exception exc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, COMPLETEMETHOD, exc));
			}
		}

		private void btnReschedule_Click(object sender, System.EventArgs e)
		{
			const string RESCHEDULEMETHOD = "btnReschedule_Click";

			try
			{
				if (bs.Current != null && this.SdiParent.appObject.SecurityAccessCollection.HasEditPermission((short)1, SecurityObjectID))
				{
					Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfo assessItem = (Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfo)this.bs.Current;
					// An item refused by UpdateEvent's status or ownership rule makes it return
					// false, and no message is shown here.
					UpdateEvent((Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfo)assessItem.Clone(), ScheduledEventModes.rescheduleMode);
				}
				else
				{
					System.Windows.Forms.MessageBox.Show("You do not have permission to reschedule events");
				}
			}
			catch (TortaraException ndae)
			{
				ndae.CallStack.Push(CLASS_NAME, RESCHEDULEMETHOD);
				Tortara.Framework.Common.Error.Show(ndae);
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, RESCHEDULEMETHOD, sqlexc));
			}
			catch(Exception exc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, RESCHEDULEMETHOD, exc));
			}
		}

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			const string DELETEMETHOD = "btnDelete_Click";

			try
			{
				// Delete permission on the security object is checked here. DeleteEvent adds its
				// own status and ownership checks on top of it.
				if (bs.Current != null && this.SdiParent.appObject.SecurityAccessCollection.HasDeletePermission((short)1, SecurityObjectID))
				{
					Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfo assessItem = (Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfo)this.bs.Current;
					if(DeleteEvent(assessItem))
					{
						if(assessItem.RecurrenceTypeId > 0)
						{
						}
					}
				}
				else
				{
					System.Windows.Forms.MessageBox.Show("You do not have permission to delete events");
				}
			}
			catch (TortaraException ndae)
			{
				ndae.CallStack.Push(CLASS_NAME, DELETEMETHOD);
				Tortara.Framework.Common.Error.Show(ndae);
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, DELETEMETHOD, sqlexc));
			}
			catch(Exception exc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, DELETEMETHOD, exc));
			}

		}

		private void btnShowHistory_Click(object sender, System.EventArgs e)
		{
			const string SHOWACTIVITYMETHOD = "btnShowHistory_Click";

			try
			{
				// With no current row nothing happens, and the finally block still resets the
				// cursor.
				if(bs.Current != null)
				{
					this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
					// The report definition row supplies the assembly, page size, margins and sort
					// values below. The report must exist for reportID, or Rows[0] throws.
					System.Data.DataSet dsReport = System.Threading.Tasks.Task.Run(() => ReportingServiceWrapper.GetReportDefinition(MainSDIForm.Server, reportID)).Result;
					System.Collections.Generic.List<Tortara.Framework.WebAPI.Shared.ReportParameterInfo> reportParameters = Tortara.Framework.Report.Rendering.ReportRenderingHelperMethods.GetGlobalReportParameters(MainSDIForm.Server, ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SiteID, reportID);
					// dynamicParam1 carries the event instance id, and dynamicParam2 to
					// dynamicParam5 are sent as null. Each parameter's position is the list count
					// plus 1 at the time it is added, so the five follow the global parameters in
					// order.
					reportParameters.Add(new Tortara.Framework.WebAPI.Shared.ReportParameterInfo(String.Format("dynamicParam{0}", 1), Convert.ToInt32(((Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfo)this.bs.Current).EventInstanceId.ToString()), reportParameters.Count + 1));
					// For example, with 4 global parameters, dynamicParam1 got position 5 and this
					// one gets 6, and the fifth dynamic parameter ends at 9.
					reportParameters.Add(new Tortara.Framework.WebAPI.Shared.ReportParameterInfo(String.Format("dynamicParam{0}", 2), null, reportParameters.Count + 1));
					reportParameters.Add(new Tortara.Framework.WebAPI.Shared.ReportParameterInfo(String.Format("dynamicParam{0}", 3), null, reportParameters.Count + 1));
					reportParameters.Add(new Tortara.Framework.WebAPI.Shared.ReportParameterInfo(String.Format("dynamicParam{0}", 4), null, reportParameters.Count + 1));
					reportParameters.Add(new Tortara.Framework.WebAPI.Shared.ReportParameterInfo(String.Format("dynamicParam{0}", 5), null, reportParameters.Count + 1));

					// Page sizes and margins are parsed from text with float.Parse in the current
					// culture. An empty value in the definition throws a FormatException, which
					// the handler shows.
					Tortara.Framework.Report.Rendering.ReportRenderParameters reportRenderParameters = new Tortara.Framework.Report.Rendering.ReportRenderParameters
					{
						AssemblyName = Convert.ToString(dsReport.Tables[0].Rows[0]["report_assembly_name"].ToString()),
						ReportID = reportID,
						ReportTypeID = Convert.ToInt32(dsReport.Tables[0].Rows[0]["type_id"].ToString()),
						ReportTitle	 = Convert.ToString(dsReport.Tables[0].Rows[0]["report_title"].ToString()),
						ReportParameters = reportParameters,
						Width = float.Parse(dsReport.Tables[0].Rows[0]["page_width"].ToString()),
						Height = float.Parse(dsReport.Tables[0].Rows[0]["page_height"].ToString()),
						IsLandscape = Convert.ToBoolean(dsReport.Tables[0].Rows[0]["is_landscape"].ToString()),
						Margins = new ReportMargins
						{
							Top = float.Parse(dsReport.Tables[0].Rows[0]["top_margin"].ToString()),
							Bottom = float.Parse(dsReport.Tables[0].Rows[0]["bottom_margin"].ToString()),
							Left = float.Parse(dsReport.Tables[0].Rows[0]["left_margin"].ToString()),
							Right = float.Parse(dsReport.Tables[0].Rows[0]["right_margin"].ToString())
						},
						RenderingFormat = ReportRenderingExtensions.PDF,
						ImageRenderOutputFormat = ReportRenderImageOutputFormats.JPEG
					};

					
					// An empty document_subtype_id maps to 0 rather than failing to convert.
					ReportInfo reportInfo = new Tortara.Framework.Report.ReportInfo 
					{
						defaultOrder  = Convert.ToInt32(dsReport.Tables[0].Rows[0]["default_order"].ToString()),
						defaultSortByValue = dsReport.Tables[0].Rows[0]["default_sort_by_value"].ToString(),
						documentSubtypeDescription  = dsReport.Tables[0].Rows[0]["document_subtype_description"].ToString(),
						documentSubtypeId  = dsReport.Tables[0].Rows[0]["document_subtype_id"].ToString().Length>0 ? Convert.ToInt32(dsReport.Tables[0].Rows[0]["document_subtype_id"].ToString()) : 0,
						interactive  = Convert.ToBoolean(dsReport.Tables[0].Rows[0]["interactive"].ToString()),
						itemStatus  = Convert.ToInt32(dsReport.Tables[0].Rows[0]["item_status"].ToString()),
						reportId  = reportID
					};

					// The renderer is disposed once this block ends. The viewer gets a
					// MemoryStream that wraps the rendered byte array.
					using (Tortara.Framework.Report.Rendering.ReportRenderer reportRenderer  =
						   new Tortara.Framework.Report.Rendering.ReportRenderer( 
								SdiParent.Server, 
								SdiParent.appObject.UserID, 
								Tortara.Framework.Report.Rendering.ReportRenderingHelperMethods.GetRenderRequiredPreferences(SdiParent.appObject.Preferences), 
								reportRenderParameters))
					{
						// The viewer opens only when rendering produced bytes. The window title
						// marks it read-only and adds the title and current time.
						if (reportRenderer.RenderedReport != null)
						{
							SdiParent.ShowDoc("Solsalio.Client.PDFViewer", String.Format("Document (READ ONLY) - {0}_{1}", reportRenderParameters.ReportTitle, DateTime.Now), "", "0", false, "4", new System.IO.MemoryStream(reportRenderer.RenderedReport), reportInfo);
						}
					}
				}


			}
			catch (TortaraException ndae)
			{
				ndae.CallStack.Push(CLASS_NAME, SHOWACTIVITYMETHOD);
				Tortara.Framework.Common.Error.Show(ndae);
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, SHOWACTIVITYMETHOD, sqlexc));
			}
			catch(Exception exc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, SHOWACTIVITYMETHOD, exc));
			}
			finally
			{
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}
		}

		private void btnUpdateStatus_Click(object sender, System.EventArgs e)
		{
			const string UPDATESTATUSMETHOD = "btnUpdateStatus_Click";

			try
			{
				if (bs.Current != null && this.SdiParent.appObject.SecurityAccessCollection.HasEditPermission((short)1, SecurityObjectID))
				{
					Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfo assessItem = (Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfo)this.bs.Current;
					if(assessItem is Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfo)
					{
						// A clone is passed, so the dialog cannot alter the bound row. The reload
						// in UpdateStatus brings back the saved state.
						UpdateStatus((Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfo)assessItem.Clone());
					}
				}
				else
				{
					System.Windows.Forms.MessageBox.Show("You do not have permission to Update events status");
				}
			}
			catch (TortaraException ndae)
			{
				ndae.CallStack.Push(CLASS_NAME, UPDATESTATUSMETHOD);
				Tortara.Framework.Common.Error.Show(ndae);
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, UPDATESTATUSMETHOD, sqlexc));
			}
			catch(Exception exc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, UPDATESTATUSMETHOD, exc));
			}
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			const string CLOSEMETHOD = "btnClose_Click";

			try
			{
				// Close is keyed by the form's Tag, which must be set by whoever opened the form.
				base.Close(this.Tag.ToString());
			}
			catch (TortaraException ndae)
			{
				ndae.CallStack.Push(CLASS_NAME, CLOSEMETHOD);
				Tortara.Framework.Common.Error.Show(ndae);
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, CLOSEMETHOD, sqlexc));
			}
			catch(Exception exc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, CLOSEMETHOD, exc));
			}
		}

		private void cmdRefresh_Click(object sender, EventArgs e)
		{
			const string METHODNAME = "cmdRefresh_Click";
			try
			{
				// Criteria changes take effect only when a reload runs. None of the criteria
				// handlers reloads by itself.
				RetrieveData();
			}
			catch(TortaraException eclex)
			{
				eclex.CallStack.Push(CLASS_NAME, METHODNAME);
				Tortara.Framework.Common.Error.Show(eclex);
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHODNAME, sqlexc));
			}
			catch(Exception exc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHODNAME, exc));
			}
		}

		private void btnClearCriteria_Click(object sender, EventArgs e)
		{
			const string METHODNAME = "btnClearCriteria_Click";
			try
			{
				dteToDate.Value = MainSDIForm.CurrentDate;
				dteFromDate.BindableValue = System.DBNull.Value;
				// Index 0 is each combo's "no filter" entry. Staff is then set back to the
				// signed-in user, matching the initial load.
				cboEventType.SelectedIndex = 0;
				cboEventScope.SelectedIndex = 0;
				txtPatientId.Text = "";
				cboScheduledStaff.SelectedIndex = 0;
				chkEventStatus.SelectedItems.Clear();
				chkEventStatus.SelectedIndicesList = "1,2";
				// If Staff was not already checked, this raises CheckedChanged, and
				// ChangeFilterRadios clears the staff, patient and group filters. The next line
				// must come after it so the signed-in user is selected again.
				optStaff.Checked = true;
				cboScheduledStaff.SelectedValue = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID;
			}
			catch(TortaraException eclex)
			{
				eclex.CallStack.Push(CLASS_NAME, METHODNAME);
				Tortara.Framework.Common.Error.Show(eclex);
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHODNAME, sqlexc));
			}
			catch(Exception exc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHODNAME, exc));
			}
		}

		private void btnFindPatient_Click(object sender, System.EventArgs e)
		{
			const string METHODNAME = "btnFindPatient_Click";

			try
			{
				PatientSearch patientsearch = new PatientSearch(this.MainSDIForm);
				// Display returns 0 or less when no patient is chosen. In that case the text box
				// keeps its old value.
				int selectedid = patientsearch.Display();
				if (selectedid>0)
				{
					pipatientid = selectedid;
					long actId;
					actId = Convert.ToInt64(pipatientid.ToString());
					string displayid;
					displayid = Solsalio.Common.Common.GetClientDisplayId(SdiParent.Server, actId);
					// The box shows the display id, while pipatientid keeps the internal id that
					// RetrieveData sends.
					txtPatientId.Text = displayid.ToString();
				}
			}
			catch(TortaraException eclex)
			{
				eclex.CallStack.Push(CLASS_NAME, METHODNAME);
				Tortara.Framework.Common.Error.Show(eclex);
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHODNAME, sqlexc));
			}
			catch(Exception exc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHODNAME, exc));
			}
		}

		private void chkEventStatus_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			const string METHODNAME = "chkEventStatus_SelectedIndexChanged";

			try
			{
				if(!bIsLoading)
				{
					
				}
			}
			catch(TortaraException eclex)
			{
				eclex.CallStack.Push(CLASS_NAME, METHODNAME);
				Tortara.Framework.Common.Error.Show(eclex);
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHODNAME, sqlexc));
			}
			catch(Exception exc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHODNAME, exc));
			}
		}

		private void cboScheduledStaff_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			const string METHODNAME = "cboScheduledStaff_SelectedIndexChanged";

			try
			{
				if(!bIsLoading)
				{
				}
			}
			catch(TortaraException eclex)
			{
				eclex.CallStack.Push(CLASS_NAME, METHODNAME);
				Tortara.Framework.Common.Error.Show(eclex);
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHODNAME, sqlexc));
			}
			catch(Exception exc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHODNAME, exc));
			}
		}

		private void optStaff_CheckedChanged(object sender, System.EventArgs e)
		{
			const string METHODNAME = "optStaff_CheckedChanged";

			try
			{
				// Each radio change runs the same routine, which reads the state of all three
				// radios rather than the sender.
				ChangeFilterRadios();
			}
			catch(TortaraException eclex)
			{
				eclex.CallStack.Push(CLASS_NAME, METHODNAME);
				Tortara.Framework.Common.Error.Show(eclex);
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHODNAME, sqlexc));
			}
			catch(Exception exc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHODNAME, exc));
			}
		}

		private void txtPatientId_Leave(object sender, System.EventArgs e)
		{
			string METHODNAME = "";

			try
			{
				// Text that is only whitespace counts as empty and just clears the name label.
				if (txtPatientId.Text.Trim().Length>0)
				{
					// An id of 0 means the typed display id matched no patient. The label then
					// shows "<Invalid Patient>" and the patient filter becomes 0.
					pipatientid = (int)Solsalio.Common.Common.GetClientIdActual(MainSDIForm.Server, txtPatientId.Text);
					if (pipatientid == 0)
					{
						lblPatientNameText.Text = "<Invalid Patient>";
					}
					else
					{
						// The name shown is looked up from the internal id that was just resolved
						// from the typed text.
						lblPatientNameText.Text = Solsalio.Common.Common.GetNameFromActualId(MainSDIForm.Server, pipatientid);
					}
				}
				else
				{
					lblPatientNameText.Text = "";
				}
			}
			catch(TortaraException eclex)
			{
				eclex.CallStack.Push(CLASS_NAME, METHODNAME);
				Tortara.Framework.Common.Error.Show(eclex);
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHODNAME, sqlexc));
			}
			catch(Exception exc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHODNAME, exc));
			}
		}

		private void grdScheduledEvents_DoubleClick(object sender, EventArgs e)
		{
			const string EDITMETHOD = "grdScheduledEvents_DoubleClick";

			try
			{
				// Double-click edits only when the row allows editing and the Edit button is
				// enabled, so it follows the same rules as BSCurrentChanged.
				if( (bs.Current != null) && ((Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfo)bs.Current).EditPermission && btnEdit.Enabled )
				{
					Edit();
				}
			}
			catch (TortaraException ndae)
			{
				ndae.CallStack.Push(CLASS_NAME, EDITMETHOD);
				Tortara.Framework.Common.Error.Show(ndae);
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, EDITMETHOD, sqlexc));
			}
			catch(Exception exc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, EDITMETHOD, exc));
			}
		}

		/// <summary>
		/// Wired to the grid's MouseDoubleClick in InitializeComponent. After these checks, Edit
		/// also checks the security-object permission before it opens anything.
		/// </summary>
		private void grdScheduledEvents_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			const string EDITMETHOD = "grdScheduledEvents_MouseDoubleClick";

			try
			{
				if( (bs.Current != null) && ((Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfo)bs.Current).EditPermission && btnEdit.Enabled )
				{
					Edit();
				}
			}
			catch (TortaraException ndae)
			{
				ndae.CallStack.Push(CLASS_NAME, EDITMETHOD);
				Tortara.Framework.Common.Error.Show(ndae);
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, EDITMETHOD, sqlexc));
			}
			catch(Exception exc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, EDITMETHOD, exc));
			}
		}

		private void rdoGroups_CheckedChanged(object sender, EventArgs e)
		{
			const string METHODNAME = "rdoGroups_CheckedChanged";

			try
			{
				ChangeFilterRadios();
			}
			catch(TortaraException eclex)
			{
				eclex.CallStack.Push(CLASS_NAME, METHODNAME);
				Tortara.Framework.Common.Error.Show(eclex);
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHODNAME, sqlexc));
			}
			catch(Exception exc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHODNAME, exc));
			}
		}

		/// <summary>
		/// The three radios share this handler. bIsLoading is set during the changes so that
		/// handlers raised by these control changes do not act.
		/// </summary>
		private void ChangeFilterRadios()
		{
			string METHODNAME = "ChangeFilterRadios";

			try
			{
				if(!bIsLoading)
				{
					bIsLoading = true;
					cboScheduledStaff.Enabled = optStaff.Checked;
					// The patient inputs are enabled only when neither Staff nor Group is checked,
					// which means Patient is the selected radio.
					txtPatientId.Enabled = !optStaff.Checked && !rdoGroups.Checked;
					btnFindPatient.Enabled = !optStaff.Checked && !rdoGroups.Checked;
					// Switching mode clears every filter value, so a hidden selection cannot still
					// restrict the query.
					cboScheduledStaff.SelectedIndex = -1;
					pipatientid = 0;
					txtPatientId.Text = "";
					cboGroup.SelectedIndex = -1;
					// The group combo is enabled last, after its selection was cleared. Group mode
					// therefore starts with no group chosen, and RetrieveData sends 0 until one is
					// picked.
					cboGroup.Enabled = rdoGroups.Checked;
					bIsLoading = false;
				}
			}
			catch (TortaraException ndae)
			{
				ndae.CallStack.Push(CLASS_NAME, METHODNAME);
				throw ndae;
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				throw new TortaraException("", CLASS_NAME, METHODNAME, sqlexc);
			}
			catch(Exception exc)
			{
				throw new TortaraException("", CLASS_NAME, METHODNAME, exc);
			}
		}

		private void optPatient_CheckedChanged(object sender, System.EventArgs e)
		{
			const string METHODNAME = "optPatient_CheckedChanged";

			try
			{
				ChangeFilterRadios();
			}
			catch(TortaraException eclex)
			{
				eclex.CallStack.Push(CLASS_NAME, METHODNAME);
				Tortara.Framework.Common.Error.Show(eclex);
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHODNAME, sqlexc));
			}
			catch(Exception exc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHODNAME, exc));
			}
		}

		private void BtnCancelEvent_Click(object sender, System.EventArgs e)
		{
			const string METHODNAME = "BtnCancelEvent_Click";

			try
			{
				// CancelCompletedEvent asks for confirmation and reloads the list itself.
				CancelCompletedEvent();
			}
			catch (TortaraException ndae)
			{
				ndae.CallStack.Push(CLASS_NAME, METHODNAME);
				Tortara.Framework.Common.Error.Show(ndae);
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlexc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHODNAME, sqlexc));
			}
			catch(Exception exc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHODNAME, exc));
			}
		}

		#endregion
	}
}
