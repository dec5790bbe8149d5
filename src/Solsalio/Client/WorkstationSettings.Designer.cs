namespace Solsalio.Client
{
    partial class WorkstationSettings
    {
        private System.ComponentModel.IContainer components;
        protected Tortara.Framework.Controls.NPanel pnlGrid;
        protected Tortara.Framework.Controls.NGrid grdDetails;
        protected Xceed.Grid.DataRow dataRow2;
        protected Xceed.Grid.ColumnManagerRow columnManagerRow3;
        protected Tortara.Framework.Controls.NPanel pnlNewEditDelete;
        protected Tortara.Framework.Controls.NButton btnDelete;
        protected Tortara.Framework.Controls.NButton btnEdit;
        protected Tortara.Framework.Controls.NButton btnNew;
        protected Tortara.Framework.Controls.NNicePanel pnlDetails;
        private Tortara.Framework.Controls.NGroupBox grpDetails;
        private Tortara.Framework.Controls.NLabel lblWorkstation;
        private Tortara.Framework.Controls.NLabel lblClientSettingType;
        private Tortara.Framework.Controls.NLabel lblClientSettings;
        private Tortara.Framework.Controls.NLabel lblSettingValue;
        private Tortara.Framework.Controls.NStandardCombo cboClientSettingType;
        private Tortara.Framework.Controls.NStandardCombo cboClientSettings;
        protected Tortara.Framework.Controls.NPanel pnlEnterCancel;
        protected Tortara.Framework.Controls.NButton btnSave;
        protected Tortara.Framework.Controls.NButton btnCancel;
        protected Tortara.Framework.Controls.NPanel pnlTop;
        private Tortara.Framework.Controls.NLabel lblSettingLevel;
        private Tortara.Framework.Controls.NLabel nLabel1;
        private Tortara.Framework.Controls.NStandardCombo cboWorkstation;
        private Tortara.Framework.Controls.NStandardCombo cboSettingLevel;
        private Tortara.Framework.Controls.NSimpleTextBox txtSettingValue;
        private Tortara.Framework.Controls.NSimpleTextBox txtWorkstation;
        protected Tortara.Framework.Controls.NLabel lblRequired;
        protected Tortara.Framework.Controls.NButton btnSystmOneRegister;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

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
            this.pnlGrid = new Tortara.Framework.Controls.NPanel();
            this.grdDetails = new Tortara.Framework.Controls.NGrid();
            this.dataRow2 = new Xceed.Grid.DataRow();
            this.columnManagerRow3 = new Xceed.Grid.ColumnManagerRow();
            this.pnlTop = new Tortara.Framework.Controls.NPanel();
            this.lblSettingLevel = new Tortara.Framework.Controls.NLabel();
            this.nLabel1 = new Tortara.Framework.Controls.NLabel();
            this.cboWorkstation = new Tortara.Framework.Controls.NStandardCombo();
            this.cboSettingLevel = new Tortara.Framework.Controls.NStandardCombo();
            this.pnlNewEditDelete = new Tortara.Framework.Controls.NPanel();
            this.btnDelete = new Tortara.Framework.Controls.NButton();
            this.btnEdit = new Tortara.Framework.Controls.NButton();
            this.btnNew = new Tortara.Framework.Controls.NButton();
            this.pnlDetails = new Tortara.Framework.Controls.NNicePanel();
            this.grpDetails = new Tortara.Framework.Controls.NGroupBox();
            this.txtSettingValue = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblSettingValue = new Tortara.Framework.Controls.NLabel();
            this.txtWorkstation = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblWorkstation = new Tortara.Framework.Controls.NLabel();
            this.cboClientSettings = new Tortara.Framework.Controls.NStandardCombo();
            this.lblClientSettings = new Tortara.Framework.Controls.NLabel();
            this.lblClientSettingType = new Tortara.Framework.Controls.NLabel();
            this.cboClientSettingType = new Tortara.Framework.Controls.NStandardCombo();
            this.pnlEnterCancel = new Tortara.Framework.Controls.NPanel();
            this.lblRequired = new Tortara.Framework.Controls.NLabel();
            this.btnSave = new Tortara.Framework.Controls.NButton();
            this.btnCancel = new Tortara.Framework.Controls.NButton();
            this.btnSystmOneRegister = new Tortara.Framework.Controls.NButton();
            this.pnlMain.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow3)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.pnlNewEditDelete.SuspendLayout();
            this.pnlDetails.SuspendLayout();
            this.grpDetails.SuspendLayout();
            this.pnlEnterCancel.SuspendLayout();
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
            this.pnlGrid.HeightFactor = 1D;
            this.pnlGrid.Location = new System.Drawing.Point(8, 8);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Required = false;
            this.pnlGrid.Size = new System.Drawing.Size(768, 316);
            this.pnlGrid.TabIndex = 30;
            this.pnlGrid.WidthFactor = 1D;
            // 
            // grdDetails
            // 
            this.grdDetails.AllowCellNavigation = false;
            this.grdDetails.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdDetails.DataRowTemplate = this.dataRow2;
            this.grdDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdDetails.FixedColumnSplitter.Visible = false;
            this.grdDetails.FixedHeaderRows.Add(this.columnManagerRow3);
            this.grdDetails.GridLineBackColor = System.Drawing.Color.White;
            this.grdDetails.GridLineColor = System.Drawing.Color.LightSteelBlue;
            this.grdDetails.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.grdDetails.Location = new System.Drawing.Point(0, 29);
            this.grdDetails.Name = "grdDetails";
            this.grdDetails.ReadOnly = true;
            this.grdDetails.RowSelectorPane.Visible = false;
            this.grdDetails.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.grdDetails.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdDetails.Size = new System.Drawing.Size(768, 287);
            this.grdDetails.TabIndex = 0;
            this.grdDetails.Title = "";
            this.grdDetails.TreeLineColor = System.Drawing.Color.Gray;
            this.grdDetails.UIStyle = Xceed.UI.UIStyle.System;
            // 
            // columnManagerRow3
            // 
            this.columnManagerRow3.BackColor = System.Drawing.Color.WhiteSmoke;
            // 
            // pnlTop
            // 
            this.pnlTop.AssociatedLabel = null;
            this.pnlTop.BackColor = System.Drawing.Color.Transparent;
            this.pnlTop.CanGrowHorizontally = true;
            this.pnlTop.CanGrowVertically = false;
            this.pnlTop.Controls.Add(this.lblSettingLevel);
            this.pnlTop.Controls.Add(this.nLabel1);
            this.pnlTop.Controls.Add(this.cboWorkstation);
            this.pnlTop.Controls.Add(this.cboSettingLevel);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.FixedHeight = 0D;
            this.pnlTop.FixedWidth = 0D;
            this.pnlTop.HeightFactor = 1D;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Required = false;
            this.pnlTop.Size = new System.Drawing.Size(768, 29);
            this.pnlTop.TabIndex = 1;
            this.pnlTop.WidthFactor = 1D;
            // 
            // lblSettingLevel
            // 
            this.lblSettingLevel.AssociatedLabel = null;
            this.lblSettingLevel.IsDataLabel = false;
            this.lblSettingLevel.Location = new System.Drawing.Point(0, 6);
            this.lblSettingLevel.Name = "lblSettingLevel";
            this.lblSettingLevel.Required = false;
            this.lblSettingLevel.Size = new System.Drawing.Size(75, 16);
            this.lblSettingLevel.TabIndex = 5;
            this.lblSettingLevel.Text = "Setting Level:";
            // 
            // nLabel1
            // 
            this.nLabel1.AssociatedLabel = null;
            this.nLabel1.IsDataLabel = false;
            this.nLabel1.Location = new System.Drawing.Point(252, 3);
            this.nLabel1.Name = "nLabel1";
            this.nLabel1.Required = false;
            this.nLabel1.Size = new System.Drawing.Size(72, 16);
            this.nLabel1.TabIndex = 4;
            this.nLabel1.Text = "Workstation:";
            // 
            // cboWorkstation
            // 
            this.cboWorkstation.AssociatedLabel = null;
            this.cboWorkstation.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboWorkstation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboWorkstation.FormattingEnabled = true;
            this.cboWorkstation.IsDirty = false;
            this.cboWorkstation.Location = new System.Drawing.Point(330, 0);
            this.cboWorkstation.Name = "cboWorkstation";
            this.cboWorkstation.Required = true;
            this.cboWorkstation.Size = new System.Drawing.Size(156, 21);
            this.cboWorkstation.TabIndex = 3;
            this.cboWorkstation.SelectedIndexChanged += new System.EventHandler(this.cboWorkstation_SelectedIndexChanged);
            // 
            // cboSettingLevel
            // 
            this.cboSettingLevel.AssociatedLabel = null;
            this.cboSettingLevel.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboSettingLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSettingLevel.FormattingEnabled = true;
            this.cboSettingLevel.IsDirty = false;
            this.cboSettingLevel.Location = new System.Drawing.Point(81, 0);
            this.cboSettingLevel.Name = "cboSettingLevel";
            this.cboSettingLevel.Required = true;
            this.cboSettingLevel.Size = new System.Drawing.Size(156, 21);
            this.cboSettingLevel.TabIndex = 2;
            // 
            // pnlNewEditDelete
            // 
            this.pnlNewEditDelete.AssociatedLabel = null;
            this.pnlNewEditDelete.BackColor = System.Drawing.Color.Transparent;
            this.pnlNewEditDelete.CanGrowHorizontally = true;
            this.pnlNewEditDelete.CanGrowVertically = false;
            this.pnlNewEditDelete.Controls.Add(this.btnSystmOneRegister);
            this.pnlNewEditDelete.Controls.Add(this.btnDelete);
            this.pnlNewEditDelete.Controls.Add(this.btnEdit);
            this.pnlNewEditDelete.Controls.Add(this.btnNew);
            this.pnlNewEditDelete.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlNewEditDelete.FixedHeight = 0D;
            this.pnlNewEditDelete.FixedWidth = 0D;
            this.pnlNewEditDelete.HeightFactor = 1D;
            this.pnlNewEditDelete.Location = new System.Drawing.Point(8, 324);
            this.pnlNewEditDelete.Name = "pnlNewEditDelete";
            this.pnlNewEditDelete.Required = false;
            this.pnlNewEditDelete.Size = new System.Drawing.Size(768, 33);
            this.pnlNewEditDelete.TabIndex = 31;
            this.pnlNewEditDelete.WidthFactor = 1D;
            // 
            // btnDelete
            // 
            this.btnDelete.AssociatedLabel = null;
            this.btnDelete.AssociatedMenuName = null;
            this.btnDelete.BackColor = System.Drawing.Color.Transparent;
            this.btnDelete.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Delete;
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDelete.Location = new System.Drawing.Point(162, 4);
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
            this.btnEdit.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Edit;
            this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEdit.Location = new System.Drawing.Point(81, 4);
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
            this.btnNew.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.New;
            this.btnNew.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnNew.Location = new System.Drawing.Point(0, 4);
            this.btnNew.Name = "btnNew";
            this.btnNew.Required = false;
            this.btnNew.Size = new System.Drawing.Size(75, 23);
            this.btnNew.TabIndex = 0;
            this.btnNew.Text = "&New";
            this.btnNew.UseVisualStyleBackColor = false;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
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
            containerImage1.Size = PureComponents.NicePanel.ContainerImageSize.Small;
            containerImage1.Transparency = 50;
            this.pnlDetails.ContainerImage = containerImage1;
            this.pnlDetails.Controls.Add(this.grpDetails);
            this.pnlDetails.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlDetails.FixedHeight = 0D;
            this.pnlDetails.FixedWidth = 0D;
            headerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            headerImage1.Image = null;
            this.pnlDetails.FooterImage = headerImage1;
            this.pnlDetails.FooterText = "PureComponents NicePanel for .NET WinForms V1.0.";
            this.pnlDetails.FooterVisible = false;
            this.pnlDetails.ForeColor = System.Drawing.Color.Black;
            headerImage2.ClipArt = PureComponents.NicePanel.ImageClipArt.Application;
            headerImage2.Image = null;
            this.pnlDetails.HeaderImage = headerImage2;
            this.pnlDetails.HeaderText = "NPanelBase";
            this.pnlDetails.HeaderVisible = false;
            this.pnlDetails.HeightFactor = 1D;
            this.pnlDetails.IsExpanded = true;
            this.pnlDetails.Location = new System.Drawing.Point(8, 357);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.OriginalFooterVisible = false;
            this.pnlDetails.OriginalHeight = 0;
            this.pnlDetails.Required = false;
            this.pnlDetails.Size = new System.Drawing.Size(768, 100);
            containerStyle1.BackColor = System.Drawing.Color.FromArgb(123, 162, 231);
            containerStyle1.BaseColor = System.Drawing.Color.Transparent;
            containerStyle1.BorderColor = System.Drawing.Color.FromArgb(1, 45, 150);
            containerStyle1.BorderStyle = PureComponents.NicePanel.BorderStyle.Solid;
            containerStyle1.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Left;
            containerStyle1.FadeColor = System.Drawing.Color.FromArgb(99, 117, 214);
            containerStyle1.FillStyle = PureComponents.NicePanel.FillStyle.HorizontalFading;
            containerStyle1.FlashItemBackColor = System.Drawing.Color.Red;
            containerStyle1.FocusItemBackColor = System.Drawing.Color.FromArgb(255, 255, 128);
            containerStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            containerStyle1.ForeColor = System.Drawing.Color.Black;
            containerStyle1.Shape = PureComponents.NicePanel.Shape.Squared;
            panelStyle1.ContainerStyle = containerStyle1;
            panelHeaderStyle1.BackColor = System.Drawing.Color.FromArgb(9, 42, 127);
            panelHeaderStyle1.ButtonColor = System.Drawing.Color.FromArgb(172, 191, 227);
            panelHeaderStyle1.FadeColor = System.Drawing.Color.FromArgb(102, 145, 215);
            panelHeaderStyle1.FillStyle = PureComponents.NicePanel.FillStyle.VerticalFading;
            panelHeaderStyle1.FlashBackColor = System.Drawing.Color.FromArgb(243, 122, 1);
            panelHeaderStyle1.FlashFadeColor = System.Drawing.Color.FromArgb(255, 215, 159);
            panelHeaderStyle1.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            panelHeaderStyle1.ForeColor = System.Drawing.Color.FromArgb(169, 198, 237);
            panelHeaderStyle1.Size = PureComponents.NicePanel.PanelHeaderSize.Small;
            panelStyle1.FooterStyle = panelHeaderStyle1;
            panelHeaderStyle2.BackColor = System.Drawing.Color.FromArgb(102, 145, 215);
            panelHeaderStyle2.ButtonColor = System.Drawing.Color.FromArgb(172, 191, 227);
            panelHeaderStyle2.FadeColor = System.Drawing.Color.FromArgb(9, 42, 127);
            panelHeaderStyle2.FillStyle = PureComponents.NicePanel.FillStyle.HorizontalFading;
            panelHeaderStyle2.FlashBackColor = System.Drawing.Color.FromArgb(243, 122, 1);
            panelHeaderStyle2.FlashFadeColor = System.Drawing.Color.FromArgb(255, 215, 159);
            panelHeaderStyle2.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            panelHeaderStyle2.ForeColor = System.Drawing.Color.FromArgb(215, 230, 251);
            panelHeaderStyle2.Size = PureComponents.NicePanel.PanelHeaderSize.Medium;
            panelStyle1.HeaderStyle = panelHeaderStyle2;
            this.pnlDetails.Style = panelStyle1;
            this.pnlDetails.TabIndex = 32;
            this.pnlDetails.Text = "nNicePanel1";
            this.pnlDetails.WidthFactor = 1D;
            // 
            // grpDetails
            // 
            this.grpDetails.AssociatedLabel = null;
            this.grpDetails.CanGrowHorizontally = false;
            this.grpDetails.CanGrowVertically = false;
            this.grpDetails.Controls.Add(this.txtSettingValue);
            this.grpDetails.Controls.Add(this.txtWorkstation);
            this.grpDetails.Controls.Add(this.cboClientSettings);
            this.grpDetails.Controls.Add(this.lblWorkstation);
            this.grpDetails.Controls.Add(this.lblClientSettings);
            this.grpDetails.Controls.Add(this.lblClientSettingType);
            this.grpDetails.Controls.Add(this.lblSettingValue);
            this.grpDetails.Controls.Add(this.cboClientSettingType);
            this.grpDetails.FixedHeight = 0D;
            this.grpDetails.FixedWidth = 0D;
            this.grpDetails.HeightFactor = 1D;
            this.grpDetails.Location = new System.Drawing.Point(11, 6);
            this.grpDetails.Name = "grpDetails";
            this.grpDetails.Required = false;
            this.grpDetails.Size = new System.Drawing.Size(748, 80);
            this.grpDetails.TabIndex = 0;
            this.grpDetails.TabStop = false;
            this.grpDetails.Text = "Details";
            this.grpDetails.WidthFactor = 1D;
            // 
            // txtSettingValue
            // 
            this.txtSettingValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSettingValue.AssociatedLabel = this.lblSettingValue;
            this.txtSettingValue.HiddenText = "";
            this.txtSettingValue.IsDirty = false;
            this.txtSettingValue.Location = new System.Drawing.Point(440, 49);
            this.txtSettingValue.Name = "txtSettingValue";
            this.txtSettingValue.Required = true;
            this.txtSettingValue.ShowCutCopyPasteContextMenu = false;
            this.txtSettingValue.Size = new System.Drawing.Size(230, 20);
            this.txtSettingValue.TabIndex = 71;
            this.txtSettingValue.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Text;
            this.txtSettingValue.UnderlineYOffset = 0;
            // 
            // lblSettingValue
            // 
            this.lblSettingValue.AssociatedLabel = null;
            this.lblSettingValue.IsDataLabel = false;
            this.lblSettingValue.Location = new System.Drawing.Point(346, 52);
            this.lblSettingValue.Name = "lblSettingValue";
            this.lblSettingValue.Required = false;
            this.lblSettingValue.Size = new System.Drawing.Size(84, 16);
            this.lblSettingValue.TabIndex = 58;
            this.lblSettingValue.Text = "Setting Value:";
            // 
            // txtWorkstation
            // 
            this.txtWorkstation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtWorkstation.AssociatedLabel = this.lblWorkstation;
            this.txtWorkstation.HiddenText = "";
            this.txtWorkstation.IsDirty = false;
            this.txtWorkstation.Location = new System.Drawing.Point(440, 17);
            this.txtWorkstation.Name = "txtWorkstation";
            this.txtWorkstation.Required = true;
            this.txtWorkstation.ShowCutCopyPasteContextMenu = false;
            this.txtWorkstation.Size = new System.Drawing.Size(230, 20);
            this.txtWorkstation.TabIndex = 70;
            this.txtWorkstation.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Text;
            this.txtWorkstation.UnderlineYOffset = 0;
            // 
            // lblWorkstation
            // 
            this.lblWorkstation.AssociatedLabel = null;
            this.lblWorkstation.AutoSize = true;
            this.lblWorkstation.IsDataLabel = false;
            this.lblWorkstation.Location = new System.Drawing.Point(346, 20);
            this.lblWorkstation.Name = "lblWorkstation";
            this.lblWorkstation.Required = false;
            this.lblWorkstation.Size = new System.Drawing.Size(67, 13);
            this.lblWorkstation.TabIndex = 68;
            this.lblWorkstation.Text = "Workstation:";
            // 
            // cboClientSettings
            // 
            this.cboClientSettings.AssociatedLabel = null;
            this.cboClientSettings.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboClientSettings.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboClientSettings.FormattingEnabled = true;
            this.cboClientSettings.IsDirty = false;
            this.cboClientSettings.Location = new System.Drawing.Point(121, 49);
            this.cboClientSettings.Name = "cboClientSettings";
            this.cboClientSettings.Required = true;
            this.cboClientSettings.Size = new System.Drawing.Size(192, 21);
            this.cboClientSettings.TabIndex = 69;
            // 
            // lblClientSettings
            // 
            this.lblClientSettings.AssociatedLabel = null;
            this.lblClientSettings.IsDataLabel = false;
            this.lblClientSettings.Location = new System.Drawing.Point(6, 52);
            this.lblClientSettings.Name = "lblClientSettings";
            this.lblClientSettings.Required = false;
            this.lblClientSettings.Size = new System.Drawing.Size(100, 16);
            this.lblClientSettings.TabIndex = 65;
            this.lblClientSettings.Text = "Client Setting:";
            // 
            // lblClientSettingType
            // 
            this.lblClientSettingType.AssociatedLabel = null;
            this.lblClientSettingType.IsDataLabel = false;
            this.lblClientSettingType.Location = new System.Drawing.Point(6, 20);
            this.lblClientSettingType.Name = "lblClientSettingType";
            this.lblClientSettingType.Required = false;
            this.lblClientSettingType.Size = new System.Drawing.Size(109, 16);
            this.lblClientSettingType.TabIndex = 0;
            this.lblClientSettingType.Text = "Client Setting Type:";
            // 
            // cboClientSettingType
            // 
            this.cboClientSettingType.AssociatedLabel = null;
            this.cboClientSettingType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboClientSettingType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboClientSettingType.FormattingEnabled = true;
            this.cboClientSettingType.IsDirty = false;
            this.cboClientSettingType.Location = new System.Drawing.Point(121, 17);
            this.cboClientSettingType.Name = "cboClientSettingType";
            this.cboClientSettingType.Required = true;
            this.cboClientSettingType.Size = new System.Drawing.Size(192, 21);
            this.cboClientSettingType.TabIndex = 1;
            this.cboClientSettingType.SelectedIndexChanged += new System.EventHandler(this.cboClientSettingType_SelectedIndexChanged);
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
            this.pnlEnterCancel.FixedHeight = 0D;
            this.pnlEnterCancel.FixedWidth = 0D;
            this.pnlEnterCancel.HeightFactor = 1D;
            this.pnlEnterCancel.Location = new System.Drawing.Point(8, 457);
            this.pnlEnterCancel.Name = "pnlEnterCancel";
            this.pnlEnterCancel.Required = false;
            this.pnlEnterCancel.Size = new System.Drawing.Size(768, 33);
            this.pnlEnterCancel.TabIndex = 2;
            this.pnlEnterCancel.WidthFactor = 1D;
            // 
            // lblRequired
            // 
            this.lblRequired.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblRequired.AssociatedLabel = null;
            this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
            this.lblRequired.IsDataLabel = false;
            this.lblRequired.Location = new System.Drawing.Point(10, 10);
            this.lblRequired.Name = "lblRequired";
            this.lblRequired.Required = false;
            this.lblRequired.Size = new System.Drawing.Size(96, 16);
            this.lblRequired.TabIndex = 16;
            this.lblRequired.Text = "* Required Fields";
            this.lblRequired.Visible = false;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.AssociatedLabel = null;
            this.btnSave.AssociatedMenuName = null;
            this.btnSave.BackColor = System.Drawing.Color.Transparent;
            this.btnSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Save;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSave.Location = new System.Drawing.Point(612, 5);
            this.btnSave.Name = "btnSave";
            this.btnSave.Required = false;
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.AssociatedLabel = null;
            this.btnCancel.AssociatedMenuName = null;
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(693, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Required = false;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSystmOneRegister
            // 
            this.btnSystmOneRegister.AssociatedLabel = null;
            this.btnSystmOneRegister.AssociatedMenuName = null;
            this.btnSystmOneRegister.BackColor = System.Drawing.Color.Transparent;
            this.btnSystmOneRegister.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Delete;
            this.btnSystmOneRegister.Location = new System.Drawing.Point(612, 4);
            this.btnSystmOneRegister.Name = "btnSystmOneRegister";
            this.btnSystmOneRegister.Required = false;
            this.btnSystmOneRegister.Size = new System.Drawing.Size(147, 23);
            this.btnSystmOneRegister.TabIndex = 3;
            this.btnSystmOneRegister.Text = "Register With SystmOne";
            this.btnSystmOneRegister.UseVisualStyleBackColor = false;
            this.btnSystmOneRegister.Visible = false;
            this.btnSystmOneRegister.Click += new System.EventHandler(this.btnSystmOneRegister_Click);
            // 
            // WorkstationSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "WorkstationSettings";
            this.pnlMain.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow3)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlNewEditDelete.ResumeLayout(false);
            this.pnlDetails.ResumeLayout(false);
            this.grpDetails.ResumeLayout(false);
            this.grpDetails.PerformLayout();
            this.pnlEnterCancel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
