namespace Solsalio.Client
{
    partial class SiteAnnouncements
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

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
            PureComponents.NicePanel.HeaderImage headerImage2 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.PanelStyle panelStyle1 = new PureComponents.NicePanel.PanelStyle();
            PureComponents.NicePanel.ContainerStyle containerStyle1 = new PureComponents.NicePanel.ContainerStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle1 = new PureComponents.NicePanel.PanelHeaderStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle2 = new PureComponents.NicePanel.PanelHeaderStyle();
            this.pnlNewEditDelete = new Tortara.Framework.Controls.NPanel();
            this.btnDelete = new Tortara.Framework.Controls.NButton();
            this.btnEdit = new Tortara.Framework.Controls.NButton();
            this.btnNew = new Tortara.Framework.Controls.NButton();
            this.pnlDetails = new Tortara.Framework.Controls.NNicePanel();
            this.grpDetails = new Tortara.Framework.Controls.NGroupBox();
            this.grpSiteInfo = new Tortara.Framework.Controls.NGroupBox();
            this.cboSite = new Tortara.Framework.Controls.NStandardCombo();
            this.rdoSiteSpecific = new Tortara.Framework.Controls.NRadioButton();
            this.rdoSiteAll = new Tortara.Framework.Controls.NRadioButton();
            this.lblText = new Tortara.Framework.Controls.NLabel();
            this.txtAnnouncementText = new Tortara.Framework.Controls.NSimpleTextBox();
            this.btnSelectIcon = new Tortara.Framework.Controls.NButton();
            this.lblIcon = new Tortara.Framework.Controls.NLabel();
            this.nPictureBox1 = new Tortara.Framework.Controls.NPictureBox();
            this.dteEndDate = new Tortara.Framework.Controls.NJanusCalendar();
            this.lblEndDate = new Tortara.Framework.Controls.NLabel();
            this.dteStartDate = new Tortara.Framework.Controls.NJanusCalendar();
            this.lblStartDate = new Tortara.Framework.Controls.NLabel();
            this.grpAnnouncementType = new Tortara.Framework.Controls.NGroupBox();
            this.rdoScrolling = new Tortara.Framework.Controls.NRadioButton();
            this.rdoStatic = new Tortara.Framework.Controls.NRadioButton();
            this.pnlEnterCancel = new Tortara.Framework.Controls.NPanel();
            this.lblRequired = new Tortara.Framework.Controls.NLabel();
            this.btnSave = new Tortara.Framework.Controls.NButton();
            this.btnCancel = new Tortara.Framework.Controls.NButton();
            this.pnlGrid = new Tortara.Framework.Controls.NPanel();
            this.grdDetails = new Tortara.Framework.Controls.NGrid();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.pnlMain.SuspendLayout();
            this.pnlNewEditDelete.SuspendLayout();
            this.pnlDetails.SuspendLayout();
            this.grpDetails.SuspendLayout();
            this.grpSiteInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nPictureBox1)).BeginInit();
            this.grpAnnouncementType.SuspendLayout();
            this.pnlEnterCancel.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlGrid);
            this.pnlMain.Controls.Add(this.pnlNewEditDelete);
            this.pnlMain.Controls.Add(this.pnlDetails);
            this.pnlMain.Controls.Add(this.pnlEnterCancel);
            this.pnlMain.Padding = new System.Windows.Forms.Padding(3);
            // 
            // pnlNewEditDelete
            // 
            this.pnlNewEditDelete.AssociatedLabel = null;
            this.pnlNewEditDelete.BackColor = System.Drawing.Color.Transparent;
            this.pnlNewEditDelete.CanGrowHorizontally = true;
            this.pnlNewEditDelete.CanGrowVertically = false;
            this.pnlNewEditDelete.Controls.Add(this.btnDelete);
            this.pnlNewEditDelete.Controls.Add(this.btnEdit);
            this.pnlNewEditDelete.Controls.Add(this.btnNew);
            this.pnlNewEditDelete.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlNewEditDelete.FixedHeight = 0D;
            this.pnlNewEditDelete.FixedWidth = 0D;
            this.pnlNewEditDelete.HeightFactor = 1D;
            this.pnlNewEditDelete.Location = new System.Drawing.Point(3, 252);
            this.pnlNewEditDelete.Name = "pnlNewEditDelete";
            this.pnlNewEditDelete.Required = false;
            this.pnlNewEditDelete.Size = new System.Drawing.Size(778, 40);
            this.pnlNewEditDelete.TabIndex = 10;
            this.pnlNewEditDelete.WidthFactor = 1D;
            // 
            // btnDelete
            // 
            this.btnDelete.AssociatedLabel = null;
            this.btnDelete.AssociatedMenuName = null;
            this.btnDelete.BackColor = System.Drawing.Color.Transparent;
            this.btnDelete.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Delete;
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDelete.Location = new System.Drawing.Point(160, 8);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Required = false;
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 4;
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
            this.btnEdit.Location = new System.Drawing.Point(80, 8);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Required = false;
            this.btnEdit.Size = new System.Drawing.Size(75, 23);
            this.btnEdit.TabIndex = 3;
            this.btnEdit.Text = "&Edit";
            this.btnEdit.UseVisualStyleBackColor = false;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnNew
            // 
            this.btnNew.AssociatedLabel = null;
            this.btnNew.AssociatedMenuName = null;
            this.btnNew.BackColor = System.Drawing.Color.Transparent;
            this.btnNew.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Add;
            this.btnNew.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnNew.Location = new System.Drawing.Point(0, 8);
            this.btnNew.Name = "btnNew";
            this.btnNew.Required = false;
            this.btnNew.Size = new System.Drawing.Size(75, 23);
            this.btnNew.TabIndex = 2;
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
            containerImage1.Size = PureComponents.NicePanel.ContainerImageSize.Regular;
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
            headerImage2.ClipArt = PureComponents.NicePanel.ImageClipArt.World;
            headerImage2.Image = null;
            this.pnlDetails.HeaderImage = headerImage2;
            this.pnlDetails.HeaderText = "NPanelBase";
            this.pnlDetails.HeaderVisible = false;
            this.pnlDetails.HeightFactor = 1D;
            this.pnlDetails.IsExpanded = true;
            this.pnlDetails.Location = new System.Drawing.Point(3, 292);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.OriginalFooterVisible = false;
            this.pnlDetails.OriginalHeight = 0;
            this.pnlDetails.Required = false;
            this.pnlDetails.Size = new System.Drawing.Size(778, 155);
            containerStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(162)))), ((int)(((byte)(231)))));
            containerStyle1.BaseColor = System.Drawing.Color.Transparent;
            containerStyle1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
            containerStyle1.BorderStyle = PureComponents.NicePanel.BorderStyle.RaisedThick;
            containerStyle1.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Near;
            containerStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(117)))), ((int)(((byte)(214)))));
            containerStyle1.FillStyle = PureComponents.NicePanel.FillStyle.GradientLeft;
            containerStyle1.FlashItemBackColor = System.Drawing.Color.Red;
            containerStyle1.FocusItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            containerStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            containerStyle1.ForeColor = System.Drawing.Color.Black;
            containerStyle1.Shape = PureComponents.NicePanel.Shape.MediumRoundCorner;
            panelStyle1.ContainerStyle = containerStyle1;
            panelHeaderStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle1.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle1.FillStyle = PureComponents.NicePanel.FillStyle.GradientRight;
            panelHeaderStyle1.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle1.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle1.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            panelHeaderStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(198)))), ((int)(((byte)(237)))));
            panelHeaderStyle1.Size = PureComponents.NicePanel.PanelHeaderSize.Small;
            panelStyle1.FooterStyle = panelHeaderStyle1;
            panelHeaderStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle2.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle2.FillStyle = PureComponents.NicePanel.FillStyle.GradientLeft;
            panelHeaderStyle2.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle2.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle2.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            panelHeaderStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(251)))));
            panelHeaderStyle2.Size = PureComponents.NicePanel.PanelHeaderSize.Medium;
            panelStyle1.HeaderStyle = panelHeaderStyle2;
            this.pnlDetails.Style = panelStyle1;
            this.pnlDetails.TabIndex = 0;
            this.pnlDetails.Text = "nNicePanel1";
            this.pnlDetails.WidthFactor = 1D;
            // 
            // grpDetails
            // 
            this.grpDetails.AssociatedLabel = null;
            this.grpDetails.CanGrowHorizontally = false;
            this.grpDetails.CanGrowVertically = false;
            this.grpDetails.Controls.Add(this.grpSiteInfo);
            this.grpDetails.Controls.Add(this.lblText);
            this.grpDetails.Controls.Add(this.txtAnnouncementText);
            this.grpDetails.Controls.Add(this.btnSelectIcon);
            this.grpDetails.Controls.Add(this.lblIcon);
            this.grpDetails.Controls.Add(this.nPictureBox1);
            this.grpDetails.Controls.Add(this.dteEndDate);
            this.grpDetails.Controls.Add(this.dteStartDate);
            this.grpDetails.Controls.Add(this.lblEndDate);
            this.grpDetails.Controls.Add(this.lblStartDate);
            this.grpDetails.Controls.Add(this.grpAnnouncementType);
            this.grpDetails.FixedHeight = 0D;
            this.grpDetails.FixedWidth = 0D;
            this.grpDetails.HeightFactor = 1D;
            this.grpDetails.Location = new System.Drawing.Point(3, 6);
            this.grpDetails.Name = "grpDetails";
            this.grpDetails.Required = false;
            this.grpDetails.Size = new System.Drawing.Size(772, 143);
            this.grpDetails.TabIndex = 0;
            this.grpDetails.TabStop = false;
            this.grpDetails.WidthFactor = 1D;
            // 
            // grpSiteInfo
            // 
            this.grpSiteInfo.AssociatedLabel = null;
            this.grpSiteInfo.CanGrowHorizontally = false;
            this.grpSiteInfo.CanGrowVertically = false;
            this.grpSiteInfo.Controls.Add(this.cboSite);
            this.grpSiteInfo.Controls.Add(this.rdoSiteSpecific);
            this.grpSiteInfo.Controls.Add(this.rdoSiteAll);
            this.grpSiteInfo.FixedHeight = 0D;
            this.grpSiteInfo.FixedWidth = 0D;
            this.grpSiteInfo.HeightFactor = 1D;
            this.grpSiteInfo.Location = new System.Drawing.Point(431, 13);
            this.grpSiteInfo.Name = "grpSiteInfo";
            this.grpSiteInfo.Required = false;
            this.grpSiteInfo.Size = new System.Drawing.Size(335, 84);
            this.grpSiteInfo.TabIndex = 11;
            this.grpSiteInfo.TabStop = false;
            this.grpSiteInfo.Text = "Site:";
            this.grpSiteInfo.WidthFactor = 1D;
            // 
            // cboSite
            // 
            this.cboSite.AssociatedLabel = null;
            this.cboSite.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSite.FormattingEnabled = true;
            this.cboSite.IsDirty = false;
            this.cboSite.Location = new System.Drawing.Point(110, 49);
            this.cboSite.Name = "cboSite";
            this.cboSite.Required = false;
            this.cboSite.Size = new System.Drawing.Size(219, 21);
            this.cboSite.TabIndex = 4;
            // 
            // rdoSiteSpecific
            // 
            this.rdoSiteSpecific.AssociatedLabel = null;
            this.rdoSiteSpecific.AutoSize = true;
            this.rdoSiteSpecific.IsDirty = false;
            this.rdoSiteSpecific.Location = new System.Drawing.Point(17, 50);
            this.rdoSiteSpecific.Name = "rdoSiteSpecific";
            this.rdoSiteSpecific.Required = false;
            this.rdoSiteSpecific.Size = new System.Drawing.Size(87, 17);
            this.rdoSiteSpecific.TabIndex = 3;
            this.rdoSiteSpecific.Text = "Specific Site:";
            this.rdoSiteSpecific.UseVisualStyleBackColor = true;
            this.rdoSiteSpecific.CheckedChanged += new System.EventHandler(this.rdoSiteSpecific_CheckedChanged);
            // 
            // rdoSiteAll
            // 
            this.rdoSiteAll.AssociatedLabel = null;
            this.rdoSiteAll.AutoSize = true;
            this.rdoSiteAll.IsDirty = false;
            this.rdoSiteAll.Location = new System.Drawing.Point(17, 25);
            this.rdoSiteAll.Name = "rdoSiteAll";
            this.rdoSiteAll.Required = false;
            this.rdoSiteAll.Size = new System.Drawing.Size(39, 17);
            this.rdoSiteAll.TabIndex = 2;
            this.rdoSiteAll.Text = "All:";
            this.rdoSiteAll.UseVisualStyleBackColor = true;
            this.rdoSiteAll.CheckedChanged += new System.EventHandler(this.rdoSiteAll_CheckedChanged);
            // 
            // lblText
            // 
            this.lblText.AssociatedLabel = null;
            this.lblText.AutoSize = true;
            this.lblText.IsDataLabel = false;
            this.lblText.Location = new System.Drawing.Point(27, 84);
            this.lblText.Name = "lblText";
            this.lblText.Required = false;
            this.lblText.Size = new System.Drawing.Size(106, 13);
            this.lblText.TabIndex = 9;
            this.lblText.Text = "Announcement Text:";
            // 
            // txtAnnouncementText
            // 
            this.txtAnnouncementText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAnnouncementText.AssociatedLabel = this.lblText;
            this.txtAnnouncementText.HiddenText = "";
            this.txtAnnouncementText.IsDirty = false;
            this.txtAnnouncementText.Location = new System.Drawing.Point(30, 101);
            this.txtAnnouncementText.MaxLength = 200;
            this.txtAnnouncementText.Multiline = true;
            this.txtAnnouncementText.Name = "txtAnnouncementText";
            this.txtAnnouncementText.Required = true;
            this.txtAnnouncementText.ShowCutCopyPasteContextMenu = false;
            this.txtAnnouncementText.Size = new System.Drawing.Size(736, 32);
            this.txtAnnouncementText.TabIndex = 4;
            this.txtAnnouncementText.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.TextBox;
            this.txtAnnouncementText.UnderlineYOffset = 0;
            this.txtAnnouncementText.TextChanged += new System.EventHandler(this.txtAnnouncementText_TextChanged);
            // 
            // btnSelectIcon
            // 
            this.btnSelectIcon.AssociatedLabel = null;
            this.btnSelectIcon.AssociatedMenuName = null;
            this.btnSelectIcon.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Standard;
            this.btnSelectIcon.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSelectIcon.Location = new System.Drawing.Point(350, 67);
            this.btnSelectIcon.Name = "btnSelectIcon";
            this.btnSelectIcon.Required = false;
            this.btnSelectIcon.Size = new System.Drawing.Size(75, 23);
            this.btnSelectIcon.TabIndex = 3;
            this.btnSelectIcon.Text = "Select Icon";
            this.btnSelectIcon.UseVisualStyleBackColor = true;
            this.btnSelectIcon.Click += new System.EventHandler(this.btnSelectIcon_Click);
            // 
            // lblIcon
            // 
            this.lblIcon.AssociatedLabel = null;
            this.lblIcon.AutoSize = true;
            this.lblIcon.IsDataLabel = false;
            this.lblIcon.Location = new System.Drawing.Point(341, 22);
            this.lblIcon.Name = "lblIcon";
            this.lblIcon.Required = false;
            this.lblIcon.Size = new System.Drawing.Size(31, 13);
            this.lblIcon.TabIndex = 6;
            this.lblIcon.Text = "Icon:";
            // 
            // nPictureBox1
            // 
            this.nPictureBox1.BackColor = System.Drawing.Color.Black;
            this.nPictureBox1.Location = new System.Drawing.Point(387, 23);
            this.nPictureBox1.Name = "nPictureBox1";
            this.nPictureBox1.Size = new System.Drawing.Size(38, 38);
            this.nPictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.nPictureBox1.TabIndex = 5;
            this.nPictureBox1.TabStop = false;
            // 
            // dteEndDate
            // 
            this.dteEndDate.AssociatedLabel = this.lblEndDate;
            this.dteEndDate.BindableValue = new System.DateTime(2013, 9, 6, 0, 0, 0, 0);
            // 
            // 
            // 
            this.dteEndDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteEndDate.DropDownCalendar.Name = "";
            this.dteEndDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteEndDate.DropDownCalendar.TabIndex = 0;
            this.dteEndDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.ShowDropDown;
            this.dteEndDate.IsDirty = false;
            this.dteEndDate.Location = new System.Drawing.Point(224, 45);
            this.dteEndDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteEndDate.Name = "dteEndDate";
            this.dteEndDate.Nullable = true;
            this.dteEndDate.Required = false;
            this.dteEndDate.Size = new System.Drawing.Size(88, 20);
            this.dteEndDate.TabIndex = 2;
            this.dteEndDate.Value = new System.DateTime(2013, 9, 6, 0, 0, 0, 0);
            // 
            // lblEndDate
            // 
            this.lblEndDate.AssociatedLabel = null;
            this.lblEndDate.AutoSize = true;
            this.lblEndDate.IsDataLabel = false;
            this.lblEndDate.Location = new System.Drawing.Point(157, 48);
            this.lblEndDate.Name = "lblEndDate";
            this.lblEndDate.Required = false;
            this.lblEndDate.Size = new System.Drawing.Size(55, 13);
            this.lblEndDate.TabIndex = 2;
            this.lblEndDate.Text = "End Date:";
            // 
            // dteStartDate
            // 
            this.dteStartDate.AssociatedLabel = this.lblStartDate;
            this.dteStartDate.BindableValue = new System.DateTime(2013, 9, 6, 0, 0, 0, 0);
            // 
            // 
            // 
            this.dteStartDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteStartDate.DropDownCalendar.Name = "";
            this.dteStartDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteStartDate.DropDownCalendar.TabIndex = 0;
            this.dteStartDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.ShowDropDown;
            this.dteStartDate.IsDirty = false;
            this.dteStartDate.Location = new System.Drawing.Point(224, 19);
            this.dteStartDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteStartDate.Name = "dteStartDate";
            this.dteStartDate.Nullable = true;
            this.dteStartDate.Required = true;
            this.dteStartDate.Size = new System.Drawing.Size(88, 20);
            this.dteStartDate.TabIndex = 1;
            this.dteStartDate.Value = new System.DateTime(2013, 9, 6, 0, 0, 0, 0);
            // 
            // lblStartDate
            // 
            this.lblStartDate.AssociatedLabel = null;
            this.lblStartDate.AutoSize = true;
            this.lblStartDate.IsDataLabel = false;
            this.lblStartDate.Location = new System.Drawing.Point(157, 22);
            this.lblStartDate.Name = "lblStartDate";
            this.lblStartDate.Required = false;
            this.lblStartDate.Size = new System.Drawing.Size(58, 13);
            this.lblStartDate.TabIndex = 1;
            this.lblStartDate.Text = "Start Date:";
            // 
            // grpAnnouncementType
            // 
            this.grpAnnouncementType.AssociatedLabel = null;
            this.grpAnnouncementType.CanGrowHorizontally = false;
            this.grpAnnouncementType.CanGrowVertically = false;
            this.grpAnnouncementType.Controls.Add(this.rdoScrolling);
            this.grpAnnouncementType.Controls.Add(this.rdoStatic);
            this.grpAnnouncementType.FixedHeight = 0D;
            this.grpAnnouncementType.FixedWidth = 0D;
            this.grpAnnouncementType.HeightFactor = 1D;
            this.grpAnnouncementType.Location = new System.Drawing.Point(30, 19);
            this.grpAnnouncementType.Name = "grpAnnouncementType";
            this.grpAnnouncementType.Required = false;
            this.grpAnnouncementType.Size = new System.Drawing.Size(122, 59);
            this.grpAnnouncementType.TabIndex = 0;
            this.grpAnnouncementType.TabStop = false;
            this.grpAnnouncementType.Text = "Announcement Type";
            this.grpAnnouncementType.WidthFactor = 1D;
            // 
            // rdoScrolling
            // 
            this.rdoScrolling.AssociatedLabel = null;
            this.rdoScrolling.AutoSize = true;
            this.rdoScrolling.Checked = true;
            this.rdoScrolling.IsDirty = false;
            this.rdoScrolling.Location = new System.Drawing.Point(19, 38);
            this.rdoScrolling.Name = "rdoScrolling";
            this.rdoScrolling.Required = false;
            this.rdoScrolling.Size = new System.Drawing.Size(65, 17);
            this.rdoScrolling.TabIndex = 1;
            this.rdoScrolling.TabStop = true;
            this.rdoScrolling.Text = "Scrolling";
            this.rdoScrolling.UseVisualStyleBackColor = true;
            // 
            // rdoStatic
            // 
            this.rdoStatic.AssociatedLabel = null;
            this.rdoStatic.AutoSize = true;
            this.rdoStatic.IsDirty = false;
            this.rdoStatic.Location = new System.Drawing.Point(19, 14);
            this.rdoStatic.Name = "rdoStatic";
            this.rdoStatic.Required = false;
            this.rdoStatic.Size = new System.Drawing.Size(52, 17);
            this.rdoStatic.TabIndex = 0;
            this.rdoStatic.Text = "Static";
            this.rdoStatic.UseVisualStyleBackColor = true;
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
            this.pnlEnterCancel.Location = new System.Drawing.Point(3, 447);
            this.pnlEnterCancel.Name = "pnlEnterCancel";
            this.pnlEnterCancel.Required = false;
            this.pnlEnterCancel.Size = new System.Drawing.Size(778, 40);
            this.pnlEnterCancel.TabIndex = 1;
            this.pnlEnterCancel.WidthFactor = 1D;
            // 
            // lblRequired
            // 
            this.lblRequired.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblRequired.AssociatedLabel = null;
            this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
            this.lblRequired.IsDataLabel = false;
            this.lblRequired.Location = new System.Drawing.Point(0, 12);
            this.lblRequired.Name = "lblRequired";
            this.lblRequired.Required = false;
            this.lblRequired.Size = new System.Drawing.Size(96, 16);
            this.lblRequired.TabIndex = 15;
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
            this.btnSave.Location = new System.Drawing.Point(623, 8);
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
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(703, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Required = false;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pnlGrid
            // 
            this.pnlGrid.AssociatedLabel = null;
            this.pnlGrid.BackColor = System.Drawing.Color.Transparent;
            this.pnlGrid.CanGrowHorizontally = false;
            this.pnlGrid.CanGrowVertically = false;
            this.pnlGrid.Controls.Add(this.grdDetails);
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.FixedHeight = 0D;
            this.pnlGrid.FixedWidth = 0D;
            this.pnlGrid.HeightFactor = 1D;
            this.pnlGrid.Location = new System.Drawing.Point(3, 3);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Required = false;
            this.pnlGrid.Size = new System.Drawing.Size(778, 249);
            this.pnlGrid.TabIndex = 12;
            this.pnlGrid.WidthFactor = 1D;
            // 
            // grdDetails
            // 
            this.grdDetails.AllowCellNavigation = false;
            this.grdDetails.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdDetails.DataRowTemplate = this.dataRowTemplate1;
            this.grdDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdDetails.FixedHeaderRows.Add(this.columnManagerRow1);
            this.grdDetails.GridLineBackColor = System.Drawing.Color.White;
            this.grdDetails.GridLineColor = System.Drawing.Color.LightSteelBlue;
            this.grdDetails.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.grdDetails.Location = new System.Drawing.Point(0, 0);
            this.grdDetails.Name = "grdDetails";
            this.grdDetails.ReadOnly = true;
            this.grdDetails.RowSelectorPane.Visible = false;
            this.grdDetails.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.grdDetails.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdDetails.Size = new System.Drawing.Size(778, 249);
            this.grdDetails.TabIndex = 9;
            this.grdDetails.Title = "";
            this.grdDetails.TreeLineColor = System.Drawing.Color.Gray;
            this.grdDetails.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // columnManagerRow1
            // 
            this.columnManagerRow1.BackColor = System.Drawing.Color.WhiteSmoke;
            // 
            // SiteAnnouncements
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = CLASS_NAME;
            this.pnlMain.ResumeLayout(false);
            this.pnlNewEditDelete.ResumeLayout(false);
            this.pnlDetails.ResumeLayout(false);
            this.grpDetails.ResumeLayout(false);
            this.grpDetails.PerformLayout();
            this.grpSiteInfo.ResumeLayout(false);
            this.grpSiteInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nPictureBox1)).EndInit();
            this.grpAnnouncementType.ResumeLayout(false);
            this.grpAnnouncementType.PerformLayout();
            this.pnlEnterCancel.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Tortara.Framework.Controls.NPanel pnlGrid;
        protected Tortara.Framework.Controls.NGrid grdDetails;
        protected Xceed.Grid.DataRow dataRowTemplate1;
        protected Xceed.Grid.ColumnManagerRow columnManagerRow1;
        protected Tortara.Framework.Controls.NPanel pnlNewEditDelete;
        protected Tortara.Framework.Controls.NButton btnDelete;
        protected Tortara.Framework.Controls.NButton btnEdit;
        protected Tortara.Framework.Controls.NButton btnNew;
        protected Tortara.Framework.Controls.NNicePanel pnlDetails;
        protected Tortara.Framework.Controls.NPanel pnlEnterCancel;
        protected Tortara.Framework.Controls.NLabel lblRequired;
        protected Tortara.Framework.Controls.NButton btnSave;
        protected Tortara.Framework.Controls.NButton btnCancel;
        private Tortara.Framework.Controls.NGroupBox grpDetails;
        private Tortara.Framework.Controls.NSimpleTextBox txtAnnouncementText;
        private Tortara.Framework.Controls.NButton btnSelectIcon;
        private Tortara.Framework.Controls.NLabel lblIcon;
        private Tortara.Framework.Controls.NPictureBox nPictureBox1;
        private Tortara.Framework.Controls.NJanusCalendar dteEndDate;
        private Tortara.Framework.Controls.NJanusCalendar dteStartDate;
        private Tortara.Framework.Controls.NLabel lblEndDate;
        private Tortara.Framework.Controls.NLabel lblStartDate;
        private Tortara.Framework.Controls.NGroupBox grpAnnouncementType;
        private Tortara.Framework.Controls.NRadioButton rdoScrolling;
        private Tortara.Framework.Controls.NRadioButton rdoStatic;
        private Tortara.Framework.Controls.NLabel lblText;
        private Tortara.Framework.Controls.NGroupBox grpSiteInfo;
        private Tortara.Framework.Controls.NStandardCombo cboSite;
        private Tortara.Framework.Controls.NRadioButton rdoSiteSpecific;
        private Tortara.Framework.Controls.NRadioButton rdoSiteAll;
    }
}
