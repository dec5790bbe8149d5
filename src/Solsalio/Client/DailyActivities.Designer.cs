using System;
using System.Windows.Forms;
using Solsalio.Integration;
using Tortara.Framework.Controls;
using Solsalio.Common;
using System.Drawing;
using Tortara.Framework.WebAPI;
using Tortara.Framework.WebAPI.Shared;

namespace Solsalio.Client
{
    public partial class DailyActivities : MethCenteredSDIChildDoc, ISolsalioForm
    {
        #region "Globals"


        /// <summary>
        /// Every SuspendLayout or BeginInit here must pair with a ResumeLayout or EndInit below, so
        /// the grids apply their header rows and templates together.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupByRow1 = new Xceed.Grid.GroupByRow();
            this.nStandardCombo1 = new Tortara.Framework.Controls.NStandardCombo();
            this.lblCounselor = new Tortara.Framework.Controls.NLabel();
            this.pnlBottom = new Tortara.Framework.Controls.NPanel();
            this.btnCheckIn = new Tortara.Framework.Controls.NButton();
            this.btnClose = new Tortara.Framework.Controls.NButton();
            this.tabDetails = new Tortara.Framework.Controls.NTabControl();
            this.tabPatientInfo = new System.Windows.Forms.TabPage();
            this.lblCurrentPayerVal = new Tortara.Framework.Controls.NLabel();
            this.lblCurrentPayer = new Tortara.Framework.Controls.NLabel();
            this.dteLatestReadmitDate = new Tortara.Framework.Controls.NLabel();
            this.dteTimeInTreatment = new Tortara.Framework.Controls.NLabel();
            this.lblTimeInTreatment = new Tortara.Framework.Controls.NLabel();
            this.lblLatestReadmitDate = new Tortara.Framework.Controls.NLabel();
            this.dteReturnDate = new Tortara.Framework.Controls.NLabel();
            this.dteLastUrinalysisDate = new Tortara.Framework.Controls.NLabel();
            this.dteNextPhysicalDate = new Tortara.Framework.Controls.NLabel();
            this.dteNextReviewDate = new Tortara.Framework.Controls.NLabel();
            this.dteLastDoseDate = new Tortara.Framework.Controls.NLabel();
            this.dteIntakeDate = new Tortara.Framework.Controls.NLabel();
            this.txtCurrentInsuranceBalance = new Tortara.Framework.Controls.NLabel();
            this.txtCurrentPatientBalance = new Tortara.Framework.Controls.NLabel();
            this.txtAbsentDays = new Tortara.Framework.Controls.NLabel();
            this.txtCurrentPhase = new Tortara.Framework.Controls.NLabel();
            this.txtDosingScheduleType = new Tortara.Framework.Controls.NLabel();
            this.txtNoOfFlags = new Tortara.Framework.Controls.NLabel();
            this.txtNoOfPendingOrders = new Tortara.Framework.Controls.NLabel();
            this.txtLastDoseTakeout = new Tortara.Framework.Controls.NLabel();
            this.txtLastDoseAmount = new Tortara.Framework.Controls.NLabel();
            this.txtMaxDose = new Tortara.Framework.Controls.NLabel();
            this.txtCurrentDose = new Tortara.Framework.Controls.NLabel();
            this.txtIntakeDose = new Tortara.Framework.Controls.NLabel();
            this.lblCurrentInsuranceBalance = new Tortara.Framework.Controls.NLabel();
            this.lblCurrentPatientBalance = new Tortara.Framework.Controls.NLabel();
            this.lblLastUrinalysisDate = new Tortara.Framework.Controls.NLabel();
            this.imgPhoto = new Tortara.Framework.Controls.NPictureBox();
            this.lblAbsentDays = new Tortara.Framework.Controls.NLabel();
            this.lblReturnDate = new Tortara.Framework.Controls.NLabel();
            this.lblNextPhysicalDate = new Tortara.Framework.Controls.NLabel();
            this.lblNextReviewDate = new Tortara.Framework.Controls.NLabel();
            this.lblCurrentPhase = new Tortara.Framework.Controls.NLabel();
            this.lblDosingScheduleType = new Tortara.Framework.Controls.NLabel();
            this.lblNoOfFlags = new Tortara.Framework.Controls.NLabel();
            this.lblNoOfPendingOrders = new Tortara.Framework.Controls.NLabel();
            this.lblLastDoseTakeouts = new Tortara.Framework.Controls.NLabel();
            this.lblLastDoseAmount = new Tortara.Framework.Controls.NLabel();
            this.lblLastDoseDate = new Tortara.Framework.Controls.NLabel();
            this.lblMaxDose = new Tortara.Framework.Controls.NLabel();
            this.lblCurrentDose = new Tortara.Framework.Controls.NLabel();
            this.lblIntakeDose = new Tortara.Framework.Controls.NLabel();
            this.lblIntakeDate = new Tortara.Framework.Controls.NLabel();
            this.grpDosingSchedule = new Tortara.Framework.Controls.NGroupBox();
            this.chkSaturday = new Tortara.Framework.Controls.NCheckBox();
            this.chkFriday = new Tortara.Framework.Controls.NCheckBox();
            this.chkThursday = new Tortara.Framework.Controls.NCheckBox();
            this.chkWednesday = new Tortara.Framework.Controls.NCheckBox();
            this.chkTuesday = new Tortara.Framework.Controls.NCheckBox();
            this.chkMonday = new Tortara.Framework.Controls.NCheckBox();
            this.chkSunday = new Tortara.Framework.Controls.NCheckBox();
            this.tabDrugScreenResults = new System.Windows.Forms.TabPage();
            this.btnAddDrugScreen = new Tortara.Framework.Controls.NButton();
            this.btnEditDrugScreen = new Tortara.Framework.Controls.NButton();
            this.btnDeleteDrugScreen = new Tortara.Framework.Controls.NButton();
            this.grdDrugScreenResults = new Tortara.Framework.Controls.NGrid();
            this.dataRowTemplate2 = new Xceed.Grid.DataRow();
            this.columnManagerRow2 = new Xceed.Grid.ColumnManagerRow();
            this.tabCurrentFlags = new System.Windows.Forms.TabPage();
            this.btnDeleteFlag = new Tortara.Framework.Controls.NButton();
            this.btnEditFlag = new Tortara.Framework.Controls.NButton();
            this.btnAddFlag = new Tortara.Framework.Controls.NButton();
            this.grdCurrentFlags = new Tortara.Framework.Controls.NGrid();
            this.dataRowTemplate3 = new Xceed.Grid.DataRow();
            this.columnManagerRow3 = new Xceed.Grid.ColumnManagerRow();
            this.tabPendingOrders = new System.Windows.Forms.TabPage();
            this.btnDeletOrder = new Tortara.Framework.Controls.NButton();
            this.btnViewOrder = new Tortara.Framework.Controls.NButton();
            this.btnEditOrder = new Tortara.Framework.Controls.NButton();
            this.btnAddOrder = new Tortara.Framework.Controls.NButton();
            this.grdPendingOrders = new Tortara.Framework.Controls.NGrid();
            this.dataRowTemplate5 = new Xceed.Grid.DataRow();
            this.columnManagerRow5 = new Xceed.Grid.ColumnManagerRow();
            this.tabTxPlanGoals = new System.Windows.Forms.TabPage();
            this.btnEditTxPlan = new Tortara.Framework.Controls.NButton();
            this.grdTxPlanGoals = new Tortara.Framework.Controls.NGrid();
            this.dataRowTemplate4 = new Xceed.Grid.DataRow();
            this.columnManagerRow4 = new Xceed.Grid.ColumnManagerRow();
            this.tabDosingHistory = new System.Windows.Forms.TabPage();
            this.pnlGrid = new Tortara.Framework.Controls.NPanel();
            this.grpGrid = new Tortara.Framework.Controls.NGroupBox();
            this.grdDosingHistory = new Tortara.Framework.Controls.NGrid();
            this.dataRow1 = new Xceed.Grid.DataRow();
            this.columnManagerRow7 = new Xceed.Grid.ColumnManagerRow();
            this.linkNext = new Tortara.Framework.Controls.NLinkLabel();
            this.linkPrevious = new Tortara.Framework.Controls.NLinkLabel();
            this.lblPageInfo = new Tortara.Framework.Controls.NLabel();
            this.tabScheduledEvents = new System.Windows.Forms.TabPage();
            this.btnUpdateStatus = new Tortara.Framework.Controls.NButton();
            this.bntCompleteEvent = new Tortara.Framework.Controls.NButton();
            this.btnDeleteEvent = new Tortara.Framework.Controls.NButton();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnComplete = new System.Windows.Forms.Button();
            this.btnEditEvent = new Tortara.Framework.Controls.NButton();
            this.btnAddEvent = new Tortara.Framework.Controls.NButton();
            this.grdScheduledEvents = new Tortara.Framework.Controls.NGrid();
            this.dataRowTemplate6 = new Xceed.Grid.DataRow();
            this.columnManagerRow6 = new Xceed.Grid.ColumnManagerRow();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.docManager = new DocumentManager();
            this.btnEditPlan = new Tortara.Framework.Controls.NButton();
            this.pnlFill = new Tortara.Framework.Controls.NPanel();
            this.chkShowGroupByRow = new Tortara.Framework.Controls.NCheckBox();
            this.lblCounselorSelect = new Tortara.Framework.Controls.NLabel();
            this.cboCounselorSelect = new Tortara.Framework.Controls.NStandardCombo();
            this.txtTotalPatientsListed = new Tortara.Framework.Controls.NLabel();
            this.lblTotalPatients = new Tortara.Framework.Controls.NLabel();
            this.btnProfile = new Tortara.Framework.Controls.NButton();
            this.btnCaseNotes = new Tortara.Framework.Controls.NButton();
            this.chkIncludeInactive = new Tortara.Framework.Controls.NCheckBox();
            this.grdPatients = new Tortara.Framework.Controls.NGrid();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.pnlMain.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.tabDetails.SuspendLayout();
            this.tabPatientInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgPhoto)).BeginInit();
            this.grpDosingSchedule.SuspendLayout();
            this.tabDrugScreenResults.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDrugScreenResults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).BeginInit();
            this.tabCurrentFlags.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdCurrentFlags)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow3)).BeginInit();
            this.tabPendingOrders.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdPendingOrders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow5)).BeginInit();
            this.tabTxPlanGoals.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdTxPlanGoals)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow4)).BeginInit();
            this.tabDosingHistory.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            this.grpGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDosingHistory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow7)).BeginInit();
            this.tabScheduledEvents.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdScheduledEvents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow6)).BeginInit();
            this.tabPage1.SuspendLayout();
            this.pnlFill.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdPatients)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlFill);
            this.pnlMain.Controls.Add(this.pnlBottom);
            // 
            // nStandardCombo1
            // 
            this.nStandardCombo1.AssociatedLabel = null;
            this.nStandardCombo1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.nStandardCombo1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.nStandardCombo1.FormattingEnabled = true;
            this.nStandardCombo1.IsDirty = false;
            this.nStandardCombo1.Location = new System.Drawing.Point(67, 5);
            this.nStandardCombo1.Name = "nStandardCombo1";
            this.nStandardCombo1.Required = false;
            this.nStandardCombo1.Size = new System.Drawing.Size(178, 21);
            this.nStandardCombo1.TabIndex = 1;
            // 
            // lblCounselor
            // 
            this.lblCounselor.AssociatedLabel = null;
            this.lblCounselor.IsDataLabel = false;
            this.lblCounselor.Location = new System.Drawing.Point(6, 9);
            this.lblCounselor.Name = "lblCounselor";
            this.lblCounselor.Required = false;
            this.lblCounselor.Size = new System.Drawing.Size(59, 13);
            this.lblCounselor.TabIndex = 0;
            this.lblCounselor.Text = "Counselor :";
            // 
            // pnlBottom
            // 
            this.pnlBottom.AssociatedLabel = null;
            this.pnlBottom.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlBottom.CanGrowHorizontally = false;
            this.pnlBottom.CanGrowVertically = false;
            this.pnlBottom.Controls.Add(this.btnCheckIn);
            this.pnlBottom.Controls.Add(this.btnClose);
            this.pnlBottom.Controls.Add(this.tabDetails);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.FixedHeight = 0D;
            this.pnlBottom.FixedWidth = 0D;
            this.pnlBottom.HeightFactor = 1D;
            this.pnlBottom.Location = new System.Drawing.Point(0, 201);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Required = false;
            this.pnlBottom.Size = new System.Drawing.Size(784, 289);
            this.pnlBottom.TabIndex = 1;
            this.pnlBottom.WidthFactor = 1D;
            // 
            // btnCheckIn
            // 
            this.btnCheckIn.AssociatedLabel = null;
            this.btnCheckIn.AssociatedMenuName = null;
            this.btnCheckIn.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.OKAction;
            this.btnCheckIn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCheckIn.Location = new System.Drawing.Point(12, 261);
            this.btnCheckIn.Name = "btnCheckIn";
            this.btnCheckIn.Required = false;
            this.btnCheckIn.Size = new System.Drawing.Size(75, 23);
            this.btnCheckIn.TabIndex = 2;
            this.btnCheckIn.Text = "C&heck In";
            this.btnCheckIn.Click += new System.EventHandler(this.btnCheckIn_Click);
            // 
            // btnClose
            // 
            this.btnClose.AssociatedLabel = null;
            this.btnClose.AssociatedMenuName = null;
            this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.OKAction;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClose.Location = new System.Drawing.Point(700, 261);
            this.btnClose.Name = "btnClose";
            this.btnClose.Required = false;
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "&Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // tabDetails
            // 
            this.tabDetails.Controls.Add(this.tabPatientInfo);
            this.tabDetails.Controls.Add(this.tabDrugScreenResults);
            this.tabDetails.Controls.Add(this.tabCurrentFlags);
            this.tabDetails.Controls.Add(this.tabPendingOrders);
            this.tabDetails.Controls.Add(this.tabTxPlanGoals);
            this.tabDetails.Controls.Add(this.tabDosingHistory);
            this.tabDetails.Controls.Add(this.tabScheduledEvents);
            this.tabDetails.Controls.Add(this.tabPage1);
            this.tabDetails.Location = new System.Drawing.Point(8, 5);
            this.tabDetails.Name = "tabDetails";
            this.tabDetails.SelectedIndex = 0;
            this.tabDetails.Size = new System.Drawing.Size(771, 255);
            this.tabDetails.TabIndex = 0;
            this.tabDetails.Click += new System.EventHandler(this.tabDetails_Click);
            // 
            // tabPatientInfo
            // 
            this.tabPatientInfo.Controls.Add(this.lblCurrentPayerVal);
            this.tabPatientInfo.Controls.Add(this.lblCurrentPayer);
            this.tabPatientInfo.Controls.Add(this.dteLatestReadmitDate);
            this.tabPatientInfo.Controls.Add(this.dteTimeInTreatment);
            this.tabPatientInfo.Controls.Add(this.lblTimeInTreatment);
            this.tabPatientInfo.Controls.Add(this.lblLatestReadmitDate);
            this.tabPatientInfo.Controls.Add(this.dteReturnDate);
            this.tabPatientInfo.Controls.Add(this.dteLastUrinalysisDate);
            this.tabPatientInfo.Controls.Add(this.dteNextPhysicalDate);
            this.tabPatientInfo.Controls.Add(this.dteNextReviewDate);
            this.tabPatientInfo.Controls.Add(this.dteLastDoseDate);
            this.tabPatientInfo.Controls.Add(this.dteIntakeDate);
            this.tabPatientInfo.Controls.Add(this.txtCurrentInsuranceBalance);
            this.tabPatientInfo.Controls.Add(this.txtCurrentPatientBalance);
            this.tabPatientInfo.Controls.Add(this.txtAbsentDays);
            this.tabPatientInfo.Controls.Add(this.txtCurrentPhase);
            this.tabPatientInfo.Controls.Add(this.txtDosingScheduleType);
            this.tabPatientInfo.Controls.Add(this.txtNoOfFlags);
            this.tabPatientInfo.Controls.Add(this.txtNoOfPendingOrders);
            this.tabPatientInfo.Controls.Add(this.txtLastDoseTakeout);
            this.tabPatientInfo.Controls.Add(this.txtLastDoseAmount);
            this.tabPatientInfo.Controls.Add(this.txtMaxDose);
            this.tabPatientInfo.Controls.Add(this.txtCurrentDose);
            this.tabPatientInfo.Controls.Add(this.txtIntakeDose);
            this.tabPatientInfo.Controls.Add(this.lblCurrentInsuranceBalance);
            this.tabPatientInfo.Controls.Add(this.lblCurrentPatientBalance);
            this.tabPatientInfo.Controls.Add(this.lblLastUrinalysisDate);
            this.tabPatientInfo.Controls.Add(this.imgPhoto);
            this.tabPatientInfo.Controls.Add(this.lblAbsentDays);
            this.tabPatientInfo.Controls.Add(this.lblReturnDate);
            this.tabPatientInfo.Controls.Add(this.lblNextPhysicalDate);
            this.tabPatientInfo.Controls.Add(this.lblNextReviewDate);
            this.tabPatientInfo.Controls.Add(this.lblCurrentPhase);
            this.tabPatientInfo.Controls.Add(this.lblDosingScheduleType);
            this.tabPatientInfo.Controls.Add(this.lblNoOfFlags);
            this.tabPatientInfo.Controls.Add(this.lblNoOfPendingOrders);
            this.tabPatientInfo.Controls.Add(this.lblLastDoseTakeouts);
            this.tabPatientInfo.Controls.Add(this.lblLastDoseAmount);
            this.tabPatientInfo.Controls.Add(this.lblLastDoseDate);
            this.tabPatientInfo.Controls.Add(this.lblMaxDose);
            this.tabPatientInfo.Controls.Add(this.lblCurrentDose);
            this.tabPatientInfo.Controls.Add(this.lblIntakeDose);
            this.tabPatientInfo.Controls.Add(this.lblIntakeDate);
            this.tabPatientInfo.Controls.Add(this.grpDosingSchedule);
            this.tabPatientInfo.Location = new System.Drawing.Point(4, 22);
            this.tabPatientInfo.Name = "tabPatientInfo";
            this.tabPatientInfo.Size = new System.Drawing.Size(763, 229);
            this.tabPatientInfo.TabIndex = 0;
            this.tabPatientInfo.Text = "Patient Profile";
            this.tabPatientInfo.UseVisualStyleBackColor = true;
            // 
            // lblCurrentPayerVal
            // 
            this.lblCurrentPayerVal.AssociatedLabel = null;
            this.lblCurrentPayerVal.ForeColor = System.Drawing.Color.Blue;
            this.lblCurrentPayerVal.IsDataLabel = true;
            this.lblCurrentPayerVal.Location = new System.Drawing.Point(281, 188);
            this.lblCurrentPayerVal.Name = "lblCurrentPayerVal";
            this.lblCurrentPayerVal.Required = false;
            this.lblCurrentPayerVal.Size = new System.Drawing.Size(205, 13);
            this.lblCurrentPayerVal.TabIndex = 50;
            // 
            // lblCurrentPayer
            // 
            this.lblCurrentPayer.AssociatedLabel = null;
            this.lblCurrentPayer.IsDataLabel = false;
            this.lblCurrentPayer.Location = new System.Drawing.Point(281, 169);
            this.lblCurrentPayer.Name = "lblCurrentPayer";
            this.lblCurrentPayer.Required = false;
            this.lblCurrentPayer.Size = new System.Drawing.Size(148, 13);
            this.lblCurrentPayer.TabIndex = 49;
            this.lblCurrentPayer.Text = "Current Payer:";
            // 
            // dteLatestReadmitDate
            // 
            this.dteLatestReadmitDate.AssociatedLabel = null;
            this.dteLatestReadmitDate.ForeColor = System.Drawing.Color.Blue;
            this.dteLatestReadmitDate.IsDataLabel = true;
            this.dteLatestReadmitDate.Location = new System.Drawing.Point(419, 5);
            this.dteLatestReadmitDate.Name = "dteLatestReadmitDate";
            this.dteLatestReadmitDate.Required = false;
            this.dteLatestReadmitDate.Size = new System.Drawing.Size(65, 13);
            this.dteLatestReadmitDate.TabIndex = 48;
            // 
            // dteTimeInTreatment
            // 
            this.dteTimeInTreatment.AssociatedLabel = null;
            this.dteTimeInTreatment.ForeColor = System.Drawing.Color.Blue;
            this.dteTimeInTreatment.IsDataLabel = true;
            this.dteTimeInTreatment.Location = new System.Drawing.Point(419, 25);
            this.dteTimeInTreatment.Name = "dteTimeInTreatment";
            this.dteTimeInTreatment.Required = false;
            this.dteTimeInTreatment.Size = new System.Drawing.Size(65, 13);
            this.dteTimeInTreatment.TabIndex = 47;
            // 
            // lblTimeInTreatment
            // 
            this.lblTimeInTreatment.AssociatedLabel = null;
            this.lblTimeInTreatment.IsDataLabel = false;
            this.lblTimeInTreatment.Location = new System.Drawing.Point(281, 25);
            this.lblTimeInTreatment.Name = "lblTimeInTreatment";
            this.lblTimeInTreatment.Required = false;
            this.lblTimeInTreatment.Size = new System.Drawing.Size(130, 13);
            this.lblTimeInTreatment.TabIndex = 46;
            this.lblTimeInTreatment.Text = "Cont. Time in Treatment Date:";
            // 
            // lblLatestReadmitDate
            // 
            this.lblLatestReadmitDate.AssociatedLabel = null;
            this.lblLatestReadmitDate.IsDataLabel = false;
            this.lblLatestReadmitDate.Location = new System.Drawing.Point(281, 5);
            this.lblLatestReadmitDate.Name = "lblLatestReadmitDate";
            this.lblLatestReadmitDate.Required = false;
            this.lblLatestReadmitDate.Size = new System.Drawing.Size(130, 13);
            this.lblLatestReadmitDate.TabIndex = 45;
            this.lblLatestReadmitDate.Text = "Latest Re-admit Date:";
            // 
            // dteReturnDate
            // 
            this.dteReturnDate.AssociatedLabel = null;
            this.dteReturnDate.ForeColor = System.Drawing.Color.Blue;
            this.dteReturnDate.IsDataLabel = true;
            this.dteReturnDate.Location = new System.Drawing.Point(419, 86);
            this.dteReturnDate.Name = "dteReturnDate";
            this.dteReturnDate.Required = false;
            this.dteReturnDate.Size = new System.Drawing.Size(61, 13);
            this.dteReturnDate.TabIndex = 44;
            // 
            // dteLastUrinalysisDate
            // 
            this.dteLastUrinalysisDate.AssociatedLabel = null;
            this.dteLastUrinalysisDate.ForeColor = System.Drawing.Color.Blue;
            this.dteLastUrinalysisDate.IsDataLabel = true;
            this.dteLastUrinalysisDate.Location = new System.Drawing.Point(174, 167);
            this.dteLastUrinalysisDate.Name = "dteLastUrinalysisDate";
            this.dteLastUrinalysisDate.Required = false;
            this.dteLastUrinalysisDate.Size = new System.Drawing.Size(68, 13);
            this.dteLastUrinalysisDate.TabIndex = 43;
            // 
            // dteNextPhysicalDate
            // 
            this.dteNextPhysicalDate.AssociatedLabel = null;
            this.dteNextPhysicalDate.ForeColor = System.Drawing.Color.Blue;
            this.dteNextPhysicalDate.IsDataLabel = true;
            this.dteNextPhysicalDate.Location = new System.Drawing.Point(419, 65);
            this.dteNextPhysicalDate.Name = "dteNextPhysicalDate";
            this.dteNextPhysicalDate.Required = false;
            this.dteNextPhysicalDate.Size = new System.Drawing.Size(63, 13);
            this.dteNextPhysicalDate.TabIndex = 42;
            // 
            // dteNextReviewDate
            // 
            this.dteNextReviewDate.AssociatedLabel = null;
            this.dteNextReviewDate.ForeColor = System.Drawing.Color.Blue;
            this.dteNextReviewDate.IsDataLabel = true;
            this.dteNextReviewDate.Location = new System.Drawing.Point(419, 45);
            this.dteNextReviewDate.Name = "dteNextReviewDate";
            this.dteNextReviewDate.Required = false;
            this.dteNextReviewDate.Size = new System.Drawing.Size(65, 13);
            this.dteNextReviewDate.TabIndex = 41;
            // 
            // dteLastDoseDate
            // 
            this.dteLastDoseDate.AssociatedLabel = null;
            this.dteLastDoseDate.ForeColor = System.Drawing.Color.Blue;
            this.dteLastDoseDate.IsDataLabel = true;
            this.dteLastDoseDate.Location = new System.Drawing.Point(174, 106);
            this.dteLastDoseDate.Name = "dteLastDoseDate";
            this.dteLastDoseDate.Required = false;
            this.dteLastDoseDate.Size = new System.Drawing.Size(74, 13);
            this.dteLastDoseDate.TabIndex = 40;
            // 
            // dteIntakeDate
            // 
            this.dteIntakeDate.AssociatedLabel = null;
            this.dteIntakeDate.ForeColor = System.Drawing.Color.Blue;
            this.dteIntakeDate.IsDataLabel = true;
            this.dteIntakeDate.Location = new System.Drawing.Point(174, 5);
            this.dteIntakeDate.Name = "dteIntakeDate";
            this.dteIntakeDate.Required = false;
            this.dteIntakeDate.Size = new System.Drawing.Size(69, 13);
            this.dteIntakeDate.TabIndex = 39;
            // 
            // txtCurrentInsuranceBalance
            // 
            this.txtCurrentInsuranceBalance.AssociatedLabel = null;
            this.txtCurrentInsuranceBalance.ForeColor = System.Drawing.Color.Blue;
            this.txtCurrentInsuranceBalance.IsDataLabel = false;
            this.txtCurrentInsuranceBalance.Location = new System.Drawing.Point(419, 147);
            this.txtCurrentInsuranceBalance.Name = "txtCurrentInsuranceBalance";
            this.txtCurrentInsuranceBalance.Required = false;
            this.txtCurrentInsuranceBalance.Size = new System.Drawing.Size(74, 13);
            this.txtCurrentInsuranceBalance.TabIndex = 38;
            // 
            // txtCurrentPatientBalance
            // 
            this.txtCurrentPatientBalance.AssociatedLabel = null;
            this.txtCurrentPatientBalance.ForeColor = System.Drawing.Color.Blue;
            this.txtCurrentPatientBalance.IsDataLabel = false;
            this.txtCurrentPatientBalance.Location = new System.Drawing.Point(419, 127);
            this.txtCurrentPatientBalance.Name = "txtCurrentPatientBalance";
            this.txtCurrentPatientBalance.Required = false;
            this.txtCurrentPatientBalance.Size = new System.Drawing.Size(74, 13);
            this.txtCurrentPatientBalance.TabIndex = 37;
            // 
            // txtAbsentDays
            // 
            this.txtAbsentDays.AssociatedLabel = null;
            this.txtAbsentDays.ForeColor = System.Drawing.Color.Blue;
            this.txtAbsentDays.IsDataLabel = true;
            this.txtAbsentDays.Location = new System.Drawing.Point(419, 106);
            this.txtAbsentDays.Name = "txtAbsentDays";
            this.txtAbsentDays.Required = false;
            this.txtAbsentDays.Size = new System.Drawing.Size(74, 13);
            this.txtAbsentDays.TabIndex = 36;
            // 
            // txtCurrentPhase
            // 
            this.txtCurrentPhase.AssociatedLabel = null;
            this.txtCurrentPhase.ForeColor = System.Drawing.Color.Blue;
            this.txtCurrentPhase.IsDataLabel = true;
            this.txtCurrentPhase.Location = new System.Drawing.Point(174, 45);
            this.txtCurrentPhase.Name = "txtCurrentPhase";
            this.txtCurrentPhase.Required = false;
            this.txtCurrentPhase.Size = new System.Drawing.Size(74, 13);
            this.txtCurrentPhase.TabIndex = 35;
            // 
            // txtDosingScheduleType
            // 
            this.txtDosingScheduleType.AssociatedLabel = null;
            this.txtDosingScheduleType.ForeColor = System.Drawing.Color.Blue;
            this.txtDosingScheduleType.IsDataLabel = true;
            this.txtDosingScheduleType.Location = new System.Drawing.Point(419, 206);
            this.txtDosingScheduleType.Name = "txtDosingScheduleType";
            this.txtDosingScheduleType.Required = false;
            this.txtDosingScheduleType.Size = new System.Drawing.Size(74, 13);
            this.txtDosingScheduleType.TabIndex = 34;
            // 
            // txtNoOfFlags
            // 
            this.txtNoOfFlags.AssociatedLabel = null;
            this.txtNoOfFlags.ForeColor = System.Drawing.Color.Blue;
            this.txtNoOfFlags.IsDataLabel = true;
            this.txtNoOfFlags.Location = new System.Drawing.Point(174, 208);
            this.txtNoOfFlags.Name = "txtNoOfFlags";
            this.txtNoOfFlags.Required = false;
            this.txtNoOfFlags.Size = new System.Drawing.Size(74, 13);
            this.txtNoOfFlags.TabIndex = 33;
            // 
            // txtNoOfPendingOrders
            // 
            this.txtNoOfPendingOrders.AssociatedLabel = null;
            this.txtNoOfPendingOrders.ForeColor = System.Drawing.Color.Blue;
            this.txtNoOfPendingOrders.IsDataLabel = true;
            this.txtNoOfPendingOrders.Location = new System.Drawing.Point(174, 188);
            this.txtNoOfPendingOrders.Name = "txtNoOfPendingOrders";
            this.txtNoOfPendingOrders.Required = false;
            this.txtNoOfPendingOrders.Size = new System.Drawing.Size(74, 13);
            this.txtNoOfPendingOrders.TabIndex = 32;
            // 
            // txtLastDoseTakeout
            // 
            this.txtLastDoseTakeout.AssociatedLabel = null;
            this.txtLastDoseTakeout.ForeColor = System.Drawing.Color.Blue;
            this.txtLastDoseTakeout.IsDataLabel = true;
            this.txtLastDoseTakeout.Location = new System.Drawing.Point(174, 147);
            this.txtLastDoseTakeout.Name = "txtLastDoseTakeout";
            this.txtLastDoseTakeout.Required = false;
            this.txtLastDoseTakeout.Size = new System.Drawing.Size(74, 13);
            this.txtLastDoseTakeout.TabIndex = 31;
            // 
            // txtLastDoseAmount
            // 
            this.txtLastDoseAmount.AssociatedLabel = null;
            this.txtLastDoseAmount.ForeColor = System.Drawing.Color.Blue;
            this.txtLastDoseAmount.IsDataLabel = true;
            this.txtLastDoseAmount.Location = new System.Drawing.Point(174, 127);
            this.txtLastDoseAmount.Name = "txtLastDoseAmount";
            this.txtLastDoseAmount.Required = false;
            this.txtLastDoseAmount.Size = new System.Drawing.Size(74, 13);
            this.txtLastDoseAmount.TabIndex = 30;
            // 
            // txtMaxDose
            // 
            this.txtMaxDose.AssociatedLabel = null;
            this.txtMaxDose.ForeColor = System.Drawing.Color.Blue;
            this.txtMaxDose.IsDataLabel = true;
            this.txtMaxDose.Location = new System.Drawing.Point(174, 86);
            this.txtMaxDose.Name = "txtMaxDose";
            this.txtMaxDose.Required = false;
            this.txtMaxDose.Size = new System.Drawing.Size(74, 13);
            this.txtMaxDose.TabIndex = 29;
            // 
            // txtCurrentDose
            // 
            this.txtCurrentDose.AssociatedLabel = null;
            this.txtCurrentDose.ForeColor = System.Drawing.Color.Blue;
            this.txtCurrentDose.IsDataLabel = true;
            this.txtCurrentDose.Location = new System.Drawing.Point(174, 65);
            this.txtCurrentDose.Name = "txtCurrentDose";
            this.txtCurrentDose.Required = false;
            this.txtCurrentDose.Size = new System.Drawing.Size(74, 13);
            this.txtCurrentDose.TabIndex = 28;
            // 
            // txtIntakeDose
            // 
            this.txtIntakeDose.AssociatedLabel = null;
            this.txtIntakeDose.ForeColor = System.Drawing.Color.Blue;
            this.txtIntakeDose.IsDataLabel = true;
            this.txtIntakeDose.Location = new System.Drawing.Point(174, 25);
            this.txtIntakeDose.Name = "txtIntakeDose";
            this.txtIntakeDose.Required = false;
            this.txtIntakeDose.Size = new System.Drawing.Size(74, 13);
            this.txtIntakeDose.TabIndex = 27;
            // 
            // lblCurrentInsuranceBalance
            // 
            this.lblCurrentInsuranceBalance.AssociatedLabel = null;
            this.lblCurrentInsuranceBalance.IsDataLabel = false;
            this.lblCurrentInsuranceBalance.Location = new System.Drawing.Point(281, 147);
            this.lblCurrentInsuranceBalance.Name = "lblCurrentInsuranceBalance";
            this.lblCurrentInsuranceBalance.Required = false;
            this.lblCurrentInsuranceBalance.Size = new System.Drawing.Size(148, 13);
            this.lblCurrentInsuranceBalance.TabIndex = 0;
            this.lblCurrentInsuranceBalance.Text = "Current 3rd-Party Balance:";
            // 
            // lblCurrentPatientBalance
            // 
            this.lblCurrentPatientBalance.AssociatedLabel = null;
            this.lblCurrentPatientBalance.IsDataLabel = false;
            this.lblCurrentPatientBalance.Location = new System.Drawing.Point(281, 127);
            this.lblCurrentPatientBalance.Name = "lblCurrentPatientBalance";
            this.lblCurrentPatientBalance.Required = false;
            this.lblCurrentPatientBalance.Size = new System.Drawing.Size(130, 14);
            this.lblCurrentPatientBalance.TabIndex = 17;
            this.lblCurrentPatientBalance.Text = "Current Patient Balance:";
            // 
            // lblLastUrinalysisDate
            // 
            this.lblLastUrinalysisDate.AssociatedLabel = null;
            this.lblLastUrinalysisDate.IsDataLabel = false;
            this.lblLastUrinalysisDate.Location = new System.Drawing.Point(33, 167);
            this.lblLastUrinalysisDate.Name = "lblLastUrinalysisDate";
            this.lblLastUrinalysisDate.Required = false;
            this.lblLastUrinalysisDate.Size = new System.Drawing.Size(109, 15);
            this.lblLastUrinalysisDate.TabIndex = 16;
            this.lblLastUrinalysisDate.Text = "Last Urinalysis Date:";
            // 
            // imgPhoto
            // 
            this.imgPhoto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.imgPhoto.Location = new System.Drawing.Point(518, 5);
            this.imgPhoto.Name = "imgPhoto";
            this.imgPhoto.Size = new System.Drawing.Size(241, 181);
            this.imgPhoto.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgPhoto.TabIndex = 15;
            this.imgPhoto.TabStop = false;
            // 
            // lblAbsentDays
            // 
            this.lblAbsentDays.AssociatedLabel = null;
            this.lblAbsentDays.IsDataLabel = false;
            this.lblAbsentDays.Location = new System.Drawing.Point(281, 106);
            this.lblAbsentDays.Name = "lblAbsentDays";
            this.lblAbsentDays.Required = false;
            this.lblAbsentDays.Size = new System.Drawing.Size(100, 13);
            this.lblAbsentDays.TabIndex = 14;
            this.lblAbsentDays.Text = "Absent Days:";
            // 
            // lblReturnDate
            // 
            this.lblReturnDate.AssociatedLabel = null;
            this.lblReturnDate.IsDataLabel = false;
            this.lblReturnDate.Location = new System.Drawing.Point(281, 86);
            this.lblReturnDate.Name = "lblReturnDate";
            this.lblReturnDate.Required = false;
            this.lblReturnDate.Size = new System.Drawing.Size(100, 13);
            this.lblReturnDate.TabIndex = 13;
            this.lblReturnDate.Text = "Return Date:";
            // 
            // lblNextPhysicalDate
            // 
            this.lblNextPhysicalDate.AssociatedLabel = null;
            this.lblNextPhysicalDate.IsDataLabel = false;
            this.lblNextPhysicalDate.Location = new System.Drawing.Point(281, 65);
            this.lblNextPhysicalDate.Name = "lblNextPhysicalDate";
            this.lblNextPhysicalDate.Required = false;
            this.lblNextPhysicalDate.Size = new System.Drawing.Size(110, 16);
            this.lblNextPhysicalDate.TabIndex = 12;
            this.lblNextPhysicalDate.Text = "Next Physical Date:";
            // 
            // lblNextReviewDate
            // 
            this.lblNextReviewDate.AssociatedLabel = null;
            this.lblNextReviewDate.IsDataLabel = false;
            this.lblNextReviewDate.Location = new System.Drawing.Point(281, 45);
            this.lblNextReviewDate.Name = "lblNextReviewDate";
            this.lblNextReviewDate.Required = false;
            this.lblNextReviewDate.Size = new System.Drawing.Size(100, 13);
            this.lblNextReviewDate.TabIndex = 11;
            this.lblNextReviewDate.Text = "Next Review Date:";
            // 
            // lblCurrentPhase
            // 
            this.lblCurrentPhase.AssociatedLabel = null;
            this.lblCurrentPhase.IsDataLabel = false;
            this.lblCurrentPhase.Location = new System.Drawing.Point(33, 45);
            this.lblCurrentPhase.Name = "lblCurrentPhase";
            this.lblCurrentPhase.Required = false;
            this.lblCurrentPhase.Size = new System.Drawing.Size(91, 13);
            this.lblCurrentPhase.TabIndex = 10;
            this.lblCurrentPhase.Text = "Current Phase:";
            // 
            // lblDosingScheduleType
            // 
            this.lblDosingScheduleType.AssociatedLabel = null;
            this.lblDosingScheduleType.IsDataLabel = false;
            this.lblDosingScheduleType.Location = new System.Drawing.Point(281, 206);
            this.lblDosingScheduleType.Name = "lblDosingScheduleType";
            this.lblDosingScheduleType.Required = false;
            this.lblDosingScheduleType.Size = new System.Drawing.Size(121, 13);
            this.lblDosingScheduleType.TabIndex = 9;
            this.lblDosingScheduleType.Text = "Dosing Schedule Type:";
            // 
            // lblNoOfFlags
            // 
            this.lblNoOfFlags.AssociatedLabel = null;
            this.lblNoOfFlags.IsDataLabel = false;
            this.lblNoOfFlags.Location = new System.Drawing.Point(33, 208);
            this.lblNoOfFlags.Name = "lblNoOfFlags";
            this.lblNoOfFlags.Required = false;
            this.lblNoOfFlags.Size = new System.Drawing.Size(100, 13);
            this.lblNoOfFlags.TabIndex = 8;
            this.lblNoOfFlags.Text = "Number of Flags:";
            // 
            // lblNoOfPendingOrders
            // 
            this.lblNoOfPendingOrders.AssociatedLabel = null;
            this.lblNoOfPendingOrders.IsDataLabel = false;
            this.lblNoOfPendingOrders.Location = new System.Drawing.Point(33, 188);
            this.lblNoOfPendingOrders.Name = "lblNoOfPendingOrders";
            this.lblNoOfPendingOrders.Required = false;
            this.lblNoOfPendingOrders.Size = new System.Drawing.Size(143, 13);
            this.lblNoOfPendingOrders.TabIndex = 7;
            this.lblNoOfPendingOrders.Text = "Number of Pending Orders:";
            // 
            // lblLastDoseTakeouts
            // 
            this.lblLastDoseTakeouts.AssociatedLabel = null;
            this.lblLastDoseTakeouts.IsDataLabel = false;
            this.lblLastDoseTakeouts.Location = new System.Drawing.Point(33, 147);
            this.lblLastDoseTakeouts.Name = "lblLastDoseTakeouts";
            this.lblLastDoseTakeouts.Required = false;
            this.lblLastDoseTakeouts.Size = new System.Drawing.Size(144, 13);
            this.lblLastDoseTakeouts.TabIndex = 6;
            this.lblLastDoseTakeouts.Text = "Last Dose Takeouts:";
            // 
            // lblLastDoseAmount
            // 
            this.lblLastDoseAmount.AssociatedLabel = null;
            this.lblLastDoseAmount.IsDataLabel = false;
            this.lblLastDoseAmount.Location = new System.Drawing.Point(33, 127);
            this.lblLastDoseAmount.Name = "lblLastDoseAmount";
            this.lblLastDoseAmount.Required = false;
            this.lblLastDoseAmount.Size = new System.Drawing.Size(132, 13);
            this.lblLastDoseAmount.TabIndex = 5;
            this.lblLastDoseAmount.Text = "Last Dose Amount (mgs):";
            // 
            // lblLastDoseDate
            // 
            this.lblLastDoseDate.AssociatedLabel = null;
            this.lblLastDoseDate.IsDataLabel = false;
            this.lblLastDoseDate.Location = new System.Drawing.Point(33, 106);
            this.lblLastDoseDate.Name = "lblLastDoseDate";
            this.lblLastDoseDate.Required = false;
            this.lblLastDoseDate.Size = new System.Drawing.Size(87, 14);
            this.lblLastDoseDate.TabIndex = 4;
            this.lblLastDoseDate.Text = "Last Dose Date:";
            // 
            // lblMaxDose
            // 
            this.lblMaxDose.AssociatedLabel = null;
            this.lblMaxDose.IsDataLabel = false;
            this.lblMaxDose.Location = new System.Drawing.Point(33, 86);
            this.lblMaxDose.Name = "lblMaxDose";
            this.lblMaxDose.Required = false;
            this.lblMaxDose.Size = new System.Drawing.Size(91, 13);
            this.lblMaxDose.TabIndex = 3;
            this.lblMaxDose.Text = "Max Dose (mgs):";
            // 
            // lblCurrentDose
            // 
            this.lblCurrentDose.AssociatedLabel = null;
            this.lblCurrentDose.IsDataLabel = false;
            this.lblCurrentDose.Location = new System.Drawing.Point(33, 65);
            this.lblCurrentDose.Name = "lblCurrentDose";
            this.lblCurrentDose.Required = false;
            this.lblCurrentDose.Size = new System.Drawing.Size(111, 14);
            this.lblCurrentDose.TabIndex = 2;
            this.lblCurrentDose.Text = "Current Dose (mgs):";
            // 
            // lblIntakeDose
            // 
            this.lblIntakeDose.AssociatedLabel = null;
            this.lblIntakeDose.IsDataLabel = false;
            this.lblIntakeDose.Location = new System.Drawing.Point(33, 25);
            this.lblIntakeDose.Name = "lblIntakeDose";
            this.lblIntakeDose.Required = false;
            this.lblIntakeDose.Size = new System.Drawing.Size(100, 13);
            this.lblIntakeDose.TabIndex = 1;
            this.lblIntakeDose.Text = "Intake Dose (mgs):";
            // 
            // lblIntakeDate
            // 
            this.lblIntakeDate.AssociatedLabel = null;
            this.lblIntakeDate.IsDataLabel = false;
            this.lblIntakeDate.Location = new System.Drawing.Point(33, 5);
            this.lblIntakeDate.Name = "lblIntakeDate";
            this.lblIntakeDate.Required = false;
            this.lblIntakeDate.Size = new System.Drawing.Size(119, 13);
            this.lblIntakeDate.TabIndex = 0;
            this.lblIntakeDate.Text = "Initial Intake Date:";
            // 
            // grpDosingSchedule
            // 
            this.grpDosingSchedule.AssociatedLabel = null;
            this.grpDosingSchedule.CanGrowHorizontally = false;
            this.grpDosingSchedule.CanGrowVertically = false;
            this.grpDosingSchedule.Controls.Add(this.chkSaturday);
            this.grpDosingSchedule.Controls.Add(this.chkFriday);
            this.grpDosingSchedule.Controls.Add(this.chkThursday);
            this.grpDosingSchedule.Controls.Add(this.chkWednesday);
            this.grpDosingSchedule.Controls.Add(this.chkTuesday);
            this.grpDosingSchedule.Controls.Add(this.chkMonday);
            this.grpDosingSchedule.Controls.Add(this.chkSunday);
            this.grpDosingSchedule.FixedHeight = 0D;
            this.grpDosingSchedule.FixedWidth = 0D;
            this.grpDosingSchedule.HeightFactor = 1D;
            this.grpDosingSchedule.Location = new System.Drawing.Point(518, 188);
            this.grpDosingSchedule.Name = "grpDosingSchedule";
            this.grpDosingSchedule.Required = false;
            this.grpDosingSchedule.Size = new System.Drawing.Size(241, 40);
            this.grpDosingSchedule.TabIndex = 18;
            this.grpDosingSchedule.TabStop = false;
            this.grpDosingSchedule.Text = "Dosing Schedule";
            this.grpDosingSchedule.WidthFactor = 1D;
            // 
            // chkSaturday
            // 
            this.chkSaturday.AssociatedLabel = null;
            this.chkSaturday.Enabled = false;
            this.chkSaturday.IsDirty = false;
            this.chkSaturday.Location = new System.Drawing.Point(213, 17);
            this.chkSaturday.Name = "chkSaturday";
            this.chkSaturday.Required = false;
            this.chkSaturday.Size = new System.Drawing.Size(39, 17);
            this.chkSaturday.TabIndex = 0;
            this.chkSaturday.Text = "S";
            // 
            // chkFriday
            // 
            this.chkFriday.AssociatedLabel = null;
            this.chkFriday.Enabled = false;
            this.chkFriday.IsDirty = false;
            this.chkFriday.Location = new System.Drawing.Point(178, 17);
            this.chkFriday.Name = "chkFriday";
            this.chkFriday.Required = false;
            this.chkFriday.Size = new System.Drawing.Size(31, 17);
            this.chkFriday.TabIndex = 5;
            this.chkFriday.Text = "F";
            // 
            // chkThursday
            // 
            this.chkThursday.AssociatedLabel = null;
            this.chkThursday.Enabled = false;
            this.chkThursday.IsDirty = false;
            this.chkThursday.Location = new System.Drawing.Point(145, 17);
            this.chkThursday.Name = "chkThursday";
            this.chkThursday.Required = false;
            this.chkThursday.Size = new System.Drawing.Size(29, 17);
            this.chkThursday.TabIndex = 4;
            this.chkThursday.Text = "Th";
            // 
            // chkWednesday
            // 
            this.chkWednesday.AssociatedLabel = null;
            this.chkWednesday.Enabled = false;
            this.chkWednesday.IsDirty = false;
            this.chkWednesday.Location = new System.Drawing.Point(110, 17);
            this.chkWednesday.Name = "chkWednesday";
            this.chkWednesday.Required = false;
            this.chkWednesday.Size = new System.Drawing.Size(31, 17);
            this.chkWednesday.TabIndex = 3;
            this.chkWednesday.Text = "W";
            // 
            // chkTuesday
            // 
            this.chkTuesday.AssociatedLabel = null;
            this.chkTuesday.Enabled = false;
            this.chkTuesday.IsDirty = false;
            this.chkTuesday.Location = new System.Drawing.Point(75, 17);
            this.chkTuesday.Name = "chkTuesday";
            this.chkTuesday.Required = false;
            this.chkTuesday.Size = new System.Drawing.Size(31, 17);
            this.chkTuesday.TabIndex = 2;
            this.chkTuesday.Text = "T";
            // 
            // chkMonday
            // 
            this.chkMonday.AssociatedLabel = null;
            this.chkMonday.Enabled = false;
            this.chkMonday.IsDirty = false;
            this.chkMonday.Location = new System.Drawing.Point(40, 17);
            this.chkMonday.Name = "chkMonday";
            this.chkMonday.Required = false;
            this.chkMonday.Size = new System.Drawing.Size(31, 17);
            this.chkMonday.TabIndex = 1;
            this.chkMonday.Text = "M";
            // 
            // chkSunday
            // 
            this.chkSunday.AssociatedLabel = null;
            this.chkSunday.Enabled = false;
            this.chkSunday.IsDirty = false;
            this.chkSunday.Location = new System.Drawing.Point(5, 17);
            this.chkSunday.Name = "chkSunday";
            this.chkSunday.Required = false;
            this.chkSunday.Size = new System.Drawing.Size(31, 17);
            this.chkSunday.TabIndex = 0;
            this.chkSunday.Text = "S";
            // 
            // tabDrugScreenResults
            // 
            this.tabDrugScreenResults.Controls.Add(this.btnAddDrugScreen);
            this.tabDrugScreenResults.Controls.Add(this.btnEditDrugScreen);
            this.tabDrugScreenResults.Controls.Add(this.btnDeleteDrugScreen);
            this.tabDrugScreenResults.Controls.Add(this.grdDrugScreenResults);
            this.tabDrugScreenResults.Location = new System.Drawing.Point(4, 22);
            this.tabDrugScreenResults.Name = "tabDrugScreenResults";
            this.tabDrugScreenResults.Size = new System.Drawing.Size(763, 229);
            this.tabDrugScreenResults.TabIndex = 0;
            this.tabDrugScreenResults.Text = "Drug Screen Results";
            this.tabDrugScreenResults.UseVisualStyleBackColor = true;
            // 
            // btnAddDrugScreen
            // 
            this.btnAddDrugScreen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddDrugScreen.AssociatedLabel = null;
            this.btnAddDrugScreen.AssociatedMenuName = null;
            this.btnAddDrugScreen.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.ALL_AddAction;
            this.btnAddDrugScreen.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAddDrugScreen.Location = new System.Drawing.Point(436, 199);
            this.btnAddDrugScreen.Name = "btnAddDrugScreen";
            this.btnAddDrugScreen.Required = false;
            this.btnAddDrugScreen.Size = new System.Drawing.Size(100, 23);
            this.btnAddDrugScreen.TabIndex = 1;
            this.btnAddDrugScreen.Text = "&Add Drug Screen";
            this.btnAddDrugScreen.Click += new System.EventHandler(this.btnAddDrugScreen_Click);
            // 
            // btnEditDrugScreen
            // 
            this.btnEditDrugScreen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEditDrugScreen.AssociatedLabel = null;
            this.btnEditDrugScreen.AssociatedMenuName = null;
            this.btnEditDrugScreen.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.ALL_EditAction;
            this.btnEditDrugScreen.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEditDrugScreen.Location = new System.Drawing.Point(541, 199);
            this.btnEditDrugScreen.Name = "btnEditDrugScreen";
            this.btnEditDrugScreen.Required = false;
            this.btnEditDrugScreen.Size = new System.Drawing.Size(99, 23);
            this.btnEditDrugScreen.TabIndex = 0;
            this.btnEditDrugScreen.Text = "Edit Drug Screen";
            this.btnEditDrugScreen.Click += new System.EventHandler(this.btnEditDrugScreen_Click);
            // 
            // btnDeleteDrugScreen
            // 
            this.btnDeleteDrugScreen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeleteDrugScreen.AssociatedLabel = null;
            this.btnDeleteDrugScreen.AssociatedMenuName = null;
            this.btnDeleteDrugScreen.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.ALL_DeleteAction;
            this.btnDeleteDrugScreen.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDeleteDrugScreen.Location = new System.Drawing.Point(647, 199);
            this.btnDeleteDrugScreen.Name = "btnDeleteDrugScreen";
            this.btnDeleteDrugScreen.Required = false;
            this.btnDeleteDrugScreen.Size = new System.Drawing.Size(111, 23);
            this.btnDeleteDrugScreen.TabIndex = 0;
            this.btnDeleteDrugScreen.Text = "Delete Drug Screen";
            this.btnDeleteDrugScreen.Click += new System.EventHandler(this.btnDeleteDrugScreen_Click);
            // 
            // grdDrugScreenResults
            // 
            this.grdDrugScreenResults.AllowCellNavigation = false;
            this.grdDrugScreenResults.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdDrugScreenResults.DataRowTemplate = this.dataRowTemplate2;
            this.grdDrugScreenResults.FixedColumnSplitter.Visible = false;
            this.grdDrugScreenResults.FixedHeaderRows.Add(this.columnManagerRow2);
            this.grdDrugScreenResults.Location = new System.Drawing.Point(5, 6);
            this.grdDrugScreenResults.Name = "grdDrugScreenResults";
            this.grdDrugScreenResults.ReadOnly = true;
            this.grdDrugScreenResults.RowSelectorPane.Visible = false;
            this.grdDrugScreenResults.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.grdDrugScreenResults.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdDrugScreenResults.Size = new System.Drawing.Size(753, 189);
            this.grdDrugScreenResults.TabIndex = 0;
            this.grdDrugScreenResults.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // tabCurrentFlags
            // 
            this.tabCurrentFlags.Controls.Add(this.btnDeleteFlag);
            this.tabCurrentFlags.Controls.Add(this.btnEditFlag);
            this.tabCurrentFlags.Controls.Add(this.btnAddFlag);
            this.tabCurrentFlags.Controls.Add(this.grdCurrentFlags);
            this.tabCurrentFlags.Location = new System.Drawing.Point(4, 22);
            this.tabCurrentFlags.Name = "tabCurrentFlags";
            this.tabCurrentFlags.Size = new System.Drawing.Size(763, 229);
            this.tabCurrentFlags.TabIndex = 0;
            this.tabCurrentFlags.Text = "Current Flags";
            this.tabCurrentFlags.UseVisualStyleBackColor = true;
            // 
            // btnDeleteFlag
            // 
            this.btnDeleteFlag.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeleteFlag.AssociatedLabel = null;
            this.btnDeleteFlag.AssociatedMenuName = null;
            this.btnDeleteFlag.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.ALL_DeleteAction;
            this.btnDeleteFlag.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDeleteFlag.Location = new System.Drawing.Point(683, 199);
            this.btnDeleteFlag.Name = "btnDeleteFlag";
            this.btnDeleteFlag.Required = false;
            this.btnDeleteFlag.Size = new System.Drawing.Size(75, 23);
            this.btnDeleteFlag.TabIndex = 3;
            this.btnDeleteFlag.Text = "Delete Flag";
            this.btnDeleteFlag.Click += new System.EventHandler(this.btnDeleteFlag_Click);
            // 
            // btnEditFlag
            // 
            this.btnEditFlag.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEditFlag.AssociatedLabel = null;
            this.btnEditFlag.AssociatedMenuName = null;
            this.btnEditFlag.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.ALL_EditAction;
            this.btnEditFlag.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEditFlag.Location = new System.Drawing.Point(603, 199);
            this.btnEditFlag.Name = "btnEditFlag";
            this.btnEditFlag.Required = false;
            this.btnEditFlag.Size = new System.Drawing.Size(75, 23);
            this.btnEditFlag.TabIndex = 2;
            this.btnEditFlag.Text = "Edit Flag";
            this.btnEditFlag.Click += new System.EventHandler(this.btnEditFlag_Click);
            // 
            // btnAddFlag
            // 
            this.btnAddFlag.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddFlag.AssociatedLabel = null;
            this.btnAddFlag.AssociatedMenuName = null;
            this.btnAddFlag.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.ALL_AddAction;
            this.btnAddFlag.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAddFlag.Location = new System.Drawing.Point(523, 199);
            this.btnAddFlag.Name = "btnAddFlag";
            this.btnAddFlag.Required = false;
            this.btnAddFlag.Size = new System.Drawing.Size(75, 23);
            this.btnAddFlag.TabIndex = 1;
            this.btnAddFlag.Text = "Add Flag";
            this.btnAddFlag.Click += new System.EventHandler(this.btnAddFlag_Click);
            // 
            // grdCurrentFlags
            // 
            this.grdCurrentFlags.AllowCellNavigation = false;
            this.grdCurrentFlags.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdCurrentFlags.DataRowTemplate = this.dataRowTemplate3;
            this.grdCurrentFlags.FixedColumnSplitter.Visible = false;
            this.grdCurrentFlags.FixedHeaderRows.Add(this.columnManagerRow3);
            this.grdCurrentFlags.Location = new System.Drawing.Point(5, 6);
            this.grdCurrentFlags.Name = "grdCurrentFlags";
            this.grdCurrentFlags.ReadOnly = true;
            this.grdCurrentFlags.RowSelectorPane.Visible = false;
            this.grdCurrentFlags.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.grdCurrentFlags.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdCurrentFlags.Size = new System.Drawing.Size(753, 189);
            this.grdCurrentFlags.TabIndex = 0;
            this.grdCurrentFlags.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // tabPendingOrders
            // 
            this.tabPendingOrders.Controls.Add(this.btnDeletOrder);
            this.tabPendingOrders.Controls.Add(this.btnViewOrder);
            this.tabPendingOrders.Controls.Add(this.btnEditOrder);
            this.tabPendingOrders.Controls.Add(this.btnAddOrder);
            this.tabPendingOrders.Controls.Add(this.grdPendingOrders);
            this.tabPendingOrders.Location = new System.Drawing.Point(4, 22);
            this.tabPendingOrders.Name = "tabPendingOrders";
            this.tabPendingOrders.Size = new System.Drawing.Size(763, 229);
            this.tabPendingOrders.TabIndex = 0;
            this.tabPendingOrders.Text = "Pending Orders";
            this.tabPendingOrders.UseVisualStyleBackColor = true;
            // 
            // btnDeletOrder
            // 
            this.btnDeletOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeletOrder.AssociatedLabel = null;
            this.btnDeletOrder.AssociatedMenuName = null;
            this.btnDeletOrder.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.ALL_DeleteAction;
            this.btnDeletOrder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDeletOrder.Location = new System.Drawing.Point(676, 199);
            this.btnDeletOrder.Name = "btnDeletOrder";
            this.btnDeletOrder.Required = false;
            this.btnDeletOrder.Size = new System.Drawing.Size(82, 23);
            this.btnDeletOrder.TabIndex = 4;
            this.btnDeletOrder.Text = "&Delete Order";
            this.btnDeletOrder.Click += new System.EventHandler(this.btnDeletOrder_Click);
            // 
            // btnViewOrder
            // 
            this.btnViewOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnViewOrder.AssociatedLabel = null;
            this.btnViewOrder.AssociatedMenuName = null;
            this.btnViewOrder.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.OKAction;
            this.btnViewOrder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnViewOrder.Location = new System.Drawing.Point(596, 199);
            this.btnViewOrder.Name = "btnViewOrder";
            this.btnViewOrder.Required = false;
            this.btnViewOrder.Size = new System.Drawing.Size(75, 23);
            this.btnViewOrder.TabIndex = 3;
            this.btnViewOrder.Text = "&View Order";
            this.btnViewOrder.Click += new System.EventHandler(this.btnViewOrder_Click);
            // 
            // btnEditOrder
            // 
            this.btnEditOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEditOrder.AssociatedLabel = null;
            this.btnEditOrder.AssociatedMenuName = null;
            this.btnEditOrder.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.ALL_EditAction;
            this.btnEditOrder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEditOrder.Location = new System.Drawing.Point(516, 199);
            this.btnEditOrder.Name = "btnEditOrder";
            this.btnEditOrder.Required = false;
            this.btnEditOrder.Size = new System.Drawing.Size(75, 23);
            this.btnEditOrder.TabIndex = 2;
            this.btnEditOrder.Text = "&Edit Order";
            this.btnEditOrder.Click += new System.EventHandler(this.btnEditOrder_Click);
            // 
            // btnAddOrder
            // 
            this.btnAddOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddOrder.AssociatedLabel = null;
            this.btnAddOrder.AssociatedMenuName = null;
            this.btnAddOrder.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.ALL_AddAction;
            this.btnAddOrder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAddOrder.Location = new System.Drawing.Point(436, 199);
            this.btnAddOrder.Name = "btnAddOrder";
            this.btnAddOrder.Required = false;
            this.btnAddOrder.Size = new System.Drawing.Size(75, 23);
            this.btnAddOrder.TabIndex = 1;
            this.btnAddOrder.Text = "&Add Order";
            this.btnAddOrder.Click += new System.EventHandler(this.btnAddOrder_Click);
            // 
            // grdPendingOrders
            // 
            this.grdPendingOrders.AllowCellNavigation = false;
            this.grdPendingOrders.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdPendingOrders.DataRowTemplate = this.dataRowTemplate5;
            this.grdPendingOrders.FixedColumnSplitter.Visible = false;
            this.grdPendingOrders.FixedHeaderRows.Add(this.columnManagerRow5);
            this.grdPendingOrders.Location = new System.Drawing.Point(5, 6);
            this.grdPendingOrders.Name = "grdPendingOrders";
            this.grdPendingOrders.ReadOnly = true;
            this.grdPendingOrders.RowSelectorPane.Visible = false;
            this.grdPendingOrders.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.grdPendingOrders.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdPendingOrders.Size = new System.Drawing.Size(753, 189);
            this.grdPendingOrders.TabIndex = 0;
            this.grdPendingOrders.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // tabTxPlanGoals
            // 
            this.tabTxPlanGoals.Controls.Add(this.btnEditTxPlan);
            this.tabTxPlanGoals.Controls.Add(this.grdTxPlanGoals);
            this.tabTxPlanGoals.Location = new System.Drawing.Point(4, 22);
            this.tabTxPlanGoals.Name = "tabTxPlanGoals";
            this.tabTxPlanGoals.Size = new System.Drawing.Size(763, 229);
            this.tabTxPlanGoals.TabIndex = 0;
            this.tabTxPlanGoals.Text = "Tx Plan Goals";
            this.tabTxPlanGoals.UseVisualStyleBackColor = true;
            // 
            // btnEditTxPlan
            // 
            this.btnEditTxPlan.AssociatedLabel = null;
            this.btnEditTxPlan.AssociatedMenuName = null;
            this.btnEditTxPlan.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.ALL_AddAction;
            this.btnEditTxPlan.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEditTxPlan.Location = new System.Drawing.Point(671, 199);
            this.btnEditTxPlan.Name = "btnEditTxPlan";
            this.btnEditTxPlan.Required = false;
            this.btnEditTxPlan.Size = new System.Drawing.Size(87, 23);
            this.btnEditTxPlan.TabIndex = 1;
            this.btnEditTxPlan.Text = "Add/Edit Plan";
            this.btnEditTxPlan.Click += new System.EventHandler(this.btnEditTxPlan_Click);
            // 
            // grdTxPlanGoals
            // 
            this.grdTxPlanGoals.AllowCellNavigation = false;
            this.grdTxPlanGoals.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdTxPlanGoals.DataRowTemplate = this.dataRowTemplate4;
            this.grdTxPlanGoals.FixedColumnSplitter.Visible = false;
            this.grdTxPlanGoals.FixedHeaderRows.Add(this.columnManagerRow4);
            this.grdTxPlanGoals.Location = new System.Drawing.Point(5, 6);
            this.grdTxPlanGoals.Name = "grdTxPlanGoals";
            this.grdTxPlanGoals.ReadOnly = true;
            this.grdTxPlanGoals.RowSelectorPane.Visible = false;
            this.grdTxPlanGoals.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.grdTxPlanGoals.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdTxPlanGoals.Size = new System.Drawing.Size(753, 189);
            this.grdTxPlanGoals.TabIndex = 0;
            this.grdTxPlanGoals.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // tabDosingHistory
            // 
            this.tabDosingHistory.Controls.Add(this.pnlGrid);
            this.tabDosingHistory.Location = new System.Drawing.Point(4, 22);
            this.tabDosingHistory.Name = "tabDosingHistory";
            this.tabDosingHistory.Size = new System.Drawing.Size(763, 229);
            this.tabDosingHistory.TabIndex = 0;
            this.tabDosingHistory.Text = "Dosing History";
            this.tabDosingHistory.UseVisualStyleBackColor = true;
            // 
            // pnlGrid
            // 
            this.pnlGrid.AssociatedLabel = null;
            this.pnlGrid.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlGrid.CanGrowHorizontally = true;
            this.pnlGrid.CanGrowVertically = false;
            this.pnlGrid.Controls.Add(this.grpGrid);
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.FixedHeight = 0D;
            this.pnlGrid.FixedWidth = 0D;
            this.pnlGrid.HeightFactor = 1D;
            this.pnlGrid.Location = new System.Drawing.Point(0, 0);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Padding = new System.Windows.Forms.Padding(8);
            this.pnlGrid.Required = false;
            this.pnlGrid.Size = new System.Drawing.Size(763, 229);
            this.pnlGrid.TabIndex = 3;
            this.pnlGrid.WidthFactor = 1D;
            // 
            // grpGrid
            // 
            this.grpGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpGrid.AssociatedLabel = null;
            this.grpGrid.CanGrowHorizontally = false;
            this.grpGrid.CanGrowVertically = false;
            this.grpGrid.Controls.Add(this.grdDosingHistory);
            this.grpGrid.Controls.Add(this.linkNext);
            this.grpGrid.Controls.Add(this.linkPrevious);
            this.grpGrid.Controls.Add(this.lblPageInfo);
            this.grpGrid.FixedHeight = 0D;
            this.grpGrid.FixedWidth = 0D;
            this.grpGrid.HeightFactor = 1D;
            this.grpGrid.Location = new System.Drawing.Point(8, 8);
            this.grpGrid.Name = "grpGrid";
            this.grpGrid.Required = false;
            this.grpGrid.Size = new System.Drawing.Size(747, 213);
            this.grpGrid.TabIndex = 0;
            this.grpGrid.TabStop = false;
            this.grpGrid.Text = "History";
            this.grpGrid.WidthFactor = 1D;
            // 
            // grdDosingHistory
            // 
            this.grdDosingHistory.AllowCellNavigation = false;
            this.grdDosingHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdDosingHistory.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdDosingHistory.DataRowTemplate = this.dataRow1;
            this.grdDosingHistory.FixedColumnSplitter.Visible = false;
            this.grdDosingHistory.FixedHeaderRows.Add(this.columnManagerRow7);
            this.grdDosingHistory.Location = new System.Drawing.Point(8, 19);
            this.grdDosingHistory.Name = "grdDosingHistory";
            this.grdDosingHistory.ReadOnly = true;
            this.grdDosingHistory.RowSelectorPane.Visible = false;
            this.grdDosingHistory.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.grdDosingHistory.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdDosingHistory.Size = new System.Drawing.Size(731, 166);
            this.grdDosingHistory.TabIndex = 4;
            this.grdDosingHistory.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // linkNext
            // 
            this.linkNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.linkNext.AssociatedLabel = null;
            this.linkNext.Location = new System.Drawing.Point(441, 190);
            this.linkNext.Name = "linkNext";
            this.linkNext.Required = false;
            this.linkNext.Size = new System.Drawing.Size(54, 13);
            this.linkNext.TabIndex = 3;
            this.linkNext.TabStop = true;
            this.linkNext.Text = "next";
            this.linkNext.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.linkNext.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkNext_LinkClicked);
            // 
            // linkPrevious
            // 
            this.linkPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkPrevious.AssociatedLabel = null;
            this.linkPrevious.Location = new System.Drawing.Point(262, 190);
            this.linkPrevious.Name = "linkPrevious";
            this.linkPrevious.Required = false;
            this.linkPrevious.Size = new System.Drawing.Size(80, 13);
            this.linkPrevious.TabIndex = 2;
            this.linkPrevious.TabStop = true;
            this.linkPrevious.Text = "previous";
            this.linkPrevious.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.linkPrevious.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkPrevious_LinkClicked);
            // 
            // lblPageInfo
            // 
            this.lblPageInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPageInfo.AssociatedLabel = null;
            this.lblPageInfo.IsDataLabel = false;
            this.lblPageInfo.Location = new System.Drawing.Point(348, 190);
            this.lblPageInfo.Name = "lblPageInfo";
            this.lblPageInfo.Required = false;
            this.lblPageInfo.Size = new System.Drawing.Size(87, 16);
            this.lblPageInfo.TabIndex = 1;
            this.lblPageInfo.Text = "0 - 0 of 0";
            this.lblPageInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabScheduledEvents
            // 
            this.tabScheduledEvents.Controls.Add(this.btnUpdateStatus);
            this.tabScheduledEvents.Controls.Add(this.bntCompleteEvent);
            this.tabScheduledEvents.Controls.Add(this.btnDeleteEvent);
            this.tabScheduledEvents.Controls.Add(this.btnDelete);
            this.tabScheduledEvents.Controls.Add(this.btnComplete);
            this.tabScheduledEvents.Controls.Add(this.btnEditEvent);
            this.tabScheduledEvents.Controls.Add(this.btnAddEvent);
            this.tabScheduledEvents.Controls.Add(this.grdScheduledEvents);
            this.tabScheduledEvents.Location = new System.Drawing.Point(4, 22);
            this.tabScheduledEvents.Name = "tabScheduledEvents";
            this.tabScheduledEvents.Size = new System.Drawing.Size(763, 229);
            this.tabScheduledEvents.TabIndex = 1;
            this.tabScheduledEvents.Text = "Scheduled Events";
            this.tabScheduledEvents.UseVisualStyleBackColor = true;
            // 
            // btnUpdateStatus
            // 
            this.btnUpdateStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpdateStatus.AssociatedLabel = null;
            this.btnUpdateStatus.AssociatedMenuName = null;
            this.btnUpdateStatus.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.ALL_AddAction;
            this.btnUpdateStatus.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnUpdateStatus.Location = new System.Drawing.Point(340, 200);
            this.btnUpdateStatus.Name = "btnUpdateStatus";
            this.btnUpdateStatus.Required = false;
            this.btnUpdateStatus.Size = new System.Drawing.Size(75, 23);
            this.btnUpdateStatus.TabIndex = 5;
            this.btnUpdateStatus.Text = "Update Status";
            this.btnUpdateStatus.Click += new System.EventHandler(this.btnUpdateStatus_Click);
            // 
            // bntCompleteEvent
            // 
            this.bntCompleteEvent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bntCompleteEvent.AssociatedLabel = null;
            this.bntCompleteEvent.AssociatedMenuName = null;
            this.bntCompleteEvent.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.ALL_PrintAction;
            this.bntCompleteEvent.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bntCompleteEvent.Location = new System.Drawing.Point(681, 200);
            this.bntCompleteEvent.Name = "bntCompleteEvent";
            this.bntCompleteEvent.Required = false;
            this.bntCompleteEvent.Size = new System.Drawing.Size(75, 23);
            this.bntCompleteEvent.TabIndex = 4;
            this.bntCompleteEvent.Text = "&Complete";
            this.bntCompleteEvent.UseVisualStyleBackColor = true;
            this.bntCompleteEvent.Click += new System.EventHandler(this.bntCompleteEvent_Click);
            // 
            // btnDeleteEvent
            // 
            this.btnDeleteEvent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeleteEvent.AssociatedLabel = null;
            this.btnDeleteEvent.AssociatedMenuName = null;
            this.btnDeleteEvent.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.ALL_DeleteAction;
            this.btnDeleteEvent.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDeleteEvent.Location = new System.Drawing.Point(581, 200);
            this.btnDeleteEvent.Name = "btnDeleteEvent";
            this.btnDeleteEvent.Required = false;
            this.btnDeleteEvent.Size = new System.Drawing.Size(94, 23);
            this.btnDeleteEvent.TabIndex = 3;
            this.btnDeleteEvent.Text = "&Delete Event";
            this.btnDeleteEvent.UseVisualStyleBackColor = true;
            this.btnDeleteEvent.Click += new System.EventHandler(this.btnDeleteEvent_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(5, 201);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 4;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Visible = false;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnComplete
            // 
            this.btnComplete.Location = new System.Drawing.Point(86, 200);
            this.btnComplete.Name = "btnComplete";
            this.btnComplete.Size = new System.Drawing.Size(75, 23);
            this.btnComplete.TabIndex = 3;
            this.btnComplete.Text = "&Complete";
            this.btnComplete.UseVisualStyleBackColor = true;
            this.btnComplete.Visible = false;
            this.btnComplete.Click += new System.EventHandler(this.btnComplete_Click);
            // 
            // btnEditEvent
            // 
            this.btnEditEvent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEditEvent.AssociatedLabel = null;
            this.btnEditEvent.AssociatedMenuName = null;
            this.btnEditEvent.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.ALL_EditAction;
            this.btnEditEvent.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEditEvent.Location = new System.Drawing.Point(502, 200);
            this.btnEditEvent.Name = "btnEditEvent";
            this.btnEditEvent.Required = false;
            this.btnEditEvent.Size = new System.Drawing.Size(75, 23);
            this.btnEditEvent.TabIndex = 2;
            this.btnEditEvent.Text = "&Edit Event";
            this.btnEditEvent.Click += new System.EventHandler(this.btnEditEvent_Click);
            // 
            // btnAddEvent
            // 
            this.btnAddEvent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddEvent.AssociatedLabel = null;
            this.btnAddEvent.AssociatedMenuName = null;
            this.btnAddEvent.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.ALL_AddAction;
            this.btnAddEvent.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAddEvent.Location = new System.Drawing.Point(421, 200);
            this.btnAddEvent.Name = "btnAddEvent";
            this.btnAddEvent.Required = false;
            this.btnAddEvent.Size = new System.Drawing.Size(75, 23);
            this.btnAddEvent.TabIndex = 1;
            this.btnAddEvent.Text = "&Add Event";
            this.btnAddEvent.Click += new System.EventHandler(this.btnAddEvent_Click);
            // 
            // grdScheduledEvents
            // 
            this.grdScheduledEvents.AllowCellNavigation = false;
            this.grdScheduledEvents.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdScheduledEvents.DataRowTemplate = this.dataRowTemplate6;
            this.grdScheduledEvents.FixedColumnSplitter.Visible = false;
            this.grdScheduledEvents.FixedHeaderRows.Add(this.columnManagerRow6);
            this.grdScheduledEvents.Location = new System.Drawing.Point(5, 6);
            this.grdScheduledEvents.Name = "grdScheduledEvents";
            this.grdScheduledEvents.ReadOnly = true;
            this.grdScheduledEvents.RowSelectorPane.Visible = false;
            this.grdScheduledEvents.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.grdScheduledEvents.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdScheduledEvents.Size = new System.Drawing.Size(753, 189);
            this.grdScheduledEvents.TabIndex = 0;
            this.grdScheduledEvents.UIStyle = Xceed.UI.UIStyle.Office2003;
            this.grdScheduledEvents.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.grdScheduledEvents_MouseDoubleClick);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.docManager);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(763, 229);
            this.tabPage1.TabIndex = 2;
            this.tabPage1.Text = "Linked Documents";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // docManager
            // 
            this.docManager.BackColor = System.Drawing.Color.WhiteSmoke;
            this.docManager.CenterHorizontally = true;
            this.docManager.CenterVertically = false;
            this.docManager.FormDisplayMode = Tortara.Framework.Forms.FormDisplayModeEnum.NotSpecified;
            this.docManager.HelpCaption = null;
            this.docManager.IsActive = true;
            this.docManager.IsDoseInfoAware = false;
            this.docManager.IsInventoryAware = false;
            this.docManager.IsLockableForm = false;
            this.docManager.IsLocked = false;
            this.docManager.IsPatientAware = false;
            this.docManager.IsPaymentInfoAware = false;
            this.docManager.IsSingleInstance = false;
            this.docManager.IsUnlockable = false;
            this.docManager.LoadedForBatchSigning = false;
            this.docManager.Location = new System.Drawing.Point(0, 0);
            this.docManager.MainSDIForm = null;
            this.docManager.Name = "docManager";
            this.docManager.NeedsDoseInfoRefresh = false;
            this.docManager.NeedsInventoryRefresh = false;
            this.docManager.NeedsPatientRefresh = false;
            this.docManager.NeedsPaymentInfoRefresh = false;
            this.docManager.NeedsRefreshing = false;
            this.docManager.PartialHelpURL = null;
            this.docManager.PatientID = 0;
            this.docManager.SecurityObjectID = 0;
            this.docManager.ShowInHistory = true;
            this.docManager.Size = new System.Drawing.Size(763, 223);
            this.docManager.TabIndex = 0;
            this.docManager.WasActiveAtRefresh = false;
            this.docManager.WasLocked = false;
            // 
            // btnEditPlan
            // 
            this.btnEditPlan.AssociatedLabel = null;
            this.btnEditPlan.AssociatedMenuName = null;
            this.btnEditPlan.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.OKAction;
            this.btnEditPlan.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEditPlan.Location = new System.Drawing.Point(0, 0);
            this.btnEditPlan.Name = "btnEditPlan";
            this.btnEditPlan.Required = false;
            this.btnEditPlan.Size = new System.Drawing.Size(75, 23);
            this.btnEditPlan.TabIndex = 0;
            // 
            // pnlFill
            // 
            this.pnlFill.AssociatedLabel = null;
            this.pnlFill.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlFill.CanGrowHorizontally = false;
            this.pnlFill.CanGrowVertically = false;
            this.pnlFill.Controls.Add(this.chkShowGroupByRow);
            this.pnlFill.Controls.Add(this.lblCounselorSelect);
            this.pnlFill.Controls.Add(this.cboCounselorSelect);
            this.pnlFill.Controls.Add(this.txtTotalPatientsListed);
            this.pnlFill.Controls.Add(this.lblTotalPatients);
            this.pnlFill.Controls.Add(this.btnProfile);
            this.pnlFill.Controls.Add(this.btnCaseNotes);
            this.pnlFill.Controls.Add(this.chkIncludeInactive);
            this.pnlFill.Controls.Add(this.grdPatients);
            this.pnlFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFill.FixedHeight = 0D;
            this.pnlFill.FixedWidth = 0D;
            this.pnlFill.HeightFactor = 1D;
            this.pnlFill.Location = new System.Drawing.Point(0, 0);
            this.pnlFill.Name = "pnlFill";
            this.pnlFill.Required = false;
            this.pnlFill.Size = new System.Drawing.Size(784, 201);
            this.pnlFill.TabIndex = 2;
            this.pnlFill.WidthFactor = 1D;
            // 
            // chkShowGroupByRow
            // 
            this.chkShowGroupByRow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkShowGroupByRow.AssociatedLabel = null;
            this.chkShowGroupByRow.IsDirty = false;
            this.chkShowGroupByRow.Location = new System.Drawing.Point(614, 6);
            this.chkShowGroupByRow.Name = "chkShowGroupByRow";
            this.chkShowGroupByRow.Required = false;
            this.chkShowGroupByRow.Size = new System.Drawing.Size(164, 18);
            this.chkShowGroupByRow.TabIndex = 54;
            this.chkShowGroupByRow.Text = "Show the Group By Section";
            this.chkShowGroupByRow.CheckedChanged += new System.EventHandler(this.chkShowGroupByRow_CheckedChanged);
            // 
            // lblCounselorSelect
            // 
            this.lblCounselorSelect.AssociatedLabel = null;
            this.lblCounselorSelect.AutoSize = true;
            this.lblCounselorSelect.IsDataLabel = false;
            this.lblCounselorSelect.Location = new System.Drawing.Point(14, 6);
            this.lblCounselorSelect.Name = "lblCounselorSelect";
            this.lblCounselorSelect.Required = false;
            this.lblCounselorSelect.Size = new System.Drawing.Size(132, 13);
            this.lblCounselorSelect.TabIndex = 7;
            this.lblCounselorSelect.Text = "Please select a Counselor:";
            // 
            // cboCounselorSelect
            // 
            this.cboCounselorSelect.AssociatedLabel = null;
            this.cboCounselorSelect.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboCounselorSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCounselorSelect.FormattingEnabled = true;
            this.cboCounselorSelect.IsDirty = false;
            this.cboCounselorSelect.Location = new System.Drawing.Point(158, 3);
            this.cboCounselorSelect.Name = "cboCounselorSelect";
            this.cboCounselorSelect.Required = false;
            this.cboCounselorSelect.Size = new System.Drawing.Size(210, 21);
            this.cboCounselorSelect.TabIndex = 6;
            this.cboCounselorSelect.SelectedValueChanged += new System.EventHandler(this.cboCounselorSelect_SelectedValueChanged);
            // 
            // txtTotalPatientsListed
            // 
            this.txtTotalPatientsListed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtTotalPatientsListed.AssociatedLabel = null;
            this.txtTotalPatientsListed.IsDataLabel = false;
            this.txtTotalPatientsListed.Location = new System.Drawing.Point(360, 178);
            this.txtTotalPatientsListed.Name = "txtTotalPatientsListed";
            this.txtTotalPatientsListed.Required = false;
            this.txtTotalPatientsListed.Size = new System.Drawing.Size(63, 13);
            this.txtTotalPatientsListed.TabIndex = 5;
            // 
            // lblTotalPatients
            // 
            this.lblTotalPatients.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblTotalPatients.AssociatedLabel = null;
            this.lblTotalPatients.IsDataLabel = false;
            this.lblTotalPatients.Location = new System.Drawing.Point(244, 178);
            this.lblTotalPatients.Name = "lblTotalPatients";
            this.lblTotalPatients.Required = false;
            this.lblTotalPatients.Size = new System.Drawing.Size(111, 13);
            this.lblTotalPatients.TabIndex = 4;
            this.lblTotalPatients.Text = "Total Patients Listed:";
            // 
            // btnProfile
            // 
            this.btnProfile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnProfile.AssociatedLabel = null;
            this.btnProfile.AssociatedMenuName = null;
            this.btnProfile.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.ALL_ViewAction;
            this.btnProfile.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnProfile.Location = new System.Drawing.Point(703, 175);
            this.btnProfile.Name = "btnProfile";
            this.btnProfile.Required = false;
            this.btnProfile.Size = new System.Drawing.Size(75, 23);
            this.btnProfile.TabIndex = 3;
            this.btnProfile.Text = "&Profile";
            this.btnProfile.Click += new System.EventHandler(this.btnProfile_Click);
            // 
            // btnCaseNotes
            // 
            this.btnCaseNotes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCaseNotes.AssociatedLabel = null;
            this.btnCaseNotes.AssociatedMenuName = null;
            this.btnCaseNotes.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.ALL_ViewAction;
            this.btnCaseNotes.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCaseNotes.Location = new System.Drawing.Point(622, 175);
            this.btnCaseNotes.Name = "btnCaseNotes";
            this.btnCaseNotes.Required = false;
            this.btnCaseNotes.Size = new System.Drawing.Size(75, 23);
            this.btnCaseNotes.TabIndex = 2;
            this.btnCaseNotes.Text = "Case &Notes";
            this.btnCaseNotes.Click += new System.EventHandler(this.btnCaseNotes_Click);
            // 
            // chkIncludeInactive
            // 
            this.chkIncludeInactive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkIncludeInactive.AssociatedLabel = null;
            this.chkIncludeInactive.IsDirty = false;
            this.chkIncludeInactive.Location = new System.Drawing.Point(7, 177);
            this.chkIncludeInactive.Name = "chkIncludeInactive";
            this.chkIncludeInactive.Required = false;
            this.chkIncludeInactive.Size = new System.Drawing.Size(178, 18);
            this.chkIncludeInactive.TabIndex = 1;
            this.chkIncludeInactive.Text = "Include Inactive patients in list";
            this.chkIncludeInactive.CheckedChanged += new System.EventHandler(this.chkIncludeInactive_CheckedChanged);
            // 
            // grdPatients
            // 
            this.grdPatients.AllowCellNavigation = false;
            this.grdPatients.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left))));
            this.grdPatients.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdPatients.DataRowTemplate = this.dataRowTemplate1;
            this.grdPatients.FixedColumnSplitter.Visible = false;
            this.grdPatients.FixedHeaderRows.Add(this.groupByRow1);
            this.grdPatients.FixedHeaderRows.Add(this.columnManagerRow1);
            this.grdPatients.Location = new System.Drawing.Point(7, 28);
            this.grdPatients.Name = "grdPatients";
            this.grdPatients.ReadOnly = true;
            this.grdPatients.RowSelectorPane.Visible = false;
            this.grdPatients.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.grdPatients.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdPatients.Size = new System.Drawing.Size(771, 143);
            this.grdPatients.TabIndex = 0;
            this.grdPatients.UIStyle = Xceed.UI.UIStyle.Office2003;
            this.grdPatients.CurrentRowChanged += new System.EventHandler(this.grdPatients_CurrentRowChanged);
            this.grdPatients.SelectedRowsChanged += new System.EventHandler(this.grdPatients_SelectedRowsChanged);
            this.grdPatients.MouseClick += new System.Windows.Forms.MouseEventHandler(this.grdPatients_MouseClick);
            this.grdPatients.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.grdPatients_MouseDoubleClick);
            // 
            // DailyActivities
            // 
            this.Name = "DailyActivities";
            this.pnlMain.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.tabDetails.ResumeLayout(false);
            this.tabPatientInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgPhoto)).EndInit();
            this.grpDosingSchedule.ResumeLayout(false);
            this.tabDrugScreenResults.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDrugScreenResults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).EndInit();
            this.tabCurrentFlags.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdCurrentFlags)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow3)).EndInit();
            this.tabPendingOrders.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdPendingOrders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow5)).EndInit();
            this.tabTxPlanGoals.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdTxPlanGoals)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow4)).EndInit();
            this.tabDosingHistory.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            this.grpGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDosingHistory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow7)).EndInit();
            this.tabScheduledEvents.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdScheduledEvents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow6)).EndInit();
            this.tabPage1.ResumeLayout(false);
            this.pnlFill.ResumeLayout(false);
            this.pnlFill.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdPatients)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
