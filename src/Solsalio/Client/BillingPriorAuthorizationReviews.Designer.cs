using System;

namespace Solsalio.Client
{
    partial class BillingPriorAuthorizationReviews
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Solsalio.Client.BillingPriorAuthorizationReviews));
            this.gbBillingCriteria = new Tortara.Framework.Controls.NGroupBox();
            this.cboServices = new Tortara.Framework.Controls.NStandardCombo();
            this.lblServices = new Tortara.Framework.Controls.NLabel();
            this.cboRequestedBy = new Tortara.Framework.Controls.NStandardCombo();
            this.lblPayer = new Tortara.Framework.Controls.NLabel();
            this.lblRequestedBy = new Tortara.Framework.Controls.NLabel();
            this.lblPatientId = new Tortara.Framework.Controls.NLabel();
            this.txtPatientId = new Tortara.Framework.Controls.NSimpleTextBox();
            this.cboStatus = new Tortara.Framework.Controls.NStandardCombo();
            this.btnSearch = new Tortara.Framework.Controls.NButton();
            this.btnClear = new Tortara.Framework.Controls.NButton();
            this.dteToDate = new Tortara.Framework.Controls.NJanusCalendar();
            this.lblToDate = new Tortara.Framework.Controls.NLabel();
            this.dteFromDate = new Tortara.Framework.Controls.NJanusCalendar();
            this.lblFromDate = new Tortara.Framework.Controls.NLabel();
            this.lblStatus = new Tortara.Framework.Controls.NLabel();
            this.cboPayer = new Tortara.Framework.Controls.NStandardCombo();
            this.pnlGrid = new Tortara.Framework.Controls.NPanel();
            this.grdMain = new Tortara.Framework.Controls.NGrid();
            this.dataRow = new Xceed.Grid.DataRow();
            this.columnManagerRow = new Xceed.Grid.ColumnManagerRow();
            this.pnlSearch = new Tortara.Framework.Controls.NPanel();
            this.dataRow2 = new Xceed.Grid.DataRow();
            this.btnClose = new Tortara.Framework.Controls.NButton();
            this.pnlClose = new Tortara.Framework.Controls.NPanel();
            this.btnCreateFile = new Tortara.Framework.Controls.NButton();
            this.btnLoad = new Tortara.Framework.Controls.NButton();
            this.btnBatchFile = new Tortara.Framework.Controls.NButton();
            this.btnBatch = new Tortara.Framework.Controls.NButton();
            this.btnDetails = new Tortara.Framework.Controls.NButton();
            this.pnlMain.SuspendLayout();
            this.gbBillingCriteria.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow)).BeginInit();
            this.pnlSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow2)).BeginInit();
            this.pnlClose.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlGrid);
            this.pnlMain.Controls.Add(this.pnlSearch);
            this.pnlMain.Controls.Add(this.pnlClose);
            this.pnlMain.Padding = new System.Windows.Forms.Padding(8, 8, 8, 0);
            // 
            // gbBillingCriteria
            // 
            this.gbBillingCriteria.AssociatedLabel = null;
            this.gbBillingCriteria.CanGrowHorizontally = false;
            this.gbBillingCriteria.CanGrowVertically = false;
            this.gbBillingCriteria.Controls.Add(this.cboServices);
            this.gbBillingCriteria.Controls.Add(this.lblServices);
            this.gbBillingCriteria.Controls.Add(this.cboRequestedBy);
            this.gbBillingCriteria.Controls.Add(this.lblRequestedBy);
            this.gbBillingCriteria.Controls.Add(this.lblPatientId);
            this.gbBillingCriteria.Controls.Add(this.txtPatientId);
            this.gbBillingCriteria.Controls.Add(this.cboStatus);
            this.gbBillingCriteria.Controls.Add(this.btnSearch);
            this.gbBillingCriteria.Controls.Add(this.btnClear);
            this.gbBillingCriteria.Controls.Add(this.dteToDate);
            this.gbBillingCriteria.Controls.Add(this.lblToDate);
            this.gbBillingCriteria.Controls.Add(this.dteFromDate);
            this.gbBillingCriteria.Controls.Add(this.lblFromDate);
            this.gbBillingCriteria.Controls.Add(this.lblStatus);
            this.gbBillingCriteria.Controls.Add(this.lblPayer);
            this.gbBillingCriteria.Controls.Add(this.cboPayer);
            this.gbBillingCriteria.FixedHeight = 0D;
            this.gbBillingCriteria.FixedWidth = 0D;
            this.gbBillingCriteria.HeightFactor = 1D;
            this.gbBillingCriteria.Location = new System.Drawing.Point(0, 3);
            this.gbBillingCriteria.Name = "gbBillingCriteria";
            this.gbBillingCriteria.Required = false;
            this.gbBillingCriteria.Size = new System.Drawing.Size(768, 121);
            this.gbBillingCriteria.TabIndex = 0;
            this.gbBillingCriteria.TabStop = false;
            this.gbBillingCriteria.Text = "Search Criteria";
            this.gbBillingCriteria.WidthFactor = 1D;
            // 
            // cboServices
            // 
            this.cboServices.AssociatedLabel = this.lblServices;
            this.cboServices.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboServices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboServices.FormattingEnabled = true;
            this.cboServices.IsDirty = false;
            this.cboServices.Location = new System.Drawing.Point(71, 86);
            this.cboServices.Name = "cboServices";
            this.cboServices.Required = false;
            this.cboServices.Size = new System.Drawing.Size(571, 21);
            this.cboServices.TabIndex = 6;
            // 
            // lblServices
            // 
            this.lblServices.AssociatedLabel = null;
            this.lblServices.AutoSize = true;
            this.lblServices.IsDataLabel = false;
            this.lblServices.Location = new System.Drawing.Point(6, 90);
            this.lblServices.Name = "lblServices";
            this.lblServices.Required = false;
            this.lblServices.Size = new System.Drawing.Size(57, 13);
            this.lblServices.TabIndex = 20;
            this.lblServices.Text = "Service(s):";
            // 
            // cboRequestedBy
            // 
            this.cboRequestedBy.AssociatedLabel = this.lblPayer;
            this.cboRequestedBy.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboRequestedBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRequestedBy.FormattingEnabled = true;
            this.cboRequestedBy.IsDirty = false;
            this.cboRequestedBy.Location = new System.Drawing.Point(505, 54);
            this.cboRequestedBy.Name = "cboRequestedBy";
            this.cboRequestedBy.Required = false;
            this.cboRequestedBy.Size = new System.Drawing.Size(137, 21);
            this.cboRequestedBy.TabIndex = 5;
            // 
            // lblPayer
            // 
            this.lblPayer.AssociatedLabel = null;
            this.lblPayer.AutoSize = true;
            this.lblPayer.IsDataLabel = false;
            this.lblPayer.Location = new System.Drawing.Point(175, 27);
            this.lblPayer.Name = "lblPayer";
            this.lblPayer.Required = false;
            this.lblPayer.Size = new System.Drawing.Size(37, 13);
            this.lblPayer.TabIndex = 7;
            this.lblPayer.Text = "Payer:";
            // 
            // lblRequestedBy
            // 
            this.lblRequestedBy.AssociatedLabel = null;
            this.lblRequestedBy.AutoSize = true;
            this.lblRequestedBy.IsDataLabel = false;
            this.lblRequestedBy.Location = new System.Drawing.Point(422, 58);
            this.lblRequestedBy.Name = "lblRequestedBy";
            this.lblRequestedBy.Required = false;
            this.lblRequestedBy.Size = new System.Drawing.Size(77, 13);
            this.lblRequestedBy.TabIndex = 18;
            this.lblRequestedBy.Text = "Requested By:";
            // 
            // lblPatientId
            // 
            this.lblPatientId.AssociatedLabel = null;
            this.lblPatientId.AutoSize = true;
            this.lblPatientId.IsDataLabel = false;
            this.lblPatientId.Location = new System.Drawing.Point(422, 27);
            this.lblPatientId.Name = "lblPatientId";
            this.lblPatientId.Required = false;
            this.lblPatientId.Size = new System.Drawing.Size(57, 13);
            this.lblPatientId.TabIndex = 17;
            this.lblPatientId.Text = "Patient ID:";
            // 
            // txtPatientId
            // 
            this.txtPatientId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPatientId.AssociatedLabel = null;
            this.txtPatientId.HiddenText = "";
            this.txtPatientId.IsDirty = false;
            this.txtPatientId.Location = new System.Drawing.Point(505, 21);
            this.txtPatientId.Name = "txtPatientId";
            this.txtPatientId.Required = true;
            this.txtPatientId.ShowCutCopyPasteContextMenu = false;
            this.txtPatientId.Size = new System.Drawing.Size(137, 22);
            this.txtPatientId.TabIndex = 4;
            this.txtPatientId.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.InputString;
            this.txtPatientId.UnderlineYOffset = 0;
            // 
            // cboStatus
            // 
            this.cboStatus.AssociatedLabel = this.lblPayer;
            this.cboStatus.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboStatus.FormattingEnabled = true;
            this.cboStatus.IsDirty = false;
            this.cboStatus.Location = new System.Drawing.Point(221, 54);
            this.cboStatus.Name = "cboStatus";
            this.cboStatus.Required = false;
            this.cboStatus.Size = new System.Drawing.Size(186, 21);
            this.cboStatus.TabIndex = 3;
            // 
            // btnSearch
            // 
            this.btnSearch.AssociatedLabel = null;
            this.btnSearch.AssociatedMenuName = null;
            this.btnSearch.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.General;
            this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSearch.Location = new System.Drawing.Point(668, 21);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Required = false;
            this.btnSearch.Size = new System.Drawing.Size(90, 23);
            this.btnSearch.TabIndex = 7;
            this.btnSearch.Text = "Search";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnClear
            // 
            this.btnClear.AssociatedLabel = null;
            this.btnClear.AssociatedMenuName = null;
            this.btnClear.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.General;
            this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClear.Location = new System.Drawing.Point(668, 54);
            this.btnClear.Name = "btnClear";
            this.btnClear.Required = false;
            this.btnClear.Size = new System.Drawing.Size(90, 23);
            this.btnClear.TabIndex = 8;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // dteToDate
            // 
            this.dteToDate.AssociatedLabel = this.lblToDate;
            this.dteToDate.BindableValue = ((object)(resources.GetObject("dteToDate.BindableValue")));
            this.dteToDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteToDate.DropDownCalendar.Name = "";
            this.dteToDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteToDate.DropDownCalendar.TabIndex = 0;
            this.dteToDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.ShowDropDown;
            this.dteToDate.IsDirty = false;
            this.dteToDate.IsNullDate = true;
            this.dteToDate.Location = new System.Drawing.Point(71, 54);
            this.dteToDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteToDate.Name = "dteToDate";
            this.dteToDate.Nullable = true;
            this.dteToDate.Required = false;
            this.dteToDate.Size = new System.Drawing.Size(84, 20);
            this.dteToDate.TabIndex = 1;
            // 
            // lblToDate
            // 
            this.lblToDate.AssociatedLabel = null;
            this.lblToDate.AutoSize = true;
            this.lblToDate.IsDataLabel = false;
            this.lblToDate.Location = new System.Drawing.Point(6, 58);
            this.lblToDate.Name = "lblToDate";
            this.lblToDate.Required = false;
            this.lblToDate.Size = new System.Drawing.Size(48, 13);
            this.lblToDate.TabIndex = 2;
            this.lblToDate.Text = "Sent To:";
            // 
            // dteFromDate
            // 
            this.dteFromDate.AssociatedLabel = this.lblFromDate;
            this.dteFromDate.BindableValue = ((object)(resources.GetObject("dteFromDate.BindableValue")));
            this.dteFromDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteFromDate.DropDownCalendar.Name = "";
            this.dteFromDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteFromDate.DropDownCalendar.TabIndex = 0;
            this.dteFromDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.ShowDropDown;
            this.dteFromDate.IsDirty = false;
            this.dteFromDate.IsNullDate = true;
            this.dteFromDate.Location = new System.Drawing.Point(71, 23);
            this.dteFromDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteFromDate.Name = "dteFromDate";
            this.dteFromDate.Nullable = true;
            this.dteFromDate.Required = false;
            this.dteFromDate.Size = new System.Drawing.Size(84, 20);
            this.dteFromDate.TabIndex = 0;
            // 
            // lblFromDate
            // 
            this.lblFromDate.AssociatedLabel = null;
            this.lblFromDate.AutoSize = true;
            this.lblFromDate.IsDataLabel = false;
            this.lblFromDate.Location = new System.Drawing.Point(6, 27);
            this.lblFromDate.Name = "lblFromDate";
            this.lblFromDate.Required = false;
            this.lblFromDate.Size = new System.Drawing.Size(58, 13);
            this.lblFromDate.TabIndex = 0;
            this.lblFromDate.Text = "Sent From:";
            // 
            // lblStatus
            // 
            this.lblStatus.AssociatedLabel = null;
            this.lblStatus.AutoSize = true;
            this.lblStatus.IsDataLabel = false;
            this.lblStatus.Location = new System.Drawing.Point(175, 58);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Required = false;
            this.lblStatus.Size = new System.Drawing.Size(40, 13);
            this.lblStatus.TabIndex = 9;
            this.lblStatus.Text = "Status:";
            // 
            // cboPayer
            // 
            this.cboPayer.AssociatedLabel = this.lblPayer;
            this.cboPayer.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboPayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPayer.FormattingEnabled = true;
            this.cboPayer.IsDirty = false;
            this.cboPayer.Location = new System.Drawing.Point(221, 22);
            this.cboPayer.Name = "cboPayer";
            this.cboPayer.Required = false;
            this.cboPayer.Size = new System.Drawing.Size(186, 21);
            this.cboPayer.TabIndex = 2;
            // 
            // pnlGrid
            // 
            this.pnlGrid.AssociatedLabel = null;
            this.pnlGrid.BackColor = System.Drawing.Color.Transparent;
            this.pnlGrid.CanGrowHorizontally = true;
            this.pnlGrid.CanGrowVertically = false;
            this.pnlGrid.Controls.Add(this.grdMain);
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.FixedHeight = 0D;
            this.pnlGrid.FixedWidth = 0D;
            this.pnlGrid.HeightFactor = 1D;
            this.pnlGrid.Location = new System.Drawing.Point(8, 134);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Required = false;
            this.pnlGrid.Size = new System.Drawing.Size(768, 326);
            this.pnlGrid.TabIndex = 7;
            this.pnlGrid.WidthFactor = 1D;
            // 
            // grdMain
            // 
            this.grdMain.AllowCellNavigation = false;
            this.grdMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdMain.DataRowTemplate = this.dataRow;
            this.grdMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdMain.FixedColumnSplitter.Visible = false;
            this.grdMain.FixedHeaderRows.Add(this.columnManagerRow);
            this.grdMain.GridLineBackColor = System.Drawing.Color.White;
            this.grdMain.GridLineColor = System.Drawing.Color.LightSteelBlue;
            this.grdMain.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.grdMain.Location = new System.Drawing.Point(0, 0);
            this.grdMain.Name = "grdMain";
            this.grdMain.ReadOnly = true;
            this.grdMain.RowSelectorPane.Visible = false;
            this.grdMain.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.grdMain.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdMain.Size = new System.Drawing.Size(768, 326);
            this.grdMain.TabIndex = 0;
            this.grdMain.Title = "";
            this.grdMain.TreeLineColor = System.Drawing.Color.Gray;
            this.grdMain.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // columnManagerRow
            // 
            this.columnManagerRow.BackColor = System.Drawing.Color.WhiteSmoke;
            // 
            // pnlSearch
            // 
            this.pnlSearch.AssociatedLabel = null;
            this.pnlSearch.BackColor = System.Drawing.Color.Transparent;
            this.pnlSearch.CanGrowHorizontally = true;
            this.pnlSearch.CanGrowVertically = false;
            this.pnlSearch.Controls.Add(this.gbBillingCriteria);
            this.pnlSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSearch.FixedHeight = 0D;
            this.pnlSearch.FixedWidth = 0D;
            this.pnlSearch.HeightFactor = 1D;
            this.pnlSearch.Location = new System.Drawing.Point(8, 8);
            this.pnlSearch.Name = "pnlSearch";
            this.pnlSearch.Required = false;
            this.pnlSearch.Size = new System.Drawing.Size(768, 126);
            this.pnlSearch.TabIndex = 7;
            this.pnlSearch.WidthFactor = 1D;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.AssociatedLabel = null;
            this.btnClose.AssociatedMenuName = null;
            this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Cancel;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClose.Location = new System.Drawing.Point(666, 3);
            this.btnClose.Name = "btnClose";
            this.btnClose.Required = false;
            this.btnClose.Size = new System.Drawing.Size(100, 23);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // pnlClose
            // 
            this.pnlClose.AssociatedLabel = null;
            this.pnlClose.BackColor = System.Drawing.Color.Transparent;
            this.pnlClose.CanGrowHorizontally = true;
            this.pnlClose.CanGrowVertically = false;
            this.pnlClose.Controls.Add(this.btnCreateFile);
            this.pnlClose.Controls.Add(this.btnLoad);
            this.pnlClose.Controls.Add(this.btnBatchFile);
            this.pnlClose.Controls.Add(this.btnBatch);
            this.pnlClose.Controls.Add(this.btnDetails);
            this.pnlClose.Controls.Add(this.btnClose);
            this.pnlClose.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlClose.FixedHeight = 0D;
            this.pnlClose.FixedWidth = 0D;
            this.pnlClose.HeightFactor = 1D;
            this.pnlClose.Location = new System.Drawing.Point(8, 460);
            this.pnlClose.Margin = new System.Windows.Forms.Padding(0);
            this.pnlClose.Name = "pnlClose";
            this.pnlClose.Required = false;
            this.pnlClose.Size = new System.Drawing.Size(768, 30);
            this.pnlClose.TabIndex = 6;
            this.pnlClose.WidthFactor = 1D;
            // 
            // btnCreateFile
            // 
            this.btnCreateFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCreateFile.AssociatedLabel = null;
            this.btnCreateFile.AssociatedMenuName = null;
            this.btnCreateFile.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Cancel;
            this.btnCreateFile.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCreateFile.Location = new System.Drawing.Point(318, 3);
            this.btnCreateFile.Name = "btnCreateFile";
            this.btnCreateFile.Required = false;
            this.btnCreateFile.Size = new System.Drawing.Size(100, 23);
            this.btnCreateFile.TabIndex = 3;
            this.btnCreateFile.Text = "Create File";
            this.btnCreateFile.UseVisualStyleBackColor = true;
            this.btnCreateFile.Click += new System.EventHandler(this.btnCreateFile_Click);
            // 
            // btnLoad
            // 
            this.btnLoad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLoad.AssociatedLabel = null;
            this.btnLoad.AssociatedMenuName = null;
            this.btnLoad.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Cancel;
            this.btnLoad.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnLoad.Location = new System.Drawing.Point(421, 3);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Required = false;
            this.btnLoad.Size = new System.Drawing.Size(100, 23);
            this.btnLoad.TabIndex = 4;
            this.btnLoad.Text = "Load 278 File";
            this.btnLoad.UseVisualStyleBackColor = true;
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // btnBatchFile
            // 
            this.btnBatchFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBatchFile.AssociatedLabel = null;
            this.btnBatchFile.AssociatedMenuName = null;
            this.btnBatchFile.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Cancel;
            this.btnBatchFile.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnBatchFile.Location = new System.Drawing.Point(215, 3);
            this.btnBatchFile.Name = "btnBatchFile";
            this.btnBatchFile.Required = false;
            this.btnBatchFile.Size = new System.Drawing.Size(100, 23);
            this.btnBatchFile.TabIndex = 2;
            this.btnBatchFile.Text = "Create Batch File";
            this.btnBatchFile.UseVisualStyleBackColor = true;
            // 
            // btnBatch
            // 
            this.btnBatch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBatch.AssociatedLabel = null;
            this.btnBatch.AssociatedMenuName = null;
            this.btnBatch.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Cancel;
            this.btnBatch.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnBatch.Location = new System.Drawing.Point(105, 3);
            this.btnBatch.Name = "btnBatch";
            this.btnBatch.Required = false;
            this.btnBatch.Size = new System.Drawing.Size(107, 23);
            this.btnBatch.TabIndex = 1;
            this.btnBatch.Text = "Create/Send Batch";
            this.btnBatch.UseVisualStyleBackColor = true;
            this.btnBatch.Click += new System.EventHandler(this.btnBatch_Click);
            // 
            // btnDetails
            // 
            this.btnDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDetails.AssociatedLabel = null;
            this.btnDetails.AssociatedMenuName = null;
            this.btnDetails.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Cancel;
            this.btnDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDetails.Location = new System.Drawing.Point(2, 3);
            this.btnDetails.Name = "btnDetails";
            this.btnDetails.Required = false;
            this.btnDetails.Size = new System.Drawing.Size(100, 23);
            this.btnDetails.TabIndex = 0;
            this.btnDetails.Text = "&Details";
            this.btnDetails.UseVisualStyleBackColor = true;
            this.btnDetails.Click += new System.EventHandler(this.btnGridDetails_Click);
            // 
            // BillingPriorAuthorizationReviews
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "BillingPriorAuthorizationReviews";
            this.pnlMain.ResumeLayout(false);
            this.gbBillingCriteria.ResumeLayout(false);
            this.gbBillingCriteria.PerformLayout();
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow)).EndInit();
            this.pnlSearch.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataRow2)).EndInit();
            this.pnlClose.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Tortara.Framework.Controls.NGroupBox gbBillingCriteria;
        private Tortara.Framework.Controls.NButton btnSearch;
        private Tortara.Framework.Controls.NButton btnClear;
        private Tortara.Framework.Controls.NJanusCalendar dteToDate;
        private Tortara.Framework.Controls.NLabel lblToDate;
        private Tortara.Framework.Controls.NJanusCalendar dteFromDate;
        private Tortara.Framework.Controls.NLabel lblFromDate;
        private Tortara.Framework.Controls.NLabel lblStatus;
        private Tortara.Framework.Controls.NLabel lblPayer;
        private Tortara.Framework.Controls.NStandardCombo cboPayer;
        private Tortara.Framework.Controls.NStandardCombo cboStatus;
        private Tortara.Framework.Controls.NSimpleTextBox txtPatientId;
        private Tortara.Framework.Controls.NStandardCombo cboRequestedBy;
        private Tortara.Framework.Controls.NLabel lblRequestedBy;
        private Tortara.Framework.Controls.NLabel lblPatientId;
        protected Tortara.Framework.Controls.NPanel pnlGrid;
        protected Tortara.Framework.Controls.NPanel pnlSearch;
        protected Xceed.Grid.DataRow dataRow2;
        protected Tortara.Framework.Controls.NGrid grdMain;
        protected Xceed.Grid.DataRow dataRow;
        protected Xceed.Grid.ColumnManagerRow columnManagerRow;
        protected Tortara.Framework.Controls.NPanel pnlClose;
        private Tortara.Framework.Controls.NButton btnDetails;
        private Tortara.Framework.Controls.NButton btnClose;
        private Tortara.Framework.Controls.NButton btnBatch;
        private Tortara.Framework.Controls.NButton btnBatchFile;
        private Tortara.Framework.Controls.NButton btnLoad;
        private Tortara.Framework.Controls.NStandardCombo cboServices;
        private Tortara.Framework.Controls.NLabel lblServices;
        private Tortara.Framework.Controls.NButton btnCreateFile;
    }
}
