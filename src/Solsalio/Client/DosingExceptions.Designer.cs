using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Tortara.Framework.Controls;

namespace Solsalio.Client
{
    public partial class DosingExceptions
    {
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DosingExceptions));
            this.TCExceptions = new Tortara.Framework.Controls.NTabControl();
            this.tabExceptionType = new System.Windows.Forms.TabPage();
            this.grpExceptionType = new Tortara.Framework.Controls.NGroupBox();
            this.radVomitIntake = new Tortara.Framework.Controls.NRadioButton();
            this.lblReturnedEarly = new Tortara.Framework.Controls.NLabel();
            this.lblVomitIntake = new Tortara.Framework.Controls.NLabel();
            this.lblReDose = new Tortara.Framework.Controls.NLabel();
            this.radTODoseIncrease = new Tortara.Framework.Controls.NRadioButton();
            this.lblTODoseIncrease = new Tortara.Framework.Controls.NLabel();
            this.radReturnedEarly = new Tortara.Framework.Controls.NRadioButton();
            this.radReDose = new Tortara.Framework.Controls.NRadioButton();
            this.tabDetails = new System.Windows.Forms.TabPage();
            this.chkPrintLabels = new Tortara.Framework.Controls.NCheckBox();
            this.chkChargeforDoses = new Tortara.Framework.Controls.NCheckBox();
            this.grpComment = new Tortara.Framework.Controls.NGroupBox();
            this.txtAdditionalComments = new Tortara.Framework.Controls.NSimpleTextBox();
            this.nLabel2 = new Tortara.Framework.Controls.NLabel();
            this.TCDetails = new Tortara.Framework.Controls.NTabControl();
            this.tabVomitIntake = new System.Windows.Forms.TabPage();
            this.nLabel3 = new Tortara.Framework.Controls.NLabel();
            this.txtAddDoseTodayAmount = new Tortara.Framework.Controls.NNumericTextBox();
            this.nLabel1 = new Tortara.Framework.Controls.NLabel();
            this.radIntakePatient = new Tortara.Framework.Controls.NRadioButton();
            this.radOther = new Tortara.Framework.Controls.NRadioButton();
            this.radVomit = new Tortara.Framework.Controls.NRadioButton();
            this.tabTODoseIncrease = new System.Windows.Forms.TabPage();
            this.txtDose4 = new Tortara.Framework.Controls.NNumericTextBox();
            this.txtDose3 = new Tortara.Framework.Controls.NNumericTextBox();
            this.txtDose2 = new Tortara.Framework.Controls.NNumericTextBox();
            this.txtDose1 = new Tortara.Framework.Controls.NNumericTextBox();
            this.nLabel4 = new Tortara.Framework.Controls.NLabel();
            this.lblDose4 = new Tortara.Framework.Controls.NLabel();
            this.lblDose3 = new Tortara.Framework.Controls.NLabel();
            this.lblDose2 = new Tortara.Framework.Controls.NLabel();
            this.lblDose1 = new Tortara.Framework.Controls.NLabel();
            this.tabReDose = new System.Windows.Forms.TabPage();
            this.dteStartOn = new Tortara.Framework.Controls.NJanusCalendar();
            this.nLabel15 = new Tortara.Framework.Controls.NLabel();
            this.txtDays = new Tortara.Framework.Controls.NNumericTextBox();
            this.nLabel16 = new Tortara.Framework.Controls.NLabel();
            this.nLabel14 = new Tortara.Framework.Controls.NLabel();
            this.txtDose4A = new Tortara.Framework.Controls.NNumericTextBox();
            this.txtDose3A = new Tortara.Framework.Controls.NNumericTextBox();
            this.txtDose2A = new Tortara.Framework.Controls.NNumericTextBox();
            this.txtDose1A = new Tortara.Framework.Controls.NNumericTextBox();
            this.nLabel13 = new Tortara.Framework.Controls.NLabel();
            this.lblDose4A = new Tortara.Framework.Controls.NLabel();
            this.lblDose3A = new Tortara.Framework.Controls.NLabel();
            this.lblDose2A = new Tortara.Framework.Controls.NLabel();
            this.lblDose1A = new Tortara.Framework.Controls.NLabel();
            this.tabReturnedEarly = new System.Windows.Forms.TabPage();
            this.chkPatientDosingAtWindow = new Tortara.Framework.Controls.NCheckBox();
            this.chkValidated = new Tortara.Framework.Controls.NCheckBox();
            this.lblDoseNumber = new Tortara.Framework.Controls.NLabel();
            this.dteReturnDate = new Tortara.Framework.Controls.NJanusCalendar();
            this.nLabel20 = new Tortara.Framework.Controls.NLabel();
            this.nLabel19 = new Tortara.Framework.Controls.NLabel();
            this.lblXXDays = new Tortara.Framework.Controls.NLabel();
            this.nLabel17 = new Tortara.Framework.Controls.NLabel();
            this.grpGrid = new Tortara.Framework.Controls.NGroupBox();
            this.grdDoses = new Tortara.Framework.Controls.NGrid();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.groupByRow1 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.tabCDB = new System.Windows.Forms.TabPage();
            this.ctrlCurrentDoseBreakdown = new Solsalio.Controls.CurrentDoseBreakdownCtrl();
            this.tabExceptionSummary = new System.Windows.Forms.TabPage();
            this.nLabel5 = new Tortara.Framework.Controls.NLabel();
            this.ctrlDosingSummary = new Solsalio.Controls.DosingSummaryCtrl();
            this.btnCancel = new Tortara.Framework.Controls.NButton();
            this.btnNext = new Tortara.Framework.Controls.NButton();
            this.btnBack = new Tortara.Framework.Controls.NButton();
            this.lblRequired = new Tortara.Framework.Controls.NLabel();
            this.TCExceptions.SuspendLayout();
            this.tabExceptionType.SuspendLayout();
            this.grpExceptionType.SuspendLayout();
            this.tabDetails.SuspendLayout();
            this.grpComment.SuspendLayout();
            this.TCDetails.SuspendLayout();
            this.tabVomitIntake.SuspendLayout();
            this.tabTODoseIncrease.SuspendLayout();
            this.tabReDose.SuspendLayout();
            this.tabReturnedEarly.SuspendLayout();
            this.grpGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDoses)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.tabCDB.SuspendLayout();
            this.tabExceptionSummary.SuspendLayout();
            this.SuspendLayout();
            // 
            // TCExceptions
            // 
            this.TCExceptions.Controls.Add(this.tabExceptionType);
            this.TCExceptions.Controls.Add(this.tabDetails);
            this.TCExceptions.Controls.Add(this.tabCDB);
            this.TCExceptions.Controls.Add(this.tabExceptionSummary);
            this.TCExceptions.Location = new System.Drawing.Point(12, 12);
            this.TCExceptions.Name = "TCExceptions";
            this.TCExceptions.SelectedIndex = 0;
            this.TCExceptions.Size = new System.Drawing.Size(780, 381);
            this.TCExceptions.TabIndex = 0;
            // 
            // tabExceptionType
            // 
            this.tabExceptionType.Controls.Add(this.grpExceptionType);
            this.tabExceptionType.Location = new System.Drawing.Point(4, 22);
            this.tabExceptionType.Name = "tabExceptionType";
            this.tabExceptionType.Padding = new System.Windows.Forms.Padding(3);
            this.tabExceptionType.Size = new System.Drawing.Size(772, 355);
            this.tabExceptionType.TabIndex = 0;
            this.tabExceptionType.Text = "Exception Type";
            this.tabExceptionType.UseVisualStyleBackColor = true;
            // 
            // grpExceptionType
            // 
            this.grpExceptionType.AssociatedLabel = null;
            this.grpExceptionType.CanGrowHorizontally = false;
            this.grpExceptionType.CanGrowVertically = false;
            this.grpExceptionType.Controls.Add(this.radVomitIntake);
            this.grpExceptionType.Controls.Add(this.lblReturnedEarly);
            this.grpExceptionType.Controls.Add(this.lblVomitIntake);
            this.grpExceptionType.Controls.Add(this.lblReDose);
            this.grpExceptionType.Controls.Add(this.radTODoseIncrease);
            this.grpExceptionType.Controls.Add(this.lblTODoseIncrease);
            this.grpExceptionType.Controls.Add(this.radReturnedEarly);
            this.grpExceptionType.Controls.Add(this.radReDose);
            this.grpExceptionType.FixedHeight = 0D;
            this.grpExceptionType.FixedWidth = 0D;
            this.grpExceptionType.HeightFactor = 1D;
            this.grpExceptionType.Location = new System.Drawing.Point(6, 6);
            this.grpExceptionType.Name = "grpExceptionType";
            this.grpExceptionType.Required = false;
            this.grpExceptionType.Size = new System.Drawing.Size(748, 320);
            this.grpExceptionType.TabIndex = 0;
            this.grpExceptionType.TabStop = false;
            this.grpExceptionType.Text = "Select Exception Type:";
            this.grpExceptionType.WidthFactor = 1D;
            // 
            // radVomitIntake
            // 
            this.radVomitIntake.AssociatedLabel = null;
            this.radVomitIntake.AutoSize = true;
            this.radVomitIntake.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radVomitIntake.IsDirty = false;
            this.radVomitIntake.Location = new System.Drawing.Point(6, 19);
            this.radVomitIntake.Name = "radVomitIntake";
            this.radVomitIntake.Required = false;
            this.radVomitIntake.Size = new System.Drawing.Size(346, 17);
            this.radVomitIntake.TabIndex = 0;
            this.radVomitIntake.Text = "&Vomit/Intake - Add an additional dose to Today\'s dose.  ";
            this.radVomitIntake.UseVisualStyleBackColor = true;
            // 
            // lblReturnedEarly
            // 
            this.lblReturnedEarly.AssociatedLabel = null;
            this.lblReturnedEarly.IsDataLabel = false;
            this.lblReturnedEarly.Location = new System.Drawing.Point(36, 276);
            this.lblReturnedEarly.Name = "lblReturnedEarly";
            this.lblReturnedEarly.Required = false;
            this.lblReturnedEarly.Size = new System.Drawing.Size(687, 31);
            this.lblReturnedEarly.TabIndex = 7;
            this.lblReturnedEarly.Text = resources.GetString("lblReturnedEarly.Text");
            // 
            // lblVomitIntake
            // 
            this.lblVomitIntake.AssociatedLabel = null;
            this.lblVomitIntake.IsDataLabel = false;
            this.lblVomitIntake.Location = new System.Drawing.Point(36, 39);
            this.lblVomitIntake.Name = "lblVomitIntake";
            this.lblVomitIntake.Required = false;
            this.lblVomitIntake.Size = new System.Drawing.Size(687, 52);
            this.lblVomitIntake.TabIndex = 1;
            this.lblVomitIntake.Text = resources.GetString("lblVomitIntake.Text");
            // 
            // lblReDose
            // 
            this.lblReDose.AssociatedLabel = null;
            this.lblReDose.IsDataLabel = false;
            this.lblReDose.Location = new System.Drawing.Point(36, 193);
            this.lblReDose.Name = "lblReDose";
            this.lblReDose.Required = false;
            this.lblReDose.Size = new System.Drawing.Size(687, 60);
            this.lblReDose.TabIndex = 5;
            this.lblReDose.Text = resources.GetString("lblReDose.Text");
            // 
            // radTODoseIncrease
            // 
            this.radTODoseIncrease.AssociatedLabel = null;
            this.radTODoseIncrease.AutoSize = true;
            this.radTODoseIncrease.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radTODoseIncrease.IsDirty = false;
            this.radTODoseIncrease.Location = new System.Drawing.Point(6, 94);
            this.radTODoseIncrease.Name = "radTODoseIncrease";
            this.radTODoseIncrease.Required = false;
            this.radTODoseIncrease.Size = new System.Drawing.Size(612, 17);
            this.radTODoseIncrease.TabIndex = 2;
            this.radTODoseIncrease.Text = "&TO Dose Increase - Add mgs. to Existing Doses already given to patient (ex. take" +
    "outs already received)";
            this.radTODoseIncrease.UseVisualStyleBackColor = true;
            // 
            // lblTODoseIncrease
            // 
            this.lblTODoseIncrease.AssociatedLabel = null;
            this.lblTODoseIncrease.IsDataLabel = false;
            this.lblTODoseIncrease.Location = new System.Drawing.Point(36, 114);
            this.lblTODoseIncrease.Name = "lblTODoseIncrease";
            this.lblTODoseIncrease.Required = false;
            this.lblTODoseIncrease.Size = new System.Drawing.Size(687, 56);
            this.lblTODoseIncrease.TabIndex = 3;
            this.lblTODoseIncrease.Text = resources.GetString("lblTODoseIncrease.Text");
            // 
            // radReturnedEarly
            // 
            this.radReturnedEarly.AssociatedLabel = null;
            this.radReturnedEarly.AutoSize = true;
            this.radReturnedEarly.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radReturnedEarly.IsDirty = false;
            this.radReturnedEarly.Location = new System.Drawing.Point(6, 256);
            this.radReturnedEarly.Name = "radReturnedEarly";
            this.radReturnedEarly.Required = false;
            this.radReturnedEarly.Size = new System.Drawing.Size(109, 17);
            this.radReturnedEarly.TabIndex = 6;
            this.radReturnedEarly.Text = "Returned &Early";
            this.radReturnedEarly.UseVisualStyleBackColor = true;
            this.radReturnedEarly.CheckedChanged += new System.EventHandler(this.radReturnedEarly_CheckedChanged);
            // 
            // radReDose
            // 
            this.radReDose.AssociatedLabel = null;
            this.radReDose.AutoSize = true;
            this.radReDose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radReDose.IsDirty = false;
            this.radReDose.Location = new System.Drawing.Point(6, 173);
            this.radReDose.Name = "radReDose";
            this.radReDose.Required = false;
            this.radReDose.Size = new System.Drawing.Size(505, 17);
            this.radReDose.TabIndex = 4;
            this.radReDose.Text = "&Re-Dose - Replace Doses that patient already received (ex. Doses Stolen/Lost/etc" +
    ".)";
            this.radReDose.UseVisualStyleBackColor = true;
            // 
            // tabDetails
            // 
            this.tabDetails.Controls.Add(this.chkPrintLabels);
            this.tabDetails.Controls.Add(this.chkChargeforDoses);
            this.tabDetails.Controls.Add(this.grpComment);
            this.tabDetails.Controls.Add(this.TCDetails);
            this.tabDetails.Controls.Add(this.grpGrid);
            this.tabDetails.Location = new System.Drawing.Point(4, 22);
            this.tabDetails.Name = "tabDetails";
            this.tabDetails.Size = new System.Drawing.Size(772, 355);
            this.tabDetails.TabIndex = 2;
            this.tabDetails.Text = "Details";
            this.tabDetails.UseVisualStyleBackColor = true;
            // 
            // chkPrintLabels
            // 
            this.chkPrintLabels.AssociatedLabel = null;
            this.chkPrintLabels.AutoSize = true;
            this.chkPrintLabels.IsDirty = false;
            this.chkPrintLabels.Location = new System.Drawing.Point(460, 335);
            this.chkPrintLabels.Name = "chkPrintLabels";
            this.chkPrintLabels.Required = false;
            this.chkPrintLabels.Size = new System.Drawing.Size(81, 17);
            this.chkPrintLabels.TabIndex = 7;
            this.chkPrintLabels.Text = "Print Labels";
            this.chkPrintLabels.UseVisualStyleBackColor = true;
            // 
            // chkChargeforDoses
            // 
            this.chkChargeforDoses.AssociatedLabel = null;
            this.chkChargeforDoses.AutoSize = true;
            this.chkChargeforDoses.IsDirty = false;
            this.chkChargeforDoses.Location = new System.Drawing.Point(553, 335);
            this.chkChargeforDoses.Name = "chkChargeforDoses";
            this.chkChargeforDoses.Required = false;
            this.chkChargeforDoses.Size = new System.Drawing.Size(200, 17);
            this.chkChargeforDoses.TabIndex = 8;
            this.chkChargeforDoses.Text = "Charge for Dose(s) (when applicable)";
            this.chkChargeforDoses.UseVisualStyleBackColor = true;
            // 
            // grpComment
            // 
            this.grpComment.AssociatedLabel = null;
            this.grpComment.CanGrowHorizontally = false;
            this.grpComment.CanGrowVertically = false;
            this.grpComment.Controls.Add(this.txtAdditionalComments);
            this.grpComment.FixedHeight = 0D;
            this.grpComment.FixedWidth = 0D;
            this.grpComment.HeightFactor = 1D;
            this.grpComment.Location = new System.Drawing.Point(9, 252);
            this.grpComment.Name = "grpComment";
            this.grpComment.Required = false;
            this.grpComment.Size = new System.Drawing.Size(742, 77);
            this.grpComment.TabIndex = 2;
            this.grpComment.TabStop = false;
            this.grpComment.Text = "nGroupBox2";
            this.grpComment.WidthFactor = 1D;
            // 
            // txtAdditionalComments
            // 
            this.txtAdditionalComments.AcceptsReturn = true;
            this.txtAdditionalComments.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAdditionalComments.AssociatedLabel = this.nLabel2;
            this.txtAdditionalComments.HiddenText = "";
            this.txtAdditionalComments.IsDirty = false;
            this.txtAdditionalComments.Location = new System.Drawing.Point(7, 19);
            this.txtAdditionalComments.Multiline = true;
            this.txtAdditionalComments.Name = "txtAdditionalComments";
            this.txtAdditionalComments.Required = false;
            this.txtAdditionalComments.ShowCutCopyPasteContextMenu = false;
            this.txtAdditionalComments.Size = new System.Drawing.Size(729, 52);
            this.txtAdditionalComments.TabIndex = 6;
            this.txtAdditionalComments.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Unlimited;
            this.txtAdditionalComments.UnderlineYOffset = 0;
            // 
            // nLabel2
            // 
            this.nLabel2.AssociatedLabel = null;
            this.nLabel2.AutoSize = true;
            this.nLabel2.IsDataLabel = false;
            this.nLabel2.Location = new System.Drawing.Point(6, 49);
            this.nLabel2.Name = "nLabel2";
            this.nLabel2.Required = false;
            this.nLabel2.Size = new System.Drawing.Size(155, 13);
            this.nLabel2.TabIndex = 3;
            this.nLabel2.Text = "Reason for this additional dose:";
            // 
            // TCDetails
            // 
            this.TCDetails.Controls.Add(this.tabVomitIntake);
            this.TCDetails.Controls.Add(this.tabTODoseIncrease);
            this.TCDetails.Controls.Add(this.tabReDose);
            this.TCDetails.Controls.Add(this.tabReturnedEarly);
            this.TCDetails.Location = new System.Drawing.Point(9, 123);
            this.TCDetails.Name = "TCDetails";
            this.TCDetails.SelectedIndex = 0;
            this.TCDetails.Size = new System.Drawing.Size(746, 123);
            this.TCDetails.TabIndex = 1;
            // 
            // tabVomitIntake
            // 
            this.tabVomitIntake.BackColor = System.Drawing.Color.Transparent;
            this.tabVomitIntake.Controls.Add(this.nLabel3);
            this.tabVomitIntake.Controls.Add(this.txtAddDoseTodayAmount);
            this.tabVomitIntake.Controls.Add(this.radIntakePatient);
            this.tabVomitIntake.Controls.Add(this.radOther);
            this.tabVomitIntake.Controls.Add(this.radVomit);
            this.tabVomitIntake.Controls.Add(this.nLabel2);
            this.tabVomitIntake.Controls.Add(this.nLabel1);
            this.tabVomitIntake.Location = new System.Drawing.Point(4, 22);
            this.tabVomitIntake.Name = "tabVomitIntake";
            this.tabVomitIntake.Padding = new System.Windows.Forms.Padding(3);
            this.tabVomitIntake.Size = new System.Drawing.Size(738, 97);
            this.tabVomitIntake.TabIndex = 0;
            this.tabVomitIntake.Text = "Vomit/Intake Details";
            this.tabVomitIntake.UseVisualStyleBackColor = true;
            // 
            // nLabel3
            // 
            this.nLabel3.AssociatedLabel = null;
            this.nLabel3.AutoSize = true;
            this.nLabel3.IsDataLabel = false;
            this.nLabel3.Location = new System.Drawing.Point(278, 17);
            this.nLabel3.Name = "nLabel3";
            this.nLabel3.Required = false;
            this.nLabel3.Size = new System.Drawing.Size(29, 13);
            this.nLabel3.TabIndex = 2;
            this.nLabel3.Text = "mgs.";
            // 
            // txtAddDoseTodayAmount
            // 
            this.txtAddDoseTodayAmount.AllowNegative = false;
            this.txtAddDoseTodayAmount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAddDoseTodayAmount.AssociatedLabel = this.nLabel1;
            this.txtAddDoseTodayAmount.ForceDecimals = false;
            this.txtAddDoseTodayAmount.HiddenText = "";
            this.txtAddDoseTodayAmount.IsDirty = false;
            this.txtAddDoseTodayAmount.Location = new System.Drawing.Point(181, 14);
            this.txtAddDoseTodayAmount.MaxValue = 2147483647D;
            this.txtAddDoseTodayAmount.MinValue = 0D;
            this.txtAddDoseTodayAmount.Name = "txtAddDoseTodayAmount";
            this.txtAddDoseTodayAmount.NumberOfDecimalDigits = 2;
            this.txtAddDoseTodayAmount.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Real;
            this.txtAddDoseTodayAmount.Required = true;
            this.txtAddDoseTodayAmount.ShowCutCopyPasteContextMenu = false;
            this.txtAddDoseTodayAmount.Size = new System.Drawing.Size(91, 19);
            this.txtAddDoseTodayAmount.TabIndex = 2;
            this.txtAddDoseTodayAmount.UnderlineYOffset = 0;
            // 
            // nLabel1
            // 
            this.nLabel1.AssociatedLabel = null;
            this.nLabel1.AutoSize = true;
            this.nLabel1.IsDataLabel = false;
            this.nLabel1.Location = new System.Drawing.Point(6, 17);
            this.nLabel1.Name = "nLabel1";
            this.nLabel1.Required = false;
            this.nLabel1.Size = new System.Drawing.Size(169, 13);
            this.nLabel1.TabIndex = 0;
            this.nLabel1.Text = "Total mgs. being added for Today:";
            // 
            // radIntakePatient
            // 
            this.radIntakePatient.AssociatedLabel = this.nLabel2;
            this.radIntakePatient.AutoSize = true;
            this.radIntakePatient.IsDirty = false;
            this.radIntakePatient.Location = new System.Drawing.Point(181, 45);
            this.radIntakePatient.Name = "radIntakePatient";
            this.radIntakePatient.Required = false;
            this.radIntakePatient.Size = new System.Drawing.Size(91, 17);
            this.radIntakePatient.TabIndex = 3;
            this.radIntakePatient.TabStop = true;
            this.radIntakePatient.Text = "Intake Patient";
            this.radIntakePatient.UseVisualStyleBackColor = true;
            // 
            // radOther
            // 
            this.radOther.AssociatedLabel = this.nLabel2;
            this.radOther.AutoSize = true;
            this.radOther.IsDirty = false;
            this.radOther.Location = new System.Drawing.Point(414, 45);
            this.radOther.Name = "radOther";
            this.radOther.Required = false;
            this.radOther.Size = new System.Drawing.Size(51, 17);
            this.radOther.TabIndex = 5;
            this.radOther.TabStop = true;
            this.radOther.Text = "Other";
            this.radOther.UseVisualStyleBackColor = true;
            // 
            // radVomit
            // 
            this.radVomit.AssociatedLabel = this.nLabel2;
            this.radVomit.AutoSize = true;
            this.radVomit.IsDirty = false;
            this.radVomit.Location = new System.Drawing.Point(278, 45);
            this.radVomit.Name = "radVomit";
            this.radVomit.Required = false;
            this.radVomit.Size = new System.Drawing.Size(130, 17);
            this.radVomit.TabIndex = 4;
            this.radVomit.TabStop = true;
            this.radVomit.Text = "Patient Vomitted Dose";
            this.radVomit.UseVisualStyleBackColor = true;
            // 
            // tabTODoseIncrease
            // 
            this.tabTODoseIncrease.BackColor = System.Drawing.Color.Transparent;
            this.tabTODoseIncrease.Controls.Add(this.txtDose4);
            this.tabTODoseIncrease.Controls.Add(this.txtDose3);
            this.tabTODoseIncrease.Controls.Add(this.txtDose2);
            this.tabTODoseIncrease.Controls.Add(this.txtDose1);
            this.tabTODoseIncrease.Controls.Add(this.lblDose4);
            this.tabTODoseIncrease.Controls.Add(this.lblDose3);
            this.tabTODoseIncrease.Controls.Add(this.lblDose2);
            this.tabTODoseIncrease.Controls.Add(this.lblDose1);
            this.tabTODoseIncrease.Controls.Add(this.nLabel4);
            this.tabTODoseIncrease.Location = new System.Drawing.Point(4, 22);
            this.tabTODoseIncrease.Name = "tabTODoseIncrease";
            this.tabTODoseIncrease.Padding = new System.Windows.Forms.Padding(3);
            this.tabTODoseIncrease.Size = new System.Drawing.Size(738, 97);
            this.tabTODoseIncrease.TabIndex = 1;
            this.tabTODoseIncrease.Text = "TO Dose Increase Details";
            this.tabTODoseIncrease.UseVisualStyleBackColor = true;
            // 
            // txtDose4
            // 
            this.txtDose4.AllowNegative = false;
            this.txtDose4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDose4.AssociatedLabel = null;
            this.txtDose4.ForceDecimals = false;
            this.txtDose4.HiddenText = "";
            this.txtDose4.IsDirty = false;
            this.txtDose4.Location = new System.Drawing.Point(383, 29);
            this.txtDose4.MaxValue = 2147483647D;
            this.txtDose4.MinValue = 0D;
            this.txtDose4.Name = "txtDose4";
            this.txtDose4.NumberOfDecimalDigits = 2;
            this.txtDose4.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Real;
            this.txtDose4.Required = false;
            this.txtDose4.ShowCutCopyPasteContextMenu = false;
            this.txtDose4.Size = new System.Drawing.Size(55, 19);
            this.txtDose4.TabIndex = 8;
            this.txtDose4.UnderlineYOffset = 0;
            // 
            // txtDose3
            // 
            this.txtDose3.AllowNegative = false;
            this.txtDose3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDose3.AssociatedLabel = null;
            this.txtDose3.ForceDecimals = false;
            this.txtDose3.HiddenText = "";
            this.txtDose3.IsDirty = false;
            this.txtDose3.Location = new System.Drawing.Point(322, 28);
            this.txtDose3.MaxValue = 2147483647D;
            this.txtDose3.MinValue = 0D;
            this.txtDose3.Name = "txtDose3";
            this.txtDose3.NumberOfDecimalDigits = 2;
            this.txtDose3.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Real;
            this.txtDose3.Required = false;
            this.txtDose3.ShowCutCopyPasteContextMenu = false;
            this.txtDose3.Size = new System.Drawing.Size(55, 19);
            this.txtDose3.TabIndex = 7;
            this.txtDose3.UnderlineYOffset = 0;
            // 
            // txtDose2
            // 
            this.txtDose2.AllowNegative = false;
            this.txtDose2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDose2.AssociatedLabel = null;
            this.txtDose2.ForceDecimals = false;
            this.txtDose2.HiddenText = "";
            this.txtDose2.IsDirty = false;
            this.txtDose2.Location = new System.Drawing.Point(261, 29);
            this.txtDose2.MaxValue = 2147483647D;
            this.txtDose2.MinValue = 0D;
            this.txtDose2.Name = "txtDose2";
            this.txtDose2.NumberOfDecimalDigits = 2;
            this.txtDose2.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Real;
            this.txtDose2.Required = false;
            this.txtDose2.ShowCutCopyPasteContextMenu = false;
            this.txtDose2.Size = new System.Drawing.Size(55, 19);
            this.txtDose2.TabIndex = 6;
            this.txtDose2.UnderlineYOffset = 0;
            // 
            // txtDose1
            // 
            this.txtDose1.AllowNegative = false;
            this.txtDose1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDose1.AssociatedLabel = this.nLabel4;
            this.txtDose1.ForceDecimals = false;
            this.txtDose1.HiddenText = "";
            this.txtDose1.IsDirty = false;
            this.txtDose1.Location = new System.Drawing.Point(200, 29);
            this.txtDose1.MaxValue = 2147483647D;
            this.txtDose1.MinValue = 0D;
            this.txtDose1.Name = "txtDose1";
            this.txtDose1.NumberOfDecimalDigits = 2;
            this.txtDose1.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Real;
            this.txtDose1.Required = true;
            this.txtDose1.ShowCutCopyPasteContextMenu = false;
            this.txtDose1.Size = new System.Drawing.Size(55, 19);
            this.txtDose1.TabIndex = 5;
            this.txtDose1.UnderlineYOffset = 0;
            // 
            // nLabel4
            // 
            this.nLabel4.AssociatedLabel = null;
            this.nLabel4.AutoSize = true;
            this.nLabel4.IsDataLabel = false;
            this.nLabel4.Location = new System.Drawing.Point(6, 31);
            this.nLabel4.Name = "nLabel4";
            this.nLabel4.Required = false;
            this.nLabel4.Size = new System.Drawing.Size(188, 13);
            this.nLabel4.TabIndex = 0;
            this.nLabel4.Text = "Total mgs. being added to each Dose:";
            // 
            // lblDose4
            // 
            this.lblDose4.AssociatedLabel = null;
            this.lblDose4.AutoSize = true;
            this.lblDose4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDose4.IsDataLabel = false;
            this.lblDose4.Location = new System.Drawing.Point(383, 13);
            this.lblDose4.Name = "lblDose4";
            this.lblDose4.Required = false;
            this.lblDose4.Size = new System.Drawing.Size(55, 13);
            this.lblDose4.TabIndex = 4;
            this.lblDose4.Text = "Dose #4";
            // 
            // lblDose3
            // 
            this.lblDose3.AssociatedLabel = null;
            this.lblDose3.AutoSize = true;
            this.lblDose3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDose3.IsDataLabel = false;
            this.lblDose3.Location = new System.Drawing.Point(322, 13);
            this.lblDose3.Name = "lblDose3";
            this.lblDose3.Required = false;
            this.lblDose3.Size = new System.Drawing.Size(55, 13);
            this.lblDose3.TabIndex = 3;
            this.lblDose3.Text = "Dose #3";
            // 
            // lblDose2
            // 
            this.lblDose2.AssociatedLabel = null;
            this.lblDose2.AutoSize = true;
            this.lblDose2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDose2.IsDataLabel = false;
            this.lblDose2.Location = new System.Drawing.Point(261, 13);
            this.lblDose2.Name = "lblDose2";
            this.lblDose2.Required = false;
            this.lblDose2.Size = new System.Drawing.Size(55, 13);
            this.lblDose2.TabIndex = 2;
            this.lblDose2.Text = "Dose #2";
            // 
            // lblDose1
            // 
            this.lblDose1.AssociatedLabel = null;
            this.lblDose1.AutoSize = true;
            this.lblDose1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDose1.IsDataLabel = false;
            this.lblDose1.Location = new System.Drawing.Point(200, 13);
            this.lblDose1.Name = "lblDose1";
            this.lblDose1.Required = false;
            this.lblDose1.Size = new System.Drawing.Size(55, 13);
            this.lblDose1.TabIndex = 1;
            this.lblDose1.Text = "Dose #1";
            // 
            // tabReDose
            // 
            this.tabReDose.BackColor = System.Drawing.Color.Transparent;
            this.tabReDose.Controls.Add(this.dteStartOn);
            this.tabReDose.Controls.Add(this.txtDays);
            this.tabReDose.Controls.Add(this.nLabel16);
            this.tabReDose.Controls.Add(this.nLabel15);
            this.tabReDose.Controls.Add(this.nLabel14);
            this.tabReDose.Controls.Add(this.txtDose4A);
            this.tabReDose.Controls.Add(this.txtDose3A);
            this.tabReDose.Controls.Add(this.txtDose2A);
            this.tabReDose.Controls.Add(this.txtDose1A);
            this.tabReDose.Controls.Add(this.lblDose4A);
            this.tabReDose.Controls.Add(this.lblDose3A);
            this.tabReDose.Controls.Add(this.lblDose2A);
            this.tabReDose.Controls.Add(this.lblDose1A);
            this.tabReDose.Controls.Add(this.nLabel13);
            this.tabReDose.Location = new System.Drawing.Point(4, 22);
            this.tabReDose.Name = "tabReDose";
            this.tabReDose.Size = new System.Drawing.Size(738, 97);
            this.tabReDose.TabIndex = 2;
            this.tabReDose.Text = "Re-Dose Details";
            this.tabReDose.UseVisualStyleBackColor = true;
            // 
            // dteStartOn
            // 
            this.dteStartOn.AssociatedLabel = this.nLabel15;
            this.dteStartOn.BindableValue = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            // 
            // 
            // 
            this.dteStartOn.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteStartOn.DropDownCalendar.Name = "";
            this.dteStartOn.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteStartOn.DropDownCalendar.TabIndex = 0;
            this.dteStartOn.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Dropdown;
            this.dteStartOn.IsDirty = false;
            this.dteStartOn.Location = new System.Drawing.Point(380, 58);
            this.dteStartOn.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteStartOn.Name = "dteStartOn";
            this.dteStartOn.Nullable = true;
            this.dteStartOn.Required = true;
            this.dteStartOn.Size = new System.Drawing.Size(104, 20);
            this.dteStartOn.TabIndex = 13;
            this.dteStartOn.Value = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            // 
            // nLabel15
            // 
            this.nLabel15.AssociatedLabel = null;
            this.nLabel15.AutoSize = true;
            this.nLabel15.IsDataLabel = false;
            this.nLabel15.Location = new System.Drawing.Point(316, 62);
            this.nLabel15.Name = "nLabel15";
            this.nLabel15.Required = false;
            this.nLabel15.Size = new System.Drawing.Size(61, 13);
            this.nLabel15.TabIndex = 12;
            this.nLabel15.Text = "Starting on:";
            // 
            // txtDays
            // 
            this.txtDays.AllowNegative = false;
            this.txtDays.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDays.AssociatedLabel = this.nLabel16;
            this.txtDays.ForceDecimals = false;
            this.txtDays.HiddenText = "";
            this.txtDays.IsDirty = false;
            this.txtDays.Location = new System.Drawing.Point(197, 59);
            this.txtDays.MaxValue = 2147483647D;
            this.txtDays.MinValue = 1D;
            this.txtDays.Name = "txtDays";
            this.txtDays.NumberOfDecimalDigits = 2;
            this.txtDays.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Integer;
            this.txtDays.Required = true;
            this.txtDays.ShowCutCopyPasteContextMenu = false;
            this.txtDays.Size = new System.Drawing.Size(55, 19);
            this.txtDays.TabIndex = 10;
            this.txtDays.UnderlineYOffset = 0;
            // 
            // nLabel16
            // 
            this.nLabel16.AssociatedLabel = null;
            this.nLabel16.IsDataLabel = false;
            this.nLabel16.Location = new System.Drawing.Point(3, 58);
            this.nLabel16.Name = "nLabel16";
            this.nLabel16.Required = false;
            this.nLabel16.Size = new System.Drawing.Size(188, 29);
            this.nLabel16.TabIndex = 9;
            this.nLabel16.Text = "How many days worth of doses are being given to this patient:";
            // 
            // nLabel14
            // 
            this.nLabel14.AssociatedLabel = null;
            this.nLabel14.AutoSize = true;
            this.nLabel14.IsDataLabel = false;
            this.nLabel14.Location = new System.Drawing.Point(255, 62);
            this.nLabel14.Name = "nLabel14";
            this.nLabel14.Required = false;
            this.nLabel14.Size = new System.Drawing.Size(31, 13);
            this.nLabel14.TabIndex = 11;
            this.nLabel14.Text = "Days";
            // 
            // txtDose4A
            // 
            this.txtDose4A.AllowNegative = false;
            this.txtDose4A.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDose4A.AssociatedLabel = null;
            this.txtDose4A.ForceDecimals = false;
            this.txtDose4A.HiddenText = "";
            this.txtDose4A.IsDirty = false;
            this.txtDose4A.Location = new System.Drawing.Point(380, 25);
            this.txtDose4A.MaxValue = 2147483647D;
            this.txtDose4A.MinValue = 0D;
            this.txtDose4A.Name = "txtDose4A";
            this.txtDose4A.NumberOfDecimalDigits = 2;
            this.txtDose4A.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Real;
            this.txtDose4A.Required = false;
            this.txtDose4A.ShowCutCopyPasteContextMenu = false;
            this.txtDose4A.Size = new System.Drawing.Size(55, 19);
            this.txtDose4A.TabIndex = 8;
            this.txtDose4A.UnderlineYOffset = 0;
            // 
            // txtDose3A
            // 
            this.txtDose3A.AllowNegative = false;
            this.txtDose3A.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDose3A.AssociatedLabel = null;
            this.txtDose3A.ForceDecimals = false;
            this.txtDose3A.HiddenText = "";
            this.txtDose3A.IsDirty = false;
            this.txtDose3A.Location = new System.Drawing.Point(319, 24);
            this.txtDose3A.MaxValue = 2147483647D;
            this.txtDose3A.MinValue = 0D;
            this.txtDose3A.Name = "txtDose3A";
            this.txtDose3A.NumberOfDecimalDigits = 2;
            this.txtDose3A.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Real;
            this.txtDose3A.Required = false;
            this.txtDose3A.ShowCutCopyPasteContextMenu = false;
            this.txtDose3A.Size = new System.Drawing.Size(55, 19);
            this.txtDose3A.TabIndex = 7;
            this.txtDose3A.UnderlineYOffset = 0;
            // 
            // txtDose2A
            // 
            this.txtDose2A.AllowNegative = false;
            this.txtDose2A.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDose2A.AssociatedLabel = null;
            this.txtDose2A.ForceDecimals = false;
            this.txtDose2A.HiddenText = "";
            this.txtDose2A.IsDirty = false;
            this.txtDose2A.Location = new System.Drawing.Point(258, 25);
            this.txtDose2A.MaxValue = 2147483647D;
            this.txtDose2A.MinValue = 0D;
            this.txtDose2A.Name = "txtDose2A";
            this.txtDose2A.NumberOfDecimalDigits = 2;
            this.txtDose2A.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Real;
            this.txtDose2A.Required = false;
            this.txtDose2A.ShowCutCopyPasteContextMenu = false;
            this.txtDose2A.Size = new System.Drawing.Size(55, 19);
            this.txtDose2A.TabIndex = 6;
            this.txtDose2A.UnderlineYOffset = 0;
            // 
            // txtDose1A
            // 
            this.txtDose1A.AllowNegative = false;
            this.txtDose1A.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDose1A.AssociatedLabel = this.nLabel13;
            this.txtDose1A.ForceDecimals = false;
            this.txtDose1A.HiddenText = "";
            this.txtDose1A.IsDirty = false;
            this.txtDose1A.Location = new System.Drawing.Point(197, 25);
            this.txtDose1A.MaxValue = 2147483647D;
            this.txtDose1A.MinValue = 0D;
            this.txtDose1A.Name = "txtDose1A";
            this.txtDose1A.NumberOfDecimalDigits = 2;
            this.txtDose1A.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Real;
            this.txtDose1A.Required = true;
            this.txtDose1A.ShowCutCopyPasteContextMenu = false;
            this.txtDose1A.Size = new System.Drawing.Size(55, 19);
            this.txtDose1A.TabIndex = 5;
            this.txtDose1A.UnderlineYOffset = 0;
            // 
            // nLabel13
            // 
            this.nLabel13.AssociatedLabel = null;
            this.nLabel13.AutoSize = true;
            this.nLabel13.IsDataLabel = false;
            this.nLabel13.Location = new System.Drawing.Point(3, 27);
            this.nLabel13.Name = "nLabel13";
            this.nLabel13.Required = false;
            this.nLabel13.Size = new System.Drawing.Size(188, 13);
            this.nLabel13.TabIndex = 0;
            this.nLabel13.Text = "Total mgs. being added to each Dose:";
            // 
            // lblDose4A
            // 
            this.lblDose4A.AssociatedLabel = null;
            this.lblDose4A.AutoSize = true;
            this.lblDose4A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDose4A.IsDataLabel = false;
            this.lblDose4A.Location = new System.Drawing.Point(380, 9);
            this.lblDose4A.Name = "lblDose4A";
            this.lblDose4A.Required = false;
            this.lblDose4A.Size = new System.Drawing.Size(55, 13);
            this.lblDose4A.TabIndex = 4;
            this.lblDose4A.Text = "Dose #4";
            // 
            // lblDose3A
            // 
            this.lblDose3A.AssociatedLabel = null;
            this.lblDose3A.AutoSize = true;
            this.lblDose3A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDose3A.IsDataLabel = false;
            this.lblDose3A.Location = new System.Drawing.Point(319, 9);
            this.lblDose3A.Name = "lblDose3A";
            this.lblDose3A.Required = false;
            this.lblDose3A.Size = new System.Drawing.Size(55, 13);
            this.lblDose3A.TabIndex = 3;
            this.lblDose3A.Text = "Dose #3";
            // 
            // lblDose2A
            // 
            this.lblDose2A.AssociatedLabel = null;
            this.lblDose2A.AutoSize = true;
            this.lblDose2A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDose2A.IsDataLabel = false;
            this.lblDose2A.Location = new System.Drawing.Point(258, 9);
            this.lblDose2A.Name = "lblDose2A";
            this.lblDose2A.Required = false;
            this.lblDose2A.Size = new System.Drawing.Size(55, 13);
            this.lblDose2A.TabIndex = 2;
            this.lblDose2A.Text = "Dose #2";
            // 
            // lblDose1A
            // 
            this.lblDose1A.AssociatedLabel = null;
            this.lblDose1A.AutoSize = true;
            this.lblDose1A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDose1A.IsDataLabel = false;
            this.lblDose1A.Location = new System.Drawing.Point(197, 9);
            this.lblDose1A.Name = "lblDose1A";
            this.lblDose1A.Required = false;
            this.lblDose1A.Size = new System.Drawing.Size(55, 13);
            this.lblDose1A.TabIndex = 1;
            this.lblDose1A.Text = "Dose #1";
            // 
            // tabReturnedEarly
            // 
            this.tabReturnedEarly.BackColor = System.Drawing.Color.Transparent;
            this.tabReturnedEarly.Controls.Add(this.chkPatientDosingAtWindow);
            this.tabReturnedEarly.Controls.Add(this.chkValidated);
            this.tabReturnedEarly.Controls.Add(this.dteReturnDate);
            this.tabReturnedEarly.Controls.Add(this.lblDoseNumber);
            this.tabReturnedEarly.Controls.Add(this.nLabel20);
            this.tabReturnedEarly.Controls.Add(this.nLabel19);
            this.tabReturnedEarly.Controls.Add(this.lblXXDays);
            this.tabReturnedEarly.Controls.Add(this.nLabel17);
            this.tabReturnedEarly.Location = new System.Drawing.Point(4, 22);
            this.tabReturnedEarly.Name = "tabReturnedEarly";
            this.tabReturnedEarly.Size = new System.Drawing.Size(738, 97);
            this.tabReturnedEarly.TabIndex = 3;
            this.tabReturnedEarly.Text = "Returned Early Details";
            this.tabReturnedEarly.UseVisualStyleBackColor = true;
            // 
            // chkPatientDosingAtWindow
            // 
            this.chkPatientDosingAtWindow.AssociatedLabel = null;
            this.chkPatientDosingAtWindow.AutoSize = true;
            this.chkPatientDosingAtWindow.IsDirty = false;
            this.chkPatientDosingAtWindow.Location = new System.Drawing.Point(6, 50);
            this.chkPatientDosingAtWindow.Name = "chkPatientDosingAtWindow";
            this.chkPatientDosingAtWindow.Required = false;
            this.chkPatientDosingAtWindow.Size = new System.Drawing.Size(205, 17);
            this.chkPatientDosingAtWindow.TabIndex = 2;
            this.chkPatientDosingAtWindow.Text = "Patient will be dosing at window today";
            this.chkPatientDosingAtWindow.UseVisualStyleBackColor = true;
            this.chkPatientDosingAtWindow.CheckedChanged += new System.EventHandler(this.chkPatientDosingAtWindow_CheckedChanged);
            // 
            // chkValidated
            // 
            this.chkValidated.AssociatedLabel = this.lblDoseNumber;
            this.chkValidated.AutoSize = true;
            this.chkValidated.IsDirty = false;
            this.chkValidated.Location = new System.Drawing.Point(6, 27);
            this.chkValidated.Name = "chkValidated";
            this.chkValidated.Required = true;
            this.chkValidated.Size = new System.Drawing.Size(306, 17);
            this.chkValidated.TabIndex = 1;
            this.chkValidated.Text = "Dispensing person validated patient has correct # of doses:";
            this.chkValidated.UseVisualStyleBackColor = true;
            // 
            // lblDoseNumber
            // 
            this.lblDoseNumber.AssociatedLabel = null;
            this.lblDoseNumber.AutoSize = true;
            this.lblDoseNumber.IsDataLabel = false;
            this.lblDoseNumber.Location = new System.Drawing.Point(325, 28);
            this.lblDoseNumber.Name = "lblDoseNumber";
            this.lblDoseNumber.Required = false;
            this.lblDoseNumber.Size = new System.Drawing.Size(27, 13);
            this.lblDoseNumber.TabIndex = 4;
            this.lblDoseNumber.Text = "(XX)";
            // 
            // dteReturnDate
            // 
            this.dteReturnDate.AssociatedLabel = this.nLabel20;
            this.dteReturnDate.BindableValue = resources.GetObject("dteReturnDate.BindableValue");
            // 
            // 
            // 
            this.dteReturnDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteReturnDate.DropDownCalendar.Name = "";
            this.dteReturnDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteReturnDate.DropDownCalendar.TabIndex = 0;
            this.dteReturnDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Dropdown;
            this.dteReturnDate.IsDirty = false;
            this.dteReturnDate.IsNullDate = true;
            this.dteReturnDate.Location = new System.Drawing.Point(187, 68);
            this.dteReturnDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteReturnDate.Name = "dteReturnDate";
            this.dteReturnDate.Nullable = true;
            this.dteReturnDate.Required = true;
            this.dteReturnDate.Size = new System.Drawing.Size(104, 20);
            this.dteReturnDate.TabIndex = 4;
            // 
            // nLabel20
            // 
            this.nLabel20.AssociatedLabel = null;
            this.nLabel20.AutoSize = true;
            this.nLabel20.IsDataLabel = false;
            this.nLabel20.Location = new System.Drawing.Point(3, 70);
            this.nLabel20.Name = "nLabel20";
            this.nLabel20.Required = false;
            this.nLabel20.Size = new System.Drawing.Size(178, 13);
            this.nLabel20.TabIndex = 3;
            this.nLabel20.Text = "When will patient return to the clinic:";
            // 
            // nLabel19
            // 
            this.nLabel19.AssociatedLabel = null;
            this.nLabel19.AutoSize = true;
            this.nLabel19.IsDataLabel = false;
            this.nLabel19.Location = new System.Drawing.Point(141, 11);
            this.nLabel19.Name = "nLabel19";
            this.nLabel19.Required = false;
            this.nLabel19.Size = new System.Drawing.Size(366, 13);
            this.nLabel19.TabIndex = 2;
            this.nLabel19.Text = "doses in their possession. This could include any doses already taken today.";
            // 
            // lblXXDays
            // 
            this.lblXXDays.AssociatedLabel = null;
            this.lblXXDays.AutoSize = true;
            this.lblXXDays.IsDataLabel = false;
            this.lblXXDays.Location = new System.Drawing.Point(114, 11);
            this.lblXXDays.Name = "lblXXDays";
            this.lblXXDays.Required = false;
            this.lblXXDays.Size = new System.Drawing.Size(21, 13);
            this.lblXXDays.TabIndex = 1;
            this.lblXXDays.Text = "XX";
            // 
            // nLabel17
            // 
            this.nLabel17.AssociatedLabel = null;
            this.nLabel17.AutoSize = true;
            this.nLabel17.IsDataLabel = false;
            this.nLabel17.Location = new System.Drawing.Point(3, 11);
            this.nLabel17.Name = "nLabel17";
            this.nLabel17.Required = false;
            this.nLabel17.Size = new System.Drawing.Size(101, 13);
            this.nLabel17.TabIndex = 0;
            this.nLabel17.Text = "Patient should have";
            // 
            // grpGrid
            // 
            this.grpGrid.AssociatedLabel = null;
            this.grpGrid.CanGrowHorizontally = false;
            this.grpGrid.CanGrowVertically = false;
            this.grpGrid.Controls.Add(this.grdDoses);
            this.grpGrid.FixedHeight = 0D;
            this.grpGrid.FixedWidth = 0D;
            this.grpGrid.HeightFactor = 1D;
            this.grpGrid.Location = new System.Drawing.Point(3, 3);
            this.grpGrid.Name = "grpGrid";
            this.grpGrid.Required = false;
            this.grpGrid.Size = new System.Drawing.Size(752, 114);
            this.grpGrid.TabIndex = 0;
            this.grpGrid.TabStop = false;
            this.grpGrid.Text = "nGroupBox1";
            this.grpGrid.WidthFactor = 1D;
            // 
            // grdDoses
            // 
            this.grdDoses.AllowCellNavigation = false;
            this.grdDoses.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdDoses.CanSelect = false;
            this.grdDoses.DataRowTemplate = this.dataRowTemplate1;
            this.grdDoses.FixedColumnSplitter.Visible = false;
            this.grdDoses.FixedHeaderRows.Add(this.groupByRow1);
            this.grdDoses.FixedHeaderRows.Add(this.columnManagerRow1);
            this.grdDoses.Location = new System.Drawing.Point(6, 19);
            this.grdDoses.Name = "grdDoses";
            this.grdDoses.ReadOnly = true;
            this.grdDoses.RowSelectorPane.Visible = false;
            this.grdDoses.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.grdDoses.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdDoses.Size = new System.Drawing.Size(740, 80);
            this.grdDoses.TabIndex = 0;
            this.grdDoses.UIStyle = Xceed.UI.UIStyle.System;
            // 
            // columnManagerRow1
            // 
            this.columnManagerRow1.Height = 17;
            // 
            // tabCDB
            // 
            this.tabCDB.Controls.Add(this.ctrlCurrentDoseBreakdown);
            this.tabCDB.Location = new System.Drawing.Point(4, 22);
            this.tabCDB.Name = "tabCDB";
            this.tabCDB.Padding = new System.Windows.Forms.Padding(3);
            this.tabCDB.Size = new System.Drawing.Size(772, 355);
            this.tabCDB.TabIndex = 1;
            this.tabCDB.Text = "Current Dose Breakdown";
            this.tabCDB.UseVisualStyleBackColor = true;
            // 
            // ctrlCurrentDoseBreakdown
            // 
            this.ctrlCurrentDoseBreakdown.BackColor = System.Drawing.Color.Transparent;
            this.ctrlCurrentDoseBreakdown.Location = new System.Drawing.Point(7, 7);
            this.ctrlCurrentDoseBreakdown.Name = "ctrlCurrentDoseBreakdown";
            this.ctrlCurrentDoseBreakdown.Size = new System.Drawing.Size(763, 343);
            this.ctrlCurrentDoseBreakdown.TabIndex = 0;
            // 
            // tabExceptionSummary
            // 
            this.tabExceptionSummary.Controls.Add(this.nLabel5);
            this.tabExceptionSummary.Controls.Add(this.ctrlDosingSummary);
            this.tabExceptionSummary.Location = new System.Drawing.Point(4, 22);
            this.tabExceptionSummary.Name = "tabExceptionSummary";
            this.tabExceptionSummary.Size = new System.Drawing.Size(772, 355);
            this.tabExceptionSummary.TabIndex = 3;
            this.tabExceptionSummary.Text = "Exception Summary";
            this.tabExceptionSummary.UseVisualStyleBackColor = true;
            // 
            // nLabel5
            // 
            this.nLabel5.AssociatedLabel = null;
            this.nLabel5.IsDataLabel = false;
            this.nLabel5.Location = new System.Drawing.Point(3, 3);
            this.nLabel5.Name = "nLabel5";
            this.nLabel5.Required = false;
            this.nLabel5.Size = new System.Drawing.Size(349, 299);
            this.nLabel5.TabIndex = 0;
            this.nLabel5.Text = resources.GetString("nLabel5.Text");
            // 
            // ctrlDosingSummary
            // 
            this.ctrlDosingSummary.BackColor = System.Drawing.Color.Transparent;
            this.ctrlDosingSummary.Location = new System.Drawing.Point(358, 3);
            this.ctrlDosingSummary.Name = "ctrlDosingSummary";
            this.ctrlDosingSummary.Size = new System.Drawing.Size(292, 299);
            this.ctrlDosingSummary.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.AssociatedLabel = null;
            this.btnCancel.AssociatedMenuName = null;
            this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(704, 395);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Required = false;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnNext
            // 
            this.btnNext.AssociatedLabel = null;
            this.btnNext.AssociatedMenuName = null;
            this.btnNext.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Next;
            this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnNext.Location = new System.Drawing.Point(623, 395);
            this.btnNext.Name = "btnNext";
            this.btnNext.Required = false;
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 10;
            this.btnNext.Text = "&Next ->>";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnBack
            // 
            this.btnBack.AssociatedLabel = null;
            this.btnBack.AssociatedMenuName = null;
            this.btnBack.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Next;
            this.btnBack.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnBack.Location = new System.Drawing.Point(542, 395);
            this.btnBack.Name = "btnBack";
            this.btnBack.Required = false;
            this.btnBack.Size = new System.Drawing.Size(75, 23);
            this.btnBack.TabIndex = 9;
            this.btnBack.Text = "<<- &Back";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // lblRequired
            // 
            this.lblRequired.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblRequired.AssociatedLabel = null;
            this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
            this.lblRequired.IsDataLabel = false;
            this.lblRequired.Location = new System.Drawing.Point(29, 400);
            this.lblRequired.Name = "lblRequired";
            this.lblRequired.Required = false;
            this.lblRequired.Size = new System.Drawing.Size(100, 13);
            this.lblRequired.TabIndex = 21;
            this.lblRequired.Text = "*Required Fields";
            this.lblRequired.Visible = false;
            // 
            // DosingExceptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(791, 425);
            this.Controls.Add(this.lblRequired);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.TCExceptions);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DosingExceptions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Dosing Exceptions";
            this.ControlBox = false;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DosingExceptions_KeyDown);
            this.TCExceptions.ResumeLayout(false);
            this.tabExceptionType.ResumeLayout(false);
            this.grpExceptionType.ResumeLayout(false);
            this.grpExceptionType.PerformLayout();
            this.tabDetails.ResumeLayout(false);
            this.tabDetails.PerformLayout();
            this.grpComment.ResumeLayout(false);
            this.TCDetails.ResumeLayout(false);
            this.tabVomitIntake.ResumeLayout(false);
            this.tabVomitIntake.PerformLayout();
            this.tabTODoseIncrease.ResumeLayout(false);
            this.tabTODoseIncrease.PerformLayout();
            this.tabReDose.ResumeLayout(false);
            this.tabReDose.PerformLayout();
            this.tabReturnedEarly.ResumeLayout(false);
            this.tabReturnedEarly.PerformLayout();
            this.grpGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDoses)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.tabCDB.ResumeLayout(false);
            this.tabExceptionSummary.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
