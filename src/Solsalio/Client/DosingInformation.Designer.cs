using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Solsalio.Common;
using Tortara.Framework.Controls;

namespace Solsalio.Client
{
    public partial class DosingInformation : MethCenteredSDIChildDoc, ISolsalioForm
    {
        #region Windows Form Designer generated code
                
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DosingInformation));
            this.btnClose = new Tortara.Framework.Controls.NButton();
            this.btnSave = new Tortara.Framework.Controls.NButton();
            this.grpDoseInfo = new Tortara.Framework.Controls.NGroupBox();
            this.nLabel15 = new Tortara.Framework.Controls.NLabel();
            this.nLabel33 = new Tortara.Framework.Controls.NLabel();
            this.txtMaxDose = new Tortara.Framework.Controls.NNumericTextBox();
            this.txtCurrentDosage = new Tortara.Framework.Controls.NLabel();
            this.nLabel14 = new Tortara.Framework.Controls.NLabel();
            this.nLabel32 = new Tortara.Framework.Controls.NLabel();
            this.nGroupBox5 = new Tortara.Framework.Controls.NGroupBox();
            this.chkSplitClinicOnly = new Tortara.Framework.Controls.NCheckBox();
            this.chkDoseInClinic = new Tortara.Framework.Controls.NCheckBox();
            this.lblDose4Mgs = new Tortara.Framework.Controls.NLabel();
            this.txtDose4 = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblDose4 = new Tortara.Framework.Controls.NLabel();
            this.lblDose3Mgs = new Tortara.Framework.Controls.NLabel();
            this.txtDose3 = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblDose3 = new Tortara.Framework.Controls.NLabel();
            this.lblDose2Mgs = new Tortara.Framework.Controls.NLabel();
            this.txtDose2 = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblDose2 = new Tortara.Framework.Controls.NLabel();
            this.chkSplitDose = new Tortara.Framework.Controls.NCheckBox();
            this.nLabel16 = new Tortara.Framework.Controls.NLabel();
            this.txtDose1 = new Tortara.Framework.Controls.NNumericTextBox();
            this.nLabel17 = new Tortara.Framework.Controls.NLabel();
            this.cboDosageType = new Tortara.Framework.Controls.NStandardCombo();
            this.nLabel30 = new Tortara.Framework.Controls.NLabel();
            this.grpDosingMsgs = new Tortara.Framework.Controls.NGroupBox();
            this.txtDosingMessage2 = new Tortara.Framework.Controls.NSimpleTextBox();
            this.txtDosingMessage1 = new Tortara.Framework.Controls.NSimpleTextBox();
            this.nLabel7 = new Tortara.Framework.Controls.NLabel();
            this.nLabel6 = new Tortara.Framework.Controls.NLabel();
            this.nLabel29 = new Tortara.Framework.Controls.NLabel();
            this.cboDrugType = new Tortara.Framework.Controls.NStandardCombo();
            this.lblRequired = new Tortara.Framework.Controls.NLabel();
            this.nLabel31 = new Tortara.Framework.Controls.NLabel();
            this.nLabel28 = new Tortara.Framework.Controls.NLabel();
            this.dteSetReturnDate = new Tortara.Framework.Controls.NJanusCalendar();
            this.cboPhaseType = new Tortara.Framework.Controls.NStandardCombo();
            this.nGroupBox4 = new Tortara.Framework.Controls.NGroupBox();
            this.chkBlindDose = new Tortara.Framework.Controls.NCheckBox();
            this.chkMultiDoseBottle = new Tortara.Framework.Controls.NCheckBox();
            this.grpDoseSchedule = new Tortara.Framework.Controls.NGroupBox();
            this.nTimeEnd = new Tortara.Framework.Controls.NTimeControl();
            this.nTimeStart = new Tortara.Framework.Controls.NTimeControl();
            this.nLabel8 = new Tortara.Framework.Controls.NLabel();
            this.nLabel3 = new Tortara.Framework.Controls.NLabel();
            this.chkHolidayTakeoutEligible = new Tortara.Framework.Controls.NCheckBox();
            this.grpTrackOtherMeds = new Tortara.Framework.Controls.NGroupBox();
            this.btnAddMeds = new Tortara.Framework.Controls.NButton();
            this.chkTrackOtherMeds = new Tortara.Framework.Controls.NCheckBox();
            this.nGroupBox8 = new Tortara.Framework.Controls.NGroupBox();
            this.nLabel9 = new Tortara.Framework.Controls.NLabel();
            this.lblDoseEvery = new Tortara.Framework.Controls.NLabel();
            this.txtXXDays = new Tortara.Framework.Controls.NNumericTextBox();
            this.nGroupBox6 = new Tortara.Framework.Controls.NGroupBox();
            this.chkDaysA = new Tortara.Framework.Controls.NCheckBox();
            this.chkDaysF = new Tortara.Framework.Controls.NCheckBox();
            this.chkDaysR = new Tortara.Framework.Controls.NCheckBox();
            this.chkDaysW = new Tortara.Framework.Controls.NCheckBox();
            this.chkDaysT = new Tortara.Framework.Controls.NCheckBox();
            this.chkDaysM = new Tortara.Framework.Controls.NCheckBox();
            this.chkDaysS = new Tortara.Framework.Controls.NCheckBox();
            this.nLabel12 = new Tortara.Framework.Controls.NLabel();
            this.cboScheduleType = new Tortara.Framework.Controls.NStandardCombo();
            this.nLabel11 = new Tortara.Framework.Controls.NLabel();
            this.grpIntakeInfo = new Tortara.Framework.Controls.NGroupBox();
            this.txtIntakeDosage = new Tortara.Framework.Controls.NNumericTextBox();
            this.nLabel2 = new Tortara.Framework.Controls.NLabel();
            this.chkReturningPatient = new System.Windows.Forms.CheckBox();
            this.dteTimeInTreatmentDate = new Tortara.Framework.Controls.NJanusCalendar();
            this.lblTimeInTx = new Tortara.Framework.Controls.NLabel();
            this.dteIntakeDate = new Tortara.Framework.Controls.NJanusCalendar();
            this.nLabel1 = new Tortara.Framework.Controls.NLabel();
            this.grpReturningPatient = new Tortara.Framework.Controls.NGroupBox();
            this.txtNumberOfReturns = new Tortara.Framework.Controls.NNumericTextBox();
            this.nLabel4 = new Tortara.Framework.Controls.NLabel();
            this.nLabel5 = new Tortara.Framework.Controls.NLabel();
            this.dteLatestReturnDate = new Tortara.Framework.Controls.NJanusCalendar();
            this.grpRx = new Tortara.Framework.Controls.NGroupBox();
            this.btnRxClincDrLaunch = new Tortara.Framework.Controls.NButton();
            this.btnRxNumGen = new Tortara.Framework.Controls.NButton();
            this.txtRxComments = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblRxComment = new Tortara.Framework.Controls.NLabel();
            this.dteRxEndDt = new Tortara.Framework.Controls.NJanusCalendar();
            this.lblRxEndDt = new Tortara.Framework.Controls.NLabel();
            this.dteRxStartDt = new Tortara.Framework.Controls.NJanusCalendar();
            this.lblRxStartDt = new Tortara.Framework.Controls.NLabel();
            this.txtRxNum = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblRxNbr = new Tortara.Framework.Controls.NLabel();
            this.txtRxDrPIN = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblRxDrPin = new Tortara.Framework.Controls.NLabel();
            this.cboRxDoctor = new Tortara.Framework.Controls.NStandardCombo();
            this.lblRxDr = new Tortara.Framework.Controls.NLabel();
            this.btnImport = new Tortara.Framework.Controls.NButton();
            this.pnlMain.SuspendLayout();
            this.grpDoseInfo.SuspendLayout();
            this.nGroupBox5.SuspendLayout();
            this.grpDosingMsgs.SuspendLayout();
            this.nGroupBox4.SuspendLayout();
            this.grpDoseSchedule.SuspendLayout();
            this.grpTrackOtherMeds.SuspendLayout();
            this.nGroupBox8.SuspendLayout();
            this.nGroupBox6.SuspendLayout();
            this.grpIntakeInfo.SuspendLayout();
            this.grpReturningPatient.SuspendLayout();
            this.grpRx.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.btnImport);
            this.pnlMain.Controls.Add(this.grpRx);
            this.pnlMain.Controls.Add(this.btnClose);
            this.pnlMain.Controls.Add(this.btnSave);
            this.pnlMain.Controls.Add(this.grpDoseInfo);
            this.pnlMain.Controls.Add(this.grpDoseSchedule);
            this.pnlMain.Controls.Add(this.grpIntakeInfo);
            this.pnlMain.Controls.Add(this.lblRequired);
            resources.ApplyResources(this.pnlMain, "pnlMain");
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.AssociatedLabel = null;
            this.btnClose.AssociatedMenuName = null;
            this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Close;
            this.btnClose.Name = "btnClose";
            this.btnClose.Required = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.AssociatedLabel = null;
            this.btnSave.AssociatedMenuName = null;
            this.btnSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Save;
            this.btnSave.Name = "btnSave";
            this.btnSave.Required = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // grpDoseInfo
            // 
            resources.ApplyResources(this.grpDoseInfo, "grpDoseInfo");
            this.grpDoseInfo.AssociatedLabel = null;
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.grpDoseInfo)).CanGrowHorizontally = false;
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.grpDoseInfo)).CanGrowVertically = false;
            this.grpDoseInfo.Controls.Add(this.nLabel15);
            this.grpDoseInfo.Controls.Add(this.nLabel33);
            this.grpDoseInfo.Controls.Add(this.txtMaxDose);
            this.grpDoseInfo.Controls.Add(this.txtCurrentDosage);
            this.grpDoseInfo.Controls.Add(this.nLabel14);
            this.grpDoseInfo.Controls.Add(this.nLabel32);
            this.grpDoseInfo.Controls.Add(this.nGroupBox5);
            this.grpDoseInfo.Controls.Add(this.nLabel16);
            this.grpDoseInfo.Controls.Add(this.txtDose1);
            this.grpDoseInfo.Controls.Add(this.cboDosageType);
            this.grpDoseInfo.Controls.Add(this.nLabel30);
            this.grpDoseInfo.Controls.Add(this.nLabel17);
            this.grpDoseInfo.Controls.Add(this.grpDosingMsgs);
            this.grpDoseInfo.Controls.Add(this.nLabel29);
            this.grpDoseInfo.Controls.Add(this.cboDrugType);
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.grpDoseInfo)).FixedHeight = 0;
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.grpDoseInfo)).FixedWidth = 0;
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.grpDoseInfo)).HeightFactor = 1F;
            this.grpDoseInfo.Name = "grpDoseInfo";
            this.grpDoseInfo.Required = false;
            this.grpDoseInfo.TabStop = false;
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.grpDoseInfo)).WidthFactor = 1F;
            // 
            // nLabel15
            // 
            this.nLabel15.AssociatedLabel = null;
            this.nLabel15.IsDataLabel = false;
            resources.ApplyResources(this.nLabel15, "nLabel15");
            this.nLabel15.Name = "nLabel15";
            this.nLabel15.Required = false;
            // 
            // nLabel33
            // 
            this.nLabel33.AssociatedLabel = null;
            this.nLabel33.IsDataLabel = false;
            resources.ApplyResources(this.nLabel33, "nLabel33");
            this.nLabel33.Name = "nLabel33";
            this.nLabel33.Required = false;
            // 
            // txtMaxDose
            // 
            this.txtMaxDose.AllowNegative = false;
            resources.ApplyResources(this.txtMaxDose, "txtMaxDose");
            ((Tortara.Framework.Controls.TextBoxBase)(this.txtMaxDose)).AssociatedLabel = null;
            this.txtMaxDose.ForceDecimals = false;
            ((Tortara.Framework.Controls.TextBoxBase)(this.txtMaxDose)).HiddenText = "";
            ((Tortara.Framework.Controls.TextBoxBase)(this.txtMaxDose)).IsDirty = false;
            this.txtMaxDose.MaxValue = 2147483647;
            this.txtMaxDose.MinValue = 0;
            this.txtMaxDose.Name = "txtMaxDose";
            this.txtMaxDose.NumberOfDecimalDigits = 2;
            this.txtMaxDose.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.IntegerPositive;
            ((Tortara.Framework.Controls.TextBoxBase)(this.txtMaxDose)).Required = false;
            this.txtMaxDose.ShowCutCopyPasteContextMenu = false;
            this.txtMaxDose.UnderlineYOffset = 0;
            this.txtMaxDose.TextChanged += new System.EventHandler(this.txtDisplayID_TextChanged);
            // 
            // txtCurrentDosage
            // 
            this.txtCurrentDosage.AssociatedLabel = null;
            resources.ApplyResources(this.txtCurrentDosage, "txtCurrentDosage");
            this.txtCurrentDosage.IsDataLabel = false;
            this.txtCurrentDosage.Name = "txtCurrentDosage";
            this.txtCurrentDosage.Required = false;
            // 
            // nLabel14
            // 
            this.nLabel14.AssociatedLabel = null;
            this.nLabel14.IsDataLabel = false;
            resources.ApplyResources(this.nLabel14, "nLabel14");
            this.nLabel14.Name = "nLabel14";
            this.nLabel14.Required = false;
            // 
            // nLabel32
            // 
            this.nLabel32.AssociatedLabel = null;
            this.nLabel32.IsDataLabel = false;
            resources.ApplyResources(this.nLabel32, "nLabel32");
            this.nLabel32.Name = "nLabel32";
            this.nLabel32.Required = false;
            // 
            // nGroupBox5
            // 
            this.nGroupBox5.AssociatedLabel = null;
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.nGroupBox5)).CanGrowHorizontally = false;
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.nGroupBox5)).CanGrowVertically = false;
            this.nGroupBox5.Controls.Add(this.chkSplitClinicOnly);
            this.nGroupBox5.Controls.Add(this.chkDoseInClinic);
            this.nGroupBox5.Controls.Add(this.lblDose4Mgs);
            this.nGroupBox5.Controls.Add(this.txtDose4);
            this.nGroupBox5.Controls.Add(this.lblDose4);
            this.nGroupBox5.Controls.Add(this.lblDose3Mgs);
            this.nGroupBox5.Controls.Add(this.txtDose3);
            this.nGroupBox5.Controls.Add(this.lblDose3);
            this.nGroupBox5.Controls.Add(this.lblDose2Mgs);
            this.nGroupBox5.Controls.Add(this.txtDose2);
            this.nGroupBox5.Controls.Add(this.lblDose2);
            this.nGroupBox5.Controls.Add(this.chkSplitDose);
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.nGroupBox5)).FixedHeight = 0;
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.nGroupBox5)).FixedWidth = 0;
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.nGroupBox5)).HeightFactor = 1F;
            resources.ApplyResources(this.nGroupBox5, "nGroupBox5");
            this.nGroupBox5.Name = "nGroupBox5";
            this.nGroupBox5.Required = false;
            this.nGroupBox5.TabStop = false;
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.nGroupBox5)).WidthFactor = 1F;
            // 
            // chkSplitClinicOnly
            // 
            this.chkSplitClinicOnly.AssociatedLabel = null;
            resources.ApplyResources(this.chkSplitClinicOnly, "chkSplitClinicOnly");
            this.chkSplitClinicOnly.IsDirty = false;
            this.chkSplitClinicOnly.Name = "chkSplitClinicOnly";
            this.chkSplitClinicOnly.Required = false;
            this.chkSplitClinicOnly.CheckedChanged += new System.EventHandler(this.txtDisplayID_TextChanged);
            // 
            // chkDoseInClinic
            // 
            this.chkDoseInClinic.AssociatedLabel = null;
            resources.ApplyResources(this.chkDoseInClinic, "chkDoseInClinic");
            this.chkDoseInClinic.IsDirty = false;
            this.chkDoseInClinic.Name = "chkDoseInClinic";
            this.chkDoseInClinic.Required = false;
            this.chkDoseInClinic.CheckedChanged += new System.EventHandler(this.txtDisplayID_TextChanged);
            // 
            // lblDose4Mgs
            // 
            this.lblDose4Mgs.AssociatedLabel = null;
            this.lblDose4Mgs.IsDataLabel = false;
            resources.ApplyResources(this.lblDose4Mgs, "lblDose4Mgs");
            this.lblDose4Mgs.Name = "lblDose4Mgs";
            this.lblDose4Mgs.Required = false;
            // 
            // txtDose4
            // 
            this.txtDose4.AllowNegative = false;
            resources.ApplyResources(this.txtDose4, "txtDose4");
            ((Tortara.Framework.Controls.TextBoxBase)(this.txtDose4)).AssociatedLabel = null;
            this.txtDose4.ForceDecimals = false;
            ((Tortara.Framework.Controls.TextBoxBase)(this.txtDose4)).HiddenText = "";
            ((Tortara.Framework.Controls.TextBoxBase)(this.txtDose4)).IsDirty = false;
            this.txtDose4.MaxValue = 2147483647;
            this.txtDose4.MinValue = 0;
            this.txtDose4.Name = "txtDose4";
            this.txtDose4.NumberOfDecimalDigits = 2;
            this.txtDose4.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.IntegerPositive;
            ((Tortara.Framework.Controls.TextBoxBase)(this.txtDose4)).Required = false;
            this.txtDose4.ShowCutCopyPasteContextMenu = false;
            this.txtDose4.UnderlineYOffset = 0;
            this.txtDose4.TextChanged += new System.EventHandler(this.txtDose4_TextChanged);
            // 
            // lblDose4
            // 
            this.lblDose4.AssociatedLabel = null;
            this.lblDose4.IsDataLabel = false;
            resources.ApplyResources(this.lblDose4, "lblDose4");
            this.lblDose4.Name = "lblDose4";
            this.lblDose4.Required = false;
            // 
            // lblDose3Mgs
            // 
            this.lblDose3Mgs.AssociatedLabel = null;
            this.lblDose3Mgs.IsDataLabel = false;
            resources.ApplyResources(this.lblDose3Mgs, "lblDose3Mgs");
            this.lblDose3Mgs.Name = "lblDose3Mgs";
            this.lblDose3Mgs.Required = false;
            // 
            // txtDose3
            // 
            this.txtDose3.AllowNegative = false;
            resources.ApplyResources(this.txtDose3, "txtDose3");
            ((Tortara.Framework.Controls.TextBoxBase)(this.txtDose3)).AssociatedLabel = null;
            this.txtDose3.ForceDecimals = false;
            ((Tortara.Framework.Controls.TextBoxBase)(this.txtDose3)).HiddenText = "";
            ((Tortara.Framework.Controls.TextBoxBase)(this.txtDose3)).IsDirty = false;
            this.txtDose3.MaxValue = 2147483647;
            this.txtDose3.MinValue = 0;
            this.txtDose3.Name = "txtDose3";
            this.txtDose3.NumberOfDecimalDigits = 2;
            this.txtDose3.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.IntegerPositive;
            ((Tortara.Framework.Controls.TextBoxBase)(this.txtDose3)).Required = false;
            this.txtDose3.ShowCutCopyPasteContextMenu = false;
            this.txtDose3.UnderlineYOffset = 0;
            this.txtDose3.TextChanged += new System.EventHandler(this.txtDose3_TextChanged);
            // 
            // lblDose3
            // 
            this.lblDose3.AssociatedLabel = null;
            this.lblDose3.IsDataLabel = false;
            resources.ApplyResources(this.lblDose3, "lblDose3");
            this.lblDose3.Name = "lblDose3";
            this.lblDose3.Required = false;
            // 
            // lblDose2Mgs
            // 
            this.lblDose2Mgs.AssociatedLabel = null;
            this.lblDose2Mgs.IsDataLabel = false;
            resources.ApplyResources(this.lblDose2Mgs, "lblDose2Mgs");
            this.lblDose2Mgs.Name = "lblDose2Mgs";
            this.lblDose2Mgs.Required = false;
            // 
            // txtDose2
            // 
            this.txtDose2.AllowNegative = false;
            resources.ApplyResources(this.txtDose2, "txtDose2");
            ((Tortara.Framework.Controls.TextBoxBase)(this.txtDose2)).AssociatedLabel = null;
            this.txtDose2.ForceDecimals = false;
            ((Tortara.Framework.Controls.TextBoxBase)(this.txtDose2)).HiddenText = "";
            ((Tortara.Framework.Controls.TextBoxBase)(this.txtDose2)).IsDirty = false;
            this.txtDose2.MaxValue = 2147483647;
            this.txtDose2.MinValue = 0;
            this.txtDose2.Name = "txtDose2";
            this.txtDose2.NumberOfDecimalDigits = 2;
            this.txtDose2.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.IntegerPositive;
            ((Tortara.Framework.Controls.TextBoxBase)(this.txtDose2)).Required = false;
            this.txtDose2.ShowCutCopyPasteContextMenu = false;
            this.txtDose2.UnderlineYOffset = 0;
            this.txtDose2.TextChanged += new System.EventHandler(this.txtDose2_TextChanged);
            // 
            // lblDose2
            // 
            this.lblDose2.AssociatedLabel = null;
            this.lblDose2.IsDataLabel = false;
            resources.ApplyResources(this.lblDose2, "lblDose2");
            this.lblDose2.Name = "lblDose2";
            this.lblDose2.Required = false;
            // 
            // chkSplitDose
            // 
            this.chkSplitDose.AssociatedLabel = null;
            this.chkSplitDose.IsDirty = false;
            resources.ApplyResources(this.chkSplitDose, "chkSplitDose");
            this.chkSplitDose.Name = "chkSplitDose";
            this.chkSplitDose.Required = false;
            this.chkSplitDose.CheckedChanged += new System.EventHandler(this.chkSplitDose_CheckedChanged);
            // 
            // nLabel16
            // 
            this.nLabel16.AssociatedLabel = null;
            this.nLabel16.IsDataLabel = false;
            resources.ApplyResources(this.nLabel16, "nLabel16");
            this.nLabel16.Name = "nLabel16";
            this.nLabel16.Required = false;
            // 
            // txtDose1
            // 
            this.txtDose1.AllowNegative = false;
            resources.ApplyResources(this.txtDose1, "txtDose1");
            ((Tortara.Framework.Controls.TextBoxBase)(this.txtDose1)).AssociatedLabel = this.nLabel17;
            this.txtDose1.ForceDecimals = false;
            ((Tortara.Framework.Controls.TextBoxBase)(this.txtDose1)).HiddenText = "";
            ((Tortara.Framework.Controls.TextBoxBase)(this.txtDose1)).IsDirty = false;
            this.txtDose1.MaxValue = 2147483647;
            this.txtDose1.MinValue = 0;
            this.txtDose1.Name = "txtDose1";
            this.txtDose1.NumberOfDecimalDigits = 2;
            this.txtDose1.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.IntegerPositive;
            ((Tortara.Framework.Controls.TextBoxBase)(this.txtDose1)).Required = true;
            this.txtDose1.ShowCutCopyPasteContextMenu = false;
            this.txtDose1.UnderlineYOffset = 0;
            this.txtDose1.TextChanged += new System.EventHandler(this.txtDose1_TextChanged);
            // 
            // nLabel17
            // 
            this.nLabel17.AssociatedLabel = null;
            this.nLabel17.IsDataLabel = false;
            resources.ApplyResources(this.nLabel17, "nLabel17");
            this.nLabel17.Name = "nLabel17";
            this.nLabel17.Required = false;
            // 
            // cboDosageType
            // 
            this.cboDosageType.AssociatedLabel = this.nLabel30;
            this.cboDosageType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboDosageType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDosageType.FormattingEnabled = true;
            this.cboDosageType.IsDirty = false;
            resources.ApplyResources(this.cboDosageType, "cboDosageType");
            this.cboDosageType.Name = "cboDosageType";
            this.cboDosageType.Required = true;
            this.cboDosageType.SelectedValueChanged += new System.EventHandler(this.txtDisplayID_TextChanged);
            // 
            // nLabel30
            // 
            this.nLabel30.AssociatedLabel = null;
            this.nLabel30.IsDataLabel = false;
            resources.ApplyResources(this.nLabel30, "nLabel30");
            this.nLabel30.Name = "nLabel30";
            this.nLabel30.Required = false;
            // 
            // grpDosingMsgs
            // 
            this.grpDosingMsgs.AssociatedLabel = null;
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.grpDosingMsgs)).CanGrowHorizontally = false;
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.grpDosingMsgs)).CanGrowVertically = false;
            this.grpDosingMsgs.Controls.Add(this.txtDosingMessage2);
            this.grpDosingMsgs.Controls.Add(this.txtDosingMessage1);
            this.grpDosingMsgs.Controls.Add(this.nLabel7);
            this.grpDosingMsgs.Controls.Add(this.nLabel6);
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.grpDosingMsgs)).FixedHeight = 0;
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.grpDosingMsgs)).FixedWidth = 0;
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.grpDosingMsgs)).HeightFactor = 1F;
            resources.ApplyResources(this.grpDosingMsgs, "grpDosingMsgs");
            this.grpDosingMsgs.Name = "grpDosingMsgs";
            this.grpDosingMsgs.Required = false;
            this.grpDosingMsgs.TabStop = false;
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.grpDosingMsgs)).WidthFactor = 1F;
            // 
            // txtDosingMessage2
            // 
            resources.ApplyResources(this.txtDosingMessage2, "txtDosingMessage2");
            ((Tortara.Framework.Controls.TextBoxBase)(this.txtDosingMessage2)).AssociatedLabel = null;
            ((Tortara.Framework.Controls.TextBoxBase)(this.txtDosingMessage2)).HiddenText = "";
            ((Tortara.Framework.Controls.TextBoxBase)(this.txtDosingMessage2)).IsDirty = false;
            this.txtDosingMessage2.Name = "txtDosingMessage2";
            ((Tortara.Framework.Controls.TextBoxBase)(this.txtDosingMessage2)).Required = false;
            this.txtDosingMessage2.ShowCutCopyPasteContextMenu = false;
            this.txtDosingMessage2.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.FreeForm;
            this.txtDosingMessage2.UnderlineYOffset = 0;
            this.txtDosingMessage2.TextChanged += new System.EventHandler(this.txtDisplayID_TextChanged);
            // 
            // txtDosingMessage1
            // 
            resources.ApplyResources(this.txtDosingMessage1, "txtDosingMessage1");
            ((Tortara.Framework.Controls.TextBoxBase)(this.txtDosingMessage1)).AssociatedLabel = null;
            ((Tortara.Framework.Controls.TextBoxBase)(this.txtDosingMessage1)).HiddenText = "";
            ((Tortara.Framework.Controls.TextBoxBase)(this.txtDosingMessage1)).IsDirty = false;
            this.txtDosingMessage1.Name = "txtDosingMessage1";
            ((Tortara.Framework.Controls.TextBoxBase)(this.txtDosingMessage1)).Required = false;
            this.txtDosingMessage1.ShowCutCopyPasteContextMenu = false;
            this.txtDosingMessage1.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.FreeForm;
            this.txtDosingMessage1.UnderlineYOffset = 0;
            this.txtDosingMessage1.TextChanged += new System.EventHandler(this.txtDisplayID_TextChanged);
            // 
            // nLabel7
            // 
            this.nLabel7.AssociatedLabel = null;
            this.nLabel7.IsDataLabel = false;
            resources.ApplyResources(this.nLabel7, "nLabel7");
            this.nLabel7.Name = "nLabel7";
            this.nLabel7.Required = false;
            // 
            // nLabel6
            // 
            this.nLabel6.AssociatedLabel = null;
            this.nLabel6.IsDataLabel = false;
            resources.ApplyResources(this.nLabel6, "nLabel6");
            this.nLabel6.Name = "nLabel6";
            this.nLabel6.Required = false;
            // 
            // nLabel29
            // 
            this.nLabel29.AssociatedLabel = null;
            this.nLabel29.IsDataLabel = false;
            resources.ApplyResources(this.nLabel29, "nLabel29");
            this.nLabel29.Name = "nLabel29";
            this.nLabel29.Required = false;
            // 
            // cboDrugType
            // 
            this.cboDrugType.AssociatedLabel = this.nLabel29;
            this.cboDrugType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboDrugType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDrugType.FormattingEnabled = true;
            this.cboDrugType.IsDirty = false;
            resources.ApplyResources(this.cboDrugType, "cboDrugType");
            this.cboDrugType.Name = "cboDrugType";
            this.cboDrugType.Required = true;
            this.cboDrugType.SelectedValueChanged += new System.EventHandler(this.txtDisplayID_TextChanged);
            // 
            // lblRequired
            // 
            resources.ApplyResources(this.lblRequired, "lblRequired");
            this.lblRequired.AssociatedLabel = null;
            this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
            this.lblRequired.IsDataLabel = false;
            this.lblRequired.Name = "lblRequired";
            this.lblRequired.Required = false;
            // 
            // nLabel31
            // 
            this.nLabel31.AssociatedLabel = null;
            this.nLabel31.IsDataLabel = false;
            resources.ApplyResources(this.nLabel31, "nLabel31");
            this.nLabel31.Name = "nLabel31";
            this.nLabel31.Required = false;
            // 
            // nLabel28
            // 
            this.nLabel28.AssociatedLabel = null;
            this.nLabel28.IsDataLabel = false;
            resources.ApplyResources(this.nLabel28, "nLabel28");
            this.nLabel28.Name = "nLabel28";
            this.nLabel28.Required = false;
            // 
            // dteSetReturnDate
            // 
            this.dteSetReturnDate.AssociatedLabel = this.nLabel31;
            this.dteSetReturnDate.BindableValue = new System.DateTime(2005, 11, 14, 0, 0, 0, 0);
            this.dteSetReturnDate.DropDownCalendar.Location = ((System.Drawing.Point)(resources.GetObject("dteSetReturnDate.DropDownCalendar.Location")));
            this.dteSetReturnDate.DropDownCalendar.Name = "";
            this.dteSetReturnDate.DropDownCalendar.Size = ((System.Drawing.Size)(resources.GetObject("dteSetReturnDate.DropDownCalendar.Size")));
            this.dteSetReturnDate.DropDownCalendar.TabIndex = ((int)(resources.GetObject("dteSetReturnDate.DropDownCalendar.TabIndex")));
            this.dteSetReturnDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Standard;
            this.dteSetReturnDate.IsDirty = false;
            resources.ApplyResources(this.dteSetReturnDate, "dteSetReturnDate");
            this.dteSetReturnDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteSetReturnDate.Name = "dteSetReturnDate";
            this.dteSetReturnDate.Nullable = true;
            this.dteSetReturnDate.Required = true;
            this.dteSetReturnDate.ShowNullButton = true;
            this.dteSetReturnDate.Value = new System.DateTime(2005, 11, 14, 0, 0, 0, 0);
            this.dteSetReturnDate.BindableValueChanged += new System.EventHandler(this.txtDisplayID_TextChanged);
            // 
            // cboPhaseType
            // 
            this.cboPhaseType.AssociatedLabel = this.nLabel28;
            this.cboPhaseType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboPhaseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPhaseType.FormattingEnabled = true;
            this.cboPhaseType.IsDirty = false;
            resources.ApplyResources(this.cboPhaseType, "cboPhaseType");
            this.cboPhaseType.Name = "cboPhaseType";
            this.cboPhaseType.Required = true;
            this.cboPhaseType.SelectedValueChanged += new System.EventHandler(this.txtDisplayID_TextChanged);
            // 
            // nGroupBox4
            // 
            this.nGroupBox4.AssociatedLabel = null;
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.nGroupBox4)).CanGrowHorizontally = false;
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.nGroupBox4)).CanGrowVertically = false;
            this.nGroupBox4.Controls.Add(this.chkBlindDose);
            this.nGroupBox4.Controls.Add(this.chkMultiDoseBottle);
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.nGroupBox4)).FixedHeight = 0;
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.nGroupBox4)).FixedWidth = 0;
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.nGroupBox4)).HeightFactor = 1F;
            resources.ApplyResources(this.nGroupBox4, "nGroupBox4");
            this.nGroupBox4.Name = "nGroupBox4";
            this.nGroupBox4.Required = false;
            this.nGroupBox4.TabStop = false;
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.nGroupBox4)).WidthFactor = 1F;
            // 
            // chkBlindDose
            // 
            this.chkBlindDose.AssociatedLabel = null;
            resources.ApplyResources(this.chkBlindDose, "chkBlindDose");
            this.chkBlindDose.IsDirty = false;
            this.chkBlindDose.Name = "chkBlindDose";
            this.chkBlindDose.Required = false;
            this.chkBlindDose.CheckedChanged += new System.EventHandler(this.txtDisplayID_TextChanged);
            // 
            // chkMultiDoseBottle
            // 
            this.chkMultiDoseBottle.AssociatedLabel = null;
            resources.ApplyResources(this.chkMultiDoseBottle, "chkMultiDoseBottle");
            this.chkMultiDoseBottle.IsDirty = false;
            this.chkMultiDoseBottle.Name = "chkMultiDoseBottle";
            this.chkMultiDoseBottle.Required = false;
            this.chkMultiDoseBottle.CheckedChanged += new System.EventHandler(this.txtDisplayID_TextChanged);
            // 
            // grpDoseSchedule
            // 
            resources.ApplyResources(this.grpDoseSchedule, "grpDoseSchedule");
            this.grpDoseSchedule.AssociatedLabel = null;
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.grpDoseSchedule)).CanGrowHorizontally = false;
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.grpDoseSchedule)).CanGrowVertically = false;
            this.grpDoseSchedule.Controls.Add(this.nTimeEnd);
            this.grpDoseSchedule.Controls.Add(this.nTimeStart);
            this.grpDoseSchedule.Controls.Add(this.nLabel8);
            this.grpDoseSchedule.Controls.Add(this.nLabel3);
            this.grpDoseSchedule.Controls.Add(this.chkHolidayTakeoutEligible);
            this.grpDoseSchedule.Controls.Add(this.grpTrackOtherMeds);
            this.grpDoseSchedule.Controls.Add(this.nGroupBox8);
            this.grpDoseSchedule.Controls.Add(this.nLabel31);
            this.grpDoseSchedule.Controls.Add(this.cboScheduleType);
            this.grpDoseSchedule.Controls.Add(this.nGroupBox6);
            this.grpDoseSchedule.Controls.Add(this.dteSetReturnDate);
            this.grpDoseSchedule.Controls.Add(this.nLabel11);
            this.grpDoseSchedule.Controls.Add(this.nLabel28);
            this.grpDoseSchedule.Controls.Add(this.cboPhaseType);
            this.grpDoseSchedule.Controls.Add(this.nGroupBox4);
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.grpDoseSchedule)).FixedHeight = 0;
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.grpDoseSchedule)).FixedWidth = 0;
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.grpDoseSchedule)).HeightFactor = 1F;
            this.grpDoseSchedule.Name = "grpDoseSchedule";
            this.grpDoseSchedule.Required = false;
            this.grpDoseSchedule.TabStop = false;
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.grpDoseSchedule)).WidthFactor = 1F;
            // 
            // nTimeEnd
            // 
            this.nTimeEnd.AssociatedLabel = null;
            this.nTimeEnd.BindableValue = new System.DateTime(2017, 10, 27, 0, 0, 0, 0);
            resources.ApplyResources(this.nTimeEnd, "nTimeEnd");
            this.nTimeEnd.DropDownCalendar.Location = ((System.Drawing.Point)(resources.GetObject("nTimeEnd.DropDownCalendar.Location")));
            this.nTimeEnd.DropDownCalendar.Name = "";
            this.nTimeEnd.DropDownCalendar.Size = ((System.Drawing.Size)(resources.GetObject("nTimeEnd.DropDownCalendar.Size")));
            this.nTimeEnd.DropDownCalendar.TabIndex = ((int)(resources.GetObject("nTimeEnd.DropDownCalendar.TabIndex")));
            this.nTimeEnd.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Standard;
            this.nTimeEnd.IsDirty = false;
            this.nTimeEnd.Name = "nTimeEnd";
            this.nTimeEnd.Nullable = true;
            this.nTimeEnd.Required = false;
            this.nTimeEnd.ShowDropDown = false;
            this.nTimeEnd.Time = "12:00 AM";
            // 
            // nTimeStart
            // 
            this.nTimeStart.AssociatedLabel = null;
            this.nTimeStart.BindableValue = new System.DateTime(2017, 10, 27, 0, 0, 0, 0);
            resources.ApplyResources(this.nTimeStart, "nTimeStart");
            this.nTimeStart.DropDownCalendar.Location = ((System.Drawing.Point)(resources.GetObject("nTimeStart.DropDownCalendar.Location")));
            this.nTimeStart.DropDownCalendar.Name = "";
            this.nTimeStart.DropDownCalendar.Size = ((System.Drawing.Size)(resources.GetObject("nTimeStart.DropDownCalendar.Size")));
            this.nTimeStart.DropDownCalendar.TabIndex = ((int)(resources.GetObject("nTimeStart.DropDownCalendar.TabIndex")));
            this.nTimeStart.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Standard;
            this.nTimeStart.IsDirty = false;
            this.nTimeStart.Name = "nTimeStart";
            this.nTimeStart.Nullable = true;
            this.nTimeStart.Required = false;
            this.nTimeStart.ShowDropDown = false;
            this.nTimeStart.Time = "12:00 AM";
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
            // chkHolidayTakeoutEligible
            // 
            this.chkHolidayTakeoutEligible.AssociatedLabel = null;
            this.chkHolidayTakeoutEligible.IsDirty = false;
            resources.ApplyResources(this.chkHolidayTakeoutEligible, "chkHolidayTakeoutEligible");
            this.chkHolidayTakeoutEligible.Name = "chkHolidayTakeoutEligible";
            this.chkHolidayTakeoutEligible.Required = false;
            this.chkHolidayTakeoutEligible.UseVisualStyleBackColor = true;
            // 
            // grpTrackOtherMeds
            // 
            this.grpTrackOtherMeds.AssociatedLabel = null;
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.grpTrackOtherMeds)).CanGrowHorizontally = false;
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.grpTrackOtherMeds)).CanGrowVertically = false;
            this.grpTrackOtherMeds.Controls.Add(this.btnAddMeds);
            this.grpTrackOtherMeds.Controls.Add(this.chkTrackOtherMeds);
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.grpTrackOtherMeds)).FixedHeight = 0;
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.grpTrackOtherMeds)).FixedWidth = 0;
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.grpTrackOtherMeds)).HeightFactor = 1F;
            resources.ApplyResources(this.grpTrackOtherMeds, "grpTrackOtherMeds");
            this.grpTrackOtherMeds.Name = "grpTrackOtherMeds";
            this.grpTrackOtherMeds.Required = false;
            this.grpTrackOtherMeds.TabStop = false;
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.grpTrackOtherMeds)).WidthFactor = 1F;
            // 
            // btnAddMeds
            // 
            this.btnAddMeds.AssociatedLabel = null;
            this.btnAddMeds.AssociatedMenuName = null;
            this.btnAddMeds.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Add;
            resources.ApplyResources(this.btnAddMeds, "btnAddMeds");
            this.btnAddMeds.Name = "btnAddMeds";
            this.btnAddMeds.Required = false;
            this.btnAddMeds.UseVisualStyleBackColor = true;
            this.btnAddMeds.Click += new System.EventHandler(this.btnAddMeds_Click);
            // 
            // chkTrackOtherMeds
            // 
            this.chkTrackOtherMeds.AssociatedLabel = null;
            resources.ApplyResources(this.chkTrackOtherMeds, "chkTrackOtherMeds");
            this.chkTrackOtherMeds.IsDirty = false;
            this.chkTrackOtherMeds.Name = "chkTrackOtherMeds";
            this.chkTrackOtherMeds.Required = false;
            this.chkTrackOtherMeds.UseVisualStyleBackColor = true;
            this.chkTrackOtherMeds.CheckedChanged += new System.EventHandler(this.chkTrackOtherMeds_CheckedChanged);
            // 
            // nGroupBox8
            // 
            this.nGroupBox8.AssociatedLabel = null;
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.nGroupBox8)).CanGrowHorizontally = false;
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.nGroupBox8)).CanGrowVertically = false;
            this.nGroupBox8.Controls.Add(this.nLabel9);
            this.nGroupBox8.Controls.Add(this.lblDoseEvery);
            this.nGroupBox8.Controls.Add(this.txtXXDays);
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.nGroupBox8)).FixedHeight = 0;
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.nGroupBox8)).FixedWidth = 0;
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.nGroupBox8)).HeightFactor = 1F;
            resources.ApplyResources(this.nGroupBox8, "nGroupBox8");
            this.nGroupBox8.Name = "nGroupBox8";
            this.nGroupBox8.Required = false;
            this.nGroupBox8.TabStop = false;
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.nGroupBox8)).WidthFactor = 1F;
            // 
            // nLabel9
            // 
            this.nLabel9.AssociatedLabel = null;
            this.nLabel9.IsDataLabel = false;
            resources.ApplyResources(this.nLabel9, "nLabel9");
            this.nLabel9.Name = "nLabel9";
            this.nLabel9.Required = false;
            // 
            // lblDoseEvery
            // 
            this.lblDoseEvery.AssociatedLabel = null;
            this.lblDoseEvery.IsDataLabel = false;
            resources.ApplyResources(this.lblDoseEvery, "lblDoseEvery");
            this.lblDoseEvery.Name = "lblDoseEvery";
            this.lblDoseEvery.Required = false;
            // 
            // txtXXDays
            // 
            this.txtXXDays.AllowNegative = false;
            resources.ApplyResources(this.txtXXDays, "txtXXDays");
            ((Tortara.Framework.Controls.TextBoxBase)(this.txtXXDays)).AssociatedLabel = this.lblDoseEvery;
            this.txtXXDays.ForceDecimals = false;
            ((Tortara.Framework.Controls.TextBoxBase)(this.txtXXDays)).HiddenText = "";
            ((Tortara.Framework.Controls.TextBoxBase)(this.txtXXDays)).IsDirty = false;
            this.txtXXDays.MaxValue = 2147483647;
            this.txtXXDays.MinValue = 0;
            this.txtXXDays.Name = "txtXXDays";
            this.txtXXDays.NumberOfDecimalDigits = 2;
            this.txtXXDays.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.IntegerPositiveWithZero;
            ((Tortara.Framework.Controls.TextBoxBase)(this.txtXXDays)).Required = false;
            this.txtXXDays.ShowCutCopyPasteContextMenu = false;
            this.txtXXDays.UnderlineYOffset = 0;
            this.txtXXDays.TextChanged += new System.EventHandler(this.txtXXDays_TextChanged);
            // 
            // nGroupBox6
            // 
            this.nGroupBox6.AssociatedLabel = null;
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.nGroupBox6)).CanGrowHorizontally = false;
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.nGroupBox6)).CanGrowVertically = false;
            this.nGroupBox6.Controls.Add(this.chkDaysA);
            this.nGroupBox6.Controls.Add(this.chkDaysF);
            this.nGroupBox6.Controls.Add(this.chkDaysR);
            this.nGroupBox6.Controls.Add(this.chkDaysW);
            this.nGroupBox6.Controls.Add(this.chkDaysT);
            this.nGroupBox6.Controls.Add(this.chkDaysM);
            this.nGroupBox6.Controls.Add(this.chkDaysS);
            this.nGroupBox6.Controls.Add(this.nLabel12);
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.nGroupBox6)).FixedHeight = 0;
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.nGroupBox6)).FixedWidth = 0;
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.nGroupBox6)).HeightFactor = 1F;
            resources.ApplyResources(this.nGroupBox6, "nGroupBox6");
            this.nGroupBox6.Name = "nGroupBox6";
            this.nGroupBox6.Required = false;
            this.nGroupBox6.TabStop = false;
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.nGroupBox6)).WidthFactor = 1F;
            // 
            // chkDaysA
            // 
            this.chkDaysA.AssociatedLabel = null;
            resources.ApplyResources(this.chkDaysA, "chkDaysA");
            this.chkDaysA.IsDirty = false;
            this.chkDaysA.Name = "chkDaysA";
            this.chkDaysA.Required = false;
            this.chkDaysA.CheckedChanged += new System.EventHandler(this.chkDaysA_CheckedChanged);
            // 
            // chkDaysF
            // 
            this.chkDaysF.AssociatedLabel = null;
            resources.ApplyResources(this.chkDaysF, "chkDaysF");
            this.chkDaysF.IsDirty = false;
            this.chkDaysF.Name = "chkDaysF";
            this.chkDaysF.Required = false;
            this.chkDaysF.CheckedChanged += new System.EventHandler(this.chkDaysF_CheckedChanged);
            // 
            // chkDaysR
            // 
            this.chkDaysR.AssociatedLabel = null;
            resources.ApplyResources(this.chkDaysR, "chkDaysR");
            this.chkDaysR.IsDirty = false;
            this.chkDaysR.Name = "chkDaysR";
            this.chkDaysR.Required = false;
            this.chkDaysR.CheckedChanged += new System.EventHandler(this.chkDaysR_CheckedChanged);
            // 
            // chkDaysW
            // 
            this.chkDaysW.AssociatedLabel = null;
            resources.ApplyResources(this.chkDaysW, "chkDaysW");
            this.chkDaysW.IsDirty = false;
            this.chkDaysW.Name = "chkDaysW";
            this.chkDaysW.Required = false;
            this.chkDaysW.CheckedChanged += new System.EventHandler(this.chkDaysW_CheckedChanged);
            // 
            // chkDaysT
            // 
            this.chkDaysT.AssociatedLabel = null;
            resources.ApplyResources(this.chkDaysT, "chkDaysT");
            this.chkDaysT.IsDirty = true;
            this.chkDaysT.Name = "chkDaysT";
            this.chkDaysT.Required = false;
            this.chkDaysT.CheckedChanged += new System.EventHandler(this.chkDaysT_CheckedChanged);
            // 
            // chkDaysM
            // 
            this.chkDaysM.AssociatedLabel = null;
            resources.ApplyResources(this.chkDaysM, "chkDaysM");
            this.chkDaysM.IsDirty = false;
            this.chkDaysM.Name = "chkDaysM";
            this.chkDaysM.Required = false;
            this.chkDaysM.CheckedChanged += new System.EventHandler(this.chkDaysM_CheckedChanged);
            // 
            // chkDaysS
            // 
            this.chkDaysS.AssociatedLabel = null;
            resources.ApplyResources(this.chkDaysS, "chkDaysS");
            this.chkDaysS.IsDirty = true;
            this.chkDaysS.Name = "chkDaysS";
            this.chkDaysS.Required = false;
            this.chkDaysS.CheckedChanged += new System.EventHandler(this.chkDaysS_CheckedChanged);
            // 
            // nLabel12
            // 
            this.nLabel12.AssociatedLabel = null;
            resources.ApplyResources(this.nLabel12, "nLabel12");
            this.nLabel12.ForeColor = System.Drawing.Color.Black;
            this.nLabel12.IsDataLabel = false;
            this.nLabel12.Name = "nLabel12";
            this.nLabel12.Required = false;
            // 
            // cboScheduleType
            // 
            this.cboScheduleType.AssociatedLabel = this.nLabel11;
            this.cboScheduleType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboScheduleType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboScheduleType.FormattingEnabled = true;
            this.cboScheduleType.IsDirty = false;
            resources.ApplyResources(this.cboScheduleType, "cboScheduleType");
            this.cboScheduleType.Name = "cboScheduleType";
            this.cboScheduleType.Required = true;
            this.cboScheduleType.SelectedIndexChanged += new System.EventHandler(this.cboScheduleType_SelectedIndexChanged);
            // 
            // nLabel11
            // 
            this.nLabel11.AssociatedLabel = null;
            this.nLabel11.IsDataLabel = false;
            resources.ApplyResources(this.nLabel11, "nLabel11");
            this.nLabel11.Name = "nLabel11";
            this.nLabel11.Required = false;
            // 
            // grpIntakeInfo
            // 
            this.grpIntakeInfo.AssociatedLabel = null;
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.grpIntakeInfo)).CanGrowHorizontally = false;
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.grpIntakeInfo)).CanGrowVertically = false;
            this.grpIntakeInfo.Controls.Add(this.txtIntakeDosage);
            this.grpIntakeInfo.Controls.Add(this.chkReturningPatient);
            this.grpIntakeInfo.Controls.Add(this.dteTimeInTreatmentDate);
            this.grpIntakeInfo.Controls.Add(this.dteIntakeDate);
            this.grpIntakeInfo.Controls.Add(this.lblTimeInTx);
            this.grpIntakeInfo.Controls.Add(this.nLabel2);
            this.grpIntakeInfo.Controls.Add(this.nLabel1);
            this.grpIntakeInfo.Controls.Add(this.grpReturningPatient);
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.grpIntakeInfo)).FixedHeight = 0;
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.grpIntakeInfo)).FixedWidth = 0;
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.grpIntakeInfo)).HeightFactor = 1F;
            resources.ApplyResources(this.grpIntakeInfo, "grpIntakeInfo");
            this.grpIntakeInfo.Name = "grpIntakeInfo";
            this.grpIntakeInfo.Required = false;
            this.grpIntakeInfo.TabStop = false;
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.grpIntakeInfo)).WidthFactor = 1F;
            // 
            // txtIntakeDosage
            // 
            this.txtIntakeDosage.AllowNegative = false;
            resources.ApplyResources(this.txtIntakeDosage, "txtIntakeDosage");
            ((Tortara.Framework.Controls.TextBoxBase)(this.txtIntakeDosage)).AssociatedLabel = this.nLabel2;
            this.txtIntakeDosage.ForceDecimals = false;
            ((Tortara.Framework.Controls.TextBoxBase)(this.txtIntakeDosage)).HiddenText = "";
            ((Tortara.Framework.Controls.TextBoxBase)(this.txtIntakeDosage)).IsDirty = false;
            this.txtIntakeDosage.MaxValue = 2147483647;
            this.txtIntakeDosage.MinValue = 0;
            this.txtIntakeDosage.Name = "txtIntakeDosage";
            this.txtIntakeDosage.NumberOfDecimalDigits = 2;
            this.txtIntakeDosage.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.IntegerPositive;
            ((Tortara.Framework.Controls.TextBoxBase)(this.txtIntakeDosage)).Required = true;
            this.txtIntakeDosage.ShowCutCopyPasteContextMenu = false;
            this.txtIntakeDosage.UnderlineYOffset = 0;
            this.txtIntakeDosage.TextChanged += new System.EventHandler(this.txtDisplayID_TextChanged);
            this.txtIntakeDosage.Leave += new System.EventHandler(this.txtIntakeDosage_Leave);
            // 
            // nLabel2
            // 
            this.nLabel2.AssociatedLabel = null;
            this.nLabel2.IsDataLabel = false;
            resources.ApplyResources(this.nLabel2, "nLabel2");
            this.nLabel2.Name = "nLabel2";
            this.nLabel2.Required = false;
            // 
            // chkReturningPatient
            // 
            resources.ApplyResources(this.chkReturningPatient, "chkReturningPatient");
            this.chkReturningPatient.Name = "chkReturningPatient";
            this.chkReturningPatient.CheckedChanged += new System.EventHandler(this.chkReturningPatient_CheckedChanged);
            // 
            // dteTimeInTreatmentDate
            // 
            this.dteTimeInTreatmentDate.AssociatedLabel = this.lblTimeInTx;
            this.dteTimeInTreatmentDate.BindableValue = new System.DateTime(2008, 8, 21, 0, 0, 0, 0);
            this.dteTimeInTreatmentDate.DropDownCalendar.Location = ((System.Drawing.Point)(resources.GetObject("dteTimeInTreatmentDate.DropDownCalendar.Location")));
            this.dteTimeInTreatmentDate.DropDownCalendar.Name = "";
            this.dteTimeInTreatmentDate.DropDownCalendar.Size = ((System.Drawing.Size)(resources.GetObject("dteTimeInTreatmentDate.DropDownCalendar.Size")));
            this.dteTimeInTreatmentDate.DropDownCalendar.TabIndex = ((int)(resources.GetObject("dteTimeInTreatmentDate.DropDownCalendar.TabIndex")));
            this.dteTimeInTreatmentDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Standard;
            this.dteTimeInTreatmentDate.IsDirty = false;
            resources.ApplyResources(this.dteTimeInTreatmentDate, "dteTimeInTreatmentDate");
            this.dteTimeInTreatmentDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteTimeInTreatmentDate.Name = "dteTimeInTreatmentDate";
            this.dteTimeInTreatmentDate.Nullable = true;
            this.dteTimeInTreatmentDate.Required = false;
            this.dteTimeInTreatmentDate.ShowNullButton = true;
            this.dteTimeInTreatmentDate.Value = new System.DateTime(2008, 8, 21, 0, 0, 0, 0);
            this.dteTimeInTreatmentDate.BindableValueChanged += new System.EventHandler(this.txtDisplayID_TextChanged);
            // 
            // lblTimeInTx
            // 
            this.lblTimeInTx.AssociatedLabel = null;
            this.lblTimeInTx.IsDataLabel = false;
            resources.ApplyResources(this.lblTimeInTx, "lblTimeInTx");
            this.lblTimeInTx.Name = "lblTimeInTx";
            this.lblTimeInTx.Required = false;
            // 
            // dteIntakeDate
            // 
            this.dteIntakeDate.AssociatedLabel = this.nLabel1;
            this.dteIntakeDate.BindableValue = new System.DateTime(2008, 8, 21, 0, 0, 0, 0);
            this.dteIntakeDate.DropDownCalendar.Location = ((System.Drawing.Point)(resources.GetObject("dteIntakeDate.DropDownCalendar.Location")));
            this.dteIntakeDate.DropDownCalendar.Name = "";
            this.dteIntakeDate.DropDownCalendar.Size = ((System.Drawing.Size)(resources.GetObject("dteIntakeDate.DropDownCalendar.Size")));
            this.dteIntakeDate.DropDownCalendar.TabIndex = ((int)(resources.GetObject("dteIntakeDate.DropDownCalendar.TabIndex")));
            this.dteIntakeDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Standard;
            this.dteIntakeDate.IsDirty = false;
            resources.ApplyResources(this.dteIntakeDate, "dteIntakeDate");
            this.dteIntakeDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteIntakeDate.Name = "dteIntakeDate";
            this.dteIntakeDate.Nullable = true;
            this.dteIntakeDate.Required = true;
            this.dteIntakeDate.ShowNullButton = true;
            this.dteIntakeDate.Value = new System.DateTime(2008, 8, 21, 0, 0, 0, 0);
            this.dteIntakeDate.BindableValueChanged += new System.EventHandler(this.txtDisplayID_TextChanged);
            // 
            // nLabel1
            // 
            this.nLabel1.AssociatedLabel = null;
            this.nLabel1.IsDataLabel = false;
            resources.ApplyResources(this.nLabel1, "nLabel1");
            this.nLabel1.Name = "nLabel1";
            this.nLabel1.Required = false;
            // 
            // grpReturningPatient
            // 
            this.grpReturningPatient.AssociatedLabel = null;
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.grpReturningPatient)).CanGrowHorizontally = false;
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.grpReturningPatient)).CanGrowVertically = false;
            this.grpReturningPatient.Controls.Add(this.txtNumberOfReturns);
            this.grpReturningPatient.Controls.Add(this.nLabel5);
            this.grpReturningPatient.Controls.Add(this.nLabel4);
            this.grpReturningPatient.Controls.Add(this.dteLatestReturnDate);
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.grpReturningPatient)).FixedHeight = 0;
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.grpReturningPatient)).FixedWidth = 0;
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.grpReturningPatient)).HeightFactor = 1F;
            resources.ApplyResources(this.grpReturningPatient, "grpReturningPatient");
            this.grpReturningPatient.Name = "grpReturningPatient";
            this.grpReturningPatient.Required = false;
            this.grpReturningPatient.TabStop = false;
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.grpReturningPatient)).WidthFactor = 1F;
            // 
            // txtNumberOfReturns
            // 
            this.txtNumberOfReturns.AllowNegative = false;
            resources.ApplyResources(this.txtNumberOfReturns, "txtNumberOfReturns");
            ((Tortara.Framework.Controls.TextBoxBase)(this.txtNumberOfReturns)).AssociatedLabel = this.nLabel4;
            this.txtNumberOfReturns.ForceDecimals = false;
            ((Tortara.Framework.Controls.TextBoxBase)(this.txtNumberOfReturns)).HiddenText = "";
            ((Tortara.Framework.Controls.TextBoxBase)(this.txtNumberOfReturns)).IsDirty = false;
            this.txtNumberOfReturns.MaxValue = 2147483647;
            this.txtNumberOfReturns.MinValue = 0;
            this.txtNumberOfReturns.Name = "txtNumberOfReturns";
            this.txtNumberOfReturns.NumberOfDecimalDigits = 2;
            this.txtNumberOfReturns.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.IntegerPositiveWithZero;
            ((Tortara.Framework.Controls.TextBoxBase)(this.txtNumberOfReturns)).Required = false;
            this.txtNumberOfReturns.ShowCutCopyPasteContextMenu = false;
            this.txtNumberOfReturns.UnderlineYOffset = 0;
            this.txtNumberOfReturns.TextChanged += new System.EventHandler(this.txtDisplayID_TextChanged);
            // 
            // nLabel4
            // 
            this.nLabel4.AssociatedLabel = null;
            this.nLabel4.IsDataLabel = false;
            resources.ApplyResources(this.nLabel4, "nLabel4");
            this.nLabel4.Name = "nLabel4";
            this.nLabel4.Required = false;
            // 
            // nLabel5
            // 
            this.nLabel5.AssociatedLabel = null;
            this.nLabel5.IsDataLabel = false;
            resources.ApplyResources(this.nLabel5, "nLabel5");
            this.nLabel5.Name = "nLabel5";
            this.nLabel5.Required = false;
            // 
            // dteLatestReturnDate
            // 
            this.dteLatestReturnDate.AssociatedLabel = this.nLabel5;
            this.dteLatestReturnDate.BindableValue = new System.DateTime(2008, 8, 21, 0, 0, 0, 0);
            this.dteLatestReturnDate.DropDownCalendar.Location = ((System.Drawing.Point)(resources.GetObject("dteLatestReturnDate.DropDownCalendar.Location")));
            this.dteLatestReturnDate.DropDownCalendar.Name = "";
            this.dteLatestReturnDate.DropDownCalendar.Size = ((System.Drawing.Size)(resources.GetObject("dteLatestReturnDate.DropDownCalendar.Size")));
            this.dteLatestReturnDate.DropDownCalendar.TabIndex = ((int)(resources.GetObject("dteLatestReturnDate.DropDownCalendar.TabIndex")));
            this.dteLatestReturnDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Standard;
            this.dteLatestReturnDate.IsDirty = false;
            resources.ApplyResources(this.dteLatestReturnDate, "dteLatestReturnDate");
            this.dteLatestReturnDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteLatestReturnDate.Name = "dteLatestReturnDate";
            this.dteLatestReturnDate.Nullable = true;
            this.dteLatestReturnDate.Required = false;
            this.dteLatestReturnDate.ShowNullButton = true;
            this.dteLatestReturnDate.Value = new System.DateTime(2008, 8, 21, 0, 0, 0, 0);
            this.dteLatestReturnDate.BindableValueChanged += new System.EventHandler(this.txtDisplayID_TextChanged);
            // 
            // grpRx
            // 
            this.grpRx.AssociatedLabel = null;
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.grpRx)).CanGrowHorizontally = false;
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.grpRx)).CanGrowVertically = false;
            this.grpRx.Controls.Add(this.btnRxClincDrLaunch);
            this.grpRx.Controls.Add(this.btnRxNumGen);
            this.grpRx.Controls.Add(this.txtRxComments);
            this.grpRx.Controls.Add(this.lblRxComment);
            this.grpRx.Controls.Add(this.dteRxEndDt);
            this.grpRx.Controls.Add(this.lblRxEndDt);
            this.grpRx.Controls.Add(this.dteRxStartDt);
            this.grpRx.Controls.Add(this.lblRxStartDt);
            this.grpRx.Controls.Add(this.txtRxNum);
            this.grpRx.Controls.Add(this.lblRxNbr);
            this.grpRx.Controls.Add(this.txtRxDrPIN);
            this.grpRx.Controls.Add(this.lblRxDrPin);
            this.grpRx.Controls.Add(this.cboRxDoctor);
            this.grpRx.Controls.Add(this.lblRxDr);
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.grpRx)).FixedHeight = 0;
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.grpRx)).FixedWidth = 0;
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.grpRx)).HeightFactor = 1F;
            resources.ApplyResources(this.grpRx, "grpRx");
            this.grpRx.Name = "grpRx";
            this.grpRx.Required = false;
            this.grpRx.TabStop = false;
            ((Tortara.Framework.Controls.NGroupBoxBase)(this.grpRx)).WidthFactor = 1F;
            // 
            // btnRxClincDrLaunch
            // 
            this.btnRxClincDrLaunch.AssociatedLabel = null;
            this.btnRxClincDrLaunch.AssociatedMenuName = null;
            this.btnRxClincDrLaunch.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Add;
            resources.ApplyResources(this.btnRxClincDrLaunch, "btnRxClincDrLaunch");
            this.btnRxClincDrLaunch.Name = "btnRxClincDrLaunch";
            this.btnRxClincDrLaunch.Required = false;
            this.btnRxClincDrLaunch.UseVisualStyleBackColor = true;
            this.btnRxClincDrLaunch.Click += new System.EventHandler(this.btnRxClincDrLaunch_Click);
            // 
            // btnRxNumGen
            // 
            this.btnRxNumGen.AssociatedLabel = null;
            this.btnRxNumGen.AssociatedMenuName = null;
            this.btnRxNumGen.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Add;
            resources.ApplyResources(this.btnRxNumGen, "btnRxNumGen");
            this.btnRxNumGen.Name = "btnRxNumGen";
            this.btnRxNumGen.Required = false;
            this.btnRxNumGen.UseVisualStyleBackColor = false;
            this.btnRxNumGen.Click += new System.EventHandler(this.btnRxNumGen_Click);
            // 
            // txtRxComments
            // 
            resources.ApplyResources(this.txtRxComments, "txtRxComments");
            ((Tortara.Framework.Controls.TextBoxBase)(this.txtRxComments)).AssociatedLabel = null;
            ((Tortara.Framework.Controls.TextBoxBase)(this.txtRxComments)).HiddenText = "";
            ((Tortara.Framework.Controls.TextBoxBase)(this.txtRxComments)).IsDirty = false;
            this.txtRxComments.Name = "txtRxComments";
            ((Tortara.Framework.Controls.TextBoxBase)(this.txtRxComments)).Required = false;
            this.txtRxComments.ShowCutCopyPasteContextMenu = false;
            this.txtRxComments.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.FreeForm;
            this.txtRxComments.UnderlineYOffset = 0;
            this.txtRxComments.TextChanged += new System.EventHandler(this.txtDisplayID_TextChanged);
            // 
            // lblRxComment
            // 
            this.lblRxComment.AssociatedLabel = null;
            this.lblRxComment.IsDataLabel = false;
            resources.ApplyResources(this.lblRxComment, "lblRxComment");
            this.lblRxComment.Name = "lblRxComment";
            this.lblRxComment.Required = false;
            // 
            // dteRxEndDt
            // 
            this.dteRxEndDt.AssociatedLabel = this.lblRxEndDt;
            this.dteRxEndDt.BindableValue = new System.DateTime(2008, 8, 14, 0, 0, 0, 0);
            this.dteRxEndDt.DropDownCalendar.Location = ((System.Drawing.Point)(resources.GetObject("dteRxEndDt.DropDownCalendar.Location")));
            this.dteRxEndDt.DropDownCalendar.Name = "";
            this.dteRxEndDt.DropDownCalendar.Size = ((System.Drawing.Size)(resources.GetObject("dteRxEndDt.DropDownCalendar.Size")));
            this.dteRxEndDt.DropDownCalendar.TabIndex = ((int)(resources.GetObject("dteRxEndDt.DropDownCalendar.TabIndex")));
            this.dteRxEndDt.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Standard;
            this.dteRxEndDt.IsDirty = false;
            resources.ApplyResources(this.dteRxEndDt, "dteRxEndDt");
            this.dteRxEndDt.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteRxEndDt.Name = "dteRxEndDt";
            this.dteRxEndDt.Nullable = true;
            this.dteRxEndDt.Required = false;
            this.dteRxEndDt.Value = new System.DateTime(2008, 8, 14, 0, 0, 0, 0);
            this.dteRxEndDt.BindableValueChanged += new System.EventHandler(this.txtDisplayID_TextChanged);
            // 
            // lblRxEndDt
            // 
            this.lblRxEndDt.AssociatedLabel = null;
            resources.ApplyResources(this.lblRxEndDt, "lblRxEndDt");
            this.lblRxEndDt.IsDataLabel = false;
            this.lblRxEndDt.Name = "lblRxEndDt";
            this.lblRxEndDt.Required = false;
            // 
            // dteRxStartDt
            // 
            this.dteRxStartDt.AssociatedLabel = this.lblRxStartDt;
            this.dteRxStartDt.BindableValue = new System.DateTime(2008, 8, 14, 0, 0, 0, 0);
            this.dteRxStartDt.DropDownCalendar.Location = ((System.Drawing.Point)(resources.GetObject("dteRxStartDt.DropDownCalendar.Location")));
            this.dteRxStartDt.DropDownCalendar.Name = "";
            this.dteRxStartDt.DropDownCalendar.Size = ((System.Drawing.Size)(resources.GetObject("dteRxStartDt.DropDownCalendar.Size")));
            this.dteRxStartDt.DropDownCalendar.TabIndex = ((int)(resources.GetObject("dteRxStartDt.DropDownCalendar.TabIndex")));
            this.dteRxStartDt.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Standard;
            this.dteRxStartDt.IsDirty = false;
            resources.ApplyResources(this.dteRxStartDt, "dteRxStartDt");
            this.dteRxStartDt.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteRxStartDt.Name = "dteRxStartDt";
            this.dteRxStartDt.Nullable = true;
            this.dteRxStartDt.Required = false;
            this.dteRxStartDt.Value = new System.DateTime(2008, 8, 14, 0, 0, 0, 0);
            this.dteRxStartDt.BindableValueChanged += new System.EventHandler(this.txtDisplayID_TextChanged);
            this.dteRxStartDt.ValueChanged += new System.EventHandler(this.dteRxStartDt_Changed);
            // 
            // lblRxStartDt
            // 
            this.lblRxStartDt.AssociatedLabel = null;
            this.lblRxStartDt.IsDataLabel = false;
            resources.ApplyResources(this.lblRxStartDt, "lblRxStartDt");
            this.lblRxStartDt.Name = "lblRxStartDt";
            this.lblRxStartDt.Required = false;
            // 
            // txtRxNum
            // 
            resources.ApplyResources(this.txtRxNum, "txtRxNum");
            ((Tortara.Framework.Controls.TextBoxBase)(this.txtRxNum)).AssociatedLabel = this.lblRxNbr;
            ((Tortara.Framework.Controls.TextBoxBase)(this.txtRxNum)).HiddenText = "";
            ((Tortara.Framework.Controls.TextBoxBase)(this.txtRxNum)).IsDirty = false;
            this.txtRxNum.Name = "txtRxNum";
            ((Tortara.Framework.Controls.TextBoxBase)(this.txtRxNum)).Required = false;
            this.txtRxNum.ShowCutCopyPasteContextMenu = false;
            this.txtRxNum.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.FreeForm;
            this.txtRxNum.UnderlineYOffset = 0;
            this.txtRxNum.TextChanged += new System.EventHandler(this.txtDisplayID_TextChanged);
            // 
            // lblRxNbr
            // 
            this.lblRxNbr.AssociatedLabel = null;
            this.lblRxNbr.IsDataLabel = false;
            resources.ApplyResources(this.lblRxNbr, "lblRxNbr");
            this.lblRxNbr.Name = "lblRxNbr";
            this.lblRxNbr.Required = false;
            // 
            // txtRxDrPIN
            // 
            this.txtRxDrPIN.AllowNegative = false;
            resources.ApplyResources(this.txtRxDrPIN, "txtRxDrPIN");
            ((Tortara.Framework.Controls.TextBoxBase)(this.txtRxDrPIN)).AssociatedLabel = null;
            this.txtRxDrPIN.ForceDecimals = false;
            ((Tortara.Framework.Controls.TextBoxBase)(this.txtRxDrPIN)).HiddenText = "";
            ((Tortara.Framework.Controls.TextBoxBase)(this.txtRxDrPIN)).IsDirty = false;
            this.txtRxDrPIN.MaxValue = 2147483647;
            this.txtRxDrPIN.MinValue = 0;
            this.txtRxDrPIN.Name = "txtRxDrPIN";
            this.txtRxDrPIN.NumberOfDecimalDigits = 2;
            this.txtRxDrPIN.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.IntegerPositiveWithZero;
            ((Tortara.Framework.Controls.TextBoxBase)(this.txtRxDrPIN)).Required = false;
            this.txtRxDrPIN.ShowCutCopyPasteContextMenu = false;
            this.txtRxDrPIN.UnderlineYOffset = 0;
            // 
            // lblRxDrPin
            // 
            this.lblRxDrPin.AssociatedLabel = null;
            this.lblRxDrPin.IsDataLabel = false;
            resources.ApplyResources(this.lblRxDrPin, "lblRxDrPin");
            this.lblRxDrPin.Name = "lblRxDrPin";
            this.lblRxDrPin.Required = false;
            // 
            // cboRxDoctor
            // 
            this.cboRxDoctor.AssociatedLabel = this.lblRxDr;
            this.cboRxDoctor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboRxDoctor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRxDoctor.FormattingEnabled = true;
            this.cboRxDoctor.IsDirty = false;
            resources.ApplyResources(this.cboRxDoctor, "cboRxDoctor");
            this.cboRxDoctor.Name = "cboRxDoctor";
            this.cboRxDoctor.Required = false;
            this.cboRxDoctor.SelectedIndexChanged += new System.EventHandler(this.cboRxDoctor_SelectedIndexChanged);
            // 
            // lblRxDr
            // 
            this.lblRxDr.AssociatedLabel = null;
            this.lblRxDr.IsDataLabel = false;
            resources.ApplyResources(this.lblRxDr, "lblRxDr");
            this.lblRxDr.Name = "lblRxDr";
            this.lblRxDr.Required = false;
            // 
            // btnImport
            // 
            this.btnImport.AssociatedLabel = null;
            this.btnImport.AssociatedMenuName = null;
            this.btnImport.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Add;
            resources.ApplyResources(this.btnImport, "btnImport");
            this.btnImport.Name = "btnImport";
            this.btnImport.Required = false;
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // DosingInformation
            // 
            this.Name = "DosingInformation";
            this.Resize += new System.EventHandler(this.DosingInformation_Resize);
            this.pnlMain.ResumeLayout(false);
            this.grpDoseInfo.ResumeLayout(false);
            this.nGroupBox5.ResumeLayout(false);
            this.grpDosingMsgs.ResumeLayout(false);
            this.nGroupBox4.ResumeLayout(false);
            this.nGroupBox4.PerformLayout();
            this.grpDoseSchedule.ResumeLayout(false);
            this.grpTrackOtherMeds.ResumeLayout(false);
            this.grpTrackOtherMeds.PerformLayout();
            this.nGroupBox8.ResumeLayout(false);
            this.nGroupBox6.ResumeLayout(false);
            this.grpIntakeInfo.ResumeLayout(false);
            this.grpReturningPatient.ResumeLayout(false);
            this.grpRx.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
