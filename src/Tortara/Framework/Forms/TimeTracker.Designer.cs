#region

using System;
using Tortara.Framework.Common;
using Control = System.Windows.Forms.Control;

#endregion

namespace Tortara.Framework.Forms
{
    // This part of the class handles all of the screen design and initilization
    // So we don't have to see it all the time
    partial class TimeTracker
    {
        protected Tortara.Framework.Controls.NPanel pnlEnterCancel;
        protected Tortara.Framework.Controls.NLabel lblRequired;
        protected Tortara.Framework.Controls.NButton btnSave;
        protected Tortara.Framework.Controls.NButton btnCancel;
        protected Tortara.Framework.Controls.NNicePanel pnlDetails;
        protected Tortara.Framework.Controls.NPanel pnlNewEditDelete;
        protected Tortara.Framework.Controls.NButton btnPrint;
        protected Tortara.Framework.Controls.NButton btnDelete;
        protected Tortara.Framework.Controls.NButton btnEdit;
        protected Tortara.Framework.Controls.NButton btnNew;
        protected Tortara.Framework.Controls.NPanel pnlGrid;
        protected Tortara.Framework.Controls.NGrid grdDetails;
        protected Xceed.Grid.DataRow dataRowTemplate1;
        protected Xceed.Grid.ColumnManagerRow columnManagerRow1;
        protected Tortara.Framework.Controls.NPanel pnlTop;
        protected System.Windows.Forms.TextBox txtBaseCompanyID;
        protected System.Windows.Forms.TextBox txtBaseSiteID;
        protected System.Windows.Forms.TextBox txtBaseUserID;
        protected System.Windows.Forms.TextBox txtBasePatientID;
        protected Tortara.Framework.Controls.NLabel lblPatientInfo;

        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private Tortara.Framework.Controls.NJanusCalendar dteEnd;
        private Tortara.Framework.Controls.NLabel lblEnd;
        private Tortara.Framework.Controls.NJanusCalendar dteStart;
        private Tortara.Framework.Controls.NLabel lblStart;
        private Tortara.Framework.Controls.NStandardCombo cboUser;
        private Tortara.Framework.Controls.NLabel lblUser;
        private Tortara.Framework.Controls.NButton btnRefresh;
        private Tortara.Framework.Controls.NSimpleTextBox txtComment;
        private Tortara.Framework.Controls.NLabel lblComment;
        private Tortara.Framework.Controls.NJanusCalendar dteWorkDate;
        private Tortara.Framework.Controls.NLabel lblWorkDate;
        private Tortara.Framework.Controls.NLabel lblHours;
        private Tortara.Framework.Controls.NStandardCombo cboSite;
        private Tortara.Framework.Controls.NLabel lblSite;
        private Tortara.Framework.Controls.NLabel lblTotalVal;
        private Tortara.Framework.Controls.NLabel lblTotal;
        private Tortara.Framework.Controls.NNumericTextBox ntxtMinutes;
        private Tortara.Framework.Controls.NLabel lblMinutes;
        private Tortara.Framework.Controls.NNumericTextBox ntxtHours;


        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            PureComponents.NicePanel.ContainerImage containerImage2 = new PureComponents.NicePanel.ContainerImage();
            PureComponents.NicePanel.HeaderImage headerImage5 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.HeaderImage footerImage1 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.PanelStyle panelStyle1 = new PureComponents.NicePanel.PanelStyle();
            PureComponents.NicePanel.ContainerStyle containerStyle1 = new PureComponents.NicePanel.ContainerStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle1 = new PureComponents.NicePanel.PanelHeaderStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle2 = new PureComponents.NicePanel.PanelHeaderStyle();
            pnlEnterCancel = new Tortara.Framework.Controls.NPanel();
            lblRequired = new Tortara.Framework.Controls.NLabel();
            btnSave = new Tortara.Framework.Controls.NButton();
            btnCancel = new Tortara.Framework.Controls.NButton();
            pnlDetails = new Tortara.Framework.Controls.NNicePanel();
            ntxtMinutes = new Tortara.Framework.Controls.NNumericTextBox();
            lblMinutes = new Tortara.Framework.Controls.NLabel();
            cboSite = new Tortara.Framework.Controls.NStandardCombo();
            lblSite = new Tortara.Framework.Controls.NLabel();
            ntxtHours = new Tortara.Framework.Controls.NNumericTextBox();
            lblHours = new Tortara.Framework.Controls.NLabel();
            txtComment = new Tortara.Framework.Controls.NSimpleTextBox();
            lblComment = new Tortara.Framework.Controls.NLabel();
            dteWorkDate = new Tortara.Framework.Controls.NJanusCalendar();
            lblWorkDate = new Tortara.Framework.Controls.NLabel();
            pnlNewEditDelete = new Tortara.Framework.Controls.NPanel();
            lblTotalVal = new Tortara.Framework.Controls.NLabel();
            lblTotal = new Tortara.Framework.Controls.NLabel();
            btnPrint = new Tortara.Framework.Controls.NButton();
            btnDelete = new Tortara.Framework.Controls.NButton();
            btnEdit = new Tortara.Framework.Controls.NButton();
            btnNew = new Tortara.Framework.Controls.NButton();
            pnlGrid = new Tortara.Framework.Controls.NPanel();
            grdDetails = new Tortara.Framework.Controls.NGrid();
            dataRowTemplate1 = new Xceed.Grid.DataRow();
            columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            pnlTop = new Tortara.Framework.Controls.NPanel();
            btnRefresh = new Tortara.Framework.Controls.NButton();
            dteEnd = new Tortara.Framework.Controls.NJanusCalendar();
            lblEnd = new Tortara.Framework.Controls.NLabel();
            dteStart = new Tortara.Framework.Controls.NJanusCalendar();
            lblStart = new Tortara.Framework.Controls.NLabel();
            cboUser = new Tortara.Framework.Controls.NStandardCombo();
            lblUser = new Tortara.Framework.Controls.NLabel();
            txtBaseCompanyID = new System.Windows.Forms.TextBox();
            txtBaseSiteID = new System.Windows.Forms.TextBox();
            txtBaseUserID = new System.Windows.Forms.TextBox();
            txtBasePatientID = new System.Windows.Forms.TextBox();
            lblPatientInfo = new Tortara.Framework.Controls.NLabel();
            this.pnlMain.SuspendLayout();
            this.pnlEnterCancel.SuspendLayout();
            this.pnlDetails.SuspendLayout();
            this.pnlNewEditDelete.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.pnlTop.SuspendLayout();
            SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlGrid);
            this.pnlMain.Controls.Add(this.pnlNewEditDelete);
            this.pnlMain.Controls.Add(this.pnlDetails);
            this.pnlMain.Controls.Add(this.pnlEnterCancel);
            this.pnlMain.Padding = new System.Windows.Forms.Padding(8, 6, 8, 8);
            // 
            // pnlEnterCancel
            // 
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
            this.pnlEnterCancel.Location = new System.Drawing.Point(8, 442);
            this.pnlEnterCancel.Name = "pnlEnterCancel";
            this.pnlEnterCancel.Size = new System.Drawing.Size(768, 40);
            this.pnlEnterCancel.TabIndex = 3;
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
            this.btnSave.Location = new System.Drawing.Point(613, 8);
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
            this.btnCancel.Location = new System.Drawing.Point(693, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Required = false;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pnlDetails
            // 
            this.pnlDetails.BackColor = System.Drawing.Color.Transparent;
            this.pnlDetails.CanGrowHorizontally = false;
            this.pnlDetails.CanGrowVertically = false;
            containerImage2.Alignment = System.Drawing.ContentAlignment.BottomRight;
            containerImage2.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            containerImage2.Image = null;
            containerImage2.Size = PureComponents.NicePanel.ContainerImageSize.Normal;
            containerImage2.Transparency = 50;
            this.pnlDetails.ContainerImage = containerImage2;
            this.pnlDetails.Controls.Add(this.ntxtMinutes);
            this.pnlDetails.Controls.Add(this.lblMinutes);
            this.pnlDetails.Controls.Add(this.cboSite);
            this.pnlDetails.Controls.Add(this.lblSite);
            this.pnlDetails.Controls.Add(this.ntxtHours);
            this.pnlDetails.Controls.Add(this.lblHours);
            this.pnlDetails.Controls.Add(this.txtComment);
            this.pnlDetails.Controls.Add(this.lblComment);
            this.pnlDetails.Controls.Add(this.dteWorkDate);
            this.pnlDetails.Controls.Add(this.lblWorkDate);
            this.pnlDetails.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlDetails.FixedHeight = 0D;
            this.pnlDetails.FixedWidth = 0D;
            footerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            footerImage1.Image = null;
            this.pnlDetails.FooterImage = footerImage1;
            this.pnlDetails.FooterText = "PureComponents NicePanel for .NET WinForms V1.0.";
            this.pnlDetails.FooterVisible = false;
            this.pnlDetails.ForeColor = System.Drawing.Color.Black;
            headerImage5.ClipArt = PureComponents.NicePanel.ImageClipArt.VCRController;
            headerImage5.Image = null;
            this.pnlDetails.HeaderImage = headerImage5;
            this.pnlDetails.HeaderText = "NPanelBase";
            this.pnlDetails.HeaderVisible = false;
            this.pnlDetails.HeightFactor = 1D;
            this.pnlDetails.IsExpanded = true;
            this.pnlDetails.Location = new System.Drawing.Point(8, 279);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.OriginalFooterVisible = false;
            this.pnlDetails.OriginalHeight = 0;
            this.pnlDetails.Padding = new System.Windows.Forms.Padding(3);
            this.pnlDetails.Size = new System.Drawing.Size(768, 163);
            containerStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(162)))), ((int)(((byte)(231)))));
            containerStyle1.BaseColor = System.Drawing.Color.Transparent;
            containerStyle1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
            containerStyle1.BorderStyle = PureComponents.NicePanel.BorderStyle.Raised;
            containerStyle1.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Left;
            containerStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(117)))), ((int)(((byte)(214)))));
            containerStyle1.FillStyle = PureComponents.NicePanel.FillStyle.Vertical;
            containerStyle1.FlashItemBackColor = System.Drawing.Color.Red;
            containerStyle1.FocusItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            containerStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            containerStyle1.ForeColor = System.Drawing.Color.Black;
            containerStyle1.Shape = PureComponents.NicePanel.Shape.Rounded;
            panelStyle1.ContainerStyle = containerStyle1;
            panelHeaderStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle1.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle1.FillStyle = PureComponents.NicePanel.FillStyle.Horizontal;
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
            panelHeaderStyle2.FillStyle = PureComponents.NicePanel.FillStyle.Vertical;
            panelHeaderStyle2.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle2.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle2.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            panelHeaderStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(251)))));
            panelHeaderStyle2.Size = PureComponents.NicePanel.PanelHeaderSize.Medium;
            panelStyle1.HeaderStyle = panelHeaderStyle2;
            this.pnlDetails.Style = panelStyle1;
            this.pnlDetails.TabIndex = 2;
            this.pnlDetails.Text = "nNicePanel1";
            this.pnlDetails.WidthFactor = 1D;
            // 
            // ntxtMinutes
            // 
            this.ntxtMinutes.AllowNegative = false;
            this.ntxtMinutes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
            this.ntxtMinutes.AssociatedLabel = this.lblMinutes;
            this.ntxtMinutes.ForceDecimals = false;
            this.ntxtMinutes.HiddenText = "";
            this.ntxtMinutes.IsDirty = false;
            this.ntxtMinutes.Location = new System.Drawing.Point(391, 16);
            this.ntxtMinutes.MaxValue = 2147483647D;
            this.ntxtMinutes.MinValue = 0D;
            this.ntxtMinutes.Name = "ntxtMinutes";
            this.ntxtMinutes.NumberOfDecimalDigits = 1;
            this.ntxtMinutes.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Integer;
            this.ntxtMinutes.Required = true;
            this.ntxtMinutes.ShowCutCopyPasteContextMenu = false;
            this.ntxtMinutes.Size = new System.Drawing.Size(33, 19);
            this.ntxtMinutes.TabIndex = 2;
            this.ntxtMinutes.UnderlineYOffset = 0;
            this.ntxtMinutes.TextChanged += new System.EventHandler(this.nNumericTextBox1_TextChanged);
            // 
            // lblMinutes
            // 
            this.lblMinutes.AssociatedLabel = null;
            this.lblMinutes.AutoSize = true;
            this.lblMinutes.IsDataLabel = false;
            this.lblMinutes.Location = new System.Drawing.Point(299, 19);
            this.lblMinutes.Name = "lblMinutes";
            this.lblMinutes.Required = false;
            this.lblMinutes.Size = new System.Drawing.Size(88, 13);
            this.lblMinutes.TabIndex = 8;
            this.lblMinutes.Text = "Minutes Worked:";
            // 
            // cboSite
            // 
            this.cboSite.AssociatedLabel = this.lblSite;
            this.cboSite.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSite.FormattingEnabled = true;
            this.cboSite.IsDirty = false;
            this.cboSite.Location = new System.Drawing.Point(470, 16);
            this.cboSite.Name = "cboSite";
            this.cboSite.Required = true;
            this.cboSite.Size = new System.Drawing.Size(271, 21);
            this.cboSite.TabIndex = 3;
            // 
            // lblSite
            // 
            this.lblSite.AssociatedLabel = null;
            this.lblSite.AutoSize = true;
            this.lblSite.IsDataLabel = false;
            this.lblSite.Location = new System.Drawing.Point(441, 19);
            this.lblSite.Name = "lblSite";
            this.lblSite.Required = false;
            this.lblSite.Size = new System.Drawing.Size(28, 13);
            this.lblSite.TabIndex = 6;
            this.lblSite.Text = "Site:";
            // 
            // ntxtHours
            // 
            this.ntxtHours.AllowNegative = false;
            this.ntxtHours.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
            this.ntxtHours.AssociatedLabel = null;
            this.ntxtHours.ForceDecimals = false;
            this.ntxtHours.HiddenText = "";
            this.ntxtHours.IsDirty = false;
            this.ntxtHours.Location = new System.Drawing.Point(251, 16);
            this.ntxtHours.MaxValue = 2147483647D;
            this.ntxtHours.MinValue = 0D;
            this.ntxtHours.Name = "ntxtHours";
            this.ntxtHours.NumberOfDecimalDigits = 1;
            this.ntxtHours.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Integer;
            this.ntxtHours.Required = true;
            this.ntxtHours.ShowCutCopyPasteContextMenu = false;
            this.ntxtHours.Size = new System.Drawing.Size(33, 19);
            this.ntxtHours.TabIndex = 1;
            this.ntxtHours.UnderlineYOffset = 0;
            this.ntxtHours.TextChanged += new System.EventHandler(this.ntxtHours_TextChanged);
            // 
            // lblHours
            // 
            this.lblHours.AssociatedLabel = null;
            this.lblHours.AutoSize = true;
            this.lblHours.IsDataLabel = false;
            this.lblHours.Location = new System.Drawing.Point(170, 19);
            this.lblHours.Name = "lblHours";
            this.lblHours.Required = false;
            this.lblHours.Size = new System.Drawing.Size(79, 13);
            this.lblHours.TabIndex = 4;
            this.lblHours.Text = "Hours Worked:";
            // 
            // txtComment
            // 
            this.txtComment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
            this.txtComment.AssociatedLabel = this.lblComment;
            this.txtComment.HiddenText = "";
            this.txtComment.IsDirty = false;
            this.txtComment.Location = new System.Drawing.Point(70, 50);
            this.txtComment.Multiline = true;
            this.txtComment.Name = "txtComment";
            this.txtComment.Required = false;
            this.txtComment.ShowCutCopyPasteContextMenu = false;
            this.txtComment.Size = new System.Drawing.Size(671, 98);
            this.txtComment.TabIndex = 4;
            this.txtComment.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.ALL;
            this.txtComment.UnderlineYOffset = 0;
            // 
            // lblComment
            // 
            this.lblComment.AssociatedLabel = null;
            this.lblComment.AutoSize = true;
            this.lblComment.IsDataLabel = false;
            this.lblComment.Location = new System.Drawing.Point(6, 50);
            this.lblComment.Name = "lblComment";
            this.lblComment.Required = false;
            this.lblComment.Size = new System.Drawing.Size(54, 13);
            this.lblComment.TabIndex = 2;
            this.lblComment.Text = "Comment:";
            // 
            // dteWorkDate
            // 
            this.dteWorkDate.AssociatedLabel = this.lblWorkDate;
            this.dteWorkDate.BindableValue = new System.DateTime(2009, 10, 5, 0, 0, 0, 0);
            this.dteWorkDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteWorkDate.DropDownCalendar.Name = "";
            this.dteWorkDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteWorkDate.DropDownCalendar.TabIndex = 0;
            this.dteWorkDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.CalendarOnly;
            this.dteWorkDate.IsDirty = false;
            this.dteWorkDate.Location = new System.Drawing.Point(70, 15);
            this.dteWorkDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteWorkDate.Name = "dteWorkDate";
            this.dteWorkDate.Nullable = true;
            this.dteWorkDate.Required = true;
            this.dteWorkDate.Size = new System.Drawing.Size(84, 20);
            this.dteWorkDate.TabIndex = 0;
            this.dteWorkDate.Value = new System.DateTime(2009, 10, 5, 0, 0, 0, 0);
            // 
            // lblWorkDate
            // 
            this.lblWorkDate.AssociatedLabel = null;
            this.lblWorkDate.AutoSize = true;
            this.lblWorkDate.IsDataLabel = false;
            this.lblWorkDate.Location = new System.Drawing.Point(6, 19);
            this.lblWorkDate.Name = "lblWorkDate";
            this.lblWorkDate.Required = false;
            this.lblWorkDate.Size = new System.Drawing.Size(62, 13);
            this.lblWorkDate.TabIndex = 0;
            this.lblWorkDate.Text = "Work Date:";
            // 
            // pnlNewEditDelete
            // 
            this.pnlNewEditDelete.BackColor = System.Drawing.Color.Transparent;
            this.pnlNewEditDelete.CanGrowHorizontally = true;
            this.pnlNewEditDelete.CanGrowVertically = false;
            this.pnlNewEditDelete.Controls.Add(this.lblTotalVal);
            this.pnlNewEditDelete.Controls.Add(this.lblTotal);
            this.pnlNewEditDelete.Controls.Add(this.btnPrint);
            this.pnlNewEditDelete.Controls.Add(this.btnDelete);
            this.pnlNewEditDelete.Controls.Add(this.btnEdit);
            this.pnlNewEditDelete.Controls.Add(this.btnNew);
            this.pnlNewEditDelete.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlNewEditDelete.FixedHeight = 0D;
            this.pnlNewEditDelete.FixedWidth = 0D;
            this.pnlNewEditDelete.HeightFactor = 1D;
            this.pnlNewEditDelete.Location = new System.Drawing.Point(8, 239);
            this.pnlNewEditDelete.Name = "pnlNewEditDelete";
            this.pnlNewEditDelete.Padding = new System.Windows.Forms.Padding(3);
            this.pnlNewEditDelete.Size = new System.Drawing.Size(768, 40);
            this.pnlNewEditDelete.TabIndex = 1;
            this.pnlNewEditDelete.WidthFactor = 1D;
            // 
            // lblTotalVal
            // 
            this.lblTotalVal.AssociatedLabel = null;
            this.lblTotalVal.AutoSize = true;
            this.lblTotalVal.IsDataLabel = false;
            this.lblTotalVal.Location = new System.Drawing.Point(314, 13);
            this.lblTotalVal.Name = "lblTotalVal";
            this.lblTotalVal.Required = false;
            this.lblTotalVal.Size = new System.Drawing.Size(0, 13);
            this.lblTotalVal.TabIndex = 7;
            // 
            // lblTotal
            // 
            this.lblTotal.AssociatedLabel = null;
            this.lblTotal.AutoSize = true;
            this.lblTotal.IsDataLabel = false;
            this.lblTotal.Location = new System.Drawing.Point(244, 13);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Required = false;
            this.lblTotal.Size = new System.Drawing.Size(65, 13);
            this.lblTotal.TabIndex = 6;
            this.lblTotal.Text = "Total Hours:";
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.AssociatedLabel = null;
            this.btnPrint.AssociatedMenuName = null;
            this.btnPrint.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Reports;
            this.btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnPrint.Location = new System.Drawing.Point(690, 11);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Required = false;
            this.btnPrint.Size = new System.Drawing.Size(75, 23);
            this.btnPrint.TabIndex = 3;
            this.btnPrint.Text = "&Print";
            this.btnPrint.Visible = false;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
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
            this.btnNew.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.New;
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
            this.pnlGrid.BackColor = System.Drawing.Color.Transparent;
            this.pnlGrid.CanGrowHorizontally = false;
            this.pnlGrid.CanGrowVertically = false;
            this.pnlGrid.Controls.Add(this.grdDetails);
            this.pnlGrid.Controls.Add(this.pnlTop);
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.FixedHeight = 0D;
            this.pnlGrid.FixedWidth = 0D;
            this.pnlGrid.HeightFactor = 1D;
            this.pnlGrid.Location = new System.Drawing.Point(8, 6);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.pnlGrid.Size = new System.Drawing.Size(768, 233);
            this.pnlGrid.TabIndex = 0;
            this.pnlGrid.WidthFactor = 1D;
            // 
            // grdDetails
            // 
            this.grdDetails.AllowCellNavigation = false;
            this.grdDetails.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdDetails.DataRowTemplate = this.dataRowTemplate1;
            this.grdDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdDetails.FixedColumnSplitter.Visible = false;
            this.grdDetails.FixedHeaderRows.Add(this.columnManagerRow1);
            this.grdDetails.GridLineBackColor = System.Drawing.Color.White;
            this.grdDetails.GridLineColor = System.Drawing.Color.LightSteelBlue;
            this.grdDetails.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.grdDetails.Location = new System.Drawing.Point(3, 30);
            this.grdDetails.Margin = new System.Windows.Forms.Padding(0);
            this.grdDetails.Name = "grdDetails";
            this.grdDetails.ReadOnly = true;
            this.grdDetails.RowSelectorPane.Visible = false;
            this.grdDetails.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdDetails.Size = new System.Drawing.Size(762, 200);
            this.grdDetails.TabIndex = 1;
            this.grdDetails.Title = "";
            this.grdDetails.TreeLineColor = System.Drawing.Color.Gray;
            // 
            // columnManagerRow1
            // 
            this.columnManagerRow1.BackColor = System.Drawing.Color.WhiteSmoke;
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.Transparent;
            this.pnlTop.CanGrowHorizontally = true;
            this.pnlTop.CanGrowVertically = false;
            this.pnlTop.Controls.Add(this.btnRefresh);
            this.pnlTop.Controls.Add(this.dteEnd);
            this.pnlTop.Controls.Add(this.dteStart);
            this.pnlTop.Controls.Add(this.lblEnd);
            this.pnlTop.Controls.Add(this.lblStart);
            this.pnlTop.Controls.Add(this.cboUser);
            this.pnlTop.Controls.Add(this.lblUser);
            this.pnlTop.Controls.Add(this.txtBaseCompanyID);
            this.pnlTop.Controls.Add(this.txtBaseSiteID);
            this.pnlTop.Controls.Add(this.txtBaseUserID);
            this.pnlTop.Controls.Add(this.txtBasePatientID);
            this.pnlTop.Controls.Add(this.lblPatientInfo);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.FixedHeight = 0D;
            this.pnlTop.FixedWidth = 0D;
            this.pnlTop.HeightFactor = 1D;
            this.pnlTop.Location = new System.Drawing.Point(3, 3);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(762, 27);
            this.pnlTop.TabIndex = 0;
            this.pnlTop.WidthFactor = 1D;
            // 
            // btnRefresh
            // 
            this.btnRefresh.AssociatedLabel = null;
            this.btnRefresh.AssociatedMenuName = null;
            this.btnRefresh.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Next;
            this.btnRefresh.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnRefresh.Location = new System.Drawing.Point(688, 0);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Required = false;
            this.btnRefresh.Size = new System.Drawing.Size(75, 21);
            this.btnRefresh.TabIndex = 3;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // dteEnd
            // 
            this.dteEnd.AssociatedLabel = this.lblEnd;
            this.dteEnd.BindableValue = new System.DateTime(2009, 9, 29, 0, 0, 0, 0);
            this.dteEnd.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteEnd.DropDownCalendar.Name = "";
            this.dteEnd.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteEnd.DropDownCalendar.TabIndex = 0;
            this.dteEnd.EditStyle = Janus.Windows.CalendarCombo.EditStyle.CalendarOnly;
            this.dteEnd.IsDirty = false;
            this.dteEnd.Location = new System.Drawing.Point(393, 1);
            this.dteEnd.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteEnd.Name = "dteEnd";
            this.dteEnd.Nullable = true;
            this.dteEnd.Required = false;
            this.dteEnd.Size = new System.Drawing.Size(84, 20);
            this.dteEnd.TabIndex = 2;
            this.dteEnd.Value = new System.DateTime(2009, 9, 29, 0, 0, 0, 0);
            // 
            // lblEnd
            // 
            this.lblEnd.AssociatedLabel = null;
            this.lblEnd.AutoSize = true;
            this.lblEnd.IsDataLabel = false;
            this.lblEnd.Location = new System.Drawing.Point(334, 4);
            this.lblEnd.Name = "lblEnd";
            this.lblEnd.Required = false;
            this.lblEnd.Size = new System.Drawing.Size(55, 13);
            this.lblEnd.TabIndex = 62;
            this.lblEnd.Text = "End Date:";
            // 
            // dteStart
            // 
            this.dteStart.AssociatedLabel = this.lblStart;
            this.dteStart.BindableValue = new System.DateTime(2009, 9, 29, 0, 0, 0, 0);
            this.dteStart.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteStart.DropDownCalendar.Name = "";
            this.dteStart.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteStart.DropDownCalendar.TabIndex = 0;
            this.dteStart.EditStyle = Janus.Windows.CalendarCombo.EditStyle.CalendarOnly;
            this.dteStart.IsDirty = false;
            this.dteStart.Location = new System.Drawing.Point(236, 1);
            this.dteStart.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteStart.Name = "dteStart";
            this.dteStart.Nullable = true;
            this.dteStart.Required = false;
            this.dteStart.Size = new System.Drawing.Size(84, 20);
            this.dteStart.TabIndex = 1;
            this.dteStart.Value = new System.DateTime(2009, 9, 29, 0, 0, 0, 0);
            // 
            // lblStart
            // 
            this.lblStart.AssociatedLabel = null;
            this.lblStart.AutoSize = true;
            this.lblStart.IsDataLabel = false;
            this.lblStart.Location = new System.Drawing.Point(174, 4);
            this.lblStart.Name = "lblStart";
            this.lblStart.Required = false;
            this.lblStart.Size = new System.Drawing.Size(58, 13);
            this.lblStart.TabIndex = 61;
            this.lblStart.Text = "Start Date:";
            // 
            // cboUser
            // 
            this.cboUser.AssociatedLabel = this.lblUser;
            this.cboUser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboUser.FormattingEnabled = true;
            this.cboUser.IsDirty = false;
            this.cboUser.Location = new System.Drawing.Point(41, 0);
            this.cboUser.Name = "cboUser";
            this.cboUser.Required = false;
            this.cboUser.Size = new System.Drawing.Size(121, 21);
            this.cboUser.TabIndex = 0;
            // 
            // lblUser
            // 
            this.lblUser.AssociatedLabel = null;
            this.lblUser.AutoSize = true;
            this.lblUser.IsDataLabel = false;
            this.lblUser.Location = new System.Drawing.Point(3, 4);
            this.lblUser.Name = "lblUser";
            this.lblUser.Required = false;
            this.lblUser.Size = new System.Drawing.Size(32, 13);
            this.lblUser.TabIndex = 59;
            this.lblUser.Text = "User:";
            // 
            // txtBaseCompanyID
            // 
            this.txtBaseCompanyID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBaseCompanyID.Location = new System.Drawing.Point(250, 27);
            this.txtBaseCompanyID.Name = "txtBaseCompanyID";
            this.txtBaseCompanyID.Size = new System.Drawing.Size(17, 20);
            this.txtBaseCompanyID.TabIndex = 58;
            // 
            // txtBaseSiteID
            // 
            this.txtBaseSiteID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBaseSiteID.Location = new System.Drawing.Point(270, 27);
            this.txtBaseSiteID.Name = "txtBaseSiteID";
            this.txtBaseSiteID.Size = new System.Drawing.Size(17, 20);
            this.txtBaseSiteID.TabIndex = 57;
            // 
            // txtBaseUserID
            // 
            this.txtBaseUserID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBaseUserID.Location = new System.Drawing.Point(289, 27);
            this.txtBaseUserID.Name = "txtBaseUserID";
            this.txtBaseUserID.Size = new System.Drawing.Size(17, 20);
            this.txtBaseUserID.TabIndex = 56;
            // 
            // txtBasePatientID
            // 
            this.txtBasePatientID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBasePatientID.Location = new System.Drawing.Point(308, 27);
            this.txtBasePatientID.Name = "txtBasePatientID";
            this.txtBasePatientID.Size = new System.Drawing.Size(17, 20);
            this.txtBasePatientID.TabIndex = 55;
            // 
            // lblPatientInfo
            // 
            this.lblPatientInfo.AssociatedLabel = null;
            this.lblPatientInfo.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblPatientInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPatientInfo.IsDataLabel = false;
            this.lblPatientInfo.Location = new System.Drawing.Point(0, 0);
            this.lblPatientInfo.Name = "lblPatientInfo";
            this.lblPatientInfo.Required = false;
            this.lblPatientInfo.Size = new System.Drawing.Size(482, 27);
            this.lblPatientInfo.TabIndex = 0;
            this.lblPatientInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblPatientInfo.Visible = false;
            // 
            // TimeTracker
            // 
            this.Name = "TimeTracker";
            this.pnlMain.ResumeLayout(false);
            this.pnlEnterCancel.ResumeLayout(false);
            this.pnlDetails.ResumeLayout(false);
            this.pnlDetails.PerformLayout();
            this.pnlNewEditDelete.ResumeLayout(false);
            this.pnlNewEditDelete.PerformLayout();
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Set button state will check security rights to onsure that the user can access a
        /// control.
        /// </summary>
        private void SetButtonState()
        {
            string sMethodName = "SetButtonState";
            try
            {
                switch (currentMode)
                {
                    case Remote.Shared.Enumerators.FormModes.View:
                        if (SdiParent.appObject.SecurityAccessCollection.HasAddPermission(
                            (short)Remote.Shared.Enumerators.SecurityObject.Pages, SecurityObjectID))
                            btnNew.Enabled = true;
                        else
                            btnNew.Enabled = false;

                        if (SdiParent.appObject.SecurityAccessCollection.HasEditPermission(
                            (short)Remote.Shared.Enumerators.SecurityObject.Pages, SecurityObjectID))
                            SetEditButton();
                        else
                            SetEditButton();

                        if (SdiParent.appObject.SecurityAccessCollection.HasDeletePermission(
                            (short)Remote.Shared.Enumerators.SecurityObject.Pages, SecurityObjectID))
                            btnDelete.Enabled = true;
                        else
                            btnDelete.Enabled = false;

                        btnPrint.Enabled = SdiParent.appObject.SecurityAccessCollection.HasPrintPermission(
                            (short)Remote.Shared.Enumerators.SecurityObject.Pages, SecurityObjectID);
                        btnSave.Enabled = false;
                        btnSave.Visible = false;
                        btnCancel.Text = "&Close";
                        btnRefresh.Enabled = true;


                        break;
                    case Remote.Shared.Enumerators.FormModes.New:
                    case Remote.Shared.Enumerators.FormModes.Edit:
                        btnNew.Enabled = false;

                        SetEditButton();
                        SetDeleteButton();

                        btnSave.Enabled = true;
                        btnSave.Visible = true;
                        btnCancel.Enabled = true;
                        btnCancel.Text = "&Cancel";
                        btnPrint.Enabled = false;
                        // Disable search button when in add / edit mode...
                        btnRefresh.Enabled = false;
                        break;
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, sMethodName);
                throw err;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sMethodName, err);
            }
            catch (Exception err)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sMethodName, err);
            }
        }

        private void SetDeleteButton()
        {
            string sMethodName = "SetDeleteButton";
            try
            {
                if (grdDetails.DataRows.Count > 0 && currentMode == Remote.Shared.Enumerators.FormModes.View)
                {
                    bool bEnable = SdiParent.appObject.SecurityAccessCollection.HasDeletePermission(
                        (short)Remote.Shared.Enumerators.SecurityObject.Pages, SecurityObjectID);
                    btnDelete.Enabled = bEnable;
                    btnPrint.Enabled = SdiParent.appObject.SecurityAccessCollection.HasPrintPermission(
                        (short)Remote.Shared.Enumerators.SecurityObject.Pages, SecurityObjectID);
                }
                else
                {
                    btnDelete.Enabled = false;
                    btnPrint.Enabled = false;
                }
                SetEditButton();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, sMethodName);
                throw err;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sMethodName, err);
            }
            catch (Exception err)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sMethodName, err);
            }
        }

        private void SetEditButton()
        {
            string sMethodName = "SetEditButton";
            try
            {
                if (currentMode != Remote.Shared.Enumerators.FormModes.New)
                {
                    if (grdDetails.DataRows.Count > 0)
                    {
                        bool bEnable = SdiParent.appObject.SecurityAccessCollection.HasEditPermission(
                            (short)Remote.Shared.Enumerators.SecurityObject.Pages, SecurityObjectID);
                        if (!bEnable)
                        {
                            btnEdit.Enabled = false;
                        }
                        else
                        {
                            // must have rights on the current record to enable button
                            btnEdit.Enabled = true;
                        }
                    }
                    else
                        btnEdit.Enabled = false;
                }
                else
                {
                    btnEdit.Enabled = false;
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, sMethodName);
                throw err;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sMethodName, err);
            }
            catch (Exception err)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sMethodName, err);
            }
        }
        #endregion
    }
}
