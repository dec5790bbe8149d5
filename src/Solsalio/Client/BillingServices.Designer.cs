namespace Solsalio.Client
{
    partial class BillingServices
    {

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            PureComponents.NicePanel.ContainerImage containerImage1 = new PureComponents.NicePanel.ContainerImage();
            PureComponents.NicePanel.HeaderImage headerImage1 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.HeaderImage footerImage1 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.PanelStyle panelStyle1 = new PureComponents.NicePanel.PanelStyle();
            PureComponents.NicePanel.ContainerStyle containerStyle1 = new PureComponents.NicePanel.ContainerStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle1 = new PureComponents.NicePanel.PanelHeaderStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle2 = new PureComponents.NicePanel.PanelHeaderStyle();
            this.pnlNewEditDelete = new Tortara.Framework.Controls.NPanel();
            this.btnLinkService = new Tortara.Framework.Controls.NButton();
            this.btnClone = new Tortara.Framework.Controls.NButton();
            this.btnMore = new Tortara.Framework.Controls.NButton();
            this.btnDelete = new Tortara.Framework.Controls.NButton();
            this.btnEdit = new Tortara.Framework.Controls.NButton();
            this.btnNew = new Tortara.Framework.Controls.NButton();
            this.btnPrint = new Tortara.Framework.Controls.NButton();
            this.pnlDetails = new Tortara.Framework.Controls.NNicePanel();
            this.txtRevenueCode = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblModifier = new Tortara.Framework.Controls.NLabel();
            this.lblRevenueCode = new Tortara.Framework.Controls.NLabel();
            this.btnNewServiceTypes = new Tortara.Framework.Controls.NButton();
            this.gbDxCode = new Tortara.Framework.Controls.NGroupBox();
            this.rbICD10 = new Tortara.Framework.Controls.NRadioButton();
            this.rbICD9 = new Tortara.Framework.Controls.NRadioButton();
            this.cboDiagnosisCode = new Tortara.Framework.Controls.NStandardCombo();
            this.txtLineNote = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblProcedureCode = new Tortara.Framework.Controls.NLabel();
            this.lblNote = new Tortara.Framework.Controls.NLabel();
            this.cboNoteQualifier = new Tortara.Framework.Controls.NStandardCombo();
            this.lblRenderingProviders = new Tortara.Framework.Controls.NLabel();
            this.lblNoteQualifier = new Tortara.Framework.Controls.NLabel();
            this.cboSrvFacility = new Tortara.Framework.Controls.NStandardCombo();
            this.lblSrvFacility = new Tortara.Framework.Controls.NLabel();
            this.cboSrvLinePolicy = new Tortara.Framework.Controls.NStandardCombo();
            this.lblSrvLinePolicy = new Tortara.Framework.Controls.NLabel();
            this.lblPerVisitCopay = new Tortara.Framework.Controls.NLabel();
            this.chkPerVisitCopay = new Tortara.Framework.Controls.NCheckBox();
            this.txtServiceName = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblName = new Tortara.Framework.Controls.NLabel();
            this.nudMonthlyChargeDay = new Tortara.Framework.Controls.NNumericUpDown();
            this.lblChargeDay = new Tortara.Framework.Controls.NLabel();
            this.nLabel5 = new Tortara.Framework.Controls.NLabel();
            this.cboChargeOption = new Tortara.Framework.Controls.NStandardCombo();
            this.lblChargeOption = new Tortara.Framework.Controls.NLabel();
            this.txtModifier = new Tortara.Framework.Controls.NSimpleTextBox();
            this.dteEffectiveTo = new Tortara.Framework.Controls.NJanusCalendar();
            this.lblEffectiveTo = new Tortara.Framework.Controls.NLabel();
            this.dteEffectiveOn = new Tortara.Framework.Controls.NJanusCalendar();
            this.lblEffectiveOn = new Tortara.Framework.Controls.NLabel();
            this.chkIncludePtResponsibility = new Tortara.Framework.Controls.NCheckBox();
            this.cboWeeklyChargeDay = new Tortara.Framework.Controls.NStandardCombo();
            this.ntxtCopayAmt = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblCopay = new Tortara.Framework.Controls.NLabel();
            this.ntxtPatientRate = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblPatientRate = new Tortara.Framework.Controls.NLabel();
            this.cboThirdPartyProviders = new Tortara.Framework.Controls.NStandardCombo();
            this.cboRenderingProviderType = new Tortara.Framework.Controls.NStandardCombo();
            this.lblProviderType = new Tortara.Framework.Controls.NLabel();
            this.ntxtPayerRate = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblRate = new Tortara.Framework.Controls.NLabel();
            this.txtProcedureCode = new Tortara.Framework.Controls.NSimpleTextBox();
            this.cboServiceType = new Tortara.Framework.Controls.NStandardCombo();
            this.lblServiceType = new Tortara.Framework.Controls.NLabel();
            this.cboBillableService = new Tortara.Framework.Controls.NStandardCombo();
            this.lblBillableService = new Tortara.Framework.Controls.NLabel();
            this.cboBillingPayer = new Tortara.Framework.Controls.NStandardCombo();
            this.lblBillingPayer = new Tortara.Framework.Controls.NLabel();
            this.lblDiagnosisCode = new Tortara.Framework.Controls.NLabel();
            this.pnlEnterCancel = new Tortara.Framework.Controls.NPanel();
            this.lblMode = new Tortara.Framework.Controls.NLabel();
            this.lblRequired = new Tortara.Framework.Controls.NLabel();
            this.btnCancel = new Tortara.Framework.Controls.NButton();
            this.btnSave = new Tortara.Framework.Controls.NButton();
            this.pnlGrid = new Tortara.Framework.Controls.NPanel();
            this.grdDetails = new Tortara.Framework.Controls.NGrid();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.pnlTop = new Tortara.Framework.Controls.NPanel();
            this.lblBillableServiceFilter = new Tortara.Framework.Controls.NLabel();
            this.cboBillableServiceFilter = new Tortara.Framework.Controls.NStandardCombo();
            this.lblServiceTypeFilter = new Tortara.Framework.Controls.NLabel();
            this.lblPayerNameFilter = new Tortara.Framework.Controls.NLabel();
            this.chkCurrentServices = new Tortara.Framework.Controls.NCheckBox();
            this.cboServiceTypeFilter = new Tortara.Framework.Controls.NStandardCombo();
            this.cboPayerNameFilter = new Tortara.Framework.Controls.NStandardCombo();
            this.pnlMain.SuspendLayout();
            this.pnlNewEditDelete.SuspendLayout();
            this.pnlDetails.SuspendLayout();
            this.gbDxCode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMonthlyChargeDay)).BeginInit();
            this.pnlEnterCancel.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlLeftSizable
            // 
            this.pnlLeftSizable.Size = new System.Drawing.Size(1, 498);
            // 
            // pnlRightSizable
            // 
            this.pnlRightSizable.Size = new System.Drawing.Size(1, 498);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlNewEditDelete);
            this.pnlMain.Controls.Add(this.pnlDetails);
            this.pnlMain.Controls.Add(this.pnlEnterCancel);
            this.pnlMain.Controls.Add(this.pnlGrid);
            this.pnlMain.Padding = new System.Windows.Forms.Padding(8, 8, 8, 0);
            this.pnlMain.Size = new System.Drawing.Size(786, 498);
            // 
            // pnlBottomSizable
            // 
            this.pnlBottomSizable.Location = new System.Drawing.Point(0, 499);
            // 
            // pnlNewEditDelete
            // 
            this.pnlNewEditDelete.AssociatedLabel = null;
            this.pnlNewEditDelete.BackColor = System.Drawing.Color.Transparent;
            this.pnlNewEditDelete.CanGrowHorizontally = false;
            this.pnlNewEditDelete.CanGrowVertically = false;
            this.pnlNewEditDelete.Controls.Add(this.btnLinkService);
            this.pnlNewEditDelete.Controls.Add(this.btnClone);
            this.pnlNewEditDelete.Controls.Add(this.btnMore);
            this.pnlNewEditDelete.Controls.Add(this.btnDelete);
            this.pnlNewEditDelete.Controls.Add(this.btnEdit);
            this.pnlNewEditDelete.Controls.Add(this.btnNew);
            this.pnlNewEditDelete.Controls.Add(this.btnPrint);
            this.pnlNewEditDelete.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlNewEditDelete.FixedHeight = 0D;
            this.pnlNewEditDelete.FixedWidth = 0D;
            this.pnlNewEditDelete.HeightFactor = 1;
            this.pnlNewEditDelete.Location = new System.Drawing.Point(8, 203);
            this.pnlNewEditDelete.Name = "pnlNewEditDelete";
            this.pnlNewEditDelete.Required = false;
            this.pnlNewEditDelete.Size = new System.Drawing.Size(768, 29);
            this.pnlNewEditDelete.TabIndex = 17;
            this.pnlNewEditDelete.WidthFactor = 1;
            // 
            // btnLinkService
            // 
            this.btnLinkService.AssociatedLabel = null;
            this.btnLinkService.AssociatedMenuName = null;
            this.btnLinkService.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Save;
            this.btnLinkService.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnLinkService.Location = new System.Drawing.Point(324, 1);
            this.btnLinkService.Name = "btnLinkService";
            this.btnLinkService.Required = false;
            this.btnLinkService.Size = new System.Drawing.Size(75, 23);
            this.btnLinkService.TabIndex = 11;
            this.btnLinkService.Text = "L&ink";
            this.btnLinkService.Click += new System.EventHandler(this.btnLinkService_Click);
            // 
            // btnClone
            // 
            this.btnClone.AssociatedLabel = null;
            this.btnClone.AssociatedMenuName = null;
            this.btnClone.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Save;
            this.btnClone.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClone.Location = new System.Drawing.Point(243, 1);
            this.btnClone.Name = "btnClone";
            this.btnClone.Required = false;
            this.btnClone.Size = new System.Drawing.Size(75, 23);
            this.btnClone.TabIndex = 8;
            this.btnClone.Text = "C&lone";
            this.btnClone.Click += new System.EventHandler(this.btnClone_Click);
            // 
            // btnMore
            // 
            this.btnMore.AssociatedLabel = null;
            this.btnMore.AssociatedMenuName = null;
            this.btnMore.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
            this.btnMore.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnMore.Location = new System.Drawing.Point(611, 1);
            this.btnMore.Name = "btnMore";
            this.btnMore.Required = false;
            this.btnMore.Size = new System.Drawing.Size(75, 23);
            this.btnMore.TabIndex = 9;
            this.btnMore.Text = "&More...";
            this.btnMore.UseVisualStyleBackColor = true;
            this.btnMore.Click += new System.EventHandler(this.btnMore_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.AssociatedLabel = null;
            this.btnDelete.AssociatedMenuName = null;
            this.btnDelete.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Save;
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDelete.Location = new System.Drawing.Point(162, 1);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Required = false;
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 7;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.AssociatedLabel = null;
            this.btnEdit.AssociatedMenuName = null;
            this.btnEdit.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Save;
            this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEdit.Location = new System.Drawing.Point(81, 1);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Required = false;
            this.btnEdit.Size = new System.Drawing.Size(75, 23);
            this.btnEdit.TabIndex = 6;
            this.btnEdit.Text = "&Edit";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnNew
            // 
            this.btnNew.AssociatedLabel = null;
            this.btnNew.AssociatedMenuName = null;
            this.btnNew.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Save;
            this.btnNew.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnNew.Location = new System.Drawing.Point(0, 1);
            this.btnNew.Name = "btnNew";
            this.btnNew.Required = false;
            this.btnNew.Size = new System.Drawing.Size(75, 23);
            this.btnNew.TabIndex = 5;
            this.btnNew.Text = "&New";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.AssociatedLabel = null;
            this.btnPrint.AssociatedMenuName = null;
            this.btnPrint.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Save;
            this.btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnPrint.Location = new System.Drawing.Point(692, 1);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Required = false;
            this.btnPrint.Size = new System.Drawing.Size(75, 23);
            this.btnPrint.TabIndex = 10;
            this.btnPrint.Text = "&Print";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // pnlDetails
            // 
            this.pnlDetails.AssociatedLabel = null;
            this.pnlDetails.BackColor = System.Drawing.Color.AliceBlue;
            this.pnlDetails.CanGrowHorizontally = false;
            this.pnlDetails.CanGrowVertically = false;
            containerImage1.Alignment = System.Drawing.ContentAlignment.BottomRight;
            containerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            containerImage1.Image = null;
            containerImage1.Size = PureComponents.NicePanel.ContainerImageSize.Maximum;
            containerImage1.Transparency = 50;
            this.pnlDetails.ContainerImage = containerImage1;
            this.pnlDetails.Controls.Add(this.txtRevenueCode);
            this.pnlDetails.Controls.Add(this.lblRevenueCode);
            this.pnlDetails.Controls.Add(this.btnNewServiceTypes);
            this.pnlDetails.Controls.Add(this.gbDxCode);
            this.pnlDetails.Controls.Add(this.txtLineNote);
            this.pnlDetails.Controls.Add(this.lblNote);
            this.pnlDetails.Controls.Add(this.cboNoteQualifier);
            this.pnlDetails.Controls.Add(this.lblNoteQualifier);
            this.pnlDetails.Controls.Add(this.cboSrvFacility);
            this.pnlDetails.Controls.Add(this.lblSrvFacility);
            this.pnlDetails.Controls.Add(this.cboSrvLinePolicy);
            this.pnlDetails.Controls.Add(this.lblSrvLinePolicy);
            this.pnlDetails.Controls.Add(this.lblPerVisitCopay);
            this.pnlDetails.Controls.Add(this.chkPerVisitCopay);
            this.pnlDetails.Controls.Add(this.txtServiceName);
            this.pnlDetails.Controls.Add(this.lblName);
            this.pnlDetails.Controls.Add(this.nudMonthlyChargeDay);
            this.pnlDetails.Controls.Add(this.nLabel5);
            this.pnlDetails.Controls.Add(this.lblChargeDay);
            this.pnlDetails.Controls.Add(this.cboChargeOption);
            this.pnlDetails.Controls.Add(this.txtModifier);
            this.pnlDetails.Controls.Add(this.lblModifier);
            this.pnlDetails.Controls.Add(this.lblChargeOption);
            this.pnlDetails.Controls.Add(this.dteEffectiveTo);
            this.pnlDetails.Controls.Add(this.dteEffectiveOn);
            this.pnlDetails.Controls.Add(this.lblEffectiveTo);
            this.pnlDetails.Controls.Add(this.lblEffectiveOn);
            this.pnlDetails.Controls.Add(this.chkIncludePtResponsibility);
            this.pnlDetails.Controls.Add(this.cboWeeklyChargeDay);
            this.pnlDetails.Controls.Add(this.ntxtCopayAmt);
            this.pnlDetails.Controls.Add(this.lblCopay);
            this.pnlDetails.Controls.Add(this.ntxtPatientRate);
            this.pnlDetails.Controls.Add(this.lblPatientRate);
            this.pnlDetails.Controls.Add(this.cboThirdPartyProviders);
            this.pnlDetails.Controls.Add(this.lblRenderingProviders);
            this.pnlDetails.Controls.Add(this.cboRenderingProviderType);
            this.pnlDetails.Controls.Add(this.lblProviderType);
            this.pnlDetails.Controls.Add(this.ntxtPayerRate);
            this.pnlDetails.Controls.Add(this.lblRate);
            this.pnlDetails.Controls.Add(this.txtProcedureCode);
            this.pnlDetails.Controls.Add(this.lblProcedureCode);
            this.pnlDetails.Controls.Add(this.cboServiceType);
            this.pnlDetails.Controls.Add(this.lblServiceType);
            this.pnlDetails.Controls.Add(this.cboBillableService);
            this.pnlDetails.Controls.Add(this.lblBillableService);
            this.pnlDetails.Controls.Add(this.cboBillingPayer);
            this.pnlDetails.Controls.Add(this.lblBillingPayer);
            this.pnlDetails.Controls.Add(this.lblDiagnosisCode);
            this.pnlDetails.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlDetails.FixedHeight = 0D;
            this.pnlDetails.FixedWidth = 0D;
            headerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            headerImage1.Image = null;
            this.pnlDetails.FooterImage = headerImage1;
            this.pnlDetails.FooterText = "PureComponents NicePanel for .NET WinForms V1.0.";
            this.pnlDetails.FooterVisible = false;
            this.pnlDetails.ForeColor = System.Drawing.Color.Black;
            footerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.Stripes5;
            footerImage1.Image = null;
            this.pnlDetails.HeaderImage = footerImage1;
            this.pnlDetails.HeaderText = "";
            this.pnlDetails.HeaderVisible = false;
            this.pnlDetails.HeightFactor = 0.33D;
            this.pnlDetails.IsExpanded = true;
            this.pnlDetails.Location = new System.Drawing.Point(8, 232);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.OriginalFooterVisible = false;
            this.pnlDetails.OriginalHeight = 0;
            this.pnlDetails.Padding = new System.Windows.Forms.Padding(8, 8, 8, 0);
            this.pnlDetails.Required = false;
            this.pnlDetails.Size = new System.Drawing.Size(768, 221);
            containerStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(162)))), ((int)(((byte)(231)))));
            containerStyle1.BaseColor = System.Drawing.Color.AliceBlue;
            containerStyle1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
            containerStyle1.BorderStyle = PureComponents.NicePanel.BorderStyle.Solid;
            containerStyle1.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Left;
            containerStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(117)))), ((int)(((byte)(214)))));
            containerStyle1.FillStyle = PureComponents.NicePanel.FillStyle.DiagonalForward;
            containerStyle1.FlashItemBackColor = System.Drawing.Color.Red;
            containerStyle1.FocusItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            containerStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            containerStyle1.ForeColor = System.Drawing.Color.Black;
            containerStyle1.Shape = PureComponents.NicePanel.Shape.Rounded;
            panelStyle1.ContainerStyle = containerStyle1;
            panelHeaderStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle1.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle1.FillStyle = PureComponents.NicePanel.FillStyle.GradientDown;
            panelHeaderStyle1.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle1.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle1.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            panelHeaderStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(198)))), ((int)(((byte)(237)))));
            panelHeaderStyle1.Size = PureComponents.NicePanel.PanelHeaderSize.NonSizeable;
            panelStyle1.FooterStyle = panelHeaderStyle1;
            panelHeaderStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle2.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle2.FillStyle = PureComponents.NicePanel.FillStyle.GradientUp;
            panelHeaderStyle2.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle2.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle2.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            panelHeaderStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(251)))));
            panelHeaderStyle2.Size = PureComponents.NicePanel.PanelHeaderSize.Largest;
            panelStyle1.HeaderStyle = panelHeaderStyle2;
            this.pnlDetails.Style = panelStyle1;
            this.pnlDetails.TabIndex = 0;
            this.pnlDetails.TabStop = false;
            this.pnlDetails.WidthFactor = 1;
            // 
            // txtRevenueCode
            // 
            this.txtRevenueCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRevenueCode.AssociatedLabel = this.lblModifier;
            this.txtRevenueCode.HiddenText = "";
            this.txtRevenueCode.IsDirty = false;
            this.txtRevenueCode.Location = new System.Drawing.Point(632, 84);
            this.txtRevenueCode.Name = "txtRevenueCode";
            this.txtRevenueCode.Required = false;
            this.txtRevenueCode.ShowCutCopyPasteContextMenu = false;
            this.txtRevenueCode.Size = new System.Drawing.Size(121, 19);
            this.txtRevenueCode.TabIndex = 21;
            this.txtRevenueCode.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.UpperCaseText;
            this.txtRevenueCode.UnderlineYOffset = 0;
            // 
            // lblModifier
            // 
            this.lblModifier.AssociatedLabel = null;
            this.lblModifier.AutoSize = true;
            this.lblModifier.BackColor = System.Drawing.Color.Transparent;
            this.lblModifier.IsDataLabel = false;
            this.lblModifier.Location = new System.Drawing.Point(306, 61);
            this.lblModifier.Name = "lblModifier";
            this.lblModifier.Required = false;
            this.lblModifier.Size = new System.Drawing.Size(75, 13);
            this.lblModifier.TabIndex = 9;
            this.lblModifier.Text = "Proc. Modifier:";
            // 
            // lblRevenueCode
            // 
            this.lblRevenueCode.AssociatedLabel = null;
            this.lblRevenueCode.AutoSize = true;
            this.lblRevenueCode.BackColor = System.Drawing.Color.Transparent;
            this.lblRevenueCode.IsDataLabel = false;
            this.lblRevenueCode.Location = new System.Drawing.Point(544, 88);
            this.lblRevenueCode.Name = "lblRevenueCode";
            this.lblRevenueCode.Required = false;
            this.lblRevenueCode.Size = new System.Drawing.Size(87, 13);
            this.lblRevenueCode.TabIndex = 44;
            this.lblRevenueCode.Text = "Rev. Code (Inst):";
            // 
            // btnNewServiceTypes
            // 
            this.btnNewServiceTypes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNewServiceTypes.AssociatedLabel = null;
            this.btnNewServiceTypes.AssociatedMenuName = null;
            this.btnNewServiceTypes.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
            this.btnNewServiceTypes.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnNewServiceTypes.Location = new System.Drawing.Point(276, 83);
            this.btnNewServiceTypes.Name = "btnNewServiceTypes";
            this.btnNewServiceTypes.Required = false;
            this.btnNewServiceTypes.Size = new System.Drawing.Size(22, 23);
            this.btnNewServiceTypes.TabIndex = 43;
            this.btnNewServiceTypes.Text = "...";
            this.btnNewServiceTypes.Click += new System.EventHandler(this.btnNewServiceTypes_Click);
            // 
            // gbDxCode
            // 
            this.gbDxCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.gbDxCode.AssociatedLabel = null;
            this.gbDxCode.BackColor = System.Drawing.Color.Transparent;
            this.gbDxCode.CanGrowHorizontally = false;
            this.gbDxCode.CanGrowVertically = false;
            this.gbDxCode.Controls.Add(this.rbICD10);
            this.gbDxCode.Controls.Add(this.rbICD9);
            this.gbDxCode.Controls.Add(this.cboDiagnosisCode);
            this.gbDxCode.FixedHeight = 0D;
            this.gbDxCode.FixedWidth = 0D;
            this.gbDxCode.HeightFactor = 1;
            this.gbDxCode.Location = new System.Drawing.Point(392, 0);
            this.gbDxCode.Name = "gbDxCode";
            this.gbDxCode.Required = false;
            this.gbDxCode.Size = new System.Drawing.Size(151, 56);
            this.gbDxCode.TabIndex = 8;
            this.gbDxCode.TabStop = false;
            this.gbDxCode.WidthFactor = 1;
            // 
            // rbICD10
            // 
            this.rbICD10.AssociatedLabel = null;
            this.rbICD10.AutoSize = true;
            this.rbICD10.IsDirty = false;
            this.rbICD10.Location = new System.Drawing.Point(81, 9);
            this.rbICD10.Name = "rbICD10";
            this.rbICD10.Required = false;
            this.rbICD10.Size = new System.Drawing.Size(58, 17);
            this.rbICD10.TabIndex = 1;
            this.rbICD10.TabStop = true;
            this.rbICD10.Text = "ICD-10";
            this.rbICD10.UseVisualStyleBackColor = true;
            this.rbICD10.CheckedChanged += new System.EventHandler(this.rbICD10_CheckedChanged);
            // 
            // rbICD9
            // 
            this.rbICD9.AssociatedLabel = null;
            this.rbICD9.AutoSize = true;
            this.rbICD9.Checked = true;
            this.rbICD9.IsDirty = false;
            this.rbICD9.Location = new System.Drawing.Point(12, 9);
            this.rbICD9.Name = "rbICD9";
            this.rbICD9.Required = false;
            this.rbICD9.Size = new System.Drawing.Size(52, 17);
            this.rbICD9.TabIndex = 0;
            this.rbICD9.TabStop = true;
            this.rbICD9.Text = "ICD-9";
            this.rbICD9.UseVisualStyleBackColor = true;
            this.rbICD9.CheckedChanged += new System.EventHandler(this.rbICD9_CheckedChanged);
            // 
            // cboDiagnosisCode
            // 
            this.cboDiagnosisCode.AssociatedLabel = null;
            this.cboDiagnosisCode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboDiagnosisCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDiagnosisCode.FormattingEnabled = true;
            this.cboDiagnosisCode.IsDirty = false;
            this.cboDiagnosisCode.Location = new System.Drawing.Point(3, 31);
            this.cboDiagnosisCode.Name = "cboDiagnosisCode";
            this.cboDiagnosisCode.Required = false;
            this.cboDiagnosisCode.Size = new System.Drawing.Size(145, 21);
            this.cboDiagnosisCode.TabIndex = 2;
            // 
            // txtLineNote
            // 
            this.txtLineNote.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLineNote.AssociatedLabel = this.lblProcedureCode;
            this.txtLineNote.HiddenText = "";
            this.txtLineNote.IsDirty = false;
            this.txtLineNote.Location = new System.Drawing.Point(101, 192);
            this.txtLineNote.MaxLength = 80;
            this.txtLineNote.Name = "txtLineNote";
            this.txtLineNote.Required = false;
            this.txtLineNote.ShowCutCopyPasteContextMenu = false;
            this.txtLineNote.Size = new System.Drawing.Size(197, 19);
            this.txtLineNote.TabIndex = 7;
            this.txtLineNote.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.UpperCaseText;
            this.txtLineNote.UnderlineYOffset = 0;
            // 
            // lblProcedureCode
            // 
            this.lblProcedureCode.AssociatedLabel = null;
            this.lblProcedureCode.AutoSize = true;
            this.lblProcedureCode.BackColor = System.Drawing.Color.Transparent;
            this.lblProcedureCode.IsDataLabel = false;
            this.lblProcedureCode.Location = new System.Drawing.Point(306, 89);
            this.lblProcedureCode.Name = "lblProcedureCode";
            this.lblProcedureCode.Required = false;
            this.lblProcedureCode.Size = new System.Drawing.Size(87, 13);
            this.lblProcedureCode.TabIndex = 10;
            this.lblProcedureCode.Text = "Procedure Code:";
            // 
            // lblNote
            // 
            this.lblNote.AssociatedLabel = null;
            this.lblNote.AutoSize = true;
            this.lblNote.BackColor = System.Drawing.Color.Transparent;
            this.lblNote.IsDataLabel = false;
            this.lblNote.Location = new System.Drawing.Point(3, 195);
            this.lblNote.Name = "lblNote";
            this.lblNote.Required = false;
            this.lblNote.Size = new System.Drawing.Size(85, 13);
            this.lblNote.TabIndex = 7;
            this.lblNote.Text = "Claim/Srv. Note:";
            // 
            // cboNoteQualifier
            // 
            this.cboNoteQualifier.AssociatedLabel = this.lblRenderingProviders;
            this.cboNoteQualifier.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboNoteQualifier.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboNoteQualifier.FormattingEnabled = true;
            this.cboNoteQualifier.IsDirty = false;
            this.cboNoteQualifier.Location = new System.Drawing.Point(395, 192);
            this.cboNoteQualifier.Name = "cboNoteQualifier";
            this.cboNoteQualifier.Required = false;
            this.cboNoteQualifier.Size = new System.Drawing.Size(145, 21);
            this.cboNoteQualifier.TabIndex = 16;
            // 
            // lblRenderingProviders
            // 
            this.lblRenderingProviders.AssociatedLabel = null;
            this.lblRenderingProviders.AutoSize = true;
            this.lblRenderingProviders.BackColor = System.Drawing.Color.Transparent;
            this.lblRenderingProviders.IsDataLabel = false;
            this.lblRenderingProviders.Location = new System.Drawing.Point(1, 169);
            this.lblRenderingProviders.Name = "lblRenderingProviders";
            this.lblRenderingProviders.Required = false;
            this.lblRenderingProviders.Size = new System.Drawing.Size(84, 13);
            this.lblRenderingProviders.TabIndex = 6;
            this.lblRenderingProviders.Text = "Rendering Prov:";
            // 
            // lblNoteQualifier
            // 
            this.lblNoteQualifier.AssociatedLabel = null;
            this.lblNoteQualifier.AutoSize = true;
            this.lblNoteQualifier.BackColor = System.Drawing.Color.Transparent;
            this.lblNoteQualifier.IsDataLabel = false;
            this.lblNoteQualifier.Location = new System.Drawing.Point(307, 195);
            this.lblNoteQualifier.Name = "lblNoteQualifier";
            this.lblNoteQualifier.Required = false;
            this.lblNoteQualifier.Size = new System.Drawing.Size(74, 13);
            this.lblNoteQualifier.TabIndex = 15;
            this.lblNoteQualifier.Text = "Note Qualifier:";
            // 
            // cboSrvFacility
            // 
            this.cboSrvFacility.AssociatedLabel = this.lblSrvFacility;
            this.cboSrvFacility.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboSrvFacility.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSrvFacility.FormattingEnabled = true;
            this.cboSrvFacility.IsDirty = false;
            this.cboSrvFacility.Location = new System.Drawing.Point(395, 112);
            this.cboSrvFacility.Name = "cboSrvFacility";
            this.cboSrvFacility.Required = true;
            this.cboSrvFacility.Size = new System.Drawing.Size(145, 21);
            this.cboSrvFacility.TabIndex = 13;
            // 
            // lblSrvFacility
            // 
            this.lblSrvFacility.AssociatedLabel = null;
            this.lblSrvFacility.AutoSize = true;
            this.lblSrvFacility.BackColor = System.Drawing.Color.Transparent;
            this.lblSrvFacility.IsDataLabel = false;
            this.lblSrvFacility.Location = new System.Drawing.Point(306, 115);
            this.lblSrvFacility.Name = "lblSrvFacility";
            this.lblSrvFacility.Required = false;
            this.lblSrvFacility.Size = new System.Drawing.Size(81, 13);
            this.lblSrvFacility.TabIndex = 11;
            this.lblSrvFacility.Text = "Service Facility:";
            // 
            // cboSrvLinePolicy
            // 
            this.cboSrvLinePolicy.AssociatedLabel = this.lblSrvLinePolicy;
            this.cboSrvLinePolicy.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboSrvLinePolicy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSrvLinePolicy.FormattingEnabled = true;
            this.cboSrvLinePolicy.IsDirty = false;
            this.cboSrvLinePolicy.Location = new System.Drawing.Point(101, 112);
            this.cboSrvLinePolicy.Name = "cboSrvLinePolicy";
            this.cboSrvLinePolicy.Required = false;
            this.cboSrvLinePolicy.Size = new System.Drawing.Size(197, 21);
            this.cboSrvLinePolicy.TabIndex = 4;
            // 
            // lblSrvLinePolicy
            // 
            this.lblSrvLinePolicy.AssociatedLabel = null;
            this.lblSrvLinePolicy.AutoSize = true;
            this.lblSrvLinePolicy.BackColor = System.Drawing.Color.Transparent;
            this.lblSrvLinePolicy.IsDataLabel = false;
            this.lblSrvLinePolicy.Location = new System.Drawing.Point(1, 115);
            this.lblSrvLinePolicy.Name = "lblSrvLinePolicy";
            this.lblSrvLinePolicy.Required = false;
            this.lblSrvLinePolicy.Size = new System.Drawing.Size(100, 13);
            this.lblSrvLinePolicy.TabIndex = 4;
            this.lblSrvLinePolicy.Text = "Service Line Policy:";
            // 
            // lblPerVisitCopay
            // 
            this.lblPerVisitCopay.AssociatedLabel = null;
            this.lblPerVisitCopay.AutoSize = true;
            this.lblPerVisitCopay.BackColor = System.Drawing.Color.Transparent;
            this.lblPerVisitCopay.IsDataLabel = false;
            this.lblPerVisitCopay.Location = new System.Drawing.Point(660, 174);
            this.lblPerVisitCopay.Name = "lblPerVisitCopay";
            this.lblPerVisitCopay.Required = false;
            this.lblPerVisitCopay.Size = new System.Drawing.Size(81, 13);
            this.lblPerVisitCopay.TabIndex = 17;
            this.lblPerVisitCopay.Text = "Per Visit Copay:";
            this.lblPerVisitCopay.Visible = false;
            // 
            // chkPerVisitCopay
            // 
            this.chkPerVisitCopay.AssociatedLabel = null;
            this.chkPerVisitCopay.AutoSize = true;
            this.chkPerVisitCopay.BackColor = System.Drawing.Color.Transparent;
            this.chkPerVisitCopay.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkPerVisitCopay.IsDirty = false;
            this.chkPerVisitCopay.Location = new System.Drawing.Point(742, 174);
            this.chkPerVisitCopay.Name = "chkPerVisitCopay";
            this.chkPerVisitCopay.Required = false;
            this.chkPerVisitCopay.Size = new System.Drawing.Size(15, 14);
            this.chkPerVisitCopay.TabIndex = 51;
            this.chkPerVisitCopay.UseVisualStyleBackColor = false;
            this.chkPerVisitCopay.Visible = false;
            // 
            // txtServiceName
            // 
            this.txtServiceName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtServiceName.AssociatedLabel = this.lblName;
            this.txtServiceName.HiddenText = "";
            this.txtServiceName.IsDirty = false;
            this.txtServiceName.Location = new System.Drawing.Point(101, 8);
            this.txtServiceName.MaxLength = 255;
            this.txtServiceName.Name = "txtServiceName";
            this.txtServiceName.Required = true;
            this.txtServiceName.ShowCutCopyPasteContextMenu = false;
            this.txtServiceName.Size = new System.Drawing.Size(197, 19);
            this.txtServiceName.TabIndex = 0;
            this.txtServiceName.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.UpperCaseText;
            this.txtServiceName.UnderlineYOffset = 0;
            // 
            // lblName
            // 
            this.lblName.AssociatedLabel = null;
            this.lblName.AutoSize = true;
            this.lblName.BackColor = System.Drawing.Color.Transparent;
            this.lblName.IsDataLabel = false;
            this.lblName.Location = new System.Drawing.Point(1, 10);
            this.lblName.Name = "lblName";
            this.lblName.Required = false;
            this.lblName.Size = new System.Drawing.Size(77, 13);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Service Name:";
            // 
            // nudMonthlyChargeDay
            // 
            this.nudMonthlyChargeDay.AssociatedLabel = this.lblChargeDay;
            this.nudMonthlyChargeDay.IsDirty = false;
            this.nudMonthlyChargeDay.Location = new System.Drawing.Point(632, 31);
            this.nudMonthlyChargeDay.Maximum = new decimal(new int[] {
            28,
            0,
            0,
            0});
            this.nudMonthlyChargeDay.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudMonthlyChargeDay.Name = "nudMonthlyChargeDay";
            this.nudMonthlyChargeDay.Required = false;
            this.nudMonthlyChargeDay.Size = new System.Drawing.Size(121, 20);
            this.nudMonthlyChargeDay.TabIndex = 20;
            this.nudMonthlyChargeDay.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblChargeDay
            // 
            this.lblChargeDay.AssociatedLabel = null;
            this.lblChargeDay.BackColor = System.Drawing.Color.Transparent;
            this.lblChargeDay.IsDataLabel = false;
            this.lblChargeDay.Location = new System.Drawing.Point(544, 34);
            this.lblChargeDay.Name = "lblChargeDay";
            this.lblChargeDay.Required = false;
            this.lblChargeDay.Size = new System.Drawing.Size(81, 13);
            this.lblChargeDay.TabIndex = 19;
            this.lblChargeDay.Text = "Wkly Chg Day:";
            // 
            // nLabel5
            // 
            this.nLabel5.AssociatedLabel = null;
            this.nLabel5.AutoSize = true;
            this.nLabel5.BackColor = System.Drawing.Color.Transparent;
            this.nLabel5.IsDataLabel = false;
            this.nLabel5.Location = new System.Drawing.Point(546, 196);
            this.nLabel5.Name = "nLabel5";
            this.nLabel5.Required = false;
            this.nLabel5.Size = new System.Drawing.Size(187, 13);
            this.nLabel5.TabIndex = 14;
            this.nLabel5.Text = "Include Patient Responsibility in Claim:";
            this.nLabel5.Visible = false;
            // 
            // cboChargeOption
            // 
            this.cboChargeOption.AssociatedLabel = this.lblChargeOption;
            this.cboChargeOption.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboChargeOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboChargeOption.FormattingEnabled = true;
            this.cboChargeOption.IsDirty = false;
            this.cboChargeOption.Location = new System.Drawing.Point(632, 6);
            this.cboChargeOption.Name = "cboChargeOption";
            this.cboChargeOption.Required = false;
            this.cboChargeOption.Size = new System.Drawing.Size(121, 21);
            this.cboChargeOption.TabIndex = 19;
            this.cboChargeOption.SelectedIndexChanged += new System.EventHandler(this.cboChargeOption_SelectedIndexChanged);
            // 
            // lblChargeOption
            // 
            this.lblChargeOption.AssociatedLabel = null;
            this.lblChargeOption.AutoSize = true;
            this.lblChargeOption.BackColor = System.Drawing.Color.Transparent;
            this.lblChargeOption.IsDataLabel = false;
            this.lblChargeOption.Location = new System.Drawing.Point(544, 10);
            this.lblChargeOption.Name = "lblChargeOption";
            this.lblChargeOption.Required = false;
            this.lblChargeOption.Size = new System.Drawing.Size(78, 13);
            this.lblChargeOption.TabIndex = 18;
            this.lblChargeOption.Text = "Charge Option:";
            // 
            // txtModifier
            // 
            this.txtModifier.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtModifier.AssociatedLabel = this.lblModifier;
            this.txtModifier.HiddenText = "";
            this.txtModifier.IsDirty = false;
            this.txtModifier.Location = new System.Drawing.Point(395, 59);
            this.txtModifier.Name = "txtModifier";
            this.txtModifier.Required = false;
            this.txtModifier.ShowCutCopyPasteContextMenu = false;
            this.txtModifier.Size = new System.Drawing.Size(145, 19);
            this.txtModifier.TabIndex = 11;
            this.txtModifier.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.UpperCaseText;
            this.txtModifier.UnderlineYOffset = 0;
            // 
            // dteEffectiveTo
            // 
            this.dteEffectiveTo.AssociatedLabel = this.lblEffectiveTo;
            this.dteEffectiveTo.BindableValue = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteEffectiveTo.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteEffectiveTo.DropDownCalendar.Name = "";
            this.dteEffectiveTo.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteEffectiveTo.DropDownCalendar.TabIndex = 0;
            this.dteEffectiveTo.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Normal;
            this.dteEffectiveTo.IsDirty = false;
            this.dteEffectiveTo.Location = new System.Drawing.Point(632, 140);
            this.dteEffectiveTo.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteEffectiveTo.Name = "dteEffectiveTo";
            this.dteEffectiveTo.Nullable = true;
            this.dteEffectiveTo.Required = false;
            this.dteEffectiveTo.Size = new System.Drawing.Size(121, 20);
            this.dteEffectiveTo.TabIndex = 23;
            this.dteEffectiveTo.Value = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteEffectiveTo.ValueChanged += new System.EventHandler(this.dteEffectiveTo_ValueChanged);
            // 
            // lblEffectiveTo
            // 
            this.lblEffectiveTo.AssociatedLabel = null;
            this.lblEffectiveTo.AutoSize = true;
            this.lblEffectiveTo.BackColor = System.Drawing.Color.Transparent;
            this.lblEffectiveTo.IsDataLabel = false;
            this.lblEffectiveTo.Location = new System.Drawing.Point(544, 144);
            this.lblEffectiveTo.Name = "lblEffectiveTo";
            this.lblEffectiveTo.Required = false;
            this.lblEffectiveTo.Size = new System.Drawing.Size(68, 13);
            this.lblEffectiveTo.TabIndex = 21;
            this.lblEffectiveTo.Text = "Effective To:";
            // 
            // dteEffectiveOn
            // 
            this.dteEffectiveOn.AssociatedLabel = this.lblEffectiveOn;
            this.dteEffectiveOn.BindableValue = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteEffectiveOn.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteEffectiveOn.DropDownCalendar.Name = "";
            this.dteEffectiveOn.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteEffectiveOn.DropDownCalendar.TabIndex = 0;
            this.dteEffectiveOn.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Normal;
            this.dteEffectiveOn.IsDirty = false;
            this.dteEffectiveOn.Location = new System.Drawing.Point(632, 113);
            this.dteEffectiveOn.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteEffectiveOn.Name = "dteEffectiveOn";
            this.dteEffectiveOn.Nullable = true;
            this.dteEffectiveOn.Required = true;
            this.dteEffectiveOn.Size = new System.Drawing.Size(121, 20);
            this.dteEffectiveOn.TabIndex = 22;
            this.dteEffectiveOn.Value = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteEffectiveOn.ValueChanged += new System.EventHandler(this.dteEffectiveOn_ValueChanged);
            // 
            // lblEffectiveOn
            // 
            this.lblEffectiveOn.AssociatedLabel = null;
            this.lblEffectiveOn.AutoSize = true;
            this.lblEffectiveOn.BackColor = System.Drawing.Color.Transparent;
            this.lblEffectiveOn.IsDataLabel = false;
            this.lblEffectiveOn.Location = new System.Drawing.Point(544, 117);
            this.lblEffectiveOn.Name = "lblEffectiveOn";
            this.lblEffectiveOn.Required = false;
            this.lblEffectiveOn.Size = new System.Drawing.Size(69, 13);
            this.lblEffectiveOn.TabIndex = 20;
            this.lblEffectiveOn.Text = "Effective On:";
            // 
            // chkIncludePtResponsibility
            // 
            this.chkIncludePtResponsibility.AssociatedLabel = null;
            this.chkIncludePtResponsibility.AutoSize = true;
            this.chkIncludePtResponsibility.BackColor = System.Drawing.Color.Transparent;
            this.chkIncludePtResponsibility.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkIncludePtResponsibility.IsDirty = false;
            this.chkIncludePtResponsibility.Location = new System.Drawing.Point(751, 196);
            this.chkIncludePtResponsibility.Name = "chkIncludePtResponsibility";
            this.chkIncludePtResponsibility.Required = false;
            this.chkIncludePtResponsibility.Size = new System.Drawing.Size(15, 14);
            this.chkIncludePtResponsibility.TabIndex = 52;
            this.chkIncludePtResponsibility.UseVisualStyleBackColor = false;
            this.chkIncludePtResponsibility.Visible = false;
            // 
            // cboWeeklyChargeDay
            // 
            this.cboWeeklyChargeDay.AssociatedLabel = this.lblChargeDay;
            this.cboWeeklyChargeDay.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboWeeklyChargeDay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboWeeklyChargeDay.FormattingEnabled = true;
            this.cboWeeklyChargeDay.IsDirty = false;
            this.cboWeeklyChargeDay.Location = new System.Drawing.Point(632, 31);
            this.cboWeeklyChargeDay.Name = "cboWeeklyChargeDay";
            this.cboWeeklyChargeDay.Required = true;
            this.cboWeeklyChargeDay.Size = new System.Drawing.Size(121, 21);
            this.cboWeeklyChargeDay.TabIndex = 20;
            // 
            // ntxtCopayAmt
            // 
            this.ntxtCopayAmt.AllowNegative = false;
            this.ntxtCopayAmt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ntxtCopayAmt.AssociatedLabel = this.lblCopay;
            this.ntxtCopayAmt.ForceDecimals = true;
            this.ntxtCopayAmt.HiddenText = "";
            this.ntxtCopayAmt.IsDirty = false;
            this.ntxtCopayAmt.Location = new System.Drawing.Point(628, 171);
            this.ntxtCopayAmt.MaxValue = 2147483647D;
            this.ntxtCopayAmt.MinValue = 0D;
            this.ntxtCopayAmt.Name = "ntxtCopayAmt";
            this.ntxtCopayAmt.NumberOfDecimalDigits = 2;
            this.ntxtCopayAmt.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.NumberDouble;
            this.ntxtCopayAmt.Required = false;
            this.ntxtCopayAmt.ShowCutCopyPasteContextMenu = false;
            this.ntxtCopayAmt.Size = new System.Drawing.Size(26, 19);
            this.ntxtCopayAmt.TabIndex = 50;
            this.ntxtCopayAmt.UnderlineYOffset = 0;
            this.ntxtCopayAmt.Visible = false;
            this.ntxtCopayAmt.Leave += new System.EventHandler(this.ntxtCopayAmt_Leave);
            // 
            // lblCopay
            // 
            this.lblCopay.AssociatedLabel = null;
            this.lblCopay.AutoSize = true;
            this.lblCopay.BackColor = System.Drawing.Color.Transparent;
            this.lblCopay.IsDataLabel = false;
            this.lblCopay.Location = new System.Drawing.Point(546, 174);
            this.lblCopay.Name = "lblCopay";
            this.lblCopay.Required = false;
            this.lblCopay.Size = new System.Drawing.Size(79, 13);
            this.lblCopay.TabIndex = 16;
            this.lblCopay.Text = "Copay Amount:";
            this.lblCopay.Visible = false;
            // 
            // ntxtPatientRate
            // 
            this.ntxtPatientRate.AllowNegative = false;
            this.ntxtPatientRate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ntxtPatientRate.AssociatedLabel = this.lblPatientRate;
            this.ntxtPatientRate.ForceDecimals = true;
            this.ntxtPatientRate.HiddenText = "";
            this.ntxtPatientRate.IsDirty = false;
            this.ntxtPatientRate.Location = new System.Drawing.Point(395, 166);
            this.ntxtPatientRate.MaxValue = 2147483647D;
            this.ntxtPatientRate.MinValue = 0D;
            this.ntxtPatientRate.Name = "ntxtPatientRate";
            this.ntxtPatientRate.NumberOfDecimalDigits = 2;
            this.ntxtPatientRate.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.NumberDouble;
            this.ntxtPatientRate.Required = true;
            this.ntxtPatientRate.ShowCutCopyPasteContextMenu = false;
            this.ntxtPatientRate.Size = new System.Drawing.Size(145, 19);
            this.ntxtPatientRate.TabIndex = 15;
            this.ntxtPatientRate.UnderlineYOffset = 0;
            this.ntxtPatientRate.Leave += new System.EventHandler(this.ntxtPatientRate_Leave);
            // 
            // lblPatientRate
            // 
            this.lblPatientRate.AssociatedLabel = null;
            this.lblPatientRate.AutoSize = true;
            this.lblPatientRate.BackColor = System.Drawing.Color.Transparent;
            this.lblPatientRate.IsDataLabel = false;
            this.lblPatientRate.Location = new System.Drawing.Point(306, 169);
            this.lblPatientRate.Name = "lblPatientRate";
            this.lblPatientRate.Required = false;
            this.lblPatientRate.Size = new System.Drawing.Size(69, 13);
            this.lblPatientRate.TabIndex = 13;
            this.lblPatientRate.Text = "Patient Rate:";
            // 
            // cboThirdPartyProviders
            // 
            this.cboThirdPartyProviders.AssociatedLabel = this.lblRenderingProviders;
            this.cboThirdPartyProviders.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboThirdPartyProviders.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboThirdPartyProviders.FormattingEnabled = true;
            this.cboThirdPartyProviders.IsDirty = false;
            this.cboThirdPartyProviders.Location = new System.Drawing.Point(101, 166);
            this.cboThirdPartyProviders.Name = "cboThirdPartyProviders";
            this.cboThirdPartyProviders.Required = false;
            this.cboThirdPartyProviders.Size = new System.Drawing.Size(197, 21);
            this.cboThirdPartyProviders.TabIndex = 6;
            // 
            // cboRenderingProviderType
            // 
            this.cboRenderingProviderType.AssociatedLabel = this.lblProviderType;
            this.cboRenderingProviderType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboRenderingProviderType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRenderingProviderType.FormattingEnabled = true;
            this.cboRenderingProviderType.IsDirty = false;
            this.cboRenderingProviderType.Location = new System.Drawing.Point(101, 139);
            this.cboRenderingProviderType.Name = "cboRenderingProviderType";
            this.cboRenderingProviderType.Required = false;
            this.cboRenderingProviderType.Size = new System.Drawing.Size(197, 21);
            this.cboRenderingProviderType.TabIndex = 5;
            this.cboRenderingProviderType.SelectedIndexChanged += new System.EventHandler(this.cboRenderingProviderType_SelectedIndexChanged);
            // 
            // lblProviderType
            // 
            this.lblProviderType.AssociatedLabel = null;
            this.lblProviderType.AutoSize = true;
            this.lblProviderType.BackColor = System.Drawing.Color.Transparent;
            this.lblProviderType.IsDataLabel = false;
            this.lblProviderType.Location = new System.Drawing.Point(1, 142);
            this.lblProviderType.Name = "lblProviderType";
            this.lblProviderType.Required = false;
            this.lblProviderType.Size = new System.Drawing.Size(94, 13);
            this.lblProviderType.TabIndex = 5;
            this.lblProviderType.Text = "Rend. Prov. Type:";
            // 
            // ntxtPayerRate
            // 
            this.ntxtPayerRate.AllowNegative = false;
            this.ntxtPayerRate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ntxtPayerRate.AssociatedLabel = this.lblRate;
            this.ntxtPayerRate.ForceDecimals = true;
            this.ntxtPayerRate.HiddenText = "";
            this.ntxtPayerRate.IsDirty = false;
            this.ntxtPayerRate.Location = new System.Drawing.Point(395, 139);
            this.ntxtPayerRate.MaxValue = 2147483647D;
            this.ntxtPayerRate.MinValue = 0D;
            this.ntxtPayerRate.Name = "ntxtPayerRate";
            this.ntxtPayerRate.NumberOfDecimalDigits = 2;
            this.ntxtPayerRate.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.NumberDouble;
            this.ntxtPayerRate.Required = true;
            this.ntxtPayerRate.ShowCutCopyPasteContextMenu = false;
            this.ntxtPayerRate.Size = new System.Drawing.Size(145, 19);
            this.ntxtPayerRate.TabIndex = 14;
            this.ntxtPayerRate.UnderlineYOffset = 0;
            this.ntxtPayerRate.Leave += new System.EventHandler(this.ntxtPayerRate_Leave);
            // 
            // lblRate
            // 
            this.lblRate.AssociatedLabel = null;
            this.lblRate.AutoSize = true;
            this.lblRate.BackColor = System.Drawing.Color.Transparent;
            this.lblRate.IsDataLabel = false;
            this.lblRate.Location = new System.Drawing.Point(307, 142);
            this.lblRate.Name = "lblRate";
            this.lblRate.Required = false;
            this.lblRate.Size = new System.Drawing.Size(63, 13);
            this.lblRate.TabIndex = 12;
            this.lblRate.Text = "Payer Rate:";
            // 
            // txtProcedureCode
            // 
            this.txtProcedureCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProcedureCode.AssociatedLabel = this.lblProcedureCode;
            this.txtProcedureCode.HiddenText = "";
            this.txtProcedureCode.IsDirty = false;
            this.txtProcedureCode.Location = new System.Drawing.Point(395, 85);
            this.txtProcedureCode.Name = "txtProcedureCode";
            this.txtProcedureCode.Required = false;
            this.txtProcedureCode.ShowCutCopyPasteContextMenu = false;
            this.txtProcedureCode.Size = new System.Drawing.Size(145, 19);
            this.txtProcedureCode.TabIndex = 12;
            this.txtProcedureCode.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.UpperCaseText;
            this.txtProcedureCode.UnderlineYOffset = 0;
            // 
            // cboServiceType
            // 
            this.cboServiceType.AssociatedLabel = this.lblServiceType;
            this.cboServiceType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboServiceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboServiceType.FormattingEnabled = true;
            this.cboServiceType.IsDirty = false;
            this.cboServiceType.Location = new System.Drawing.Point(101, 84);
            this.cboServiceType.Name = "cboServiceType";
            this.cboServiceType.Required = true;
            this.cboServiceType.Size = new System.Drawing.Size(172, 21);
            this.cboServiceType.TabIndex = 3;
            this.cboServiceType.SelectedIndexChanged += new System.EventHandler(this.cboServiceType_SelectedIndexChanged);
            // 
            // lblServiceType
            // 
            this.lblServiceType.AssociatedLabel = null;
            this.lblServiceType.AutoSize = true;
            this.lblServiceType.BackColor = System.Drawing.Color.Transparent;
            this.lblServiceType.IsDataLabel = false;
            this.lblServiceType.Location = new System.Drawing.Point(1, 89);
            this.lblServiceType.Name = "lblServiceType";
            this.lblServiceType.Required = false;
            this.lblServiceType.Size = new System.Drawing.Size(73, 13);
            this.lblServiceType.TabIndex = 3;
            this.lblServiceType.Text = "Service Type:";
            // 
            // cboBillableService
            // 
            this.cboBillableService.AssociatedLabel = this.lblBillableService;
            this.cboBillableService.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboBillableService.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBillableService.FormattingEnabled = true;
            this.cboBillableService.IsDirty = false;
            this.cboBillableService.Location = new System.Drawing.Point(101, 58);
            this.cboBillableService.Name = "cboBillableService";
            this.cboBillableService.Required = true;
            this.cboBillableService.Size = new System.Drawing.Size(197, 21);
            this.cboBillableService.TabIndex = 2;
            this.cboBillableService.SelectedIndexChanged += new System.EventHandler(this.cboBillableService_SelectedIndexChanged);
            // 
            // lblBillableService
            // 
            this.lblBillableService.AssociatedLabel = null;
            this.lblBillableService.AutoSize = true;
            this.lblBillableService.BackColor = System.Drawing.Color.Transparent;
            this.lblBillableService.IsDataLabel = false;
            this.lblBillableService.Location = new System.Drawing.Point(1, 61);
            this.lblBillableService.Name = "lblBillableService";
            this.lblBillableService.Required = false;
            this.lblBillableService.Size = new System.Drawing.Size(82, 13);
            this.lblBillableService.TabIndex = 2;
            this.lblBillableService.Text = "Billable Service:";
            // 
            // cboBillingPayer
            // 
            this.cboBillingPayer.AssociatedLabel = this.lblBillingPayer;
            this.cboBillingPayer.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboBillingPayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBillingPayer.FormattingEnabled = true;
            this.cboBillingPayer.IsDirty = false;
            this.cboBillingPayer.Location = new System.Drawing.Point(101, 31);
            this.cboBillingPayer.Name = "cboBillingPayer";
            this.cboBillingPayer.Required = true;
            this.cboBillingPayer.Size = new System.Drawing.Size(197, 21);
            this.cboBillingPayer.TabIndex = 1;
            // 
            // lblBillingPayer
            // 
            this.lblBillingPayer.AssociatedLabel = null;
            this.lblBillingPayer.AutoSize = true;
            this.lblBillingPayer.BackColor = System.Drawing.Color.Transparent;
            this.lblBillingPayer.IsDataLabel = false;
            this.lblBillingPayer.Location = new System.Drawing.Point(1, 34);
            this.lblBillingPayer.Name = "lblBillingPayer";
            this.lblBillingPayer.Required = false;
            this.lblBillingPayer.Size = new System.Drawing.Size(97, 13);
            this.lblBillingPayer.TabIndex = 0;
            this.lblBillingPayer.Text = "Payer/Rate Group:";
            // 
            // lblDiagnosisCode
            // 
            this.lblDiagnosisCode.AssociatedLabel = null;
            this.lblDiagnosisCode.AutoSize = true;
            this.lblDiagnosisCode.BackColor = System.Drawing.Color.Transparent;
            this.lblDiagnosisCode.IsDataLabel = false;
            this.lblDiagnosisCode.Location = new System.Drawing.Point(307, 34);
            this.lblDiagnosisCode.Name = "lblDiagnosisCode";
            this.lblDiagnosisCode.Required = false;
            this.lblDiagnosisCode.Size = new System.Drawing.Size(84, 13);
            this.lblDiagnosisCode.TabIndex = 42;
            this.lblDiagnosisCode.Text = "Diagnosis Code:";
            // 
            // pnlEnterCancel
            // 
            this.pnlEnterCancel.AssociatedLabel = null;
            this.pnlEnterCancel.BackColor = System.Drawing.Color.Transparent;
            this.pnlEnterCancel.CanGrowHorizontally = false;
            this.pnlEnterCancel.CanGrowVertically = false;
            this.pnlEnterCancel.Controls.Add(this.lblMode);
            this.pnlEnterCancel.Controls.Add(this.lblRequired);
            this.pnlEnterCancel.Controls.Add(this.btnCancel);
            this.pnlEnterCancel.Controls.Add(this.btnSave);
            this.pnlEnterCancel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlEnterCancel.FixedHeight = 0D;
            this.pnlEnterCancel.FixedWidth = 0D;
            this.pnlEnterCancel.HeightFactor = 1;
            this.pnlEnterCancel.Location = new System.Drawing.Point(8, 453);
            this.pnlEnterCancel.Name = "pnlEnterCancel";
            this.pnlEnterCancel.Required = false;
            this.pnlEnterCancel.Size = new System.Drawing.Size(768, 43);
            this.pnlEnterCancel.TabIndex = 1;
            this.pnlEnterCancel.WidthFactor = 1;
            // 
            // lblMode
            // 
            this.lblMode.AssociatedLabel = null;
            this.lblMode.ForeColor = System.Drawing.Color.Black;
            this.lblMode.IsDataLabel = false;
            this.lblMode.Location = new System.Drawing.Point(3, 12);
            this.lblMode.Name = "lblMode";
            this.lblMode.Required = false;
            this.lblMode.Size = new System.Drawing.Size(191, 14);
            this.lblMode.TabIndex = 13;
            this.lblMode.Text = "View Mode";
            // 
            // lblRequired
            // 
            this.lblRequired.AssociatedLabel = null;
            this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
            this.lblRequired.IsDataLabel = false;
            this.lblRequired.Location = new System.Drawing.Point(200, 12);
            this.lblRequired.Name = "lblRequired";
            this.lblRequired.Required = false;
            this.lblRequired.Size = new System.Drawing.Size(69, 14);
            this.lblRequired.TabIndex = 2;
            this.lblRequired.Text = "* Required";
            this.lblRequired.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.AssociatedLabel = null;
            this.btnCancel.AssociatedMenuName = null;
            this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(693, 12);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Required = false;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.AssociatedLabel = null;
            this.btnSave.AssociatedMenuName = null;
            this.btnSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSave.Location = new System.Drawing.Point(608, 12);
            this.btnSave.Name = "btnSave";
            this.btnSave.Required = false;
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 11;
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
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
            this.pnlGrid.FixedHeight = 0D;
            this.pnlGrid.FixedWidth = 0D;
            this.pnlGrid.HeightFactor = 1;
            this.pnlGrid.Location = new System.Drawing.Point(8, 8);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Required = false;
            this.pnlGrid.Size = new System.Drawing.Size(768, 488);
            this.pnlGrid.TabIndex = 14;
            this.pnlGrid.WidthFactor = 1;
            // 
            // grdDetails
            // 
            this.grdDetails.AllowCellNavigation = false;
            this.grdDetails.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.grdDetails.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdDetails.DataRowTemplate = this.dataRowTemplate1;
            this.grdDetails.FixedColumnSplitter.Visible = false;
            this.grdDetails.FixedHeaderRows.Add(this.columnManagerRow1);
            this.grdDetails.Location = new System.Drawing.Point(0, 44);
            this.grdDetails.Name = "grdDetails";
            this.grdDetails.ReadOnly = true;
            this.grdDetails.RowSelectorPane.Visible = false;
            this.grdDetails.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.grdDetails.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdDetails.Size = new System.Drawing.Size(768, 148);
            this.grdDetails.TabIndex = 5;
            this.grdDetails.UIStyle = Xceed.UI.UIStyle.Office2003;
            this.grdDetails.SelectedRowsChanged += new System.EventHandler(this.bs_CurrentChanged);
            // 
            // pnlTop
            // 
            this.pnlTop.AssociatedLabel = null;
            this.pnlTop.BackColor = System.Drawing.Color.Transparent;
            this.pnlTop.CanGrowHorizontally = false;
            this.pnlTop.CanGrowVertically = false;
            this.pnlTop.Controls.Add(this.lblBillableServiceFilter);
            this.pnlTop.Controls.Add(this.cboBillableServiceFilter);
            this.pnlTop.Controls.Add(this.lblServiceTypeFilter);
            this.pnlTop.Controls.Add(this.lblPayerNameFilter);
            this.pnlTop.Controls.Add(this.chkCurrentServices);
            this.pnlTop.Controls.Add(this.cboServiceTypeFilter);
            this.pnlTop.Controls.Add(this.cboPayerNameFilter);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.FixedHeight = 0D;
            this.pnlTop.FixedWidth = 0D;
            this.pnlTop.HeightFactor = 1;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Required = false;
            this.pnlTop.Size = new System.Drawing.Size(768, 38);
            this.pnlTop.TabIndex = 4;
            this.pnlTop.WidthFactor = 1;
            // 
            // lblBillableServiceFilter
            // 
            this.lblBillableServiceFilter.AssociatedLabel = null;
            this.lblBillableServiceFilter.AutoSize = true;
            this.lblBillableServiceFilter.IsDataLabel = false;
            this.lblBillableServiceFilter.Location = new System.Drawing.Point(290, 10);
            this.lblBillableServiceFilter.Name = "lblBillableServiceFilter";
            this.lblBillableServiceFilter.Required = false;
            this.lblBillableServiceFilter.Size = new System.Drawing.Size(82, 13);
            this.lblBillableServiceFilter.TabIndex = 9;
            this.lblBillableServiceFilter.Text = "Billable Service:";
            // 
            // cboBillableServiceFilter
            // 
            this.cboBillableServiceFilter.AssociatedLabel = null;
            this.cboBillableServiceFilter.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboBillableServiceFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBillableServiceFilter.FormattingEnabled = true;
            this.cboBillableServiceFilter.IsDirty = false;
            this.cboBillableServiceFilter.Location = new System.Drawing.Point(378, 7);
            this.cboBillableServiceFilter.Name = "cboBillableServiceFilter";
            this.cboBillableServiceFilter.Required = false;
            this.cboBillableServiceFilter.Size = new System.Drawing.Size(143, 21);
            this.cboBillableServiceFilter.TabIndex = 2;
            this.cboBillableServiceFilter.SelectedIndexChanged += new System.EventHandler(this.FilterValueChangedEvent);
            // 
            // lblServiceTypeFilter
            // 
            this.lblServiceTypeFilter.AssociatedLabel = null;
            this.lblServiceTypeFilter.AutoSize = true;
            this.lblServiceTypeFilter.IsDataLabel = false;
            this.lblServiceTypeFilter.Location = new System.Drawing.Point(527, 10);
            this.lblServiceTypeFilter.Name = "lblServiceTypeFilter";
            this.lblServiceTypeFilter.Required = false;
            this.lblServiceTypeFilter.Size = new System.Drawing.Size(34, 13);
            this.lblServiceTypeFilter.TabIndex = 7;
            this.lblServiceTypeFilter.Text = "Type:";
            // 
            // lblPayerNameFilter
            // 
            this.lblPayerNameFilter.AssociatedLabel = null;
            this.lblPayerNameFilter.AutoSize = true;
            this.lblPayerNameFilter.IsDataLabel = false;
            this.lblPayerNameFilter.Location = new System.Drawing.Point(3, 10);
            this.lblPayerNameFilter.Name = "lblPayerNameFilter";
            this.lblPayerNameFilter.Required = false;
            this.lblPayerNameFilter.Size = new System.Drawing.Size(97, 13);
            this.lblPayerNameFilter.TabIndex = 6;
            this.lblPayerNameFilter.Text = "Payer/Rate Group:";
            // 
            // chkCurrentServices
            // 
            this.chkCurrentServices.AssociatedLabel = null;
            this.chkCurrentServices.AutoSize = true;
            this.chkCurrentServices.Checked = true;
            this.chkCurrentServices.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCurrentServices.IsDirty = false;
            this.chkCurrentServices.Location = new System.Drawing.Point(705, 9);
            this.chkCurrentServices.Name = "chkCurrentServices";
            this.chkCurrentServices.Required = false;
            this.chkCurrentServices.Size = new System.Drawing.Size(60, 17);
            this.chkCurrentServices.TabIndex = 4;
            this.chkCurrentServices.Text = "Current";
            this.chkCurrentServices.UseVisualStyleBackColor = true;
            this.chkCurrentServices.CheckedChanged += new System.EventHandler(this.FilterValueChangedEvent);
            // 
            // cboServiceTypeFilter
            // 
            this.cboServiceTypeFilter.AssociatedLabel = null;
            this.cboServiceTypeFilter.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboServiceTypeFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboServiceTypeFilter.FormattingEnabled = true;
            this.cboServiceTypeFilter.IsDirty = false;
            this.cboServiceTypeFilter.Location = new System.Drawing.Point(567, 7);
            this.cboServiceTypeFilter.Name = "cboServiceTypeFilter";
            this.cboServiceTypeFilter.Required = false;
            this.cboServiceTypeFilter.Size = new System.Drawing.Size(132, 21);
            this.cboServiceTypeFilter.TabIndex = 3;
            this.cboServiceTypeFilter.SelectedIndexChanged += new System.EventHandler(this.FilterValueChangedEvent);
            // 
            // cboPayerNameFilter
            // 
            this.cboPayerNameFilter.AssociatedLabel = null;
            this.cboPayerNameFilter.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboPayerNameFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPayerNameFilter.FormattingEnabled = true;
            this.cboPayerNameFilter.IsDirty = false;
            this.cboPayerNameFilter.Location = new System.Drawing.Point(106, 7);
            this.cboPayerNameFilter.Name = "cboPayerNameFilter";
            this.cboPayerNameFilter.Required = false;
            this.cboPayerNameFilter.Size = new System.Drawing.Size(178, 21);
            this.cboPayerNameFilter.TabIndex = 1;
            this.cboPayerNameFilter.SelectedIndexChanged += new System.EventHandler(this.FilterValueChangedEvent);
            // 
            // BillingServices
            // 
            this.Name = "BillingServices";
            this.Size = new System.Drawing.Size(788, 500);
            this.pnlMain.ResumeLayout(false);
            this.pnlNewEditDelete.ResumeLayout(false);
            this.pnlDetails.ResumeLayout(false);
            this.pnlDetails.PerformLayout();
            this.gbDxCode.ResumeLayout(false);
            this.gbDxCode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMonthlyChargeDay)).EndInit();
            this.pnlEnterCancel.ResumeLayout(false);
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
