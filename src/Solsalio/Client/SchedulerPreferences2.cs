/*
 * Builds the layout of a scheduler-preferences document form and wires no data or event handlers.
 * The layout has a read-only record grid with New/Edit/Delete/Print buttons below it, a four-tab
 * details panel and Save/Cancel at the bottom, all placed in the inherited pnlMain. The tabs hold
 * event info with charge and follow-up settings, comment and email/patient-reminder settings,
 * daily/weekly/monthly/yearly recurrence choices, and four override permissions. Other code
 * reaches the controls through the fields.
 */
namespace Solsalio.Client
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	using Xceed.Grid; 

	using Xceed.SmartUI;

	using Tortara.Framework.Controls;
	using Tortara.Framework.Forms;
	using Tortara.Framework.Report;
	using Xceed.SmartUI.Controls.TreeView;
	using Tortara.Framework.Report.Rendering;
	using Tortara.Framework.ExceptionManagement;
	using Tortara.Framework.Common.Forms;
	
  
	using Solsalio.Common.Forms ; 
	using Tortara.Framework.Common;
	using Tortara.Identity.Client;
	using Solsalio.Common;
    
	/// <summary>
	/// pnlMain comes from CenteredSdiChildDoc. Three panels dock Bottom and pnlGrid fills what is
	/// left. The last-added Bottom panel docks first, so they stack upward. With 8 px top padding
	/// this gives grid 8–168, New/Edit bar 168–208, details 208–450 and Save/Cancel 450–490.
	/// </summary>
	public class SchedulerPreferences2 : CenteredSdiChildDoc
	{
		/// <summary>
		/// Created in InitializeComponent and released in Dispose; nothing is added to it here.
		/// </summary>
		private System.ComponentModel.IContainer components;
		protected Tortara.Framework.Controls.NPanel pnlEnterCancel;                                     
		/// <summary>
		/// Starts hidden. Eight input controls below are flagged Required: event type, category,
		/// scope, charge amount, the three day counts and recurrence duration.
		/// </summary>
		protected Tortara.Framework.Controls.NLabel lblRequired;                                  
		protected Tortara.Framework.Controls.NButton btnSave;                                  
		protected Tortara.Framework.Controls.NButton btnCancel;
		protected Tortara.Framework.Controls.NNicePanel pnlDetails;
		protected Tortara.Framework.Controls.NPanel pnlNewEditDelete;
		protected Tortara.Framework.Controls.NButton btnPrint;
		protected Tortara.Framework.Controls.NButton btnDelete;
		protected Tortara.Framework.Controls.NButton btnEdit;
		protected Tortara.Framework.Controls.NButton btnNew;
		protected Tortara.Framework.Controls.NPanel pnlGrid;
		/// <summary>
		/// Read-only, single-row selection with cell navigation off; groupByRow1 and
		/// columnManagerRow1 are its fixed header rows and dataRowTemplate1 its row template.
		/// </summary>
		protected Tortara.Framework.Controls.NGrid grdDetails;
		protected Xceed.Grid.DataRow dataRowTemplate1;
		protected Xceed.Grid.GroupByRow groupByRow1;
		protected Xceed.Grid.ColumnManagerRow columnManagerRow1;
		protected Tortara.Framework.Controls.NPanel pnlTop;
		/// <summary>
		/// Hidden at start, like lblPatientInfo.
		/// </summary>
		protected Tortara.Framework.Controls.NCheckBox chkViewDeleted;
		protected Tortara.Framework.Controls.NCheckBox chkShowGroupByRow;

		#region Common Fields

		/// <summary>
		/// These four 17x20 boxes sit at y=27 inside pnlTop, which is 24 pixels high, so they lie
		/// below its visible area.
		/// </summary>
		protected System.Windows.Forms.TextBox txtBaseCompanyID;
		protected System.Windows.Forms.TextBox txtBaseSiteID;
		protected System.Windows.Forms.TextBox txtBaseUserID;
		protected System.Windows.Forms.TextBox txtBasePatientID;
		protected Tortara.Framework.Controls.NLabel lblPatientInfo;

		#endregion Common Fields
		/// <summary>
		/// Pages in order: Preferences, Comment/Email/Reminder, Recurrence, Override Settings; page
		/// 0 is selected first.
		/// </summary>
		private Tortara.Framework.Controls.NTabControl tabSchedulerPreference;
		private Tortara.Framework.Controls.NTabPage tabPreferences;
		private Tortara.Framework.Controls.NGroupBox fraPreferences;
		/// <summary>
		/// Docked Fill beside pnlRight, so it occupies the right half (x=376) and holds the
		/// follow-up and charge groups.
		/// </summary>
		private Tortara.Framework.Controls.NPanel pnlLeft;
		/// <summary>
		/// Placed at y=73, over the top edge of the untitled fraChargePatient at y=79, so it acts
		/// as that group's caption. chkHasFollowup, chkSendEmail, chkPatientReminder and
		/// chkEventRecurs overlay their groups the same way.
		/// </summary>
		private Tortara.Framework.Controls.NCheckBox chkChargePatient;
		private Tortara.Framework.Controls.NCheckBox chkHasFollowup;
		private Tortara.Framework.Controls.NGroupBox fraChargePatient;
		/// <summary>
		/// Sits at y=72 beside the "Charge Type:" label and names it as AssociatedLabel, while
		/// cboChargeType sits at y=45 beside "When:".
		/// </summary>
		private Tortara.Framework.Controls.NStandardCombo cboWhenToCharge;
		private Tortara.Framework.Controls.NLabel lblChargeType;
		private Tortara.Framework.Controls.NStandardCombo cboChargeType;
		private Tortara.Framework.Controls.NLabel lblWhenToCharge;
		/// <summary>
		/// Decimal with two digits, no negatives, required, ranging 1 to 2147483647.
		/// </summary>
		private Tortara.Framework.Controls.NNumericTextBox txtChargedAmount;
		private Tortara.Framework.Controls.NLabel lblChargedAmount;
		private Tortara.Framework.Controls.NGroupBox fraFollowupEvent;
		private Tortara.Framework.Controls.NStandardCombo cboFollowupEvent;
		private Tortara.Framework.Controls.NLabel lblFollowupEvent;
		/// <summary>
		/// Docked Left at x=3, 373 wide, so it is the left column and holds the Event Info group.
		/// </summary>
		private Tortara.Framework.Controls.NPanel pnlRight;
		private Tortara.Framework.Controls.NGroupBox nGroupBox1;
		private Tortara.Framework.Controls.NStandardCombo cboEventScope;
		private Tortara.Framework.Controls.NLabel lblEventScope;
		private Tortara.Framework.Controls.NStandardCombo cboEventCategory;
		private Tortara.Framework.Controls.NLabel lblEventCategory;
		private Tortara.Framework.Controls.NCheckBox chkAllowTimeSelection;
		private Tortara.Framework.Controls.NLabel lblMaxNumber;
		private Tortara.Framework.Controls.NLabel lblEventType;
		private Tortara.Framework.Controls.NSimpleTextBox txtEventType;
		/// <summary>
		/// Whole number from 1, optional, with no AssociatedLabel even though lblMaxNumber sits to
		/// its left.
		/// </summary>
		private Tortara.Framework.Controls.NNumericTextBox txtMaxNumberAllowedDaily;
		private Tortara.Framework.Controls.NTabPage tabCommentEmailRecurrence;
		private Tortara.Framework.Controls.NPanel pnlTab2Top;
		private Tortara.Framework.Controls.NGroupBox fraCommentText;
		private Tortara.Framework.Controls.NSimpleTextBox txtComment;
		private Tortara.Framework.Controls.NPanel pnlTab2Bottom;
		private Tortara.Framework.Controls.NPanel pnlTab2BottomRight;
		private Tortara.Framework.Controls.NCheckBox chkPatientReminder;
		private Tortara.Framework.Controls.NGroupBox fraPatientReminder;
		private Tortara.Framework.Controls.NStandardCombo cboPatientReminderSeverity;
		private Tortara.Framework.Controls.NLabel lblPatientReminderSeverity;
		private Tortara.Framework.Controls.NStandardCombo cboPatientReminderType;
		private Tortara.Framework.Controls.NLabel lblPatientReminderType;
		private Tortara.Framework.Controls.NLabel lblPatientReminderExpiry;
		/// <summary>
		/// This box and the days-prior box below both accept 0 to 365 and are required, so 0 is a
		/// valid entry.
		/// </summary>
		private Tortara.Framework.Controls.NNumericTextBox txtNumberOfDaysForReminderExpiry;
		private Tortara.Framework.Controls.NNumericTextBox txtReminderNumberOfDaysPrior;
		private Tortara.Framework.Controls.NLabel lblPatientReminderExpiryDays;
		private Tortara.Framework.Controls.NPanel pnlTab2BottomLeft;
		private Tortara.Framework.Controls.NCheckBox chkSendEmail;
		private Tortara.Framework.Controls.NGroupBox fraSendEmail;
		/// <summary>
		/// Days before the event for email: 0 to 365, required.
		/// </summary>
		private Tortara.Framework.Controls.NNumericTextBox txtSendEmailDays;
		private Tortara.Framework.Controls.NLabel lblSendEmailDays;
		private Tortara.Framework.Controls.NCheckBox chkRemindResponsibleStaff;
		private Tortara.Framework.Controls.NTabPage tabRecurs;
		private Tortara.Framework.Controls.NCheckBox chkEventRecurs;
		private Tortara.Framework.Controls.NGroupBox fraRecurrence;
		/// <summary>
		/// The four frequency options sit directly in fraRecurrence. Each sub-choice pair
		/// (optDaily1/2, optMonthly1/2, optYearly1/2) lives in its own frame.
		/// </summary>
		private Tortara.Framework.Controls.NRadioButton optWeekly;
		private Tortara.Framework.Controls.NRadioButton optMonthly;
		private Tortara.Framework.Controls.NRadioButton optYearly;
		private Tortara.Framework.Controls.NRadioButton optDaily;
		private Tortara.Framework.Controls.NPanel pnlRecurrenceRight;
		private Tortara.Framework.Controls.NGroupBox fraDuration;
		/// <summary>
		/// Given no text at design time; it sits at x=150, right after the duration box.
		/// </summary>
		private Tortara.Framework.Controls.NLabel lblRecurrence;
		private Tortara.Framework.Controls.NLabel lblRecurrenceDuration;
		/// <summary>
		/// Ranges 1 to 32767 and is required.
		/// </summary>
		private Tortara.Framework.Controls.NNumericTextBox txtRecurrenceDuration;
		private Tortara.Framework.Controls.NGroupBox fraYearly;
		private Tortara.Framework.Controls.NRadioButton optYearly1;
		private Tortara.Framework.Controls.NStandardCombo cboYearlyMonth2;
		private Tortara.Framework.Controls.NStandardCombo cboYearlyDayOfTheWeek;
		private Tortara.Framework.Controls.NStandardCombo cboYearlySpecificDayOfTheWeek;
		private Tortara.Framework.Controls.NStandardCombo cboYearlyMonth1;
		private Tortara.Framework.Controls.NLabel lblYearly2;
		private Tortara.Framework.Controls.NRadioButton optYearly2;
		/// <summary>
		/// Limited to 1–28, like txtMonthlyDay, so any accepted day number exists in every month,
		/// February included.
		/// </summary>
		private Tortara.Framework.Controls.NNumericTextBox txtYearly;
		private Tortara.Framework.Controls.NGroupBox fraMonthly;
		private Tortara.Framework.Controls.NStandardCombo cboMonthlyDayOfTheWeek;
		private Tortara.Framework.Controls.NStandardCombo cboMonthlySpecificDayOfTheWeek;
		private Tortara.Framework.Controls.NLabel lblMonthly2;
		private Tortara.Framework.Controls.NLabel lblMonthly1;
		private Tortara.Framework.Controls.NRadioButton optMonthly2;
		private Tortara.Framework.Controls.NRadioButton optMonthly1;
		private Tortara.Framework.Controls.NNumericTextBox txtMonthlyDay;
		private Tortara.Framework.Controls.NPanel pnlRecurrenceLeft;
		private Tortara.Framework.Controls.NGroupBox fraWeekly;
		private Tortara.Framework.Controls.NLabel lblWeekly;
		private Tortara.Framework.Controls.NCheckBox chkSaturday;
		private Tortara.Framework.Controls.NCheckBox chkFriday;
		private Tortara.Framework.Controls.NCheckBox chkThursday;
		private Tortara.Framework.Controls.NCheckBox chkWednesday;
		private Tortara.Framework.Controls.NCheckBox chkTuesday;
		private Tortara.Framework.Controls.NCheckBox chkMonday;
		/// <summary>
		/// Disabled at start, unlike the other six weekday boxes.
		/// </summary>
		private Tortara.Framework.Controls.NCheckBox chkSunday;
		private Tortara.Framework.Controls.NGroupBox fraDaily;
		private Tortara.Framework.Controls.NLabel lblEveryNDays;
		private Tortara.Framework.Controls.NRadioButton optDaily2;
		private Tortara.Framework.Controls.NRadioButton optDaily1;
		/// <summary>
		/// Accepts 1 to 365.
		/// </summary>
		private Tortara.Framework.Controls.NNumericTextBox txtDailyDay;
		private Tortara.Framework.Controls.NTabPage tabOverride;
		private Tortara.Framework.Controls.NGroupBox fraOverrideSettings;
		/// <summary>
		/// These four boxes stack at y=16, 40, 64 and 88 in the order comment, email, patient
		/// reminder, recurrence.
		/// </summary>
		private Tortara.Framework.Controls.NCheckBox chkOverrideRecurrence;
		private Tortara.Framework.Controls.NCheckBox chkOverridePatientReminder;
		private Tortara.Framework.Controls.NCheckBox chkOverrideEmailReminder;
		private Tortara.Framework.Controls.NCheckBox chkOverrideComment;

		/// <summary>
		/// Only builds the controls; no data is loaded here.
		/// </summary>
		public SchedulerPreferences2()
		{
			InitializeComponent();
		}

		// Clean up any resources being used.
		protected override void Dispose( bool disposing )
		{
			// Managed resources are released only on an explicit dispose, not from a finalizer.
			if( disposing )
				{
					if(components != null)
							{
								components.Dispose();
							}
				}
    
			// Runs after the container is released so the base form can dispose its own controls.
			base.Dispose( disposing );
			
		}	
		// Required method for Designer support - do not modify
		// the contents of this method with the code editor.
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
PureComponents.NicePanel.ContainerImage containerImage1 = new PureComponents.NicePanel.ContainerImage();
PureComponents.NicePanel.HeaderImage headerImage1 = new PureComponents.NicePanel.HeaderImage();
PureComponents.NicePanel.HeaderImage headerImage2 = new PureComponents.NicePanel.HeaderImage();
PureComponents.NicePanel.PanelStyle panelStyle1 = new PureComponents.NicePanel.PanelStyle();
PureComponents.NicePanel.ContainerStyle containerStyle1 = new PureComponents.NicePanel.ContainerStyle();
PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle1 = new PureComponents.NicePanel.PanelHeaderStyle();
PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle2 = new PureComponents.NicePanel.PanelHeaderStyle();
this.pnlEnterCancel = new Tortara.Framework.Controls.NPanel();
this.lblRequired = new Tortara.Framework.Controls.NLabel();
this.btnSave = new Tortara.Framework.Controls.NButton();
this.btnCancel = new Tortara.Framework.Controls.NButton();
this.pnlDetails = new Tortara.Framework.Controls.NNicePanel();
this.pnlNewEditDelete = new Tortara.Framework.Controls.NPanel();
this.btnPrint = new Tortara.Framework.Controls.NButton();
this.btnDelete = new Tortara.Framework.Controls.NButton();
this.btnEdit = new Tortara.Framework.Controls.NButton();
this.btnNew = new Tortara.Framework.Controls.NButton();
this.pnlGrid = new Tortara.Framework.Controls.NPanel();
this.grdDetails = new Tortara.Framework.Controls.NGrid();
this.dataRowTemplate1 = new Xceed.Grid.DataRow();
this.groupByRow1 = new Xceed.Grid.GroupByRow();
this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
this.pnlTop = new Tortara.Framework.Controls.NPanel();
this.chkViewDeleted = new Tortara.Framework.Controls.NCheckBox();
this.chkShowGroupByRow = new Tortara.Framework.Controls.NCheckBox();
this.txtBaseCompanyID = new System.Windows.Forms.TextBox();
this.txtBaseSiteID = new System.Windows.Forms.TextBox();
this.txtBaseUserID = new System.Windows.Forms.TextBox();
this.txtBasePatientID = new System.Windows.Forms.TextBox();
this.lblPatientInfo = new Tortara.Framework.Controls.NLabel();
this.tabSchedulerPreference = new Tortara.Framework.Controls.NTabControl();
this.tabPreferences = new Tortara.Framework.Controls.NTabPage();
this.fraPreferences = new Tortara.Framework.Controls.NGroupBox();
this.pnlLeft = new Tortara.Framework.Controls.NPanel();
this.chkChargePatient = new Tortara.Framework.Controls.NCheckBox();
this.chkHasFollowup = new Tortara.Framework.Controls.NCheckBox();
this.fraChargePatient = new Tortara.Framework.Controls.NGroupBox();
this.cboWhenToCharge = new Tortara.Framework.Controls.NStandardCombo();
this.lblChargeType = new Tortara.Framework.Controls.NLabel();
this.cboChargeType = new Tortara.Framework.Controls.NStandardCombo();
this.lblWhenToCharge = new Tortara.Framework.Controls.NLabel();
this.txtChargedAmount = new Tortara.Framework.Controls.NNumericTextBox();
this.lblChargedAmount = new Tortara.Framework.Controls.NLabel();
this.fraFollowupEvent = new Tortara.Framework.Controls.NGroupBox();
this.cboFollowupEvent = new Tortara.Framework.Controls.NStandardCombo();
this.lblFollowupEvent = new Tortara.Framework.Controls.NLabel();
this.pnlRight = new Tortara.Framework.Controls.NPanel();
this.nGroupBox1 = new Tortara.Framework.Controls.NGroupBox();
this.cboEventScope = new Tortara.Framework.Controls.NStandardCombo();
this.lblEventScope = new Tortara.Framework.Controls.NLabel();
this.cboEventCategory = new Tortara.Framework.Controls.NStandardCombo();
this.lblEventCategory = new Tortara.Framework.Controls.NLabel();
this.chkAllowTimeSelection = new Tortara.Framework.Controls.NCheckBox();
this.lblMaxNumber = new Tortara.Framework.Controls.NLabel();
this.lblEventType = new Tortara.Framework.Controls.NLabel();
this.txtEventType = new Tortara.Framework.Controls.NSimpleTextBox();
this.txtMaxNumberAllowedDaily = new Tortara.Framework.Controls.NNumericTextBox();
this.tabCommentEmailRecurrence = new Tortara.Framework.Controls.NTabPage();
this.pnlTab2Top = new Tortara.Framework.Controls.NPanel();
this.fraCommentText = new Tortara.Framework.Controls.NGroupBox();
this.txtComment = new Tortara.Framework.Controls.NSimpleTextBox();
this.pnlTab2Bottom = new Tortara.Framework.Controls.NPanel();
this.pnlTab2BottomRight = new Tortara.Framework.Controls.NPanel();
this.chkPatientReminder = new Tortara.Framework.Controls.NCheckBox();
this.fraPatientReminder = new Tortara.Framework.Controls.NGroupBox();
this.cboPatientReminderSeverity = new Tortara.Framework.Controls.NStandardCombo();
this.lblPatientReminderSeverity = new Tortara.Framework.Controls.NLabel();
this.cboPatientReminderType = new Tortara.Framework.Controls.NStandardCombo();
this.lblPatientReminderType = new Tortara.Framework.Controls.NLabel();
this.lblPatientReminderExpiry = new Tortara.Framework.Controls.NLabel();
this.txtNumberOfDaysForReminderExpiry = new Tortara.Framework.Controls.NNumericTextBox();
this.txtReminderNumberOfDaysPrior = new Tortara.Framework.Controls.NNumericTextBox();
this.lblPatientReminderExpiryDays = new Tortara.Framework.Controls.NLabel();
this.pnlTab2BottomLeft = new Tortara.Framework.Controls.NPanel();
this.chkSendEmail = new Tortara.Framework.Controls.NCheckBox();
this.fraSendEmail = new Tortara.Framework.Controls.NGroupBox();
this.txtSendEmailDays = new Tortara.Framework.Controls.NNumericTextBox();
this.lblSendEmailDays = new Tortara.Framework.Controls.NLabel();
this.chkRemindResponsibleStaff = new Tortara.Framework.Controls.NCheckBox();
this.tabRecurs = new Tortara.Framework.Controls.NTabPage();
this.chkEventRecurs = new Tortara.Framework.Controls.NCheckBox();
this.fraRecurrence = new Tortara.Framework.Controls.NGroupBox();
this.optWeekly = new Tortara.Framework.Controls.NRadioButton();
this.optMonthly = new Tortara.Framework.Controls.NRadioButton();
this.optYearly = new Tortara.Framework.Controls.NRadioButton();
this.optDaily = new Tortara.Framework.Controls.NRadioButton();
this.pnlRecurrenceRight = new Tortara.Framework.Controls.NPanel();
this.fraDuration = new Tortara.Framework.Controls.NGroupBox();
this.lblRecurrence = new Tortara.Framework.Controls.NLabel();
this.lblRecurrenceDuration = new Tortara.Framework.Controls.NLabel();
this.txtRecurrenceDuration = new Tortara.Framework.Controls.NNumericTextBox();
this.fraYearly = new Tortara.Framework.Controls.NGroupBox();
this.optYearly1 = new Tortara.Framework.Controls.NRadioButton();
this.cboYearlyMonth2 = new Tortara.Framework.Controls.NStandardCombo();
this.cboYearlyDayOfTheWeek = new Tortara.Framework.Controls.NStandardCombo();
this.cboYearlySpecificDayOfTheWeek = new Tortara.Framework.Controls.NStandardCombo();
this.cboYearlyMonth1 = new Tortara.Framework.Controls.NStandardCombo();
this.lblYearly2 = new Tortara.Framework.Controls.NLabel();
this.optYearly2 = new Tortara.Framework.Controls.NRadioButton();
this.txtYearly = new Tortara.Framework.Controls.NNumericTextBox();
this.fraMonthly = new Tortara.Framework.Controls.NGroupBox();
this.cboMonthlyDayOfTheWeek = new Tortara.Framework.Controls.NStandardCombo();
this.cboMonthlySpecificDayOfTheWeek = new Tortara.Framework.Controls.NStandardCombo();
this.lblMonthly2 = new Tortara.Framework.Controls.NLabel();
this.lblMonthly1 = new Tortara.Framework.Controls.NLabel();
this.optMonthly2 = new Tortara.Framework.Controls.NRadioButton();
this.optMonthly1 = new Tortara.Framework.Controls.NRadioButton();
this.txtMonthlyDay = new Tortara.Framework.Controls.NNumericTextBox();
this.pnlRecurrenceLeft = new Tortara.Framework.Controls.NPanel();
this.fraWeekly = new Tortara.Framework.Controls.NGroupBox();
this.lblWeekly = new Tortara.Framework.Controls.NLabel();
this.chkSaturday = new Tortara.Framework.Controls.NCheckBox();
this.chkFriday = new Tortara.Framework.Controls.NCheckBox();
this.chkThursday = new Tortara.Framework.Controls.NCheckBox();
this.chkWednesday = new Tortara.Framework.Controls.NCheckBox();
this.chkTuesday = new Tortara.Framework.Controls.NCheckBox();
this.chkMonday = new Tortara.Framework.Controls.NCheckBox();
this.chkSunday = new Tortara.Framework.Controls.NCheckBox();
this.fraDaily = new Tortara.Framework.Controls.NGroupBox();
this.lblEveryNDays = new Tortara.Framework.Controls.NLabel();
this.optDaily2 = new Tortara.Framework.Controls.NRadioButton();
this.optDaily1 = new Tortara.Framework.Controls.NRadioButton();
this.txtDailyDay = new Tortara.Framework.Controls.NNumericTextBox();
this.tabOverride = new Tortara.Framework.Controls.NTabPage();
this.fraOverrideSettings = new Tortara.Framework.Controls.NGroupBox();
this.chkOverrideRecurrence = new Tortara.Framework.Controls.NCheckBox();
this.chkOverridePatientReminder = new Tortara.Framework.Controls.NCheckBox();
this.chkOverrideEmailReminder = new Tortara.Framework.Controls.NCheckBox();
this.chkOverrideComment = new Tortara.Framework.Controls.NCheckBox();
this.pnlMain.SuspendLayout();
this.pnlEnterCancel.SuspendLayout();
this.pnlDetails.SuspendLayout();
this.pnlNewEditDelete.SuspendLayout();
this.pnlGrid.SuspendLayout();
((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
this.pnlTop.SuspendLayout();
this.tabSchedulerPreference.SuspendLayout();
this.tabPreferences.SuspendLayout();
this.fraPreferences.SuspendLayout();
this.pnlLeft.SuspendLayout();
this.fraChargePatient.SuspendLayout();
this.fraFollowupEvent.SuspendLayout();
this.pnlRight.SuspendLayout();
this.nGroupBox1.SuspendLayout();
this.tabCommentEmailRecurrence.SuspendLayout();
this.pnlTab2Top.SuspendLayout();
this.fraCommentText.SuspendLayout();
this.pnlTab2Bottom.SuspendLayout();
this.pnlTab2BottomRight.SuspendLayout();
this.fraPatientReminder.SuspendLayout();
this.pnlTab2BottomLeft.SuspendLayout();
this.fraSendEmail.SuspendLayout();
this.tabRecurs.SuspendLayout();
this.fraRecurrence.SuspendLayout();
this.pnlRecurrenceRight.SuspendLayout();
this.fraDuration.SuspendLayout();
this.fraYearly.SuspendLayout();
this.fraMonthly.SuspendLayout();
this.pnlRecurrenceLeft.SuspendLayout();
this.fraWeekly.SuspendLayout();
this.fraDaily.SuspendLayout();
this.tabOverride.SuspendLayout();
this.fraOverrideSettings.SuspendLayout();
this.SuspendLayout();
// 
// pnlMain
// 
this.pnlMain.Controls.Add(this.pnlGrid);
this.pnlMain.Controls.Add(this.pnlNewEditDelete);
this.pnlMain.Controls.Add(this.pnlDetails);
this.pnlMain.Controls.Add(this.pnlEnterCancel);
this.pnlMain.Padding = new System.Windows.Forms.Padding(8, 8, 8, 0);
// 
// pnlEnterCancel
// 
this.pnlEnterCancel.BackColor = System.Drawing.Color.Transparent;
this.pnlEnterCancel.CanGrowHorizontally = true;
this.pnlEnterCancel.CanGrowVertically = false;
this.pnlEnterCancel.Controls.Add(this.lblRequired);
this.pnlEnterCancel.Controls.Add(this.btnSave);
this.pnlEnterCancel.Controls.Add(this.btnCancel);
this.pnlEnterCancel.Dock = System.Windows.Forms.DockStyle.Bottom;
this.pnlEnterCancel.FixedHeight = 0;
this.pnlEnterCancel.FixedWidth = 0;
this.pnlEnterCancel.HeightFactor = 1;
this.pnlEnterCancel.Location = new System.Drawing.Point(8, 450);
this.pnlEnterCancel.Name = "pnlEnterCancel";
this.pnlEnterCancel.Size = new System.Drawing.Size(768, 40);
this.pnlEnterCancel.TabIndex = 3;
this.pnlEnterCancel.WidthFactor = 1;
// 
// lblRequired
// 
this.lblRequired.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
this.lblRequired.AssociatedLabel = null;
this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
this.lblRequired.Location = new System.Drawing.Point(0, 12);
this.lblRequired.Name = "lblRequired";
this.lblRequired.Required = false;
this.lblRequired.Size = new System.Drawing.Size(96, 16);
this.lblRequired.TabIndex = 15;
this.lblRequired.Text = "* Required Fields";
this.lblRequired.Visible = false;
// 
// btnSave
// 
this.btnSave.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
this.btnSave.AssociatedLabel = null;
this.btnSave.BackColor = System.Drawing.Color.Transparent;
this.btnSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Save;
this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
this.btnSave.Location = new System.Drawing.Point(613, 8);
this.btnSave.Name = "btnSave";
this.btnSave.Required = false;
this.btnSave.Size = new System.Drawing.Size(75, 23);
this.btnSave.TabIndex = 50;
this.btnSave.Text = "&Save";
this.btnSave.UseVisualStyleBackColor = false;
// 
// btnCancel
// 
this.btnCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
this.btnCancel.AssociatedLabel = null;
this.btnCancel.BackColor = System.Drawing.Color.Transparent;
this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Cancel;
this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
this.btnCancel.Location = new System.Drawing.Point(693, 8);
this.btnCancel.Name = "btnCancel";
this.btnCancel.Required = false;
this.btnCancel.Size = new System.Drawing.Size(75, 23);
this.btnCancel.TabIndex = 51;
this.btnCancel.Text = "&Cancel";
this.btnCancel.UseVisualStyleBackColor = false;
// 
// pnlDetails
// 
this.pnlDetails.BackColor = System.Drawing.Color.Transparent;
this.pnlDetails.CanGrowHorizontally = false;
this.pnlDetails.CanGrowVertically = false;
containerImage1.Alignment = System.Drawing.ContentAlignment.BottomRight;
containerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
containerImage1.Image = null;
containerImage1.Size = PureComponents.NicePanel.ContainerImageSize.None;
containerImage1.Transparency = 50;
this.pnlDetails.ContainerImage = containerImage1;
this.pnlDetails.Controls.Add(this.tabSchedulerPreference);
this.pnlDetails.Dock = System.Windows.Forms.DockStyle.Bottom;
this.pnlDetails.FixedHeight = 0;
this.pnlDetails.FixedWidth = 0;
headerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
headerImage1.Image = null;
this.pnlDetails.FooterImage = headerImage1;
this.pnlDetails.FooterText = "PureComponents NicePanel for .NET WinForms V1.0.";
this.pnlDetails.FooterVisible = false;
this.pnlDetails.ForeColor = System.Drawing.Color.Black;
headerImage2.ClipArt = PureComponents.NicePanel.ImageClipArt.Cogwheel;
headerImage2.Image = null;
this.pnlDetails.HeaderImage = headerImage2;
this.pnlDetails.HeaderText = "NPanelBase";
this.pnlDetails.HeaderVisible = false;
this.pnlDetails.HeightFactor = 1;
this.pnlDetails.IsExpanded = true;
this.pnlDetails.Location = new System.Drawing.Point(8, 208);
this.pnlDetails.Name = "pnlDetails";
this.pnlDetails.OriginalFooterVisible = false;
this.pnlDetails.OriginalHeight = 0;
this.pnlDetails.Size = new System.Drawing.Size(768, 242);
containerStyle1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(123)), ((System.Byte)(162)), ((System.Byte)(231)));
containerStyle1.BaseColor = System.Drawing.Color.Transparent;
containerStyle1.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(1)), ((System.Byte)(45)), ((System.Byte)(150)));
containerStyle1.BorderStyle = PureComponents.NicePanel.BorderStyle.Double;
containerStyle1.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Default;
containerStyle1.FadeColor = System.Drawing.Color.FromArgb(((System.Byte)(99)), ((System.Byte)(117)), ((System.Byte)(214)));
containerStyle1.FillStyle = PureComponents.NicePanel.FillStyle.Gradient;
containerStyle1.FlashItemBackColor = System.Drawing.Color.Red;
containerStyle1.FocusItemBackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(128)));
containerStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
containerStyle1.ForeColor = System.Drawing.Color.Black;
containerStyle1.Shape = PureComponents.NicePanel.Shape.SquareAngle;
panelStyle1.ContainerStyle = containerStyle1;
panelHeaderStyle1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(9)), ((System.Byte)(42)), ((System.Byte)(127)));
panelHeaderStyle1.ButtonColor = System.Drawing.Color.FromArgb(((System.Byte)(172)), ((System.Byte)(191)), ((System.Byte)(227)));
panelHeaderStyle1.FadeColor = System.Drawing.Color.FromArgb(((System.Byte)(102)), ((System.Byte)(145)), ((System.Byte)(215)));
panelHeaderStyle1.FillStyle = PureComponents.NicePanel.FillStyle.Solid;
panelHeaderStyle1.FlashBackColor = System.Drawing.Color.FromArgb(((System.Byte)(243)), ((System.Byte)(122)), ((System.Byte)(1)));
panelHeaderStyle1.FlashFadeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(215)), ((System.Byte)(159)));
panelHeaderStyle1.FlashForeColor = System.Drawing.Color.White;
panelHeaderStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
panelHeaderStyle1.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(169)), ((System.Byte)(198)), ((System.Byte)(237)));
panelHeaderStyle1.Size = PureComponents.NicePanel.PanelHeaderSize.Small;
panelStyle1.FooterStyle = panelHeaderStyle1;
panelHeaderStyle2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(102)), ((System.Byte)(145)), ((System.Byte)(215)));
panelHeaderStyle2.ButtonColor = System.Drawing.Color.FromArgb(((System.Byte)(172)), ((System.Byte)(191)), ((System.Byte)(227)));
panelHeaderStyle2.FadeColor = System.Drawing.Color.FromArgb(((System.Byte)(9)), ((System.Byte)(42)), ((System.Byte)(127)));
panelHeaderStyle2.FillStyle = PureComponents.NicePanel.FillStyle.Gradient;
panelHeaderStyle2.FlashBackColor = System.Drawing.Color.FromArgb(((System.Byte)(243)), ((System.Byte)(122)), ((System.Byte)(1)));
panelHeaderStyle2.FlashFadeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(215)), ((System.Byte)(159)));
panelHeaderStyle2.FlashForeColor = System.Drawing.Color.White;
panelHeaderStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
panelHeaderStyle2.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(215)), ((System.Byte)(230)), ((System.Byte)(251)));
panelHeaderStyle2.Size = PureComponents.NicePanel.PanelHeaderSize.Medium;
panelStyle1.HeaderStyle = panelHeaderStyle2;
this.pnlDetails.Style = panelStyle1;
this.pnlDetails.TabIndex = 8;
this.pnlDetails.Text = "nNicePanel1";
this.pnlDetails.WidthFactor = 1;
// 
// pnlNewEditDelete
// 
this.pnlNewEditDelete.BackColor = System.Drawing.Color.Transparent;
this.pnlNewEditDelete.CanGrowHorizontally = true;
this.pnlNewEditDelete.CanGrowVertically = false;
this.pnlNewEditDelete.Controls.Add(this.btnPrint);
this.pnlNewEditDelete.Controls.Add(this.btnDelete);
this.pnlNewEditDelete.Controls.Add(this.btnEdit);
this.pnlNewEditDelete.Controls.Add(this.btnNew);
this.pnlNewEditDelete.Dock = System.Windows.Forms.DockStyle.Bottom;
this.pnlNewEditDelete.FixedHeight = 0;
this.pnlNewEditDelete.FixedWidth = 0;
this.pnlNewEditDelete.HeightFactor = 1;
this.pnlNewEditDelete.Location = new System.Drawing.Point(8, 168);
this.pnlNewEditDelete.Name = "pnlNewEditDelete";
this.pnlNewEditDelete.Size = new System.Drawing.Size(768, 40);
this.pnlNewEditDelete.TabIndex = 9;
this.pnlNewEditDelete.WidthFactor = 1;
// 
// btnPrint
// 
this.btnPrint.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
this.btnPrint.AssociatedLabel = null;
this.btnPrint.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Print;
this.btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.System;
this.btnPrint.Location = new System.Drawing.Point(693, 8);
this.btnPrint.Name = "btnPrint";
this.btnPrint.Required = false;
this.btnPrint.Size = new System.Drawing.Size(75, 23);
this.btnPrint.TabIndex = 5;
this.btnPrint.Text = "&Print";
// 
// btnDelete
// 
this.btnDelete.AssociatedLabel = null;
this.btnDelete.BackColor = System.Drawing.Color.Transparent;
this.btnDelete.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Delete;
this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
this.btnDelete.Location = new System.Drawing.Point(160, 8);
this.btnDelete.Name = "btnDelete";
this.btnDelete.Required = false;
this.btnDelete.Size = new System.Drawing.Size(75, 23);
this.btnDelete.TabIndex = 4;
this.btnDelete.Text = "&Delete";
this.btnDelete.UseVisualStyleBackColor = false;
// 
// btnEdit
// 
this.btnEdit.AssociatedLabel = null;
this.btnEdit.BackColor = System.Drawing.Color.Transparent;
this.btnEdit.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Edit;
this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
this.btnEdit.Location = new System.Drawing.Point(80, 8);
this.btnEdit.Name = "btnEdit";
this.btnEdit.Required = false;
this.btnEdit.Size = new System.Drawing.Size(75, 23);
this.btnEdit.TabIndex = 3;
this.btnEdit.Text = "&Edit";
this.btnEdit.UseVisualStyleBackColor = false;
// 
// btnNew
// 
this.btnNew.AssociatedLabel = null;
this.btnNew.BackColor = System.Drawing.Color.Transparent;
this.btnNew.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.New;
this.btnNew.FlatStyle = System.Windows.Forms.FlatStyle.System;
this.btnNew.Location = new System.Drawing.Point(0, 8);
this.btnNew.Name = "btnNew";
this.btnNew.Required = false;
this.btnNew.Size = new System.Drawing.Size(75, 23);
this.btnNew.TabIndex = 2;
this.btnNew.Text = "&New";
this.btnNew.UseVisualStyleBackColor = false;
// 
// pnlGrid
// 
this.pnlGrid.BackColor = System.Drawing.Color.Transparent;
this.pnlGrid.CanGrowHorizontally = false;
this.pnlGrid.CanGrowVertically = false;
this.pnlGrid.Controls.Add(this.grdDetails);
this.pnlGrid.Controls.Add(this.pnlTop);
this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
this.pnlGrid.FixedHeight = 0;
this.pnlGrid.FixedWidth = 0;
this.pnlGrid.HeightFactor = 1;
this.pnlGrid.Location = new System.Drawing.Point(8, 8);
this.pnlGrid.Name = "pnlGrid";
this.pnlGrid.Size = new System.Drawing.Size(768, 160);
this.pnlGrid.TabIndex = 10;
this.pnlGrid.WidthFactor = 1;
// 
// grdDetails
// 
this.grdDetails.AllowCellNavigation = false;
this.grdDetails.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
this.grdDetails.DataRowTemplate = this.dataRowTemplate1;
this.grdDetails.Dock = System.Windows.Forms.DockStyle.Fill;
this.grdDetails.FixedHeaderRows.Add(this.groupByRow1);
this.grdDetails.FixedHeaderRows.Add(this.columnManagerRow1);
this.grdDetails.GridLineBackColor = System.Drawing.Color.White;
this.grdDetails.GridLineColor = System.Drawing.Color.LightSteelBlue;
this.grdDetails.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
this.grdDetails.Location = new System.Drawing.Point(0, 24);
this.grdDetails.Name = "grdDetails";
this.grdDetails.ReadOnly = true;
this.grdDetails.RowSelectorPane.Visible = false;
this.grdDetails.SelectionMode = System.Windows.Forms.SelectionMode.One;
this.grdDetails.Size = new System.Drawing.Size(768, 136);
this.grdDetails.TabIndex = 1;
this.grdDetails.Title = "";
this.grdDetails.TreeLineColor = System.Drawing.Color.Gray;
// 
// columnManagerRow1
// 
this.columnManagerRow1.BackColor = System.Drawing.Color.WhiteSmoke;
// 
// pnlTop
// 
this.pnlTop.BackColor = System.Drawing.Color.Transparent;
this.pnlTop.CanGrowHorizontally = true;
this.pnlTop.CanGrowVertically = false;
this.pnlTop.Controls.Add(this.chkViewDeleted);
this.pnlTop.Controls.Add(this.chkShowGroupByRow);
this.pnlTop.Controls.Add(this.txtBaseCompanyID);
this.pnlTop.Controls.Add(this.txtBaseSiteID);
this.pnlTop.Controls.Add(this.txtBaseUserID);
this.pnlTop.Controls.Add(this.txtBasePatientID);
this.pnlTop.Controls.Add(this.lblPatientInfo);
this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
this.pnlTop.FixedHeight = 0;
this.pnlTop.FixedWidth = 0;
this.pnlTop.HeightFactor = 1;
this.pnlTop.Location = new System.Drawing.Point(0, 0);
this.pnlTop.Name = "pnlTop";
this.pnlTop.Size = new System.Drawing.Size(768, 24);
this.pnlTop.TabIndex = 0;
this.pnlTop.WidthFactor = 1;
// 
// chkViewDeleted
// 
this.chkViewDeleted.AssociatedLabel = null;
this.chkViewDeleted.IsDirty = false;
this.chkViewDeleted.Location = new System.Drawing.Point(481, 5);
this.chkViewDeleted.Name = "chkViewDeleted";
this.chkViewDeleted.Required = false;
this.chkViewDeleted.Size = new System.Drawing.Size(123, 15);
this.chkViewDeleted.TabIndex = 54;
this.chkViewDeleted.Text = "View Deleted Items";
this.chkViewDeleted.Visible = false;
// 
// chkShowGroupByRow
// 
this.chkShowGroupByRow.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
this.chkShowGroupByRow.AssociatedLabel = null;
this.chkShowGroupByRow.IsDirty = false;
this.chkShowGroupByRow.Location = new System.Drawing.Point(605, 5);
this.chkShowGroupByRow.Name = "chkShowGroupByRow";
this.chkShowGroupByRow.Required = false;
this.chkShowGroupByRow.Size = new System.Drawing.Size(164, 18);
this.chkShowGroupByRow.TabIndex = 53;
this.chkShowGroupByRow.Text = "Show the Group By Section";
// 
// txtBaseCompanyID
// 
this.txtBaseCompanyID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
this.txtBaseCompanyID.Location = new System.Drawing.Point(250, 27);
this.txtBaseCompanyID.Name = "txtBaseCompanyID";
this.txtBaseCompanyID.Size = new System.Drawing.Size(17, 20);
this.txtBaseCompanyID.TabIndex = 58;
// 
// txtBaseSiteID
// 
this.txtBaseSiteID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
this.txtBaseSiteID.Location = new System.Drawing.Point(270, 27);
this.txtBaseSiteID.Name = "txtBaseSiteID";
this.txtBaseSiteID.Size = new System.Drawing.Size(17, 20);
this.txtBaseSiteID.TabIndex = 57;
// 
// txtBaseUserID
// 
this.txtBaseUserID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
this.txtBaseUserID.Location = new System.Drawing.Point(289, 27);
this.txtBaseUserID.Name = "txtBaseUserID";
this.txtBaseUserID.Size = new System.Drawing.Size(17, 20);
this.txtBaseUserID.TabIndex = 56;
// 
// txtBasePatientID
// 
this.txtBasePatientID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
this.txtBasePatientID.Location = new System.Drawing.Point(308, 27);
this.txtBasePatientID.Name = "txtBasePatientID";
this.txtBasePatientID.Size = new System.Drawing.Size(17, 20);
this.txtBasePatientID.TabIndex = 55;
// 
// lblPatientInfo
// 
this.lblPatientInfo.AssociatedLabel = null;
this.lblPatientInfo.Dock = System.Windows.Forms.DockStyle.Left;
this.lblPatientInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
this.lblPatientInfo.Location = new System.Drawing.Point(0, 0);
this.lblPatientInfo.Name = "lblPatientInfo";
this.lblPatientInfo.Required = false;
this.lblPatientInfo.Size = new System.Drawing.Size(482, 24);
this.lblPatientInfo.TabIndex = 0;
this.lblPatientInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
this.lblPatientInfo.Visible = false;
// 
// tabSchedulerPreference
// 
this.tabSchedulerPreference.Controls.Add(this.tabPreferences);
this.tabSchedulerPreference.Controls.Add(this.tabCommentEmailRecurrence);
this.tabSchedulerPreference.Controls.Add(this.tabRecurs);
this.tabSchedulerPreference.Controls.Add(this.tabOverride);
this.tabSchedulerPreference.Dock = System.Windows.Forms.DockStyle.Fill;
this.tabSchedulerPreference.Location = new System.Drawing.Point(0, 0);
this.tabSchedulerPreference.Name = "tabSchedulerPreference";
this.tabSchedulerPreference.SelectedIndex = 0;
this.tabSchedulerPreference.Size = new System.Drawing.Size(768, 242);
this.tabSchedulerPreference.TabIndex = 6;
// 
// tabPreferences
// 
this.tabPreferences.BackColor = System.Drawing.Color.Transparent;
this.tabPreferences.Controls.Add(this.fraPreferences);
this.tabPreferences.Location = new System.Drawing.Point(4, 22);
this.tabPreferences.Name = "tabPreferences";
this.tabPreferences.Size = new System.Drawing.Size(760, 216);
this.tabPreferences.TabIndex = 0;
this.tabPreferences.Text = "Preferences";
this.tabPreferences.UseVisualStyleBackColor = true;
// 
// fraPreferences
// 
this.fraPreferences.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
					| System.Windows.Forms.AnchorStyles.Left) 
					| System.Windows.Forms.AnchorStyles.Right)));
