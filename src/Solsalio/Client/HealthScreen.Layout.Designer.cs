using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Tortara.Framework.Controls;
using Solsalio.Integration;
using Solsalio.Integration.Forms;
using Solsalio.Common.Forms;
using Xceed.Grid;
using Janus.Windows.Schedule;

namespace Solsalio.Client
{
    public partial class HealthScreen : MethCenteredSDIChildDoc, ISolsalioForm
    {
        #region Declarations

        /// <summary>
        /// Docking runs in reverse add order, so pnlEnterCancel sits lowest and pnlGrid, added
        /// first, fills the remaining space.
        /// </summary>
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
            this.nCovidVaccinated = new Tortara.Framework.Controls.NLabel();
            this.cboCovidVaccine = new Tortara.Framework.Controls.NStandardCombo();
            this.lblRPR = new Tortara.Framework.Controls.NLabel();
            this.cboRPR = new Tortara.Framework.Controls.NStandardCombo();
            this.lblPregnancy = new Tortara.Framework.Controls.NLabel();
            this.txtBodyTemperature = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblBodyTemperature = new Tortara.Framework.Controls.NLabel();
            this.txtO2Level = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblO2Level = new Tortara.Framework.Controls.NLabel();
            this.cboHepC = new Tortara.Framework.Controls.NStandardCombo();
            this.lblHepC = new Tortara.Framework.Controls.NLabel();
            this.grdOtherResults = new Tortara.Framework.Controls.NGrid();
            this.dataRowTemplate3 = new Xceed.Grid.DataRow();
            this.groupByRow3 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow3 = new Xceed.Grid.ColumnManagerRow();
            this.btnDeleteCurrent = new Tortara.Framework.Controls.NButton();
            this.btnEditCurrent = new Tortara.Framework.Controls.NButton();
            this.btnAddNew = new Tortara.Framework.Controls.NButton();
            this.lblTB = new Tortara.Framework.Controls.NLabel();
            this.lblHIV = new Tortara.Framework.Controls.NLabel();
            this.cboPregnancy = new Tortara.Framework.Controls.NStandardCombo();
            this.cboTB = new Tortara.Framework.Controls.NStandardCombo();
            this.cboHIV = new Tortara.Framework.Controls.NStandardCombo();
            this.grpVitals = new Tortara.Framework.Controls.NGroupBox();
            this.lblIn = new Tortara.Framework.Controls.NLabel();
            this.txtHeightIn = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblHeight = new Tortara.Framework.Controls.NLabel();
            this.nLabel1 = new Tortara.Framework.Controls.NLabel();
            this.lblLbs = new Tortara.Framework.Controls.NLabel();
            this.lblFt = new Tortara.Framework.Controls.NLabel();
            this.txtBMI = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblWeight = new Tortara.Framework.Controls.NLabel();
            this.txtWeight = new Tortara.Framework.Controls.NNumericTextBox();
            this.txtHeightFt = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblBMI = new Tortara.Framework.Controls.NLabel();
            this.lblSeparator = new Tortara.Framework.Controls.NLabel();
            this.txtBPMax = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblBP = new Tortara.Framework.Controls.NLabel();
            this.txtBPMin = new Tortara.Framework.Controls.NNumericTextBox();
            this.txtRespiratory = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblRPM = new Tortara.Framework.Controls.NLabel();
            this.txtPulseRate = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblBPM = new Tortara.Framework.Controls.NLabel();
            this.lblVitals = new Tortara.Framework.Controls.NLabel();
            this.lblOtherResults = new Tortara.Framework.Controls.NLabel();
            this.txtComments = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblAdditionalComments = new Tortara.Framework.Controls.NLabel();
            this.lblScreeningDate = new Tortara.Framework.Controls.NLabel();
            this.dteScreeningDate = new Tortara.Framework.Controls.NJanusCalendar();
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
            this.chkShowGroupByRow = new Tortara.Framework.Controls.NCheckBox();
            this.txtBaseCompanyID = new System.Windows.Forms.TextBox();
            this.txtBaseSiteID = new System.Windows.Forms.TextBox();
            this.txtBaseUserID = new System.Windows.Forms.TextBox();
            this.txtBasePatientID = new System.Windows.Forms.TextBox();
            this.pnlMain.SuspendLayout();
            this.pnlEnterCancel.SuspendLayout();
            this.pnlDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdOtherResults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow3)).BeginInit();
            this.grpVitals.SuspendLayout();
            this.pnlNewEditDelete.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlGrid);
            this.pnlMain.Controls.Add(this.pnlNewEditDelete);
            this.pnlMain.Controls.Add(this.pnlDetails);
            this.pnlMain.Controls.Add(this.pnlEnterCancel);
            this.pnlMain.Padding = new System.Windows.Forms.Padding(8);
            // 
            // pnlEnterCancel
            // 
            this.pnlEnterCancel.AssociatedLabel = null;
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
            this.pnlEnterCancel.Location = new System.Drawing.Point(8, 442);
            this.pnlEnterCancel.Name = "pnlEnterCancel";
            this.pnlEnterCancel.Required = false;
            this.pnlEnterCancel.Size = new System.Drawing.Size(768, 40);
            this.pnlEnterCancel.TabIndex = 3;
            this.pnlEnterCancel.WidthFactor = 1;
            // 
            // lblRequired
            // 
            this.lblRequired.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblRequired.AssociatedLabel = null;
            this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
            this.lblRequired.IsDataLabel = false;
            this.lblRequired.Location = new System.Drawing.Point(12, 13);
            this.lblRequired.Name = "lblRequired";
            this.lblRequired.Required = false;
            this.lblRequired.Size = new System.Drawing.Size(96, 16);
            this.lblRequired.TabIndex = 0;
            this.lblRequired.Text = "* Required Fields";
            this.lblRequired.Visible = false;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.AssociatedLabel = null;
            this.btnSave.AssociatedMenuName = null;
            this.btnSave.BackColor = System.Drawing.Color.Transparent;
            this.btnSave.ButtonFunction = NButton.ButtonType.Save;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSave.Location = new System.Drawing.Point(613, 8);
            this.btnSave.Name = "btnSave";
            this.btnSave.Required = false;
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Visible = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.AssociatedLabel = null;
            this.btnCancel.AssociatedMenuName = null;
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.ButtonFunction = NButton.ButtonType.Close;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(693, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Required = false;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // pnlDetails
            // 
            this.pnlDetails.AssociatedLabel = null;
            this.pnlDetails.BackColor = System.Drawing.Color.Transparent;
            this.pnlDetails.CanGrowHorizontally = false;
            this.pnlDetails.CanGrowVertically = false;
            containerImage1.Alignment = System.Drawing.ContentAlignment.BottomRight;
            containerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            containerImage1.Image = null;
            containerImage1.Size = PureComponents.NicePanel.ContainerImageSize.Actual;
            containerImage1.Transparency = 50;
            this.pnlDetails.ContainerImage = containerImage1;
            this.pnlDetails.Controls.Add(this.nCovidVaccinated);
            this.pnlDetails.Controls.Add(this.cboCovidVaccine);
            this.pnlDetails.Controls.Add(this.lblRPR);
            this.pnlDetails.Controls.Add(this.cboRPR);
            this.pnlDetails.Controls.Add(this.txtBodyTemperature);
            this.pnlDetails.Controls.Add(this.lblBodyTemperature);
            this.pnlDetails.Controls.Add(this.txtO2Level);
            this.pnlDetails.Controls.Add(this.lblO2Level);
            this.pnlDetails.Controls.Add(this.cboHepC);
            this.pnlDetails.Controls.Add(this.lblHepC);
            this.pnlDetails.Controls.Add(this.grdOtherResults);
            this.pnlDetails.Controls.Add(this.btnDeleteCurrent);
            this.pnlDetails.Controls.Add(this.btnEditCurrent);
            this.pnlDetails.Controls.Add(this.btnAddNew);
            this.pnlDetails.Controls.Add(this.lblPregnancy);
            this.pnlDetails.Controls.Add(this.lblTB);
            this.pnlDetails.Controls.Add(this.lblHIV);
            this.pnlDetails.Controls.Add(this.cboPregnancy);
            this.pnlDetails.Controls.Add(this.cboTB);
            this.pnlDetails.Controls.Add(this.cboHIV);
            this.pnlDetails.Controls.Add(this.grpVitals);
            this.pnlDetails.Controls.Add(this.lblOtherResults);
            this.pnlDetails.Controls.Add(this.txtComments);
            this.pnlDetails.Controls.Add(this.lblAdditionalComments);
            this.pnlDetails.Controls.Add(this.lblScreeningDate);
            this.pnlDetails.Controls.Add(this.dteScreeningDate);
            this.pnlDetails.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlDetails.FixedHeight = 0;
            this.pnlDetails.FixedWidth = 0;
            headerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            headerImage1.Image = null;
            this.pnlDetails.FooterImage = headerImage1;
            this.pnlDetails.FooterText = "PureComponents NicePanel for .NET WinForms V1.0.";
            this.pnlDetails.FooterVisible = false;
            this.pnlDetails.ForeColor = System.Drawing.Color.Black;
            headerImage2.ClipArt = PureComponents.NicePanel.ImageClipArt.Ruby_Carousel;
            headerImage2.Image = null;
            this.pnlDetails.HeaderImage = headerImage2;
            this.pnlDetails.HeaderText = "NPanelBase";
            this.pnlDetails.HeaderVisible = false;
            this.pnlDetails.HeightFactor = 1;
            this.pnlDetails.IsExpanded = true;
            this.pnlDetails.Location = new System.Drawing.Point(8, 175);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.OriginalFooterVisible = false;
            this.pnlDetails.OriginalHeight = 0;
            this.pnlDetails.Required = false;
            this.pnlDetails.Size = new System.Drawing.Size(768, 267);
            containerStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(162)))), ((int)(((byte)(231)))));
            containerStyle1.BaseColor = System.Drawing.Color.Transparent;
            containerStyle1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
            containerStyle1.BorderStyle = PureComponents.NicePanel.BorderStyle.CurveAll;
            containerStyle1.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Default;
            containerStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(117)))), ((int)(((byte)(214)))));
            containerStyle1.FillStyle = PureComponents.NicePanel.FillStyle.Gradient8;
            containerStyle1.FlashItemBackColor = System.Drawing.Color.Red;
            containerStyle1.FocusItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            containerStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            containerStyle1.ForeColor = System.Drawing.Color.Black;
            containerStyle1.Shape = PureComponents.NicePanel.Shape.RoundedRectangle;
            panelStyle1.ContainerStyle = containerStyle1;
            panelHeaderStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle1.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle1.FillStyle = PureComponents.NicePanel.FillStyle.Gradient32;
            panelHeaderStyle1.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle1.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle1.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            panelHeaderStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(198)))), ((int)(((byte)(237)))));
            panelHeaderStyle1.Size = PureComponents.NicePanel.PanelHeaderSize.Large;
            panelStyle1.FooterStyle = panelHeaderStyle1;
            panelHeaderStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle2.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle2.FillStyle = PureComponents.NicePanel.FillStyle.Gradient8;
            panelHeaderStyle2.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle2.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle2.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            panelHeaderStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(251)))));
            panelHeaderStyle2.Size = PureComponents.NicePanel.PanelHeaderSize.ExtraLarge;
            panelStyle1.HeaderStyle = panelHeaderStyle2;
            this.pnlDetails.Style = panelStyle1;
            this.pnlDetails.TabIndex = 2;
            this.pnlDetails.Text = "nNicePanel1";
            this.pnlDetails.WidthFactor = 1;
            // 
            // nCovidVaccinated
            // 
            this.nCovidVaccinated.AssociatedLabel = null;
            this.nCovidVaccinated.AutoSize = true;
            this.nCovidVaccinated.IsDataLabel = false;
            this.nCovidVaccinated.Location = new System.Drawing.Point(187, 110);
            this.nCovidVaccinated.Name = "nCovidVaccinated";
            this.nCovidVaccinated.Required = false;
            this.nCovidVaccinated.Size = new System.Drawing.Size(100, 13);
            this.nCovidVaccinated.TabIndex = 26;
            this.nCovidVaccinated.Text = "COVID Vaccinated:";
            // 
            // cboCovidVaccine
            // 
            this.cboCovidVaccine.AssociatedLabel = this.nCovidVaccinated;
            this.cboCovidVaccine.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboCovidVaccine.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCovidVaccine.FormattingEnabled = true;
            this.cboCovidVaccine.IsDirty = false;
            this.cboCovidVaccine.Location = new System.Drawing.Point(289, 107);
            this.cboCovidVaccine.Name = "cboCovidVaccine";
            this.cboCovidVaccine.Required = true;
            this.cboCovidVaccine.Size = new System.Drawing.Size(96, 21);
            this.cboCovidVaccine.TabIndex = 25;
            // 
            // lblRPR
            // 
            this.lblRPR.AssociatedLabel = null;
            this.lblRPR.AutoSize = true;
            this.lblRPR.IsDataLabel = false;
            this.lblRPR.Location = new System.Drawing.Point(185, 9);
            this.lblRPR.Name = "lblRPR";
            this.lblRPR.Required = false;
            this.lblRPR.Size = new System.Drawing.Size(71, 13);
            this.lblRPR.TabIndex = 24;
            this.lblRPR.Text = "RPR Results:";
            // 
            // cboRPR
            // 
            this.cboRPR.AssociatedLabel = this.lblRPR;
            this.cboRPR.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboRPR.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRPR.FormattingEnabled = true;
            this.cboRPR.IsDirty = false;
            this.cboRPR.Location = new System.Drawing.Point(289, 6);
            this.cboRPR.Name = "cboRPR";
            this.cboRPR.Required = true;
            this.cboRPR.Size = new System.Drawing.Size(96, 21);
            this.cboRPR.TabIndex = 4;
            // 
            // lblPregnancy
            // 
            this.lblPregnancy.AssociatedLabel = null;
            this.lblPregnancy.AutoSize = true;
            this.lblPregnancy.IsDataLabel = false;
            this.lblPregnancy.Location = new System.Drawing.Point(185, 35);
            this.lblPregnancy.Name = "lblPregnancy";
            this.lblPregnancy.Required = false;
            this.lblPregnancy.Size = new System.Drawing.Size(99, 13);
            this.lblPregnancy.TabIndex = 6;
            this.lblPregnancy.Text = "Pregnancy Results:";
            // 
            // txtBodyTemperature
            // 
            this.txtBodyTemperature.AllowNegative = false;
            this.txtBodyTemperature.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBodyTemperature.AssociatedLabel = this.lblBodyTemperature;
            this.txtBodyTemperature.ForceDecimals = false;
            this.txtBodyTemperature.HiddenText = "";
            this.txtBodyTemperature.IsDirty = false;
            this.txtBodyTemperature.Location = new System.Drawing.Point(289, 83);
            this.txtBodyTemperature.MaxValue = 2147483647D;
            this.txtBodyTemperature.MinValue = 0D;
            this.txtBodyTemperature.Name = "txtBodyTemperature";
            this.txtBodyTemperature.NumberOfDecimalDigits = 1;
            this.txtBodyTemperature.NumericTextBoxType = NNumericTextBox.NumType.Real;
            this.txtBodyTemperature.Required = false;
            this.txtBodyTemperature.ShowCutCopyPasteContextMenu = false;
            this.txtBodyTemperature.Size = new System.Drawing.Size(96, 20);
            this.txtBodyTemperature.TabIndex = 7;
            this.txtBodyTemperature.UnderlineYOffset = 0;
            // 
            // lblBodyTemperature
            // 
            this.lblBodyTemperature.AssociatedLabel = null;
            this.lblBodyTemperature.AutoSize = true;
            this.lblBodyTemperature.IsDataLabel = false;
            this.lblBodyTemperature.Location = new System.Drawing.Point(186, 86);
            this.lblBodyTemperature.Name = "lblBodyTemperature";
            this.lblBodyTemperature.Required = false;
            this.lblBodyTemperature.Size = new System.Drawing.Size(97, 13);
            this.lblBodyTemperature.TabIndex = 22;
            this.lblBodyTemperature.Text = "Body Temperature:";
            // 
            // txtO2Level
            // 
            this.txtO2Level.AllowNegative = false;
            this.txtO2Level.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtO2Level.AssociatedLabel = this.lblO2Level;
            this.txtO2Level.ForceDecimals = false;
            this.txtO2Level.HiddenText = "";
            this.txtO2Level.IsDirty = false;
            this.txtO2Level.Location = new System.Drawing.Point(94, 83);
            this.txtO2Level.MaxValue = 100D;
            this.txtO2Level.MinValue = 0D;
            this.txtO2Level.Name = "txtO2Level";
            this.txtO2Level.NumberOfDecimalDigits = 2;
            this.txtO2Level.NumericTextBoxType = NNumericTextBox.NumType.Integer;
            this.txtO2Level.Required = false;
            this.txtO2Level.ShowCutCopyPasteContextMenu = false;
            this.txtO2Level.Size = new System.Drawing.Size(86, 20);
            this.txtO2Level.TabIndex = 3;
            this.txtO2Level.UnderlineYOffset = 0;
            // 
            // lblO2Level
            // 
            this.lblO2Level.AssociatedLabel = null;
            this.lblO2Level.AutoSize = true;
            this.lblO2Level.IsDataLabel = false;
            this.lblO2Level.Location = new System.Drawing.Point(3, 86);
            this.lblO2Level.Name = "lblO2Level";
            this.lblO2Level.Required = false;
            this.lblO2Level.Size = new System.Drawing.Size(53, 13);
            this.lblO2Level.TabIndex = 20;
            this.lblO2Level.Text = "O2 Level:";
            // 
            // cboHepC
            // 
            this.cboHepC.AssociatedLabel = this.lblHepC;
            this.cboHepC.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboHepC.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboHepC.FormattingEnabled = true;
            this.cboHepC.IsDirty = false;
            this.cboHepC.Location = new System.Drawing.Point(289, 57);
            this.cboHepC.Name = "cboHepC";
            this.cboHepC.Required = true;
            this.cboHepC.Size = new System.Drawing.Size(96, 21);
            this.cboHepC.TabIndex = 6;
            // 
            // lblHepC
            // 
            this.lblHepC.AssociatedLabel = null;
            this.lblHepC.AutoSize = true;
            this.lblHepC.IsDataLabel = false;
            this.lblHepC.Location = new System.Drawing.Point(185, 60);
            this.lblHepC.Name = "lblHepC";
            this.lblHepC.Required = false;
            this.lblHepC.Size = new System.Drawing.Size(78, 13);
            this.lblHepC.TabIndex = 16;
            this.lblHepC.Text = "Hep C Results:";
            // 
            // grdOtherResults
            // 
            this.grdOtherResults.AllowCellNavigation = false;
            this.grdOtherResults.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdOtherResults.DataRowTemplate = this.dataRowTemplate3;
            this.grdOtherResults.FixedColumnSplitter.Visible = false;
            this.grdOtherResults.FixedHeaderRows.Add(this.groupByRow3);
            this.grdOtherResults.FixedHeaderRows.Add(this.columnManagerRow3);
            this.grdOtherResults.Location = new System.Drawing.Point(94, 149);
            this.grdOtherResults.Name = "grdOtherResults";
            this.grdOtherResults.ReadOnly = true;
            this.grdOtherResults.RowSelectorPane.Visible = false;
            this.grdOtherResults.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.grdOtherResults.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdOtherResults.Size = new System.Drawing.Size(590, 83);
            this.grdOtherResults.TabIndex = 10;
            this.grdOtherResults.UIStyle = Xceed.UI.UIStyle.VisualStudio2005;
            // 
            // btnDeleteCurrent
            // 
            this.btnDeleteCurrent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeleteCurrent.AssociatedLabel = null;
            this.btnDeleteCurrent.AssociatedMenuName = null;
            this.btnDeleteCurrent.BackColor = System.Drawing.Color.Transparent;
            this.btnDeleteCurrent.ButtonFunction = NButton.ButtonType.Delete;
            this.btnDeleteCurrent.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDeleteCurrent.Location = new System.Drawing.Point(685, 209);
            this.btnDeleteCurrent.Name = "btnDeleteCurrent";
            this.btnDeleteCurrent.Required = false;
            this.btnDeleteCurrent.Size = new System.Drawing.Size(75, 23);
            this.btnDeleteCurrent.TabIndex = 13;
            this.btnDeleteCurrent.Text = "&Delete";
            this.btnDeleteCurrent.UseVisualStyleBackColor = false;
            this.btnDeleteCurrent.Click += new System.EventHandler(this.btnDeleteCurrent_Click);
            // 
            // btnEditCurrent
            // 
            this.btnEditCurrent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEditCurrent.AssociatedLabel = null;
            this.btnEditCurrent.AssociatedMenuName = null;
            this.btnEditCurrent.BackColor = System.Drawing.Color.Transparent;
            this.btnEditCurrent.ButtonFunction = NButton.ButtonType.Edit;
            this.btnEditCurrent.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEditCurrent.Location = new System.Drawing.Point(685, 180);
            this.btnEditCurrent.Name = "btnEditCurrent";
            this.btnEditCurrent.Required = false;
            this.btnEditCurrent.Size = new System.Drawing.Size(75, 23);
            this.btnEditCurrent.TabIndex = 12;
            this.btnEditCurrent.Text = "&Edit";
            this.btnEditCurrent.UseVisualStyleBackColor = false;
            this.btnEditCurrent.Click += new System.EventHandler(this.btnEditCurrent_Click);
            // 
            // btnAddNew
            // 
            this.btnAddNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddNew.AssociatedLabel = null;
            this.btnAddNew.AssociatedMenuName = null;
            this.btnAddNew.BackColor = System.Drawing.Color.Transparent;
            this.btnAddNew.ButtonFunction = NButton.ButtonType.Add;
            this.btnAddNew.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAddNew.Location = new System.Drawing.Point(685, 151);
            this.btnAddNew.Name = "btnAddNew";
            this.btnAddNew.Required = false;
            this.btnAddNew.Size = new System.Drawing.Size(75, 23);
            this.btnAddNew.TabIndex = 11;
            this.btnAddNew.Text = "&Add New";
            this.btnAddNew.UseVisualStyleBackColor = false;
            this.btnAddNew.Click += new System.EventHandler(this.btnAddNew_Click);
            // 
            // lblTB
            // 
            this.lblTB.AssociatedLabel = null;
            this.lblTB.AutoSize = true;
            this.lblTB.IsDataLabel = false;
            this.lblTB.Location = new System.Drawing.Point(2, 60);
            this.lblTB.Name = "lblTB";
            this.lblTB.Required = false;
            this.lblTB.Size = new System.Drawing.Size(86, 13);
            this.lblTB.TabIndex = 4;
            this.lblTB.Text = "TB Test Results:";
            // 
            // lblHIV
            // 
            this.lblHIV.AssociatedLabel = null;
            this.lblHIV.AutoSize = true;
            this.lblHIV.IsDataLabel = false;
            this.lblHIV.Location = new System.Drawing.Point(2, 35);
            this.lblHIV.Name = "lblHIV";
            this.lblHIV.Required = false;
            this.lblHIV.Size = new System.Drawing.Size(90, 13);
            this.lblHIV.TabIndex = 2;
            this.lblHIV.Text = "HIV Test Results:";
            // 
            // cboPregnancy
            // 
            this.cboPregnancy.AssociatedLabel = this.lblPregnancy;
            this.cboPregnancy.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboPregnancy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPregnancy.FormattingEnabled = true;
            this.cboPregnancy.IsDirty = false;
            this.cboPregnancy.Location = new System.Drawing.Point(289, 32);
            this.cboPregnancy.Name = "cboPregnancy";
            this.cboPregnancy.Required = true;
            this.cboPregnancy.Size = new System.Drawing.Size(96, 21);
            this.cboPregnancy.TabIndex = 5;
            // 
            // cboTB
            // 
            this.cboTB.AssociatedLabel = this.lblTB;
            this.cboTB.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboTB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTB.FormattingEnabled = true;
            this.cboTB.IsDirty = false;
            this.cboTB.Location = new System.Drawing.Point(95, 57);
            this.cboTB.Name = "cboTB";
            this.cboTB.Required = true;
            this.cboTB.Size = new System.Drawing.Size(85, 21);
            this.cboTB.TabIndex = 2;
            // 
            // cboHIV
            // 
            this.cboHIV.AssociatedLabel = this.lblHIV;
            this.cboHIV.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboHIV.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboHIV.FormattingEnabled = true;
            this.cboHIV.IsDirty = false;
            this.cboHIV.Location = new System.Drawing.Point(95, 32);
            this.cboHIV.Name = "cboHIV";
            this.cboHIV.Required = true;
            this.cboHIV.Size = new System.Drawing.Size(85, 21);
            this.cboHIV.TabIndex = 1;
            // 
            // grpVitals
            // 
            this.grpVitals.AssociatedLabel = null;
            this.grpVitals.BackColor = System.Drawing.Color.Transparent;
            this.grpVitals.CanGrowHorizontally = false;
            this.grpVitals.CanGrowVertically = false;
            this.grpVitals.Controls.Add(this.lblIn);
            this.grpVitals.Controls.Add(this.txtHeightIn);
            this.grpVitals.Controls.Add(this.nLabel1);
            this.grpVitals.Controls.Add(this.lblLbs);
            this.grpVitals.Controls.Add(this.lblFt);
            this.grpVitals.Controls.Add(this.txtBMI);
            this.grpVitals.Controls.Add(this.txtWeight);
            this.grpVitals.Controls.Add(this.txtHeightFt);
            this.grpVitals.Controls.Add(this.lblBMI);
            this.grpVitals.Controls.Add(this.lblWeight);
            this.grpVitals.Controls.Add(this.lblHeight);
            this.grpVitals.Controls.Add(this.lblSeparator);
            this.grpVitals.Controls.Add(this.txtBPMax);
            this.grpVitals.Controls.Add(this.txtBPMin);
            this.grpVitals.Controls.Add(this.txtRespiratory);
            this.grpVitals.Controls.Add(this.txtPulseRate);
            this.grpVitals.Controls.Add(this.lblBP);
            this.grpVitals.Controls.Add(this.lblRPM);
            this.grpVitals.Controls.Add(this.lblBPM);
            this.grpVitals.Controls.Add(this.lblVitals);
            this.grpVitals.FixedHeight = 0;
            this.grpVitals.FixedWidth = 0;
            this.grpVitals.HeightFactor = 1F;
            this.grpVitals.Location = new System.Drawing.Point(391, 3);
            this.grpVitals.Name = "grpVitals";
            this.grpVitals.Required = false;
            this.grpVitals.Size = new System.Drawing.Size(370, 125);
            this.grpVitals.TabIndex = 8;
            this.grpVitals.TabStop = false;
            this.grpVitals.WidthFactor = 1F;
            // 
            // lblIn
            // 
            this.lblIn.AssociatedLabel = null;
            this.lblIn.AutoSize = true;
            this.lblIn.IsDataLabel = false;
            this.lblIn.Location = new System.Drawing.Point(351, 32);
            this.lblIn.Name = "lblIn";
            this.lblIn.Required = false;
            this.lblIn.Size = new System.Drawing.Size(18, 13);
            this.lblIn.TabIndex = 13;
            this.lblIn.Text = "in.";
            // 
            // txtHeightIn
            // 
            this.txtHeightIn.AllowNegative = false;
            this.txtHeightIn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtHeightIn.AssociatedLabel = this.lblHeight;
            this.txtHeightIn.ForceDecimals = false;
            this.txtHeightIn.HiddenText = "";
            this.txtHeightIn.IsDirty = false;
            this.txtHeightIn.Location = new System.Drawing.Point(314, 29);
            this.txtHeightIn.MaxValue = 2147483647D;
            this.txtHeightIn.MinValue = 0D;
            this.txtHeightIn.Name = "txtHeightIn";
            this.txtHeightIn.NumberOfDecimalDigits = 2;
            this.txtHeightIn.NumericTextBoxType = NNumericTextBox.NumType.Integer;
            this.txtHeightIn.Required = false;
            this.txtHeightIn.ShowCutCopyPasteContextMenu = false;
            this.txtHeightIn.Size = new System.Drawing.Size(32, 19);
            this.txtHeightIn.TabIndex = 12;
            this.txtHeightIn.UnderlineYOffset = 0;
            this.txtHeightIn.Leave += new System.EventHandler(this.BMI_Leave);
            // 
            // lblHeight
            // 
            this.lblHeight.AssociatedLabel = null;
            this.lblHeight.AutoSize = true;
            this.lblHeight.IsDataLabel = false;
            this.lblHeight.Location = new System.Drawing.Point(209, 32);
            this.lblHeight.Name = "lblHeight";
            this.lblHeight.Required = false;
            this.lblHeight.Size = new System.Drawing.Size(41, 13);
            this.lblHeight.TabIndex = 9;
            this.lblHeight.Text = "Height:";
            // 
            // nLabel1
            // 
            this.nLabel1.AssociatedLabel = null;
            this.nLabel1.AutoSize = true;
            this.nLabel1.IsDataLabel = false;
            this.nLabel1.Location = new System.Drawing.Point(327, 79);
            this.nLabel1.Name = "nLabel1";
            this.nLabel1.Required = false;
            this.nLabel1.Size = new System.Drawing.Size(0, 13);
            this.nLabel1.TabIndex = 19;
            // 
            // lblLbs
            // 
            this.lblLbs.AssociatedLabel = null;
            this.lblLbs.AutoSize = true;
            this.lblLbs.IsDataLabel = false;
            this.lblLbs.Location = new System.Drawing.Point(317, 57);
            this.lblLbs.Name = "lblLbs";
            this.lblLbs.Required = false;
            this.lblLbs.Size = new System.Drawing.Size(23, 13);
            this.lblLbs.TabIndex = 16;
            this.lblLbs.Text = "lbs.";
            // 
            // lblFt
            // 
            this.lblFt.AssociatedLabel = null;
            this.lblFt.AutoSize = true;
            this.lblFt.IsDataLabel = false;
            this.lblFt.Location = new System.Drawing.Point(292, 32);
            this.lblFt.Name = "lblFt";
            this.lblFt.Required = false;
            this.lblFt.Size = new System.Drawing.Size(16, 13);
            this.lblFt.TabIndex = 11;
            this.lblFt.Text = "ft.";
            // 
            // txtBMI
            // 
            this.txtBMI.AllowNegative = false;
            this.txtBMI.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBMI.AssociatedLabel = this.lblWeight;
            this.txtBMI.Enabled = false;
            this.txtBMI.ForceDecimals = false;
            this.txtBMI.HiddenText = "";
            this.txtBMI.IsDirty = false;
            this.txtBMI.Location = new System.Drawing.Point(254, 80);
            this.txtBMI.MaxValue = 2147483647D;
            this.txtBMI.MinValue = 0D;
            this.txtBMI.Name = "txtBMI";
            this.txtBMI.NumberOfDecimalDigits = 2;
            this.txtBMI.NumericTextBoxType = NNumericTextBox.NumType.Integer;
            this.txtBMI.Required = false;
            this.txtBMI.ShowCutCopyPasteContextMenu = false;
            this.txtBMI.Size = new System.Drawing.Size(56, 19);
            this.txtBMI.TabIndex = 18;
            this.txtBMI.UnderlineYOffset = 0;
            // 
            // lblWeight
            // 
            this.lblWeight.AssociatedLabel = null;
            this.lblWeight.AutoSize = true;
            this.lblWeight.IsDataLabel = false;
            this.lblWeight.Location = new System.Drawing.Point(209, 57);
            this.lblWeight.Name = "lblWeight";
            this.lblWeight.Required = false;
            this.lblWeight.Size = new System.Drawing.Size(44, 13);
            this.lblWeight.TabIndex = 14;
            this.lblWeight.Text = "Weight:";
            // 
            // txtWeight
            // 
            this.txtWeight.AllowNegative = false;
            this.txtWeight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtWeight.AssociatedLabel = this.lblWeight;
            this.txtWeight.ForceDecimals = false;
            this.txtWeight.HiddenText = "";
            this.txtWeight.IsDirty = false;
            this.txtWeight.Location = new System.Drawing.Point(254, 54);
            this.txtWeight.MaxValue = 2147483647D;
            this.txtWeight.MinValue = 0D;
            this.txtWeight.Name = "txtWeight";
            this.txtWeight.NumberOfDecimalDigits = 2;
            this.txtWeight.NumericTextBoxType = NNumericTextBox.NumType.Integer;
            this.txtWeight.Required = false;
            this.txtWeight.ShowCutCopyPasteContextMenu = false;
            this.txtWeight.Size = new System.Drawing.Size(57, 19);
            this.txtWeight.TabIndex = 15;
            this.txtWeight.UnderlineYOffset = 0;
            this.txtWeight.Leave += new System.EventHandler(this.BMI_Leave);
            // 
            // txtHeightFt
            // 
            this.txtHeightFt.AllowNegative = false;
            this.txtHeightFt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtHeightFt.AssociatedLabel = this.lblHeight;
            this.txtHeightFt.ForceDecimals = false;
            this.txtHeightFt.HiddenText = "";
            this.txtHeightFt.IsDirty = false;
            this.txtHeightFt.Location = new System.Drawing.Point(254, 29);
            this.txtHeightFt.MaxValue = 2147483647D;
            this.txtHeightFt.MinValue = 0D;
            this.txtHeightFt.Name = "txtHeightFt";
            this.txtHeightFt.NumberOfDecimalDigits = 2;
            this.txtHeightFt.NumericTextBoxType = NNumericTextBox.NumType.Integer;
            this.txtHeightFt.Required = false;
            this.txtHeightFt.ShowCutCopyPasteContextMenu = false;
            this.txtHeightFt.Size = new System.Drawing.Size(32, 19);
            this.txtHeightFt.TabIndex = 10;
            this.txtHeightFt.UnderlineYOffset = 0;
            this.txtHeightFt.Leave += new System.EventHandler(this.BMI_Leave);
            // 
            // lblBMI
            // 
            this.lblBMI.AssociatedLabel = null;
            this.lblBMI.AutoSize = true;
            this.lblBMI.IsDataLabel = false;
            this.lblBMI.Location = new System.Drawing.Point(209, 83);
            this.lblBMI.Name = "lblBMI";
            this.lblBMI.Required = false;
            this.lblBMI.Size = new System.Drawing.Size(29, 13);
            this.lblBMI.TabIndex = 17;
            this.lblBMI.Text = "BMI:";
            // 
            // lblSeparator
            // 
            this.lblSeparator.AssociatedLabel = null;
            this.lblSeparator.AutoSize = true;
            this.lblSeparator.IsDataLabel = false;
            this.lblSeparator.Location = new System.Drawing.Point(153, 78);
            this.lblSeparator.Name = "lblSeparator";
            this.lblSeparator.Required = false;
            this.lblSeparator.Size = new System.Drawing.Size(12, 13);
            this.lblSeparator.TabIndex = 7;
            this.lblSeparator.Text = "/";
            // 
            // txtBPMax
            // 
            this.txtBPMax.AllowNegative = false;
            this.txtBPMax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBPMax.AssociatedLabel = this.lblBP;
            this.txtBPMax.ForceDecimals = false;
            this.txtBPMax.HiddenText = "";
            this.txtBPMax.IsDirty = false;
            this.txtBPMax.Location = new System.Drawing.Point(119, 80);
            this.txtBPMax.MaxValue = 2147483647D;
            this.txtBPMax.MinValue = 0D;
            this.txtBPMax.Name = "txtBPMax";
            this.txtBPMax.NumberOfDecimalDigits = 2;
            this.txtBPMax.NumericTextBoxType = NNumericTextBox.NumType.Integer;
            this.txtBPMax.Required = false;
            this.txtBPMax.ShowCutCopyPasteContextMenu = false;
            this.txtBPMax.Size = new System.Drawing.Size(32, 19);
            this.txtBPMax.TabIndex = 6;
            this.txtBPMax.UnderlineYOffset = 0;
            // 
            // lblBP
            // 
            this.lblBP.AssociatedLabel = null;
            this.lblBP.AutoSize = true;
            this.lblBP.IsDataLabel = false;
            this.lblBP.Location = new System.Drawing.Point(6, 83);
            this.lblBP.Name = "lblBP";
            this.lblBP.Required = false;
            this.lblBP.Size = new System.Drawing.Size(81, 13);
            this.lblBP.TabIndex = 5;
            this.lblBP.Text = "Blood Pressure:";
            // 
            // txtBPMin
            // 
            this.txtBPMin.AllowNegative = false;
            this.txtBPMin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBPMin.AssociatedLabel = this.lblBP;
            this.txtBPMin.ForceDecimals = false;
            this.txtBPMin.HiddenText = "";
            this.txtBPMin.IsDirty = false;
            this.txtBPMin.Location = new System.Drawing.Point(171, 80);
            this.txtBPMin.MaxValue = 2147483647D;
            this.txtBPMin.MinValue = 0D;
            this.txtBPMin.Name = "txtBPMin";
            this.txtBPMin.NumberOfDecimalDigits = 2;
            this.txtBPMin.NumericTextBoxType = NNumericTextBox.NumType.Integer;
            this.txtBPMin.Required = false;
            this.txtBPMin.ShowCutCopyPasteContextMenu = false;
            this.txtBPMin.Size = new System.Drawing.Size(32, 19);
            this.txtBPMin.TabIndex = 8;
            this.txtBPMin.UnderlineYOffset = 0;
            // 
            // txtRespiratory
            // 
            this.txtRespiratory.AllowNegative = false;
            this.txtRespiratory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRespiratory.AssociatedLabel = this.lblRPM;
            this.txtRespiratory.ForceDecimals = false;
            this.txtRespiratory.HiddenText = "";
            this.txtRespiratory.IsDirty = false;
            this.txtRespiratory.Location = new System.Drawing.Point(119, 54);
            this.txtRespiratory.MaxValue = 2147483647D;
            this.txtRespiratory.MinValue = 0D;
            this.txtRespiratory.Name = "txtRespiratory";
            this.txtRespiratory.NumberOfDecimalDigits = 2;
            this.txtRespiratory.NumericTextBoxType = NNumericTextBox.NumType.Integer;
            this.txtRespiratory.Required = false;
            this.txtRespiratory.ShowCutCopyPasteContextMenu = false;
            this.txtRespiratory.Size = new System.Drawing.Size(84, 19);
            this.txtRespiratory.TabIndex = 4;
            this.txtRespiratory.UnderlineYOffset = 0;
            // 
            // lblRPM
            // 
            this.lblRPM.AssociatedLabel = null;
            this.lblRPM.AutoSize = true;
            this.lblRPM.IsDataLabel = false;
            this.lblRPM.Location = new System.Drawing.Point(6, 57);
            this.lblRPM.Name = "lblRPM";
            this.lblRPM.Required = false;
            this.lblRPM.Size = new System.Drawing.Size(96, 13);
            this.lblRPM.TabIndex = 3;
            this.lblRPM.Text = "Respiratory (RPM):";
            // 
            // txtPulseRate
            // 
            this.txtPulseRate.AllowNegative = false;
            this.txtPulseRate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPulseRate.AssociatedLabel = this.lblBPM;
            this.txtPulseRate.ForceDecimals = false;
            this.txtPulseRate.HiddenText = "";
            this.txtPulseRate.IsDirty = false;
            this.txtPulseRate.Location = new System.Drawing.Point(119, 29);
            this.txtPulseRate.MaxValue = 2147483647D;
            this.txtPulseRate.MinValue = 0D;
            this.txtPulseRate.Name = "txtPulseRate";
            this.txtPulseRate.NumberOfDecimalDigits = 2;
            this.txtPulseRate.NumericTextBoxType = NNumericTextBox.NumType.Integer;
            this.txtPulseRate.Required = false;
            this.txtPulseRate.ShowCutCopyPasteContextMenu = false;
            this.txtPulseRate.Size = new System.Drawing.Size(84, 19);
            this.txtPulseRate.TabIndex = 2;
            this.txtPulseRate.UnderlineYOffset = 0;
            // 
            // lblBPM
            // 
            this.lblBPM.AssociatedLabel = null;
            this.lblBPM.AutoSize = true;
            this.lblBPM.IsDataLabel = false;
            this.lblBPM.Location = new System.Drawing.Point(6, 32);
            this.lblBPM.Name = "lblBPM";
            this.lblBPM.Required = false;
            this.lblBPM.Size = new System.Drawing.Size(94, 13);
            this.lblBPM.TabIndex = 1;
            this.lblBPM.Text = "Pulse Rate (BPM):";
            // 
            // lblVitals
            // 
            this.lblVitals.AssociatedLabel = null;
            this.lblVitals.AutoSize = true;
            this.lblVitals.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(157)))), ((int)(((byte)(229)))));
            this.lblVitals.IsDataLabel = false;
            this.lblVitals.Location = new System.Drawing.Point(6, 0);
            this.lblVitals.Name = "lblVitals";
            this.lblVitals.Required = false;
            this.lblVitals.Size = new System.Drawing.Size(32, 13);
            this.lblVitals.TabIndex = 0;
            this.lblVitals.Text = "Vitals";
            // 
            // lblOtherResults
            // 
            this.lblOtherResults.AssociatedLabel = null;
            this.lblOtherResults.AutoSize = true;
            this.lblOtherResults.IsDataLabel = false;
            this.lblOtherResults.Location = new System.Drawing.Point(3, 149);
            this.lblOtherResults.Name = "lblOtherResults";
            this.lblOtherResults.Required = false;
            this.lblOtherResults.Size = new System.Drawing.Size(74, 13);
            this.lblOtherResults.TabIndex = 9;
            this.lblOtherResults.Text = "Other Results:";
            // 
            // txtComments
            // 
            this.txtComments.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtComments.AssociatedLabel = null;
            this.txtComments.HiddenText = "";
            this.txtComments.IsDirty = false;
            this.txtComments.Location = new System.Drawing.Point(94, 238);
            this.txtComments.Multiline = true;
            this.txtComments.Name = "txtComments";
            this.txtComments.Required = false;
            this.txtComments.ShowCutCopyPasteContextMenu = false;
            this.txtComments.Size = new System.Drawing.Size(666, 20);
            this.txtComments.TabIndex = 15;
            this.txtComments.TextBoxType = NSimpleTextBox.Type.All;
            this.txtComments.UnderlineYOffset = 0;
            // 
            // lblAdditionalComments
            // 
            this.lblAdditionalComments.AssociatedLabel = null;
            this.lblAdditionalComments.AutoSize = true;
            this.lblAdditionalComments.IsDataLabel = false;
            this.lblAdditionalComments.Location = new System.Drawing.Point(3, 241);
            this.lblAdditionalComments.Name = "lblAdditionalComments";
            this.lblAdditionalComments.Required = false;
            this.lblAdditionalComments.Size = new System.Drawing.Size(59, 13);
            this.lblAdditionalComments.TabIndex = 14;
            this.lblAdditionalComments.Text = "Comments:";
            // 
            // lblScreeningDate
            // 
            this.lblScreeningDate.AssociatedLabel = null;
            this.lblScreeningDate.AutoSize = true;
            this.lblScreeningDate.IsDataLabel = false;
            this.lblScreeningDate.Location = new System.Drawing.Point(2, 9);
            this.lblScreeningDate.Name = "lblScreeningDate";
            this.lblScreeningDate.Required = false;
            this.lblScreeningDate.Size = new System.Drawing.Size(84, 13);
            this.lblScreeningDate.TabIndex = 0;
            this.lblScreeningDate.Text = "Screening Date:";
            // 
            // dteScreeningDate
            // 
            this.dteScreeningDate.AssociatedLabel = this.lblScreeningDate;
            this.dteScreeningDate.BindableValue = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            // 
            // 
            // 
            this.dteScreeningDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteScreeningDate.DropDownCalendar.Name = "";
            this.dteScreeningDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteScreeningDate.DropDownCalendar.TabIndex = 0;
            this.dteScreeningDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Dropdown;
            this.dteScreeningDate.IsDirty = false;
            this.dteScreeningDate.Location = new System.Drawing.Point(94, 6);
            this.dteScreeningDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteScreeningDate.Name = "dteScreeningDate";
            this.dteScreeningDate.Nullable = true;
            this.dteScreeningDate.NullButtonText = "Clear";
            this.dteScreeningDate.Required = true;
            this.dteScreeningDate.ShowNullButton = true;
            this.dteScreeningDate.Size = new System.Drawing.Size(85, 20);
            this.dteScreeningDate.TabIndex = 0;
            this.dteScreeningDate.Value = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            // 
            // pnlNewEditDelete
            // 
            this.pnlNewEditDelete.AssociatedLabel = null;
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
            this.pnlNewEditDelete.Location = new System.Drawing.Point(8, 135);
            this.pnlNewEditDelete.Name = "pnlNewEditDelete";
            this.pnlNewEditDelete.Required = false;
            this.pnlNewEditDelete.Size = new System.Drawing.Size(768, 40);
            this.pnlNewEditDelete.TabIndex = 0;
            this.pnlNewEditDelete.WidthFactor = 1;
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.AssociatedLabel = null;
            this.btnPrint.AssociatedMenuName = null;
            this.btnPrint.ButtonFunction = NButton.ButtonType.Print;
            this.btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnPrint.Location = new System.Drawing.Point(693, 8);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Required = false;
            this.btnPrint.Size = new System.Drawing.Size(75, 23);
            this.btnPrint.TabIndex = 3;
            this.btnPrint.Text = "&Print";
            // 
            // btnDelete
            // 
            this.btnDelete.AssociatedLabel = null;
            this.btnDelete.AssociatedMenuName = null;
            this.btnDelete.BackColor = System.Drawing.Color.Transparent;
            this.btnDelete.ButtonFunction = NButton.ButtonType.Delete;
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDelete.Location = new System.Drawing.Point(160, 8);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Required = false;
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.AssociatedLabel = null;
            this.btnEdit.AssociatedMenuName = null;
            this.btnEdit.BackColor = System.Drawing.Color.Transparent;
            this.btnEdit.ButtonFunction = NButton.ButtonType.Edit;
            this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEdit.Location = new System.Drawing.Point(80, 8);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Required = false;
            this.btnEdit.Size = new System.Drawing.Size(75, 23);
            this.btnEdit.TabIndex = 1;
            this.btnEdit.Text = "&Edit";
            this.btnEdit.UseVisualStyleBackColor = false;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnNew
            // 
            this.btnNew.AssociatedLabel = null;
            this.btnNew.AssociatedMenuName = null;
            this.btnNew.BackColor = System.Drawing.Color.Transparent;
            this.btnNew.ButtonFunction = NButton.ButtonType.Add;
            this.btnNew.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnNew.Location = new System.Drawing.Point(0, 8);
            this.btnNew.Name = "btnNew";
            this.btnNew.Required = false;
            this.btnNew.Size = new System.Drawing.Size(75, 23);
            this.btnNew.TabIndex = 0;
            this.btnNew.Text = "&New";
            this.btnNew.UseVisualStyleBackColor = false;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // pnlGrid
            // 
            this.pnlGrid.AssociatedLabel = null;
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
            this.pnlGrid.Required = false;
            this.pnlGrid.Size = new System.Drawing.Size(768, 127);
            this.pnlGrid.TabIndex = 0;
            this.pnlGrid.WidthFactor = 1;
            // 
            // grdDetails
            // 
            this.grdDetails.AllowCellNavigation = false;
            this.grdDetails.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdDetails.DataRowTemplate = this.dataRowTemplate1;
            this.grdDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdDetails.FixedColumnSplitter.Visible = false;
            this.grdDetails.FixedHeaderRows.Add(this.groupByRow1);
            this.grdDetails.FixedHeaderRows.Add(this.columnManagerRow1);
            this.grdDetails.Location = new System.Drawing.Point(0, 24);
            this.grdDetails.Name = "grdDetails";
            this.grdDetails.ReadOnly = true;
            this.grdDetails.RowSelectorPane.Visible = false;
            this.grdDetails.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.grdDetails.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdDetails.Size = new System.Drawing.Size(768, 103);
            this.grdDetails.TabIndex = 0;
            this.grdDetails.UIStyle = Xceed.UI.UIStyle.VisualStudio2005;
            this.grdDetails.SelectedRowsChanged += new System.EventHandler(this.grdDetails_SelectedRowsChanged);
            // 
            // pnlTop
            // 
            this.pnlTop.AssociatedLabel = null;
            this.pnlTop.BackColor = System.Drawing.Color.Transparent;
            this.pnlTop.CanGrowHorizontally = true;
            this.pnlTop.CanGrowVertically = false;
            this.pnlTop.Controls.Add(this.chkShowGroupByRow);
            this.pnlTop.Controls.Add(this.txtBaseCompanyID);
            this.pnlTop.Controls.Add(this.txtBaseSiteID);
            this.pnlTop.Controls.Add(this.txtBaseUserID);
            this.pnlTop.Controls.Add(this.txtBasePatientID);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.FixedHeight = 0;
            this.pnlTop.FixedWidth = 0;
            this.pnlTop.HeightFactor = 1;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Required = false;
            this.pnlTop.Size = new System.Drawing.Size(768, 24);
            this.pnlTop.TabIndex = 0;
            this.pnlTop.WidthFactor = 1;
            // 
            // chkShowGroupByRow
            // 
            this.chkShowGroupByRow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkShowGroupByRow.AssociatedLabel = null;
            this.chkShowGroupByRow.IsDirty = false;
            this.chkShowGroupByRow.Location = new System.Drawing.Point(605, 5);
            this.chkShowGroupByRow.Name = "chkShowGroupByRow";
            this.chkShowGroupByRow.Required = false;
            this.chkShowGroupByRow.Size = new System.Drawing.Size(164, 18);
            this.chkShowGroupByRow.TabIndex = 0;
            this.chkShowGroupByRow.Text = "Show the Group By Section";
            this.chkShowGroupByRow.Visible = false;
            // 
            // txtBaseCompanyID
            // 
            this.txtBaseCompanyID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBaseCompanyID.Location = new System.Drawing.Point(250, 27);
            this.txtBaseCompanyID.Name = "txtBaseCompanyID";
            this.txtBaseCompanyID.Size = new System.Drawing.Size(17, 20);
            this.txtBaseCompanyID.TabIndex = 1;
            // 
            // txtBaseSiteID
            // 
            this.txtBaseSiteID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBaseSiteID.Location = new System.Drawing.Point(270, 27);
            this.txtBaseSiteID.Name = "txtBaseSiteID";
            this.txtBaseSiteID.Size = new System.Drawing.Size(17, 20);
            this.txtBaseSiteID.TabIndex = 0;
            // 
            // txtBaseUserID
            // 
            this.txtBaseUserID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBaseUserID.Location = new System.Drawing.Point(289, 27);
            this.txtBaseUserID.Name = "txtBaseUserID";
            this.txtBaseUserID.Size = new System.Drawing.Size(17, 20);
            this.txtBaseUserID.TabIndex = 3;
            // 
            // txtBasePatientID
            // 
            this.txtBasePatientID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBasePatientID.Location = new System.Drawing.Point(308, 27);
            this.txtBasePatientID.Name = "txtBasePatientID";
            this.txtBasePatientID.Size = new System.Drawing.Size(17, 20);
            this.txtBasePatientID.TabIndex = 55;
            // 
            // HealthScreen
            // 
            this.Name = "HealthScreen";
            this.pnlMain.ResumeLayout(false);
            this.pnlEnterCancel.ResumeLayout(false);
            this.pnlDetails.ResumeLayout(false);
            this.pnlDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdOtherResults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow3)).EndInit();
            this.grpVitals.ResumeLayout(false);
            this.grpVitals.PerformLayout();
            this.pnlNewEditDelete.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
