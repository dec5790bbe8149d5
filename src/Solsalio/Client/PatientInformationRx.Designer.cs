using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Solsalio.Common.Forms;
using Tortara.Framework.Forms;
using Tortara.Framework.Controls;
using System.ComponentModel;
using Solsalio.Integration;
using System.Drawing;
using Telerik.WinControls.UI;
using Telerik.WinControls;
using Telerik.WinControls.Themes;
using PureComponents.NicePanel;
using Solsalio.Common;
using Tortara.Framework.Common.Forms;

namespace Solsalio.Client
{
    public partial class PatientInformationRx : MethCenteredSDIChildDoc, ISolsalioForm
    {
        #region Windows Forms designer code
        void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PatientInformationRx));
            this.dlgOpenFile = new System.Windows.Forms.OpenFileDialog();
            this.pnlMainDemographics = new Tortara.Framework.Controls.NPanel();
            this.pnlAdditionalInfo = new Tortara.Framework.Controls.NPanel();
            this.fraAdditionalInfo = new Tortara.Framework.Controls.NGroupBox();
            this.txtAdditionalInformation = new Tortara.Framework.Controls.NSimpleTextBox();
            this.pnlPatientAddress = new Tortara.Framework.Controls.NPanel();
            this.fraPatientAddress = new Tortara.Framework.Controls.NGroupBox();
            this.cboCountyPatientAddress = new Tortara.Framework.Controls.NStandardCombo();
            this.lblCountyPatientAddress = new Tortara.Framework.Controls.NLabel();
            this.txtCityPatientAddress = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblCityPatientAddress = new Tortara.Framework.Controls.NLabel();
            this.txtSecondLinePatientAddress = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblSecondLinePatientAddress = new Tortara.Framework.Controls.NLabel();
            this.txtFirstLinePatientAddress = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblFirstLinePatientAddress = new Tortara.Framework.Controls.NLabel();
            this.txtContactNumberPatientAddress = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblContactNumberPatientAddress = new Tortara.Framework.Controls.NLabel();
            this.txtPostCodePatientAddress = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblPostCodePatientAddress = new Tortara.Framework.Controls.NLabel();
            this.pnlMainDemoLeftRight = new Tortara.Framework.Controls.NPanel();
            this.fraMainDemographics = new Tortara.Framework.Controls.NGroupBox();
            this.pnlMainLeft = new Tortara.Framework.Controls.NPanel();
            this.txtAge = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblAge = new Tortara.Framework.Controls.NLabel();
            this.cboEmploymentStatus = new Tortara.Framework.Controls.NStandardCombo();
            this.lblEmploymentStatus = new Tortara.Framework.Controls.NLabel();
            this.cboModality = new Tortara.Framework.Controls.NStandardCombo();
            this.lblModality = new Tortara.Framework.Controls.NLabel();
            this.dteBirthDate = new Tortara.Framework.Controls.NJanusCalendar();
            this.lblBirthDate = new Tortara.Framework.Controls.NLabel();
            this.cboCounselor = new Tortara.Framework.Controls.NStandardCombo();
            this.lblCounselor = new Tortara.Framework.Controls.NLabel();
            this.cboMaritalStatus = new Tortara.Framework.Controls.NStandardCombo();
            this.lblMaritalStatus = new Tortara.Framework.Controls.NLabel();
            this.cboRace = new Tortara.Framework.Controls.NStandardCombo();
            this.lblRace = new Tortara.Framework.Controls.NLabel();
            this.cboGender = new Tortara.Framework.Controls.NStandardCombo();
            this.lblGender = new Tortara.Framework.Controls.NLabel();
            this.chkActive = new Tortara.Framework.Controls.NCheckBox();
            this.lblSSN = new Tortara.Framework.Controls.NLabel();
            this.txtSSN = new Tortara.Framework.Controls.NMaskedTextBox();
            this.txtLastName = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblLastName = new Tortara.Framework.Controls.NLabel();
            this.txtMiddleInitial = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblMiddleInitial = new Tortara.Framework.Controls.NLabel();
            this.txtFirstName = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblFirstName = new Tortara.Framework.Controls.NLabel();
            this.chkPregnant = new Tortara.Framework.Controls.NCheckBox();
            this.pnlMainRight = new Tortara.Framework.Controls.NPanel();
            this.cboPatientStatus = new Tortara.Framework.Controls.NStandardCombo();
            this.lblPatientStatus = new Tortara.Framework.Controls.NLabel();
            this.chklstSiteGroups = new Tortara.Framework.Controls.NCheckedListBox();
            this.lblSiteGroups = new Tortara.Framework.Controls.NLabel();
            this.grpMonthlyRequierments = new Tortara.Framework.Controls.NGroupBox();
            this.lblMRCounselingUnits = new Tortara.Framework.Controls.NLabel();
            this.lblMRDrugScreens = new Tortara.Framework.Controls.NLabel();
            this.txtMRCounselingUnits = new Tortara.Framework.Controls.NNumericTextBox();
            this.txtMRDrugScreens = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblMRGroup = new Tortara.Framework.Controls.NLabel();
            this.txtMRGroup = new Tortara.Framework.Controls.NNumericTextBox();
            this.cboDLState = new Tortara.Framework.Controls.NStandardCombo();
            this.lblDLState = new Tortara.Framework.Controls.NLabel();
            this.cboDrugScreenGroup = new Tortara.Framework.Controls.NStandardCombo();
            this.lblDrugScreenGroup = new Tortara.Framework.Controls.NLabel();
            this.txtDLNumber = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblDLNumber = new Tortara.Framework.Controls.NLabel();
            this.pnlHomeClinicArea = new Tortara.Framework.Controls.NPanel();
            this.chkGuestDoser = new Tortara.Framework.Controls.NCheckBox();
            this.lblHomeClinic = new Tortara.Framework.Controls.NLabel();
            this.fraGuestDoser = new Tortara.Framework.Controls.NGroupBox();
            this.cboHomeClinic = new Tortara.Framework.Controls.NStandardCombo();
            this.btnGDSchedule = new Tortara.Framework.Controls.NButton();
            this.cmdClinic = new Tortara.Framework.Controls.NButton();
            this.pnlMainIDs = new Tortara.Framework.Controls.NPanel();
            this.fraPatientIDs = new Tortara.Framework.Controls.NGroupBox();
            this.pnlPatientIDsRight = new Tortara.Framework.Controls.NPanel();
            this.txtOtherID = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblOtherID = new Tortara.Framework.Controls.NLabel();
            this.txtInsuranceID = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblInsuranceID = new Tortara.Framework.Controls.NLabel();
            this.pnlPatientIDsLeft = new Tortara.Framework.Controls.NPanel();
            this.txtDisplayID = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblDisplayID = new Tortara.Framework.Controls.NLabel();
            this.txtCID = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblStateID = new Tortara.Framework.Controls.NLabel();
            this.pnlRight = new Tortara.Framework.Controls.NPanel();
            this.fraPatientPhoto = new Tortara.Framework.Controls.NGroupBox();
            this.pnlPhoto = new Tortara.Framework.Controls.NPanel();
            this.btnUpdatePIN = new Tortara.Framework.Controls.NButton();
            this.picPatientPhoto = new Tortara.Framework.Controls.NPictureBox();
            this.btnSelectPhoto = new Tortara.Framework.Controls.NButton();
            this.btnPrintID = new Tortara.Framework.Controls.NButton();
            this.pnlPhysicalDescription = new Tortara.Framework.Controls.NPanel();
            this.lblHeight = new Tortara.Framework.Controls.NLabel();
            this.cboEyeColor = new Tortara.Framework.Controls.NStandardCombo();
            this.lblEyeColor = new Tortara.Framework.Controls.NLabel();
            this.cboHairColor = new Tortara.Framework.Controls.NStandardCombo();
            this.lblHairColor = new Tortara.Framework.Controls.NLabel();
            this.txtWeight = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblWeight = new Tortara.Framework.Controls.NLabel();
            this.txtHeight = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblOtherInfo = new Tortara.Framework.Controls.NLabel();
            this.txtPhysicalDescription = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblPhotoFilename = new Tortara.Framework.Controls.NLabel();
            this.grpEprescribe = new Tortara.Framework.Controls.NGroupBox();
            this.chkSyncDrFirst = new Tortara.Framework.Controls.NCheckBox();
            this.txtEpisodeNo = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblEpisodeNo = new Tortara.Framework.Controls.NLabel();
            this.btnBioEnroll = new Tortara.Framework.Controls.NButton();
            this.btnClearPhoto = new Tortara.Framework.Controls.NButton();
            this.pnlNewSave = new Tortara.Framework.Controls.NPanel();
            this.radSplitButtonSync = new Telerik.WinControls.UI.RadSplitButton();
            this.btnSystmOneSync = new Telerik.WinControls.UI.RadMenuItem();
            this.btnDrFirstSync = new Telerik.WinControls.UI.RadMenuItem();
            this.btnASAMSync = new Telerik.WinControls.UI.RadMenuItem();
            this.roundRectShape = new Telerik.WinControls.RoundRectShape(this.components);
            this.btnMore = new Tortara.Framework.Controls.NButton();
            this.btnClearBiometrics = new Tortara.Framework.Controls.NButton();
            this.btnImport = new Tortara.Framework.Controls.NButton();
            this.btnActivate = new Tortara.Framework.Controls.NButton();
            this.btnEdit = new Tortara.Framework.Controls.NButton();
            this.btnAddresses = new Tortara.Framework.Controls.NButton();
            this.btnClose = new Tortara.Framework.Controls.NButton();
            this.btnSave = new Tortara.Framework.Controls.NButton();
            this.btnNew = new Tortara.Framework.Controls.NButton();
            this.windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
            this.pnlMain.SuspendLayout();
            this.pnlMainDemographics.SuspendLayout();
            this.pnlAdditionalInfo.SuspendLayout();
            this.fraAdditionalInfo.SuspendLayout();
            this.pnlPatientAddress.SuspendLayout();
            this.fraPatientAddress.SuspendLayout();
            this.pnlMainDemoLeftRight.SuspendLayout();
            this.fraMainDemographics.SuspendLayout();
            this.pnlMainLeft.SuspendLayout();
            this.pnlMainRight.SuspendLayout();
            this.grpMonthlyRequierments.SuspendLayout();
            this.pnlHomeClinicArea.SuspendLayout();
            this.fraGuestDoser.SuspendLayout();
            this.pnlMainIDs.SuspendLayout();
            this.fraPatientIDs.SuspendLayout();
            this.pnlPatientIDsRight.SuspendLayout();
            this.pnlPatientIDsLeft.SuspendLayout();
            this.pnlRight.SuspendLayout();
            this.fraPatientPhoto.SuspendLayout();
            this.pnlPhoto.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPatientPhoto)).BeginInit();
            this.pnlPhysicalDescription.SuspendLayout();
            this.grpEprescribe.SuspendLayout();
            this.pnlNewSave.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radSplitButtonSync)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlMainDemographics);
            this.pnlMain.Controls.Add(this.pnlRight);
            this.pnlMain.Controls.Add(this.pnlNewSave);
            // 
            // pnlMainDemographics
            // 
            this.pnlMainDemographics.AssociatedLabel = null;
            this.pnlMainDemographics.BackColor = System.Drawing.Color.Transparent;
            this.pnlMainDemographics.CanGrowHorizontally = false;
            this.pnlMainDemographics.CanGrowVertically = false;
            this.pnlMainDemographics.Controls.Add(this.pnlAdditionalInfo);
            this.pnlMainDemographics.Controls.Add(this.pnlPatientAddress);
            this.pnlMainDemographics.Controls.Add(this.pnlMainDemoLeftRight);
            this.pnlMainDemographics.Controls.Add(this.pnlHomeClinicArea);
            this.pnlMainDemographics.Controls.Add(this.pnlMainIDs);
            resources.ApplyResources(this.pnlMainDemographics, "pnlMainDemographics");
            this.pnlMainDemographics.FixedHeight = 0D;
            this.pnlMainDemographics.FixedWidth = 0D;
            this.pnlMainDemographics.HeightFactor = 1D;
            this.pnlMainDemographics.Name = "pnlMainDemographics";
            this.pnlMainDemographics.Required = false;
            this.pnlMainDemographics.WidthFactor = 1D;
            // 
            // pnlAdditionalInfo
            // 
            this.pnlAdditionalInfo.AssociatedLabel = null;
            this.pnlAdditionalInfo.BackColor = System.Drawing.Color.Transparent;
            this.pnlAdditionalInfo.CanGrowHorizontally = false;
            this.pnlAdditionalInfo.CanGrowVertically = false;
            this.pnlAdditionalInfo.Controls.Add(this.fraAdditionalInfo);
            resources.ApplyResources(this.pnlAdditionalInfo, "pnlAdditionalInfo");
            this.pnlAdditionalInfo.FixedHeight = 0D;
            this.pnlAdditionalInfo.FixedWidth = 0D;
            this.pnlAdditionalInfo.HeightFactor = 1D;
            this.pnlAdditionalInfo.Name = "pnlAdditionalInfo";
            this.pnlAdditionalInfo.Required = false;
            this.pnlAdditionalInfo.WidthFactor = 1D;
            // 
            // fraAdditionalInfo
            // 
            this.fraAdditionalInfo.AssociatedLabel = null;
            this.fraAdditionalInfo.CanGrowHorizontally = false;
            this.fraAdditionalInfo.CanGrowVertically = false;
            this.fraAdditionalInfo.Controls.Add(this.txtAdditionalInformation);
            resources.ApplyResources(this.fraAdditionalInfo, "fraAdditionalInfo");
            this.fraAdditionalInfo.FixedHeight = 0D;
            this.fraAdditionalInfo.FixedWidth = 0D;
            this.fraAdditionalInfo.HeightFactor = 1D;
            this.fraAdditionalInfo.Name = "fraAdditionalInfo";
            this.fraAdditionalInfo.Required = false;
            this.fraAdditionalInfo.TabStop = false;
            this.fraAdditionalInfo.WidthFactor = 1D;
            // 
            // txtAdditionalInformation
            // 
            resources.ApplyResources(this.txtAdditionalInformation, "txtAdditionalInformation");
            this.txtAdditionalInformation.AssociatedLabel = null;
            this.txtAdditionalInformation.HiddenText = "";
            this.txtAdditionalInformation.IsDirty = false;
            this.txtAdditionalInformation.Name = "txtAdditionalInformation";
            this.txtAdditionalInformation.Required = false;
            this.txtAdditionalInformation.ShowCutCopyPasteContextMenu = false;
            this.txtAdditionalInformation.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Alpha_Numeric;
            this.txtAdditionalInformation.UnderlineYOffset = 0;
            this.txtAdditionalInformation.TextChanged += new System.EventHandler(this.txtDisplayID_TextChanged);
            // 
            // pnlPatientAddress
            // 
            this.pnlPatientAddress.AssociatedLabel = null;
            this.pnlPatientAddress.BackColor = System.Drawing.Color.Transparent;
            this.pnlPatientAddress.CanGrowHorizontally = false;
            this.pnlPatientAddress.CanGrowVertically = false;
            this.pnlPatientAddress.Controls.Add(this.fraPatientAddress);
            resources.ApplyResources(this.pnlPatientAddress, "pnlPatientAddress");
            this.pnlPatientAddress.FixedHeight = 0D;
            this.pnlPatientAddress.FixedWidth = 0D;
            this.pnlPatientAddress.HeightFactor = 1D;
            this.pnlPatientAddress.Name = "pnlPatientAddress";
            this.pnlPatientAddress.Required = false;
            this.pnlPatientAddress.WidthFactor = 1D;
            // 
            // fraPatientAddress
            // 
            this.fraPatientAddress.AssociatedLabel = null;
            this.fraPatientAddress.BackColor = System.Drawing.Color.Transparent;
            this.fraPatientAddress.CanGrowHorizontally = false;
            this.fraPatientAddress.CanGrowVertically = false;
            this.fraPatientAddress.Controls.Add(this.cboCountyPatientAddress);
            this.fraPatientAddress.Controls.Add(this.lblCountyPatientAddress);
            this.fraPatientAddress.Controls.Add(this.txtCityPatientAddress);
            this.fraPatientAddress.Controls.Add(this.lblCityPatientAddress);
            this.fraPatientAddress.Controls.Add(this.txtSecondLinePatientAddress);
            this.fraPatientAddress.Controls.Add(this.lblSecondLinePatientAddress);
            this.fraPatientAddress.Controls.Add(this.txtFirstLinePatientAddress);
            this.fraPatientAddress.Controls.Add(this.lblFirstLinePatientAddress);
            this.fraPatientAddress.Controls.Add(this.txtContactNumberPatientAddress);
            this.fraPatientAddress.Controls.Add(this.lblContactNumberPatientAddress);
            this.fraPatientAddress.Controls.Add(this.txtPostCodePatientAddress);
            this.fraPatientAddress.Controls.Add(this.lblPostCodePatientAddress);
            resources.ApplyResources(this.fraPatientAddress, "fraPatientAddress");
            this.fraPatientAddress.FixedHeight = 0D;
            this.fraPatientAddress.FixedWidth = 0D;
            this.fraPatientAddress.HeightFactor = 1D;
            this.fraPatientAddress.Name = "fraPatientAddress";
            this.fraPatientAddress.Required = false;
            this.fraPatientAddress.TabStop = false;
            this.fraPatientAddress.WidthFactor = 1D;
            // 
            // cboCountyPatientAddress
            // 
            resources.ApplyResources(this.cboCountyPatientAddress, "cboCountyPatientAddress");
            this.cboCountyPatientAddress.AssociatedLabel = this.lblCountyPatientAddress;
            this.cboCountyPatientAddress.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboCountyPatientAddress.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCountyPatientAddress.FormattingEnabled = true;
            this.cboCountyPatientAddress.IsDirty = false;
            this.cboCountyPatientAddress.Name = "cboCountyPatientAddress";
            this.cboCountyPatientAddress.Required = false;
            // 
            // lblCountyPatientAddress
            // 
            this.lblCountyPatientAddress.AssociatedLabel = null;
            resources.ApplyResources(this.lblCountyPatientAddress, "lblCountyPatientAddress");
            this.lblCountyPatientAddress.IsDataLabel = false;
            this.lblCountyPatientAddress.Name = "lblCountyPatientAddress";
            this.lblCountyPatientAddress.Required = false;
            // 
            // txtCityPatientAddress
            // 
            resources.ApplyResources(this.txtCityPatientAddress, "txtCityPatientAddress");
            this.txtCityPatientAddress.AssociatedLabel = this.lblCityPatientAddress;
            this.txtCityPatientAddress.HiddenText = "";
            this.txtCityPatientAddress.IsDirty = false;
            this.txtCityPatientAddress.Name = "txtCityPatientAddress";
            this.txtCityPatientAddress.Required = false;
            this.txtCityPatientAddress.ShowCutCopyPasteContextMenu = false;
            this.txtCityPatientAddress.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Alpha_Numeric;
            this.txtCityPatientAddress.UnderlineYOffset = 0;
            // 
            // lblCityPatientAddress
            // 
            this.lblCityPatientAddress.AssociatedLabel = null;
            resources.ApplyResources(this.lblCityPatientAddress, "lblCityPatientAddress");
            this.lblCityPatientAddress.IsDataLabel = false;
            this.lblCityPatientAddress.Name = "lblCityPatientAddress";
            this.lblCityPatientAddress.Required = false;
            // 
            // txtSecondLinePatientAddress
            // 
            resources.ApplyResources(this.txtSecondLinePatientAddress, "txtSecondLinePatientAddress");
            this.txtSecondLinePatientAddress.AssociatedLabel = this.lblSecondLinePatientAddress;
            this.txtSecondLinePatientAddress.HiddenText = "";
            this.txtSecondLinePatientAddress.IsDirty = false;
            this.txtSecondLinePatientAddress.Name = "txtSecondLinePatientAddress";
            this.txtSecondLinePatientAddress.Required = false;
            this.txtSecondLinePatientAddress.ShowCutCopyPasteContextMenu = false;
            this.txtSecondLinePatientAddress.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Alpha_Numeric;
            this.txtSecondLinePatientAddress.UnderlineYOffset = 0;
            // 
            // lblSecondLinePatientAddress
            // 
            this.lblSecondLinePatientAddress.AssociatedLabel = null;
            resources.ApplyResources(this.lblSecondLinePatientAddress, "lblSecondLinePatientAddress");
            this.lblSecondLinePatientAddress.IsDataLabel = false;
            this.lblSecondLinePatientAddress.Name = "lblSecondLinePatientAddress";
            this.lblSecondLinePatientAddress.Required = false;
            // 
            // txtFirstLinePatientAddress
            // 
            resources.ApplyResources(this.txtFirstLinePatientAddress, "txtFirstLinePatientAddress");
            this.txtFirstLinePatientAddress.AssociatedLabel = this.lblFirstLinePatientAddress;
            this.txtFirstLinePatientAddress.HiddenText = "";
            this.txtFirstLinePatientAddress.IsDirty = false;
            this.txtFirstLinePatientAddress.Name = "txtFirstLinePatientAddress";
            this.txtFirstLinePatientAddress.Required = false;
            this.txtFirstLinePatientAddress.ShowCutCopyPasteContextMenu = false;
            this.txtFirstLinePatientAddress.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Alpha_Numeric;
            this.txtFirstLinePatientAddress.UnderlineYOffset = 0;
            // 
            // lblFirstLinePatientAddress
            // 
            this.lblFirstLinePatientAddress.AssociatedLabel = null;
            resources.ApplyResources(this.lblFirstLinePatientAddress, "lblFirstLinePatientAddress");
            this.lblFirstLinePatientAddress.IsDataLabel = false;
            this.lblFirstLinePatientAddress.Name = "lblFirstLinePatientAddress";
            this.lblFirstLinePatientAddress.Required = false;
            // 
            // txtContactNumberPatientAddress
            // 
            resources.ApplyResources(this.txtContactNumberPatientAddress, "txtContactNumberPatientAddress");
            this.txtContactNumberPatientAddress.AssociatedLabel = this.lblContactNumberPatientAddress;
            this.txtContactNumberPatientAddress.HiddenText = "";
            this.txtContactNumberPatientAddress.IsDirty = false;
            this.txtContactNumberPatientAddress.Name = "txtContactNumberPatientAddress";
            this.txtContactNumberPatientAddress.Required = false;
            this.txtContactNumberPatientAddress.ShowCutCopyPasteContextMenu = false;
            this.txtContactNumberPatientAddress.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Alpha_Numeric;
            this.txtContactNumberPatientAddress.UnderlineYOffset = 0;
            // 
            // lblContactNumberPatientAddress
            // 
            this.lblContactNumberPatientAddress.AssociatedLabel = null;
            resources.ApplyResources(this.lblContactNumberPatientAddress, "lblContactNumberPatientAddress");
            this.lblContactNumberPatientAddress.IsDataLabel = false;
            this.lblContactNumberPatientAddress.Name = "lblContactNumberPatientAddress";
            this.lblContactNumberPatientAddress.Required = false;
            // 
            // txtPostCodePatientAddress
            // 
            resources.ApplyResources(this.txtPostCodePatientAddress, "txtPostCodePatientAddress");
            this.txtPostCodePatientAddress.AssociatedLabel = this.lblPostCodePatientAddress;
            this.txtPostCodePatientAddress.HiddenText = "";
            this.txtPostCodePatientAddress.IsDirty = false;
            this.txtPostCodePatientAddress.Name = "txtPostCodePatientAddress";
            this.txtPostCodePatientAddress.Required = false;
            this.txtPostCodePatientAddress.ShowCutCopyPasteContextMenu = false;
            this.txtPostCodePatientAddress.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Alpha_Numeric;
            this.txtPostCodePatientAddress.UnderlineYOffset = 0;
            // 
            // lblPostCodePatientAddress
            // 
            this.lblPostCodePatientAddress.AssociatedLabel = null;
            resources.ApplyResources(this.lblPostCodePatientAddress, "lblPostCodePatientAddress");
            this.lblPostCodePatientAddress.IsDataLabel = false;
            this.lblPostCodePatientAddress.Name = "lblPostCodePatientAddress";
            this.lblPostCodePatientAddress.Required = false;
            // 
            // pnlMainDemoLeftRight
            // 
            this.pnlMainDemoLeftRight.AssociatedLabel = null;
            resources.ApplyResources(this.pnlMainDemoLeftRight, "pnlMainDemoLeftRight");
            this.pnlMainDemoLeftRight.BackColor = System.Drawing.Color.Transparent;
            this.pnlMainDemoLeftRight.CanGrowHorizontally = true;
            this.pnlMainDemoLeftRight.CanGrowVertically = false;
            this.pnlMainDemoLeftRight.Controls.Add(this.fraMainDemographics);
            this.pnlMainDemoLeftRight.FixedHeight = 0D;
            this.pnlMainDemoLeftRight.FixedWidth = 0D;
            this.pnlMainDemoLeftRight.HeightFactor = 1D;
            this.pnlMainDemoLeftRight.Name = "pnlMainDemoLeftRight";
            this.pnlMainDemoLeftRight.Required = false;
            this.pnlMainDemoLeftRight.WidthFactor = 1D;
            // 
            // fraMainDemographics
            // 
            this.fraMainDemographics.AssociatedLabel = null;
            resources.ApplyResources(this.fraMainDemographics, "fraMainDemographics");
            this.fraMainDemographics.CanGrowHorizontally = true;
            this.fraMainDemographics.CanGrowVertically = false;
            this.fraMainDemographics.Controls.Add(this.pnlMainLeft);
            this.fraMainDemographics.Controls.Add(this.pnlMainRight);
            this.fraMainDemographics.FixedHeight = 0D;
            this.fraMainDemographics.FixedWidth = 0D;
            this.fraMainDemographics.HeightFactor = 1D;
            this.fraMainDemographics.Name = "fraMainDemographics";
            this.fraMainDemographics.Required = false;
            this.fraMainDemographics.TabStop = false;
            this.fraMainDemographics.WidthFactor = 1D;
            // 
            // pnlMainLeft
            // 
            this.pnlMainLeft.AssociatedLabel = null;
            resources.ApplyResources(this.pnlMainLeft, "pnlMainLeft");
            this.pnlMainLeft.BackColor = System.Drawing.Color.Transparent;
            this.pnlMainLeft.CanGrowHorizontally = true;
            this.pnlMainLeft.CanGrowVertically = false;
            this.pnlMainLeft.Controls.Add(this.txtAge);
            this.pnlMainLeft.Controls.Add(this.lblAge);
            this.pnlMainLeft.Controls.Add(this.cboEmploymentStatus);
            this.pnlMainLeft.Controls.Add(this.lblEmploymentStatus);
            this.pnlMainLeft.Controls.Add(this.cboModality);
            this.pnlMainLeft.Controls.Add(this.lblModality);
            this.pnlMainLeft.Controls.Add(this.dteBirthDate);
            this.pnlMainLeft.Controls.Add(this.cboCounselor);
            this.pnlMainLeft.Controls.Add(this.cboMaritalStatus);
            this.pnlMainLeft.Controls.Add(this.cboRace);
            this.pnlMainLeft.Controls.Add(this.cboGender);
            this.pnlMainLeft.Controls.Add(this.chkActive);
            this.pnlMainLeft.Controls.Add(this.txtSSN);
            this.pnlMainLeft.Controls.Add(this.txtLastName);
            this.pnlMainLeft.Controls.Add(this.txtMiddleInitial);
            this.pnlMainLeft.Controls.Add(this.txtFirstName);
            this.pnlMainLeft.Controls.Add(this.lblMiddleInitial);
            this.pnlMainLeft.Controls.Add(this.chkPregnant);
            this.pnlMainLeft.Controls.Add(this.lblCounselor);
            this.pnlMainLeft.Controls.Add(this.lblBirthDate);
            this.pnlMainLeft.Controls.Add(this.lblMaritalStatus);
            this.pnlMainLeft.Controls.Add(this.lblRace);
            this.pnlMainLeft.Controls.Add(this.lblGender);
            this.pnlMainLeft.Controls.Add(this.lblSSN);
            this.pnlMainLeft.Controls.Add(this.lblLastName);
            this.pnlMainLeft.Controls.Add(this.lblFirstName);
            this.pnlMainLeft.FixedHeight = 0D;
            this.pnlMainLeft.FixedWidth = 0D;
            this.pnlMainLeft.HeightFactor = 1D;
            this.pnlMainLeft.Name = "pnlMainLeft";
            this.pnlMainLeft.Required = false;
            this.pnlMainLeft.TabStop = true;
            this.pnlMainLeft.WidthFactor = 0.5D;
            // 
            // txtAge
            // 
            resources.ApplyResources(this.txtAge, "txtAge");
            this.txtAge.AssociatedLabel = this.lblAge;
            this.txtAge.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtAge.HiddenText = "";
            this.txtAge.IsDirty = false;
            this.txtAge.Name = "txtAge";
            this.txtAge.ReadOnly = true;
            this.txtAge.Required = false;
            this.txtAge.ShowCutCopyPasteContextMenu = false;
            this.txtAge.TabStop = false;
            this.txtAge.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Alpha_Numeric;
            this.txtAge.UnderlineYOffset = 0;
            // 
            // lblAge
            // 
            resources.ApplyResources(this.lblAge, "lblAge");
            this.lblAge.AssociatedLabel = null;
            this.lblAge.IsDataLabel = false;
            this.lblAge.Name = "lblAge";
            this.lblAge.Required = false;
            // 
            // cboEmploymentStatus
            // 
            this.cboEmploymentStatus.AssociatedLabel = this.lblEmploymentStatus;
            this.cboEmploymentStatus.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboEmploymentStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEmploymentStatus.FormattingEnabled = true;
            this.cboEmploymentStatus.IsDirty = false;
            resources.ApplyResources(this.cboEmploymentStatus, "cboEmploymentStatus");
            this.cboEmploymentStatus.Name = "cboEmploymentStatus";
            this.cboEmploymentStatus.Required = true;
            // 
            // lblEmploymentStatus
            // 
            this.lblEmploymentStatus.AssociatedLabel = null;
            this.lblEmploymentStatus.IsDataLabel = false;
            resources.ApplyResources(this.lblEmploymentStatus, "lblEmploymentStatus");
            this.lblEmploymentStatus.Name = "lblEmploymentStatus";
            this.lblEmploymentStatus.Required = false;
            // 
            // cboModality
            // 
            this.cboModality.AssociatedLabel = this.lblModality;
            this.cboModality.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboModality.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboModality.FormattingEnabled = true;
            this.cboModality.IsDirty = false;
            resources.ApplyResources(this.cboModality, "cboModality");
            this.cboModality.Name = "cboModality";
            this.cboModality.Required = true;
            // 
            // lblModality
            // 
            this.lblModality.AssociatedLabel = null;
            this.lblModality.IsDataLabel = false;
            resources.ApplyResources(this.lblModality, "lblModality");
            this.lblModality.Name = "lblModality";
            this.lblModality.Required = false;
            // 
            // dteBirthDate
            // 
            this.dteBirthDate.AssociatedLabel = this.lblBirthDate;
            this.dteBirthDate.BindableValue = new System.DateTime(2014, 9, 18, 0, 0, 0, 0);
            this.dteBirthDate.DropDownCalendar.Location = ((System.Drawing.Point)(resources.GetObject("dteBirthDate.DropDownCalendar.Location")));
            this.dteBirthDate.DropDownCalendar.Name = "";
            this.dteBirthDate.DropDownCalendar.Size = ((System.Drawing.Size)(resources.GetObject("dteBirthDate.DropDownCalendar.Size")));
            this.dteBirthDate.DropDownCalendar.TabIndex = ((int)(resources.GetObject("dteBirthDate.DropDownCalendar.TabIndex")));
            this.dteBirthDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDown;
            this.dteBirthDate.FlatBorderColor = System.Drawing.Color.Transparent;
            this.dteBirthDate.IsDirty = false;
            resources.ApplyResources(this.dteBirthDate, "dteBirthDate");
            this.dteBirthDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteBirthDate.Name = "dteBirthDate";
            this.dteBirthDate.Nullable = true;
            this.dteBirthDate.Required = true;
            this.dteBirthDate.ShowNullButton = true;
            this.dteBirthDate.Value = new System.DateTime(2014, 9, 18, 0, 0, 0, 0);
            this.dteBirthDate.BindableValueChanged += new System.EventHandler(this.dteBirthDate_BindableValueChanged);
            // 
            // lblBirthDate
            // 
            this.lblBirthDate.AssociatedLabel = null;
            this.lblBirthDate.IsDataLabel = false;
            resources.ApplyResources(this.lblBirthDate, "lblBirthDate");
            this.lblBirthDate.Name = "lblBirthDate";
            this.lblBirthDate.Required = false;
            // 
            // cboCounselor
            // 
            this.cboCounselor.AssociatedLabel = this.lblCounselor;
            this.cboCounselor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboCounselor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCounselor.FormattingEnabled = true;
            this.cboCounselor.IsDirty = false;
            resources.ApplyResources(this.cboCounselor, "cboCounselor");
            this.cboCounselor.Name = "cboCounselor";
            this.cboCounselor.Required = true;
            this.cboCounselor.SelectedValueChanged += new System.EventHandler(this.txtDisplayID_TextChanged);
            // 
            // lblCounselor
            // 
            this.lblCounselor.AssociatedLabel = null;
            this.lblCounselor.IsDataLabel = false;
            resources.ApplyResources(this.lblCounselor, "lblCounselor");
            this.lblCounselor.Name = "lblCounselor";
            this.lblCounselor.Required = false;
            // 
            // cboMaritalStatus
            // 
            this.cboMaritalStatus.AssociatedLabel = this.lblMaritalStatus;
            this.cboMaritalStatus.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboMaritalStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMaritalStatus.FormattingEnabled = true;
            this.cboMaritalStatus.IsDirty = false;
            resources.ApplyResources(this.cboMaritalStatus, "cboMaritalStatus");
            this.cboMaritalStatus.Name = "cboMaritalStatus";
            this.cboMaritalStatus.Required = true;
            this.cboMaritalStatus.SelectedValueChanged += new System.EventHandler(this.txtDisplayID_TextChanged);
            // 
            // lblMaritalStatus
            // 
            this.lblMaritalStatus.AssociatedLabel = null;
            this.lblMaritalStatus.IsDataLabel = false;
            resources.ApplyResources(this.lblMaritalStatus, "lblMaritalStatus");
            this.lblMaritalStatus.Name = "lblMaritalStatus";
            this.lblMaritalStatus.Required = false;
            // 
            // cboRace
            // 
            this.cboRace.AssociatedLabel = this.lblRace;
            this.cboRace.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboRace.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRace.FormattingEnabled = true;
            this.cboRace.IsDirty = false;
            resources.ApplyResources(this.cboRace, "cboRace");
            this.cboRace.Name = "cboRace";
            this.cboRace.Required = true;
            this.cboRace.SelectedValueChanged += new System.EventHandler(this.txtDisplayID_TextChanged);
            // 
            // lblRace
            // 
            this.lblRace.AssociatedLabel = null;
            this.lblRace.IsDataLabel = false;
            resources.ApplyResources(this.lblRace, "lblRace");
            this.lblRace.Name = "lblRace";
            this.lblRace.Required = false;
            // 
            // cboGender
            // 
            this.cboGender.AssociatedLabel = this.lblGender;
            this.cboGender.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboGender.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGender.FormattingEnabled = true;
            this.cboGender.IsDirty = false;
            resources.ApplyResources(this.cboGender, "cboGender");
            this.cboGender.Name = "cboGender";
            this.cboGender.Required = true;
            this.cboGender.SelectedIndexChanged += new System.EventHandler(this.cboGender_SelectedIndexChanged);
            this.cboGender.SelectedValueChanged += new System.EventHandler(this.txtDisplayID_TextChanged);
            // 
            // lblGender
            // 
            this.lblGender.AssociatedLabel = null;
            this.lblGender.IsDataLabel = false;
            resources.ApplyResources(this.lblGender, "lblGender");
            this.lblGender.Name = "lblGender";
            this.lblGender.Required = false;
            // 
            // chkActive
            // 
            resources.ApplyResources(this.chkActive, "chkActive");
            this.chkActive.AssociatedLabel = this.lblSSN;
            this.chkActive.BackColor = System.Drawing.Color.Transparent;
            this.chkActive.IsDirty = false;
            this.chkActive.Name = "chkActive";
            this.chkActive.Required = false;
            this.chkActive.UseVisualStyleBackColor = false;
            // 
            // lblSSN
            // 
            this.lblSSN.AssociatedLabel = null;
            this.lblSSN.IsDataLabel = false;
            resources.ApplyResources(this.lblSSN, "lblSSN");
            this.lblSSN.Name = "lblSSN";
            this.lblSSN.Required = false;
            // 
            // txtSSN
            // 
            resources.ApplyResources(this.txtSSN, "txtSSN");
            this.txtSSN.AssociatedLabel = this.lblSSN;
            this.txtSSN.HiddenText = "";
            this.txtSSN.IsDirty = false;
            this.txtSSN.MaskString = "###-##-####";
            this.txtSSN.Name = "txtSSN";
            this.txtSSN.Required = true;
            this.txtSSN.ShowCutCopyPasteContextMenu = false;
            this.txtSSN.Type = Tortara.Framework.Controls.NMaskedTextBox.MaskType.Numeric;
            this.txtSSN.UnderlineYOffset = 0;
            this.txtSSN.TextChanged += new System.EventHandler(this.txtDisplayID_TextChanged);
            // 
            // txtLastName
            // 
            resources.ApplyResources(this.txtLastName, "txtLastName");
            this.txtLastName.AssociatedLabel = this.lblLastName;
            this.txtLastName.HiddenText = "";
            this.txtLastName.IsDirty = false;
            this.txtLastName.Name = "txtLastName";
            this.txtLastName.Required = true;
            this.txtLastName.ShowCutCopyPasteContextMenu = false;
            this.txtLastName.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Alpha_Numeric;
            this.txtLastName.UnderlineYOffset = 0;
            this.txtLastName.TextChanged += new System.EventHandler(this.txtDisplayID_TextChanged);
            // 
            // lblLastName
            // 
            this.lblLastName.AssociatedLabel = null;
            this.lblLastName.IsDataLabel = false;
            resources.ApplyResources(this.lblLastName, "lblLastName");
            this.lblLastName.Name = "lblLastName";
            this.lblLastName.Required = false;
            // 
            // txtMiddleInitial
            // 
            resources.ApplyResources(this.txtMiddleInitial, "txtMiddleInitial");
            this.txtMiddleInitial.AssociatedLabel = this.lblMiddleInitial;
            this.txtMiddleInitial.HiddenText = "";
            this.txtMiddleInitial.IsDirty = false;
            this.txtMiddleInitial.Name = "txtMiddleInitial";
            this.txtMiddleInitial.Required = false;
            this.txtMiddleInitial.ShowCutCopyPasteContextMenu = false;
            this.txtMiddleInitial.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Alpha_Numeric;
            this.txtMiddleInitial.UnderlineYOffset = 0;
            this.txtMiddleInitial.TextChanged += new System.EventHandler(this.txtDisplayID_TextChanged);
            this.txtMiddleInitial.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMiddleInitial_KeyPress);
            // 
            // lblMiddleInitial
            // 
            resources.ApplyResources(this.lblMiddleInitial, "lblMiddleInitial");
            this.lblMiddleInitial.AssociatedLabel = null;
            this.lblMiddleInitial.IsDataLabel = false;
            this.lblMiddleInitial.Name = "lblMiddleInitial";
            this.lblMiddleInitial.Required = false;
            // 
            // txtFirstName
            // 
            resources.ApplyResources(this.txtFirstName, "txtFirstName");
            this.txtFirstName.AssociatedLabel = this.lblFirstName;
            this.txtFirstName.HiddenText = "";
            this.txtFirstName.IsDirty = false;
            this.txtFirstName.Name = "txtFirstName";
            this.txtFirstName.Required = true;
            this.txtFirstName.ShowCutCopyPasteContextMenu = false;
            this.txtFirstName.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Alpha_Numeric;
            this.txtFirstName.UnderlineYOffset = 0;
            this.txtFirstName.TextChanged += new System.EventHandler(this.txtDisplayID_TextChanged);
            // 
            // lblFirstName
            // 
            this.lblFirstName.AssociatedLabel = null;
            this.lblFirstName.IsDataLabel = false;
            resources.ApplyResources(this.lblFirstName, "lblFirstName");
            this.lblFirstName.Name = "lblFirstName";
            this.lblFirstName.Required = false;
            // 
            // chkPregnant
            // 
            resources.ApplyResources(this.chkPregnant, "chkPregnant");
            this.chkPregnant.AssociatedLabel = this.lblSSN;
            this.chkPregnant.BackColor = System.Drawing.Color.Transparent;
            this.chkPregnant.IsDirty = false;
            this.chkPregnant.Name = "chkPregnant";
            this.chkPregnant.Required = false;
            this.chkPregnant.UseVisualStyleBackColor = false;
            this.chkPregnant.CheckedChanged += new System.EventHandler(this.chkPregnant_CheckedChanged);
            // 
            // pnlMainRight
            // 
            this.pnlMainRight.AssociatedLabel = null;
            this.pnlMainRight.BackColor = System.Drawing.Color.Transparent;
            this.pnlMainRight.CanGrowHorizontally = true;
            this.pnlMainRight.CanGrowVertically = false;
            this.pnlMainRight.Controls.Add(this.cboPatientStatus);
            this.pnlMainRight.Controls.Add(this.lblPatientStatus);
            this.pnlMainRight.Controls.Add(this.chklstSiteGroups);
            this.pnlMainRight.Controls.Add(this.grpMonthlyRequierments);
            this.pnlMainRight.Controls.Add(this.cboDLState);
            this.pnlMainRight.Controls.Add(this.cboDrugScreenGroup);
            this.pnlMainRight.Controls.Add(this.txtDLNumber);
            this.pnlMainRight.Controls.Add(this.lblDrugScreenGroup);
            this.pnlMainRight.Controls.Add(this.lblDLNumber);
            this.pnlMainRight.Controls.Add(this.lblDLState);
            this.pnlMainRight.Controls.Add(this.lblSiteGroups);
            resources.ApplyResources(this.pnlMainRight, "pnlMainRight");
            this.pnlMainRight.FixedHeight = 0D;
            this.pnlMainRight.FixedWidth = 0D;
            this.pnlMainRight.HeightFactor = 1D;
            this.pnlMainRight.Name = "pnlMainRight";
            this.pnlMainRight.Required = false;
            this.pnlMainRight.TabStop = true;
            this.pnlMainRight.WidthFactor = 0.45D;
            // 
            // cboPatientStatus
            // 
            this.cboPatientStatus.AssociatedLabel = this.lblPatientStatus;
            this.cboPatientStatus.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboPatientStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPatientStatus.FormattingEnabled = true;
            this.cboPatientStatus.IsDirty = false;
            resources.ApplyResources(this.cboPatientStatus, "cboPatientStatus");
            this.cboPatientStatus.Name = "cboPatientStatus";
            this.cboPatientStatus.Required = false;
            // 
            // lblPatientStatus
            // 
            this.lblPatientStatus.AssociatedLabel = null;
            this.lblPatientStatus.IsDataLabel = false;
            resources.ApplyResources(this.lblPatientStatus, "lblPatientStatus");
            this.lblPatientStatus.Name = "lblPatientStatus";
            this.lblPatientStatus.Required = false;
            // 
            // chklstSiteGroups
            // 
            resources.ApplyResources(this.chklstSiteGroups, "chklstSiteGroups");
            this.chklstSiteGroups.AssociatedLabel = this.lblSiteGroups;
            this.chklstSiteGroups.CheckOnClick = true;
            this.chklstSiteGroups.Delimiter = ",";
            this.chklstSiteGroups.FormattingEnabled = true;
            this.chklstSiteGroups.IsDirty = false;
            this.chklstSiteGroups.Name = "chklstSiteGroups";
            this.chklstSiteGroups.Required = false;
            this.chklstSiteGroups.SelectedIndicesList = "";
            this.chklstSiteGroups.SelectedIndicesListChanged += new System.EventHandler(this.txtDisplayID_TextChanged);
            // 
            // lblSiteGroups
            // 
            this.lblSiteGroups.AssociatedLabel = null;
            this.lblSiteGroups.IsDataLabel = false;
            resources.ApplyResources(this.lblSiteGroups, "lblSiteGroups");
            this.lblSiteGroups.Name = "lblSiteGroups";
            this.lblSiteGroups.Required = false;
            // 
            // grpMonthlyRequierments
            // 
            this.grpMonthlyRequierments.AssociatedLabel = null;
            this.grpMonthlyRequierments.CanGrowHorizontally = false;
            this.grpMonthlyRequierments.CanGrowVertically = false;
            this.grpMonthlyRequierments.Controls.Add(this.lblMRCounselingUnits);
            this.grpMonthlyRequierments.Controls.Add(this.lblMRDrugScreens);
            this.grpMonthlyRequierments.Controls.Add(this.txtMRCounselingUnits);
            this.grpMonthlyRequierments.Controls.Add(this.txtMRDrugScreens);
            this.grpMonthlyRequierments.Controls.Add(this.lblMRGroup);
            this.grpMonthlyRequierments.Controls.Add(this.txtMRGroup);
            this.grpMonthlyRequierments.FixedHeight = 0D;
            this.grpMonthlyRequierments.FixedWidth = 0D;
            this.grpMonthlyRequierments.HeightFactor = 1D;
            resources.ApplyResources(this.grpMonthlyRequierments, "grpMonthlyRequierments");
            this.grpMonthlyRequierments.Name = "grpMonthlyRequierments";
            this.grpMonthlyRequierments.Required = false;
            this.grpMonthlyRequierments.TabStop = false;
            this.grpMonthlyRequierments.WidthFactor = 1D;
            // 
            // lblMRCounselingUnits
            // 
            this.lblMRCounselingUnits.AssociatedLabel = null;
            resources.ApplyResources(this.lblMRCounselingUnits, "lblMRCounselingUnits");
            this.lblMRCounselingUnits.IsDataLabel = false;
            this.lblMRCounselingUnits.Name = "lblMRCounselingUnits";
            this.lblMRCounselingUnits.Required = false;
            // 
            // lblMRDrugScreens
            // 
            this.lblMRDrugScreens.AssociatedLabel = null;
            resources.ApplyResources(this.lblMRDrugScreens, "lblMRDrugScreens");
            this.lblMRDrugScreens.IsDataLabel = false;
            this.lblMRDrugScreens.Name = "lblMRDrugScreens";
            this.lblMRDrugScreens.Required = false;
            // 
            // txtMRCounselingUnits
            // 
            this.txtMRCounselingUnits.AllowNegative = false;
            resources.ApplyResources(this.txtMRCounselingUnits, "txtMRCounselingUnits");
            this.txtMRCounselingUnits.AssociatedLabel = this.lblMRCounselingUnits;
            this.txtMRCounselingUnits.ForceDecimals = false;
            this.txtMRCounselingUnits.HiddenText = "";
            this.txtMRCounselingUnits.IsDirty = false;
            this.txtMRCounselingUnits.MaxValue = 9999D;
            this.txtMRCounselingUnits.MinValue = 0D;
            this.txtMRCounselingUnits.Name = "txtMRCounselingUnits";
            this.txtMRCounselingUnits.NumberOfDecimalDigits = 2;
            this.txtMRCounselingUnits.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Whole;
            this.txtMRCounselingUnits.Required = false;
            this.txtMRCounselingUnits.ShowCutCopyPasteContextMenu = false;
            this.txtMRCounselingUnits.UnderlineYOffset = 0;
            // 
            // txtMRDrugScreens
            // 
            this.txtMRDrugScreens.AllowNegative = false;
            resources.ApplyResources(this.txtMRDrugScreens, "txtMRDrugScreens");
            this.txtMRDrugScreens.AssociatedLabel = this.lblMRDrugScreens;
            this.txtMRDrugScreens.ForceDecimals = false;
            this.txtMRDrugScreens.HiddenText = "";
            this.txtMRDrugScreens.IsDirty = false;
            this.txtMRDrugScreens.MaxValue = 31D;
            this.txtMRDrugScreens.MinValue = 0D;
            this.txtMRDrugScreens.Name = "txtMRDrugScreens";
            this.txtMRDrugScreens.NumberOfDecimalDigits = 2;
            this.txtMRDrugScreens.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Whole;
            this.txtMRDrugScreens.Required = false;
            this.txtMRDrugScreens.ShowCutCopyPasteContextMenu = false;
            this.txtMRDrugScreens.UnderlineYOffset = 0;
            // 
            // lblMRGroup
            // 
            this.lblMRGroup.AssociatedLabel = null;
            resources.ApplyResources(this.lblMRGroup, "lblMRGroup");
            this.lblMRGroup.IsDataLabel = false;
            this.lblMRGroup.Name = "lblMRGroup";
            this.lblMRGroup.Required = false;
            // 
            // txtMRGroup
            // 
            this.txtMRGroup.AllowNegative = false;
            resources.ApplyResources(this.txtMRGroup, "txtMRGroup");
            this.txtMRGroup.AssociatedLabel = this.lblMRGroup;
            this.txtMRGroup.ForceDecimals = false;
            this.txtMRGroup.HiddenText = "";
            this.txtMRGroup.IsDirty = false;
            this.txtMRGroup.MaxValue = 9999D;
            this.txtMRGroup.MinValue = 0D;
            this.txtMRGroup.Name = "txtMRGroup";
            this.txtMRGroup.NumberOfDecimalDigits = 2;
            this.txtMRGroup.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Whole;
            this.txtMRGroup.Required = false;
            this.txtMRGroup.ShowCutCopyPasteContextMenu = false;
            this.txtMRGroup.UnderlineYOffset = 0;
            // 
            // cboDLState
            // 
            this.cboDLState.AssociatedLabel = this.lblDLState;
            this.cboDLState.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboDLState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDLState.FormattingEnabled = true;
            this.cboDLState.IsDirty = false;
            resources.ApplyResources(this.cboDLState, "cboDLState");
            this.cboDLState.Name = "cboDLState";
            this.cboDLState.Required = false;
            this.cboDLState.SelectedIndexChanged += new System.EventHandler(this.txtDisplayID_TextChanged);
            // 
            // lblDLState
            // 
            this.lblDLState.AssociatedLabel = null;
            this.lblDLState.IsDataLabel = false;
            resources.ApplyResources(this.lblDLState, "lblDLState");
            this.lblDLState.Name = "lblDLState";
            this.lblDLState.Required = false;
            // 
            // cboDrugScreenGroup
            // 
            this.cboDrugScreenGroup.AssociatedLabel = this.lblDrugScreenGroup;
            this.cboDrugScreenGroup.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboDrugScreenGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDrugScreenGroup.FormattingEnabled = true;
            this.cboDrugScreenGroup.IsDirty = false;
            resources.ApplyResources(this.cboDrugScreenGroup, "cboDrugScreenGroup");
            this.cboDrugScreenGroup.Name = "cboDrugScreenGroup";
            this.cboDrugScreenGroup.Required = false;
            this.cboDrugScreenGroup.SelectedIndexChanged += new System.EventHandler(this.txtDisplayID_TextChanged);
            // 
            // lblDrugScreenGroup
            // 
            this.lblDrugScreenGroup.AssociatedLabel = null;
            this.lblDrugScreenGroup.IsDataLabel = false;
            resources.ApplyResources(this.lblDrugScreenGroup, "lblDrugScreenGroup");
            this.lblDrugScreenGroup.Name = "lblDrugScreenGroup";
            this.lblDrugScreenGroup.Required = false;
            // 
            // txtDLNumber
            // 
            resources.ApplyResources(this.txtDLNumber, "txtDLNumber");
            this.txtDLNumber.AssociatedLabel = this.lblDLNumber;
            this.txtDLNumber.HiddenText = "";
            this.txtDLNumber.IsDirty = false;
            this.txtDLNumber.Name = "txtDLNumber";
            this.txtDLNumber.Required = false;
            this.txtDLNumber.ShowCutCopyPasteContextMenu = false;
            this.txtDLNumber.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Alpha_Numeric;
            this.txtDLNumber.UnderlineYOffset = 0;
            this.txtDLNumber.TextChanged += new System.EventHandler(this.txtDisplayID_TextChanged);
            // 
            // lblDLNumber
            // 
            this.lblDLNumber.AssociatedLabel = null;
            this.lblDLNumber.IsDataLabel = false;
            resources.ApplyResources(this.lblDLNumber, "lblDLNumber");
            this.lblDLNumber.Name = "lblDLNumber";
            this.lblDLNumber.Required = false;
            // 
            // pnlHomeClinicArea
            // 
            this.pnlHomeClinicArea.AssociatedLabel = null;
            this.pnlHomeClinicArea.BackColor = System.Drawing.Color.Transparent;
            this.pnlHomeClinicArea.CanGrowHorizontally = false;
            this.pnlHomeClinicArea.CanGrowVertically = false;
            this.pnlHomeClinicArea.Controls.Add(this.chkGuestDoser);
            this.pnlHomeClinicArea.Controls.Add(this.fraGuestDoser);
            resources.ApplyResources(this.pnlHomeClinicArea, "pnlHomeClinicArea");
            this.pnlHomeClinicArea.FixedHeight = 0D;
            this.pnlHomeClinicArea.FixedWidth = 0D;
            this.pnlHomeClinicArea.HeightFactor = 1D;
            this.pnlHomeClinicArea.Name = "pnlHomeClinicArea";
            this.pnlHomeClinicArea.Required = false;
            this.pnlHomeClinicArea.TabStop = true;
            this.pnlHomeClinicArea.WidthFactor = 1D;
            // 
            // chkGuestDoser
            // 
            this.chkGuestDoser.AssociatedLabel = this.lblHomeClinic;
            this.chkGuestDoser.BackColor = System.Drawing.Color.Transparent;
            this.chkGuestDoser.IsDirty = false;
            resources.ApplyResources(this.chkGuestDoser, "chkGuestDoser");
            this.chkGuestDoser.Name = "chkGuestDoser";
            this.chkGuestDoser.Required = false;
            this.chkGuestDoser.UseVisualStyleBackColor = false;
            this.chkGuestDoser.CheckedChanged += new System.EventHandler(this.chkGuestDoser_CheckedChanged);
            // 
            // lblHomeClinic
            // 
            this.lblHomeClinic.AssociatedLabel = null;
            this.lblHomeClinic.BackColor = System.Drawing.Color.Transparent;
            this.lblHomeClinic.IsDataLabel = false;
            resources.ApplyResources(this.lblHomeClinic, "lblHomeClinic");
            this.lblHomeClinic.Name = "lblHomeClinic";
            this.lblHomeClinic.Required = false;
            // 
            // fraGuestDoser
            // 
            this.fraGuestDoser.AssociatedLabel = null;
            this.fraGuestDoser.CanGrowHorizontally = false;
            this.fraGuestDoser.CanGrowVertically = false;
            this.fraGuestDoser.Controls.Add(this.cboHomeClinic);
            this.fraGuestDoser.Controls.Add(this.btnGDSchedule);
            this.fraGuestDoser.Controls.Add(this.cmdClinic);
            this.fraGuestDoser.Controls.Add(this.lblHomeClinic);
            resources.ApplyResources(this.fraGuestDoser, "fraGuestDoser");
            this.fraGuestDoser.FixedHeight = 0D;
            this.fraGuestDoser.FixedWidth = 0D;
            this.fraGuestDoser.HeightFactor = 1D;
            this.fraGuestDoser.Name = "fraGuestDoser";
            this.fraGuestDoser.Required = false;
            this.fraGuestDoser.TabStop = false;
            this.fraGuestDoser.WidthFactor = 1D;
            // 
            // cboHomeClinic
            // 
            this.cboHomeClinic.AssociatedLabel = this.lblHomeClinic;
            this.cboHomeClinic.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboHomeClinic.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboHomeClinic.FormattingEnabled = true;
            this.cboHomeClinic.IsDirty = false;
            resources.ApplyResources(this.cboHomeClinic, "cboHomeClinic");
            this.cboHomeClinic.Name = "cboHomeClinic";
            this.cboHomeClinic.Required = true;
            this.cboHomeClinic.SelectedIndexChanged += new System.EventHandler(this.cboHomeClinic_SelectedIndexChanged);
            this.cboHomeClinic.SelectedValueChanged += new System.EventHandler(this.txtDisplayID_TextChanged);
            // 
            // btnGDSchedule
            // 
            resources.ApplyResources(this.btnGDSchedule, "btnGDSchedule");
            this.btnGDSchedule.AssociatedLabel = null;
            this.btnGDSchedule.AssociatedMenuName = null;
            this.btnGDSchedule.BackColor = System.Drawing.Color.Transparent;
            this.btnGDSchedule.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.SaveAndClose;
            this.btnGDSchedule.Name = "btnGDSchedule";
            this.btnGDSchedule.Required = false;
            this.btnGDSchedule.UseVisualStyleBackColor = false;
            this.btnGDSchedule.Click += new System.EventHandler(this.btnGDSchedule_Click);
            // 
            // cmdClinic
            // 
            resources.ApplyResources(this.cmdClinic, "cmdClinic");
            this.cmdClinic.AssociatedLabel = null;
            this.cmdClinic.AssociatedMenuName = null;
            this.cmdClinic.BackColor = System.Drawing.Color.Transparent;
            this.cmdClinic.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.SaveAndClose;
            this.cmdClinic.Name = "cmdClinic";
            this.cmdClinic.Required = false;
            this.cmdClinic.UseVisualStyleBackColor = false;
            this.cmdClinic.Click += new System.EventHandler(this.cmdClinic_Click);
            // 
            // pnlMainIDs
            // 
            this.pnlMainIDs.AssociatedLabel = null;
            this.pnlMainIDs.BackColor = System.Drawing.Color.Transparent;
            this.pnlMainIDs.CanGrowHorizontally = true;
            this.pnlMainIDs.CanGrowVertically = false;
            this.pnlMainIDs.Controls.Add(this.fraPatientIDs);
            resources.ApplyResources(this.pnlMainIDs, "pnlMainIDs");
            this.pnlMainIDs.FixedHeight = 0D;
            this.pnlMainIDs.FixedWidth = 0D;
            this.pnlMainIDs.HeightFactor = 1D;
            this.pnlMainIDs.Name = "pnlMainIDs";
            this.pnlMainIDs.Required = false;
            this.pnlMainIDs.TabStop = true;
            this.pnlMainIDs.WidthFactor = 1D;
            // 
            // fraPatientIDs
            // 
            this.fraPatientIDs.AssociatedLabel = null;
            this.fraPatientIDs.CanGrowHorizontally = true;
            this.fraPatientIDs.CanGrowVertically = false;
            this.fraPatientIDs.Controls.Add(this.pnlPatientIDsRight);
            this.fraPatientIDs.Controls.Add(this.pnlPatientIDsLeft);
            resources.ApplyResources(this.fraPatientIDs, "fraPatientIDs");
            this.fraPatientIDs.FixedHeight = 0D;
            this.fraPatientIDs.FixedWidth = 0D;
            this.fraPatientIDs.HeightFactor = 1D;
            this.fraPatientIDs.Name = "fraPatientIDs";
            this.fraPatientIDs.Required = false;
            this.fraPatientIDs.TabStop = false;
            this.fraPatientIDs.WidthFactor = 1D;
            // 
            // pnlPatientIDsRight
            // 
            this.pnlPatientIDsRight.AssociatedLabel = null;
            this.pnlPatientIDsRight.BackColor = System.Drawing.Color.Transparent;
            this.pnlPatientIDsRight.CanGrowHorizontally = true;
            this.pnlPatientIDsRight.CanGrowVertically = false;
            this.pnlPatientIDsRight.Controls.Add(this.txtOtherID);
            this.pnlPatientIDsRight.Controls.Add(this.txtInsuranceID);
            this.pnlPatientIDsRight.Controls.Add(this.lblOtherID);
            this.pnlPatientIDsRight.Controls.Add(this.lblInsuranceID);
            resources.ApplyResources(this.pnlPatientIDsRight, "pnlPatientIDsRight");
            this.pnlPatientIDsRight.FixedHeight = 0D;
            this.pnlPatientIDsRight.FixedWidth = 0D;
            this.pnlPatientIDsRight.HeightFactor = 1D;
            this.pnlPatientIDsRight.Name = "pnlPatientIDsRight";
            this.pnlPatientIDsRight.Required = false;
            this.pnlPatientIDsRight.TabStop = true;
            this.pnlPatientIDsRight.WidthFactor = 0.5D;
            // 
            // txtOtherID
            // 
            resources.ApplyResources(this.txtOtherID, "txtOtherID");
            this.txtOtherID.AssociatedLabel = this.lblOtherID;
            this.txtOtherID.HiddenText = "";
            this.txtOtherID.IsDirty = false;
            this.txtOtherID.Name = "txtOtherID";
            this.txtOtherID.Required = false;
            this.txtOtherID.ShowCutCopyPasteContextMenu = false;
            this.txtOtherID.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Alpha_Numeric;
            this.txtOtherID.UnderlineYOffset = 0;
            this.txtOtherID.TextChanged += new System.EventHandler(this.txtDisplayID_TextChanged);
            // 
            // lblOtherID
            // 
            this.lblOtherID.AssociatedLabel = null;
            this.lblOtherID.BackColor = System.Drawing.Color.Transparent;
            this.lblOtherID.IsDataLabel = false;
            resources.ApplyResources(this.lblOtherID, "lblOtherID");
            this.lblOtherID.Name = "lblOtherID";
            this.lblOtherID.Required = false;
            // 
            // txtInsuranceID
            // 
            resources.ApplyResources(this.txtInsuranceID, "txtInsuranceID");
            this.txtInsuranceID.AssociatedLabel = this.lblInsuranceID;
            this.txtInsuranceID.HiddenText = "";
            this.txtInsuranceID.IsDirty = false;
            this.txtInsuranceID.Name = "txtInsuranceID";
            this.txtInsuranceID.Required = false;
            this.txtInsuranceID.ShowCutCopyPasteContextMenu = false;
            this.txtInsuranceID.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Alpha_Numeric;
            this.txtInsuranceID.UnderlineYOffset = 0;
            this.txtInsuranceID.TextChanged += new System.EventHandler(this.txtDisplayID_TextChanged);
            // 
            // lblInsuranceID
            // 
            this.lblInsuranceID.AssociatedLabel = null;
            this.lblInsuranceID.BackColor = System.Drawing.Color.Transparent;
            this.lblInsuranceID.IsDataLabel = false;
            resources.ApplyResources(this.lblInsuranceID, "lblInsuranceID");
            this.lblInsuranceID.Name = "lblInsuranceID";
            this.lblInsuranceID.Required = false;
            // 
            // pnlPatientIDsLeft
            // 
            this.pnlPatientIDsLeft.AssociatedLabel = null;
            this.pnlPatientIDsLeft.BackColor = System.Drawing.Color.Transparent;
            this.pnlPatientIDsLeft.CanGrowHorizontally = true;
            this.pnlPatientIDsLeft.CanGrowVertically = false;
            this.pnlPatientIDsLeft.Controls.Add(this.txtDisplayID);
            this.pnlPatientIDsLeft.Controls.Add(this.txtCID);
            this.pnlPatientIDsLeft.Controls.Add(this.lblStateID);
            this.pnlPatientIDsLeft.Controls.Add(this.lblDisplayID);
            resources.ApplyResources(this.pnlPatientIDsLeft, "pnlPatientIDsLeft");
            this.pnlPatientIDsLeft.FixedHeight = 0D;
            this.pnlPatientIDsLeft.FixedWidth = 0D;
            this.pnlPatientIDsLeft.HeightFactor = 1D;
            this.pnlPatientIDsLeft.Name = "pnlPatientIDsLeft";
            this.pnlPatientIDsLeft.Required = false;
            this.pnlPatientIDsLeft.TabStop = true;
            this.pnlPatientIDsLeft.WidthFactor = 0.5D;
            // 
            // txtDisplayID
            // 
            resources.ApplyResources(this.txtDisplayID, "txtDisplayID");
            this.txtDisplayID.AssociatedLabel = this.lblDisplayID;
            this.txtDisplayID.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtDisplayID.HiddenText = "";
            this.txtDisplayID.IsDirty = false;
            this.txtDisplayID.Name = "txtDisplayID";
            this.txtDisplayID.Required = true;
            this.txtDisplayID.ShowCutCopyPasteContextMenu = false;
            this.txtDisplayID.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.ID;
            this.txtDisplayID.UnderlineYOffset = 0;
            this.txtDisplayID.TextChanged += new System.EventHandler(this.txtDisplayID_TextChanged);
            // 
            // lblDisplayID
            // 
            this.lblDisplayID.AssociatedLabel = null;
            this.lblDisplayID.IsDataLabel = false;
            resources.ApplyResources(this.lblDisplayID, "lblDisplayID");
            this.lblDisplayID.Name = "lblDisplayID";
            this.lblDisplayID.Required = false;
            // 
            // txtCID
            // 
            resources.ApplyResources(this.txtCID, "txtCID");
            this.txtCID.AssociatedLabel = this.lblStateID;
            this.txtCID.HiddenText = "";
            this.txtCID.IsDirty = false;
            this.txtCID.Name = "txtCID";
            this.txtCID.Required = false;
            this.txtCID.ShowCutCopyPasteContextMenu = false;
            this.txtCID.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Alpha_Numeric;
            this.txtCID.UnderlineYOffset = 0;
            this.txtCID.TextChanged += new System.EventHandler(this.txtDisplayID_TextChanged);
            // 
            // lblStateID
            // 
            this.lblStateID.AssociatedLabel = null;
            this.lblStateID.IsDataLabel = false;
            resources.ApplyResources(this.lblStateID, "lblStateID");
            this.lblStateID.Name = "lblStateID";
            this.lblStateID.Required = false;
            // 
            // pnlRight
            // 
            this.pnlRight.AssociatedLabel = null;
            this.pnlRight.BackColor = System.Drawing.Color.Transparent;
            this.pnlRight.CanGrowHorizontally = false;
            this.pnlRight.CanGrowVertically = false;
            this.pnlRight.Controls.Add(this.fraPatientPhoto);
            this.pnlRight.Controls.Add(this.grpEprescribe);
            resources.ApplyResources(this.pnlRight, "pnlRight");
            this.pnlRight.FixedHeight = 0D;
            this.pnlRight.FixedWidth = 0D;
            this.pnlRight.HeightFactor = 1D;
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Required = false;
            this.pnlRight.TabStop = true;
            this.pnlRight.WidthFactor = 1D;
            // 
            // fraPatientPhoto
            // 
            this.fraPatientPhoto.AssociatedLabel = null;
            this.fraPatientPhoto.CanGrowHorizontally = false;
            this.fraPatientPhoto.CanGrowVertically = false;
            this.fraPatientPhoto.Controls.Add(this.pnlPhoto);
            this.fraPatientPhoto.Controls.Add(this.pnlPhysicalDescription);
            this.fraPatientPhoto.Controls.Add(this.lblPhotoFilename);
            resources.ApplyResources(this.fraPatientPhoto, "fraPatientPhoto");
            this.fraPatientPhoto.FixedHeight = 0D;
            this.fraPatientPhoto.FixedWidth = 0D;
            this.fraPatientPhoto.HeightFactor = 1D;
            this.fraPatientPhoto.Name = "fraPatientPhoto";
            this.fraPatientPhoto.Required = false;
            this.fraPatientPhoto.TabStop = false;
            this.fraPatientPhoto.WidthFactor = 1D;
            // 
            // pnlPhoto
            // 
            this.pnlPhoto.AssociatedLabel = null;
            this.pnlPhoto.BackColor = System.Drawing.Color.Transparent;
            this.pnlPhoto.CanGrowHorizontally = false;
            this.pnlPhoto.CanGrowVertically = false;
            this.pnlPhoto.Controls.Add(this.btnUpdatePIN);
            this.pnlPhoto.Controls.Add(this.picPatientPhoto);
            this.pnlPhoto.Controls.Add(this.btnSelectPhoto);
            this.pnlPhoto.Controls.Add(this.btnPrintID);
            resources.ApplyResources(this.pnlPhoto, "pnlPhoto");
            this.pnlPhoto.FixedHeight = 0D;
            this.pnlPhoto.FixedWidth = 0D;
            this.pnlPhoto.HeightFactor = 1D;
            this.pnlPhoto.Name = "pnlPhoto";
            this.pnlPhoto.Required = false;
            this.pnlPhoto.WidthFactor = 1D;
            // 
            // btnUpdatePIN
            // 
            this.btnUpdatePIN.AssociatedLabel = null;
            this.btnUpdatePIN.AssociatedMenuName = null;
            this.btnUpdatePIN.BackColor = System.Drawing.Color.Transparent;
            this.btnUpdatePIN.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.SaveAndClose;
            resources.ApplyResources(this.btnUpdatePIN, "btnUpdatePIN");
            this.btnUpdatePIN.Name = "btnUpdatePIN";
            this.btnUpdatePIN.Required = false;
            this.btnUpdatePIN.UseVisualStyleBackColor = false;
            this.btnUpdatePIN.Click += new System.EventHandler(this.btnUpdatePIN_Click);
            // 
            // picPatientPhoto
            // 
            resources.ApplyResources(this.picPatientPhoto, "picPatientPhoto");
            this.picPatientPhoto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picPatientPhoto.Name = "picPatientPhoto";
            this.picPatientPhoto.TabStop = false;
            // 
            // btnSelectPhoto
            // 
            resources.ApplyResources(this.btnSelectPhoto, "btnSelectPhoto");
            this.btnSelectPhoto.AssociatedLabel = null;
            this.btnSelectPhoto.AssociatedMenuName = null;
            this.btnSelectPhoto.BackColor = System.Drawing.Color.Transparent;
            this.btnSelectPhoto.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.SaveAndClose;
            this.btnSelectPhoto.Name = "btnSelectPhoto";
            this.btnSelectPhoto.Required = false;
            this.btnSelectPhoto.UseVisualStyleBackColor = false;
            this.btnSelectPhoto.Click += new System.EventHandler(this.btnSelectPhoto_Click);
            // 
            // btnPrintID
            // 
            resources.ApplyResources(this.btnPrintID, "btnPrintID");
            this.btnPrintID.AssociatedLabel = null;
            this.btnPrintID.AssociatedMenuName = null;
            this.btnPrintID.BackColor = System.Drawing.Color.Transparent;
            this.btnPrintID.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.SaveAndClose;
            this.btnPrintID.Name = "btnPrintID";
            this.btnPrintID.Required = false;
            this.btnPrintID.UseVisualStyleBackColor = false;
            this.btnPrintID.Click += new System.EventHandler(this.btnPrintID_Click);
            // 
            // pnlPhysicalDescription
            // 
            resources.ApplyResources(this.pnlPhysicalDescription, "pnlPhysicalDescription");
            this.pnlPhysicalDescription.AssociatedLabel = null;
            this.pnlPhysicalDescription.BackColor = System.Drawing.Color.Transparent;
            this.pnlPhysicalDescription.CanGrowHorizontally = false;
            this.pnlPhysicalDescription.CanGrowVertically = false;
            this.pnlPhysicalDescription.Controls.Add(this.lblHeight);
            this.pnlPhysicalDescription.Controls.Add(this.cboEyeColor);
            this.pnlPhysicalDescription.Controls.Add(this.lblEyeColor);
            this.pnlPhysicalDescription.Controls.Add(this.cboHairColor);
            this.pnlPhysicalDescription.Controls.Add(this.lblHairColor);
            this.pnlPhysicalDescription.Controls.Add(this.txtWeight);
            this.pnlPhysicalDescription.Controls.Add(this.lblWeight);
            this.pnlPhysicalDescription.Controls.Add(this.txtHeight);
            this.pnlPhysicalDescription.Controls.Add(this.lblOtherInfo);
            this.pnlPhysicalDescription.Controls.Add(this.txtPhysicalDescription);
            this.pnlPhysicalDescription.FixedHeight = 0D;
            this.pnlPhysicalDescription.FixedWidth = 0D;
            this.pnlPhysicalDescription.HeightFactor = 1D;
            this.pnlPhysicalDescription.Name = "pnlPhysicalDescription";
            this.pnlPhysicalDescription.Required = false;
            this.pnlPhysicalDescription.WidthFactor = 1D;
            // 
            // lblHeight
            // 
            this.lblHeight.AssociatedLabel = null;
            resources.ApplyResources(this.lblHeight, "lblHeight");
            this.lblHeight.IsDataLabel = false;
            this.lblHeight.Name = "lblHeight";
            this.lblHeight.Required = false;
            // 
            // cboEyeColor
            // 
            this.cboEyeColor.AssociatedLabel = this.lblEyeColor;
            this.cboEyeColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboEyeColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEyeColor.FormattingEnabled = true;
            this.cboEyeColor.IsDirty = false;
            resources.ApplyResources(this.cboEyeColor, "cboEyeColor");
            this.cboEyeColor.Name = "cboEyeColor";
            this.cboEyeColor.Required = false;
            // 
            // lblEyeColor
            // 
            this.lblEyeColor.AssociatedLabel = null;
            resources.ApplyResources(this.lblEyeColor, "lblEyeColor");
            this.lblEyeColor.IsDataLabel = false;
            this.lblEyeColor.Name = "lblEyeColor";
            this.lblEyeColor.Required = false;
            // 
            // cboHairColor
            // 
            this.cboHairColor.AssociatedLabel = this.lblHairColor;
            this.cboHairColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboHairColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboHairColor.FormattingEnabled = true;
            this.cboHairColor.IsDirty = false;
            resources.ApplyResources(this.cboHairColor, "cboHairColor");
            this.cboHairColor.Name = "cboHairColor";
            this.cboHairColor.Required = false;
            // 
            // lblHairColor
            // 
            this.lblHairColor.AssociatedLabel = null;
            resources.ApplyResources(this.lblHairColor, "lblHairColor");
            this.lblHairColor.IsDataLabel = false;
            this.lblHairColor.Name = "lblHairColor";
            this.lblHairColor.Required = false;
            // 
            // txtWeight
            // 
            resources.ApplyResources(this.txtWeight, "txtWeight");
            this.txtWeight.AssociatedLabel = this.lblWeight;
            this.txtWeight.HiddenText = "";
            this.txtWeight.IsDirty = false;
            this.txtWeight.Name = "txtWeight";
            this.txtWeight.Required = false;
            this.txtWeight.ShowCutCopyPasteContextMenu = false;
            this.txtWeight.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Alpha_Numeric;
            this.txtWeight.UnderlineYOffset = 0;
            // 
            // lblWeight
            // 
            this.lblWeight.AssociatedLabel = null;
            resources.ApplyResources(this.lblWeight, "lblWeight");
            this.lblWeight.IsDataLabel = false;
            this.lblWeight.Name = "lblWeight";
            this.lblWeight.Required = false;
            // 
            // txtHeight
            // 
            resources.ApplyResources(this.txtHeight, "txtHeight");
            this.txtHeight.AssociatedLabel = this.lblHeight;
            this.txtHeight.HiddenText = "";
            this.txtHeight.IsDirty = false;
            this.txtHeight.Name = "txtHeight";
            this.txtHeight.Required = false;
            this.txtHeight.ShowCutCopyPasteContextMenu = false;
            this.txtHeight.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Alpha_Numeric;
            this.txtHeight.UnderlineYOffset = 0;
            // 
            // lblOtherInfo
            // 
            this.lblOtherInfo.AssociatedLabel = null;
            resources.ApplyResources(this.lblOtherInfo, "lblOtherInfo");
            this.lblOtherInfo.IsDataLabel = false;
            this.lblOtherInfo.Name = "lblOtherInfo";
            this.lblOtherInfo.Required = false;
            // 
            // txtPhysicalDescription
            // 
            resources.ApplyResources(this.txtPhysicalDescription, "txtPhysicalDescription");
            this.txtPhysicalDescription.AssociatedLabel = this.lblOtherInfo;
            this.txtPhysicalDescription.HiddenText = "";
            this.txtPhysicalDescription.IsDirty = false;
            this.txtPhysicalDescription.Name = "txtPhysicalDescription";
            this.txtPhysicalDescription.Required = false;
            this.txtPhysicalDescription.ShowCutCopyPasteContextMenu = false;
            this.txtPhysicalDescription.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Alpha_Numeric;
            this.txtPhysicalDescription.UnderlineYOffset = 0;
            // 
            // lblPhotoFilename
            // 
            resources.ApplyResources(this.lblPhotoFilename, "lblPhotoFilename");
            this.lblPhotoFilename.AssociatedLabel = null;
            this.lblPhotoFilename.IsDataLabel = false;
            this.lblPhotoFilename.Name = "lblPhotoFilename";
            this.lblPhotoFilename.Required = false;
            // 
            // grpEprescribe
            // 
            this.grpEprescribe.AssociatedLabel = null;
            this.grpEprescribe.CanGrowHorizontally = false;
            this.grpEprescribe.CanGrowVertically = false;
            this.grpEprescribe.Controls.Add(this.chkSyncDrFirst);
            this.grpEprescribe.Controls.Add(this.txtEpisodeNo);
            this.grpEprescribe.Controls.Add(this.lblEpisodeNo);
            resources.ApplyResources(this.grpEprescribe, "grpEprescribe");
            this.grpEprescribe.FixedHeight = 0D;
            this.grpEprescribe.FixedWidth = 0D;
            this.grpEprescribe.HeightFactor = 1D;
            this.grpEprescribe.Name = "grpEprescribe";
            this.grpEprescribe.Required = false;
            this.grpEprescribe.TabStop = false;
            this.grpEprescribe.WidthFactor = 1D;
            // 
            // chkSyncDrFirst
            // 
            this.chkSyncDrFirst.AssociatedLabel = null;
            resources.ApplyResources(this.chkSyncDrFirst, "chkSyncDrFirst");
            this.chkSyncDrFirst.IsDirty = false;
            this.chkSyncDrFirst.Name = "chkSyncDrFirst";
            this.chkSyncDrFirst.Required = false;
            this.chkSyncDrFirst.UseVisualStyleBackColor = true;
            // 
            // txtEpisodeNo
            // 
            resources.ApplyResources(this.txtEpisodeNo, "txtEpisodeNo");
            this.txtEpisodeNo.AssociatedLabel = null;
            this.txtEpisodeNo.HiddenText = "";
            this.txtEpisodeNo.IsDirty = false;
            this.txtEpisodeNo.Name = "txtEpisodeNo";
            this.txtEpisodeNo.Required = false;
            this.txtEpisodeNo.ShowCutCopyPasteContextMenu = false;
            this.txtEpisodeNo.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Normal;
            this.txtEpisodeNo.UnderlineYOffset = 0;
            // 
            // lblEpisodeNo
            // 
            this.lblEpisodeNo.AssociatedLabel = null;
            resources.ApplyResources(this.lblEpisodeNo, "lblEpisodeNo");
            this.lblEpisodeNo.IsDataLabel = false;
            this.lblEpisodeNo.Name = "lblEpisodeNo";
            this.lblEpisodeNo.Required = false;
            // 
            // btnBioEnroll
            // 
            resources.ApplyResources(this.btnBioEnroll, "btnBioEnroll");
            this.btnBioEnroll.AssociatedLabel = null;
            this.btnBioEnroll.AssociatedMenuName = null;
            this.btnBioEnroll.BackColor = System.Drawing.Color.Transparent;
            this.btnBioEnroll.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.SaveAndClose;
            this.btnBioEnroll.Name = "btnBioEnroll";
            this.btnBioEnroll.Required = false;
            this.btnBioEnroll.UseVisualStyleBackColor = false;
            this.btnBioEnroll.Click += new System.EventHandler(this.btnBioEnroll_Click);
            // 
            // btnClearPhoto
            // 
            this.btnClearPhoto.AssociatedLabel = null;
            this.btnClearPhoto.AssociatedMenuName = null;
            this.btnClearPhoto.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btnClearPhoto.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.SaveAndClose;
            resources.ApplyResources(this.btnClearPhoto, "btnClearPhoto");
            this.btnClearPhoto.Name = "btnClearPhoto";
            this.btnClearPhoto.Required = false;
            this.btnClearPhoto.UseVisualStyleBackColor = false;
            // 
            // pnlNewSave
            // 
            this.pnlNewSave.AssociatedLabel = null;
            this.pnlNewSave.BackColor = System.Drawing.Color.Transparent;
            this.pnlNewSave.CanGrowHorizontally = false;
            this.pnlNewSave.CanGrowVertically = false;
            this.pnlNewSave.Controls.Add(this.radSplitButtonSync);
            this.pnlNewSave.Controls.Add(this.btnMore);
            this.pnlNewSave.Controls.Add(this.btnClearBiometrics);
            this.pnlNewSave.Controls.Add(this.btnBioEnroll);
            this.pnlNewSave.Controls.Add(this.btnImport);
            this.pnlNewSave.Controls.Add(this.btnActivate);
            this.pnlNewSave.Controls.Add(this.btnEdit);
            this.pnlNewSave.Controls.Add(this.btnAddresses);
            this.pnlNewSave.Controls.Add(this.btnClose);
            this.pnlNewSave.Controls.Add(this.btnSave);
            this.pnlNewSave.Controls.Add(this.btnNew);
            resources.ApplyResources(this.pnlNewSave, "pnlNewSave");
            this.pnlNewSave.FixedHeight = 0D;
            this.pnlNewSave.FixedWidth = 0D;
            this.pnlNewSave.HeightFactor = 1D;
            this.pnlNewSave.Name = "pnlNewSave";
            this.pnlNewSave.Required = false;
            this.pnlNewSave.TabStop = true;
            this.pnlNewSave.WidthFactor = 1D;
            // 
            // radSplitButtonSync
            // 
            this.radSplitButtonSync.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.btnSystmOneSync,
            this.btnDrFirstSync,
            this.btnASAMSync});
            resources.ApplyResources(this.radSplitButtonSync, "radSplitButtonSync");
            this.radSplitButtonSync.Name = "radSplitButtonSync";
            this.radSplitButtonSync.RootElement.ApplyShapeToControl = true;
            this.radSplitButtonSync.RootElement.Shape = this.roundRectShape;
            this.radSplitButtonSync.ThemeName = "Windows8";
            // 
            // btnSystmOneSync
            // 
            resources.ApplyResources(this.btnSystmOneSync, "btnSystmOneSync");
            this.btnSystmOneSync.Name = "btnSystmOneSync";
            this.btnSystmOneSync.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.btnSystmOneSync.Click += new System.EventHandler(this.btnSystmOneSync_Click);
            // 
            // btnDrFirstSync
            // 
            resources.ApplyResources(this.btnDrFirstSync, "btnDrFirstSync");
            this.btnDrFirstSync.Name = "btnDrFirstSync";
            this.btnDrFirstSync.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.btnDrFirstSync.Click += new System.EventHandler(this.btnDrFirstSync_Click);
            // 
            // btnASAMSync
            // 
            resources.ApplyResources(this.btnASAMSync, "btnASAMSync");
            this.btnASAMSync.Name = "btnASAMSync";
            this.btnASAMSync.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.btnASAMSync.Click += new System.EventHandler(this.btnASAMSync_Click);
            // 
            // btnMore
            // 
            this.btnMore.AssociatedLabel = null;
            this.btnMore.AssociatedMenuName = null;
            this.btnMore.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Miscellaneous;
            resources.ApplyResources(this.btnMore, "btnMore");
            this.btnMore.Name = "btnMore";
            this.btnMore.Required = false;
            this.btnMore.UseVisualStyleBackColor = true;
            this.btnMore.Click += new System.EventHandler(this.btnMore_Click);
            // 
            // btnClearBiometrics
            // 
            resources.ApplyResources(this.btnClearBiometrics, "btnClearBiometrics");
            this.btnClearBiometrics.AssociatedLabel = null;
            this.btnClearBiometrics.AssociatedMenuName = null;
            this.btnClearBiometrics.BackColor = System.Drawing.Color.Transparent;
            this.btnClearBiometrics.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.SaveAndClose;
            this.btnClearBiometrics.Name = "btnClearBiometrics";
            this.btnClearBiometrics.Required = false;
            this.btnClearBiometrics.UseVisualStyleBackColor = false;
            this.btnClearBiometrics.Click += new System.EventHandler(this.btnClearBiometrics_Click);
            // 
            // btnImport
            // 
            this.btnImport.AssociatedLabel = null;
            this.btnImport.AssociatedMenuName = null;
            this.btnImport.BackColor = System.Drawing.Color.Transparent;
            this.btnImport.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.SaveAndClose;
            resources.ApplyResources(this.btnImport, "btnImport");
            this.btnImport.Name = "btnImport";
            this.btnImport.Required = false;
            this.btnImport.UseVisualStyleBackColor = false;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnActivate
            // 
            this.btnActivate.AssociatedLabel = null;
            this.btnActivate.AssociatedMenuName = null;
            this.btnActivate.BackColor = System.Drawing.Color.Transparent;
            this.btnActivate.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.SaveAndClose;
            resources.ApplyResources(this.btnActivate, "btnActivate");
            this.btnActivate.Name = "btnActivate";
            this.btnActivate.Required = false;
            this.btnActivate.UseVisualStyleBackColor = false;
            this.btnActivate.Click += new System.EventHandler(this.btnActivate_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.AssociatedLabel = null;
            this.btnEdit.AssociatedMenuName = null;
            this.btnEdit.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Miscellaneous;
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Required = false;
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnAddresses
            // 
            this.btnAddresses.AssociatedLabel = null;
            this.btnAddresses.AssociatedMenuName = null;
            this.btnAddresses.BackColor = System.Drawing.Color.Transparent;
            this.btnAddresses.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.SaveAndClose;
            resources.ApplyResources(this.btnAddresses, "btnAddresses");
            this.btnAddresses.Name = "btnAddresses";
            this.btnAddresses.Required = false;
            this.btnAddresses.UseVisualStyleBackColor = false;
            this.btnAddresses.Click += new System.EventHandler(this.btnAddresses_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.AssociatedLabel = null;
            this.btnClose.AssociatedMenuName = null;
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Miscellaneous;
            this.btnClose.Name = "btnClose";
            this.btnClose.Required = false;
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.AssociatedLabel = null;
            this.btnSave.AssociatedMenuName = null;
            this.btnSave.BackColor = System.Drawing.Color.Transparent;
            this.btnSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Miscellaneous;
            this.btnSave.Name = "btnSave";
            this.btnSave.Required = false;
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnNew
            // 
            resources.ApplyResources(this.btnNew, "btnNew");
            this.btnNew.AssociatedLabel = null;
            this.btnNew.AssociatedMenuName = null;
            this.btnNew.BackColor = System.Drawing.Color.Transparent;
            this.btnNew.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Miscellaneous;
            this.btnNew.Name = "btnNew";
            this.btnNew.Required = false;
            this.btnNew.UseVisualStyleBackColor = false;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // PatientInformationRx
            // 
            this.DoubleBuffered = true;
            this.Name = "PatientInformationRx";
            this.Resize += new System.EventHandler(this.PatientInformationRx_Resize);
            this.pnlMain.ResumeLayout(false);
            this.pnlMainDemographics.ResumeLayout(false);
            this.pnlMainDemographics.PerformLayout();
            this.pnlAdditionalInfo.ResumeLayout(false);
            this.fraAdditionalInfo.ResumeLayout(false);
            this.pnlPatientAddress.ResumeLayout(false);
            this.fraPatientAddress.ResumeLayout(false);
            this.fraPatientAddress.PerformLayout();
            this.pnlMainDemoLeftRight.ResumeLayout(false);
            this.pnlMainDemoLeftRight.PerformLayout();
            this.fraMainDemographics.ResumeLayout(false);
            this.fraMainDemographics.PerformLayout();
            this.pnlMainLeft.ResumeLayout(false);
            this.pnlMainRight.ResumeLayout(false);
            this.grpMonthlyRequierments.ResumeLayout(false);
            this.grpMonthlyRequierments.PerformLayout();
            this.pnlHomeClinicArea.ResumeLayout(false);
            this.fraGuestDoser.ResumeLayout(false);
            this.pnlMainIDs.ResumeLayout(false);
            this.fraPatientIDs.ResumeLayout(false);
            this.pnlPatientIDsRight.ResumeLayout(false);
            this.pnlPatientIDsLeft.ResumeLayout(false);
            this.pnlRight.ResumeLayout(false);
            this.fraPatientPhoto.ResumeLayout(false);
            this.pnlPhoto.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picPatientPhoto)).EndInit();
            this.pnlPhysicalDescription.ResumeLayout(false);
            this.grpEprescribe.ResumeLayout(false);
            this.grpEprescribe.PerformLayout();
            this.pnlNewSave.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radSplitButtonSync)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
