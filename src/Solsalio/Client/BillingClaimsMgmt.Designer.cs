namespace Solsalio.Client
{
    public partial class BillingClaimsMgmt
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BillingClaimsMgmt));
            this.btnClose = new Tortara.Framework.Controls.NButton();
            this.gbBillableItems = new Tortara.Framework.Controls.NGroupBox();
            this.btnChargeStatus = new Tortara.Framework.Controls.NButton();
            this.btnResetSelected = new Tortara.Framework.Controls.NButton();
            this.btnResetAll = new Tortara.Framework.Controls.NButton();
            this.btnEditSLs = new Tortara.Framework.Controls.NButton();
            this.lblTotalUnitsVal = new Tortara.Framework.Controls.NLabel();
            this.lblTotalDollarsVal = new Tortara.Framework.Controls.NLabel();
            this.lblTotalDollars = new Tortara.Framework.Controls.NLabel();
            this.btnDeleteAll = new Tortara.Framework.Controls.NButton();
            this.lblTotalUnits = new Tortara.Framework.Controls.NLabel();
            this.btnDeleteSelected = new Tortara.Framework.Controls.NButton();
            this.grdMain = new Tortara.Framework.Controls.NGrid();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.groupByRow1 = new Xceed.Grid.GroupByRow();
            this.btnClear = new Tortara.Framework.Controls.NButton();
            this.gbBillingCriteria = new Tortara.Framework.Controls.NGroupBox();
            this.grpPayCat = new Tortara.Framework.Controls.NGroupBox();
            this.cboPayer = new Tortara.Framework.Controls.NStandardCombo();
            this.rbtnPayer = new Tortara.Framework.Controls.NRadioButton();
            this.rbtnCategory = new Tortara.Framework.Controls.NRadioButton();
            this.btnUnselectAll = new Tortara.Framework.Controls.NButton();
            this.btnViewSubmitted = new Tortara.Framework.Controls.NButton();
            this.btnPatientSearch = new Tortara.Framework.Controls.NButton();
            this.txtPatientID = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblPatientIdTop = new Tortara.Framework.Controls.NLabel();
            this.btnSelectAll = new Tortara.Framework.Controls.NButton();
            this.dteToDate = new Tortara.Framework.Controls.NJanusCalendar();
            this.lblToDate = new Tortara.Framework.Controls.NLabel();
            this.dteFromDate = new Tortara.Framework.Controls.NJanusCalendar();
            this.lblFromDate = new Tortara.Framework.Controls.NLabel();
            this.clbServices = new Tortara.Framework.Controls.NCheckedListBox();
            this.lblServices = new Tortara.Framework.Controls.NLabel();
            this.btnCreateClaims = new Tortara.Framework.Controls.NButton();
            this.btnExport = new Tortara.Framework.Controls.NButton();
            this.grpExport = new Tortara.Framework.Controls.NGroupBox();
            this.btnPrintHCFA = new Tortara.Framework.Controls.NButton();
            this.btnShow = new Tortara.Framework.Controls.NButton();
            this.chkUnsubmitted = new Tortara.Framework.Controls.NCheckBox();
            this.lblReceiverFormat = new Tortara.Framework.Controls.NLabel();
            this.cboReceiverFormat = new Tortara.Framework.Controls.NStandardCombo();
            this.pnlMain.SuspendLayout();
            this.gbBillableItems.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.gbBillingCriteria.SuspendLayout();
            this.grpPayCat.SuspendLayout();
            this.grpExport.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.grpExport);
            this.pnlMain.Controls.Add(this.btnClose);
            this.pnlMain.Controls.Add(this.gbBillableItems);
            this.pnlMain.Controls.Add(this.gbBillingCriteria);
            this.pnlMain.TabIndex = 0;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.AssociatedLabel = null;
            this.btnClose.AssociatedMenuName = null;
            this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Close;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClose.Location = new System.Drawing.Point(676, 462);
            this.btnClose.Name = "btnClose";
            this.btnClose.Required = false;
            this.btnClose.Size = new System.Drawing.Size(100, 23);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // gbBillableItems
            // 
            this.gbBillableItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbBillableItems.AssociatedLabel = null;
            this.gbBillableItems.CanGrowHorizontally = false;
            this.gbBillableItems.CanGrowVertically = false;
            this.gbBillableItems.Controls.Add(this.btnChargeStatus);
            this.gbBillableItems.Controls.Add(this.btnResetSelected);
            this.gbBillableItems.Controls.Add(this.btnResetAll);
            this.gbBillableItems.Controls.Add(this.btnEditSLs);
            this.gbBillableItems.Controls.Add(this.lblTotalUnitsVal);
            this.gbBillableItems.Controls.Add(this.lblTotalDollarsVal);
            this.gbBillableItems.Controls.Add(this.lblTotalDollars);
            this.gbBillableItems.Controls.Add(this.btnDeleteAll);
            this.gbBillableItems.Controls.Add(this.lblTotalUnits);
            this.gbBillableItems.Controls.Add(this.btnDeleteSelected);
            this.gbBillableItems.Controls.Add(this.grdMain);
            this.gbBillableItems.FixedHeight = 0D;
            this.gbBillableItems.FixedWidth = 0D;
            this.gbBillableItems.HeightFactor = 1D;
            this.gbBillableItems.Location = new System.Drawing.Point(4, 131);
            this.gbBillableItems.Name = "gbBillableItems";
            this.gbBillableItems.Required = false;
            this.gbBillableItems.Size = new System.Drawing.Size(778, 291);
            this.gbBillableItems.TabIndex = 1;
            this.gbBillableItems.TabStop = false;
            this.gbBillableItems.Text = "Claims";
            this.gbBillableItems.WidthFactor = 1D;
            // 
            // btnChargeStatus
            // 
            this.btnChargeStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnChargeStatus.AssociatedLabel = null;
            this.btnChargeStatus.AssociatedMenuName = null;
            this.btnChargeStatus.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Print;
            this.btnChargeStatus.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnChargeStatus.Location = new System.Drawing.Point(163, 261);
            this.btnChargeStatus.Name = "btnChargeStatus";
            this.btnChargeStatus.Required = false;
            this.btnChargeStatus.Size = new System.Drawing.Size(107, 23);
            this.btnChargeStatus.TabIndex = 10;
            this.btnChargeStatus.Text = "View Charge Status";
            this.btnChargeStatus.UseVisualStyleBackColor = true;
            this.btnChargeStatus.Click += new System.EventHandler(this.btnChargeStatus_Click);
            // 
            // btnResetSelected
            // 
            this.btnResetSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnResetSelected.AssociatedLabel = null;
            this.btnResetSelected.AssociatedMenuName = null;
            this.btnResetSelected.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Print;
            this.btnResetSelected.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnResetSelected.Location = new System.Drawing.Point(421, 261);
            this.btnResetSelected.Name = "btnResetSelected";
            this.btnResetSelected.Required = false;
            this.btnResetSelected.Size = new System.Drawing.Size(144, 23);
            this.btnResetSelected.TabIndex = 7;
            this.btnResetSelected.Text = "Reset Claim Status Selected";
            this.btnResetSelected.UseVisualStyleBackColor = true;
            this.btnResetSelected.Click += new System.EventHandler(this.btnResetSelected_Click);
            // 
            // btnResetAll
            // 
            this.btnResetAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnResetAll.AssociatedLabel = null;
            this.btnResetAll.AssociatedMenuName = null;
            this.btnResetAll.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Print;
            this.btnResetAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnResetAll.Location = new System.Drawing.Point(274, 261);
            this.btnResetAll.Name = "btnResetAll";
            this.btnResetAll.Required = false;
            this.btnResetAll.Size = new System.Drawing.Size(144, 23);
            this.btnResetAll.TabIndex = 6;
            this.btnResetAll.Text = "Reset Claim Status All";
            this.btnResetAll.UseVisualStyleBackColor = true;
            this.btnResetAll.Click += new System.EventHandler(this.btnResetAll_Click);
            // 
            // btnEditSLs
            // 
            this.btnEditSLs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnEditSLs.AssociatedLabel = null;
            this.btnEditSLs.AssociatedMenuName = null;
            this.btnEditSLs.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Select;
            this.btnEditSLs.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEditSLs.Location = new System.Drawing.Point(10, 261);
            this.btnEditSLs.Name = "btnEditSLs";
            this.btnEditSLs.Required = false;
            this.btnEditSLs.Size = new System.Drawing.Size(100, 23);
            this.btnEditSLs.TabIndex = 5;
            this.btnEditSLs.Text = "Edit &Service Lines";
            this.btnEditSLs.UseVisualStyleBackColor = true;
            this.btnEditSLs.Click += new System.EventHandler(this.btnEditSL_Click);
            // 
            // lblTotalUnitsVal
            // 
            this.lblTotalUnitsVal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTotalUnitsVal.AssociatedLabel = null;
            this.lblTotalUnitsVal.AutoSize = true;
            this.lblTotalUnitsVal.ForeColor = System.Drawing.Color.Blue;
            this.lblTotalUnitsVal.IsDataLabel = true;
            this.lblTotalUnitsVal.Location = new System.Drawing.Point(125, 244);
            this.lblTotalUnitsVal.Name = "lblTotalUnitsVal";
            this.lblTotalUnitsVal.Required = false;
            this.lblTotalUnitsVal.Size = new System.Drawing.Size(0, 13);
            this.lblTotalUnitsVal.TabIndex = 2;
            // 
            // lblTotalDollarsVal
            // 
            this.lblTotalDollarsVal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTotalDollarsVal.AssociatedLabel = null;
            this.lblTotalDollarsVal.AutoSize = true;
            this.lblTotalDollarsVal.ForeColor = System.Drawing.Color.Blue;
            this.lblTotalDollarsVal.IsDataLabel = true;
            this.lblTotalDollarsVal.Location = new System.Drawing.Point(341, 244);
            this.lblTotalDollarsVal.Name = "lblTotalDollarsVal";
            this.lblTotalDollarsVal.Required = false;
            this.lblTotalDollarsVal.Size = new System.Drawing.Size(0, 13);
            this.lblTotalDollarsVal.TabIndex = 4;
            // 
            // lblTotalDollars
            // 
            this.lblTotalDollars.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTotalDollars.AssociatedLabel = null;
            this.lblTotalDollars.AutoSize = true;
            this.lblTotalDollars.IsDataLabel = false;
            this.lblTotalDollars.Location = new System.Drawing.Point(225, 244);
            this.lblTotalDollars.Name = "lblTotalDollars";
            this.lblTotalDollars.Required = false;
            this.lblTotalDollars.Size = new System.Drawing.Size(109, 13);
            this.lblTotalDollars.TabIndex = 3;
            this.lblTotalDollars.Text = "Total Dollars Claimed:";
            // 
            // btnDeleteAll
            // 
            this.btnDeleteAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeleteAll.AssociatedLabel = null;
            this.btnDeleteAll.AssociatedMenuName = null;
            this.btnDeleteAll.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Print;
            this.btnDeleteAll.Enabled = false;
            this.btnDeleteAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDeleteAll.Location = new System.Drawing.Point(569, 261);
            this.btnDeleteAll.Name = "btnDeleteAll";
            this.btnDeleteAll.Required = false;
            this.btnDeleteAll.Size = new System.Drawing.Size(100, 23);
            this.btnDeleteAll.TabIndex = 8;
            this.btnDeleteAll.Text = "&Delete All";
            this.btnDeleteAll.UseVisualStyleBackColor = true;
            this.btnDeleteAll.Click += new System.EventHandler(this.btnDeleteAll_Click);
            // 
            // lblTotalUnits
            // 
            this.lblTotalUnits.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTotalUnits.AssociatedLabel = null;
            this.lblTotalUnits.AutoSize = true;
            this.lblTotalUnits.IsDataLabel = false;
            this.lblTotalUnits.Location = new System.Drawing.Point(10, 244);
            this.lblTotalUnits.Name = "lblTotalUnits";
            this.lblTotalUnits.Required = false;
            this.lblTotalUnits.Size = new System.Drawing.Size(112, 13);
            this.lblTotalUnits.TabIndex = 1;
            this.lblTotalUnits.Text = "Total Units of Service:";
            // 
            // btnDeleteSelected
            // 
            this.btnDeleteSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeleteSelected.AssociatedLabel = null;
            this.btnDeleteSelected.AssociatedMenuName = null;
            this.btnDeleteSelected.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Print;
            this.btnDeleteSelected.Enabled = false;
            this.btnDeleteSelected.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDeleteSelected.Location = new System.Drawing.Point(672, 261);
            this.btnDeleteSelected.Name = "btnDeleteSelected";
            this.btnDeleteSelected.Required = false;
            this.btnDeleteSelected.Size = new System.Drawing.Size(100, 23);
            this.btnDeleteSelected.TabIndex = 9;
            this.btnDeleteSelected.Text = "Delete &Selected";
            this.btnDeleteSelected.UseVisualStyleBackColor = true;
            this.btnDeleteSelected.Click += new System.EventHandler(this.btnDeleteSelected_Click);
            // 
            // grdMain
            // 
            this.grdMain.AllowCellNavigation = false;
            this.grdMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdMain.DataRowTemplate = this.dataRowTemplate1;
            this.grdMain.FixedColumnSplitter.Visible = false;
            this.grdMain.FixedHeaderRows.Add(this.columnManagerRow1);
            this.grdMain.FixedHeaderRows.Add(this.groupByRow1);
            this.grdMain.Location = new System.Drawing.Point(10, 19);
            this.grdMain.Name = "grdMain";
            this.grdMain.ReadOnly = true;
            this.grdMain.RowSelectorPane.Visible = false;
            this.grdMain.ScrollBars = Xceed.Grid.GridScrollBars.None;
            this.grdMain.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.grdMain.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdMain.Size = new System.Drawing.Size(762, 222);
            this.grdMain.TabIndex = 0;
            this.grdMain.TabStop = false;
            this.grdMain.UIStyle = Xceed.UI.UIStyle.System;
            this.grdMain.SelectedRowsChanged += new System.EventHandler(this.grdMain_SelectedRowsChanged);
            this.grdMain.DoubleClick += new System.EventHandler(this.btnEditSL_Click);
            // 
            // btnClear
            // 
            this.btnClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClear.AssociatedLabel = null;
            this.btnClear.AssociatedMenuName = null;
            this.btnClear.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Select;
            this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClear.Location = new System.Drawing.Point(682, 94);
            this.btnClear.Name = "btnClear";
            this.btnClear.Required = false;
            this.btnClear.Size = new System.Drawing.Size(90, 23);
            this.btnClear.TabIndex = 14;
            this.btnClear.Text = "C&lear Criteria";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // gbBillingCriteria
            // 
            this.gbBillingCriteria.AssociatedLabel = null;
            this.gbBillingCriteria.CanGrowHorizontally = false;
            this.gbBillingCriteria.CanGrowVertically = false;
            this.gbBillingCriteria.Controls.Add(this.grpPayCat);
            this.gbBillingCriteria.Controls.Add(this.btnUnselectAll);
            this.gbBillingCriteria.Controls.Add(this.btnViewSubmitted);
            this.gbBillingCriteria.Controls.Add(this.btnPatientSearch);
            this.gbBillingCriteria.Controls.Add(this.txtPatientID);
            this.gbBillingCriteria.Controls.Add(this.lblPatientIdTop);
            this.gbBillingCriteria.Controls.Add(this.btnSelectAll);
            this.gbBillingCriteria.Controls.Add(this.dteToDate);
            this.gbBillingCriteria.Controls.Add(this.lblToDate);
            this.gbBillingCriteria.Controls.Add(this.dteFromDate);
            this.gbBillingCriteria.Controls.Add(this.lblFromDate);
            this.gbBillingCriteria.Controls.Add(this.clbServices);
            this.gbBillingCriteria.Controls.Add(this.btnClear);
            this.gbBillingCriteria.Controls.Add(this.lblServices);
            this.gbBillingCriteria.Controls.Add(this.btnCreateClaims);
            this.gbBillingCriteria.FixedHeight = 0D;
            this.gbBillingCriteria.FixedWidth = 0D;
            this.gbBillingCriteria.HeightFactor = 1D;
            this.gbBillingCriteria.Location = new System.Drawing.Point(4, 0);
            this.gbBillingCriteria.Name = "gbBillingCriteria";
            this.gbBillingCriteria.Required = false;
            this.gbBillingCriteria.Size = new System.Drawing.Size(778, 125);
            this.gbBillingCriteria.TabIndex = 0;
            this.gbBillingCriteria.TabStop = false;
            this.gbBillingCriteria.Text = "Service Criteria";
            this.gbBillingCriteria.WidthFactor = 1D;
            // 
            // grpPayCat
            // 
            this.grpPayCat.AssociatedLabel = null;
            this.grpPayCat.CanGrowHorizontally = false;
            this.grpPayCat.CanGrowVertically = false;
            this.grpPayCat.Controls.Add(this.cboPayer);
            this.grpPayCat.Controls.Add(this.rbtnPayer);
            this.grpPayCat.Controls.Add(this.rbtnCategory);
            this.grpPayCat.FixedHeight = 0D;
            this.grpPayCat.FixedWidth = 0D;
            this.grpPayCat.HeightFactor = 1D;
            this.grpPayCat.Location = new System.Drawing.Point(211, 7);
            this.grpPayCat.Name = "grpPayCat";
            this.grpPayCat.Required = false;
            this.grpPayCat.Size = new System.Drawing.Size(560, 40);
            this.grpPayCat.TabIndex = 19;
            this.grpPayCat.TabStop = false;
            this.grpPayCat.Text = "Payer/Payer Category";
            this.grpPayCat.WidthFactor = 1D;
            // 
            // cboPayer
            // 
            this.cboPayer.AssociatedLabel = null;
            this.cboPayer.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboPayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPayer.FormattingEnabled = true;
            this.cboPayer.IsDirty = false;
            this.cboPayer.Location = new System.Drawing.Point(8, 14);
            this.cboPayer.Name = "cboPayer";
            this.cboPayer.Required = false;
            this.cboPayer.Size = new System.Drawing.Size(382, 21);
            this.cboPayer.TabIndex = 8;
            this.cboPayer.SelectedIndexChanged += new System.EventHandler(this.cboPayer_SelectedIndexChanged);
            // 
            // rbtnPayer
            // 
            this.rbtnPayer.AssociatedLabel = null;
            this.rbtnPayer.AutoSize = true;
            this.rbtnPayer.IsDirty = false;
            this.rbtnPayer.Location = new System.Drawing.Point(396, 15);
            this.rbtnPayer.Name = "rbtnPayer";
            this.rbtnPayer.Required = false;
            this.rbtnPayer.Size = new System.Drawing.Size(52, 17);
            this.rbtnPayer.TabIndex = 15;
            this.rbtnPayer.TabStop = true;
            this.rbtnPayer.Text = "Payer";
            this.rbtnPayer.UseVisualStyleBackColor = true;
            this.rbtnPayer.CheckedChanged += new System.EventHandler(this.payerCatChanged);
            // 
            // rbtnCategory
            // 
            this.rbtnCategory.AssociatedLabel = null;
            this.rbtnCategory.AutoSize = true;
            this.rbtnCategory.IsDirty = false;
            this.rbtnCategory.Location = new System.Drawing.Point(471, 15);
            this.rbtnCategory.Name = "rbtnCategory";
            this.rbtnCategory.Required = false;
            this.rbtnCategory.Size = new System.Drawing.Size(67, 17);
            this.rbtnCategory.TabIndex = 16;
            this.rbtnCategory.TabStop = true;
            this.rbtnCategory.Text = "Category";
            this.rbtnCategory.UseVisualStyleBackColor = true;
            this.rbtnCategory.CheckedChanged += new System.EventHandler(this.payerCatChanged);
            // 
            // btnUnselectAll
            // 
            this.btnUnselectAll.AssociatedLabel = null;
            this.btnUnselectAll.AssociatedMenuName = null;
            this.btnUnselectAll.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Select;
            this.btnUnselectAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnUnselectAll.Location = new System.Drawing.Point(607, 94);
            this.btnUnselectAll.Name = "btnUnselectAll";
            this.btnUnselectAll.Required = false;
            this.btnUnselectAll.Size = new System.Drawing.Size(69, 23);
            this.btnUnselectAll.TabIndex = 18;
            this.btnUnselectAll.Text = "UnSelect All";
            this.btnUnselectAll.UseVisualStyleBackColor = true;
            this.btnUnselectAll.Click += new System.EventHandler(this.btnUnselectAll_Click);
            // 
            // btnViewSubmitted
            // 
            this.btnViewSubmitted.AssociatedLabel = null;
            this.btnViewSubmitted.AssociatedMenuName = null;
            this.btnViewSubmitted.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Select;
            this.btnViewSubmitted.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnViewSubmitted.Location = new System.Drawing.Point(682, 48);
            this.btnViewSubmitted.Name = "btnViewSubmitted";
            this.btnViewSubmitted.Required = false;
            this.btnViewSubmitted.Size = new System.Drawing.Size(90, 23);
            this.btnViewSubmitted.TabIndex = 12;
            this.btnViewSubmitted.Text = "V&iew Claims";
            this.btnViewSubmitted.UseVisualStyleBackColor = true;
            this.btnViewSubmitted.Click += new System.EventHandler(this.btnViewSubmitted_Click);
            // 
            // btnPatientSearch
            // 
            this.btnPatientSearch.AssociatedLabel = null;
            this.btnPatientSearch.AssociatedMenuName = null;
            this.btnPatientSearch.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Select;
            this.btnPatientSearch.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnPatientSearch.Location = new System.Drawing.Point(161, 95);
            this.btnPatientSearch.Name = "btnPatientSearch";
            this.btnPatientSearch.Required = false;
            this.btnPatientSearch.Size = new System.Drawing.Size(22, 20);
            this.btnPatientSearch.TabIndex = 6;
            this.btnPatientSearch.Text = "...";
            this.btnPatientSearch.UseVisualStyleBackColor = true;
            this.btnPatientSearch.Click += new System.EventHandler(this.btnPatientSearch_Click);
            // 
            // txtPatientID
            // 
            this.txtPatientID.AcceptsReturn = true;
            this.txtPatientID.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPatientID.AssociatedLabel = this.lblPatientIdTop;
            this.txtPatientID.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtPatientID.HiddenText = "";
            this.txtPatientID.IsDirty = false;
            this.txtPatientID.Location = new System.Drawing.Point(71, 96);
            this.txtPatientID.Name = "txtPatientID";
            this.txtPatientID.Required = true;
            this.txtPatientID.ShowCutCopyPasteContextMenu = false;
            this.txtPatientID.Size = new System.Drawing.Size(84, 19);
            this.txtPatientID.TabIndex = 5;
            this.txtPatientID.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.PatientID;
            this.txtPatientID.UnderlineYOffset = ((short)(0));
            // 
            // lblPatientIdTop
            // 
            this.lblPatientIdTop.AssociatedLabel = null;
            this.lblPatientIdTop.AutoSize = true;
            this.lblPatientIdTop.IsDataLabel = false;
            this.lblPatientIdTop.Location = new System.Drawing.Point(8, 99);
            this.lblPatientIdTop.Name = "lblPatientIdTop";
            this.lblPatientIdTop.Required = false;
            this.lblPatientIdTop.Size = new System.Drawing.Size(57, 13);
            this.lblPatientIdTop.TabIndex = 4;
            this.lblPatientIdTop.Text = "Patient ID:";
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.AssociatedLabel = null;
            this.btnSelectAll.AssociatedMenuName = null;
            this.btnSelectAll.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Select;
            this.btnSelectAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSelectAll.Location = new System.Drawing.Point(607, 71);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Required = false;
            this.btnSelectAll.Size = new System.Drawing.Size(69, 23);
            this.btnSelectAll.TabIndex = 11;
            this.btnSelectAll.Text = "Select All";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // dteToDate
            // 
            this.dteToDate.AssociatedLabel = this.lblToDate;
            this.dteToDate.BindableValue = ((object)(resources.GetObject("dteToDate.BindableValue")));
            this.dteToDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteToDate.DropDownCalendar.Name = "";
            this.dteToDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteToDate.DropDownCalendar.TabIndex = 0;
            this.dteToDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.TextBoxWithButton;
            this.dteToDate.IsDirty = false;
            this.dteToDate.IsNullDate = true;
            this.dteToDate.Location = new System.Drawing.Point(71, 51);
            this.dteToDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteToDate.Name = "dteToDate";
            this.dteToDate.Nullable = true;
            this.dteToDate.Required = false;
            this.dteToDate.Size = new System.Drawing.Size(84, 20);
            this.dteToDate.TabIndex = 3;
            this.dteToDate.BindableValueChanged += new System.EventHandler(this.dteToDate_BindableValueChanged);
            // 
            // lblToDate
            // 
            this.lblToDate.AssociatedLabel = null;
            this.lblToDate.AutoSize = true;
            this.lblToDate.IsDataLabel = false;
            this.lblToDate.Location = new System.Drawing.Point(7, 53);
            this.lblToDate.Name = "lblToDate";
            this.lblToDate.Required = false;
            this.lblToDate.Size = new System.Drawing.Size(49, 13);
            this.lblToDate.TabIndex = 2;
            this.lblToDate.Text = "To Date:";
            // 
            // dteFromDate
            // 
            this.dteFromDate.AssociatedLabel = this.lblFromDate;
            this.dteFromDate.BindableValue = ((object)(resources.GetObject("dteFromDate.BindableValue")));
            this.dteFromDate.DropDownCalendar.Location = new System.Drawing.Point(15, 35);
            this.dteFromDate.DropDownCalendar.Name = "";
            this.dteFromDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteFromDate.DropDownCalendar.TabIndex = 0;
            this.dteFromDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.TextBoxWithButton;
            this.dteFromDate.IsDirty = false;
            this.dteFromDate.IsNullDate = true;
            this.dteFromDate.Location = new System.Drawing.Point(71, 22);
            this.dteFromDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteFromDate.Name = "dteFromDate";
            this.dteFromDate.Nullable = true;
            this.dteFromDate.Required = false;
            this.dteFromDate.Size = new System.Drawing.Size(84, 20);
            this.dteFromDate.TabIndex = 1;
            this.dteFromDate.BindableValueChanged += new System.EventHandler(this.dteFromDate_BindableValueChanged);
            // 
            // lblFromDate
            // 
            this.lblFromDate.AssociatedLabel = null;
            this.lblFromDate.AutoSize = true;
            this.lblFromDate.IsDataLabel = false;
            this.lblFromDate.Location = new System.Drawing.Point(8, 26);
            this.lblFromDate.Name = "lblFromDate";
            this.lblFromDate.Required = false;
            this.lblFromDate.Size = new System.Drawing.Size(59, 13);
            this.lblFromDate.TabIndex = 0;
            this.lblFromDate.Text = "From Date:";
            // 
            // clbServices
            // 
            this.clbServices.AssociatedLabel = this.lblServices;
            this.clbServices.CheckOnClick = true;
            this.clbServices.Delimiter = ",";
            this.clbServices.FormattingEnabled = true;
            this.clbServices.IsDirty = false;
            this.clbServices.Location = new System.Drawing.Point(219, 51);
            this.clbServices.Name = "clbServices";
            this.clbServices.Required = false;
            this.clbServices.SelectedIndicesList = "";
            this.clbServices.Size = new System.Drawing.Size(382, 64);
            this.clbServices.TabIndex = 10;
            // 
            // lblServices
            // 
            this.lblServices.AssociatedLabel = null;
            this.lblServices.AutoSize = true;
            this.lblServices.IsDataLabel = false;
            this.lblServices.Location = new System.Drawing.Point(168, 53);
            this.lblServices.Name = "lblServices";
            this.lblServices.Required = false;
            this.lblServices.Size = new System.Drawing.Size(51, 13);
            this.lblServices.TabIndex = 9;
            this.lblServices.Text = "Services:";
            // 
            // btnCreateClaims
            // 
            this.btnCreateClaims.AssociatedLabel = null;
            this.btnCreateClaims.AssociatedMenuName = null;
            this.btnCreateClaims.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Select;
            this.btnCreateClaims.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCreateClaims.Location = new System.Drawing.Point(682, 71);
            this.btnCreateClaims.Name = "btnCreateClaims";
            this.btnCreateClaims.Required = false;
            this.btnCreateClaims.Size = new System.Drawing.Size(90, 23);
            this.btnCreateClaims.TabIndex = 13;
            this.btnCreateClaims.Text = "&Generate";
            this.btnCreateClaims.UseVisualStyleBackColor = true;
            this.btnCreateClaims.Click += new System.EventHandler(this.btnGenerate_Click);
            // 
            // btnExport
            // 
            this.btnExport.AssociatedLabel = null;
            this.btnExport.AssociatedMenuName = null;
            this.btnExport.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Print;
            this.btnExport.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnExport.Location = new System.Drawing.Point(569, 10);
            this.btnExport.Name = "btnExport";
            this.btnExport.Required = false;
            this.btnExport.Size = new System.Drawing.Size(100, 23);
            this.btnExport.TabIndex = 2;
            this.btnExport.Text = "Export 837";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // grpExport
            // 
            this.grpExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.grpExport.AssociatedLabel = null;
            this.grpExport.CanGrowHorizontally = false;
            this.grpExport.CanGrowVertically = false;
            this.grpExport.Controls.Add(this.btnPrintHCFA);
            this.grpExport.Controls.Add(this.btnShow);
            this.grpExport.Controls.Add(this.chkUnsubmitted);
            this.grpExport.Controls.Add(this.lblReceiverFormat);
            this.grpExport.Controls.Add(this.cboReceiverFormat);
            this.grpExport.Controls.Add(this.btnExport);
            this.grpExport.FixedHeight = 0D;
            this.grpExport.FixedWidth = 0D;
            this.grpExport.HeightFactor = 1D;
            this.grpExport.Location = new System.Drawing.Point(4, 421);
            this.grpExport.Name = "grpExport";
            this.grpExport.Required = false;
            this.grpExport.Size = new System.Drawing.Size(777, 37);
            this.grpExport.TabIndex = 4;
            this.grpExport.TabStop = false;
            this.grpExport.Text = "Export";
            this.grpExport.WidthFactor = 1D;
            // 
            // btnPrintHCFA
            // 
            this.btnPrintHCFA.AssociatedLabel = null;
            this.btnPrintHCFA.AssociatedMenuName = null;
            this.btnPrintHCFA.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Print;
            this.btnPrintHCFA.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnPrintHCFA.Location = new System.Drawing.Point(672, 9);
            this.btnPrintHCFA.Name = "btnPrintHCFA";
            this.btnPrintHCFA.Required = false;
            this.btnPrintHCFA.Size = new System.Drawing.Size(100, 23);
            this.btnPrintHCFA.TabIndex = 7;
            this.btnPrintHCFA.Text = "Print HCFA";
            this.btnPrintHCFA.UseVisualStyleBackColor = true;
            this.btnPrintHCFA.Click += new System.EventHandler(this.btnPrintHCFA_Click);
            // 
            // btnShow
            // 
            this.btnShow.AssociatedLabel = null;
            this.btnShow.AssociatedMenuName = null;
            this.btnShow.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Print;
            this.btnShow.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnShow.Location = new System.Drawing.Point(471, 10);
            this.btnShow.Name = "btnShow";
            this.btnShow.Required = false;
            this.btnShow.Size = new System.Drawing.Size(94, 23);
            this.btnShow.TabIndex = 6;
            this.btnShow.Text = "Show 837";
            this.btnShow.UseVisualStyleBackColor = true;
            this.btnShow.Click += new System.EventHandler(this.btnShow_Click);
            // 
            // chkUnsubmitted
            // 
            this.chkUnsubmitted.AssociatedLabel = null;
            this.chkUnsubmitted.AutoSize = true;
            this.chkUnsubmitted.IsDirty = false;
            this.chkUnsubmitted.Location = new System.Drawing.Point(356, 15);
            this.chkUnsubmitted.Name = "chkUnsubmitted";
            this.chkUnsubmitted.Required = false;
            this.chkUnsubmitted.Size = new System.Drawing.Size(109, 17);
            this.chkUnsubmitted.TabIndex = 5;
            this.chkUnsubmitted.Text = "Unsubmitted Only";
            this.chkUnsubmitted.UseVisualStyleBackColor = true;
            // 
            // lblReceiverFormat
            // 
            this.lblReceiverFormat.AssociatedLabel = null;
            this.lblReceiverFormat.AutoSize = true;
            this.lblReceiverFormat.IsDataLabel = false;
            this.lblReceiverFormat.Location = new System.Drawing.Point(6, 16);
            this.lblReceiverFormat.Name = "lblReceiverFormat";
            this.lblReceiverFormat.Required = false;
            this.lblReceiverFormat.Size = new System.Drawing.Size(88, 13);
            this.lblReceiverFormat.TabIndex = 4;
            this.lblReceiverFormat.Text = "Receiver Format:";
            // 
            // cboReceiverFormat
            // 
            this.cboReceiverFormat.AssociatedLabel = null;
            this.cboReceiverFormat.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboReceiverFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboReceiverFormat.FormattingEnabled = true;
            this.cboReceiverFormat.IsDirty = false;
            this.cboReceiverFormat.Location = new System.Drawing.Point(97, 12);
            this.cboReceiverFormat.Name = "cboReceiverFormat";
            this.cboReceiverFormat.Required = false;
            this.cboReceiverFormat.Size = new System.Drawing.Size(244, 21);
            this.cboReceiverFormat.TabIndex = 3;
            // 
            // BillingClaimsMgmt
            // 
            this.Name = CLASS_NAME;
            this.pnlMain.ResumeLayout(false);
            this.gbBillableItems.ResumeLayout(false);
            this.gbBillableItems.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.gbBillingCriteria.ResumeLayout(false);
            this.gbBillingCriteria.PerformLayout();
            this.grpPayCat.ResumeLayout(false);
            this.grpPayCat.PerformLayout();
            this.grpExport.ResumeLayout(false);
            this.grpExport.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
