using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using Solsalio.Common ;
using Solsalio.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Opio.Shared;

namespace Solsalio.Client
{
	public partial class Orders : MethCenteredSDIChildDoc,ISolsalioForm
	{
		/// <summary>
		/// Creates every control and suspends layout; InitializeComponentPart2 to Part5 continue
		/// the setup using these instances.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.pnlTop = new Tortara.Framework.Controls.NPanel();
			this.cboDoctor = new Tortara.Framework.Controls.NStandardCombo();
			this.cboOrder = new Tortara.Framework.Controls.NStandardCombo();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.lblDoctor = new System.Windows.Forms.ToolStripLabel();
			this.grpGeneralInformation = new Tortara.Framework.Controls.NGroupBox();
			this.txtRetDate = new Tortara.Framework.Controls.NLabel();
			this.lblRetDate = new Tortara.Framework.Controls.NLabel();
			this.txtCurrentDose = new Tortara.Framework.Controls.NLabel();
			this.lblPreviousDose = new Tortara.Framework.Controls.NLabel();
			this.lblCurrentDose = new Tortara.Framework.Controls.NLabel();
			this.txtPreviousDose = new Tortara.Framework.Controls.NLabel();
			this.lblIntakeDate = new Tortara.Framework.Controls.NLabel();
			this.lblIntakeDose = new Tortara.Framework.Controls.NLabel();
			this.txtIntakeDate = new Tortara.Framework.Controls.NLabel();
			this.txtIntakeDose = new Tortara.Framework.Controls.NLabel();
			this.lblLastDoseChange = new Tortara.Framework.Controls.NLabel();
			this.lblOrderDate = new Tortara.Framework.Controls.NLabel();
			this.txtLastDoseChange = new Tortara.Framework.Controls.NLabel();
			this.txtOrderDate = new Tortara.Framework.Controls.NLabel();
			this.lblEnteredBy = new Tortara.Framework.Controls.NLabel();
			this.txtEnteredBy = new Tortara.Framework.Controls.NLabel();
			this.lblDoseWhenEntered = new Tortara.Framework.Controls.NLabel();
			this.txtDoseWhenEntered = new Tortara.Framework.Controls.NLabel();
			this.btnSave = new Tortara.Framework.Controls.NButton();
			this.btnClose = new Tortara.Framework.Controls.NButton();
			this.pnlGrid = new Tortara.Framework.Controls.NPanel();
			this.grpDrugTestResults = new Tortara.Framework.Controls.NGroupBox();
			this.grdDetails = new Tortara.Framework.Controls.NGrid();
			this.dataRowTemplate1 = new Xceed.Grid.DataRow();
			this.visualGridElementStyle1 = new Xceed.Grid.VisualGridElementStyle();
			this.visualGridElementStyle2 = new Xceed.Grid.VisualGridElementStyle();
			this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
			this.btnPrint = new Tortara.Framework.Controls.NButton();
			this.pnlRecommendations = new Tortara.Framework.Controls.NPanel();
			this.btnBatchSave = new Tortara.Framework.Controls.NButton();
			this.lblVerbal = new Tortara.Framework.Controls.NLabel();
			this.chkVerbal = new Tortara.Framework.Controls.NCheckBox();
			this.pnlBtns = new Tortara.Framework.Controls.NPanel();
			this.btnDisplayDaily = new Tortara.Framework.Controls.NButton();
			this.btnClear = new Tortara.Framework.Controls.NButton();
			this.nbtnComments = new Tortara.Framework.Controls.NButton();
			this.lblRequired = new Tortara.Framework.Controls.NLabel();
			this.lblRecommendations = new Tortara.Framework.Controls.NLabel();
			this.txtRecommendations = new Tortara.Framework.Controls.NSimpleTextBox();
			this.tabDetails = new Tortara.Framework.Controls.NTabControl();
			this.tabSpecialTakeouts = new System.Windows.Forms.TabPage();
			this.dteProcessDate = new Tortara.Framework.Controls.NJanusCalendar();
			this.lblDoseTypeDate = new Tortara.Framework.Controls.NLabel();
			this.txtReturnDate = new Tortara.Framework.Controls.NLabel();
			this.txtSpecialTakeouts = new Tortara.Framework.Controls.NNumericTextBox();
			this.lblSpecialTakeouts = new Tortara.Framework.Controls.NLabel();
			this.txtTotalTakeouts = new Tortara.Framework.Controls.NNumericTextBox();
			this.lblTotalTakeouts = new Tortara.Framework.Controls.NLabel();
			this.txtVerification = new Tortara.Framework.Controls.NSimpleTextBox();
			this.lblVerification = new Tortara.Framework.Controls.NLabel();
			this.lblReturnDate = new Tortara.Framework.Controls.NLabel();
			this.lblProcessOn = new Tortara.Framework.Controls.NLabel();
			this.tabDoseTypeChange = new System.Windows.Forms.TabPage();
			this.dteDoseTypeProcessDate = new Tortara.Framework.Controls.NJanusCalendar();
			this.cboNewDoseType = new Tortara.Framework.Controls.NStandardCombo();
			this.lblNewDoseType = new Tortara.Framework.Controls.NLabel();
			this.cboNewDrugType = new Tortara.Framework.Controls.NStandardCombo();
			this.lblNewDrugType = new Tortara.Framework.Controls.NLabel();
			this.txtCurrentDoseType = new Tortara.Framework.Controls.NLabel();
			this.lblCurrentDoseType = new Tortara.Framework.Controls.NLabel();
			this.txtCurrentDrugType = new Tortara.Framework.Controls.NLabel();
			this.lblCurrentDrugType = new Tortara.Framework.Controls.NLabel();
			this.tabPhaseChange = new System.Windows.Forms.TabPage();
			this.nGroupBox1 = new Tortara.Framework.Controls.NGroupBox();
			this.lblScheduleType = new Tortara.Framework.Controls.NLabel();
			this.cboScheduleType = new Tortara.Framework.Controls.NStandardCombo();
			this.dtePhaseChangeProcessDate = new Tortara.Framework.Controls.NJanusCalendar();
			this.lblPhaseChangeProcessDate = new Tortara.Framework.Controls.NLabel();
			this.grpDoseFrequency = new Tortara.Framework.Controls.NGroupBox();
			this.lblDoseDays = new Tortara.Framework.Controls.NLabel();
			this.txtDoseFrequency = new Tortara.Framework.Controls.NNumericTextBox();
			this.lblDoseFrequency = new Tortara.Framework.Controls.NLabel();
			this.grpDays = new Tortara.Framework.Controls.NGroupBox();
			this.cboSaturday = new Tortara.Framework.Controls.NStandardCombo();
			this.cboFriday = new Tortara.Framework.Controls.NStandardCombo();
			this.cboThursday = new Tortara.Framework.Controls.NStandardCombo();
			this.cboWednesday = new Tortara.Framework.Controls.NStandardCombo();
			this.cboTuesday = new Tortara.Framework.Controls.NStandardCombo();
			this.cboMonday = new Tortara.Framework.Controls.NStandardCombo();
			this.cboSunday = new Tortara.Framework.Controls.NStandardCombo();
			this.chkSaturday = new Tortara.Framework.Controls.NCheckBox();
			this.chkFriday = new Tortara.Framework.Controls.NCheckBox();
			this.chkThursday = new Tortara.Framework.Controls.NCheckBox();
			this.chkWednesday = new Tortara.Framework.Controls.NCheckBox();
			this.chkTuesday = new Tortara.Framework.Controls.NCheckBox();
			this.chkMonday = new Tortara.Framework.Controls.NCheckBox();
			this.chkSunday = new Tortara.Framework.Controls.NCheckBox();
			this.grpPhase = new Tortara.Framework.Controls.NGroupBox();
			this.cboPhaseType = new Tortara.Framework.Controls.NStandardCombo();
			this.lblNewPhase = new Tortara.Framework.Controls.NLabel();
			this.txtCurrentPhase = new Tortara.Framework.Controls.NLabel();
			this.lblCurrentPhase = new Tortara.Framework.Controls.NLabel();
			this.tabTitrateDetox = new System.Windows.Forms.TabPage();
			this.dteTDProcessDate = new Tortara.Framework.Controls.NJanusCalendar();
			this.lblTDProcessOn = new Tortara.Framework.Controls.NLabel();
			this.pnlForGrpChangeDoseBy = new Tortara.Framework.Controls.NPanel();
			this.grpChangeDoseBy = new Tortara.Framework.Controls.NGroupBox();
			this.optFixedPercentage = new Tortara.Framework.Controls.NRadioButton();
			this.optFixedAmount = new Tortara.Framework.Controls.NRadioButton();
			this.cboTitrateUpDownType = new Tortara.Framework.Controls.NStandardCombo();
			this.lblTDScheduleType = new Tortara.Framework.Controls.NLabel();
			this.grpIntervalSchedule = new Tortara.Framework.Controls.NGroupBox();
			this.lblSplitsCaption = new Tortara.Framework.Controls.NLabel();
			this.lbldays = new Tortara.Framework.Controls.NLabel();
			this.txtFixedInterval = new Tortara.Framework.Controls.NNumericTextBox();
			this.lblDoseChageApply = new Tortara.Framework.Controls.NLabel();
			this.txtStopDoseAt4 = new Tortara.Framework.Controls.NNumericTextBox();
			this.txtStopDoseAt3 = new Tortara.Framework.Controls.NNumericTextBox();
			this.txtStopDoseAt2 = new Tortara.Framework.Controls.NNumericTextBox();
			this.txtStopDoseAt1 = new Tortara.Framework.Controls.NNumericTextBox();
			this.txtChangeBy4 = new Tortara.Framework.Controls.NNumericTextBox();
			this.txtChangeBy3 = new Tortara.Framework.Controls.NNumericTextBox();
			this.txtChangeBy2 = new Tortara.Framework.Controls.NNumericTextBox();
			this.txtChangeBy1 = new Tortara.Framework.Controls.NNumericTextBox();
			this.lblDoseStop = new Tortara.Framework.Controls.NLabel();
			this.lblChangeDose = new Tortara.Framework.Controls.NLabel();
			this.lblTD4 = new Tortara.Framework.Controls.NLabel();
			this.lblTD3 = new Tortara.Framework.Controls.NLabel();
			this.lblTD2 = new Tortara.Framework.Controls.NLabel();
			this.lblTD1 = new Tortara.Framework.Controls.NLabel();
			this.lblDoseNumber = new Tortara.Framework.Controls.NLabel();
			this.chkGenerateSchedule = new Tortara.Framework.Controls.NCheckBox();
			this.lblGenerateSchedule = new Tortara.Framework.Controls.NLabel();
			this.tabDoseChange = new System.Windows.Forms.TabPage();
			this.grpDoseChange4 = new Tortara.Framework.Controls.NGroupBox();
			this.dteDC4ProcessDate = new Tortara.Framework.Controls.NJanusCalendar();
			this.lblDC4ProcessOn = new Tortara.Framework.Controls.NLabel();
			this.txtDC4NewDose4 = new Tortara.Framework.Controls.NNumericTextBox();
			this.lblDC44 = new Tortara.Framework.Controls.NLabel();
			this.lblDC43 = new Tortara.Framework.Controls.NLabel();
			this.lblDC42 = new Tortara.Framework.Controls.NLabel();
			this.lblDC41 = new Tortara.Framework.Controls.NLabel();
			this.txtDC4NewDose2 = new Tortara.Framework.Controls.NNumericTextBox();
			this.txtDC4NewDose1 = new Tortara.Framework.Controls.NNumericTextBox();
			this.txtDC4NewDose3 = new Tortara.Framework.Controls.NNumericTextBox();
			this.lblDC4NewDose = new Tortara.Framework.Controls.NLabel();
			this.grpDoseChange3 = new Tortara.Framework.Controls.NGroupBox();
			this.dteDC3ProcessDate = new Tortara.Framework.Controls.NJanusCalendar();
			this.lblDC3ProcessOn = new Tortara.Framework.Controls.NLabel();
			this.txtDC3NewDose4 = new Tortara.Framework.Controls.NNumericTextBox();
			this.lblDC34 = new Tortara.Framework.Controls.NLabel();
			this.lblDC33 = new Tortara.Framework.Controls.NLabel();
			this.lblDC32 = new Tortara.Framework.Controls.NLabel();
			this.lblDC31 = new Tortara.Framework.Controls.NLabel();
			this.txtDC3NewDose2 = new Tortara.Framework.Controls.NNumericTextBox();
			this.txtDC3NewDose1 = new Tortara.Framework.Controls.NNumericTextBox();
			this.txtDC3NewDose3 = new Tortara.Framework.Controls.NNumericTextBox();
			this.lblDC3NewDose = new Tortara.Framework.Controls.NLabel();
			this.grpDoseChange2 = new Tortara.Framework.Controls.NGroupBox();
			this.dteDC2ProcessDate = new Tortara.Framework.Controls.NJanusCalendar();
			this.lblDC2ProcessOn = new Tortara.Framework.Controls.NLabel();
			this.txtDC2NewDose4 = new Tortara.Framework.Controls.NNumericTextBox();
			this.lblDC24 = new Tortara.Framework.Controls.NLabel();
			this.lblDC23 = new Tortara.Framework.Controls.NLabel();
			this.lblDC22 = new Tortara.Framework.Controls.NLabel();
			this.lblDC21 = new Tortara.Framework.Controls.NLabel();
			this.txtDC2NewDose2 = new Tortara.Framework.Controls.NNumericTextBox();
			this.txtDC2NewDose1 = new Tortara.Framework.Controls.NNumericTextBox();
			this.txtDC2NewDose3 = new Tortara.Framework.Controls.NNumericTextBox();
			this.lblDC2NewDose = new Tortara.Framework.Controls.NLabel();
			this.grpDoseChange1 = new Tortara.Framework.Controls.NGroupBox();
			this.dteDC1ProcessDate = new Tortara.Framework.Controls.NJanusCalendar();
			this.lblDC1ProcessOn = new Tortara.Framework.Controls.NLabel();
			this.txtDC1NewDose4 = new Tortara.Framework.Controls.NNumericTextBox();
			this.lblDC14 = new Tortara.Framework.Controls.NLabel();
			this.lblDC13 = new Tortara.Framework.Controls.NLabel();
			this.lblDC12 = new Tortara.Framework.Controls.NLabel();
			this.lblDC11 = new Tortara.Framework.Controls.NLabel();
			this.txtDC1NewDose2 = new Tortara.Framework.Controls.NNumericTextBox();
			this.txtDC1NewDose1 = new Tortara.Framework.Controls.NNumericTextBox();
			this.txtDC1NewDose3 = new Tortara.Framework.Controls.NNumericTextBox();
			this.lblDC1NewDose = new Tortara.Framework.Controls.NLabel();
			this.lblNote = new Tortara.Framework.Controls.NLabel();
			this.txt4 = new Tortara.Framework.Controls.NLabel();
			this.txt3 = new Tortara.Framework.Controls.NLabel();
			this.txt2 = new Tortara.Framework.Controls.NLabel();
			this.txt1 = new Tortara.Framework.Controls.NLabel();
			this.lbl4 = new Tortara.Framework.Controls.NLabel();
			this.lbl3 = new Tortara.Framework.Controls.NLabel();
			this.lbl2 = new Tortara.Framework.Controls.NLabel();
			this.lbl1 = new Tortara.Framework.Controls.NLabel();
			this.lblTotalDose = new Tortara.Framework.Controls.NLabel();
			this.tabCustom = new System.Windows.Forms.TabPage();
			this.cboCustomOrderType = new Tortara.Framework.Controls.NStandardCombo();
			this.lblCustomOrderType = new Tortara.Framework.Controls.NLabel();
			this.txtInterval = new Tortara.Framework.Controls.NSimpleTextBox();
			this.lblInterval = new Tortara.Framework.Controls.NLabel();
			this.chkAutoRenew = new Tortara.Framework.Controls.NCheckBox();
			this.lblAutoRenew = new Tortara.Framework.Controls.NLabel();
			this.dteCustomExpiryDate = new Tortara.Framework.Controls.NJanusCalendar();
			this.lblExpiryDate = new Tortara.Framework.Controls.NLabel();
			this.dteCustomProcessDate = new Tortara.Framework.Controls.NJanusCalendar();
			this.lblCustomProcessOn = new Tortara.Framework.Controls.NLabel();
			this.cboPreselectedOrders = new Tortara.Framework.Controls.NStandardCombo();
			this.lblCustomOrder = new Tortara.Framework.Controls.NLabel();
			this.txtSummary = new Tortara.Framework.Controls.NSimpleTextBox();
			this.lblSummary = new Tortara.Framework.Controls.NLabel();
			this.chkDisplayDaily = new Tortara.Framework.Controls.NCheckBox();
			this.lblDisplayDaily = new Tortara.Framework.Controls.NLabel();
			this.lblTDReason = new Tortara.Framework.Controls.NLabel();
			this.txtReason = new Tortara.Framework.Controls.NSimpleTextBox();
			this.txtDoseTypeNotes = new Tortara.Framework.Controls.NSimpleTextBox();
			this.pnlTabs = new Tortara.Framework.Controls.NPanel();
			this.pnlReasons = new Tortara.Framework.Controls.NPanel();
			this.pnlMain.SuspendLayout();
			this.pnlTop.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.grpGeneralInformation.SuspendLayout();
			this.pnlGrid.SuspendLayout();
			this.grpDrugTestResults.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			this.pnlRecommendations.SuspendLayout();
			this.pnlBtns.SuspendLayout();
			this.tabDetails.SuspendLayout();
			this.tabSpecialTakeouts.SuspendLayout();
			this.tabDoseTypeChange.SuspendLayout();
			this.tabPhaseChange.SuspendLayout();
			this.nGroupBox1.SuspendLayout();
			this.grpDoseFrequency.SuspendLayout();
			this.grpDays.SuspendLayout();
			this.grpPhase.SuspendLayout();
			this.tabTitrateDetox.SuspendLayout();
			this.pnlForGrpChangeDoseBy.SuspendLayout();
			this.grpChangeDoseBy.SuspendLayout();
			this.grpIntervalSchedule.SuspendLayout();
			this.tabDoseChange.SuspendLayout();
			this.grpDoseChange4.SuspendLayout();
			this.grpDoseChange3.SuspendLayout();
			this.grpDoseChange2.SuspendLayout();
			this.grpDoseChange1.SuspendLayout();
			this.tabCustom.SuspendLayout();
			this.pnlTabs.SuspendLayout();
			this.pnlReasons.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.pnlTabs);
			this.pnlMain.Controls.Add(this.pnlGrid);
			this.pnlMain.Controls.Add(this.pnlTop);
			this.pnlMain.Controls.Add(this.pnlReasons);
			this.pnlMain.Controls.Add(this.pnlRecommendations);
			// 
			// pnlTop
			// 
			this.pnlTop.AssociatedLabel = null;
			this.pnlTop.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.pnlTop.CanGrowHorizontally = false;
			this.pnlTop.CanGrowVertically = false;
			this.pnlTop.Controls.Add(this.cboDoctor);
			this.pnlTop.Controls.Add(this.cboOrder);
			this.pnlTop.Controls.Add(this.toolStrip1);
			this.pnlTop.Controls.Add(this.grpGeneralInformation);
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTop.FixedHeight = 0;
			this.pnlTop.FixedWidth = 0;
			this.pnlTop.HeightFactor = 1;
			this.pnlTop.Location = new System.Drawing.Point(0, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Required = false;
			this.pnlTop.Size = new System.Drawing.Size(784, 103);
			this.pnlTop.TabIndex = 0;
			this.pnlTop.WidthFactor = 1;
			// 
			// cboDoctor
			// 
			this.cboDoctor.AssociatedLabel = null;
			this.cboDoctor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboDoctor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDoctor.FormattingEnabled = true;
			this.cboDoctor.IsDirty = false;
			this.cboDoctor.Location = new System.Drawing.Point(275, 2);
			this.cboDoctor.Name = "cboDoctor";
			this.cboDoctor.Required = false;
			this.cboDoctor.Size = new System.Drawing.Size(152, 21);
			this.cboDoctor.TabIndex = 2;
			// 
			// cboOrder
			// 
			this.cboOrder.AssociatedLabel = null;
			this.cboOrder.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboOrder.FormattingEnabled = true;
			this.cboOrder.IsDirty = false;
			this.cboOrder.Location = new System.Drawing.Point(78, 2);
			this.cboOrder.Name = "cboOrder";
			this.cboOrder.Required = false;
			this.cboOrder.Size = new System.Drawing.Size(152, 21);
			this.cboOrder.TabIndex = 1;
			this.cboOrder.SelectedIndexChanged += new System.EventHandler(this.cboOrder_SelectedIndexChanged);
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.lblDoctor});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(784, 25);
			this.toolStrip1.TabIndex = 0;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// toolStripLabel1
			// 
			this.toolStripLabel1.Name = "toolStripLabel1";
			this.toolStripLabel1.Size = new System.Drawing.Size(67, 22);
			this.toolStripLabel1.Text = "Order Type:";
			// 
			// lblDoctor
			// 
			this.lblDoctor.Margin = new System.Windows.Forms.Padding(155, 1, 0, 2);
			this.lblDoctor.Name = "lblDoctor";
			this.lblDoctor.Size = new System.Drawing.Size(46, 22);
			this.lblDoctor.Text = "Doctor:";
			// 
			// grpGeneralInformation
			// 
			this.grpGeneralInformation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.grpGeneralInformation.AssociatedLabel = null;
			this.grpGeneralInformation.CanGrowHorizontally = false;
			this.grpGeneralInformation.CanGrowVertically = false;
			this.grpGeneralInformation.Controls.Add(this.txtRetDate);
			this.grpGeneralInformation.Controls.Add(this.lblRetDate);
			this.grpGeneralInformation.Controls.Add(this.txtCurrentDose);
			this.grpGeneralInformation.Controls.Add(this.lblPreviousDose);
			this.grpGeneralInformation.Controls.Add(this.lblCurrentDose);
			this.grpGeneralInformation.Controls.Add(this.txtPreviousDose);
			this.grpGeneralInformation.Controls.Add(this.lblIntakeDate);
			this.grpGeneralInformation.Controls.Add(this.lblIntakeDose);
			this.grpGeneralInformation.Controls.Add(this.txtIntakeDate);
			this.grpGeneralInformation.Controls.Add(this.txtIntakeDose);
			this.grpGeneralInformation.Controls.Add(this.lblLastDoseChange);
			this.grpGeneralInformation.Controls.Add(this.lblOrderDate);
			this.grpGeneralInformation.Controls.Add(this.txtLastDoseChange);
			this.grpGeneralInformation.Controls.Add(this.txtOrderDate);
			this.grpGeneralInformation.Controls.Add(this.lblEnteredBy);
			this.grpGeneralInformation.Controls.Add(this.txtEnteredBy);
			this.grpGeneralInformation.Controls.Add(this.lblDoseWhenEntered);
			this.grpGeneralInformation.Controls.Add(this.txtDoseWhenEntered);
			this.grpGeneralInformation.FixedHeight = 0;
			this.grpGeneralInformation.FixedWidth = 0;
			this.grpGeneralInformation.HeightFactor = 1;
			this.grpGeneralInformation.Location = new System.Drawing.Point(6, 30);
			this.grpGeneralInformation.Name = "grpGeneralInformation";
			this.grpGeneralInformation.Required = false;
			this.grpGeneralInformation.Size = new System.Drawing.Size(773, 62);
			this.grpGeneralInformation.TabIndex = 0;
			this.grpGeneralInformation.TabStop = false;
			this.grpGeneralInformation.Text = "General Information:";
			this.grpGeneralInformation.WidthFactor = 1;
			// 
			// txtRetDate
			// 
			this.txtRetDate.AssociatedLabel = null;
			this.txtRetDate.ForeColor = System.Drawing.Color.RoyalBlue;
			this.txtRetDate.IsDataLabel = false;
			this.txtRetDate.Location = new System.Drawing.Point(573, 39);
			this.txtRetDate.Name = "txtRetDate";
			this.txtRetDate.Required = false;
			this.txtRetDate.Size = new System.Drawing.Size(65, 15);
			this.txtRetDate.TabIndex = 16;
			// 
			// lblRetDate
			// 
			this.lblRetDate.AssociatedLabel = null;
			this.lblRetDate.IsDataLabel = false;
			this.lblRetDate.Location = new System.Drawing.Point(506, 39);
			this.lblRetDate.Name = "lblRetDate";
			this.lblRetDate.Required = false;
			this.lblRetDate.Size = new System.Drawing.Size(68, 15);
			this.lblRetDate.TabIndex = 15;
			this.lblRetDate.Text = "Return Date:";
			// 
			// txtCurrentDose
			// 
			this.txtCurrentDose.AssociatedLabel = null;
			this.txtCurrentDose.ForeColor = System.Drawing.Color.RoyalBlue;
			this.txtCurrentDose.IsDataLabel = false;
			this.txtCurrentDose.Location = new System.Drawing.Point(82, 18);
			this.txtCurrentDose.Name = "txtCurrentDose";
			this.txtCurrentDose.Required = false;
			this.txtCurrentDose.Size = new System.Drawing.Size(117, 15);
			this.txtCurrentDose.TabIndex = 8;
			// 
			// lblPreviousDose
			// 
			this.lblPreviousDose.AssociatedLabel = null;
			this.lblPreviousDose.IsDataLabel = false;
			this.lblPreviousDose.Location = new System.Drawing.Point(5, 39);
			this.lblPreviousDose.Name = "lblPreviousDose";
			this.lblPreviousDose.Required = false;
			this.lblPreviousDose.Size = new System.Drawing.Size(80, 15);
			this.lblPreviousDose.TabIndex = 1;
			this.lblPreviousDose.Text = "Previous Dose:";
			// 
			// lblCurrentDose
			// 
			this.lblCurrentDose.AssociatedLabel = null;
			this.lblCurrentDose.IsDataLabel = false;
			this.lblCurrentDose.Location = new System.Drawing.Point(5, 18);
			this.lblCurrentDose.Name = "lblCurrentDose";
			this.lblCurrentDose.Required = false;
			this.lblCurrentDose.Size = new System.Drawing.Size(72, 15);
			this.lblCurrentDose.TabIndex = 0;
			this.lblCurrentDose.Text = "Current Dose:";
			// 
			// txtPreviousDose
			// 
			this.txtPreviousDose.AssociatedLabel = null;
			this.txtPreviousDose.ForeColor = System.Drawing.Color.RoyalBlue;
			this.txtPreviousDose.IsDataLabel = false;
			this.txtPreviousDose.Location = new System.Drawing.Point(84, 39);
			this.txtPreviousDose.Name = "txtPreviousDose";
			this.txtPreviousDose.Required = false;
			this.txtPreviousDose.Size = new System.Drawing.Size(81, 15);
			this.txtPreviousDose.TabIndex = 9;
			// 
			// lblIntakeDate
			// 
			this.lblIntakeDate.AssociatedLabel = null;
			this.lblIntakeDate.IsDataLabel = false;
			this.lblIntakeDate.Location = new System.Drawing.Point(199, 40);
			this.lblIntakeDate.Name = "lblIntakeDate";
			this.lblIntakeDate.Required = false;
			this.lblIntakeDate.Size = new System.Drawing.Size(68, 14);
			this.lblIntakeDate.TabIndex = 3;
			this.lblIntakeDate.Text = "Intake Date:";
			// 
			// lblIntakeDose
			// 
			this.lblIntakeDose.AssociatedLabel = null;
			this.lblIntakeDose.IsDataLabel = false;
			this.lblIntakeDose.Location = new System.Drawing.Point(199, 18);
			this.lblIntakeDose.Name = "lblIntakeDose";
			this.lblIntakeDose.Required = false;
			this.lblIntakeDose.Size = new System.Drawing.Size(68, 14);
			this.lblIntakeDose.TabIndex = 2;
			this.lblIntakeDose.Text = "Intake Dose:";
			// 
			// txtIntakeDate
			// 
			this.txtIntakeDate.AssociatedLabel = null;
			this.txtIntakeDate.ForeColor = System.Drawing.Color.RoyalBlue;
			this.txtIntakeDate.IsDataLabel = false;
			this.txtIntakeDate.Location = new System.Drawing.Point(269, 40);
			this.txtIntakeDate.Name = "txtIntakeDate";
			this.txtIntakeDate.Required = false;
			this.txtIntakeDate.Size = new System.Drawing.Size(65, 14);
			this.txtIntakeDate.TabIndex = 11;
			// 
			// txtIntakeDose
			// 
			this.txtIntakeDose.AssociatedLabel = null;
			this.txtIntakeDose.ForeColor = System.Drawing.Color.RoyalBlue;
			this.txtIntakeDose.IsDataLabel = false;
			this.txtIntakeDose.Location = new System.Drawing.Point(269, 18);
			this.txtIntakeDose.Name = "txtIntakeDose";
			this.txtIntakeDose.Required = false;
			this.txtIntakeDose.Size = new System.Drawing.Size(48, 15);
			this.txtIntakeDose.TabIndex = 10;
			// 
			// lblLastDoseChange
			// 
			this.lblLastDoseChange.AssociatedLabel = null;
			this.lblLastDoseChange.IsDataLabel = false;
			this.lblLastDoseChange.Location = new System.Drawing.Point(637, 39);
			this.lblLastDoseChange.Name = "lblLastDoseChange";
			this.lblLastDoseChange.Required = false;
			this.lblLastDoseChange.Size = new System.Drawing.Size(71, 15);
			this.lblLastDoseChange.TabIndex = 5;
			this.lblLastDoseChange.Text = "Last Change:";
			// 
			// lblOrderDate
			// 
			this.lblOrderDate.AssociatedLabel = null;
			this.lblOrderDate.IsDataLabel = false;
			this.lblOrderDate.Location = new System.Drawing.Point(337, 18);
			this.lblOrderDate.Name = "lblOrderDate";
			this.lblOrderDate.Required = false;
			this.lblOrderDate.Size = new System.Drawing.Size(93, 14);
			this.lblOrderDate.TabIndex = 4;
			this.lblOrderDate.Text = "Order Entry Date:";
			// 
			// txtLastDoseChange
			// 
			this.txtLastDoseChange.AssociatedLabel = null;
			this.txtLastDoseChange.ForeColor = System.Drawing.Color.RoyalBlue;
			this.txtLastDoseChange.IsDataLabel = false;
			this.txtLastDoseChange.Location = new System.Drawing.Point(707, 39);
			this.txtLastDoseChange.Name = "txtLastDoseChange";
			this.txtLastDoseChange.Required = false;
			this.txtLastDoseChange.Size = new System.Drawing.Size(65, 15);
			this.txtLastDoseChange.TabIndex = 13;
			this.txtLastDoseChange.Text = "10/25/1997";
			// 
			// txtOrderDate
			// 
			this.txtOrderDate.AssociatedLabel = null;
			this.txtOrderDate.ForeColor = System.Drawing.Color.RoyalBlue;
			this.txtOrderDate.IsDataLabel = false;
			this.txtOrderDate.Location = new System.Drawing.Point(443, 17);
			this.txtOrderDate.Name = "txtOrderDate";
			this.txtOrderDate.Required = false;
			this.txtOrderDate.Size = new System.Drawing.Size(64, 16);
			this.txtOrderDate.TabIndex = 12;
			// 
			// lblEnteredBy
			// 
			this.lblEnteredBy.AssociatedLabel = null;
			this.lblEnteredBy.IsDataLabel = false;
			this.lblEnteredBy.Location = new System.Drawing.Point(506, 17);
			this.lblEnteredBy.Name = "lblEnteredBy";
			this.lblEnteredBy.Required = false;
			this.lblEnteredBy.Size = new System.Drawing.Size(91, 14);
			this.lblEnteredBy.TabIndex = 6;
			this.lblEnteredBy.Text = "Last Modified By:";
			// 
			// txtEnteredBy
			// 
			this.txtEnteredBy.AssociatedLabel = null;
			this.txtEnteredBy.ForeColor = System.Drawing.Color.RoyalBlue;
			this.txtEnteredBy.IsDataLabel = false;
			this.txtEnteredBy.Location = new System.Drawing.Point(598, 16);
			this.txtEnteredBy.Name = "txtEnteredBy";
			this.txtEnteredBy.Required = false;
			this.txtEnteredBy.Size = new System.Drawing.Size(125, 15);
			this.txtEnteredBy.TabIndex = 14;
			// 
			// lblDoseWhenEntered
			// 
			this.lblDoseWhenEntered.AssociatedLabel = null;
			this.lblDoseWhenEntered.IsDataLabel = false;
			this.lblDoseWhenEntered.Location = new System.Drawing.Point(337, 40);
			this.lblDoseWhenEntered.Name = "lblDoseWhenEntered";
			this.lblDoseWhenEntered.Required = false;
			this.lblDoseWhenEntered.Size = new System.Drawing.Size(109, 14);
			this.lblDoseWhenEntered.TabIndex = 16;
			this.lblDoseWhenEntered.Text = "Dose When Entered:";
			// 
			// txtDoseWhenEntered
			// 
			this.txtDoseWhenEntered.AssociatedLabel = null;
			this.txtDoseWhenEntered.ForeColor = System.Drawing.Color.RoyalBlue;
			this.txtDoseWhenEntered.IsDataLabel = false;
			this.txtDoseWhenEntered.Location = new System.Drawing.Point(443, 40);
			this.txtDoseWhenEntered.Name = "txtDoseWhenEntered";
			this.txtDoseWhenEntered.Required = false;
			this.txtDoseWhenEntered.Size = new System.Drawing.Size(50, 15);
			this.txtDoseWhenEntered.TabIndex = 17;
			// 
			// btnSave
			// 
			this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSave.AssociatedLabel = null;
			this.btnSave.AssociatedMenuName = null;
			this.btnSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Save;
			this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnSave.Location = new System.Drawing.Point(336, 3);
			this.btnSave.Name = "btnSave";
			this.btnSave.Required = false;
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnSave.TabIndex = 3;
			this.btnSave.Text = "&Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.AssociatedLabel = null;
			this.btnClose.AssociatedMenuName = null;
			this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Close;
			this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnClose.Location = new System.Drawing.Point(694, 46);
			this.btnClose.Name = "btnClose";
			this.btnClose.Required = false;
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 2;
			this.btnClose.Text = "&Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// pnlGrid
			// 
			this.pnlGrid.AssociatedLabel = null;
			this.pnlGrid.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.pnlGrid.CanGrowHorizontally = false;
			this.pnlGrid.CanGrowVertically = false;
			this.pnlGrid.Controls.Add(this.grpDrugTestResults);
			this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlGrid.FixedHeight = 0;
			this.pnlGrid.FixedWidth = 0;
			this.pnlGrid.HeightFactor = 1;
			this.pnlGrid.Location = new System.Drawing.Point(0, 103);
			this.pnlGrid.Name = "pnlGrid";
			this.pnlGrid.Required = false;
			this.pnlGrid.Size = new System.Drawing.Size(784, 266);
			this.pnlGrid.TabIndex = 0;
			this.pnlGrid.WidthFactor = 1;
			// 
			// grpDrugTestResults
			// 
			this.grpDrugTestResults.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.grpDrugTestResults.AssociatedLabel = null;
			this.grpDrugTestResults.CanGrowHorizontally = false;
			this.grpDrugTestResults.CanGrowVertically = false;
			this.grpDrugTestResults.Controls.Add(this.grdDetails);
			this.grpDrugTestResults.FixedHeight = 0;
			this.grpDrugTestResults.FixedWidth = 0;
			this.grpDrugTestResults.HeightFactor = 1;
			this.grpDrugTestResults.Location = new System.Drawing.Point(6, 6);
			this.grpDrugTestResults.Name = "grpDrugTestResults";
			this.grpDrugTestResults.Required = false;
			this.grpDrugTestResults.Size = new System.Drawing.Size(772, 94);
			this.grpDrugTestResults.TabIndex = 3;
			this.grpDrugTestResults.TabStop = false;
			this.grpDrugTestResults.Text = "Drug Test Results:";
			this.grpDrugTestResults.WidthFactor = 1;
			// 
			// grdDetails
			// 
			this.grdDetails.AllowCellNavigation = false;
			this.grdDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.grdDetails.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.grdDetails.DataRowTemplate = this.dataRowTemplate1;
			this.grdDetails.DataRowTemplateStyles.Add(this.visualGridElementStyle1);
			this.grdDetails.DataRowTemplateStyles.Add(this.visualGridElementStyle2);
			this.grdDetails.FixedColumnSplitter.Visible = false;
			this.grdDetails.FixedHeaderRows.Add(this.columnManagerRow1);
			this.grdDetails.Location = new System.Drawing.Point(9, 20);
			this.grdDetails.Name = "grdDetails";
			this.grdDetails.ReadOnly = true;
			this.grdDetails.RowSelectorPane.Visible = false;
			this.grdDetails.SelectionBackColor = System.Drawing.Color.SteelBlue;
			this.grdDetails.SelectionMode = System.Windows.Forms.SelectionMode.One;
			this.grdDetails.Size = new System.Drawing.Size(755, 67);
			this.grdDetails.TabIndex = 0;
			this.grdDetails.TabStop = false;
			this.grdDetails.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// visualGridElementStyle1
			// 
			this.visualGridElementStyle1.BackColor = System.Drawing.Color.White;
			// 
			// visualGridElementStyle2
			// 
			this.visualGridElementStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(250)))), ((int)(((byte)(253)))));
			// 
			// btnPrint
			// 
			this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPrint.AssociatedLabel = null;
			this.btnPrint.AssociatedMenuName = null;
			this.btnPrint.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Print;
			this.btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnPrint.Location = new System.Drawing.Point(255, 3);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Required = false;
			this.btnPrint.Size = new System.Drawing.Size(75, 23);
			this.btnPrint.TabIndex = 2;
			this.btnPrint.Text = "&Print";
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// pnlRecommendations
			// 
			this.pnlRecommendations.AssociatedLabel = null;
			this.pnlRecommendations.BackColor = System.Drawing.Color.Transparent;
			this.pnlRecommendations.CanGrowHorizontally = false;
			this.pnlRecommendations.CanGrowVertically = true;
			this.pnlRecommendations.Controls.Add(this.btnBatchSave);
			this.pnlRecommendations.Controls.Add(this.lblVerbal);
			this.pnlRecommendations.Controls.Add(this.chkVerbal);
			this.pnlRecommendations.Controls.Add(this.pnlBtns);
			this.pnlRecommendations.Controls.Add(this.lblRequired);
			this.pnlRecommendations.Controls.Add(this.lblRecommendations);
			this.pnlRecommendations.Controls.Add(this.txtRecommendations);
			this.pnlRecommendations.Controls.Add(this.btnClose);
			this.pnlRecommendations.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlRecommendations.FixedHeight = 0;
			this.pnlRecommendations.FixedWidth = 0;
			this.pnlRecommendations.HeightFactor = 1;
			this.pnlRecommendations.Location = new System.Drawing.Point(0, 418);
			this.pnlRecommendations.Name = "pnlRecommendations";
			this.pnlRecommendations.Required = false;
			this.pnlRecommendations.Size = new System.Drawing.Size(784, 72);
			this.pnlRecommendations.TabIndex = 2;
			this.pnlRecommendations.WidthFactor = 1;
			// 
			// btnBatchSave
			// 
			this.btnBatchSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnBatchSave.AssociatedLabel = null;
			this.btnBatchSave.AssociatedMenuName = null;
			this.btnBatchSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Close;
			this.btnBatchSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnBatchSave.Location = new System.Drawing.Point(10, 46);
			this.btnBatchSave.Name = "btnBatchSave";
			this.btnBatchSave.Required = false;
			this.btnBatchSave.Size = new System.Drawing.Size(75, 23);
			this.btnBatchSave.TabIndex = 13;
			this.btnBatchSave.Text = "&Batch Save";
			this.btnBatchSave.Click += new System.EventHandler(this.btnBatchSave_Click);
			// 
			// lblVerbal
			// 
			this.lblVerbal.AssociatedLabel = null;
			this.lblVerbal.AutoSize = true;
			this.lblVerbal.IsDataLabel = false;
			this.lblVerbal.Location = new System.Drawing.Point(123, 51);
			this.lblVerbal.Name = "lblVerbal";
			this.lblVerbal.Required = false;
			this.lblVerbal.Size = new System.Drawing.Size(161, 13);
			this.lblVerbal.TabIndex = 11;
			this.lblVerbal.Text = "Verbal Order (read back to MD) :";
			// 
			// chkVerbal
			// 
			this.chkVerbal.AssociatedLabel = null;
			this.chkVerbal.AutoSize = true;
			this.chkVerbal.IsDirty = false;
			this.chkVerbal.Location = new System.Drawing.Point(109, 51);
			this.chkVerbal.Name = "chkVerbal";
			this.chkVerbal.Required = false;
			this.chkVerbal.Size = new System.Drawing.Size(15, 14);
			this.chkVerbal.TabIndex = 10;
			this.chkVerbal.UseVisualStyleBackColor = true;
			// 
			// pnlBtns
			// 
			this.pnlBtns.AssociatedLabel = null;
			this.pnlBtns.BackColor = System.Drawing.Color.Transparent;
			this.pnlBtns.CanGrowHorizontally = false;
			this.pnlBtns.CanGrowVertically = false;
			this.pnlBtns.Controls.Add(this.btnDisplayDaily);
			this.pnlBtns.Controls.Add(this.btnClear);
			this.pnlBtns.Controls.Add(this.nbtnComments);
			this.pnlBtns.Controls.Add(this.btnPrint);
			this.pnlBtns.Controls.Add(this.btnSave);
			this.pnlBtns.FixedHeight = 0;
			this.pnlBtns.FixedWidth = 0;
			this.pnlBtns.HeightFactor = 1;
			this.pnlBtns.Location = new System.Drawing.Point(278, 43);
			this.pnlBtns.Name = "pnlBtns";
			this.pnlBtns.Required = false;
			this.pnlBtns.Size = new System.Drawing.Size(414, 26);
			this.pnlBtns.TabIndex = 1;
			this.pnlBtns.WidthFactor = 1;
			// 
			// btnDisplayDaily
			// 
			this.btnDisplayDaily.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDisplayDaily.AssociatedLabel = null;
			this.btnDisplayDaily.AssociatedMenuName = null;
			this.btnDisplayDaily.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Close;
			this.btnDisplayDaily.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnDisplayDaily.Location = new System.Drawing.Point(12, 3);
			this.btnDisplayDaily.Name = "btnDisplayDaily";
			this.btnDisplayDaily.Required = false;
			this.btnDisplayDaily.Size = new System.Drawing.Size(75, 23);
			this.btnDisplayDaily.TabIndex = 12;
			this.btnDisplayDaily.Text = "&Display Daily";
			this.btnDisplayDaily.Click += new System.EventHandler(this.btnDisplayDaily_Click);
			// 
			// btnClear
			// 
			this.btnClear.AssociatedLabel = null;
			this.btnClear.AssociatedMenuName = null;
			this.btnClear.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Close;
			this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnClear.Location = new System.Drawing.Point(93, 3);
			this.btnClear.Name = "btnClear";
			this.btnClear.Required = false;
			this.btnClear.Size = new System.Drawing.Size(75, 23);
			this.btnClear.TabIndex = 0;
			this.btnClear.Text = "C&lear";
			this.btnClear.UseVisualStyleBackColor = true;
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			// 
			// nbtnComments
			// 
			this.nbtnComments.AssociatedLabel = null;
			this.nbtnComments.AssociatedMenuName = null;
			this.nbtnComments.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Close;
			this.nbtnComments.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.nbtnComments.Location = new System.Drawing.Point(174, 3);
			this.nbtnComments.Name = "nbtnComments";
			this.nbtnComments.Required = false;
			this.nbtnComments.Size = new System.Drawing.Size(75, 23);
			this.nbtnComments.TabIndex = 1;
			this.nbtnComments.Text = "C&omments";
			this.nbtnComments.UseVisualStyleBackColor = true;
			this.nbtnComments.Click += new System.EventHandler(this.nbtnComments_Click);
			// 
			// lblRequired
			// 
			this.lblRequired.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblRequired.AssociatedLabel = null;
			this.lblRequired.BackColor = System.Drawing.Color.Transparent;
			this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
			this.lblRequired.IsDataLabel = false;
			this.lblRequired.Location = new System.Drawing.Point(6, 26);
			this.lblRequired.Name = "lblRequired";
			this.lblRequired.Required = false;
			this.lblRequired.Size = new System.Drawing.Size(71, 16);
			this.lblRequired.TabIndex = 9;
			this.lblRequired.Text = "* Required";
			this.lblRequired.Visible = false;
			// 
			// lblRecommendations
			// 
			this.lblRecommendations.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblRecommendations.AssociatedLabel = null;
			this.lblRecommendations.IsDataLabel = false;
			this.lblRecommendations.Location = new System.Drawing.Point(6, 6);
			this.lblRecommendations.Name = "lblRecommendations";
			this.lblRecommendations.Required = false;
			this.lblRecommendations.Size = new System.Drawing.Size(103, 15);
			this.lblRecommendations.TabIndex = 8;
			this.lblRecommendations.Text = "Recommendations:";
			// 
			// txtRecommendations
			// 
			this.txtRecommendations.AcceptsReturn = true;
			this.txtRecommendations.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtRecommendations.AssociatedLabel = this.lblRecommendations;
			this.txtRecommendations.HiddenText = "";
			this.txtRecommendations.HideSelection = false;
			this.txtRecommendations.IsDirty = false;
			this.txtRecommendations.Location = new System.Drawing.Point(109, 3);
			this.txtRecommendations.MaxLength = 1000000000;
			this.txtRecommendations.Multiline = true;
			this.txtRecommendations.Name = "txtRecommendations";
			this.txtRecommendations.Required = false;
			this.txtRecommendations.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtRecommendations.ShowCutCopyPasteContextMenu = false;
			this.txtRecommendations.Size = new System.Drawing.Size(658, 39);
			this.txtRecommendations.TabIndex = 0;
			this.txtRecommendations.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.MultiLine;
			this.txtRecommendations.UnderlineYOffset = 0;
			this.txtRecommendations.TextChanged += new System.EventHandler(this.setIsDirty);
			// 
			// tabDetails
			// 
			this.tabDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tabDetails.Controls.Add(this.tabSpecialTakeouts);
			this.tabDetails.Controls.Add(this.tabDoseTypeChange);
			this.tabDetails.Controls.Add(this.tabPhaseChange);
			this.tabDetails.Controls.Add(this.tabTitrateDetox);
			this.tabDetails.Controls.Add(this.tabDoseChange);
			this.tabDetails.Controls.Add(this.tabCustom);
			this.tabDetails.Enabled = false;
			this.tabDetails.Location = new System.Drawing.Point(6, 7);
			this.tabDetails.Name = "tabDetails";
			this.tabDetails.SelectedIndex = 0;
			this.tabDetails.Size = new System.Drawing.Size(770, 149);
			this.tabDetails.TabIndex = 0;
			// 
			// tabSpecialTakeouts
			// 
			this.tabSpecialTakeouts.AccessibleDescription = "";
			this.tabSpecialTakeouts.AccessibleName = "";
			InitializeComponentPart2();
			InitializeComponentPart3();
			InitializeComponentPart4();
			InitializeComponentPart5();
		}
	}
}
