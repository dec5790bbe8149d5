using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Keyoti.RapidSpell;
using Solsalio.Common;
using Tortara.Framework.Controls;
using Janus.Windows.CalendarCombo;

namespace Solsalio.Client
{
	public partial class DosePatientRx : MethCenteredSDIChildDoc, ISolsalioForm
	{
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DosePatientRx));
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.TSbtnShowFlags = new NToolStripButton(this.components);
			this.TSbtnAddEvent = new NToolStripButton(this.components);
			this.TSbtnPrintLabels = new NToolStripButton(this.components);
			this.TSbtnUndoDose = new NToolStripButton(this.components);
			this.TSbtnExceptions = new NToolStripButton(this.components);
			this.TSbtnAdditionalCharges = new NToolStripButton(this.components);
			this.TSbtnDSLabel = new NToolStripButton(this.components);
			this.btnOrders = new NToolStripButton(this.components);
			this.TSbtnNextinQueue = new NToolStripButton(this.components);
			this.TSbtnReturntoQueue = new NToolStripButton(this.components);
			this.TSBtnQuickNote = new NToolStripButton(this.components);
			this.tsbtnQuickBAC = new NToolStripButton(this.components);
			this.TSbtnAddSpecialNotification = new NToolStripButton(this.components);
			this.TSbtnRx = new NToolStripButton(this.components);
			this.tabCDB = new System.Windows.Forms.TabPage();
			this.ctrlCurrentDoseBreakdown = new Solsalio.Controls.CurrentDoseBreakdownCtrl();
			this.tabDosing = new System.Windows.Forms.TabPage();
			this.tabCtrlInventoryAvail = new NTabControl();
			this.nTabBulkLevels = new System.Windows.Forms.TabPage();
			this.nGroupBox3 = new NGroupBox();
			this.lblDoseTypeAmt3 = new NLabel();
			this.pbDoseType1 = new System.Windows.Forms.ProgressBar();
			this.pbDoseType2 = new System.Windows.Forms.ProgressBar();
			this.lblDoseTypeAmt2 = new NLabel();
			this.pbDoseType3 = new System.Windows.Forms.ProgressBar();
			this.lblDoseTypeDesc1 = new NLabel();
			this.lblDoseTypeAmt1 = new NLabel();
			this.lblDoseTypeDesc2 = new NLabel();
			this.lblDoseTypeDesc3 = new NLabel();
			this.ntabUnit = new System.Windows.Forms.TabPage();
			this.lstAvailUnits = new NListBox();
			this.lblSpecialMessage = new NLabel();
			this.chkDoseFromPump = new NCheckBox();
			this.btnDose = new NButton();
			this.btnDosePrint = new NButton();
			this.grpPayments = new NGroupBox();
			this.txtDosesCovered = new NNumericTextBox();
			this.txtPaymentAmount = new NNumericTextBox();
			this.lblDiscountAmount = new NLabel();
			this.nLabel26 = new NLabel();
			this.nLabel25 = new NLabel();
			this.nLabel24 = new NLabel();
			this.grpDoseComments = new NGroupBox();
			this.cboDoseComment = new NStandardCombo();
			this.lblDoseComment = new NLabel();
			this.ngrpCurrentDoseingInfo = new NGroupBox();
			this.nLabel41 = new NLabel();
			this.nLabel40 = new NLabel();
			this.nLabel38 = new NLabel();
			this.nLabel35 = new NLabel();
			this.nlblReturningBottles = new NLabel();
			this.chkTrackOtherMeds = new NCheckBox();
			this.cboAdministeredBy = new NStandardCombo();
			this.lblAdministeredBy = new NLabel();
			this.txtDose4 = new NNumericTextBox();
			this.txtDose3 = new NNumericTextBox();
			this.txtDose2 = new NNumericTextBox();
			this.txtDose1 = new NNumericTextBox();
			this.lblDose1Display = new NLabel();
			this.txtEmptyBottles = new NNumericTextBox();
			this.dteReturnDate = new NJanusCalendar();
			this.nLabel2 = new NLabel();
			this.lblDose4 = new NLabel();
			this.lblDose3 = new NLabel();
			this.lblDose2 = new NLabel();
			this.lblDose1 = new NLabel();
			this.lbSpecialNotifications = new NListBox();
			this.nLabel22 = new NLabel();
			this.nLabel17 = new NLabel();
			this.lblTotalMgs = new NLabel();
			this.lblDose4Display = new NLabel();
			this.nLabel16 = new NLabel();
			this.lblDose3Display = new NLabel();
			this.lblDailyDose = new NLabel();
			this.lblSpecialTO = new NLabel();
			this.nLabel15 = new NLabel();
			this.lblDose2Display = new NLabel();
			this.lblSpecialsText = new NLabel();
			this.nudTODays = new NNumericUpDown();
			this.lblEmpties = new NLabel();
			this.lblTODaysDisplay = new NLabel();
			this.cboDoseType = new NStandardCombo();
			this.nLabel8 = new NLabel();
			this.nLabel3 = new NLabel();
			this.cboDrugType = new NStandardCombo();
			this.grpLastVisit = new NGroupBox();
			this.nLabel21 = new NLabel();
			this.lblExcepetion = new NLabel();
			this.nLabel7 = new NLabel();
			this.lblSplitDose = new NLabel();
			this.lblDosesDay = new NLabel();
			this.nLabel6 = new NLabel();
			this.nLabel1 = new NLabel();
			this.nLabel5 = new NLabel();
			this.nLabel10 = new NLabel();
			this.lblDaysEarly = new NLabel();
			this.lblBottlesLastVisit = new NLabel();
			this.lblLastDoseDate = new NLabel();
			this.nLabel4 = new NLabel();
			this.lblAverageDailyDose = new NLabel();
			this.lblLastTakeOnDate = new NLabel();
			this.nLabel11 = new NLabel();
			this.TCInfo = new NTabControl();
			this.tabPhoto = new System.Windows.Forms.TabPage();
			this.lblHeight = new NLabel();
			this.lblWeight = new NLabel();
			this.lblEyeColor = new NLabel();
			this.lblHairColor = new NLabel();
			this.txtPhysicalDescription = new NSimpleTextBox();
			this.lblOtherInfo = new NLabel();
			this.lblWeightDisplay = new NLabel();
			this.lblHairColorDisplay = new NLabel();
			this.lblEyeColorDisplay = new NLabel();
			this.lblHeightDisplay = new NLabel();
			this.picPatientPhoto = new NPictureBox();
			this.tabInformation = new System.Windows.Forms.TabPage();
			this.grpPaymentInformation = new NGroupBox();
			this.lblRecPmt = new NLabel();
			this.lblRecPmtLbl = new NLabel();
			this.nLabel37 = new NLabel();
			this.lblCurrentBalance = new NLabel();
			this.lblChargeOnDisplay = new NLabel();
			this.lblChargeOn = new NLabel();
			this.nLabel33 = new NLabel();
			this.lbl3rdParty = new NLabel();
			this.nLabel29 = new NLabel();
			this.lblChargeOption = new NLabel();
			this.nLabel27 = new NLabel();
			this.lblPatientCharge = new NLabel();
			this.nGroupBox2 = new NGroupBox();
			this.lblDueBackIn = new NLabel();
			this.lblDosingSchedule = new NLabel();
			this.nlabel50 = new NLabel();
			this.chkMonday = new NCheckBox();
			this.chkTuesday = new NCheckBox();
			this.chkSunday = new NCheckBox();
			this.chkWednesday = new NCheckBox();
			this.chkSaturday = new NCheckBox();
			this.chkThursday = new NCheckBox();
			this.chkFriday = new NCheckBox();
			this.nLabel30 = new NLabel();
			this.nLabel32 = new NLabel();
			this.grpDosingInformation = new NGroupBox();
			this.nLabel28 = new NLabel();
			this.lblCurrentPhaseLevel = new NLabel();
			this.nLabel36 = new NLabel();
			this.lblMaxDose = new NLabel();
			this.lblBlindDosing = new NLabel();
			this.nLabel39 = new NLabel();
			this.ngrpboxCounselor = new NGroupBox();
			this.nLabel9 = new NLabel();
			this.lblModality = new NLabel();
			this.lblBirthDate = new NLabel();
			this.nLabel12 = new NLabel();
			this.nLabel34 = new NLabel();
			this.lblCounselor = new NLabel();
			this.tabDoseSummary = new System.Windows.Forms.TabPage();
			this.ctrlDosingSummary = new Solsalio.Controls.DosingSummaryCtrl();
			this.tabExceptionSummary = new System.Windows.Forms.TabPage();
			this.nblbExceptionSummaryText = new NLabel();
			this.nLabel19 = new NLabel();
			this.lblExceptionDaysEarly = new NLabel();
			this.nLabel13 = new NLabel();
			this.lblExceptionDateEarly = new NLabel();
			this.lblReturnedEarlyMesg = new NLabel();
			this.tabCollectingParty = new System.Windows.Forms.TabPage();
			this.grpCollectingParty = new NGroupBox();
			this.cboCollector = new NStandardCombo();
			this.lblCollector = new NLabel();
			this.cboCollectedBy = new NStandardCombo();
			this.lblCollectedBy = new NLabel();
			this.btnAddInfo = new NButton();
			this.txtIDNumber = new NSimpleTextBox();
			this.lblIDNumber = new NLabel();
			this.cboIDType = new NStandardCombo();
			this.lblIDType = new NLabel();
			this.chkIDSeen = new NCheckBox();
			this.lblIDSeen = new NLabel();
			this.chkIDRequested = new NCheckBox();
			this.lblIDRequested = new NLabel();
			this.TCDosePatient = new NTabControl();
			this.btnClose = new NButton();
			this.chkSkipZingPumping = new NCheckBox();
			this.pnlMain.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.tabCDB.SuspendLayout();
			this.tabDosing.SuspendLayout();
			this.tabCtrlInventoryAvail.SuspendLayout();
			this.nTabBulkLevels.SuspendLayout();
			this.nGroupBox3.SuspendLayout();
			this.ntabUnit.SuspendLayout();
			this.grpPayments.SuspendLayout();
			this.grpDoseComments.SuspendLayout();
			this.ngrpCurrentDoseingInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudTODays)).BeginInit();
			this.grpLastVisit.SuspendLayout();
			this.TCInfo.SuspendLayout();
			this.tabPhoto.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picPatientPhoto)).BeginInit();
			this.tabInformation.SuspendLayout();
			this.grpPaymentInformation.SuspendLayout();
			this.nGroupBox2.SuspendLayout();
			this.grpDosingInformation.SuspendLayout();
			this.ngrpboxCounselor.SuspendLayout();
			this.tabDoseSummary.SuspendLayout();
			this.tabExceptionSummary.SuspendLayout();
			this.tabCollectingParty.SuspendLayout();
			this.grpCollectingParty.SuspendLayout();
			this.TCDosePatient.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlLeftSizable
			// 
			resources.ApplyResources(this.pnlLeftSizable, "pnlLeftSizable");
			// 
			// pnlRightSizable
			// 
			resources.ApplyResources(this.pnlRightSizable, "pnlRightSizable");
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.toolStrip1);
			this.pnlMain.Controls.Add(this.btnClose);
			this.pnlMain.Controls.Add(this.TCDosePatient);
			resources.ApplyResources(this.pnlMain, "pnlMain");
			// 
			// toolStrip1
			// 
			this.toolStrip1.AllowItemReorder = true;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TSbtnShowFlags,
            this.TSbtnAddEvent,
            this.TSbtnPrintLabels,
            this.TSbtnUndoDose,
            this.TSbtnExceptions,
            this.TSbtnAdditionalCharges,
            this.TSbtnDSLabel,
            this.btnOrders,
            this.TSbtnNextinQueue,
            this.TSbtnReturntoQueue,
            this.TSBtnQuickNote,
            this.tsbtnQuickBAC,
            this.TSbtnAddSpecialNotification,
            this.TSbtnRx});
			resources.ApplyResources(this.toolStrip1, "toolStrip1");
			this.toolStrip1.Name = "toolStrip1";
			// 
			// TSbtnShowFlags
			// 
			this.TSbtnShowFlags.AssociatedMenuName = null;
			resources.ApplyResources(this.TSbtnShowFlags, "TSbtnShowFlags");
			this.TSbtnShowFlags.Name = "TSbtnShowFlags";
			this.TSbtnShowFlags.Click += new System.EventHandler(this.TSbtnShowFlags_Click);
			// 
			// TSbtnAddEvent
			// 
			this.TSbtnAddEvent.AssociatedMenuName = null;
			resources.ApplyResources(this.TSbtnAddEvent, "TSbtnAddEvent");
			this.TSbtnAddEvent.Name = "TSbtnAddEvent";
			this.TSbtnAddEvent.Click += new System.EventHandler(this.TSbtnAddEvent_Click);
			// 
			// TSbtnPrintLabels
			// 
			this.TSbtnPrintLabels.AssociatedMenuName = null;
			resources.ApplyResources(this.TSbtnPrintLabels, "TSbtnPrintLabels");
			this.TSbtnPrintLabels.Name = "TSbtnPrintLabels";
			this.TSbtnPrintLabels.Click += new System.EventHandler(this.TSbtnPrintLabels_Click);
			// 
			// TSbtnUndoDose
			// 
			this.TSbtnUndoDose.AssociatedMenuName = null;
			resources.ApplyResources(this.TSbtnUndoDose, "TSbtnUndoDose");
			this.TSbtnUndoDose.Name = "TSbtnUndoDose";
			this.TSbtnUndoDose.Click += new System.EventHandler(this.TSbtnUndoDose_Click);
			// 
			// TSbtnExceptions
			// 
			this.TSbtnExceptions.AssociatedMenuName = null;
			resources.ApplyResources(this.TSbtnExceptions, "TSbtnExceptions");
			this.TSbtnExceptions.Name = "TSbtnExceptions";
			this.TSbtnExceptions.Click += new System.EventHandler(this.TSbtnExceptions_Click);
			// 
			// TSbtnAdditionalCharges
			// 
			this.TSbtnAdditionalCharges.AssociatedMenuName = "mnuPayments";
			resources.ApplyResources(this.TSbtnAdditionalCharges, "TSbtnAdditionalCharges");
			this.TSbtnAdditionalCharges.Name = "TSbtnAdditionalCharges";
			this.TSbtnAdditionalCharges.Click += new System.EventHandler(this.TSbtnAdditionalCharges_Click);
			// 
			// TSbtnDSLabel
			// 
			this.TSbtnDSLabel.AssociatedMenuName = null;
			resources.ApplyResources(this.TSbtnDSLabel, "TSbtnDSLabel");
			this.TSbtnDSLabel.Name = "TSbtnDSLabel";
			this.TSbtnDSLabel.Click += new System.EventHandler(this.TSbtnDSLabel_Click);
			// 
			// btnOrders
			// 
			this.btnOrders.AssociatedMenuName = "mnuOrders";
			resources.ApplyResources(this.btnOrders, "btnOrders");
			this.btnOrders.Name = "btnOrders";
			this.btnOrders.Click += new System.EventHandler(this.btnOrders_Click);
			// 
			// TSbtnNextinQueue
			// 
			this.TSbtnNextinQueue.AssociatedMenuName = null;
			resources.ApplyResources(this.TSbtnNextinQueue, "TSbtnNextinQueue");
			this.TSbtnNextinQueue.Name = "TSbtnNextinQueue";
			this.TSbtnNextinQueue.Click += new System.EventHandler(this.TSbtnNextinQueue_Click);
			// 
			// TSbtnReturntoQueue
			// 
			this.TSbtnReturntoQueue.AssociatedMenuName = null;
			resources.ApplyResources(this.TSbtnReturntoQueue, "TSbtnReturntoQueue");
			this.TSbtnReturntoQueue.Name = "TSbtnReturntoQueue";
			this.TSbtnReturntoQueue.Click += new System.EventHandler(this.TSbtnReturntoQueue_Click);
			// 
			// TSBtnQuickNote
			// 
			this.TSBtnQuickNote.AssociatedMenuName = null;
			resources.ApplyResources(this.TSBtnQuickNote, "TSBtnQuickNote");
			this.TSBtnQuickNote.Name = "TSBtnQuickNote";
			this.TSBtnQuickNote.Click += new System.EventHandler(this.TSBtnQuickNote_Click);
			// 
			// tsbtnQuickBAC
			// 
			this.tsbtnQuickBAC.AssociatedMenuName = null;
			resources.ApplyResources(this.tsbtnQuickBAC, "tsbtnQuickBAC");
			this.tsbtnQuickBAC.Name = "tsbtnQuickBAC";
			this.tsbtnQuickBAC.Click += new System.EventHandler(this.tsbtnQuickBAC_Click);
			// 
			// TSbtnAddSpecialNotification
			// 
			this.TSbtnAddSpecialNotification.AssociatedMenuName = null;
			resources.ApplyResources(this.TSbtnAddSpecialNotification, "TSbtnAddSpecialNotification");
			this.TSbtnAddSpecialNotification.Name = "TSbtnAddSpecialNotification";
			this.TSbtnAddSpecialNotification.Click += new System.EventHandler(this.TSbtnAddSpecialNotification_Click);
			// 
			// TSbtnRx
			// 
			this.TSbtnRx.AssociatedMenuName = null;
			resources.ApplyResources(this.TSbtnRx, "TSbtnRx");
			this.TSbtnRx.Name = "TSbtnRx";
			this.TSbtnRx.Click += new System.EventHandler(this.TSbtnRx_Click);
			// 
			// tabCDB
			// 
			this.tabCDB.BackColor = System.Drawing.Color.Transparent;
			this.tabCDB.Controls.Add(this.ctrlCurrentDoseBreakdown);
			resources.ApplyResources(this.tabCDB, "tabCDB");
			this.tabCDB.Name = "tabCDB";
			this.tabCDB.UseVisualStyleBackColor = true;
			// 
			// ctrlCurrentDoseBreakdown
			// 
			resources.ApplyResources(this.ctrlCurrentDoseBreakdown, "ctrlCurrentDoseBreakdown");
			this.ctrlCurrentDoseBreakdown.BackColor = System.Drawing.Color.Transparent;
			this.ctrlCurrentDoseBreakdown.Name = "ctrlCurrentDoseBreakdown";
			// 
			// tabDosing
			// 
			this.tabDosing.BackColor = System.Drawing.Color.Transparent;
			this.tabDosing.Controls.Add(this.chkSkipZingPumping);
			this.tabDosing.Controls.Add(this.tabCtrlInventoryAvail);
			this.tabDosing.Controls.Add(this.lblSpecialMessage);
			this.tabDosing.Controls.Add(this.chkDoseFromPump);
			this.tabDosing.Controls.Add(this.btnDose);
			this.tabDosing.Controls.Add(this.btnDosePrint);
			this.tabDosing.Controls.Add(this.grpPayments);
			this.tabDosing.Controls.Add(this.grpDoseComments);
			this.tabDosing.Controls.Add(this.ngrpCurrentDoseingInfo);
			this.tabDosing.Controls.Add(this.grpLastVisit);
			this.tabDosing.Controls.Add(this.TCInfo);
			resources.ApplyResources(this.tabDosing, "tabDosing");
			this.tabDosing.Name = "tabDosing";
			this.tabDosing.UseVisualStyleBackColor = true;
			// 
			// tabCtrlInventoryAvail
			// 
			resources.ApplyResources(this.tabCtrlInventoryAvail, "tabCtrlInventoryAvail");
			this.tabCtrlInventoryAvail.Controls.Add(this.nTabBulkLevels);
			this.tabCtrlInventoryAvail.Controls.Add(this.ntabUnit);
			this.tabCtrlInventoryAvail.HotTrack = true;
			this.tabCtrlInventoryAvail.Multiline = true;
			this.tabCtrlInventoryAvail.Name = "tabCtrlInventoryAvail";
			this.tabCtrlInventoryAvail.SelectedIndex = 0;
			this.tabCtrlInventoryAvail.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
			// 
			// nTabBulkLevels
			// 
			this.nTabBulkLevels.Controls.Add(this.nGroupBox3);
			resources.ApplyResources(this.nTabBulkLevels, "nTabBulkLevels");
			this.nTabBulkLevels.Name = "nTabBulkLevels";
			this.nTabBulkLevels.UseVisualStyleBackColor = true;
			// 
			// nGroupBox3
			// 
			this.nGroupBox3.AssociatedLabel = null;
			this.nGroupBox3.CanGrowHorizontally = false;
			this.nGroupBox3.CanGrowVertically = false;
			this.nGroupBox3.Controls.Add(this.lblDoseTypeAmt3);
			this.nGroupBox3.Controls.Add(this.pbDoseType1);
			this.nGroupBox3.Controls.Add(this.pbDoseType2);
			this.nGroupBox3.Controls.Add(this.lblDoseTypeAmt2);
			this.nGroupBox3.Controls.Add(this.pbDoseType3);
			this.nGroupBox3.Controls.Add(this.lblDoseTypeDesc1);
			this.nGroupBox3.Controls.Add(this.lblDoseTypeAmt1);
			this.nGroupBox3.Controls.Add(this.lblDoseTypeDesc2);
			this.nGroupBox3.Controls.Add(this.lblDoseTypeDesc3);
			resources.ApplyResources(this.nGroupBox3, "nGroupBox3");
			this.nGroupBox3.FixedHeight = 0D;
			this.nGroupBox3.FixedWidth = 0D;
			this.nGroupBox3.HeightFactor = 1D;
			this.nGroupBox3.Name = "nGroupBox3";
			this.nGroupBox3.Required = false;
			this.nGroupBox3.TabStop = false;
			this.nGroupBox3.WidthFactor = 1D;
			// 
			// lblDoseTypeAmt3
			// 
			this.lblDoseTypeAmt3.AssociatedLabel = null;
			resources.ApplyResources(this.lblDoseTypeAmt3, "lblDoseTypeAmt3");
			this.lblDoseTypeAmt3.IsDataLabel = false;
			this.lblDoseTypeAmt3.Name = "lblDoseTypeAmt3";
			this.lblDoseTypeAmt3.Required = false;
			// 
			// pbDoseType1
			// 
			resources.ApplyResources(this.pbDoseType1, "pbDoseType1");
			this.pbDoseType1.Name = "pbDoseType1";
			// 
			// pbDoseType2
			// 
			resources.ApplyResources(this.pbDoseType2, "pbDoseType2");
			this.pbDoseType2.Name = "pbDoseType2";
			// 
			// lblDoseTypeAmt2
			// 
			this.lblDoseTypeAmt2.AssociatedLabel = null;
			resources.ApplyResources(this.lblDoseTypeAmt2, "lblDoseTypeAmt2");
			this.lblDoseTypeAmt2.IsDataLabel = false;
			this.lblDoseTypeAmt2.Name = "lblDoseTypeAmt2";
			this.lblDoseTypeAmt2.Required = false;
			// 
			// pbDoseType3
			// 
			resources.ApplyResources(this.pbDoseType3, "pbDoseType3");
			this.pbDoseType3.Name = "pbDoseType3";
			// 
			// lblDoseTypeDesc1
			// 
			this.lblDoseTypeDesc1.AssociatedLabel = null;
			resources.ApplyResources(this.lblDoseTypeDesc1, "lblDoseTypeDesc1");
			this.lblDoseTypeDesc1.IsDataLabel = false;
			this.lblDoseTypeDesc1.Name = "lblDoseTypeDesc1";
			this.lblDoseTypeDesc1.Required = false;
			// 
			// lblDoseTypeAmt1
			// 
			this.lblDoseTypeAmt1.AssociatedLabel = null;
			resources.ApplyResources(this.lblDoseTypeAmt1, "lblDoseTypeAmt1");
			this.lblDoseTypeAmt1.IsDataLabel = false;
			this.lblDoseTypeAmt1.Name = "lblDoseTypeAmt1";
			this.lblDoseTypeAmt1.Required = false;
			// 
			// lblDoseTypeDesc2
			// 
			this.lblDoseTypeDesc2.AssociatedLabel = null;
			resources.ApplyResources(this.lblDoseTypeDesc2, "lblDoseTypeDesc2");
			this.lblDoseTypeDesc2.IsDataLabel = false;
			this.lblDoseTypeDesc2.Name = "lblDoseTypeDesc2";
			this.lblDoseTypeDesc2.Required = false;
			// 
			// lblDoseTypeDesc3
			// 
			this.lblDoseTypeDesc3.AssociatedLabel = null;
			resources.ApplyResources(this.lblDoseTypeDesc3, "lblDoseTypeDesc3");
			this.lblDoseTypeDesc3.IsDataLabel = false;
			this.lblDoseTypeDesc3.Name = "lblDoseTypeDesc3";
			this.lblDoseTypeDesc3.Required = false;
			// 
			// ntabUnit
			// 
			this.ntabUnit.Controls.Add(this.lstAvailUnits);
			resources.ApplyResources(this.ntabUnit, "ntabUnit");
			this.ntabUnit.Name = "ntabUnit";
			this.ntabUnit.UseVisualStyleBackColor = true;
			// 
			// lstAvailUnits
			// 
			this.lstAvailUnits.AssociatedLabel = null;
			resources.ApplyResources(this.lstAvailUnits, "lstAvailUnits");
			this.lstAvailUnits.Delimiter = ",";
			this.lstAvailUnits.FormattingEnabled = true;
			this.lstAvailUnits.IsDirty = false;
			this.lstAvailUnits.MultiColumn = true;
			this.lstAvailUnits.Name = "lstAvailUnits";
			this.lstAvailUnits.Required = false;
			this.lstAvailUnits.SelectedIndicesList = "";
			// 
			// lblSpecialMessage
			// 
			this.lblSpecialMessage.AssociatedLabel = null;
			resources.ApplyResources(this.lblSpecialMessage, "lblSpecialMessage");
			this.lblSpecialMessage.ForeColor = System.Drawing.Color.Red;
			this.lblSpecialMessage.IsDataLabel = false;
			this.lblSpecialMessage.Name = "lblSpecialMessage";
			this.lblSpecialMessage.Required = false;
			// 
			// chkDoseFromPump
			// 
			this.chkDoseFromPump.AssociatedLabel = null;
			resources.ApplyResources(this.chkDoseFromPump, "chkDoseFromPump");
			this.chkDoseFromPump.IsDirty = false;
			this.chkDoseFromPump.Name = "chkDoseFromPump";
			this.chkDoseFromPump.Required = false;
			this.chkDoseFromPump.UseVisualStyleBackColor = true;
			this.chkDoseFromPump.CheckedChanged += new System.EventHandler(this.chkDoseFromPump_CheckedChanged);
			// 
			// btnDose
			// 
			this.btnDose.AssociatedLabel = null;
			this.btnDose.AssociatedMenuName = null;
			this.btnDose.ButtonFunction = NButton.ButtonType.Normal;
			resources.ApplyResources(this.btnDose, "btnDose");
			this.btnDose.Name = "btnDose";
			this.btnDose.Required = false;
			this.btnDose.UseVisualStyleBackColor = true;
			this.btnDose.Click += new System.EventHandler(this.btnDose_Click);
			// 
			// btnDosePrint
			// 
			this.btnDosePrint.AssociatedLabel = null;
			this.btnDosePrint.AssociatedMenuName = null;
			this.btnDosePrint.ButtonFunction = NButton.ButtonType.Normal;
			resources.ApplyResources(this.btnDosePrint, "btnDosePrint");
			this.btnDosePrint.Name = "btnDosePrint";
			this.btnDosePrint.Required = false;
			this.btnDosePrint.UseVisualStyleBackColor = true;
			this.btnDosePrint.Click += new System.EventHandler(this.btnDosePrint_Click);
			// 
			// grpPayments
			// 
			this.grpPayments.AssociatedLabel = null;
			this.grpPayments.CanGrowHorizontally = false;
			this.grpPayments.CanGrowVertically = false;
			this.grpPayments.Controls.Add(this.txtDosesCovered);
			this.grpPayments.Controls.Add(this.txtPaymentAmount);
			this.grpPayments.Controls.Add(this.lblDiscountAmount);
			this.grpPayments.Controls.Add(this.nLabel26);
			this.grpPayments.Controls.Add(this.nLabel25);
			this.grpPayments.Controls.Add(this.nLabel24);
			this.grpPayments.FixedHeight = 0D;
			this.grpPayments.FixedWidth = 0D;
			this.grpPayments.HeightFactor = 1D;
			resources.ApplyResources(this.grpPayments, "grpPayments");
			this.grpPayments.Name = "grpPayments";
			this.grpPayments.Required = false;
			this.grpPayments.TabStop = false;
			this.grpPayments.WidthFactor = 1D;
			// 
			// txtDosesCovered
			// 
			this.txtDosesCovered.AllowNegative = false;
			resources.ApplyResources(this.txtDosesCovered, "txtDosesCovered");
			((NNumericTextBox)(this.txtDosesCovered)).AssociatedLabel = null;
			((NNumericTextBox)(this.txtDosesCovered)).ForceDecimals = false;
			this.txtDosesCovered.HiddenText = "";
			((NNumericTextBox)(this.txtDosesCovered)).IsDirty = false;
			this.txtDosesCovered.MaxValue = 2147483647D;
			this.txtDosesCovered.MinValue = 0D;
			this.txtDosesCovered.Name = "txtDosesCovered";
			((NNumericTextBox)(this.txtDosesCovered)).NumberOfDecimalDigits = 2;
			((NNumericTextBox)(this.txtDosesCovered)).NumericTextBoxType = NNumericTextBox.NumType.Integer;
			((NNumericTextBox)(this.txtDosesCovered)).Required = false;
			((AYTTextBox)(this.txtDosesCovered)).ShowCutCopyPasteContextMenu = false;
			((AYTTextBox)(this.txtDosesCovered)).UnderlineYOffset = 0;
			this.txtDosesCovered.TextChanged += new System.EventHandler(this.txtDosesCovered_TextChanged);
			// 
			// txtPaymentAmount
			// 
			this.txtPaymentAmount.AllowNegative = false;
			resources.ApplyResources(this.txtPaymentAmount, "txtPaymentAmount");
			((NNumericTextBox)(this.txtPaymentAmount)).AssociatedLabel = null;
			((NNumericTextBox)(this.txtPaymentAmount)).ForceDecimals = false;
			this.txtPaymentAmount.HiddenText = "";
			((NNumericTextBox)(this.txtPaymentAmount)).IsDirty = false;
			this.txtPaymentAmount.MaxValue = 2147483647D;
			this.txtPaymentAmount.MinValue = 0D;
			this.txtPaymentAmount.Name = "txtPaymentAmount";
			((NNumericTextBox)(this.txtPaymentAmount)).NumberOfDecimalDigits = 2;
			((NNumericTextBox)(this.txtPaymentAmount)).NumericTextBoxType = NNumericTextBox.NumType.Currency;
			((NNumericTextBox)(this.txtPaymentAmount)).Required = false;
			((AYTTextBox)(this.txtPaymentAmount)).ShowCutCopyPasteContextMenu = false;
			((AYTTextBox)(this.txtPaymentAmount)).UnderlineYOffset = 0;
			this.txtPaymentAmount.TextChanged += new System.EventHandler(this.txtPaymentAmount_TextChanged);
			// 
			// lblDiscountAmount
			// 
			this.lblDiscountAmount.AssociatedLabel = null;
			resources.ApplyResources(this.lblDiscountAmount, "lblDiscountAmount");
			this.lblDiscountAmount.ForeColor = System.Drawing.Color.RoyalBlue;
			this.lblDiscountAmount.IsDataLabel = false;
			this.lblDiscountAmount.Name = "lblDiscountAmount";
			this.lblDiscountAmount.Required = false;
			// 
			// nLabel26
			// 
			this.nLabel26.AssociatedLabel = null;
			resources.ApplyResources(this.nLabel26, "nLabel26");
			this.nLabel26.IsDataLabel = false;
			this.nLabel26.Name = "nLabel26";
			this.nLabel26.Required = false;
			// 
			// nLabel25
			// 
			this.nLabel25.AssociatedLabel = null;
			resources.ApplyResources(this.nLabel25, "nLabel25");
			this.nLabel25.IsDataLabel = false;
			this.nLabel25.Name = "nLabel25";
			this.nLabel25.Required = false;
			// 
			// nLabel24
			// 
			this.nLabel24.AssociatedLabel = null;
			resources.ApplyResources(this.nLabel24, "nLabel24");
			this.nLabel24.IsDataLabel = false;
			this.nLabel24.Name = "nLabel24";
			this.nLabel24.Required = false;
			// 
			// grpDoseComments
			// 
			this.grpDoseComments.AssociatedLabel = null;
			this.grpDoseComments.CanGrowHorizontally = false;
			this.grpDoseComments.CanGrowVertically = false;
			this.grpDoseComments.Controls.Add(this.cboDoseComment);
			this.grpDoseComments.Controls.Add(this.lblDoseComment);
			this.grpDoseComments.FixedHeight = 0D;
			this.grpDoseComments.FixedWidth = 0D;
			this.grpDoseComments.HeightFactor = 1D;
			resources.ApplyResources(this.grpDoseComments, "grpDoseComments");
			this.grpDoseComments.Name = "grpDoseComments";
			this.grpDoseComments.Required = false;
			this.grpDoseComments.TabStop = false;
			this.grpDoseComments.WidthFactor = 1D;
			// 
			// cboDoseComment
			// 
			this.cboDoseComment.AssociatedLabel = this.lblDoseComment;
			this.cboDoseComment.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboDoseComment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDoseComment.FormattingEnabled = true;
			this.cboDoseComment.IsDirty = false;
			resources.ApplyResources(this.cboDoseComment, "cboDoseComment");
			this.cboDoseComment.Name = "cboDoseComment";
			this.cboDoseComment.Required = false;
			// 
			// lblDoseComment
			// 
			this.lblDoseComment.AssociatedLabel = null;
			resources.ApplyResources(this.lblDoseComment, "lblDoseComment");
			this.lblDoseComment.IsDataLabel = false;
			this.lblDoseComment.Name = "lblDoseComment";
			this.lblDoseComment.Required = false;
			// 
			// ngrpCurrentDoseingInfo
			// 
			this.ngrpCurrentDoseingInfo.AssociatedLabel = null;
			this.ngrpCurrentDoseingInfo.CanGrowHorizontally = false;
			this.ngrpCurrentDoseingInfo.CanGrowVertically = false;
			this.ngrpCurrentDoseingInfo.Controls.Add(this.nLabel41);
			this.ngrpCurrentDoseingInfo.Controls.Add(this.nLabel40);
			this.ngrpCurrentDoseingInfo.Controls.Add(this.nLabel38);
			this.ngrpCurrentDoseingInfo.Controls.Add(this.nLabel35);
			this.ngrpCurrentDoseingInfo.Controls.Add(this.nlblReturningBottles);
			this.ngrpCurrentDoseingInfo.Controls.Add(this.chkTrackOtherMeds);
			this.ngrpCurrentDoseingInfo.Controls.Add(this.cboAdministeredBy);
			this.ngrpCurrentDoseingInfo.Controls.Add(this.lblAdministeredBy);
			this.ngrpCurrentDoseingInfo.Controls.Add(this.txtDose4);
			this.ngrpCurrentDoseingInfo.Controls.Add(this.txtDose3);
			this.ngrpCurrentDoseingInfo.Controls.Add(this.txtDose2);
			this.ngrpCurrentDoseingInfo.Controls.Add(this.txtDose1);
			this.ngrpCurrentDoseingInfo.Controls.Add(this.txtEmptyBottles);
			this.ngrpCurrentDoseingInfo.Controls.Add(this.dteReturnDate);
			this.ngrpCurrentDoseingInfo.Controls.Add(this.lblDose4);
			this.ngrpCurrentDoseingInfo.Controls.Add(this.lblDose3);
			this.ngrpCurrentDoseingInfo.Controls.Add(this.lblDose2);
			this.ngrpCurrentDoseingInfo.Controls.Add(this.lblDose1);
			this.ngrpCurrentDoseingInfo.Controls.Add(this.lbSpecialNotifications);
			this.ngrpCurrentDoseingInfo.Controls.Add(this.nLabel22);
			this.ngrpCurrentDoseingInfo.Controls.Add(this.nLabel17);
			this.ngrpCurrentDoseingInfo.Controls.Add(this.lblTotalMgs);
			this.ngrpCurrentDoseingInfo.Controls.Add(this.lblDose4Display);
			this.ngrpCurrentDoseingInfo.Controls.Add(this.nLabel16);
			this.ngrpCurrentDoseingInfo.Controls.Add(this.lblDose3Display);
			this.ngrpCurrentDoseingInfo.Controls.Add(this.lblDailyDose);
			this.ngrpCurrentDoseingInfo.Controls.Add(this.lblSpecialTO);
			this.ngrpCurrentDoseingInfo.Controls.Add(this.nLabel15);
			this.ngrpCurrentDoseingInfo.Controls.Add(this.lblDose2Display);
			this.ngrpCurrentDoseingInfo.Controls.Add(this.lblSpecialsText);
			this.ngrpCurrentDoseingInfo.Controls.Add(this.lblDose1Display);
			this.ngrpCurrentDoseingInfo.Controls.Add(this.nudTODays);
			this.ngrpCurrentDoseingInfo.Controls.Add(this.lblEmpties);
			this.ngrpCurrentDoseingInfo.Controls.Add(this.lblTODaysDisplay);
			this.ngrpCurrentDoseingInfo.Controls.Add(this.cboDoseType);
			this.ngrpCurrentDoseingInfo.Controls.Add(this.nLabel8);
			this.ngrpCurrentDoseingInfo.Controls.Add(this.nLabel3);
			this.ngrpCurrentDoseingInfo.Controls.Add(this.nLabel2);
			this.ngrpCurrentDoseingInfo.Controls.Add(this.cboDrugType);
			this.ngrpCurrentDoseingInfo.FixedHeight = 0D;
			this.ngrpCurrentDoseingInfo.FixedWidth = 0D;
			this.ngrpCurrentDoseingInfo.HeightFactor = 1D;
			resources.ApplyResources(this.ngrpCurrentDoseingInfo, "ngrpCurrentDoseingInfo");
			this.ngrpCurrentDoseingInfo.Name = "ngrpCurrentDoseingInfo";
			this.ngrpCurrentDoseingInfo.Required = false;
			this.ngrpCurrentDoseingInfo.TabStop = false;
			this.ngrpCurrentDoseingInfo.WidthFactor = 1D;
			// 
			// nLabel41
			// 
			this.nLabel41.AssociatedLabel = null;
			resources.ApplyResources(this.nLabel41, "nLabel41");
			this.nLabel41.IsDataLabel = false;
			this.nLabel41.Name = "nLabel41";
			this.nLabel41.Required = false;
			// 
			// nLabel40
			// 
			this.nLabel40.AssociatedLabel = null;
			resources.ApplyResources(this.nLabel40, "nLabel40");
			this.nLabel40.IsDataLabel = false;
			this.nLabel40.Name = "nLabel40";
			this.nLabel40.Required = false;
			// 
			// nLabel38
			// 
			this.nLabel38.AssociatedLabel = null;
			resources.ApplyResources(this.nLabel38, "nLabel38");
			this.nLabel38.IsDataLabel = false;
			this.nLabel38.Name = "nLabel38";
			this.nLabel38.Required = false;
			// 
			// nLabel35
			// 
			this.nLabel35.AssociatedLabel = null;
			resources.ApplyResources(this.nLabel35, "nLabel35");
			this.nLabel35.IsDataLabel = false;
			this.nLabel35.Name = "nLabel35";
			this.nLabel35.Required = false;
			// 
			// nlblReturningBottles
			// 
			this.nlblReturningBottles.AssociatedLabel = null;
			resources.ApplyResources(this.nlblReturningBottles, "nlblReturningBottles");
			this.nlblReturningBottles.IsDataLabel = false;
			this.nlblReturningBottles.Name = "nlblReturningBottles";
			this.nlblReturningBottles.Required = false;
			// 
			// chkTrackOtherMeds
			// 
			this.chkTrackOtherMeds.AssociatedLabel = null;
			resources.ApplyResources(this.chkTrackOtherMeds, "chkTrackOtherMeds");
			this.chkTrackOtherMeds.IsDirty = false;
			this.chkTrackOtherMeds.Name = "chkTrackOtherMeds";
			this.chkTrackOtherMeds.Required = false;
			this.chkTrackOtherMeds.UseVisualStyleBackColor = true;
			// 
			// cboAdministeredBy
			// 
			this.cboAdministeredBy.AssociatedLabel = null;
			this.cboAdministeredBy.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboAdministeredBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboAdministeredBy.FormattingEnabled = true;
			this.cboAdministeredBy.IsDirty = false;
			resources.ApplyResources(this.cboAdministeredBy, "cboAdministeredBy");
			this.cboAdministeredBy.Name = "cboAdministeredBy";
			this.cboAdministeredBy.Required = false;
			this.cboAdministeredBy.SelectedIndexChanged += new System.EventHandler(this.cboAdministeredBy_SelectedIndexChanged);
			// 
			// lblAdministeredBy
			// 
			this.lblAdministeredBy.AssociatedLabel = null;
			resources.ApplyResources(this.lblAdministeredBy, "lblAdministeredBy");
			this.lblAdministeredBy.IsDataLabel = false;
			this.lblAdministeredBy.Name = "lblAdministeredBy";
			this.lblAdministeredBy.Required = false;
			// 
			// txtDose4
			// 
			this.txtDose4.AllowNegative = false;
			resources.ApplyResources(this.txtDose4, "txtDose4");
			((NNumericTextBox)(this.txtDose4)).AssociatedLabel = null;
			((NNumericTextBox)(this.txtDose4)).ForceDecimals = false;
			this.txtDose4.HiddenText = "";
			((NNumericTextBox)(this.txtDose4)).IsDirty = false;
			this.txtDose4.MaxValue = 2147483647D;
			this.txtDose4.MinValue = 0D;
			this.txtDose4.Name = "txtDose4";
			((NNumericTextBox)(this.txtDose4)).NumberOfDecimalDigits = 2;
			((NNumericTextBox)(this.txtDose4)).NumericTextBoxType = NNumericTextBox.NumType.Decimal;
			((NNumericTextBox)(this.txtDose4)).Required = false;
			((AYTTextBox)(this.txtDose4)).ShowCutCopyPasteContextMenu = false;
			((AYTTextBox)(this.txtDose4)).UnderlineYOffset = 0;
			this.txtDose4.TextChanged += new System.EventHandler(this.txtDose4_TextChanged);
			// 
			// txtDose3
			// 
			this.txtDose3.AllowNegative = false;
			resources.ApplyResources(this.txtDose3, "txtDose3");
			((NNumericTextBox)(this.txtDose3)).AssociatedLabel = null;
			((NNumericTextBox)(this.txtDose3)).ForceDecimals = false;
			this.txtDose3.HiddenText = "";
			((NNumericTextBox)(this.txtDose3)).IsDirty = false;
			this.txtDose3.MaxValue = 2147483647D;
			this.txtDose3.MinValue = 0D;
			this.txtDose3.Name = "txtDose3";
			((NNumericTextBox)(this.txtDose3)).NumberOfDecimalDigits = 2;
			((NNumericTextBox)(this.txtDose3)).NumericTextBoxType = NNumericTextBox.NumType.Decimal;
			((NNumericTextBox)(this.txtDose3)).Required = false;
			((AYTTextBox)(this.txtDose3)).ShowCutCopyPasteContextMenu = false;
			((AYTTextBox)(this.txtDose3)).UnderlineYOffset = 0;
			this.txtDose3.TextChanged += new System.EventHandler(this.txtDose3_TextChanged);
			// 
			// txtDose2
			// 
			this.txtDose2.AllowNegative = false;
			resources.ApplyResources(this.txtDose2, "txtDose2");
			((NNumericTextBox)(this.txtDose2)).AssociatedLabel = null;
			((NNumericTextBox)(this.txtDose2)).ForceDecimals = false;
			this.txtDose2.HiddenText = "";
			((NNumericTextBox)(this.txtDose2)).IsDirty = false;
			this.txtDose2.MaxValue = 2147483647D;
			this.txtDose2.MinValue = 0D;
			this.txtDose2.Name = "txtDose2";
			((NNumericTextBox)(this.txtDose2)).NumberOfDecimalDigits = 2;
			((NNumericTextBox)(this.txtDose2)).NumericTextBoxType = NNumericTextBox.NumType.Decimal;
			((NNumericTextBox)(this.txtDose2)).Required = false;
			((AYTTextBox)(this.txtDose2)).ShowCutCopyPasteContextMenu = false;
			((AYTTextBox)(this.txtDose2)).UnderlineYOffset = 0;
			this.txtDose2.TextChanged += new System.EventHandler(this.txtDose2_TextChanged);
			// 
			// txtDose1
			// 
			this.txtDose1.AllowNegative = false;
			resources.ApplyResources(this.txtDose1, "txtDose1");
			((NNumericTextBox)(this.txtDose1)).AssociatedLabel = this.lblDose1Display;
			((NNumericTextBox)(this.txtDose1)).ForceDecimals = false;
			this.txtDose1.HiddenText = "";
			((NNumericTextBox)(this.txtDose1)).IsDirty = false;
			this.txtDose1.MaxValue = 2147483647D;
			this.txtDose1.MinValue = 0D;
			this.txtDose1.Name = "txtDose1";
			((NNumericTextBox)(this.txtDose1)).NumberOfDecimalDigits = 2;
			((NNumericTextBox)(this.txtDose1)).NumericTextBoxType = NNumericTextBox.NumType.Decimal;
			((NNumericTextBox)(this.txtDose1)).Required = false;
			((AYTTextBox)(this.txtDose1)).ShowCutCopyPasteContextMenu = false;
			((AYTTextBox)(this.txtDose1)).UnderlineYOffset = 0;
			this.txtDose1.TextChanged += new System.EventHandler(this.txtDose1_TextChanged);
			// 
			// lblDose1Display
			// 
			this.lblDose1Display.AssociatedLabel = null;
			resources.ApplyResources(this.lblDose1Display, "lblDose1Display");
			this.lblDose1Display.IsDataLabel = false;
			this.lblDose1Display.Name = "lblDose1Display";
			this.lblDose1Display.Required = false;
			// 
			// txtEmptyBottles
			// 
			this.txtEmptyBottles.AllowNegative = false;
			resources.ApplyResources(this.txtEmptyBottles, "txtEmptyBottles");
			((NNumericTextBox)(this.txtEmptyBottles)).AssociatedLabel = null;
			((NNumericTextBox)(this.txtEmptyBottles)).ForceDecimals = false;
			this.txtEmptyBottles.HiddenText = "";
			((NNumericTextBox)(this.txtEmptyBottles)).IsDirty = false;
			this.txtEmptyBottles.MaxValue = 2147483647D;
			this.txtEmptyBottles.MinValue = 0D;
			this.txtEmptyBottles.Name = "txtEmptyBottles";
			((NNumericTextBox)(this.txtEmptyBottles)).NumberOfDecimalDigits = 2;
			((NNumericTextBox)(this.txtEmptyBottles)).NumericTextBoxType = NNumericTextBox.NumType.Integer;
			((NNumericTextBox)(this.txtEmptyBottles)).Required = false;
			((AYTTextBox)(this.txtEmptyBottles)).ShowCutCopyPasteContextMenu = false;
			((AYTTextBox)(this.txtEmptyBottles)).UnderlineYOffset = 0;
			// 
			// dteReturnDate
			// 
			this.dteReturnDate.AssociatedLabel = this.nLabel2;
			this.dteReturnDate.BindableValue = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
			this.dteReturnDate.DropDownCalendar.Location = ((System.Drawing.Point)(resources.GetObject("dteReturnDate.DropDownCalendar.Location")));
			this.dteReturnDate.DropDownCalendar.Name = "";
			this.dteReturnDate.DropDownCalendar.Size = ((System.Drawing.Size)(resources.GetObject("dteReturnDate.DropDownCalendar.Size")));
			this.dteReturnDate.DropDownCalendar.TabIndex = ((int)(resources.GetObject("dteReturnDate.DropDownCalendar.TabIndex")));
			this.dteReturnDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.OnlyCalendar;
			this.dteReturnDate.IsDirty = false;
			resources.ApplyResources(this.dteReturnDate, "dteReturnDate");
			this.dteReturnDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
			this.dteReturnDate.Name = "dteReturnDate";
			this.dteReturnDate.Nullable = true;
			this.dteReturnDate.Required = false;
			this.dteReturnDate.Value = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
			this.dteReturnDate.BindableValueChanged += new System.EventHandler(this.dteReturnDate_BindableValueChanged);
			// 
			// nLabel2
			// 
			this.nLabel2.AssociatedLabel = null;
			resources.ApplyResources(this.nLabel2, "nLabel2");
			this.nLabel2.IsDataLabel = false;
			this.nLabel2.Name = "nLabel2";
			this.nLabel2.Required = false;
			// 
			// lblDose4
			// 
			this.lblDose4.AssociatedLabel = null;
			resources.ApplyResources(this.lblDose4, "lblDose4");
			this.lblDose4.ForeColor = System.Drawing.Color.Red;
			this.lblDose4.IsDataLabel = false;
			this.lblDose4.Name = "lblDose4";
			this.lblDose4.Required = false;
			// 
			// lblDose3
			// 
			this.lblDose3.AssociatedLabel = null;
			resources.ApplyResources(this.lblDose3, "lblDose3");
			this.lblDose3.ForeColor = System.Drawing.Color.Red;
			this.lblDose3.IsDataLabel = false;
			this.lblDose3.Name = "lblDose3";
			this.lblDose3.Required = false;
			// 
			// lblDose2
			// 
			this.lblDose2.AssociatedLabel = null;
			resources.ApplyResources(this.lblDose2, "lblDose2");
			this.lblDose2.ForeColor = System.Drawing.Color.Red;
			this.lblDose2.IsDataLabel = false;
			this.lblDose2.Name = "lblDose2";
			this.lblDose2.Required = false;
			// 
			// lblDose1
			// 
			this.lblDose1.AssociatedLabel = null;
			resources.ApplyResources(this.lblDose1, "lblDose1");
			this.lblDose1.ForeColor = System.Drawing.Color.Red;
			this.lblDose1.IsDataLabel = false;
			this.lblDose1.Name = "lblDose1";
			this.lblDose1.Required = false;
			// 
			// lbSpecialNotifications
			// 
			this.lbSpecialNotifications.AssociatedLabel = null;
			this.lbSpecialNotifications.Delimiter = ",";
			this.lbSpecialNotifications.ForeColor = System.Drawing.Color.Red;
			this.lbSpecialNotifications.FormattingEnabled = true;
			resources.ApplyResources(this.lbSpecialNotifications, "lbSpecialNotifications");
			this.lbSpecialNotifications.IsDirty = false;
			this.lbSpecialNotifications.Name = "lbSpecialNotifications";
			this.lbSpecialNotifications.Required = false;
			this.lbSpecialNotifications.SelectedIndicesList = "";
			this.lbSpecialNotifications.SelectionMode = System.Windows.Forms.SelectionMode.None;
			this.lbSpecialNotifications.TabStop = false;
			// 
			// nLabel22
			// 
			this.nLabel22.AssociatedLabel = null;
			resources.ApplyResources(this.nLabel22, "nLabel22");
			this.nLabel22.IsDataLabel = false;
			this.nLabel22.Name = "nLabel22";
			this.nLabel22.Required = false;
			// 
			// nLabel17
			// 
			this.nLabel17.AssociatedLabel = null;
			resources.ApplyResources(this.nLabel17, "nLabel17");
			this.nLabel17.IsDataLabel = false;
			this.nLabel17.Name = "nLabel17";
			this.nLabel17.Required = false;
			// 
			// lblTotalMgs
			// 
			this.lblTotalMgs.AssociatedLabel = null;
			resources.ApplyResources(this.lblTotalMgs, "lblTotalMgs");
			this.lblTotalMgs.ForeColor = System.Drawing.Color.RoyalBlue;
			this.lblTotalMgs.IsDataLabel = false;
			this.lblTotalMgs.Name = "lblTotalMgs";
			this.lblTotalMgs.Required = false;
			// 
			// lblDose4Display
			// 
			this.lblDose4Display.AssociatedLabel = null;
			resources.ApplyResources(this.lblDose4Display, "lblDose4Display");
			this.lblDose4Display.IsDataLabel = false;
			this.lblDose4Display.Name = "lblDose4Display";
			this.lblDose4Display.Required = false;
			// 
			// nLabel16
			// 
			this.nLabel16.AssociatedLabel = null;
			resources.ApplyResources(this.nLabel16, "nLabel16");
			this.nLabel16.IsDataLabel = false;
			this.nLabel16.Name = "nLabel16";
			this.nLabel16.Required = false;
			// 
			// lblDose3Display
			// 
			this.lblDose3Display.AssociatedLabel = null;
			resources.ApplyResources(this.lblDose3Display, "lblDose3Display");
			this.lblDose3Display.IsDataLabel = false;
			this.lblDose3Display.Name = "lblDose3Display";
			this.lblDose3Display.Required = false;
			// 
			// lblDailyDose
			// 
			this.lblDailyDose.AssociatedLabel = null;
			resources.ApplyResources(this.lblDailyDose, "lblDailyDose");
			this.lblDailyDose.ForeColor = System.Drawing.Color.RoyalBlue;
			this.lblDailyDose.IsDataLabel = false;
			this.lblDailyDose.Name = "lblDailyDose";
			this.lblDailyDose.Required = false;
			// 
			// lblSpecialTO
			// 
			this.lblSpecialTO.AssociatedLabel = null;
			resources.ApplyResources(this.lblSpecialTO, "lblSpecialTO");
			this.lblSpecialTO.ForeColor = System.Drawing.Color.RoyalBlue;
			this.lblSpecialTO.IsDataLabel = false;
			this.lblSpecialTO.Name = "lblSpecialTO";
			this.lblSpecialTO.Required = false;
			// 
			// nLabel15
			// 
			this.nLabel15.AssociatedLabel = null;
			resources.ApplyResources(this.nLabel15, "nLabel15");
			this.nLabel15.IsDataLabel = false;
			this.nLabel15.Name = "nLabel15";
			this.nLabel15.Required = false;
			// 
			// lblDose2Display
			// 
			this.lblDose2Display.AssociatedLabel = null;
			resources.ApplyResources(this.lblDose2Display, "lblDose2Display");
			this.lblDose2Display.IsDataLabel = false;
			this.lblDose2Display.Name = "lblDose2Display";
			this.lblDose2Display.Required = false;
			// 
			// lblSpecialsText
			// 
			this.lblSpecialsText.AssociatedLabel = null;
			resources.ApplyResources(this.lblSpecialsText, "lblSpecialsText");
			this.lblSpecialsText.IsDataLabel = false;
			this.lblSpecialsText.Name = "lblSpecialsText";
			this.lblSpecialsText.Required = false;
			// 
			// nudTODays
			// 
			this.nudTODays.AssociatedLabel = null;
			resources.ApplyResources(this.nudTODays, "nudTODays");
			this.nudTODays.ForeColor = System.Drawing.Color.RoyalBlue;
			this.nudTODays.IsDirty = false;
			this.nudTODays.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.nudTODays.Name = "nudTODays";
			this.nudTODays.Required = false;
			this.nudTODays.ValueChanged += new System.EventHandler(this.nudTODays_ValueChanged);
			this.nudTODays.EnabledChanged += new System.EventHandler(this.nudTODays_EnabledChanged);
			this.nudTODays.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nudTODays_KeyPress);
			this.nudTODays.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nudTODays_KeyUp);
			// 
			// lblEmpties
			// 
			this.lblEmpties.AssociatedLabel = null;
			resources.ApplyResources(this.lblEmpties, "lblEmpties");
			this.lblEmpties.IsDataLabel = false;
			this.lblEmpties.Name = "lblEmpties";
			this.lblEmpties.Required = false;
			// 
			// lblTODaysDisplay
			// 
			this.lblTODaysDisplay.AssociatedLabel = null;
			resources.ApplyResources(this.lblTODaysDisplay, "lblTODaysDisplay");
			this.lblTODaysDisplay.IsDataLabel = false;
			this.lblTODaysDisplay.Name = "lblTODaysDisplay";
			this.lblTODaysDisplay.Required = false;
			// 
			// cboDoseType
			// 
			this.cboDoseType.AssociatedLabel = this.nLabel8;
			this.cboDoseType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboDoseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDoseType.FormattingEnabled = true;
			this.cboDoseType.IsDirty = false;
			resources.ApplyResources(this.cboDoseType, "cboDoseType");
			this.cboDoseType.Name = "cboDoseType";
			this.cboDoseType.Required = false;
			this.cboDoseType.SelectedIndexChanged += new System.EventHandler(this.cboDoseType_SelectedIndexChanged);
			// 
			// nLabel8
			// 
			this.nLabel8.AssociatedLabel = null;
			resources.ApplyResources(this.nLabel8, "nLabel8");
			this.nLabel8.IsDataLabel = false;
			this.nLabel8.Name = "nLabel8";
			this.nLabel8.Required = false;
			// 
			// nLabel3
			// 
			this.nLabel3.AssociatedLabel = null;
			resources.ApplyResources(this.nLabel3, "nLabel3");
			this.nLabel3.IsDataLabel = false;
			this.nLabel3.Name = "nLabel3";
			this.nLabel3.Required = false;
			// 
			// cboDrugType
			// 
			this.cboDrugType.AssociatedLabel = this.nLabel3;
			this.cboDrugType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboDrugType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDrugType.FormattingEnabled = true;
			this.cboDrugType.IsDirty = false;
			resources.ApplyResources(this.cboDrugType, "cboDrugType");
			this.cboDrugType.Name = "cboDrugType";
			this.cboDrugType.Required = false;
			this.cboDrugType.SelectedIndexChanged += new System.EventHandler(this.cboDrugType_SelectedIndexChanged);
			// 
			// grpLastVisit
			// 
			this.grpLastVisit.AssociatedLabel = null;
			this.grpLastVisit.CanGrowHorizontally = false;
			this.grpLastVisit.CanGrowVertically = false;
			this.grpLastVisit.Controls.Add(this.nLabel21);
			this.grpLastVisit.Controls.Add(this.lblExcepetion);
			this.grpLastVisit.Controls.Add(this.nLabel7);
			this.grpLastVisit.Controls.Add(this.lblSplitDose);
			this.grpLastVisit.Controls.Add(this.lblDosesDay);
			this.grpLastVisit.Controls.Add(this.nLabel6);
			this.grpLastVisit.Controls.Add(this.nLabel1);
			this.grpLastVisit.Controls.Add(this.nLabel5);
			this.grpLastVisit.Controls.Add(this.nLabel10);
			this.grpLastVisit.Controls.Add(this.lblDaysEarly);
			this.grpLastVisit.Controls.Add(this.lblBottlesLastVisit);
			this.grpLastVisit.Controls.Add(this.lblLastDoseDate);
			this.grpLastVisit.Controls.Add(this.nLabel4);
			this.grpLastVisit.Controls.Add(this.lblAverageDailyDose);
			this.grpLastVisit.Controls.Add(this.lblLastTakeOnDate);
			this.grpLastVisit.Controls.Add(this.nLabel11);
			this.grpLastVisit.FixedHeight = 0D;
			this.grpLastVisit.FixedWidth = 0D;
			this.grpLastVisit.HeightFactor = 1D;
			resources.ApplyResources(this.grpLastVisit, "grpLastVisit");
			this.grpLastVisit.Name = "grpLastVisit";
			this.grpLastVisit.Required = false;
			this.grpLastVisit.TabStop = false;
			this.grpLastVisit.WidthFactor = 1D;
			// 
			// nLabel21
			// 
			this.nLabel21.AssociatedLabel = null;
			resources.ApplyResources(this.nLabel21, "nLabel21");
			this.nLabel21.IsDataLabel = false;
			this.nLabel21.Name = "nLabel21";
			this.nLabel21.Required = false;
			// 
			// lblExcepetion
			// 
			this.lblExcepetion.AssociatedLabel = null;
			this.lblExcepetion.ForeColor = System.Drawing.Color.Red;
			resources.ApplyResources(this.lblExcepetion, "lblExcepetion");
			this.lblExcepetion.IsDataLabel = false;
			this.lblExcepetion.Name = "lblExcepetion";
			this.lblExcepetion.Required = false;
			// 
			// nLabel7
			// 
			this.nLabel7.AssociatedLabel = null;
			resources.ApplyResources(this.nLabel7, "nLabel7");
			this.nLabel7.IsDataLabel = false;
			this.nLabel7.Name = "nLabel7";
			this.nLabel7.Required = false;
			// 
			// lblSplitDose
			// 
			this.lblSplitDose.AssociatedLabel = null;
			resources.ApplyResources(this.lblSplitDose, "lblSplitDose");
			this.lblSplitDose.ForeColor = System.Drawing.Color.RoyalBlue;
			this.lblSplitDose.IsDataLabel = false;
			this.lblSplitDose.Name = "lblSplitDose";
			this.lblSplitDose.Required = false;
			// 
			// lblDosesDay
			// 
			this.lblDosesDay.AssociatedLabel = null;
			resources.ApplyResources(this.lblDosesDay, "lblDosesDay");
			this.lblDosesDay.ForeColor = System.Drawing.Color.RoyalBlue;
			this.lblDosesDay.IsDataLabel = false;
			this.lblDosesDay.Name = "lblDosesDay";
			this.lblDosesDay.Required = false;
			// 
			// nLabel6
			// 
			this.nLabel6.AssociatedLabel = null;
			resources.ApplyResources(this.nLabel6, "nLabel6");
			this.nLabel6.IsDataLabel = false;
			this.nLabel6.Name = "nLabel6";
			this.nLabel6.Required = false;
			// 
			// nLabel1
			// 
			this.nLabel1.AssociatedLabel = null;
			resources.ApplyResources(this.nLabel1, "nLabel1");
			this.nLabel1.IsDataLabel = false;
			this.nLabel1.Name = "nLabel1";
			this.nLabel1.Required = false;
			// 
			// nLabel5
			// 
			this.nLabel5.AssociatedLabel = null;
			resources.ApplyResources(this.nLabel5, "nLabel5");
			this.nLabel5.IsDataLabel = false;
			this.nLabel5.Name = "nLabel5";
			this.nLabel5.Required = false;
			// 
			// nLabel10
			// 
			this.nLabel10.AssociatedLabel = null;
			resources.ApplyResources(this.nLabel10, "nLabel10");
			this.nLabel10.IsDataLabel = false;
			this.nLabel10.Name = "nLabel10";
			this.nLabel10.Required = false;
			// 
			// lblDaysEarly
			// 
			this.lblDaysEarly.AssociatedLabel = null;
			resources.ApplyResources(this.lblDaysEarly, "lblDaysEarly");
			this.lblDaysEarly.ForeColor = System.Drawing.Color.RoyalBlue;
			this.lblDaysEarly.IsDataLabel = false;
			this.lblDaysEarly.Name = "lblDaysEarly";
			this.lblDaysEarly.Required = false;
			// 
			// lblBottlesLastVisit
			// 
			this.lblBottlesLastVisit.AssociatedLabel = null;
			resources.ApplyResources(this.lblBottlesLastVisit, "lblBottlesLastVisit");
			this.lblBottlesLastVisit.ForeColor = System.Drawing.Color.RoyalBlue;
			this.lblBottlesLastVisit.IsDataLabel = false;
			this.lblBottlesLastVisit.Name = "lblBottlesLastVisit";
			this.lblBottlesLastVisit.Required = false;
			// 
			// lblLastDoseDate
			// 
			this.lblLastDoseDate.AssociatedLabel = null;
			resources.ApplyResources(this.lblLastDoseDate, "lblLastDoseDate");
			this.lblLastDoseDate.ForeColor = System.Drawing.Color.RoyalBlue;
			this.lblLastDoseDate.IsDataLabel = false;
			this.lblLastDoseDate.Name = "lblLastDoseDate";
			this.lblLastDoseDate.Required = false;
			// 
			// nLabel4
			// 
			this.nLabel4.AssociatedLabel = null;
			resources.ApplyResources(this.nLabel4, "nLabel4");
			this.nLabel4.IsDataLabel = false;
			this.nLabel4.Name = "nLabel4";
			this.nLabel4.Required = false;
			// 
			// lblAverageDailyDose
			// 
			this.lblAverageDailyDose.AssociatedLabel = null;
			resources.ApplyResources(this.lblAverageDailyDose, "lblAverageDailyDose");
			this.lblAverageDailyDose.ForeColor = System.Drawing.Color.RoyalBlue;
			this.lblAverageDailyDose.IsDataLabel = false;
			this.lblAverageDailyDose.Name = "lblAverageDailyDose";
			this.lblAverageDailyDose.Required = false;
			// 
			// lblLastTakeOnDate
			// 
			this.lblLastTakeOnDate.AssociatedLabel = null;
			resources.ApplyResources(this.lblLastTakeOnDate, "lblLastTakeOnDate");
			this.lblLastTakeOnDate.ForeColor = System.Drawing.Color.RoyalBlue;
			this.lblLastTakeOnDate.IsDataLabel = false;
			this.lblLastTakeOnDate.Name = "lblLastTakeOnDate";
			this.lblLastTakeOnDate.Required = false;
			// 
			// nLabel11
			// 
			this.nLabel11.AssociatedLabel = null;
			resources.ApplyResources(this.nLabel11, "nLabel11");
			this.nLabel11.IsDataLabel = false;
			this.nLabel11.Name = "nLabel11";
			this.nLabel11.Required = false;
			// 
			// TCInfo
			// 
			this.TCInfo.Controls.Add(this.tabPhoto);
			this.TCInfo.Controls.Add(this.tabInformation);
			this.TCInfo.Controls.Add(this.tabDoseSummary);
			this.TCInfo.Controls.Add(this.tabExceptionSummary);
			this.TCInfo.Controls.Add(this.tabCollectingParty);
			resources.ApplyResources(this.TCInfo, "TCInfo");
			this.TCInfo.Name = "TCInfo";
			this.TCInfo.SelectedIndex = 0;
			this.TCInfo.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.TCInfo_Selecting);
			// 
			// tabPhoto
			// 
			this.tabPhoto.Controls.Add(this.lblHeight);
			this.tabPhoto.Controls.Add(this.lblWeight);
			this.tabPhoto.Controls.Add(this.lblEyeColor);
			this.tabPhoto.Controls.Add(this.lblHairColor);
			this.tabPhoto.Controls.Add(this.txtPhysicalDescription);
			this.tabPhoto.Controls.Add(this.lblOtherInfo);
			this.tabPhoto.Controls.Add(this.lblWeightDisplay);
			this.tabPhoto.Controls.Add(this.lblHairColorDisplay);
			this.tabPhoto.Controls.Add(this.lblEyeColorDisplay);
			this.tabPhoto.Controls.Add(this.lblHeightDisplay);
			this.tabPhoto.Controls.Add(this.picPatientPhoto);
			resources.ApplyResources(this.tabPhoto, "tabPhoto");
			this.tabPhoto.Name = "tabPhoto";
			this.tabPhoto.UseVisualStyleBackColor = true;
			// 
			// lblHeight
			// 
			this.lblHeight.AssociatedLabel = null;
			resources.ApplyResources(this.lblHeight, "lblHeight");
			this.lblHeight.ForeColor = System.Drawing.Color.RoyalBlue;
			this.lblHeight.IsDataLabel = false;
			this.lblHeight.Name = "lblHeight";
			this.lblHeight.Required = false;
			// 
			// lblWeight
			// 
			this.lblWeight.AssociatedLabel = null;
			resources.ApplyResources(this.lblWeight, "lblWeight");
			this.lblWeight.ForeColor = System.Drawing.Color.RoyalBlue;
			this.lblWeight.IsDataLabel = false;
			this.lblWeight.Name = "lblWeight";
			this.lblWeight.Required = false;
			// 
			// lblEyeColor
			// 
			this.lblEyeColor.AssociatedLabel = null;
			this.lblEyeColor.ForeColor = System.Drawing.Color.RoyalBlue;
			resources.ApplyResources(this.lblEyeColor, "lblEyeColor");
			this.lblEyeColor.IsDataLabel = false;
			this.lblEyeColor.Name = "lblEyeColor";
			this.lblEyeColor.Required = false;
			// 
			// lblHairColor
			// 
			this.lblHairColor.AssociatedLabel = null;
			this.lblHairColor.ForeColor = System.Drawing.Color.RoyalBlue;
			resources.ApplyResources(this.lblHairColor, "lblHairColor");
			this.lblHairColor.IsDataLabel = false;
			this.lblHairColor.Name = "lblHairColor";
			this.lblHairColor.Required = false;
			// 
			// txtPhysicalDescription
			// 
			((NSimpleTextBox)(this.txtPhysicalDescription)).AssociatedLabel = null;
			resources.ApplyResources(this.txtPhysicalDescription, "txtPhysicalDescription");
			this.txtPhysicalDescription.HiddenText = "";
			((NSimpleTextBox)(this.txtPhysicalDescription)).IsDirty = false;
			this.txtPhysicalDescription.Name = "txtPhysicalDescription";
			this.txtPhysicalDescription.ReadOnly = true;
			((NSimpleTextBox)(this.txtPhysicalDescription)).Required = false;
			((AYTTextBox)(this.txtPhysicalDescription)).ShowCutCopyPasteContextMenu = false;
			this.txtPhysicalDescription.TabStop = false;
			((NSimpleTextBox)(this.txtPhysicalDescription)).TextBoxType = NSimpleTextBox.Type.MultiLine;
			((AYTTextBox)(this.txtPhysicalDescription)).UnderlineYOffset = 0;
			// 
			// lblOtherInfo
			// 
			this.lblOtherInfo.AssociatedLabel = null;
			resources.ApplyResources(this.lblOtherInfo, "lblOtherInfo");
			this.lblOtherInfo.IsDataLabel = false;
			this.lblOtherInfo.Name = "lblOtherInfo";
			this.lblOtherInfo.Required = false;
			// 
			// lblWeightDisplay
			// 
			this.lblWeightDisplay.AssociatedLabel = null;
			resources.ApplyResources(this.lblWeightDisplay, "lblWeightDisplay");
			this.lblWeightDisplay.IsDataLabel = false;
			this.lblWeightDisplay.Name = "lblWeightDisplay";
			this.lblWeightDisplay.Required = false;
			// 
			// lblHairColorDisplay
			// 
			this.lblHairColorDisplay.AssociatedLabel = null;
			resources.ApplyResources(this.lblHairColorDisplay, "lblHairColorDisplay");
			this.lblHairColorDisplay.IsDataLabel = false;
			this.lblHairColorDisplay.Name = "lblHairColorDisplay";
			this.lblHairColorDisplay.Required = false;
			// 
			// lblEyeColorDisplay
			// 
			this.lblEyeColorDisplay.AssociatedLabel = null;
			resources.ApplyResources(this.lblEyeColorDisplay, "lblEyeColorDisplay");
			this.lblEyeColorDisplay.IsDataLabel = false;
			this.lblEyeColorDisplay.Name = "lblEyeColorDisplay";
			this.lblEyeColorDisplay.Required = false;
			// 
			// lblHeightDisplay
			// 
			this.lblHeightDisplay.AssociatedLabel = null;
			resources.ApplyResources(this.lblHeightDisplay, "lblHeightDisplay");
			this.lblHeightDisplay.IsDataLabel = false;
			this.lblHeightDisplay.Name = "lblHeightDisplay";
			this.lblHeightDisplay.Required = false;
			// 
			// picPatientPhoto
			// 
			resources.ApplyResources(this.picPatientPhoto, "picPatientPhoto");
			this.picPatientPhoto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.picPatientPhoto.Name = "picPatientPhoto";
			this.picPatientPhoto.TabStop = false;
			// 
			// tabInformation
			// 
			this.tabInformation.Controls.Add(this.grpPaymentInformation);
			this.tabInformation.Controls.Add(this.nGroupBox2);
			this.tabInformation.Controls.Add(this.grpDosingInformation);
			this.tabInformation.Controls.Add(this.ngrpboxCounselor);
			resources.ApplyResources(this.tabInformation, "tabInformation");
			this.tabInformation.Name = "tabInformation";
			this.tabInformation.UseVisualStyleBackColor = true;
			// 
			// grpPaymentInformation
			// 
			this.grpPaymentInformation.AssociatedLabel = null;
			this.grpPaymentInformation.CanGrowHorizontally = false;
			this.grpPaymentInformation.CanGrowVertically = false;
			this.grpPaymentInformation.Controls.Add(this.lblRecPmt);
			this.grpPaymentInformation.Controls.Add(this.lblRecPmtLbl);
			this.grpPaymentInformation.Controls.Add(this.nLabel37);
			this.grpPaymentInformation.Controls.Add(this.lblCurrentBalance);
			this.grpPaymentInformation.Controls.Add(this.lblChargeOnDisplay);
			this.grpPaymentInformation.Controls.Add(this.lblChargeOn);
			this.grpPaymentInformation.Controls.Add(this.nLabel33);
			this.grpPaymentInformation.Controls.Add(this.lbl3rdParty);
			this.grpPaymentInformation.Controls.Add(this.nLabel29);
			this.grpPaymentInformation.Controls.Add(this.lblChargeOption);
			this.grpPaymentInformation.Controls.Add(this.nLabel27);
			this.grpPaymentInformation.Controls.Add(this.lblPatientCharge);
			resources.ApplyResources(this.grpPaymentInformation, "grpPaymentInformation");
			this.grpPaymentInformation.FixedHeight = 0D;
			this.grpPaymentInformation.FixedWidth = 0D;
			this.grpPaymentInformation.HeightFactor = 1D;
			this.grpPaymentInformation.Name = "grpPaymentInformation";
			this.grpPaymentInformation.Required = false;
			this.grpPaymentInformation.TabStop = false;
			this.grpPaymentInformation.WidthFactor = 1D;
			// 
			// lblRecPmt
			// 
			this.lblRecPmt.AssociatedLabel = null;
			resources.ApplyResources(this.lblRecPmt, "lblRecPmt");
			this.lblRecPmt.IsDataLabel = false;
			this.lblRecPmt.Name = "lblRecPmt";
			this.lblRecPmt.Required = false;
			// 
			// lblRecPmtLbl
			// 
			this.lblRecPmtLbl.AssociatedLabel = null;
			resources.ApplyResources(this.lblRecPmtLbl, "lblRecPmtLbl");
			this.lblRecPmtLbl.IsDataLabel = false;
			this.lblRecPmtLbl.Name = "lblRecPmtLbl";
			this.lblRecPmtLbl.Required = false;
			// 
			// nLabel37
			// 
			this.nLabel37.AssociatedLabel = null;
			resources.ApplyResources(this.nLabel37, "nLabel37");
			this.nLabel37.IsDataLabel = false;
			this.nLabel37.Name = "nLabel37";
			this.nLabel37.Required = false;
			// 
			// lblCurrentBalance
			// 
			this.lblCurrentBalance.AssociatedLabel = null;
			this.lblCurrentBalance.ForeColor = System.Drawing.Color.RoyalBlue;
			resources.ApplyResources(this.lblCurrentBalance, "lblCurrentBalance");
			this.lblCurrentBalance.IsDataLabel = false;
			this.lblCurrentBalance.Name = "lblCurrentBalance";
			this.lblCurrentBalance.Required = false;
			// 
			// lblChargeOnDisplay
			// 
			this.lblChargeOnDisplay.AssociatedLabel = null;
			resources.ApplyResources(this.lblChargeOnDisplay, "lblChargeOnDisplay");
			this.lblChargeOnDisplay.IsDataLabel = false;
			this.lblChargeOnDisplay.Name = "lblChargeOnDisplay";
			this.lblChargeOnDisplay.Required = false;
			// 
			// lblChargeOn
			// 
			this.lblChargeOn.AssociatedLabel = null;
			resources.ApplyResources(this.lblChargeOn, "lblChargeOn");
			this.lblChargeOn.ForeColor = System.Drawing.Color.RoyalBlue;
			this.lblChargeOn.IsDataLabel = false;
			this.lblChargeOn.Name = "lblChargeOn";
			this.lblChargeOn.Required = false;
			// 
			// nLabel33
			// 
			this.nLabel33.AssociatedLabel = null;
			resources.ApplyResources(this.nLabel33, "nLabel33");
			this.nLabel33.IsDataLabel = false;
			this.nLabel33.Name = "nLabel33";
			this.nLabel33.Required = false;
			// 
			// lbl3rdParty
			// 
			this.lbl3rdParty.AssociatedLabel = null;
			resources.ApplyResources(this.lbl3rdParty, "lbl3rdParty");
			this.lbl3rdParty.ForeColor = System.Drawing.Color.RoyalBlue;
			this.lbl3rdParty.IsDataLabel = false;
			this.lbl3rdParty.Name = "lbl3rdParty";
			this.lbl3rdParty.Required = false;
			// 
			// nLabel29
			// 
			this.nLabel29.AssociatedLabel = null;
			resources.ApplyResources(this.nLabel29, "nLabel29");
			this.nLabel29.IsDataLabel = false;
			this.nLabel29.Name = "nLabel29";
			this.nLabel29.Required = false;
			// 
			// lblChargeOption
			// 
			this.lblChargeOption.AssociatedLabel = null;
			resources.ApplyResources(this.lblChargeOption, "lblChargeOption");
			this.lblChargeOption.ForeColor = System.Drawing.Color.RoyalBlue;
			this.lblChargeOption.IsDataLabel = false;
			this.lblChargeOption.Name = "lblChargeOption";
			this.lblChargeOption.Required = false;
			// 
			// nLabel27
			// 
			this.nLabel27.AssociatedLabel = null;
			resources.ApplyResources(this.nLabel27, "nLabel27");
			this.nLabel27.IsDataLabel = false;
			this.nLabel27.Name = "nLabel27";
			this.nLabel27.Required = false;
			// 
			// lblPatientCharge
			// 
			this.lblPatientCharge.AssociatedLabel = null;
			resources.ApplyResources(this.lblPatientCharge, "lblPatientCharge");
			this.lblPatientCharge.ForeColor = System.Drawing.Color.RoyalBlue;
			this.lblPatientCharge.IsDataLabel = false;
			this.lblPatientCharge.Name = "lblPatientCharge";
			this.lblPatientCharge.Required = false;
			// 
			// nGroupBox2
			// 
			this.nGroupBox2.AssociatedLabel = null;
			this.nGroupBox2.CanGrowHorizontally = false;
			this.nGroupBox2.CanGrowVertically = false;
			this.nGroupBox2.Controls.Add(this.lblDueBackIn);
			this.nGroupBox2.Controls.Add(this.lblDosingSchedule);
			this.nGroupBox2.Controls.Add(this.nlabel50);
			this.nGroupBox2.Controls.Add(this.chkMonday);
			this.nGroupBox2.Controls.Add(this.chkTuesday);
			this.nGroupBox2.Controls.Add(this.chkSunday);
			this.nGroupBox2.Controls.Add(this.chkWednesday);
			this.nGroupBox2.Controls.Add(this.chkSaturday);
			this.nGroupBox2.Controls.Add(this.chkThursday);
			this.nGroupBox2.Controls.Add(this.chkFriday);
			this.nGroupBox2.Controls.Add(this.nLabel30);
			this.nGroupBox2.Controls.Add(this.nLabel32);
			resources.ApplyResources(this.nGroupBox2, "nGroupBox2");
			this.nGroupBox2.FixedHeight = 0D;
			this.nGroupBox2.FixedWidth = 0D;
			this.nGroupBox2.HeightFactor = 1D;
			this.nGroupBox2.Name = "nGroupBox2";
			this.nGroupBox2.Required = false;
			this.nGroupBox2.TabStop = false;
			this.nGroupBox2.WidthFactor = 1D;
			// 
			// lblDueBackIn
			// 
			this.lblDueBackIn.AssociatedLabel = null;
			resources.ApplyResources(this.lblDueBackIn, "lblDueBackIn");
			this.lblDueBackIn.ForeColor = System.Drawing.Color.RoyalBlue;
			this.lblDueBackIn.IsDataLabel = false;
			this.lblDueBackIn.Name = "lblDueBackIn";
			this.lblDueBackIn.Required = false;
			// 
			// lblDosingSchedule
			// 
			this.lblDosingSchedule.AssociatedLabel = null;
			resources.ApplyResources(this.lblDosingSchedule, "lblDosingSchedule");
			this.lblDosingSchedule.ForeColor = System.Drawing.Color.RoyalBlue;
			this.lblDosingSchedule.IsDataLabel = false;
			this.lblDosingSchedule.Name = "lblDosingSchedule";
			this.lblDosingSchedule.Required = false;
			// 
			// nlabel50
			// 
			this.nlabel50.AssociatedLabel = null;
			resources.ApplyResources(this.nlabel50, "nlabel50");
			this.nlabel50.IsDataLabel = false;
			this.nlabel50.Name = "nlabel50";
			this.nlabel50.Required = false;
			// 
			// chkMonday
			// 
			this.chkMonday.AssociatedLabel = null;
			resources.ApplyResources(this.chkMonday, "chkMonday");
			this.chkMonday.IsDirty = false;
			this.chkMonday.Name = "chkMonday";
			this.chkMonday.Required = false;
			this.chkMonday.UseVisualStyleBackColor = true;
			// 
			// chkTuesday
			// 
			this.chkTuesday.AssociatedLabel = null;
			resources.ApplyResources(this.chkTuesday, "chkTuesday");
			this.chkTuesday.IsDirty = false;
			this.chkTuesday.Name = "chkTuesday";
			this.chkTuesday.Required = false;
			this.chkTuesday.UseVisualStyleBackColor = true;
			// 
			// chkSunday
			// 
			this.chkSunday.AssociatedLabel = null;
			resources.ApplyResources(this.chkSunday, "chkSunday");
			this.chkSunday.IsDirty = false;
			this.chkSunday.Name = "chkSunday";
			this.chkSunday.Required = false;
			this.chkSunday.UseVisualStyleBackColor = true;
			// 
			// chkWednesday
			// 
			this.chkWednesday.AssociatedLabel = null;
			resources.ApplyResources(this.chkWednesday, "chkWednesday");
			this.chkWednesday.IsDirty = false;
			this.chkWednesday.Name = "chkWednesday";
			this.chkWednesday.Required = false;
			this.chkWednesday.UseVisualStyleBackColor = true;
			// 
			// chkSaturday
			// 
			this.chkSaturday.AssociatedLabel = null;
			resources.ApplyResources(this.chkSaturday, "chkSaturday");
			this.chkSaturday.IsDirty = false;
			this.chkSaturday.Name = "chkSaturday";
			this.chkSaturday.Required = false;
			this.chkSaturday.UseVisualStyleBackColor = true;
			// 
			// chkThursday
			// 
			this.chkThursday.AssociatedLabel = null;
			resources.ApplyResources(this.chkThursday, "chkThursday");
			this.chkThursday.IsDirty = false;
			this.chkThursday.Name = "chkThursday";
			this.chkThursday.Required = false;
			this.chkThursday.UseVisualStyleBackColor = true;
			// 
			// chkFriday
			// 
			this.chkFriday.AssociatedLabel = null;
			resources.ApplyResources(this.chkFriday, "chkFriday");
			this.chkFriday.IsDirty = false;
			this.chkFriday.Name = "chkFriday";
			this.chkFriday.Required = false;
			this.chkFriday.UseVisualStyleBackColor = true;
			// 
			// nLabel30
			// 
			this.nLabel30.AssociatedLabel = null;
			resources.ApplyResources(this.nLabel30, "nLabel30");
			this.nLabel30.IsDataLabel = false;
			this.nLabel30.Name = "nLabel30";
			this.nLabel30.Required = false;
			// 
			// nLabel32
			// 
			this.nLabel32.AssociatedLabel = null;
			resources.ApplyResources(this.nLabel32, "nLabel32");
			this.nLabel32.IsDataLabel = false;
			this.nLabel32.Name = "nLabel32";
			this.nLabel32.Required = false;
			// 
			// grpDosingInformation
			// 
			this.grpDosingInformation.AssociatedLabel = null;
			this.grpDosingInformation.CanGrowHorizontally = false;
			this.grpDosingInformation.CanGrowVertically = false;
			this.grpDosingInformation.Controls.Add(this.nLabel28);
			this.grpDosingInformation.Controls.Add(this.lblCurrentPhaseLevel);
			this.grpDosingInformation.Controls.Add(this.nLabel36);
			this.grpDosingInformation.Controls.Add(this.lblMaxDose);
			this.grpDosingInformation.Controls.Add(this.lblBlindDosing);
			this.grpDosingInformation.Controls.Add(this.nLabel39);
			resources.ApplyResources(this.grpDosingInformation, "grpDosingInformation");
			this.grpDosingInformation.FixedHeight = 0D;
			this.grpDosingInformation.FixedWidth = 0D;
			this.grpDosingInformation.HeightFactor = 1D;
			this.grpDosingInformation.Name = "grpDosingInformation";
			this.grpDosingInformation.Required = false;
			this.grpDosingInformation.TabStop = false;
			this.grpDosingInformation.WidthFactor = 1D;
			// 
			// nLabel28
			// 
			this.nLabel28.AssociatedLabel = null;
			resources.ApplyResources(this.nLabel28, "nLabel28");
			this.nLabel28.IsDataLabel = false;
			this.nLabel28.Name = "nLabel28";
			this.nLabel28.Required = false;
			// 
			// lblCurrentPhaseLevel
			// 
			this.lblCurrentPhaseLevel.AssociatedLabel = null;
			resources.ApplyResources(this.lblCurrentPhaseLevel, "lblCurrentPhaseLevel");
			this.lblCurrentPhaseLevel.ForeColor = System.Drawing.Color.Red;
			this.lblCurrentPhaseLevel.IsDataLabel = false;
			this.lblCurrentPhaseLevel.Name = "lblCurrentPhaseLevel";
			this.lblCurrentPhaseLevel.Required = false;
			// 
			// nLabel36
			// 
			this.nLabel36.AssociatedLabel = null;
			resources.ApplyResources(this.nLabel36, "nLabel36");
			this.nLabel36.IsDataLabel = false;
			this.nLabel36.Name = "nLabel36";
			this.nLabel36.Required = false;
			// 
			// lblMaxDose
			// 
			this.lblMaxDose.AssociatedLabel = null;
			resources.ApplyResources(this.lblMaxDose, "lblMaxDose");
			this.lblMaxDose.ForeColor = System.Drawing.Color.Red;
			this.lblMaxDose.IsDataLabel = false;
			this.lblMaxDose.Name = "lblMaxDose";
			this.lblMaxDose.Required = false;
			// 
			// lblBlindDosing
			// 
			this.lblBlindDosing.AssociatedLabel = null;
			resources.ApplyResources(this.lblBlindDosing, "lblBlindDosing");
			this.lblBlindDosing.ForeColor = System.Drawing.Color.Red;
			this.lblBlindDosing.IsDataLabel = false;
			this.lblBlindDosing.Name = "lblBlindDosing";
			this.lblBlindDosing.Required = false;
			// 
			// nLabel39
			// 
			this.nLabel39.AssociatedLabel = null;
			resources.ApplyResources(this.nLabel39, "nLabel39");
			this.nLabel39.IsDataLabel = false;
			this.nLabel39.Name = "nLabel39";
			this.nLabel39.Required = false;
			// 
			// ngrpboxCounselor
			// 
			this.ngrpboxCounselor.AssociatedLabel = null;
			this.ngrpboxCounselor.CanGrowHorizontally = false;
			this.ngrpboxCounselor.CanGrowVertically = false;
			this.ngrpboxCounselor.Controls.Add(this.nLabel9);
			this.ngrpboxCounselor.Controls.Add(this.lblModality);
			this.ngrpboxCounselor.Controls.Add(this.lblBirthDate);
			this.ngrpboxCounselor.Controls.Add(this.nLabel12);
			this.ngrpboxCounselor.Controls.Add(this.nLabel34);
			this.ngrpboxCounselor.Controls.Add(this.lblCounselor);
			resources.ApplyResources(this.ngrpboxCounselor, "ngrpboxCounselor");
			this.ngrpboxCounselor.FixedHeight = 0D;
			this.ngrpboxCounselor.FixedWidth = 0D;
			this.ngrpboxCounselor.HeightFactor = 1D;
			this.ngrpboxCounselor.Name = "ngrpboxCounselor";
			this.ngrpboxCounselor.Required = false;
			this.ngrpboxCounselor.TabStop = false;
			this.ngrpboxCounselor.WidthFactor = 1D;
			// 
			// nLabel9
			// 
			this.nLabel9.AssociatedLabel = null;
			resources.ApplyResources(this.nLabel9, "nLabel9");
			this.nLabel9.IsDataLabel = false;
			this.nLabel9.Name = "nLabel9";
			this.nLabel9.Required = false;
			// 
			// lblModality
			// 
			this.lblModality.AssociatedLabel = null;
			resources.ApplyResources(this.lblModality, "lblModality");
			this.lblModality.ForeColor = System.Drawing.Color.RoyalBlue;
			this.lblModality.IsDataLabel = false;
			this.lblModality.Name = "lblModality";
			this.lblModality.Required = false;
			// 
			// lblBirthDate
			// 
			this.lblBirthDate.AssociatedLabel = null;
			resources.ApplyResources(this.lblBirthDate, "lblBirthDate");
			this.lblBirthDate.ForeColor = System.Drawing.Color.RoyalBlue;
			this.lblBirthDate.IsDataLabel = false;
			this.lblBirthDate.Name = "lblBirthDate";
			this.lblBirthDate.Required = false;
			// 
			// nLabel12
			// 
			this.nLabel12.AssociatedLabel = null;
			resources.ApplyResources(this.nLabel12, "nLabel12");
			this.nLabel12.IsDataLabel = false;
			this.nLabel12.Name = "nLabel12";
			this.nLabel12.Required = false;
			// 
			// nLabel34
			// 
			this.nLabel34.AssociatedLabel = null;
			resources.ApplyResources(this.nLabel34, "nLabel34");
			this.nLabel34.IsDataLabel = false;
			this.nLabel34.Name = "nLabel34";
			this.nLabel34.Required = false;
			// 
			// lblCounselor
			// 
			this.lblCounselor.AssociatedLabel = null;
			resources.ApplyResources(this.lblCounselor, "lblCounselor");
			this.lblCounselor.ForeColor = System.Drawing.Color.RoyalBlue;
			this.lblCounselor.IsDataLabel = false;
			this.lblCounselor.Name = "lblCounselor";
			this.lblCounselor.Required = false;
			// 
			// tabDoseSummary
			// 
			this.tabDoseSummary.Controls.Add(this.ctrlDosingSummary);
			resources.ApplyResources(this.tabDoseSummary, "tabDoseSummary");
			this.tabDoseSummary.Name = "tabDoseSummary";
			this.tabDoseSummary.UseVisualStyleBackColor = true;
			// 
			// ctrlDosingSummary
			// 
			this.ctrlDosingSummary.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.ctrlDosingSummary, "ctrlDosingSummary");
			this.ctrlDosingSummary.Name = "ctrlDosingSummary";
			// 
			// tabExceptionSummary
			// 
			this.tabExceptionSummary.Controls.Add(this.nblbExceptionSummaryText);
			this.tabExceptionSummary.Controls.Add(this.nLabel19);
			this.tabExceptionSummary.Controls.Add(this.lblExceptionDaysEarly);
			this.tabExceptionSummary.Controls.Add(this.nLabel13);
			this.tabExceptionSummary.Controls.Add(this.lblExceptionDateEarly);
			this.tabExceptionSummary.Controls.Add(this.lblReturnedEarlyMesg);
			resources.ApplyResources(this.tabExceptionSummary, "tabExceptionSummary");
			this.tabExceptionSummary.Name = "tabExceptionSummary";
			this.tabExceptionSummary.UseVisualStyleBackColor = true;
			// 
			// nblbExceptionSummaryText
			// 
			this.nblbExceptionSummaryText.AssociatedLabel = null;
			resources.ApplyResources(this.nblbExceptionSummaryText, "nblbExceptionSummaryText");
			this.nblbExceptionSummaryText.IsDataLabel = false;
			this.nblbExceptionSummaryText.Name = "nblbExceptionSummaryText";
			this.nblbExceptionSummaryText.Required = false;
			// 
			// nLabel19
			// 
			this.nLabel19.AssociatedLabel = null;
			resources.ApplyResources(this.nLabel19, "nLabel19");
			this.nLabel19.IsDataLabel = false;
			this.nLabel19.Name = "nLabel19";
			this.nLabel19.Required = false;
			// 
			// lblExceptionDaysEarly
			// 
			this.lblExceptionDaysEarly.AssociatedLabel = null;
			resources.ApplyResources(this.lblExceptionDaysEarly, "lblExceptionDaysEarly");
			this.lblExceptionDaysEarly.ForeColor = System.Drawing.Color.Red;
			this.lblExceptionDaysEarly.IsDataLabel = false;
			this.lblExceptionDaysEarly.Name = "lblExceptionDaysEarly";
			this.lblExceptionDaysEarly.Required = false;
			// 
			// nLabel13
			// 
			this.nLabel13.AssociatedLabel = null;
			resources.ApplyResources(this.nLabel13, "nLabel13");
			this.nLabel13.IsDataLabel = false;
			this.nLabel13.Name = "nLabel13";
			this.nLabel13.Required = false;
			// 
			// lblExceptionDateEarly
			// 
			this.lblExceptionDateEarly.AssociatedLabel = null;
			resources.ApplyResources(this.lblExceptionDateEarly, "lblExceptionDateEarly");
			this.lblExceptionDateEarly.ForeColor = System.Drawing.Color.Red;
			this.lblExceptionDateEarly.IsDataLabel = false;
			this.lblExceptionDateEarly.Name = "lblExceptionDateEarly";
			this.lblExceptionDateEarly.Required = false;
			// 
			// lblReturnedEarlyMesg
			// 
			this.lblReturnedEarlyMesg.AssociatedLabel = null;
			resources.ApplyResources(this.lblReturnedEarlyMesg, "lblReturnedEarlyMesg");
			this.lblReturnedEarlyMesg.IsDataLabel = false;
			this.lblReturnedEarlyMesg.Name = "lblReturnedEarlyMesg";
			this.lblReturnedEarlyMesg.Required = false;
			// 
			// tabCollectingParty
			// 
			this.tabCollectingParty.Controls.Add(this.grpCollectingParty);
			resources.ApplyResources(this.tabCollectingParty, "tabCollectingParty");
			this.tabCollectingParty.Name = "tabCollectingParty";
			this.tabCollectingParty.UseVisualStyleBackColor = true;
			// 
			// grpCollectingParty
			// 
			this.grpCollectingParty.AssociatedLabel = null;
			this.grpCollectingParty.CanGrowHorizontally = false;
			this.grpCollectingParty.CanGrowVertically = false;
			this.grpCollectingParty.Controls.Add(this.cboCollector);
			this.grpCollectingParty.Controls.Add(this.lblCollector);
			this.grpCollectingParty.Controls.Add(this.cboCollectedBy);
			this.grpCollectingParty.Controls.Add(this.btnAddInfo);
			this.grpCollectingParty.Controls.Add(this.txtIDNumber);
			this.grpCollectingParty.Controls.Add(this.lblIDNumber);
			this.grpCollectingParty.Controls.Add(this.cboIDType);
			this.grpCollectingParty.Controls.Add(this.lblIDType);
			this.grpCollectingParty.Controls.Add(this.chkIDSeen);
			this.grpCollectingParty.Controls.Add(this.lblIDSeen);
			this.grpCollectingParty.Controls.Add(this.chkIDRequested);
			this.grpCollectingParty.Controls.Add(this.lblIDRequested);
			this.grpCollectingParty.Controls.Add(this.lblCollectedBy);
			this.grpCollectingParty.FixedHeight = 0D;
			this.grpCollectingParty.FixedWidth = 0D;
			this.grpCollectingParty.HeightFactor = 1D;
			resources.ApplyResources(this.grpCollectingParty, "grpCollectingParty");
			this.grpCollectingParty.Name = "grpCollectingParty";
			this.grpCollectingParty.Required = false;
			this.grpCollectingParty.TabStop = false;
			this.grpCollectingParty.WidthFactor = 1D;
			// 
			// cboCollector
			// 
			this.cboCollector.AssociatedLabel = this.lblCollector;
			this.cboCollector.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboCollector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboCollector.FormattingEnabled = true;
			this.cboCollector.IsDirty = false;
			resources.ApplyResources(this.cboCollector, "cboCollector");
			this.cboCollector.Name = "cboCollector";
			this.cboCollector.Required = false;
			// 
			// lblCollector
			// 
			this.lblCollector.AssociatedLabel = null;
			resources.ApplyResources(this.lblCollector, "lblCollector");
			this.lblCollector.IsDataLabel = false;
			this.lblCollector.Name = "lblCollector";
			this.lblCollector.Required = false;
			// 
			// cboCollectedBy
			// 
			this.cboCollectedBy.AssociatedLabel = this.lblCollectedBy;
			this.cboCollectedBy.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboCollectedBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboCollectedBy.FormattingEnabled = true;
			this.cboCollectedBy.IsDirty = false;
			resources.ApplyResources(this.cboCollectedBy, "cboCollectedBy");
			this.cboCollectedBy.Name = "cboCollectedBy";
			this.cboCollectedBy.Required = false;
			this.cboCollectedBy.SelectedIndexChanged += new System.EventHandler(this.cboCollectedBy_SelectedIndexChanged);
			// 
			// lblCollectedBy
			// 
			this.lblCollectedBy.AssociatedLabel = null;
			resources.ApplyResources(this.lblCollectedBy, "lblCollectedBy");
			this.lblCollectedBy.IsDataLabel = false;
			this.lblCollectedBy.Name = "lblCollectedBy";
			this.lblCollectedBy.Required = false;
			// 
			// btnAddInfo
			// 
			this.btnAddInfo.AssociatedLabel = null;
			this.btnAddInfo.AssociatedMenuName = null;
			this.btnAddInfo.ButtonFunction = NButton.ButtonType.Normal;
			resources.ApplyResources(this.btnAddInfo, "btnAddInfo");
			this.btnAddInfo.Name = "btnAddInfo";
			this.btnAddInfo.Required = false;
			this.btnAddInfo.UseVisualStyleBackColor = true;
			this.btnAddInfo.Click += new System.EventHandler(this.btnAddInfo_Click);
			// 
			// txtIDNumber
			// 
			((NSimpleTextBox)(this.txtIDNumber)).AssociatedLabel = this.lblIDNumber;
			resources.ApplyResources(this.txtIDNumber, "txtIDNumber");
			this.txtIDNumber.HiddenText = "";
			((NSimpleTextBox)(this.txtIDNumber)).IsDirty = false;
			this.txtIDNumber.Name = "txtIDNumber";
			((NSimpleTextBox)(this.txtIDNumber)).Required = false;
			((AYTTextBox)(this.txtIDNumber)).ShowCutCopyPasteContextMenu = false;
			((NSimpleTextBox)(this.txtIDNumber)).TextBoxType = NSimpleTextBox.Type.MultiLine;
			((AYTTextBox)(this.txtIDNumber)).UnderlineYOffset = 0;
			// 
			// lblIDNumber
			// 
			this.lblIDNumber.AssociatedLabel = null;
			resources.ApplyResources(this.lblIDNumber, "lblIDNumber");
			this.lblIDNumber.IsDataLabel = false;
			this.lblIDNumber.Name = "lblIDNumber";
			this.lblIDNumber.Required = false;
			// 
			// cboIDType
			// 
			this.cboIDType.AssociatedLabel = this.lblIDType;
			this.cboIDType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboIDType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboIDType.FormattingEnabled = true;
			this.cboIDType.IsDirty = false;
			resources.ApplyResources(this.cboIDType, "cboIDType");
			this.cboIDType.Name = "cboIDType";
			this.cboIDType.Required = false;
			this.cboIDType.SelectedIndexChanged += new System.EventHandler(this.cboIDType_SelectedIndexChanged_1);
			// 
			// lblIDType
			// 
			this.lblIDType.AssociatedLabel = null;
			resources.ApplyResources(this.lblIDType, "lblIDType");
			this.lblIDType.IsDataLabel = false;
			this.lblIDType.Name = "lblIDType";
			this.lblIDType.Required = false;
			// 
			// chkIDSeen
			// 
			this.chkIDSeen.AssociatedLabel = this.lblIDSeen;
			resources.ApplyResources(this.chkIDSeen, "chkIDSeen");
			this.chkIDSeen.IsDirty = false;
			this.chkIDSeen.Name = "chkIDSeen";
			this.chkIDSeen.Required = false;
			this.chkIDSeen.UseVisualStyleBackColor = true;
			this.chkIDSeen.CheckedChanged += new System.EventHandler(this.chkIDSeen_CheckedChanged);
			// 
			// lblIDSeen
			// 
			this.lblIDSeen.AssociatedLabel = null;
			resources.ApplyResources(this.lblIDSeen, "lblIDSeen");
			this.lblIDSeen.IsDataLabel = false;
			this.lblIDSeen.Name = "lblIDSeen";
			this.lblIDSeen.Required = false;
			// 
			// chkIDRequested
			// 
			this.chkIDRequested.AssociatedLabel = this.lblIDRequested;
			resources.ApplyResources(this.chkIDRequested, "chkIDRequested");
			this.chkIDRequested.IsDirty = false;
			this.chkIDRequested.Name = "chkIDRequested";
			this.chkIDRequested.Required = false;
			this.chkIDRequested.UseVisualStyleBackColor = true;
			// 
			// lblIDRequested
			// 
			this.lblIDRequested.AssociatedLabel = null;
			resources.ApplyResources(this.lblIDRequested, "lblIDRequested");
			this.lblIDRequested.IsDataLabel = false;
			this.lblIDRequested.Name = "lblIDRequested";
			this.lblIDRequested.Required = false;
			// 
			// TCDosePatient
			// 
			resources.ApplyResources(this.TCDosePatient, "TCDosePatient");
			this.TCDosePatient.Controls.Add(this.tabDosing);
			this.TCDosePatient.Controls.Add(this.tabCDB);
			this.TCDosePatient.Multiline = true;
			this.TCDosePatient.Name = "TCDosePatient";
			this.TCDosePatient.SelectedIndex = 0;
			this.TCDosePatient.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.TCDosePatient_Selecting);
			// 
			// btnClose
			// 
			this.btnClose.AssociatedLabel = null;
			this.btnClose.AssociatedMenuName = null;
			this.btnClose.ButtonFunction = NButton.ButtonType.Normal;
			resources.ApplyResources(this.btnClose, "btnClose");
			this.btnClose.Name = "btnClose";
			this.btnClose.Required = false;
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// chkSkipZingPumping
			// 
			this.chkSkipZingPumping.AssociatedLabel = null;
			resources.ApplyResources(this.chkSkipZingPumping, "chkSkipZingPumping");
			this.chkSkipZingPumping.IsDirty = false;
			this.chkSkipZingPumping.Name = "chkSkipZingPumping";
			this.chkSkipZingPumping.Required = false;
			this.chkSkipZingPumping.UseVisualStyleBackColor = true;
			// 
			// DosePatientRx
			// 
			this.BackColor = System.Drawing.Color.Transparent;
			this.DoubleBuffered = true;
			this.Name = "DosePatientRx";
			this.pnlMain.ResumeLayout(false);
			this.pnlMain.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.tabCDB.ResumeLayout(false);
			this.tabDosing.ResumeLayout(false);
			this.tabDosing.PerformLayout();
			this.tabCtrlInventoryAvail.ResumeLayout(false);
			this.nTabBulkLevels.ResumeLayout(false);
			this.nGroupBox3.ResumeLayout(false);
			this.nGroupBox3.PerformLayout();
			this.ntabUnit.ResumeLayout(false);
			this.grpPayments.ResumeLayout(false);
			this.grpPayments.PerformLayout();
			this.grpDoseComments.ResumeLayout(false);
			this.grpDoseComments.PerformLayout();
			this.ngrpCurrentDoseingInfo.ResumeLayout(false);
			this.ngrpCurrentDoseingInfo.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudTODays)).EndInit();
			this.grpLastVisit.ResumeLayout(false);
			this.grpLastVisit.PerformLayout();
			this.TCInfo.ResumeLayout(false);
			this.tabPhoto.ResumeLayout(false);
			this.tabPhoto.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picPatientPhoto)).EndInit();
			this.tabInformation.ResumeLayout(false);
			this.grpPaymentInformation.ResumeLayout(false);
			this.grpPaymentInformation.PerformLayout();
			this.nGroupBox2.ResumeLayout(false);
			this.nGroupBox2.PerformLayout();
			this.grpDosingInformation.ResumeLayout(false);
			this.grpDosingInformation.PerformLayout();
			this.ngrpboxCounselor.ResumeLayout(false);
			this.ngrpboxCounselor.PerformLayout();
			this.tabDoseSummary.ResumeLayout(false);
			this.tabExceptionSummary.ResumeLayout(false);
			this.tabCollectingParty.ResumeLayout(false);
			this.grpCollectingParty.ResumeLayout(false);
			this.grpCollectingParty.PerformLayout();
			this.TCDosePatient.ResumeLayout(false);
			this.ResumeLayout(false);
		}
    }
}
