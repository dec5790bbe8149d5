using System;
using System.Windows.Forms;
using Solsalio.Common.Forms;

namespace Solsalio.Client
{
    public partial class SchedulerPreference : BaseNewEditForm, ISolsalioForm
	{
		private void InitializeComponent()	
		{
			tabSchedulerPreference = new Tortara.Framework.Controls.NTabControl();
			tabPreferences = new Tortara.Framework.Controls.NTabPage();
			fraPreferences = new Tortara.Framework.Controls.NGroupBox();
			pnlLeft = new Tortara.Framework.Controls.NPanel();
			chkChargePatient = new Tortara.Framework.Controls.NCheckBox();
			chkHasFollowup = new Tortara.Framework.Controls.NCheckBox();
			fraChargePatient = new Tortara.Framework.Controls.NGroupBox();
			cboWhenToCharge = new Tortara.Framework.Controls.NStandardCombo();
			lblChargeType = new Tortara.Framework.Controls.NLabel();
			cboChargeType = new Tortara.Framework.Controls.NStandardCombo();
			lblWhenToCharge = new Tortara.Framework.Controls.NLabel();
			txtChargedAmount = new Tortara.Framework.Controls.NNumericTextBox();
			lblChargedAmount = new Tortara.Framework.Controls.NLabel();
			fraFollowupEvent = new Tortara.Framework.Controls.NGroupBox();
			cboFollowupEvent = new Tortara.Framework.Controls.NStandardCombo();
			lblFollowupEvent = new Tortara.Framework.Controls.NLabel();
			pnlRight = new Tortara.Framework.Controls.NPanel();
			nGroupBox1 = new Tortara.Framework.Controls.NGroupBox();
			chkBillable = new Tortara.Framework.Controls.NCheckBox();
			cboEventScope = new Tortara.Framework.Controls.NStandardCombo();
			lblEventScope = new Tortara.Framework.Controls.NLabel();
			cboEventCategory = new Tortara.Framework.Controls.NStandardCombo();
			lblEventCategory = new Tortara.Framework.Controls.NLabel();
			chkAllowTimeSelection = new Tortara.Framework.Controls.NCheckBox();
			lblMaxNumber = new Tortara.Framework.Controls.NLabel();
			lblEventType = new Tortara.Framework.Controls.NLabel();
			txtEventType = new Tortara.Framework.Controls.NSimpleTextBox();
			txtMaxNumberAllowedDaily = new Tortara.Framework.Controls.NNumericTextBox();
			tabCommentEmailRecurrence = new Tortara.Framework.Controls.NTabPage();
			pnlTab2Top = new Tortara.Framework.Controls.NPanel();
			fraCommentText = new Tortara.Framework.Controls.NGroupBox();
			txtComment = new Tortara.Framework.Controls.NSimpleTextBox();
			pnlTab2Bottom = new Tortara.Framework.Controls.NPanel();
			pnlTab2BottomRight = new Tortara.Framework.Controls.NPanel();
			chkPatientReminder = new Tortara.Framework.Controls.NCheckBox();
			fraPatientReminder = new Tortara.Framework.Controls.NGroupBox();
			clstReminderTypes = new Tortara.Framework.Controls.NCheckedListBox();
			lblPatientReminderType = new Tortara.Framework.Controls.NLabel();
			cboPatientReminderSeverity = new Tortara.Framework.Controls.NStandardCombo();
			lblPatientReminderSeverity = new Tortara.Framework.Controls.NLabel();
			lblPatientReminderExpiry = new Tortara.Framework.Controls.NLabel();
			txtNumberOfDaysForReminderExpiry = new Tortara.Framework.Controls.NNumericTextBox();
			txtReminderNumberOfDaysPrior = new Tortara.Framework.Controls.NNumericTextBox();
			lblPatientReminderExpiryDays = new Tortara.Framework.Controls.NLabel();
			pnlTab2BottomLeft = new Tortara.Framework.Controls.NPanel();
			chkSendEmail = new Tortara.Framework.Controls.NCheckBox();
			fraSendEmail = new Tortara.Framework.Controls.NGroupBox();
			txtSendEmailDays = new Tortara.Framework.Controls.NNumericTextBox();
			lblSendEmailDays = new Tortara.Framework.Controls.NLabel();
			chkRemindResponsibleStaff = new Tortara.Framework.Controls.NCheckBox();
			tabRecurs = new Tortara.Framework.Controls.NTabPage();
			chkEventRecurs = new Tortara.Framework.Controls.NCheckBox();
			fraRecurrence = new Tortara.Framework.Controls.NGroupBox();
			optWeekly = new Tortara.Framework.Controls.NRadioButton();
			optMonthly = new Tortara.Framework.Controls.NRadioButton();
			optYearly = new Tortara.Framework.Controls.NRadioButton();
			optDaily = new Tortara.Framework.Controls.NRadioButton();
			pnlRecurrenceRight = new Tortara.Framework.Controls.NPanel();
			fraDuration = new Tortara.Framework.Controls.NGroupBox();
			lblRecurrence = new Tortara.Framework.Controls.NLabel();
			lblRecurrenceDuration = new Tortara.Framework.Controls.NLabel();
			txtRecurrenceDuration = new Tortara.Framework.Controls.NNumericTextBox();
			fraYearly = new Tortara.Framework.Controls.NGroupBox();
			optYearly1 = new Tortara.Framework.Controls.NRadioButton();
			cboYearlyMonth2 = new Tortara.Framework.Controls.NStandardCombo();
			cboYearlyDayOfTheWeek = new Tortara.Framework.Controls.NStandardCombo();
			cboYearlySpecificDayOfTheWeek = new Tortara.Framework.Controls.NStandardCombo();
			cboYearlyMonth1 = new Tortara.Framework.Controls.NStandardCombo();
			lblYearly2 = new Tortara.Framework.Controls.NLabel();
			optYearly2 = new Tortara.Framework.Controls.NRadioButton();
			txtYearly = new Tortara.Framework.Controls.NNumericTextBox();
			fraMonthly = new Tortara.Framework.Controls.NGroupBox();
			cboMonthlyDayOfTheWeek = new Tortara.Framework.Controls.NStandardCombo();
			cboMonthlySpecificDayOfTheWeek = new Tortara.Framework.Controls.NStandardCombo();
			lblMonthly2 = new Tortara.Framework.Controls.NLabel();
			lblMonthly1 = new Tortara.Framework.Controls.NLabel();
			optMonthly2 = new Tortara.Framework.Controls.NRadioButton();
			optMonthly1 = new Tortara.Framework.Controls.NRadioButton();
			txtMonthlyDay = new Tortara.Framework.Controls.NNumericTextBox();
			pnlRecurrenceLeft = new Tortara.Framework.Controls.NPanel();
			fraWeekly = new Tortara.Framework.Controls.NGroupBox();
			lblWeekly = new Tortara.Framework.Controls.NLabel();
			chkSaturday = new Tortara.Framework.Controls.NCheckBox();
			chkFriday = new Tortara.Framework.Controls.NCheckBox();
			chkThursday = new Tortara.Framework.Controls.NCheckBox();
			chkWednesday = new Tortara.Framework.Controls.NCheckBox();
			chkTuesday = new Tortara.Framework.Controls.NCheckBox();
			chkMonday = new Tortara.Framework.Controls.NCheckBox();
			chkSunday = new Tortara.Framework.Controls.NCheckBox();
			fraDaily = new Tortara.Framework.Controls.NGroupBox();
			lblEveryNDays = new Tortara.Framework.Controls.NLabel();
			optDaily2 = new Tortara.Framework.Controls.NRadioButton();
			optDaily1 = new Tortara.Framework.Controls.NRadioButton();
			txtDailyDay = new Tortara.Framework.Controls.NNumericTextBox();
			tabOverride = new Tortara.Framework.Controls.NTabPage();
			fraOverrideSettings = new Tortara.Framework.Controls.NGroupBox();
			chkOverrideRecurrence = new Tortara.Framework.Controls.NCheckBox();
			chkOverridePatientReminder = new Tortara.Framework.Controls.NCheckBox();
			chkOverrideEmailReminder = new Tortara.Framework.Controls.NCheckBox();
			chkOverrideComment = new Tortara.Framework.Controls.NCheckBox();
			pnlEnterCancel.SuspendLayout();
			pnlNewEditDelete.SuspendLayout();
			pnlGrid.SuspendLayout();
			pnlTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(grdDetails)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(columnManagerRow1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(dataRowTemplate1)).BeginInit();
			pnlDetails.SuspendLayout();
			pnlMain.SuspendLayout();
			tabSchedulerPreference.SuspendLayout();
			tabPreferences.SuspendLayout();
			fraPreferences.SuspendLayout();
			pnlLeft.SuspendLayout();
			fraChargePatient.SuspendLayout();
			fraFollowupEvent.SuspendLayout();
			pnlRight.SuspendLayout();
			nGroupBox1.SuspendLayout();
			tabCommentEmailRecurrence.SuspendLayout();
			pnlTab2Top.SuspendLayout();
			fraCommentText.SuspendLayout();
			pnlTab2Bottom.SuspendLayout();
			pnlTab2BottomRight.SuspendLayout();
			fraPatientReminder.SuspendLayout();
			pnlTab2BottomLeft.SuspendLayout();
			fraSendEmail.SuspendLayout();
			tabRecurs.SuspendLayout();
			fraRecurrence.SuspendLayout();
			pnlRecurrenceRight.SuspendLayout();
			fraDuration.SuspendLayout();
			fraYearly.SuspendLayout();
			fraMonthly.SuspendLayout();
			pnlRecurrenceLeft.SuspendLayout();
			fraWeekly.SuspendLayout();
			fraDaily.SuspendLayout();
			tabOverride.SuspendLayout();
			fraOverrideSettings.SuspendLayout();
			SuspendLayout();
			// 
			// pnlEnterCancel
			// 
			this.pnlEnterCancel.TabIndex = 3;
			// 
			// pnlNewEditDelete
			// 
			this.pnlNewEditDelete.Location = new System.Drawing.Point(8, 188);
			this.pnlNewEditDelete.Size = new System.Drawing.Size(768, 36);
			this.pnlNewEditDelete.TabIndex = 1;
			// 
			// pnlGrid
			// 
			this.pnlGrid.Size = new System.Drawing.Size(768, 180);
			// 
			// btnCancel
			// 
			this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.CancelForm;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnCancel.TabIndex = 5;
			// 
			// btnSave
			// 
			this.btnSave.TabIndex = 4;
			// 			
			// grdDetails
			// 
			this.grdDetails.FixedColumnSplitter.Visible = false;
			this.grdDetails.RowSelectorPane.Visible = false;
			this.grdDetails.Size = new System.Drawing.Size(768, 156);
            // 
            // Print
            // 
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click_1);
            // 
            // pnlDetails
            // 
            this.pnlDetails.Controls.Add(this.tabSchedulerPreference);
            this.pnlDetails.Location = new System.Drawing.Point(8, 224);
            this.pnlDetails.Size = new System.Drawing.Size(768, 226);
            this.pnlDetails.TabIndex = 0;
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
            this.tabSchedulerPreference.Size = new System.Drawing.Size(768, 226);
            this.tabSchedulerPreference.TabIndex = 2;
            // 
            // tabPreferences
            // 
            this.tabPreferences.BackColor = System.Drawing.Color.Transparent;
            this.tabPreferences.Controls.Add(this.fraPreferences);
            this.tabPreferences.Location = new System.Drawing.Point(4, 22);
            this.tabPreferences.Name = "tabPreferences";
            this.tabPreferences.Size = new System.Drawing.Size(760, 200);
            this.tabPreferences.TabIndex = 0;
            this.tabPreferences.Text = "Preferences";
            this.tabPreferences.UseVisualStyleBackColor = true;
            // 
            // fraPreferences
            // 
            this.fraPreferences.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                                            | System.Windows.Forms.AnchorStyles.Left)
                                            | System.Windows.Forms.AnchorStyles.Right;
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
            this.fraPreferences.Size = new System.Drawing.Size(746, 192);
            this.fraPreferences.TabIndex = 0;
            this.fraPreferences.TabStop = false;
            this.fraPreferences.Text = "Preferences";
            this.fraPreferences.WidthFactor = 1;
            // 
            // pnlLeft
            // 
            this.pnlLeft.AssociatedLabel = null;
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
            this.pnlLeft.Required = false;
            this.pnlLeft.Size = new System.Drawing.Size(367, 173);
            this.pnlLeft.TabIndex = 7;
            this.pnlLeft.WidthFactor = 0.5;
            // 
            // chkChargePatient
            // 
            this.chkChargePatient.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.chkChargePatient.AssociatedLabel = null;
            this.chkChargePatient.BackColor = System.Drawing.Color.Transparent;
            this.chkChargePatient.IsDirty = false;
            this.chkChargePatient.Location = new System.Drawing.Point(16, 65);
            this.chkChargePatient.Name = "chkChargePatient";
            this.chkChargePatient.Required = false;
            this.chkChargePatient.Size = new System.Drawing.Size(148, 17);
            this.chkChargePatient.TabIndex = 11;
            this.chkChargePatient.Text = "Charge Patient for Event";
            this.chkChargePatient.UseVisualStyleBackColor = false;
            this.chkChargePatient.CheckedChanged += new System.EventHandler(this.chkChargePatient_CheckedChanged);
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
            this.chkHasFollowup.TabIndex = 8;
            this.chkHasFollowup.Text = "Event leads to Follow-Up Event";
            this.chkHasFollowup.UseVisualStyleBackColor = false;
            this.chkHasFollowup.CheckedChanged += new System.EventHandler(this.chkHasFollowup_CheckedChanged);
            // 
            // fraChargePatient
            // 
            this.fraChargePatient.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                                            | System.Windows.Forms.AnchorStyles.Right);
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
            this.fraChargePatient.Location = new System.Drawing.Point(8, 63);
            this.fraChargePatient.Name = "fraChargePatient";
            this.fraChargePatient.Required = false;
            this.fraChargePatient.Size = new System.Drawing.Size(351, 104);
            this.fraChargePatient.TabIndex = 12;
            this.fraChargePatient.TabStop = false;
            this.fraChargePatient.WidthFactor = 1;
            // 
            // cboWhenToCharge
            // 
            this.cboWhenToCharge.AssociatedLabel = this.lblChargeType;
            this.cboWhenToCharge.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboWhenToCharge.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboWhenToCharge.FormattingEnabled = true;
            this.cboWhenToCharge.IsDirty = false;
            this.cboWhenToCharge.Location = new System.Drawing.Point(144, 72);
            this.cboWhenToCharge.Name = "cboWhenToCharge";
            this.cboWhenToCharge.Required = false;
            this.cboWhenToCharge.Size = new System.Drawing.Size(200, 21);
            this.cboWhenToCharge.TabIndex = 15;
            // 
            // lblChargeType
            // 
            this.lblChargeType.AssociatedLabel = null;
            this.lblChargeType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblChargeType.IsDataLabel = false;
            this.lblChargeType.Location = new System.Drawing.Point(24, 74);
            this.lblChargeType.Name = "lblChargeType";
            this.lblChargeType.Required = false;
            this.lblChargeType.Size = new System.Drawing.Size(80, 15);
            this.lblChargeType.TabIndex = 0;
            this.lblChargeType.Text = "Charge Type:";
            // 
            // cboChargeType
            // 
            this.cboChargeType.AssociatedLabel = this.lblWhenToCharge;
            this.cboChargeType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboChargeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboChargeType.FormattingEnabled = true;
            this.cboChargeType.IsDirty = false;
            this.cboChargeType.Location = new System.Drawing.Point(144, 45);
            this.cboChargeType.Name = "cboChargeType";
            this.cboChargeType.Required = false;
            this.cboChargeType.Size = new System.Drawing.Size(200, 21);
            this.cboChargeType.TabIndex = 14;
            // 
            // lblWhenToCharge
            // 
            this.lblWhenToCharge.AssociatedLabel = null;
            this.lblWhenToCharge.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblWhenToCharge.IsDataLabel = false;
            this.lblWhenToCharge.Location = new System.Drawing.Point(24, 47);
            this.lblWhenToCharge.Name = "lblWhenToCharge";
            this.lblWhenToCharge.Required = false;
            this.lblWhenToCharge.Size = new System.Drawing.Size(80, 15);
            this.lblWhenToCharge.TabIndex = 0;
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
            this.txtChargedAmount.Location = new System.Drawing.Point(144, 20);
            this.txtChargedAmount.MaxValue = 2.147483647E+09D;
            this.txtChargedAmount.MinValue = 1D;
            this.txtChargedAmount.Name = "txtChargedAmount";
            this.txtChargedAmount.NumberOfDecimalDigits = 2;
            this.txtChargedAmount.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.CURRENCY;
            this.txtChargedAmount.Required = true;
            this.txtChargedAmount.ShowCutCopyPasteContextMenu = false;
            this.txtChargedAmount.Size = new System.Drawing.Size(54, 19);
            this.txtChargedAmount.TabIndex = 13;
            this.txtChargedAmount.UnderlineYOffset = 0;
            // 
            // lblChargedAmount
            // 
            this.lblChargedAmount.AssociatedLabel = null;
            this.lblChargedAmount.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblChargedAmount.IsDataLabel = false;
            this.lblChargedAmount.Location = new System.Drawing.Point(24, 22);
            this.lblChargedAmount.Name = "lblChargedAmount";
            this.lblChargedAmount.Required = false;
            this.lblChargedAmount.Size = new System.Drawing.Size(80, 15);
            this.lblChargedAmount.TabIndex = 0;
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
            this.fraFollowupEvent.Location = new System.Drawing.Point(8, 5);
            this.fraFollowupEvent.Name = "fraFollowupEvent";
            this.fraFollowupEvent.Required = false;
            this.fraFollowupEvent.Size = new System.Drawing.Size(351, 52);
            this.fraFollowupEvent.TabIndex = 9;
            this.fraFollowupEvent.TabStop = false;
            this.fraFollowupEvent.WidthFactor = 1;
            // 
            // cboFollowupEvent
            // 
            this.cboFollowupEvent.AssociatedLabel = this.lblFollowupEvent;
            this.cboFollowupEvent.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboFollowupEvent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFollowupEvent.FormattingEnabled = true;
            this.cboFollowupEvent.IsDirty = false;
            this.cboFollowupEvent.Location = new System.Drawing.Point(145, 25);
            this.cboFollowupEvent.Name = "cboFollowupEvent";
            this.cboFollowupEvent.Required = false;
            this.cboFollowupEvent.Size = new System.Drawing.Size(200, 21);
            this.cboFollowupEvent.TabIndex = 10;
            // 
            // lblFollowupEvent
            // 
            this.lblFollowupEvent.AssociatedLabel = null;
            this.lblFollowupEvent.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblFollowupEvent.IsDataLabel = false;
            this.lblFollowupEvent.Location = new System.Drawing.Point(24, 28);
            this.lblFollowupEvent.Name = "lblFollowupEvent";
            this.lblFollowupEvent.Required = false;
            this.lblFollowupEvent.Size = new System.Drawing.Size(74, 15);
            this.lblFollowupEvent.TabIndex = 0;
            this.lblFollowupEvent.Text = "What Event?";
            // 
            // pnlRight
            // 
            this.pnlRight.AssociatedLabel = null;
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
            this.pnlRight.Required = false;
            this.pnlRight.Size = new System.Drawing.Size(373, 173);
            this.pnlRight.TabIndex = 0;
            this.pnlRight.WidthFactor = 0.5;
            // 
            // nGroupBox1
            // 
            this.nGroupBox1.AssociatedLabel = null;
            this.nGroupBox1.CanGrowHorizontally = false;
            this.nGroupBox1.CanGrowVertically = false;
            this.nGroupBox1.Controls.Add(this.chkBillable);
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
            this.nGroupBox1.TabIndex = 1;
            this.nGroupBox1.TabStop = false;
            this.nGroupBox1.Text = "Event Info:";
            this.nGroupBox1.WidthFactor = 1;
            // 
            // chkBillable
            // 
            this.chkBillable.AssociatedLabel = null;
            this.chkBillable.AutoSize = true;
            this.chkBillable.IsDirty = false;
            this.chkBillable.Location = new System.Drawing.Point(210, 107);
            this.chkBillable.Name = "chkBillable";
            this.chkBillable.Required = false;
            this.chkBillable.Size = new System.Drawing.Size(119, 17);
            this.chkBillable.TabIndex = 7;
            this.chkBillable.Text = "Third Party Billable?";
            this.chkBillable.UseVisualStyleBackColor = true;
            // 
            // cboEventScope
            // 
            this.cboEventScope.AssociatedLabel = this.lblEventScope;
            this.cboEventScope.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboEventScope.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEventScope.FormattingEnabled = true;
            this.cboEventScope.IsDirty = false;
            this.cboEventScope.Location = new System.Drawing.Point(136, 77);
            this.cboEventScope.Name = "cboEventScope";
            this.cboEventScope.Required = true;
            this.cboEventScope.Size = new System.Drawing.Size(216, 21);
            this.cboEventScope.TabIndex = 4;
            this.cboEventScope.SelectedIndexChanged += new System.EventHandler(this.cboEventScope_SelectedIndexChanged);
            // 
            // lblEventScope
            // 
            this.lblEventScope.AssociatedLabel = null;
            this.lblEventScope.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblEventScope.IsDataLabel = false;
            this.lblEventScope.Location = new System.Drawing.Point(9, 80);
            this.lblEventScope.Name = "lblEventScope";
            this.lblEventScope.Required = false;
            this.lblEventScope.Size = new System.Drawing.Size(100, 16);
            this.lblEventScope.TabIndex = 0;
            this.lblEventScope.Text = "Event Scope:";
            // 
            // cboEventCategory
            // 
            this.cboEventCategory.AssociatedLabel = this.lblEventCategory;
            this.cboEventCategory.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboEventCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEventCategory.FormattingEnabled = true;
            this.cboEventCategory.IsDirty = false;
            this.cboEventCategory.Location = new System.Drawing.Point(136, 51);
            this.cboEventCategory.Name = "cboEventCategory";
            this.cboEventCategory.Required = true;
            this.cboEventCategory.Size = new System.Drawing.Size(216, 21);
            this.cboEventCategory.TabIndex = 3;
            // 
            // lblEventCategory
            // 
            this.lblEventCategory.AssociatedLabel = null;
            this.lblEventCategory.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblEventCategory.IsDataLabel = false;
            this.lblEventCategory.Location = new System.Drawing.Point(9, 51);
            this.lblEventCategory.Name = "lblEventCategory";
            this.lblEventCategory.Required = false;
            this.lblEventCategory.Size = new System.Drawing.Size(100, 15);
            this.lblEventCategory.TabIndex = 0;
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
            this.chkAllowTimeSelection.TabIndex = 5;
            this.chkAllowTimeSelection.Text = "Allow time selection?";
            this.chkAllowTimeSelection.UseVisualStyleBackColor = false;
            // 
            // lblMaxNumber
            // 
            this.lblMaxNumber.AssociatedLabel = null;
            this.lblMaxNumber.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblMaxNumber.IsDataLabel = false;
            this.lblMaxNumber.Location = new System.Drawing.Point(9, 133);
            this.lblMaxNumber.Name = "lblMaxNumber";
            this.lblMaxNumber.Required = false;
            this.lblMaxNumber.Size = new System.Drawing.Size(247, 16);
            this.lblMaxNumber.TabIndex = 0;
            this.lblMaxNumber.Text = "Max Number of Scheduled Event allowed daily:";
            // 
            // lblEventType
            // 
            this.lblEventType.AssociatedLabel = null;
            this.lblEventType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblEventType.IsDataLabel = false;
            this.lblEventType.Location = new System.Drawing.Point(9, 23);
            this.lblEventType.Name = "lblEventType";
            this.lblEventType.Required = false;
            this.lblEventType.Size = new System.Drawing.Size(100, 15);
            this.lblEventType.TabIndex = 0;
            this.lblEventType.Text = "Event Type:";
            // 
            // txtEventType
            // 
            this.txtEventType.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.txtEventType.AssociatedLabel = this.lblEventType;
            this.txtEventType.HiddenText = "";
            this.txtEventType.IsDirty = false;
            this.txtEventType.Location = new System.Drawing.Point(136, 25);
            this.txtEventType.MaxLength = 77;
            this.txtEventType.Name = "txtEventType";
            this.txtEventType.Required = true;
            this.txtEventType.ShowCutCopyPasteContextMenu = false;
            this.txtEventType.Size = new System.Drawing.Size(216, 19);
            this.txtEventType.TabIndex = 2;
            this.txtEventType.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.ALPHANUMERIC;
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
            this.txtMaxNumberAllowedDaily.MaxValue = 2.147483647E+09D;
            this.txtMaxNumberAllowedDaily.MinValue = 1D;
            this.txtMaxNumberAllowedDaily.Name = "txtMaxNumberAllowedDaily";
            this.txtMaxNumberAllowedDaily.NumberOfDecimalDigits = 2;
            this.txtMaxNumberAllowedDaily.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.INTEGER;
            this.txtMaxNumberAllowedDaily.Required = false;
            this.txtMaxNumberAllowedDaily.ShowCutCopyPasteContextMenu = false;
            this.txtMaxNumberAllowedDaily.Size = new System.Drawing.Size(40, 19);
            this.txtMaxNumberAllowedDaily.TabIndex = 6;
            this.txtMaxNumberAllowedDaily.UnderlineYOffset = 0;
            // 
            // tabCommentEmailRecurrence
            // 
            this.tabCommentEmailRecurrence.BackColor = System.Drawing.Color.Transparent;
            this.tabCommentEmailRecurrence.Controls.Add(this.pnlTab2Top);
            this.tabCommentEmailRecurrence.Controls.Add(this.pnlTab2Bottom);
            this.tabCommentEmailRecurrence.Location = new System.Drawing.Point(4, 22);
            this.tabCommentEmailRecurrence.Name = "tabCommentEmailRecurrence";
            this.tabCommentEmailRecurrence.Size = new System.Drawing.Size(760, 200);
            this.tabCommentEmailRecurrence.TabIndex = 0;
            this.tabCommentEmailRecurrence.Text = "Comment/Email/Reminder";
            this.tabCommentEmailRecurrence.UseVisualStyleBackColor = true;
            // 
            // pnlTab2Top
            // 
            this.pnlTab2Top.AssociatedLabel = null;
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
            this.pnlTab2Top.Required = false;
            this.pnlTab2Top.Size = new System.Drawing.Size(760, 62);
            this.pnlTab2Top.TabIndex = 0;
            this.pnlTab2Top.WidthFactor = 1;
            // 
            // fraCommentText
            // 
            this.fraCommentText.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                                            | System.Windows.Forms.AnchorStyles.Left)
                                            | System.Windows.Forms.AnchorStyles.Right;
            this.fraCommentText.AssociatedLabel = null;
            this.fraCommentText.CanGrowHorizontally = false;
            this.fraCommentText.CanGrowVertically = false;
            this.fraCommentText.Controls.Add(this.txtComment);
            this.fraCommentText.FixedHeight = 0;
            this.fraCommentText.FixedWidth = 0;
            this.fraCommentText.HeightFactor = 1;
            this.fraCommentText.Location = new System.Drawing.Point(8, 0);
            this.fraCommentText.Name = "fraCommentText";
            this.fraCommentText.Required = false;
            this.fraCommentText.Size = new System.Drawing.Size(746, 56);
            this.fraCommentText.TabIndex = 17;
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
            this.txtComment.Location = new System.Drawing.Point(8, 15);
            this.txtComment.Multiline = true;
            this.txtComment.Name = "txtComment";
            this.txtComment.Required = false;
            this.txtComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtComment.ShowCutCopyPasteContextMenu = false;
            this.txtComment.Size = new System.Drawing.Size(730, 32);
            this.txtComment.TabIndex = 18;
            this.txtComment.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.ALPHANUMERIC;
            this.txtComment.UnderlineYOffset = 0;
            // 
            // pnlTab2Bottom
            // 
            this.pnlTab2Bottom.AssociatedLabel = null;
            this.pnlTab2Bottom.BackColor = System.Drawing.Color.Transparent;
            this.pnlTab2Bottom.CanGrowHorizontally = false;
            this.pnlTab2Bottom.CanGrowVertically = false;
            this.pnlTab2Bottom.Controls.Add(this.pnlTab2BottomRight);
            this.pnlTab2Bottom.Controls.Add(this.pnlTab2BottomLeft);
            this.pnlTab2Bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlTab2Bottom.FixedHeight = 0;
            this.pnlTab2Bottom.FixedWidth = 0;
            this.pnlTab2Bottom.HeightFactor = 1;
            this.pnlTab2Bottom.Location = new System.Drawing.Point(0, 62);
            this.pnlTab2Bottom.Name = "pnlTab2Bottom";
            this.pnlTab2Bottom.Required = false;
            this.pnlTab2Bottom.Size = new System.Drawing.Size(760, 138);
            this.pnlTab2Bottom.TabIndex = 0;
            this.pnlTab2Bottom.WidthFactor = 1;
            // 
            // pnlTab2BottomRight
            // 
            this.pnlTab2BottomRight.AssociatedLabel = null;
            this.pnlTab2BottomRight.BackColor = System.Drawing.Color.Transparent;
            this.pnlTab2BottomRight.CanGrowHorizontally = false;
            this.pnlTab2BottomRight.CanGrowVertically = false;
            this.pnlTab2BottomRight.Controls.Add(this.chkPatientReminder);
            this.pnlTab2BottomRight.Controls.Add(this.fraPatientReminder);
            this.pnlTab2BottomRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTab2BottomRight.FixedHeight = 0;
            this.pnlTab2BottomRight.FixedWidth = 0;
            this.pnlTab2BottomRight.HeightFactor = 1;
            this.pnlTab2BottomRight.Location = new System.Drawing.Point(302, 0);
            this.pnlTab2BottomRight.Name = "pnlTab2BottomRight";
            this.pnlTab2BottomRight.Required = false;
            this.pnlTab2BottomRight.Size = new System.Drawing.Size(458, 138);
            this.pnlTab2BottomRight.TabIndex = 1;
            this.pnlTab2BottomRight.WidthFactor = 1;
            // 
            // chkPatientReminder
            // 
            this.chkPatientReminder.AssociatedLabel = null;
            this.chkPatientReminder.AutoSize = true;
            this.chkPatientReminder.BackColor = System.Drawing.Color.Transparent;
            this.chkPatientReminder.IsDirty = false;
            this.chkPatientReminder.Location = new System.Drawing.Point(8, 3);
            this.chkPatientReminder.Name = "chkPatientReminder";
            this.chkPatientReminder.Required = false;
            this.chkPatientReminder.Size = new System.Drawing.Size(195, 17);
            this.chkPatientReminder.TabIndex = 25;
            this.chkPatientReminder.Text = "Use Patient Reminder (System Flag)";
            this.chkPatientReminder.UseVisualStyleBackColor = false;
            this.chkPatientReminder.CheckedChanged += new System.EventHandler(this.chkPatientReminder_CheckedChanged);
            // 
            // fraPatientReminder
            // 
            this.fraPatientReminder.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.fraPatientReminder.AssociatedLabel = null;
            this.fraPatientReminder.CanGrowHorizontally = false;
            this.fraPatientReminder.CanGrowVertically = false;
            this.fraPatientReminder.Controls.Add(this.clstReminderTypes);
            this.fraPatientReminder.Controls.Add(this.cboPatientReminderSeverity);
            this.fraPatientReminder.Controls.Add(this.lblPatientReminderExpiry);
            this.fraPatientReminder.Controls.Add(this.lblPatientReminderType);
            this.fraPatientReminder.Controls.Add(this.lblPatientReminderSeverity);
            this.fraPatientReminder.Controls.Add(this.txtNumberOfDaysForReminderExpiry);
            this.fraPatientReminder.Controls.Add(this.txtReminderNumberOfDaysPrior);
            this.fraPatientReminder.Controls.Add(this.lblPatientReminderExpiryDays);
            this.fraPatientReminder.FixedHeight = 0;
            this.fraPatientReminder.FixedWidth = 0;
            this.fraPatientReminder.HeightFactor = 1;
            this.fraPatientReminder.Location = new System.Drawing.Point(5, 18);
            this.fraPatientReminder.Name = "fraPatientReminder";
            this.fraPatientReminder.Required = false;
            this.fraPatientReminder.Size = new System.Drawing.Size(444, 119);
            this.fraPatientReminder.TabIndex = 26;
            this.fraPatientReminder.TabStop = false;
            this.fraPatientReminder.WidthFactor = 1;
            // 
            // clstReminderTypes
            // 
            this.clstReminderTypes.AssociatedLabel = this.lblPatientReminderType;
            this.clstReminderTypes.CheckOnClick = true;
            this.clstReminderTypes.ColumnWidth = 100;
            this.clstReminderTypes.Delimiter = ";";
            this.clstReminderTypes.FormattingEnabled = true;
            this.clstReminderTypes.IsDirty = false;
            this.clstReminderTypes.Location = new System.Drawing.Point(67, 35);
            this.clstReminderTypes.Margin = new System.Windows.Forms.Padding(2);
            this.clstReminderTypes.MultiColumn = true;
            this.clstReminderTypes.Name = "clstReminderTypes";
            this.clstReminderTypes.Required = false;
            this.clstReminderTypes.SelectedIndicesList = "";
            this.clstReminderTypes.Size = new System.Drawing.Size(353, 34);
            this.clstReminderTypes.TabIndex = 28;
            // 
            // lblPatientReminderType
            // 
            this.lblPatientReminderType.AssociatedLabel = null;
            this.lblPatientReminderType.BackColor = System.Drawing.Color.Transparent;
            this.lblPatientReminderType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblPatientReminderType.IsDataLabel = false;
            this.lblPatientReminderType.Location = new System.Drawing.Point(15, 38);
            this.lblPatientReminderType.Name = "lblPatientReminderType";
            this.lblPatientReminderType.Required = false;
            this.lblPatientReminderType.Size = new System.Drawing.Size(36, 15);
            this.lblPatientReminderType.TabIndex = 0;
            this.lblPatientReminderType.Text = "Type:";
            // 
            // cboPatientReminderSeverity
            // 
            this.cboPatientReminderSeverity.AssociatedLabel = this.lblPatientReminderSeverity;
            this.cboPatientReminderSeverity.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboPatientReminderSeverity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPatientReminderSeverity.FormattingEnabled = true;
            this.cboPatientReminderSeverity.IsDirty = false;
            this.cboPatientReminderSeverity.Location = new System.Drawing.Point(67, 10);
            this.cboPatientReminderSeverity.Name = "cboPatientReminderSeverity";
            this.cboPatientReminderSeverity.Required = false;
            this.cboPatientReminderSeverity.Size = new System.Drawing.Size(157, 21);
            this.cboPatientReminderSeverity.TabIndex = 27;
            //
            // lblPatientReminderSeverity
            // 
            this.lblPatientReminderSeverity.AssociatedLabel = null;
            this.lblPatientReminderSeverity.BackColor = System.Drawing.Color.Transparent;
            this.lblPatientReminderSeverity.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblPatientReminderSeverity.IsDataLabel = false;
            this.lblPatientReminderSeverity.Location = new System.Drawing.Point(15, 13);
            this.lblPatientReminderSeverity.Name = "lblPatientReminderSeverity";
            this.lblPatientReminderSeverity.Required = false;
            this.lblPatientReminderSeverity.Size = new System.Drawing.Size(48, 15);
            this.lblPatientReminderSeverity.TabIndex = 0;
            this.lblPatientReminderSeverity.Text = "Severity:";
            // 
            // lblPatientReminderExpiry
            // 
            this.lblPatientReminderExpiry.AssociatedLabel = null;
            this.lblPatientReminderExpiry.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblPatientReminderExpiry.IsDataLabel = false;
            this.lblPatientReminderExpiry.Location = new System.Drawing.Point(15, 75);
            this.lblPatientReminderExpiry.Name = "lblPatientReminderExpiry";
            this.lblPatientReminderExpiry.Required = false;
            this.lblPatientReminderExpiry.Size = new System.Drawing.Size(259, 15);
            this.lblPatientReminderExpiry.TabIndex = 0;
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
            this.txtNumberOfDaysForReminderExpiry.Location = new System.Drawing.Point(281, 76);
            this.txtNumberOfDaysForReminderExpiry.MaxValue = 365D;
            this.txtNumberOfDaysForReminderExpiry.MinValue = 0D;
            this.txtNumberOfDaysForReminderExpiry.Name = "txtNumberOfDaysForReminderExpiry";
            this.txtNumberOfDaysForReminderExpiry.NumberOfDecimalDigits = 2;
            this.txtNumberOfDaysForReminderExpiry.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.INTEGER;
            this.txtNumberOfDaysForReminderExpiry.Required = true;
            this.txtNumberOfDaysForReminderExpiry.ShowCutCopyPasteContextMenu = false;
            this.txtNumberOfDaysForReminderExpiry.Size = new System.Drawing.Size(52, 19);
            this.txtNumberOfDaysForReminderExpiry.TabIndex = 29;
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
            this.txtReminderNumberOfDaysPrior.Location = new System.Drawing.Point(281, 96);
            this.txtReminderNumberOfDaysPrior.MaxValue = 365D;
            this.txtReminderNumberOfDaysPrior.MinValue = 0D;
            this.txtReminderNumberOfDaysPrior.Name = "txtReminderNumberOfDaysPrior";
            this.txtReminderNumberOfDaysPrior.NumberOfDecimalDigits = 2;
            this.txtReminderNumberOfDaysPrior.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.INTEGER;
            this.txtReminderNumberOfDaysPrior.Required = true;
            this.txtReminderNumberOfDaysPrior.ShowCutCopyPasteContextMenu = false;
            this.txtReminderNumberOfDaysPrior.Size = new System.Drawing.Size(52, 19);
            this.txtReminderNumberOfDaysPrior.TabIndex = 30;
            this.txtReminderNumberOfDaysPrior.UnderlineYOffset = 0;
            // 
            // lblPatientReminderExpiryDays
            // 
            this.lblPatientReminderExpiryDays.AssociatedLabel = null;
            this.lblPatientReminderExpiryDays.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblPatientReminderExpiryDays.IsDataLabel = false;
            this.lblPatientReminderExpiryDays.Location = new System.Drawing.Point(16, 95);
            this.lblPatientReminderExpiryDays.Name = "lblPatientReminderExpiryDays";
            this.lblPatientReminderExpiryDays.Required = false;
            this.lblPatientReminderExpiryDays.Size = new System.Drawing.Size(269, 15);
            this.lblPatientReminderExpiryDays.TabIndex = 0;
            this.lblPatientReminderExpiryDays.Text = "Number of Day(s) prior to event to display Reminder:";
            // 
            // pnlTab2BottomLeft
            // 
            this.pnlTab2BottomLeft.AssociatedLabel = null;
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
            this.pnlTab2BottomLeft.Required = false;
            this.pnlTab2BottomLeft.Size = new System.Drawing.Size(302, 138);
            this.pnlTab2BottomLeft.TabIndex = 0;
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
            this.chkSendEmail.TabIndex = 20;
            this.chkSendEmail.Text = "Send Email";
            this.chkSendEmail.UseVisualStyleBackColor = false;
            this.chkSendEmail.CheckedChanged += new System.EventHandler(this.chkSendEmail_CheckedChanged);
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
            this.fraSendEmail.Size = new System.Drawing.Size(293, 50);
            this.fraSendEmail.TabIndex = 21;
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
            this.txtSendEmailDays.MaxValue = 365D;
            this.txtSendEmailDays.MinValue = 0D;
            this.txtSendEmailDays.Name = "txtSendEmailDays";
            this.txtSendEmailDays.NumberOfDecimalDigits = 2;
            this.txtSendEmailDays.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.INTEGER;
            this.txtSendEmailDays.Required = true;
            this.txtSendEmailDays.ShowCutCopyPasteContextMenu = false;
            this.txtSendEmailDays.Size = new System.Drawing.Size(22, 19);
            this.txtSendEmailDays.TabIndex = 22;
            this.txtSendEmailDays.UnderlineYOffset = 0;
            // 
            // lblSendEmailDays
            // 
            this.lblSendEmailDays.AssociatedLabel = null;
            this.lblSendEmailDays.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblSendEmailDays.IsDataLabel = false;
            this.lblSendEmailDays.Location = new System.Drawing.Point(11, 20);
            this.lblSendEmailDays.Name = "lblSendEmailDays";
            this.lblSendEmailDays.Required = false;
            this.lblSendEmailDays.Size = new System.Drawing.Size(232, 15);
            this.lblSendEmailDays.TabIndex = 0;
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
            this.chkRemindResponsibleStaff.TabIndex = 23;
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
            this.tabRecurs.Size = new System.Drawing.Size(760, 200);
            this.tabRecurs.TabIndex = 0;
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
            this.chkEventRecurs.TabIndex = 1;
            this.chkEventRecurs.Text = "Event Recurs";
            this.chkEventRecurs.UseVisualStyleBackColor = false;
            this.chkEventRecurs.CheckedChanged += new System.EventHandler(this.chkEventRecurs_CheckedChanged);
            // 
            // fraRecurrence
            // 
            this.fraRecurrence.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                                            | System.Windows.Forms.AnchorStyles.Left)
                                            | System.Windows.Forms.AnchorStyles.Right;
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
            this.fraRecurrence.Size = new System.Drawing.Size(746, 192);
            this.fraRecurrence.TabIndex = 0;
            this.fraRecurrence.TabStop = false;
            this.fraRecurrence.WidthFactor = 2;
            // 
            // optWeekly
            // 
            this.optWeekly.AssociatedLabel = null;
            this.optWeekly.AutoSize = true;
            this.optWeekly.IsDirty = false;
            this.optWeekly.Location = new System.Drawing.Point(16, 77);
            this.optWeekly.Name = "optWeekly";
            this.optWeekly.Required = false;
            this.optWeekly.Size = new System.Drawing.Size(64, 17);
            this.optWeekly.TabIndex = 7;
            this.optWeekly.TabStop = true;
            this.optWeekly.Text = "Weekly:";
            this.optWeekly.CheckedChanged += new System.EventHandler(this.optWeekly_CheckedChanged);
            // 
            // optMonthly
            // 
            this.optMonthly.AssociatedLabel = null;
            this.optMonthly.AutoSize = true;
            this.optMonthly.BackColor = System.Drawing.Color.Transparent;
            this.optMonthly.IsDirty = false;
            this.optMonthly.Location = new System.Drawing.Point(336, 12);
            this.optMonthly.Name = "optMonthly";
            this.optMonthly.Required = false;
            this.optMonthly.Size = new System.Drawing.Size(62, 17);
            this.optMonthly.TabIndex = 17;
            this.optMonthly.TabStop = true;
            this.optMonthly.Text = "Monthly";
            this.optMonthly.UseVisualStyleBackColor = false;
            this.optMonthly.CheckedChanged += new System.EventHandler(this.optMonthly_CheckedChanged);
            // 
            // optYearly
            // 
            this.optYearly.AssociatedLabel = null;
            this.optYearly.AutoSize = true;
            this.optYearly.IsDirty = false;
            this.optYearly.Location = new System.Drawing.Point(336, 77);
            this.optYearly.Name = "optYearly";
            this.optYearly.Required = false;
            this.optYearly.Size = new System.Drawing.Size(54, 17);
            this.optYearly.TabIndex = 23;
            this.optYearly.TabStop = true;
            this.optYearly.Text = "Yearly";
            this.optYearly.CheckedChanged += new System.EventHandler(this.optYearly_CheckedChanged);
            // 
            // optDaily
            // 
            this.optDaily.AssociatedLabel = null;
            this.optDaily.AutoSize = true;
            this.optDaily.IsDirty = false;
            this.optDaily.Location = new System.Drawing.Point(17, 12);
            this.optDaily.Name = "optDaily";
            this.optDaily.Required = false;
            this.optDaily.Size = new System.Drawing.Size(48, 17);
            this.optDaily.TabIndex = 3;
            this.optDaily.TabStop = true;
            this.optDaily.Text = "Daily";
            this.optDaily.CheckedChanged += new System.EventHandler(this.optDaily_CheckedChanged);
            // 
            // pnlRecurrenceRight
            // 
            this.pnlRecurrenceRight.AssociatedLabel = null;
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
            this.pnlRecurrenceRight.Required = false;
            this.pnlRecurrenceRight.Size = new System.Drawing.Size(423, 173);
            this.pnlRecurrenceRight.TabIndex = 16;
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
            this.fraDuration.Location = new System.Drawing.Point(8, 127);
            this.fraDuration.Name = "fraDuration";
            this.fraDuration.Required = false;
            this.fraDuration.Size = new System.Drawing.Size(410, 40);
            this.fraDuration.TabIndex = 32;
            this.fraDuration.TabStop = false;
            this.fraDuration.Text = "Duration";
            this.fraDuration.WidthFactor = 1;
            // 
            // lblRecurrence
            // 
            this.lblRecurrence.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.lblRecurrence.AssociatedLabel = null;
            this.lblRecurrence.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblRecurrence.IsDataLabel = false;
            this.lblRecurrence.Location = new System.Drawing.Point(150, 16);
            this.lblRecurrence.Name = "lblRecurrence";
            this.lblRecurrence.Required = false;
            this.lblRecurrence.Size = new System.Drawing.Size(80, 16);
            this.lblRecurrence.TabIndex = 0;
            // 
            // lblRecurrenceDuration
            // 
            this.lblRecurrenceDuration.AssociatedLabel = null;
            this.lblRecurrenceDuration.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblRecurrenceDuration.IsDataLabel = false;
            this.lblRecurrenceDuration.Location = new System.Drawing.Point(24, 16);
            this.lblRecurrenceDuration.Name = "lblRecurrenceDuration";
            this.lblRecurrenceDuration.Required = false;
            this.lblRecurrenceDuration.Size = new System.Drawing.Size(56, 16);
            this.lblRecurrenceDuration.TabIndex = 0;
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
            this.txtRecurrenceDuration.MaxValue = 32767D;
            this.txtRecurrenceDuration.MinValue = 1D;
            this.txtRecurrenceDuration.Name = "txtRecurrenceDuration";
            this.txtRecurrenceDuration.NumberOfDecimalDigits = 2;
            this.txtRecurrenceDuration.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.INTEGER;
            this.txtRecurrenceDuration.Required = true;
            this.txtRecurrenceDuration.ShowCutCopyPasteContextMenu = false;
            this.txtRecurrenceDuration.Size = new System.Drawing.Size(64, 19);
            this.txtRecurrenceDuration.TabIndex = 33;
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
            this.fraYearly.Location = new System.Drawing.Point(8, 62);
            this.fraYearly.Name = "fraYearly";
            this.fraYearly.Required = false;
            this.fraYearly.Size = new System.Drawing.Size(410, 64);
            this.fraYearly.TabIndex = 24;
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
            this.optYearly1.TabIndex = 25;
            this.optYearly1.Text = "Every";
            this.optYearly1.CheckedChanged += new System.EventHandler(this.optYearly1_CheckedChanged);
            // 
            // cboYearlyMonth2
            // 
            this.cboYearlyMonth2.AssociatedLabel = null;
            this.cboYearlyMonth2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboYearlyMonth2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboYearlyMonth2.FormattingEnabled = true;
            this.cboYearlyMonth2.IsDirty = false;
            this.cboYearlyMonth2.Location = new System.Drawing.Point(281, 39);
            this.cboYearlyMonth2.Name = "cboYearlyMonth2";
            this.cboYearlyMonth2.Required = false;
            this.cboYearlyMonth2.Size = new System.Drawing.Size(99, 21);
            this.cboYearlyMonth2.TabIndex = 31;
            // 
            // cboYearlyDayOfTheWeek
            // 
            this.cboYearlyDayOfTheWeek.AssociatedLabel = null;
            this.cboYearlyDayOfTheWeek.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboYearlyDayOfTheWeek.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboYearlyDayOfTheWeek.FormattingEnabled = true;
            this.cboYearlyDayOfTheWeek.IsDirty = false;
            this.cboYearlyDayOfTheWeek.Location = new System.Drawing.Point(163, 39);
            this.cboYearlyDayOfTheWeek.Name = "cboYearlyDayOfTheWeek";
            this.cboYearlyDayOfTheWeek.Required = false;
            this.cboYearlyDayOfTheWeek.Size = new System.Drawing.Size(95, 21);
            this.cboYearlyDayOfTheWeek.TabIndex = 30;
            // 
            // cboYearlySpecificDayOfTheWeek
            // 
            this.cboYearlySpecificDayOfTheWeek.AssociatedLabel = null;
            this.cboYearlySpecificDayOfTheWeek.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboYearlySpecificDayOfTheWeek.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboYearlySpecificDayOfTheWeek.FormattingEnabled = true;
            this.cboYearlySpecificDayOfTheWeek.IsDirty = false;
            this.cboYearlySpecificDayOfTheWeek.Location = new System.Drawing.Point(80, 39);
            this.cboYearlySpecificDayOfTheWeek.Name = "cboYearlySpecificDayOfTheWeek";
            this.cboYearlySpecificDayOfTheWeek.Required = false;
            this.cboYearlySpecificDayOfTheWeek.Size = new System.Drawing.Size(77, 21);
            this.cboYearlySpecificDayOfTheWeek.TabIndex = 29;
            // 
            // cboYearlyMonth1
            // 
            this.cboYearlyMonth1.AssociatedLabel = null;
            this.cboYearlyMonth1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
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
            this.lblYearly2.IsDataLabel = false;
            this.lblYearly2.Location = new System.Drawing.Point(264, 42);
            this.lblYearly2.Name = "lblYearly2";
            this.lblYearly2.Required = false;
            this.lblYearly2.Size = new System.Drawing.Size(16, 16);
            this.lblYearly2.TabIndex = 0;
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
            this.optYearly2.TabIndex = 28;
            this.optYearly2.Text = "The";
            this.optYearly2.CheckedChanged += new System.EventHandler(this.optYearly2_CheckedChanged);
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
            this.txtYearly.MaxValue = 28D;
            this.txtYearly.MinValue = 1D;
            this.txtYearly.Name = "txtYearly";
            this.txtYearly.NumberOfDecimalDigits = 2;
            this.txtYearly.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.INTEGER;
            this.txtYearly.Required = false;
            this.txtYearly.ShowCutCopyPasteContextMenu = false;
            this.txtYearly.Size = new System.Drawing.Size(34, 19);
            this.txtYearly.TabIndex = 27;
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
            this.fraMonthly.Location = new System.Drawing.Point(8, -3);
            this.fraMonthly.Name = "fraMonthly";
            this.fraMonthly.Required = false;
            this.fraMonthly.Size = new System.Drawing.Size(410, 64);
            this.fraMonthly.TabIndex = 18;
            this.fraMonthly.TabStop = false;
            this.fraMonthly.WidthFactor = 1;
            // 
            // cboMonthlyDayOfTheWeek
            // 
            this.cboMonthlyDayOfTheWeek.AssociatedLabel = null;
            this.cboMonthlyDayOfTheWeek.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboMonthlyDayOfTheWeek.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMonthlyDayOfTheWeek.FormattingEnabled = true;
            this.cboMonthlyDayOfTheWeek.IsDirty = false;
            this.cboMonthlyDayOfTheWeek.Location = new System.Drawing.Point(162, 38);
            this.cboMonthlyDayOfTheWeek.Name = "cboMonthlyDayOfTheWeek";
            this.cboMonthlyDayOfTheWeek.Required = false;
            this.cboMonthlyDayOfTheWeek.Size = new System.Drawing.Size(97, 21);
            this.cboMonthlyDayOfTheWeek.TabIndex = 22;
            // 
            // cboMonthlySpecificDayOfTheWeek
            // 
            this.cboMonthlySpecificDayOfTheWeek.AssociatedLabel = null;
            this.cboMonthlySpecificDayOfTheWeek.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboMonthlySpecificDayOfTheWeek.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMonthlySpecificDayOfTheWeek.FormattingEnabled = true;
            this.cboMonthlySpecificDayOfTheWeek.IsDirty = false;
            this.cboMonthlySpecificDayOfTheWeek.Location = new System.Drawing.Point(80, 38);
            this.cboMonthlySpecificDayOfTheWeek.Name = "cboMonthlySpecificDayOfTheWeek";
            this.cboMonthlySpecificDayOfTheWeek.Required = false;
            this.cboMonthlySpecificDayOfTheWeek.Size = new System.Drawing.Size(77, 21);
            this.cboMonthlySpecificDayOfTheWeek.TabIndex = 21;
            // 
            // lblMonthly2
            // 
            this.lblMonthly2.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.lblMonthly2.AssociatedLabel = null;
            this.lblMonthly2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblMonthly2.IsDataLabel = false;
            this.lblMonthly2.Location = new System.Drawing.Point(261, 41);
            this.lblMonthly2.Name = "lblMonthly2";
            this.lblMonthly2.Required = false;
            this.lblMonthly2.Size = new System.Drawing.Size(80, 16);
            this.lblMonthly2.TabIndex = 0;
            this.lblMonthly2.Text = "of every month";
            // 
            // lblMonthly1
            // 
            this.lblMonthly1.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.lblMonthly1.AssociatedLabel = null;
            this.lblMonthly1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblMonthly1.IsDataLabel = false;
            this.lblMonthly1.Location = new System.Drawing.Point(120, 18);
            this.lblMonthly1.Name = "lblMonthly1";
            this.lblMonthly1.Required = false;
            this.lblMonthly1.Size = new System.Drawing.Size(80, 16);
            this.lblMonthly1.TabIndex = 0;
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
            this.optMonthly2.TabIndex = 20;
            this.optMonthly2.Text = "The";
            this.optMonthly2.CheckedChanged += new System.EventHandler(this.optMonthly2_CheckedChanged);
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
            this.optMonthly1.TabIndex = 18;
            this.optMonthly1.Text = "The";
            this.optMonthly1.CheckedChanged += new System.EventHandler(this.optMonthly1_CheckedChanged);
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
            this.txtMonthlyDay.MaxValue = 28D;
            this.txtMonthlyDay.MinValue = 1D;
            this.txtMonthlyDay.Name = "txtMonthlyDay";
            this.txtMonthlyDay.NumberOfDecimalDigits = 2;
            this.txtMonthlyDay.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.INTEGER;
            this.txtMonthlyDay.Required = false;
            this.txtMonthlyDay.ShowCutCopyPasteContextMenu = false;
            this.txtMonthlyDay.Size = new System.Drawing.Size(34, 19);
            this.txtMonthlyDay.TabIndex = 19;
            this.txtMonthlyDay.UnderlineYOffset = 0;
            // 
            // pnlRecurrenceLeft
            // 
            this.pnlRecurrenceLeft.AssociatedLabel = null;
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
            this.pnlRecurrenceLeft.Required = false;
            this.pnlRecurrenceLeft.Size = new System.Drawing.Size(317, 173);
            this.pnlRecurrenceLeft.TabIndex = 2;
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
            this.fraWeekly.Location = new System.Drawing.Point(6, 62);
            this.fraWeekly.Name = "fraWeekly";
            this.fraWeekly.Required = false;
            this.fraWeekly.Size = new System.Drawing.Size(304, 104);
            this.fraWeekly.TabIndex = 8;
            this.fraWeekly.TabStop = false;
            this.fraWeekly.WidthFactor = 1;
            // 
            // lblWeekly
            // 
            this.lblWeekly.AssociatedLabel = null;
            this.lblWeekly.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblWeekly.IsDataLabel = false;
            this.lblWeekly.Location = new System.Drawing.Point(23, 19);
            this.lblWeekly.Name = "lblWeekly";
            this.lblWeekly.Required = false;
            this.lblWeekly.Size = new System.Drawing.Size(40, 16);
            this.lblWeekly.TabIndex = 0;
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
            this.chkSaturday.TabIndex = 15;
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
            this.chkFriday.TabIndex = 14;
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
            this.chkThursday.TabIndex = 13;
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
            this.chkWednesday.TabIndex = 12;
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
            this.chkTuesday.TabIndex = 11;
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
            this.chkMonday.TabIndex = 10;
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
            this.chkSunday.TabIndex = 9;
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
            this.fraDaily.Location = new System.Drawing.Point(8, -3);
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
            this.lblEveryNDays.IsDataLabel = false;
            this.lblEveryNDays.Location = new System.Drawing.Point(130, 20);
            this.lblEveryNDays.Name = "lblEveryNDays";
            this.lblEveryNDays.Required = false;
            this.lblEveryNDays.Size = new System.Drawing.Size(40, 16);
            this.lblEveryNDays.TabIndex = 0;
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
            this.optDaily2.TabIndex = 6;
            this.optDaily2.Text = "Every Weekday";
            this.optDaily2.CheckedChanged += new System.EventHandler(this.optDaily2_CheckedChanged);
            // 
            // optDaily1
            // 
            this.optDaily1.AssociatedLabel = null;
            this.optDaily1.IsDirty = false;
            this.optDaily1.Location = new System.Drawing.Point(27, 18);
            this.optDaily1.Name = "optDaily1";
            this.optDaily1.Required = false;
            this.optDaily1.Size = new System.Drawing.Size(56, 16);
            this.optDaily1.TabIndex = 4;
            this.optDaily1.Text = "Every";
            this.optDaily1.CheckedChanged += new System.EventHandler(this.optDaily1_CheckedChanged);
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
            this.txtDailyDay.MaxValue = 365D;
            this.txtDailyDay.MinValue = 1D;
            this.txtDailyDay.Name = "txtDailyDay";
            this.txtDailyDay.NumberOfDecimalDigits = 2;
            this.txtDailyDay.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.INTEGER;
            this.txtDailyDay.Required = false;
            this.txtDailyDay.ShowCutCopyPasteContextMenu = false;
            this.txtDailyDay.Size = new System.Drawing.Size(40, 19);
            this.txtDailyDay.TabIndex = 5;
            this.txtDailyDay.UnderlineYOffset = 0;
            this.txtDailyDay.TextChanged += new System.EventHandler(this.txtDailyDay_TextChanged);
            // 
            // tabOverride
            // 
            this.tabOverride.BackColor = System.Drawing.Color.Transparent;
            this.tabOverride.Controls.Add(this.fraOverrideSettings);
            this.tabOverride.Location = new System.Drawing.Point(4, 22);
            this.tabOverride.Name = "tabOverride";
            this.tabOverride.Size = new System.Drawing.Size(760, 200);
            this.tabOverride.TabIndex = 0;
            this.tabOverride.Text = "Override Settings";
            this.tabOverride.UseVisualStyleBackColor = true;
            // 
            // fraOverrideSettings
            // 
            this.fraOverrideSettings.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                                            | System.Windows.Forms.AnchorStyles.Left)
                                            | System.Windows.Forms.AnchorStyles.Right;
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
            this.fraOverrideSettings.Size = new System.Drawing.Size(746, 107);
            this.fraOverrideSettings.TabIndex = 33;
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
            this.chkOverrideRecurrence.TabIndex = 37;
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
            this.chkOverridePatientReminder.TabIndex = 36;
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
            this.chkOverrideEmailReminder.TabIndex = 35;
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
            this.chkOverrideComment.TabIndex = 34;
            this.chkOverrideComment.Text = "Allow Users to override the Comment Text when scheduling a new event?";
            this.chkOverrideComment.UseVisualStyleBackColor = false;
            // 
            // Scheduler Preference
            // 
            Name = "SchedulerPreference";
			pnlEnterCancel.ResumeLayout(false);
			pnlNewEditDelete.ResumeLayout(false);
			pnlGrid.ResumeLayout(false);
			pnlTop.ResumeLayout(false);
			pnlTop.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(grdDetails)).EndInit();
			((System.ComponentModel.ISupportInitialize)(columnManagerRow1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(dataRowTemplate1)).EndInit();
			pnlDetails.ResumeLayout(false);
			pnlMain.ResumeLayout(false);
			tabSchedulerPreference.ResumeLayout(false);
			tabPreferences.ResumeLayout(false);
			fraPreferences.ResumeLayout(false);
			pnlLeft.ResumeLayout(false);
			pnlLeft.PerformLayout();
			fraChargePatient.ResumeLayout(false);
			fraFollowupEvent.ResumeLayout(false);
			pnlRight.ResumeLayout(false);
			nGroupBox1.ResumeLayout(false);
			nGroupBox1.PerformLayout();
			tabCommentEmailRecurrence.ResumeLayout(false);
			pnlTab2Top.ResumeLayout(false);
			fraCommentText.ResumeLayout(false);
			pnlTab2Bottom.ResumeLayout(false);
			pnlTab2BottomRight.ResumeLayout(false);
			pnlTab2BottomRight.PerformLayout();
			fraPatientReminder.ResumeLayout(false);
			pnlTab2BottomLeft.ResumeLayout(false);
			pnlTab2BottomLeft.PerformLayout();
			fraSendEmail.ResumeLayout(false);
			tabRecurs.ResumeLayout(false);
			fraRecurrence.ResumeLayout(false);
			fraRecurrence.PerformLayout();
			pnlRecurrenceRight.ResumeLayout(false);
			fraDuration.ResumeLayout(false);
			fraYearly.ResumeLayout(false);
			fraYearly.PerformLayout();
			fraMonthly.ResumeLayout(false);
			fraMonthly.PerformLayout();
			pnlRecurrenceLeft.ResumeLayout(false);
			fraWeekly.ResumeLayout(false);
			fraWeekly.PerformLayout();
			fraDaily.ResumeLayout(false);
			fraDaily.PerformLayout();
			tabOverride.ResumeLayout(false);
			fraOverrideSettings.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