this.fraPreferences.AssociatedLabel = null;
this.fraPreferences.BackColor = System.Drawing.Color.Transparent;
this.fraPreferences.CanGrowHorizontally = false;
this.fraPreferences.CanGrowVertically = false;
this.fraPreferences.Controls.Add(this.pnlLeft);
this.fraPreferences.Controls.Add(this.pnlRight);
this.fraPreferences.FixedHeight = 0;
this.fraPreferences.FixedWidth = 0;
this.fraPreferences.HeightFactor = 1;
this.fraPreferences.Location = new System.Drawing.Point(8, 4);
this.fraPreferences.Name = "fraPreferences";
this.fraPreferences.Required = false;
this.fraPreferences.Size = new System.Drawing.Size(746, 208);
this.fraPreferences.TabIndex = 6;
this.fraPreferences.TabStop = false;
this.fraPreferences.Text = "Preferences";
this.fraPreferences.WidthFactor = 1;
// 
// pnlLeft
// 
this.pnlLeft.BackColor = System.Drawing.Color.Transparent;
this.pnlLeft.CanGrowHorizontally = false;
this.pnlLeft.CanGrowVertically = false;
this.pnlLeft.Controls.Add(this.chkChargePatient);
this.pnlLeft.Controls.Add(this.chkHasFollowup);
this.pnlLeft.Controls.Add(this.fraChargePatient);
this.pnlLeft.Controls.Add(this.fraFollowupEvent);
this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Fill;
this.pnlLeft.FixedHeight = 0;
this.pnlLeft.FixedWidth = 0;
this.pnlLeft.HeightFactor = 1;
this.pnlLeft.Location = new System.Drawing.Point(376, 16);
this.pnlLeft.Name = "pnlLeft";
this.pnlLeft.Size = new System.Drawing.Size(367, 189);
this.pnlLeft.TabIndex = 8;
this.pnlLeft.WidthFactor = 0.5D;
// 
// chkChargePatient
// 
this.chkChargePatient.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
this.chkChargePatient.AssociatedLabel = null;
this.chkChargePatient.BackColor = System.Drawing.Color.Transparent;
this.chkChargePatient.IsDirty = false;
this.chkChargePatient.Location = new System.Drawing.Point(16, 73);
this.chkChargePatient.Name = "chkChargePatient";
this.chkChargePatient.Required = false;
this.chkChargePatient.Size = new System.Drawing.Size(148, 17);
this.chkChargePatient.TabIndex = 3;
this.chkChargePatient.Text = "Charge Patient for Event";
this.chkChargePatient.UseVisualStyleBackColor = false;
// 
// chkHasFollowup
// 
this.chkHasFollowup.AssociatedLabel = null;
this.chkHasFollowup.AutoSize = true;
this.chkHasFollowup.BackColor = System.Drawing.Color.Transparent;
this.chkHasFollowup.IsDirty = false;
this.chkHasFollowup.Location = new System.Drawing.Point(16, 7);
this.chkHasFollowup.Name = "chkHasFollowup";
this.chkHasFollowup.Required = false;
this.chkHasFollowup.Size = new System.Drawing.Size(175, 17);
this.chkHasFollowup.TabIndex = 1;
this.chkHasFollowup.Text = "Event leads to Follow-Up Event";
this.chkHasFollowup.UseVisualStyleBackColor = false;
// 
// fraChargePatient
// 
this.fraChargePatient.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
this.fraChargePatient.AssociatedLabel = null;
this.fraChargePatient.CanGrowHorizontally = false;
this.fraChargePatient.CanGrowVertically = false;
this.fraChargePatient.Controls.Add(this.cboWhenToCharge);
this.fraChargePatient.Controls.Add(this.cboChargeType);
this.fraChargePatient.Controls.Add(this.txtChargedAmount);
this.fraChargePatient.Controls.Add(this.lblChargeType);
this.fraChargePatient.Controls.Add(this.lblWhenToCharge);
this.fraChargePatient.Controls.Add(this.lblChargedAmount);
this.fraChargePatient.FixedHeight = 0;
this.fraChargePatient.FixedWidth = 0;
this.fraChargePatient.HeightFactor = 1;
this.fraChargePatient.Location = new System.Drawing.Point(8, 79);
this.fraChargePatient.Name = "fraChargePatient";
this.fraChargePatient.Required = false;
this.fraChargePatient.Size = new System.Drawing.Size(351, 104);
this.fraChargePatient.TabIndex = 4;
this.fraChargePatient.TabStop = false;
this.fraChargePatient.WidthFactor = 1;
// 
// cboWhenToCharge
// 
this.cboWhenToCharge.AssociatedLabel = this.lblChargeType;
this.cboWhenToCharge.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
this.cboWhenToCharge.FormattingEnabled = true;
this.cboWhenToCharge.IsDirty = false;
this.cboWhenToCharge.Location = new System.Drawing.Point(144, 72);
this.cboWhenToCharge.Name = "cboWhenToCharge";
this.cboWhenToCharge.Required = false;
this.cboWhenToCharge.Size = new System.Drawing.Size(200, 21);
this.cboWhenToCharge.TabIndex = 18;
// 
// lblChargeType
// 
this.lblChargeType.AssociatedLabel = null;
this.lblChargeType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
this.lblChargeType.Location = new System.Drawing.Point(24, 74);
this.lblChargeType.Name = "lblChargeType";
this.lblChargeType.Required = false;
this.lblChargeType.Size = new System.Drawing.Size(80, 15);
this.lblChargeType.TabIndex = 11;
this.lblChargeType.Text = "Charge Type:";
// 
// cboChargeType
// 
this.cboChargeType.AssociatedLabel = this.lblWhenToCharge;
this.cboChargeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
this.cboChargeType.FormattingEnabled = true;
this.cboChargeType.IsDirty = false;
this.cboChargeType.Location = new System.Drawing.Point(144, 45);
this.cboChargeType.Name = "cboChargeType";
this.cboChargeType.Required = false;
this.cboChargeType.Size = new System.Drawing.Size(200, 21);
this.cboChargeType.TabIndex = 17;
// 
// lblWhenToCharge
// 
this.lblWhenToCharge.AssociatedLabel = null;
this.lblWhenToCharge.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
this.lblWhenToCharge.Location = new System.Drawing.Point(24, 47);
this.lblWhenToCharge.Name = "lblWhenToCharge";
this.lblWhenToCharge.Required = false;
this.lblWhenToCharge.Size = new System.Drawing.Size(80, 15);
this.lblWhenToCharge.TabIndex = 10;
this.lblWhenToCharge.Text = "When:";
// 
// txtChargedAmount
// 
this.txtChargedAmount.AllowNegative = false;
this.txtChargedAmount.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
this.txtChargedAmount.AssociatedLabel = this.lblChargedAmount;
this.txtChargedAmount.ForceDecimals = false;
this.txtChargedAmount.HiddenText = "";
this.txtChargedAmount.IsDirty = false;
this.txtChargedAmount.Location = new System.Drawing.Point(144, 18);
this.txtChargedAmount.MaxValue = 2147483647;
this.txtChargedAmount.MinValue = 1;
this.txtChargedAmount.Name = "txtChargedAmount";
this.txtChargedAmount.NumberOfDecimalDigits = 2;
this.txtChargedAmount.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Decimal;
this.txtChargedAmount.Required = true;
this.txtChargedAmount.ShowCutCopyPasteContextMenu = false;
this.txtChargedAmount.Size = new System.Drawing.Size(54, 19);
this.txtChargedAmount.TabIndex = 1;
this.txtChargedAmount.UnderlineYOffset = 0;
// 
// lblChargedAmount
// 
this.lblChargedAmount.AssociatedLabel = null;
this.lblChargedAmount.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
this.lblChargedAmount.Location = new System.Drawing.Point(24, 20);
this.lblChargedAmount.Name = "lblChargedAmount";
this.lblChargedAmount.Required = false;
this.lblChargedAmount.Size = new System.Drawing.Size(80, 15);
this.lblChargedAmount.TabIndex = 9;
this.lblChargedAmount.Text = "Amount:";
// 
// fraFollowupEvent
// 
this.fraFollowupEvent.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
this.fraFollowupEvent.AssociatedLabel = null;
this.fraFollowupEvent.CanGrowHorizontally = false;
this.fraFollowupEvent.CanGrowVertically = false;
this.fraFollowupEvent.Controls.Add(this.cboFollowupEvent);
this.fraFollowupEvent.Controls.Add(this.lblFollowupEvent);
this.fraFollowupEvent.FixedHeight = 0;
this.fraFollowupEvent.FixedWidth = 0;
this.fraFollowupEvent.HeightFactor = 1;
this.fraFollowupEvent.Location = new System.Drawing.Point(8, 13);
this.fraFollowupEvent.Name = "fraFollowupEvent";
this.fraFollowupEvent.Required = false;
this.fraFollowupEvent.Size = new System.Drawing.Size(351, 50);
this.fraFollowupEvent.TabIndex = 2;
this.fraFollowupEvent.TabStop = false;
this.fraFollowupEvent.WidthFactor = 1;
// 
// cboFollowupEvent
// 
this.cboFollowupEvent.AssociatedLabel = this.lblFollowupEvent;
this.cboFollowupEvent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
this.cboFollowupEvent.FormattingEnabled = true;
this.cboFollowupEvent.IsDirty = false;
this.cboFollowupEvent.Location = new System.Drawing.Point(144, 19);
this.cboFollowupEvent.Name = "cboFollowupEvent";
this.cboFollowupEvent.Required = false;
this.cboFollowupEvent.Size = new System.Drawing.Size(200, 21);
this.cboFollowupEvent.TabIndex = 17;
// 
// lblFollowupEvent
// 
this.lblFollowupEvent.AssociatedLabel = null;
this.lblFollowupEvent.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
this.lblFollowupEvent.Location = new System.Drawing.Point(24, 24);
this.lblFollowupEvent.Name = "lblFollowupEvent";
this.lblFollowupEvent.Required = false;
this.lblFollowupEvent.Size = new System.Drawing.Size(74, 15);
this.lblFollowupEvent.TabIndex = 8;
this.lblFollowupEvent.Text = "What Event?";
// 
// pnlRight
// 
this.pnlRight.BackColor = System.Drawing.Color.Transparent;
this.pnlRight.CanGrowHorizontally = true;
this.pnlRight.CanGrowVertically = false;
this.pnlRight.Controls.Add(this.nGroupBox1);
this.pnlRight.Dock = System.Windows.Forms.DockStyle.Left;
this.pnlRight.FixedHeight = 0;
this.pnlRight.FixedWidth = 0;
this.pnlRight.HeightFactor = 1;
this.pnlRight.Location = new System.Drawing.Point(3, 16);
this.pnlRight.Name = "pnlRight";
this.pnlRight.Size = new System.Drawing.Size(373, 189);
this.pnlRight.TabIndex = 7;
this.pnlRight.WidthFactor = 0.5D;
// 
// nGroupBox1
// 
this.nGroupBox1.AssociatedLabel = null;
this.nGroupBox1.CanGrowHorizontally = false;
this.nGroupBox1.CanGrowVertically = false;
this.nGroupBox1.Controls.Add(this.cboEventScope);
this.nGroupBox1.Controls.Add(this.cboEventCategory);
this.nGroupBox1.Controls.Add(this.lblEventScope);
this.nGroupBox1.Controls.Add(this.chkAllowTimeSelection);
this.nGroupBox1.Controls.Add(this.lblMaxNumber);
this.nGroupBox1.Controls.Add(this.lblEventCategory);
this.nGroupBox1.Controls.Add(this.lblEventType);
this.nGroupBox1.Controls.Add(this.txtEventType);
this.nGroupBox1.Controls.Add(this.txtMaxNumberAllowedDaily);
this.nGroupBox1.FixedHeight = 0;
this.nGroupBox1.FixedWidth = 0;
this.nGroupBox1.HeightFactor = 1;
this.nGroupBox1.Location = new System.Drawing.Point(8, 7);
this.nGroupBox1.Name = "nGroupBox1";
this.nGroupBox1.Required = false;
this.nGroupBox1.Size = new System.Drawing.Size(360, 163);
this.nGroupBox1.TabIndex = 0;
this.nGroupBox1.TabStop = false;
this.nGroupBox1.Text = "Event Info:";
this.nGroupBox1.WidthFactor = 1;
// 
// cboEventScope
// 
this.cboEventScope.AssociatedLabel = this.lblEventScope;
this.cboEventScope.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
this.cboEventScope.FormattingEnabled = true;
this.cboEventScope.IsDirty = false;
this.cboEventScope.Location = new System.Drawing.Point(136, 77);
this.cboEventScope.Name = "cboEventScope";
this.cboEventScope.Required = true;
this.cboEventScope.Size = new System.Drawing.Size(216, 21);
this.cboEventScope.TabIndex = 17;
// 
// lblEventScope
// 
this.lblEventScope.AssociatedLabel = null;
this.lblEventScope.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
this.lblEventScope.Location = new System.Drawing.Point(9, 80);
this.lblEventScope.Name = "lblEventScope";
this.lblEventScope.Required = false;
this.lblEventScope.Size = new System.Drawing.Size(100, 16);
this.lblEventScope.TabIndex = 15;
this.lblEventScope.Text = "Event Scope:";
// 
// cboEventCategory
// 
this.cboEventCategory.AssociatedLabel = this.lblEventCategory;
this.cboEventCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
this.cboEventCategory.FormattingEnabled = true;
this.cboEventCategory.IsDirty = false;
this.cboEventCategory.Location = new System.Drawing.Point(136, 51);
this.cboEventCategory.Name = "cboEventCategory";
this.cboEventCategory.Required = true;
this.cboEventCategory.Size = new System.Drawing.Size(216, 21);
this.cboEventCategory.TabIndex = 16;
// 
// lblEventCategory
// 
this.lblEventCategory.AssociatedLabel = null;
this.lblEventCategory.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
this.lblEventCategory.Location = new System.Drawing.Point(9, 51);
this.lblEventCategory.Name = "lblEventCategory";
this.lblEventCategory.Required = false;
this.lblEventCategory.Size = new System.Drawing.Size(100, 15);
this.lblEventCategory.TabIndex = 8;
this.lblEventCategory.Text = "Event Category:";
// 
// chkAllowTimeSelection
// 
this.chkAllowTimeSelection.AssociatedLabel = null;
this.chkAllowTimeSelection.BackColor = System.Drawing.Color.Transparent;
this.chkAllowTimeSelection.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
this.chkAllowTimeSelection.IsDirty = false;
this.chkAllowTimeSelection.Location = new System.Drawing.Point(10, 106);
this.chkAllowTimeSelection.Name = "chkAllowTimeSelection";
this.chkAllowTimeSelection.Required = false;
this.chkAllowTimeSelection.Size = new System.Drawing.Size(139, 18);
this.chkAllowTimeSelection.TabIndex = 13;
this.chkAllowTimeSelection.Text = "Allow time selection?";
this.chkAllowTimeSelection.UseVisualStyleBackColor = false;
// 
// lblMaxNumber
// 
this.lblMaxNumber.AssociatedLabel = null;
this.lblMaxNumber.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
this.lblMaxNumber.Location = new System.Drawing.Point(9, 133);
this.lblMaxNumber.Name = "lblMaxNumber";
this.lblMaxNumber.Required = false;
this.lblMaxNumber.Size = new System.Drawing.Size(247, 16);
this.lblMaxNumber.TabIndex = 12;
this.lblMaxNumber.Text = "Max Number of Scheduled Event allowed daily:";
// 
// lblEventType
// 
this.lblEventType.AssociatedLabel = null;
this.lblEventType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
this.lblEventType.Location = new System.Drawing.Point(9, 23);
this.lblEventType.Name = "lblEventType";
this.lblEventType.Required = false;
this.lblEventType.Size = new System.Drawing.Size(100, 15);
this.lblEventType.TabIndex = 7;
this.lblEventType.Text = "Event Type:";
// 
// txtEventType
// 
this.txtEventType.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
this.txtEventType.AssociatedLabel = this.lblEventType;
this.txtEventType.HiddenText = "";
this.txtEventType.IsDirty = false;
this.txtEventType.Location = new System.Drawing.Point(136, 25);
this.txtEventType.Name = "txtEventType";
this.txtEventType.Required = true;
this.txtEventType.ShowCutCopyPasteContextMenu = false;
this.txtEventType.Size = new System.Drawing.Size(216, 19);
this.txtEventType.TabIndex = 9;
this.txtEventType.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.AlphaNumeric;
this.txtEventType.UnderlineYOffset = 0;
// 
// txtMaxNumberAllowedDaily
// 
this.txtMaxNumberAllowedDaily.AllowNegative = false;
this.txtMaxNumberAllowedDaily.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
this.txtMaxNumberAllowedDaily.AssociatedLabel = null;
this.txtMaxNumberAllowedDaily.ForceDecimals = false;
this.txtMaxNumberAllowedDaily.HiddenText = "";
this.txtMaxNumberAllowedDaily.IsDirty = false;
this.txtMaxNumberAllowedDaily.Location = new System.Drawing.Point(262, 130);
this.txtMaxNumberAllowedDaily.MaxValue = 2147483647;
this.txtMaxNumberAllowedDaily.MinValue = 1;
this.txtMaxNumberAllowedDaily.Name = "txtMaxNumberAllowedDaily";
this.txtMaxNumberAllowedDaily.NumberOfDecimalDigits = 2;
this.txtMaxNumberAllowedDaily.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Numeric;
this.txtMaxNumberAllowedDaily.Required = false;
this.txtMaxNumberAllowedDaily.ShowCutCopyPasteContextMenu = false;
this.txtMaxNumberAllowedDaily.Size = new System.Drawing.Size(40, 19);
this.txtMaxNumberAllowedDaily.TabIndex = 14;
this.txtMaxNumberAllowedDaily.UnderlineYOffset = 0;
// 
// tabCommentEmailRecurrence
// 
this.tabCommentEmailRecurrence.BackColor = System.Drawing.Color.Transparent;
this.tabCommentEmailRecurrence.Controls.Add(this.pnlTab2Top);
this.tabCommentEmailRecurrence.Controls.Add(this.pnlTab2Bottom);
this.tabCommentEmailRecurrence.Location = new System.Drawing.Point(4, 22);
this.tabCommentEmailRecurrence.Name = "tabCommentEmailRecurrence";
this.tabCommentEmailRecurrence.Size = new System.Drawing.Size(760, 206);
this.tabCommentEmailRecurrence.TabIndex = 1;
this.tabCommentEmailRecurrence.Text = "Comment/Email/Reminder";
this.tabCommentEmailRecurrence.UseVisualStyleBackColor = true;
// 
// pnlTab2Top
// 
this.pnlTab2Top.BackColor = System.Drawing.Color.Transparent;
this.pnlTab2Top.CanGrowHorizontally = false;
this.pnlTab2Top.CanGrowVertically = false;
this.pnlTab2Top.Controls.Add(this.fraCommentText);
this.pnlTab2Top.Dock = System.Windows.Forms.DockStyle.Fill;
this.pnlTab2Top.FixedHeight = 0;
this.pnlTab2Top.FixedWidth = 0;
this.pnlTab2Top.HeightFactor = 1;
this.pnlTab2Top.Location = new System.Drawing.Point(0, 0);
this.pnlTab2Top.Name = "pnlTab2Top";
this.pnlTab2Top.Size = new System.Drawing.Size(760, 102);
this.pnlTab2Top.TabIndex = 1;
this.pnlTab2Top.WidthFactor = 1;
// 
// fraCommentText
// 
this.fraCommentText.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
this.fraCommentText.AssociatedLabel = null;
this.fraCommentText.CanGrowHorizontally = false;
this.fraCommentText.CanGrowVertically = false;
this.fraCommentText.Controls.Add(this.txtComment);
this.fraCommentText.FixedHeight = 0;
this.fraCommentText.FixedWidth = 0;
this.fraCommentText.HeightFactor = 1;
this.fraCommentText.Location = new System.Drawing.Point(8, 7);
this.fraCommentText.Name = "fraCommentText";
this.fraCommentText.Required = false;
this.fraCommentText.Size = new System.Drawing.Size(746, 94);
this.fraCommentText.TabIndex = 1;
this.fraCommentText.TabStop = false;
this.fraCommentText.Text = "Comment Text:";
this.fraCommentText.WidthFactor = 1;
// 
// txtComment
// 
this.txtComment.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
this.txtComment.AssociatedLabel = null;
this.txtComment.HiddenText = "";
this.txtComment.IsDirty = false;
this.txtComment.Location = new System.Drawing.Point(8, 18);
this.txtComment.Multiline = true;
this.txtComment.Name = "txtComment";
this.txtComment.Required = false;
this.txtComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
this.txtComment.ShowCutCopyPasteContextMenu = false;
this.txtComment.Size = new System.Drawing.Size(730, 64);
this.txtComment.TabIndex = 1;
this.txtComment.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.AlphaNumeric;
this.txtComment.UnderlineYOffset = 0;
// 
// pnlTab2Bottom
// 
this.pnlTab2Bottom.BackColor = System.Drawing.Color.Transparent;
this.pnlTab2Bottom.CanGrowHorizontally = false;
this.pnlTab2Bottom.CanGrowVertically = false;
this.pnlTab2Bottom.Controls.Add(this.pnlTab2BottomRight);
this.pnlTab2Bottom.Controls.Add(this.pnlTab2BottomLeft);
this.pnlTab2Bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
this.pnlTab2Bottom.FixedHeight = 0;
this.pnlTab2Bottom.FixedWidth = 0;
this.pnlTab2Bottom.HeightFactor = 1;
this.pnlTab2Bottom.Location = new System.Drawing.Point(0, 102);
this.pnlTab2Bottom.Name = "pnlTab2Bottom";
this.pnlTab2Bottom.Size = new System.Drawing.Size(760, 104);
this.pnlTab2Bottom.TabIndex = 2;
this.pnlTab2Bottom.WidthFactor = 1;
// 
// pnlTab2BottomRight
// 
this.pnlTab2BottomRight.BackColor = System.Drawing.Color.Transparent;
this.pnlTab2BottomRight.CanGrowHorizontally = false;
this.pnlTab2BottomRight.CanGrowVertically = false;
this.pnlTab2BottomRight.Controls.Add(this.chkPatientReminder);
this.pnlTab2BottomRight.Controls.Add(this.fraPatientReminder);
this.pnlTab2BottomRight.Dock = System.Windows.Forms.DockStyle.Fill;
this.pnlTab2BottomRight.FixedHeight = 0;
this.pnlTab2BottomRight.FixedWidth = 0;
this.pnlTab2BottomRight.HeightFactor = 1;
this.pnlTab2BottomRight.Location = new System.Drawing.Point(320, 0);
this.pnlTab2BottomRight.Name = "pnlTab2BottomRight";
this.pnlTab2BottomRight.Size = new System.Drawing.Size(440, 104);
this.pnlTab2BottomRight.TabIndex = 2;
this.pnlTab2BottomRight.WidthFactor = 1;
// 
// chkPatientReminder
// 
this.chkPatientReminder.AssociatedLabel = null;
this.chkPatientReminder.AutoSize = true;
this.chkPatientReminder.BackColor = System.Drawing.Color.Transparent;
this.chkPatientReminder.IsDirty = false;
this.chkPatientReminder.Location = new System.Drawing.Point(21, 5);
this.chkPatientReminder.Name = "chkPatientReminder";
this.chkPatientReminder.Required = false;
this.chkPatientReminder.Size = new System.Drawing.Size(195, 17);
this.chkPatientReminder.TabIndex = 1;
this.chkPatientReminder.Text = "Use Patient Reminder (System Flag)";
this.chkPatientReminder.UseVisualStyleBackColor = false;
// 
// fraPatientReminder
// 
this.fraPatientReminder.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
this.fraPatientReminder.AssociatedLabel = null;
this.fraPatientReminder.CanGrowHorizontally = false;
this.fraPatientReminder.CanGrowVertically = false;
this.fraPatientReminder.Controls.Add(this.cboPatientReminderSeverity);
this.fraPatientReminder.Controls.Add(this.cboPatientReminderType);
this.fraPatientReminder.Controls.Add(this.lblPatientReminderExpiry);
this.fraPatientReminder.Controls.Add(this.lblPatientReminderType);
this.fraPatientReminder.Controls.Add(this.lblPatientReminderSeverity);
this.fraPatientReminder.Controls.Add(this.txtNumberOfDaysForReminderExpiry);
this.fraPatientReminder.Controls.Add(this.txtReminderNumberOfDaysPrior);
this.fraPatientReminder.Controls.Add(this.lblPatientReminderExpiryDays);
this.fraPatientReminder.FixedHeight = 0;
this.fraPatientReminder.FixedWidth = 0;
this.fraPatientReminder.HeightFactor = 1;
this.fraPatientReminder.Location = new System.Drawing.Point(8, 6);
this.fraPatientReminder.Name = "fraPatientReminder";
this.fraPatientReminder.Required = false;
this.fraPatientReminder.Size = new System.Drawing.Size(426, 88);
this.fraPatientReminder.TabIndex = 2;
this.fraPatientReminder.TabStop = false;
this.fraPatientReminder.WidthFactor = 1;
// 
// cboPatientReminderSeverity
// 
this.cboPatientReminderSeverity.AssociatedLabel = this.lblPatientReminderSeverity;
this.cboPatientReminderSeverity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
this.cboPatientReminderSeverity.FormattingEnabled = true;
this.cboPatientReminderSeverity.IsDirty = false;
this.cboPatientReminderSeverity.Location = new System.Drawing.Point(67, 17);
this.cboPatientReminderSeverity.Name = "cboPatientReminderSeverity";
this.cboPatientReminderSeverity.Required = false;
this.cboPatientReminderSeverity.Size = new System.Drawing.Size(157, 21);
this.cboPatientReminderSeverity.TabIndex = 18;
// 
// lblPatientReminderSeverity
// 
this.lblPatientReminderSeverity.AssociatedLabel = null;
this.lblPatientReminderSeverity.BackColor = System.Drawing.Color.Transparent;
this.lblPatientReminderSeverity.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
this.lblPatientReminderSeverity.Location = new System.Drawing.Point(16, 20);
this.lblPatientReminderSeverity.Name = "lblPatientReminderSeverity";
this.lblPatientReminderSeverity.Required = false;
this.lblPatientReminderSeverity.Size = new System.Drawing.Size(48, 15);
this.lblPatientReminderSeverity.TabIndex = 8;
this.lblPatientReminderSeverity.Text = "Severity:";
// 
// cboPatientReminderType
// 
this.cboPatientReminderType.AssociatedLabel = this.lblPatientReminderType;
this.cboPatientReminderType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
this.cboPatientReminderType.FormattingEnabled = true;
this.cboPatientReminderType.IsDirty = false;
this.cboPatientReminderType.Location = new System.Drawing.Point(281, 17);
this.cboPatientReminderType.Name = "cboPatientReminderType";
this.cboPatientReminderType.Required = false;
this.cboPatientReminderType.Size = new System.Drawing.Size(139, 21);
this.cboPatientReminderType.TabIndex = 19;
// 
// lblPatientReminderType
// 
this.lblPatientReminderType.AssociatedLabel = null;
this.lblPatientReminderType.BackColor = System.Drawing.Color.Transparent;
this.lblPatientReminderType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
this.lblPatientReminderType.Location = new System.Drawing.Point(240, 20);
this.lblPatientReminderType.Name = "lblPatientReminderType";
this.lblPatientReminderType.Required = false;
this.lblPatientReminderType.Size = new System.Drawing.Size(36, 15);
this.lblPatientReminderType.TabIndex = 10;
this.lblPatientReminderType.Text = "Type:";
// 
// lblPatientReminderExpiry
// 
this.lblPatientReminderExpiry.AssociatedLabel = null;
this.lblPatientReminderExpiry.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
this.lblPatientReminderExpiry.Location = new System.Drawing.Point(16, 43);
this.lblPatientReminderExpiry.Name = "lblPatientReminderExpiry";
this.lblPatientReminderExpiry.Required = false;
this.lblPatientReminderExpiry.Size = new System.Drawing.Size(259, 19);
this.lblPatientReminderExpiry.TabIndex = 12;
this.lblPatientReminderExpiry.Text = "Number of Day(s) for Patient Reminder expiry:";
// 
// txtNumberOfDaysForReminderExpiry
// 
this.txtNumberOfDaysForReminderExpiry.AllowNegative = false;
this.txtNumberOfDaysForReminderExpiry.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
this.txtNumberOfDaysForReminderExpiry.AssociatedLabel = this.lblPatientReminderExpiry;
this.txtNumberOfDaysForReminderExpiry.ForceDecimals = false;
this.txtNumberOfDaysForReminderExpiry.HiddenText = "";
this.txtNumberOfDaysForReminderExpiry.IsDirty = false;
this.txtNumberOfDaysForReminderExpiry.Location = new System.Drawing.Point(281, 42);
this.txtNumberOfDaysForReminderExpiry.MaxValue = 365;
this.txtNumberOfDaysForReminderExpiry.MinValue = 0;
this.txtNumberOfDaysForReminderExpiry.Name = "txtNumberOfDaysForReminderExpiry";
this.txtNumberOfDaysForReminderExpiry.NumberOfDecimalDigits = 2;
this.txtNumberOfDaysForReminderExpiry.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Numeric;
this.txtNumberOfDaysForReminderExpiry.Required = true;
this.txtNumberOfDaysForReminderExpiry.ShowCutCopyPasteContextMenu = false;
this.txtNumberOfDaysForReminderExpiry.Size = new System.Drawing.Size(34, 19);
this.txtNumberOfDaysForReminderExpiry.TabIndex = 5;
this.txtNumberOfDaysForReminderExpiry.UnderlineYOffset = 0;
// 
// txtReminderNumberOfDaysPrior
// 
this.txtReminderNumberOfDaysPrior.AllowNegative = false;
this.txtReminderNumberOfDaysPrior.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
this.txtReminderNumberOfDaysPrior.AssociatedLabel = this.lblPatientReminderExpiryDays;
this.txtReminderNumberOfDaysPrior.ForceDecimals = false;
this.txtReminderNumberOfDaysPrior.HiddenText = "";
this.txtReminderNumberOfDaysPrior.IsDirty = false;
this.txtReminderNumberOfDaysPrior.Location = new System.Drawing.Point(281, 65);
this.txtReminderNumberOfDaysPrior.MaxValue = 365;
this.txtReminderNumberOfDaysPrior.MinValue = 0;
this.txtReminderNumberOfDaysPrior.Name = "txtReminderNumberOfDaysPrior";
this.txtReminderNumberOfDaysPrior.NumberOfDecimalDigits = 2;
this.txtReminderNumberOfDaysPrior.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Numeric;
this.txtReminderNumberOfDaysPrior.Required = true;
this.txtReminderNumberOfDaysPrior.ShowCutCopyPasteContextMenu = false;
this.txtReminderNumberOfDaysPrior.Size = new System.Drawing.Size(34, 19);
this.txtReminderNumberOfDaysPrior.TabIndex = 6;
this.txtReminderNumberOfDaysPrior.UnderlineYOffset = 0;
// 
// lblPatientReminderExpiryDays
// 
this.lblPatientReminderExpiryDays.AssociatedLabel = null;
this.lblPatientReminderExpiryDays.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
this.lblPatientReminderExpiryDays.Location = new System.Drawing.Point(16, 66);
this.lblPatientReminderExpiryDays.Name = "lblPatientReminderExpiryDays";
this.lblPatientReminderExpiryDays.Required = false;
this.lblPatientReminderExpiryDays.Size = new System.Drawing.Size(269, 18);
this.lblPatientReminderExpiryDays.TabIndex = 14;
this.lblPatientReminderExpiryDays.Text = "Number of Day(s) prior to event to display Reminder:";
// 
// pnlTab2BottomLeft
// 
this.pnlTab2BottomLeft.BackColor = System.Drawing.Color.Transparent;
this.pnlTab2BottomLeft.CanGrowHorizontally = false;
this.pnlTab2BottomLeft.CanGrowVertically = false;
this.pnlTab2BottomLeft.Controls.Add(this.chkSendEmail);
this.pnlTab2BottomLeft.Controls.Add(this.fraSendEmail);
this.pnlTab2BottomLeft.Controls.Add(this.chkRemindResponsibleStaff);
this.pnlTab2BottomLeft.Dock = System.Windows.Forms.DockStyle.Left;
this.pnlTab2BottomLeft.FixedHeight = 0;
this.pnlTab2BottomLeft.FixedWidth = 0;
this.pnlTab2BottomLeft.HeightFactor = 1;
this.pnlTab2BottomLeft.Location = new System.Drawing.Point(0, 0);
this.pnlTab2BottomLeft.Name = "pnlTab2BottomLeft";
this.pnlTab2BottomLeft.Size = new System.Drawing.Size(320, 104);
this.pnlTab2BottomLeft.TabIndex = 1;
this.pnlTab2BottomLeft.WidthFactor = 1;
// 
// chkSendEmail
// 
this.chkSendEmail.AssociatedLabel = null;
this.chkSendEmail.AutoSize = true;
this.chkSendEmail.BackColor = System.Drawing.Color.Transparent;
this.chkSendEmail.IsDirty = false;
this.chkSendEmail.Location = new System.Drawing.Point(17, 5);
this.chkSendEmail.Name = "chkSendEmail";
this.chkSendEmail.Required = false;
this.chkSendEmail.Size = new System.Drawing.Size(79, 17);
this.chkSendEmail.TabIndex = 1;
this.chkSendEmail.Text = "Send Email";
this.chkSendEmail.UseVisualStyleBackColor = false;
// 
// fraSendEmail
// 
this.fraSendEmail.AssociatedLabel = null;
this.fraSendEmail.CanGrowHorizontally = false;
this.fraSendEmail.CanGrowVertically = false;
this.fraSendEmail.Controls.Add(this.txtSendEmailDays);
this.fraSendEmail.Controls.Add(this.lblSendEmailDays);
this.fraSendEmail.FixedHeight = 0;
this.fraSendEmail.FixedWidth = 0;
this.fraSendEmail.HeightFactor = 1;
this.fraSendEmail.Location = new System.Drawing.Point(9, 6);
this.fraSendEmail.Name = "fraSendEmail";
this.fraSendEmail.Required = false;
this.fraSendEmail.Size = new System.Drawing.Size(311, 50);
this.fraSendEmail.TabIndex = 2;
this.fraSendEmail.TabStop = false;
this.fraSendEmail.WidthFactor = 1;
// 
// txtSendEmailDays
// 
this.txtSendEmailDays.AllowNegative = false;
this.txtSendEmailDays.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
this.txtSendEmailDays.AssociatedLabel = this.lblSendEmailDays;
this.txtSendEmailDays.ForceDecimals = false;
this.txtSendEmailDays.HiddenText = "";
this.txtSendEmailDays.IsDirty = false;
this.txtSendEmailDays.Location = new System.Drawing.Point(248, 18);
this.txtSendEmailDays.MaxValue = 365;
this.txtSendEmailDays.MinValue = 0;
this.txtSendEmailDays.Name = "txtSendEmailDays";
this.txtSendEmailDays.NumberOfDecimalDigits = 2;
this.txtSendEmailDays.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Numeric;
this.txtSendEmailDays.Required = true;
this.txtSendEmailDays.ShowCutCopyPasteContextMenu = false;
this.txtSendEmailDays.Size = new System.Drawing.Size(40, 19);
this.txtSendEmailDays.TabIndex = 1;
this.txtSendEmailDays.UnderlineYOffset = 0;
// 
// lblSendEmailDays
// 
this.lblSendEmailDays.AssociatedLabel = null;
this.lblSendEmailDays.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
this.lblSendEmailDays.Location = new System.Drawing.Point(11, 20);
this.lblSendEmailDays.Name = "lblSendEmailDays";
this.lblSendEmailDays.Required = false;
this.lblSendEmailDays.Size = new System.Drawing.Size(232, 15);
this.lblSendEmailDays.TabIndex = 3;
this.lblSendEmailDays.Text = "Number of Day(s) prior to event to send email:";
// 
// chkRemindResponsibleStaff
// 
this.chkRemindResponsibleStaff.AssociatedLabel = null;
this.chkRemindResponsibleStaff.BackColor = System.Drawing.Color.Transparent;
this.chkRemindResponsibleStaff.IsDirty = false;
this.chkRemindResponsibleStaff.Location = new System.Drawing.Point(17, 64);
this.chkRemindResponsibleStaff.Name = "chkRemindResponsibleStaff";
this.chkRemindResponsibleStaff.Required = false;
this.chkRemindResponsibleStaff.Size = new System.Drawing.Size(152, 30);
this.chkRemindResponsibleStaff.TabIndex = 3;
this.chkRemindResponsibleStaff.Text = "Remind responsible staff";
this.chkRemindResponsibleStaff.UseVisualStyleBackColor = false;
// 
// tabRecurs
// 
this.tabRecurs.BackColor = System.Drawing.Color.Transparent;
this.tabRecurs.Controls.Add(this.chkEventRecurs);
this.tabRecurs.Controls.Add(this.fraRecurrence);
this.tabRecurs.Location = new System.Drawing.Point(4, 22);
this.tabRecurs.Name = "tabRecurs";
this.tabRecurs.Size = new System.Drawing.Size(760, 206);
this.tabRecurs.TabIndex = 2;
this.tabRecurs.Text = "Recurrence";
this.tabRecurs.UseVisualStyleBackColor = true;
// 
// chkEventRecurs
// 
this.chkEventRecurs.AssociatedLabel = null;
this.chkEventRecurs.BackColor = System.Drawing.Color.Transparent;
this.chkEventRecurs.IsDirty = false;
this.chkEventRecurs.Location = new System.Drawing.Point(16, 2);
this.chkEventRecurs.Name = "chkEventRecurs";
this.chkEventRecurs.Required = false;
this.chkEventRecurs.Size = new System.Drawing.Size(100, 15);
this.chkEventRecurs.TabIndex = 2;
this.chkEventRecurs.Text = "Event Recurs";
this.chkEventRecurs.UseVisualStyleBackColor = false;
// 
// fraRecurrence
// 
this.fraRecurrence.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
this.fraRecurrence.AssociatedLabel = null;
this.fraRecurrence.BackColor = System.Drawing.Color.Transparent;
this.fraRecurrence.CanGrowHorizontally = false;
this.fraRecurrence.CanGrowVertically = false;
this.fraRecurrence.Controls.Add(this.optWeekly);
this.fraRecurrence.Controls.Add(this.optMonthly);
this.fraRecurrence.Controls.Add(this.optYearly);
this.fraRecurrence.Controls.Add(this.optDaily);
this.fraRecurrence.Controls.Add(this.pnlRecurrenceRight);
this.fraRecurrence.Controls.Add(this.pnlRecurrenceLeft);
this.fraRecurrence.FixedHeight = 0;
this.fraRecurrence.FixedWidth = 0;
this.fraRecurrence.HeightFactor = 1;
this.fraRecurrence.Location = new System.Drawing.Point(7, 4);
this.fraRecurrence.Name = "fraRecurrence";
this.fraRecurrence.Required = false;
this.fraRecurrence.Size = new System.Drawing.Size(746, 198);
this.fraRecurrence.TabIndex = 1;
this.fraRecurrence.TabStop = false;
this.fraRecurrence.WidthFactor = 1;
// 
// optWeekly
// 
this.optWeekly.AssociatedLabel = null;
this.optWeekly.AutoSize = true;
this.optWeekly.IsDirty = false;
this.optWeekly.Location = new System.Drawing.Point(16, 80);
this.optWeekly.Name = "optWeekly";
this.optWeekly.Required = false;
this.optWeekly.Size = new System.Drawing.Size(64, 17);
this.optWeekly.TabIndex = 3;
this.optWeekly.Text = "Weekly:";
// 
// optMonthly
// 
this.optMonthly.AssociatedLabel = null;
this.optMonthly.AutoSize = true;
this.optMonthly.BackColor = System.Drawing.Color.Transparent;
this.optMonthly.IsDirty = false;
this.optMonthly.Location = new System.Drawing.Point(336, 15);
this.optMonthly.Name = "optMonthly";
this.optMonthly.Required = false;
this.optMonthly.Size = new System.Drawing.Size(62, 17);
this.optMonthly.TabIndex = 1;
this.optMonthly.Text = "Monthly";
this.optMonthly.UseVisualStyleBackColor = false;
// 
// optYearly
// 
this.optYearly.AssociatedLabel = null;
this.optYearly.AutoSize = true;
this.optYearly.IsDirty = false;
this.optYearly.Location = new System.Drawing.Point(336, 80);
this.optYearly.Name = "optYearly";
this.optYearly.Required = false;
this.optYearly.Size = new System.Drawing.Size(54, 17);
this.optYearly.TabIndex = 3;
this.optYearly.Text = "Yearly";
// 
// optDaily
// 
this.optDaily.AssociatedLabel = null;
this.optDaily.AutoSize = true;
this.optDaily.IsDirty = false;
this.optDaily.Location = new System.Drawing.Point(17, 15);
this.optDaily.Name = "optDaily";
this.optDaily.Required = false;
this.optDaily.Size = new System.Drawing.Size(48, 17);
this.optDaily.TabIndex = 1;
this.optDaily.Text = "Daily";
// 
// pnlRecurrenceRight
// 
this.pnlRecurrenceRight.BackColor = System.Drawing.Color.Transparent;
this.pnlRecurrenceRight.CanGrowHorizontally = true;
this.pnlRecurrenceRight.CanGrowVertically = false;
this.pnlRecurrenceRight.Controls.Add(this.fraDuration);
this.pnlRecurrenceRight.Controls.Add(this.fraYearly);
this.pnlRecurrenceRight.Controls.Add(this.fraMonthly);
this.pnlRecurrenceRight.Dock = System.Windows.Forms.DockStyle.Fill;
this.pnlRecurrenceRight.FixedHeight = 0;
this.pnlRecurrenceRight.FixedWidth = 0;
this.pnlRecurrenceRight.HeightFactor = 1;
this.pnlRecurrenceRight.Location = new System.Drawing.Point(320, 16);
this.pnlRecurrenceRight.Name = "pnlRecurrenceRight";
this.pnlRecurrenceRight.Size = new System.Drawing.Size(423, 179);
this.pnlRecurrenceRight.TabIndex = 4;
this.pnlRecurrenceRight.WidthFactor = 1;
// 
// fraDuration
// 
this.fraDuration.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
this.fraDuration.AssociatedLabel = null;
this.fraDuration.CanGrowHorizontally = false;
this.fraDuration.CanGrowVertically = false;
this.fraDuration.Controls.Add(this.lblRecurrence);
this.fraDuration.Controls.Add(this.lblRecurrenceDuration);
this.fraDuration.Controls.Add(this.txtRecurrenceDuration);
this.fraDuration.FixedHeight = 0;
this.fraDuration.FixedWidth = 0;
this.fraDuration.HeightFactor = 1;
this.fraDuration.Location = new System.Drawing.Point(8, 130);
this.fraDuration.Name = "fraDuration";
this.fraDuration.Required = false;
this.fraDuration.Size = new System.Drawing.Size(410, 40);
this.fraDuration.TabIndex = 5;
this.fraDuration.TabStop = false;
this.fraDuration.Text = "Duration";
this.fraDuration.WidthFactor = 1;
// 
// lblRecurrence
// 
this.lblRecurrence.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
this.lblRecurrence.AssociatedLabel = null;
this.lblRecurrence.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
this.lblRecurrence.Location = new System.Drawing.Point(150, 16);
this.lblRecurrence.Name = "lblRecurrence";
this.lblRecurrence.Required = false;
this.lblRecurrence.Size = new System.Drawing.Size(80, 16);
this.lblRecurrence.TabIndex = 25;
// 
// lblRecurrenceDuration
// 
this.lblRecurrenceDuration.AssociatedLabel = null;
this.lblRecurrenceDuration.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
this.lblRecurrenceDuration.Location = new System.Drawing.Point(24, 16);
this.lblRecurrenceDuration.Name = "lblRecurrenceDuration";
this.lblRecurrenceDuration.Required = false;
this.lblRecurrenceDuration.Size = new System.Drawing.Size(56, 16);
this.lblRecurrenceDuration.TabIndex = 9;
this.lblRecurrenceDuration.Text = "Recurs for";
// 
// txtRecurrenceDuration
// 
this.txtRecurrenceDuration.AllowNegative = false;
this.txtRecurrenceDuration.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
this.txtRecurrenceDuration.AssociatedLabel = this.lblRecurrenceDuration;
this.txtRecurrenceDuration.ForceDecimals = false;
this.txtRecurrenceDuration.HiddenText = "";
this.txtRecurrenceDuration.IsDirty = false;
this.txtRecurrenceDuration.Location = new System.Drawing.Point(80, 13);
this.txtRecurrenceDuration.MaxValue = 32767;
this.txtRecurrenceDuration.MinValue = 1;
this.txtRecurrenceDuration.Name = "txtRecurrenceDuration";
this.txtRecurrenceDuration.NumberOfDecimalDigits = 2;
this.txtRecurrenceDuration.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Numeric;
this.txtRecurrenceDuration.Required = true;
this.txtRecurrenceDuration.ShowCutCopyPasteContextMenu = false;
this.txtRecurrenceDuration.Size = new System.Drawing.Size(64, 19);
this.txtRecurrenceDuration.TabIndex = 1;
this.txtRecurrenceDuration.UnderlineYOffset = 0;
// 
// fraYearly
// 
this.fraYearly.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
this.fraYearly.AssociatedLabel = null;
this.fraYearly.CanGrowHorizontally = false;
this.fraYearly.CanGrowVertically = false;
this.fraYearly.Controls.Add(this.optYearly1);
this.fraYearly.Controls.Add(this.cboYearlyMonth2);
this.fraYearly.Controls.Add(this.cboYearlyDayOfTheWeek);
this.fraYearly.Controls.Add(this.cboYearlySpecificDayOfTheWeek);
this.fraYearly.Controls.Add(this.cboYearlyMonth1);
this.fraYearly.Controls.Add(this.lblYearly2);
this.fraYearly.Controls.Add(this.optYearly2);
this.fraYearly.Controls.Add(this.txtYearly);
this.fraYearly.FixedHeight = 0;
this.fraYearly.FixedWidth = 0;
this.fraYearly.HeightFactor = 1;
this.fraYearly.Location = new System.Drawing.Point(8, 65);
this.fraYearly.Name = "fraYearly";
this.fraYearly.Required = false;
this.fraYearly.Size = new System.Drawing.Size(410, 64);
this.fraYearly.TabIndex = 4;
this.fraYearly.TabStop = false;
this.fraYearly.WidthFactor = 1;
// 
// optYearly1
// 
this.optYearly1.AssociatedLabel = null;
this.optYearly1.AutoSize = true;
this.optYearly1.IsDirty = false;
this.optYearly1.Location = new System.Drawing.Point(25, 16);
this.optYearly1.Name = "optYearly1";
this.optYearly1.Required = false;
this.optYearly1.Size = new System.Drawing.Size(52, 17);
this.optYearly1.TabIndex = 1;
this.optYearly1.Text = "Every";
// 
// cboYearlyMonth2
// 
this.cboYearlyMonth2.AssociatedLabel = null;
this.cboYearlyMonth2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
this.cboYearlyMonth2.FormattingEnabled = true;
this.cboYearlyMonth2.IsDirty = false;
this.cboYearlyMonth2.Location = new System.Drawing.Point(281, 39);
this.cboYearlyMonth2.Name = "cboYearlyMonth2";
this.cboYearlyMonth2.Required = false;
this.cboYearlyMonth2.Size = new System.Drawing.Size(99, 21);
this.cboYearlyMonth2.TabIndex = 29;
// 
// cboYearlyDayOfTheWeek
// 
this.cboYearlyDayOfTheWeek.AssociatedLabel = null;
this.cboYearlyDayOfTheWeek.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
this.cboYearlyDayOfTheWeek.FormattingEnabled = true;
this.cboYearlyDayOfTheWeek.IsDirty = false;
this.cboYearlyDayOfTheWeek.Location = new System.Drawing.Point(163, 39);
this.cboYearlyDayOfTheWeek.Name = "cboYearlyDayOfTheWeek";
this.cboYearlyDayOfTheWeek.Required = false;
this.cboYearlyDayOfTheWeek.Size = new System.Drawing.Size(95, 21);
this.cboYearlyDayOfTheWeek.TabIndex = 28;
// 
// cboYearlySpecificDayOfTheWeek
// 
this.cboYearlySpecificDayOfTheWeek.AssociatedLabel = null;
this.cboYearlySpecificDayOfTheWeek.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
this.cboYearlySpecificDayOfTheWeek.FormattingEnabled = true;
this.cboYearlySpecificDayOfTheWeek.IsDirty = false;
this.cboYearlySpecificDayOfTheWeek.Location = new System.Drawing.Point(80, 39);
this.cboYearlySpecificDayOfTheWeek.Name = "cboYearlySpecificDayOfTheWeek";
this.cboYearlySpecificDayOfTheWeek.Required = false;
this.cboYearlySpecificDayOfTheWeek.Size = new System.Drawing.Size(77, 21);
this.cboYearlySpecificDayOfTheWeek.TabIndex = 27;
// 
// cboYearlyMonth1
// 
this.cboYearlyMonth1.AssociatedLabel = null;
this.cboYearlyMonth1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
this.cboYearlyMonth1.FormattingEnabled = true;
this.cboYearlyMonth1.IsDirty = false;
this.cboYearlyMonth1.Location = new System.Drawing.Point(80, 15);
this.cboYearlyMonth1.Name = "cboYearlyMonth1";
this.cboYearlyMonth1.Required = false;
this.cboYearlyMonth1.Size = new System.Drawing.Size(98, 21);
this.cboYearlyMonth1.TabIndex = 26;
// 
// lblYearly2
// 
this.lblYearly2.AssociatedLabel = null;
this.lblYearly2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
this.lblYearly2.Location = new System.Drawing.Point(264, 42);
this.lblYearly2.Name = "lblYearly2";
this.lblYearly2.Required = false;
this.lblYearly2.Size = new System.Drawing.Size(16, 16);
this.lblYearly2.TabIndex = 14;
this.lblYearly2.Text = "of";
// 
// optYearly2
// 
this.optYearly2.AssociatedLabel = null;
this.optYearly2.AutoSize = true;
this.optYearly2.IsDirty = false;
this.optYearly2.Location = new System.Drawing.Point(25, 40);
this.optYearly2.Name = "optYearly2";
this.optYearly2.Required = false;
this.optYearly2.Size = new System.Drawing.Size(44, 17);
this.optYearly2.TabIndex = 4;
this.optYearly2.Text = "The";
// 
// txtYearly
// 
this.txtYearly.AllowNegative = false;
this.txtYearly.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
this.txtYearly.AssociatedLabel = null;
this.txtYearly.ForceDecimals = false;
this.txtYearly.HiddenText = "";
this.txtYearly.IsDirty = false;
this.txtYearly.Location = new System.Drawing.Point(184, 15);
this.txtYearly.MaxValue = 28;
this.txtYearly.MinValue = 1;
this.txtYearly.Name = "txtYearly";
this.txtYearly.NumberOfDecimalDigits = 2;
this.txtYearly.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Numeric;
this.txtYearly.Required = false;
this.txtYearly.ShowCutCopyPasteContextMenu = false;
this.txtYearly.Size = new System.Drawing.Size(34, 19);
this.txtYearly.TabIndex = 3;
this.txtYearly.UnderlineYOffset = 0;
// 
// fraMonthly
// 
this.fraMonthly.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
this.fraMonthly.AssociatedLabel = null;
this.fraMonthly.CanGrowHorizontally = false;
this.fraMonthly.CanGrowVertically = false;
this.fraMonthly.Controls.Add(this.cboMonthlyDayOfTheWeek);
this.fraMonthly.Controls.Add(this.cboMonthlySpecificDayOfTheWeek);
this.fraMonthly.Controls.Add(this.lblMonthly2);
this.fraMonthly.Controls.Add(this.lblMonthly1);
this.fraMonthly.Controls.Add(this.optMonthly2);
this.fraMonthly.Controls.Add(this.optMonthly1);
this.fraMonthly.Controls.Add(this.txtMonthlyDay);
this.fraMonthly.FixedHeight = 0;
this.fraMonthly.FixedWidth = 0;
this.fraMonthly.HeightFactor = 1;
this.fraMonthly.Location = new System.Drawing.Point(8, 0);
this.fraMonthly.Name = "fraMonthly";
this.fraMonthly.Required = false;
this.fraMonthly.Size = new System.Drawing.Size(410, 64);
this.fraMonthly.TabIndex = 2;
this.fraMonthly.TabStop = false;
this.fraMonthly.WidthFactor = 1;
// 
// cboMonthlyDayOfTheWeek
// 
this.cboMonthlyDayOfTheWeek.AssociatedLabel = null;
this.cboMonthlyDayOfTheWeek.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
this.cboMonthlyDayOfTheWeek.FormattingEnabled = true;
this.cboMonthlyDayOfTheWeek.IsDirty = false;
this.cboMonthlyDayOfTheWeek.Location = new System.Drawing.Point(162, 38);
this.cboMonthlyDayOfTheWeek.Name = "cboMonthlyDayOfTheWeek";
this.cboMonthlyDayOfTheWeek.Required = false;
this.cboMonthlyDayOfTheWeek.Size = new System.Drawing.Size(97, 21);
this.cboMonthlyDayOfTheWeek.TabIndex = 26;
// 
// cboMonthlySpecificDayOfTheWeek
// 
this.cboMonthlySpecificDayOfTheWeek.AssociatedLabel = null;
this.cboMonthlySpecificDayOfTheWeek.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
this.cboMonthlySpecificDayOfTheWeek.FormattingEnabled = true;
this.cboMonthlySpecificDayOfTheWeek.IsDirty = false;
this.cboMonthlySpecificDayOfTheWeek.Location = new System.Drawing.Point(80, 38);
this.cboMonthlySpecificDayOfTheWeek.Name = "cboMonthlySpecificDayOfTheWeek";
this.cboMonthlySpecificDayOfTheWeek.Required = false;
this.cboMonthlySpecificDayOfTheWeek.Size = new System.Drawing.Size(77, 21);
this.cboMonthlySpecificDayOfTheWeek.TabIndex = 25;
// 
// lblMonthly2
// 
this.lblMonthly2.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
this.lblMonthly2.AssociatedLabel = null;
this.lblMonthly2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
this.lblMonthly2.Location = new System.Drawing.Point(261, 41);
this.lblMonthly2.Name = "lblMonthly2";
this.lblMonthly2.Required = false;
this.lblMonthly2.Size = new System.Drawing.Size(80, 16);
this.lblMonthly2.TabIndex = 24;
this.lblMonthly2.Text = "of every month";
// 
// lblMonthly1
// 
this.lblMonthly1.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
this.lblMonthly1.AssociatedLabel = null;
this.lblMonthly1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
this.lblMonthly1.Location = new System.Drawing.Point(120, 18);
this.lblMonthly1.Name = "lblMonthly1";
this.lblMonthly1.Required = false;
this.lblMonthly1.Size = new System.Drawing.Size(80, 16);
this.lblMonthly1.TabIndex = 23;
this.lblMonthly1.Text = "of every month";
// 
// optMonthly2
// 
this.optMonthly2.AssociatedLabel = null;
this.optMonthly2.AutoSize = true;
this.optMonthly2.IsDirty = false;
this.optMonthly2.Location = new System.Drawing.Point(25, 39);
this.optMonthly2.Name = "optMonthly2";
this.optMonthly2.Required = false;
this.optMonthly2.Size = new System.Drawing.Size(44, 17);
this.optMonthly2.TabIndex = 3;
this.optMonthly2.Text = "The";
// 
// optMonthly1
// 
this.optMonthly1.AssociatedLabel = null;
this.optMonthly1.AutoSize = true;
this.optMonthly1.IsDirty = false;
this.optMonthly1.Location = new System.Drawing.Point(25, 16);
this.optMonthly1.Name = "optMonthly1";
this.optMonthly1.Required = false;
this.optMonthly1.Size = new System.Drawing.Size(44, 17);
this.optMonthly1.TabIndex = 1;
this.optMonthly1.Text = "The";
// 
// txtMonthlyDay
// 
this.txtMonthlyDay.AllowNegative = false;
this.txtMonthlyDay.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
this.txtMonthlyDay.AssociatedLabel = null;
this.txtMonthlyDay.ForceDecimals = false;
this.txtMonthlyDay.HiddenText = "";
this.txtMonthlyDay.IsDirty = false;
this.txtMonthlyDay.Location = new System.Drawing.Point(80, 15);
this.txtMonthlyDay.MaxValue = 28;
this.txtMonthlyDay.MinValue = 1;
this.txtMonthlyDay.Name = "txtMonthlyDay";
this.txtMonthlyDay.NumberOfDecimalDigits = 2;
this.txtMonthlyDay.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Numeric;
this.txtMonthlyDay.Required = false;
this.txtMonthlyDay.ShowCutCopyPasteContextMenu = false;
this.txtMonthlyDay.Size = new System.Drawing.Size(34, 19);
this.txtMonthlyDay.TabIndex = 2;
this.txtMonthlyDay.UnderlineYOffset = 0;
// 
// pnlRecurrenceLeft
// 
this.pnlRecurrenceLeft.BackColor = System.Drawing.Color.Transparent;
this.pnlRecurrenceLeft.CanGrowHorizontally = true;
this.pnlRecurrenceLeft.CanGrowVertically = false;
this.pnlRecurrenceLeft.Controls.Add(this.fraWeekly);
this.pnlRecurrenceLeft.Controls.Add(this.fraDaily);
this.pnlRecurrenceLeft.Dock = System.Windows.Forms.DockStyle.Left;
this.pnlRecurrenceLeft.FixedHeight = 0;
this.pnlRecurrenceLeft.FixedWidth = 0;
this.pnlRecurrenceLeft.HeightFactor = 1;
this.pnlRecurrenceLeft.Location = new System.Drawing.Point(3, 16);
this.pnlRecurrenceLeft.Name = "pnlRecurrenceLeft";
this.pnlRecurrenceLeft.Size = new System.Drawing.Size(317, 179);
this.pnlRecurrenceLeft.TabIndex = 3;
this.pnlRecurrenceLeft.WidthFactor = 1;
// 
// fraWeekly
// 
this.fraWeekly.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
this.fraWeekly.AssociatedLabel = null;
this.fraWeekly.CanGrowHorizontally = false;
this.fraWeekly.CanGrowVertically = false;
this.fraWeekly.Controls.Add(this.lblWeekly);
this.fraWeekly.Controls.Add(this.chkSaturday);
this.fraWeekly.Controls.Add(this.chkFriday);
this.fraWeekly.Controls.Add(this.chkThursday);
this.fraWeekly.Controls.Add(this.chkWednesday);
this.fraWeekly.Controls.Add(this.chkTuesday);
this.fraWeekly.Controls.Add(this.chkMonday);
this.fraWeekly.Controls.Add(this.chkSunday);
this.fraWeekly.FixedHeight = 0;
this.fraWeekly.FixedWidth = 0;
this.fraWeekly.HeightFactor = 1;
this.fraWeekly.Location = new System.Drawing.Point(6, 65);
this.fraWeekly.Name = "fraWeekly";
this.fraWeekly.Required = false;
this.fraWeekly.Size = new System.Drawing.Size(304, 104);
this.fraWeekly.TabIndex = 4;
this.fraWeekly.TabStop = false;
this.fraWeekly.WidthFactor = 1;
// 
// lblWeekly
// 
this.lblWeekly.AssociatedLabel = null;
this.lblWeekly.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
this.lblWeekly.Location = new System.Drawing.Point(23, 19);
this.lblWeekly.Name = "lblWeekly";
this.lblWeekly.Required = false;
this.lblWeekly.Size = new System.Drawing.Size(40, 16);
this.lblWeekly.TabIndex = 11;
this.lblWeekly.Text = "Every:";
// 
// chkSaturday
// 
this.chkSaturday.AssociatedLabel = null;
this.chkSaturday.AutoSize = true;
this.chkSaturday.BackColor = System.Drawing.Color.Transparent;
this.chkSaturday.IsDirty = false;
this.chkSaturday.Location = new System.Drawing.Point(149, 81);
this.chkSaturday.Name = "chkSaturday";
this.chkSaturday.Required = false;
this.chkSaturday.Size = new System.Drawing.Size(68, 17);
this.chkSaturday.TabIndex = 7;
this.chkSaturday.Text = "Saturday";
this.chkSaturday.UseVisualStyleBackColor = false;
// 
// chkFriday
// 
this.chkFriday.AssociatedLabel = null;
this.chkFriday.AutoSize = true;
this.chkFriday.BackColor = System.Drawing.Color.Transparent;
this.chkFriday.IsDirty = false;
this.chkFriday.Location = new System.Drawing.Point(149, 59);
this.chkFriday.Name = "chkFriday";
this.chkFriday.Required = false;
this.chkFriday.Size = new System.Drawing.Size(54, 17);
this.chkFriday.TabIndex = 6;
this.chkFriday.Text = "Friday";
this.chkFriday.UseVisualStyleBackColor = false;
// 
// chkThursday
// 
this.chkThursday.AssociatedLabel = null;
this.chkThursday.AutoSize = true;
this.chkThursday.BackColor = System.Drawing.Color.Transparent;
this.chkThursday.IsDirty = false;
this.chkThursday.Location = new System.Drawing.Point(149, 38);
this.chkThursday.Name = "chkThursday";
this.chkThursday.Required = false;
this.chkThursday.Size = new System.Drawing.Size(70, 17);
this.chkThursday.TabIndex = 5;
this.chkThursday.Text = "Thursday";
this.chkThursday.UseVisualStyleBackColor = false;
// 
// chkWednesday
// 
this.chkWednesday.AssociatedLabel = null;
this.chkWednesday.AutoSize = true;
this.chkWednesday.BackColor = System.Drawing.Color.Transparent;
this.chkWednesday.IsDirty = false;
this.chkWednesday.Location = new System.Drawing.Point(149, 16);
this.chkWednesday.Name = "chkWednesday";
this.chkWednesday.Required = false;
this.chkWednesday.Size = new System.Drawing.Size(83, 17);
this.chkWednesday.TabIndex = 4;
this.chkWednesday.Text = "Wednesday";
this.chkWednesday.UseVisualStyleBackColor = false;
// 
// chkTuesday
// 
this.chkTuesday.AssociatedLabel = null;
this.chkTuesday.AutoSize = true;
this.chkTuesday.BackColor = System.Drawing.Color.Transparent;
this.chkTuesday.IsDirty = false;
this.chkTuesday.Location = new System.Drawing.Point(24, 81);
this.chkTuesday.Name = "chkTuesday";
this.chkTuesday.Required = false;
this.chkTuesday.Size = new System.Drawing.Size(67, 17);
this.chkTuesday.TabIndex = 3;
this.chkTuesday.Text = "Tuesday";
this.chkTuesday.UseVisualStyleBackColor = false;
// 
// chkMonday
// 
this.chkMonday.AssociatedLabel = null;
this.chkMonday.AutoSize = true;
this.chkMonday.BackColor = System.Drawing.Color.Transparent;
this.chkMonday.IsDirty = false;
this.chkMonday.Location = new System.Drawing.Point(24, 59);
this.chkMonday.Name = "chkMonday";
this.chkMonday.Required = false;
this.chkMonday.Size = new System.Drawing.Size(64, 17);
this.chkMonday.TabIndex = 2;
this.chkMonday.Text = "Monday";
this.chkMonday.UseVisualStyleBackColor = false;
// 
// chkSunday
// 
this.chkSunday.AssociatedLabel = null;
this.chkSunday.AutoSize = true;
this.chkSunday.BackColor = System.Drawing.Color.Transparent;
this.chkSunday.Enabled = false;
this.chkSunday.IsDirty = false;
this.chkSunday.Location = new System.Drawing.Point(24, 38);
this.chkSunday.Name = "chkSunday";
this.chkSunday.Required = false;
this.chkSunday.Size = new System.Drawing.Size(62, 17);
this.chkSunday.TabIndex = 1;
this.chkSunday.Text = "Sunday";
this.chkSunday.UseVisualStyleBackColor = false;
// 
// fraDaily
// 
this.fraDaily.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
this.fraDaily.AssociatedLabel = null;
this.fraDaily.CanGrowHorizontally = false;
this.fraDaily.CanGrowVertically = false;
this.fraDaily.Controls.Add(this.lblEveryNDays);
this.fraDaily.Controls.Add(this.optDaily2);
this.fraDaily.Controls.Add(this.optDaily1);
this.fraDaily.Controls.Add(this.txtDailyDay);
this.fraDaily.FixedHeight = 0;
this.fraDaily.FixedWidth = 0;
this.fraDaily.HeightFactor = 1;
this.fraDaily.Location = new System.Drawing.Point(8, 0);
this.fraDaily.Name = "fraDaily";
this.fraDaily.Required = false;
this.fraDaily.Size = new System.Drawing.Size(304, 64);
this.fraDaily.TabIndex = 2;
this.fraDaily.TabStop = false;
this.fraDaily.WidthFactor = 1;
// 
// lblEveryNDays
// 
this.lblEveryNDays.AssociatedLabel = null;
this.lblEveryNDays.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
this.lblEveryNDays.Location = new System.Drawing.Point(130, 20);
this.lblEveryNDays.Name = "lblEveryNDays";
this.lblEveryNDays.Required = false;
this.lblEveryNDays.Size = new System.Drawing.Size(40, 16);
this.lblEveryNDays.TabIndex = 7;
this.lblEveryNDays.Text = "day(s)";
// 
// optDaily2
// 
this.optDaily2.AssociatedLabel = null;
this.optDaily2.AutoSize = true;
this.optDaily2.IsDirty = false;
this.optDaily2.Location = new System.Drawing.Point(27, 40);
this.optDaily2.Name = "optDaily2";
this.optDaily2.Required = false;
this.optDaily2.Size = new System.Drawing.Size(101, 17);
this.optDaily2.TabIndex = 3;
this.optDaily2.Text = "Every Weekday";
// 
// optDaily1
// 
this.optDaily1.AssociatedLabel = null;
this.optDaily1.IsDirty = false;
this.optDaily1.Location = new System.Drawing.Point(27, 18);
this.optDaily1.Name = "optDaily1";
this.optDaily1.Required = false;
this.optDaily1.Size = new System.Drawing.Size(56, 16);
this.optDaily1.TabIndex = 1;
this.optDaily1.Text = "Every";
// 
// txtDailyDay
// 
this.txtDailyDay.AllowNegative = false;
this.txtDailyDay.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
this.txtDailyDay.AssociatedLabel = null;
this.txtDailyDay.ForceDecimals = false;
this.txtDailyDay.HiddenText = "";
this.txtDailyDay.IsDirty = false;
this.txtDailyDay.Location = new System.Drawing.Point(84, 17);
this.txtDailyDay.MaxValue = 365;
this.txtDailyDay.MinValue = 1;
this.txtDailyDay.Name = "txtDailyDay";
this.txtDailyDay.NumberOfDecimalDigits = 2;
this.txtDailyDay.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Numeric;
this.txtDailyDay.Required = false;
this.txtDailyDay.ShowCutCopyPasteContextMenu = false;
this.txtDailyDay.Size = new System.Drawing.Size(40, 19);
this.txtDailyDay.TabIndex = 2;
this.txtDailyDay.UnderlineYOffset = 0;
// 
// tabOverride
// 
this.tabOverride.BackColor = System.Drawing.Color.Transparent;
this.tabOverride.Controls.Add(this.fraOverrideSettings);
this.tabOverride.Location = new System.Drawing.Point(4, 22);
this.tabOverride.Name = "tabOverride";
this.tabOverride.Size = new System.Drawing.Size(760, 206);
this.tabOverride.TabIndex = 3;
this.tabOverride.Text = "Override Settings";
this.tabOverride.UseVisualStyleBackColor = true;
// 
// fraOverrideSettings
// 
this.fraOverrideSettings.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
this.fraOverrideSettings.AssociatedLabel = null;
this.fraOverrideSettings.BackColor = System.Drawing.Color.Transparent;
this.fraOverrideSettings.CanGrowHorizontally = false;
this.fraOverrideSettings.CanGrowVertically = false;
this.fraOverrideSettings.Controls.Add(this.chkOverrideRecurrence);
this.fraOverrideSettings.Controls.Add(this.chkOverridePatientReminder);
this.fraOverrideSettings.Controls.Add(this.chkOverrideEmailReminder);
this.fraOverrideSettings.Controls.Add(this.chkOverrideComment);
this.fraOverrideSettings.FixedHeight = 0;
this.fraOverrideSettings.FixedWidth = 0;
this.fraOverrideSettings.HeightFactor = 1;
this.fraOverrideSettings.Location = new System.Drawing.Point(7, 4);
this.fraOverrideSettings.Name = "fraOverrideSettings";
this.fraOverrideSettings.Required = false;
this.fraOverrideSettings.Size = new System.Drawing.Size(746, 113);
this.fraOverrideSettings.TabIndex = 1;
this.fraOverrideSettings.TabStop = false;
this.fraOverrideSettings.Text = "Override Settings";
this.fraOverrideSettings.WidthFactor = 1;
// 
// chkOverrideRecurrence
// 
this.chkOverrideRecurrence.AssociatedLabel = null;
this.chkOverrideRecurrence.BackColor = System.Drawing.Color.Transparent;
this.chkOverrideRecurrence.IsDirty = false;
this.chkOverrideRecurrence.Location = new System.Drawing.Point(55, 88);
this.chkOverrideRecurrence.Name = "chkOverrideRecurrence";
this.chkOverrideRecurrence.Required = false;
this.chkOverrideRecurrence.Size = new System.Drawing.Size(440, 16);
this.chkOverrideRecurrence.TabIndex = 4;
this.chkOverrideRecurrence.Text = "Allow Users to override the Recurrence settings when scheduling a new event?";
this.chkOverrideRecurrence.UseVisualStyleBackColor = false;
// 
// chkOverridePatientReminder
// 
this.chkOverridePatientReminder.AssociatedLabel = null;
this.chkOverridePatientReminder.BackColor = System.Drawing.Color.Transparent;
this.chkOverridePatientReminder.IsDirty = false;
this.chkOverridePatientReminder.Location = new System.Drawing.Point(55, 64);
this.chkOverridePatientReminder.Name = "chkOverridePatientReminder";
this.chkOverridePatientReminder.Required = false;
this.chkOverridePatientReminder.Size = new System.Drawing.Size(416, 16);
this.chkOverridePatientReminder.TabIndex = 3;
this.chkOverridePatientReminder.Text = "Allow Users to override the Patient Reminder when scheduling a new event?";
this.chkOverridePatientReminder.UseVisualStyleBackColor = false;
// 
// chkOverrideEmailReminder
// 
this.chkOverrideEmailReminder.AssociatedLabel = null;
this.chkOverrideEmailReminder.BackColor = System.Drawing.Color.Transparent;
this.chkOverrideEmailReminder.IsDirty = false;
this.chkOverrideEmailReminder.Location = new System.Drawing.Point(55, 40);
this.chkOverrideEmailReminder.Name = "chkOverrideEmailReminder";
this.chkOverrideEmailReminder.Required = false;
this.chkOverrideEmailReminder.Size = new System.Drawing.Size(416, 16);
this.chkOverrideEmailReminder.TabIndex = 2;
this.chkOverrideEmailReminder.Text = "Allow Users to override the Email Reminder when scheduling a new event?";
this.chkOverrideEmailReminder.UseVisualStyleBackColor = false;
// 
// chkOverrideComment
// 
this.chkOverrideComment.AssociatedLabel = null;
this.chkOverrideComment.BackColor = System.Drawing.Color.Transparent;
this.chkOverrideComment.IsDirty = false;
this.chkOverrideComment.Location = new System.Drawing.Point(55, 16);
this.chkOverrideComment.Name = "chkOverrideComment";
this.chkOverrideComment.Required = false;
this.chkOverrideComment.Size = new System.Drawing.Size(416, 16);
this.chkOverrideComment.TabIndex = 1;
this.chkOverrideComment.Text = "Allow Users to override the Comment Text when scheduling a new event?";
this.chkOverrideComment.UseVisualStyleBackColor = false;
// 
// SchedulerPreferences2
// 
this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
this.Name = "SchedulerPreferences2";
this.pnlMain.ResumeLayout(false);
this.pnlEnterCancel.ResumeLayout(false);
this.pnlDetails.ResumeLayout(false);
this.pnlNewEditDelete.ResumeLayout(false);
this.pnlGrid.ResumeLayout(false);
((System.ComponentModel.ISupportInitialize)(this.grdDetails)).EndInit();
((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
this.pnlTop.ResumeLayout(false);
this.pnlTop.PerformLayout();
this.tabSchedulerPreference.ResumeLayout(false);
this.tabPreferences.ResumeLayout(false);
this.fraPreferences.ResumeLayout(false);
this.pnlLeft.ResumeLayout(false);
this.pnlLeft.PerformLayout();
this.fraChargePatient.ResumeLayout(false);
this.fraFollowupEvent.ResumeLayout(false);
this.pnlRight.ResumeLayout(false);
this.nGroupBox1.ResumeLayout(false);
this.tabCommentEmailRecurrence.ResumeLayout(false);
this.pnlTab2Top.ResumeLayout(false);
this.fraCommentText.ResumeLayout(false);
this.pnlTab2Bottom.ResumeLayout(false);
this.pnlTab2BottomRight.ResumeLayout(false);
this.pnlTab2BottomRight.PerformLayout();
this.fraPatientReminder.ResumeLayout(false);
this.pnlTab2BottomLeft.ResumeLayout(false);
this.pnlTab2BottomLeft.PerformLayout();
this.fraSendEmail.ResumeLayout(false);
this.tabRecurs.ResumeLayout(false);
this.fraRecurrence.ResumeLayout(false);
this.fraRecurrence.PerformLayout();
this.pnlRecurrenceRight.ResumeLayout(false);
this.fraDuration.ResumeLayout(false);
this.fraYearly.ResumeLayout(false);
this.fraYearly.PerformLayout();
this.fraMonthly.ResumeLayout(false);
this.fraMonthly.PerformLayout();
this.pnlRecurrenceLeft.ResumeLayout(false);
this.fraWeekly.ResumeLayout(false);
this.fraWeekly.PerformLayout();
this.fraDaily.ResumeLayout(false);
this.fraDaily.PerformLayout();
this.tabOverride.ResumeLayout(false);
this.fraOverrideSettings.ResumeLayout(false);
this.ResumeLayout(false);

}
	}
}
