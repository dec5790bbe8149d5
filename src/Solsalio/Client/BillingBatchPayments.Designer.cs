namespace Solsalio.Client
{
    public partial class BillingBatchPayments
    {

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            grpApplyPayments = new Tortara.Framework.Controls.NGroupBox();
            panelPayments = new Tortara.Framework.Controls.NPanel();
            txtRemarksCode = new Tortara.Framework.Controls.NSimpleTextBox();
            lblRemarksCode = new Tortara.Framework.Controls.NLabel();
            cboReasonCode = new Tortara.Framework.Controls.NStandardCombo();
            lblReasonCode = new Tortara.Framework.Controls.NLabel();
            cboGroupCode = new Tortara.Framework.Controls.NStandardCombo();
            lblGroupCode = new Tortara.Framework.Controls.NLabel();
            btnCancelAll = new Tortara.Framework.Controls.NButton();
            lblTransferType = new Tortara.Framework.Controls.NLabel();
            cboTransferType = new Tortara.Framework.Controls.NStandardCombo();
            lblDiscountType = new Tortara.Framework.Controls.NLabel();
            cboDiscountType = new Tortara.Framework.Controls.NStandardCombo();
            ntxtTransfer = new Tortara.Framework.Controls.NNumericTextBox();
            lblTransfer = new Tortara.Framework.Controls.NLabel();
            btnApplyPayment = new Tortara.Framework.Controls.NButton();
            btnCancelPayment = new Tortara.Framework.Controls.NButton();
            txtCommentPayment = new Tortara.Framework.Controls.NSimpleTextBox();
            lblCommentPayment = new Tortara.Framework.Controls.NLabel();
            ntxtDiscount = new Tortara.Framework.Controls.NNumericTextBox();
            lblDiscount = new Tortara.Framework.Controls.NLabel();
            ntxtPayment = new Tortara.Framework.Controls.NNumericTextBox();
            lblPayment = new Tortara.Framework.Controls.NLabel();
            ntxtCheckAmountPayment = new Tortara.Framework.Controls.NNumericTextBox();
            lblCheckAmountPayment = new Tortara.Framework.Controls.NLabel();
            lblCheckPayment = new Tortara.Framework.Controls.NLabel();
            txtBatchPayment = new Tortara.Framework.Controls.NSimpleTextBox();
            lblBatchPayment = new Tortara.Framework.Controls.NLabel();
            panelClaimsSearch = new Tortara.Framework.Controls.NPanel();
            chkBatchOnly = new Tortara.Framework.Controls.NCheckBox();
            gbBatchOnly = new Tortara.Framework.Controls.NGroupBox();
            lblBatchIDOnly = new Tortara.Framework.Controls.NLabel();
            btnFindBatchID = new Tortara.Framework.Controls.NButton();
            cboBatchID = new Tortara.Framework.Controls.NStandardCombo();
            nTxtClaimIdSearch = new Tortara.Framework.Controls.NNumericTextBox();
            lblClaimId = new Tortara.Framework.Controls.NLabel();
            dteClaimsMinDate = new Tortara.Framework.Controls.NJanusCalendar();
            lblClaimsMinDate = new Tortara.Framework.Controls.NLabel();
            cboClaimsService = new Tortara.Framework.Controls.NStandardCombo();
            lblClaimsService = new Tortara.Framework.Controls.NLabel();
            cboClaimsPayer = new Tortara.Framework.Controls.NStandardCombo();
            lblClaimsBillingProvider = new Tortara.Framework.Controls.NLabel();
            cboClaimsRendering = new Tortara.Framework.Controls.NStandardCombo();
            lblClaimsRendering = new Tortara.Framework.Controls.NLabel();
            cboClaimsPatientSearch = new Tortara.Framework.Controls.NStandardCombo();
            lblClaimsPatient = new Tortara.Framework.Controls.NLabel();
            dteClaimsMaxDate = new Tortara.Framework.Controls.NJanusCalendar();
            lblClaimsMaxDate = new Tortara.Framework.Controls.NLabel();
            panel835Exists = new Tortara.Framework.Controls.NPanel();
            btnTransactionInfoExists = new Tortara.Framework.Controls.NButton();
            btnManMatchingExisting = new Tortara.Framework.Controls.NButton();
            btnAdvMatchingExisting = new Tortara.Framework.Controls.NButton();
            dteToDate = new Tortara.Framework.Controls.NJanusCalendar();
            dteFromDate = new Tortara.Framework.Controls.NJanusCalendar();
            lblToDate = new Tortara.Framework.Controls.NLabel();
            lblFromDate = new Tortara.Framework.Controls.NLabel();
            panelThirdPartySearch = new Tortara.Framework.Controls.NPanel();
            ntxtThirdPartyMaxBalance = new Tortara.Framework.Controls.NNumericTextBox();
            lblThirdPartyMaxBalance = new Tortara.Framework.Controls.NLabel();
            ntxtThirdPartyMinBalance = new Tortara.Framework.Controls.NNumericTextBox();
            lblThirdPartyMinBalance = new Tortara.Framework.Controls.NLabel();
            cboThirdPartyPatientSearch = new Tortara.Framework.Controls.NStandardCombo();
            lblThirdPartyPatient = new Tortara.Framework.Controls.NLabel();
            panelPaymentMode = new Tortara.Framework.Controls.NPanel();
            lblFillPayment = new Tortara.Framework.Controls.NLabel();
            cboFillPayment = new Tortara.Framework.Controls.NStandardCombo();
            chkIncludePaid = new Tortara.Framework.Controls.NCheckBox();
            lblPaymentMode = new Tortara.Framework.Controls.NLabel();
            cboPaymentMode = new Tortara.Framework.Controls.NStandardCombo();
            btnClose = new Tortara.Framework.Controls.NButton();
            grpGrid = new Tortara.Framework.Controls.NGroupBox();
            grdMain = new Tortara.Framework.Controls.NGrid();
            dataRowTemplate1 = new Xceed.Grid.DataRow();
            columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            groupByRow1 = new Xceed.Grid.GroupByRow();
            lblTotals = new Tortara.Framework.Controls.NLabel();
            btnSave = new Tortara.Framework.Controls.NButton();
            grpSearchCriteria = new Tortara.Framework.Controls.NGroupBox();
            btnShowFull835 = new Tortara.Framework.Controls.NButton();
            panel835Search = new Tortara.Framework.Controls.NPanel();
            btnTransactionInfoFile = new Tortara.Framework.Controls.NButton();
            btnManMatching = new Tortara.Framework.Controls.NButton();
            btnAdvMatching = new Tortara.Framework.Controls.NButton();
            btnMigrate = new Tortara.Framework.Controls.NButton();
            btnShow835 = new Tortara.Framework.Controls.NButton();
            btnDetails = new Tortara.Framework.Controls.NButton();
            lblFilePathName = new Tortara.Framework.Controls.NLabel();
            btnBrowseFiles = new Tortara.Framework.Controls.NButton();
            txtFilePath = new Tortara.Framework.Controls.NSimpleTextBox();
            cboReceiverFormat = new Tortara.Framework.Controls.NStandardCombo();
            lblReceiverFormat = new Tortara.Framework.Controls.NLabel();
            btnClear = new Tortara.Framework.Controls.NButton();
            btnSearch = new Tortara.Framework.Controls.NButton();
            panelTotals = new Tortara.Framework.Controls.NPanel();
            lblPatientTotals = new Tortara.Framework.Controls.NLabel();
            btnServiceLineActivities = new Tortara.Framework.Controls.NButton();
            grpMode = new Tortara.Framework.Controls.NGroupBox();
            grpBatchInfo = new Tortara.Framework.Controls.NGroupBox();
            panelBatchInfo = new Tortara.Framework.Controls.NPanel();
            lblEffectiveDate = new Tortara.Framework.Controls.NLabel();
            dteEffectiveDate = new Tortara.Framework.Controls.NJanusCalendar();
            txtCheckPayment = new Tortara.Framework.Controls.NSimpleTextBox();
            btnLoadStatus = new Tortara.Framework.Controls.NButton();
            lblMode = new Tortara.Framework.Controls.NLabel();
            btn835TransDetails = new Tortara.Framework.Controls.NButton();
            btn835Segments = new Tortara.Framework.Controls.NButton();
            pnlMain.SuspendLayout();
            grpApplyPayments.SuspendLayout();
            panelPayments.SuspendLayout();
            panelClaimsSearch.SuspendLayout();
            gbBatchOnly.SuspendLayout();
            panel835Exists.SuspendLayout();
            panelThirdPartySearch.SuspendLayout();
            panelPaymentMode.SuspendLayout();
            grpGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(grdMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(columnManagerRow1)).BeginInit();
            grpSearchCriteria.SuspendLayout();
            panel835Search.SuspendLayout();
            panelTotals.SuspendLayout();
            grpMode.SuspendLayout();
            grpBatchInfo.SuspendLayout();
            panelBatchInfo.SuspendLayout();
            SuspendLayout();
            // 
            // pnlLeftSizable
            // 
            pnlLeftSizable.Size = new System.Drawing.Size(1, 513);
            // 
            // pnlRightSizable
            // 
            pnlRightSizable.Size = new System.Drawing.Size(1, 513);
            // 
            // pnlMain
            // 
            pnlMain.Controls.Add(btnServiceLineActivities);
            pnlMain.Controls.Add(btn835Segments);
            pnlMain.Controls.Add(btn835TransDetails);
            pnlMain.Controls.Add(btnLoadStatus);
            pnlMain.Controls.Add(lblMode);
            pnlMain.Controls.Add(grpBatchInfo);
            pnlMain.Controls.Add(grpMode);
            pnlMain.Controls.Add(panelTotals);
            pnlMain.Controls.Add(btnSave);
            pnlMain.Controls.Add(grpApplyPayments);
            pnlMain.Controls.Add(btnClose);
            pnlMain.Controls.Add(grpGrid);
            pnlMain.Controls.Add(grpSearchCriteria);
            pnlMain.Size = new System.Drawing.Size(786, 513);
            // 
            // pnlBottomSizable
            // 
            pnlBottomSizable.Location = new System.Drawing.Point(0, 514);
            // 
            // grpApplyPayments
            // 
            grpApplyPayments.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            grpApplyPayments.AssociatedLabel = null;
            grpApplyPayments.CanGrowHorizontally = false;
            grpApplyPayments.CanGrowVertically = false;
            grpApplyPayments.Controls.Add(panelPayments);
            grpApplyPayments.FixedHeight = 0D;
            grpApplyPayments.FixedWidth = 0D;
            grpApplyPayments.HeightFactor = 1D;
            grpApplyPayments.Location = new System.Drawing.Point(3, 359);
            grpApplyPayments.Name = "grpApplyPayments";
            grpApplyPayments.Required = false;
            grpApplyPayments.Size = new System.Drawing.Size(778, 125);
            grpApplyPayments.TabIndex = 4;
            grpApplyPayments.TabStop = false;
            grpApplyPayments.Text = "Apply Payments, Discounts and/or Transfers";
            grpApplyPayments.WidthFactor = 1D;
            // 
            // panelPayments
            // 
            panelPayments.AssociatedLabel = null;
            panelPayments.BackColor = System.Drawing.Color.Transparent;
            panelPayments.CanGrowHorizontally = false;
            panelPayments.CanGrowVertically = false;
            panelPayments.Controls.Add(txtRemarksCode);
            panelPayments.Controls.Add(cboReasonCode);
            panelPayments.Controls.Add(cboGroupCode);
            panelPayments.Controls.Add(lblRemarksCode);
            panelPayments.Controls.Add(lblReasonCode);
            panelPayments.Controls.Add(lblGroupCode);
            panelPayments.Controls.Add(btnCancelAll);
            panelPayments.Controls.Add(lblTransferType);
            panelPayments.Controls.Add(cboTransferType);
            panelPayments.Controls.Add(lblDiscountType);
            panelPayments.Controls.Add(cboDiscountType);
            panelPayments.Controls.Add(ntxtTransfer);
            panelPayments.Controls.Add(lblTransfer);
            panelPayments.Controls.Add(btnApplyPayment);
            panelPayments.Controls.Add(btnCancelPayment);
            panelPayments.Controls.Add(txtCommentPayment);
            panelPayments.Controls.Add(lblCommentPayment);
            panelPayments.Controls.Add(ntxtDiscount);
            panelPayments.Controls.Add(lblDiscount);
            panelPayments.Controls.Add(ntxtPayment);
            panelPayments.Controls.Add(lblPayment);
            panelPayments.Dock = System.Windows.Forms.DockStyle.Bottom;
            panelPayments.FixedHeight = 0D;
            panelPayments.FixedWidth = 0D;
            panelPayments.HeightFactor = 1D;
            panelPayments.Location = new System.Drawing.Point(3, 7);
            panelPayments.Name = "panelPayments";
            panelPayments.Required = false;
            panelPayments.Size = new System.Drawing.Size(772, 115);
            panelPayments.TabIndex = 8;
            panelPayments.Text = "nNicePanel1";
            panelPayments.WidthFactor = 1D;
            // 
            // txtRemarksCode
            // 
            txtRemarksCode.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtRemarksCode.AssociatedLabel = lblRemarksCode;
            txtRemarksCode.HiddenText = "";
            txtRemarksCode.IsDirty = false;
            txtRemarksCode.Location = new System.Drawing.Point(532, 61);
            txtRemarksCode.MaxLength = 10;
            txtRemarksCode.Multiline = true;
            txtRemarksCode.Name = "txtRemarksCode";
            txtRemarksCode.Required = true;
            txtRemarksCode.ShowCutCopyPasteContextMenu = false;
            txtRemarksCode.Size = new System.Drawing.Size(119, 21);
            txtRemarksCode.TabIndex = 11;
            txtRemarksCode.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.AlphaNumericAndUDF;
            mainToolTip.SetToolTip(txtRemarksCode, "EDI835/EOB Remarks Code. ");
            txtRemarksCode.UnderlineYOffset = 0;
            // 
            // lblRemarksCode
            // 
            lblRemarksCode.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lblRemarksCode.AssociatedLabel = null;
            lblRemarksCode.AutoSize = true;
            lblRemarksCode.IsDataLabel = false;
            lblRemarksCode.Location = new System.Drawing.Point(451, 64);
            lblRemarksCode.Name = "lblRemarksCode";
            lblRemarksCode.Required = false;
            lblRemarksCode.Size = new System.Drawing.Size(83, 13);
            lblRemarksCode.TabIndex = 46;
            lblRemarksCode.Text = "Remarks Code: ";
            // 
            // cboReasonCode
            // 
            cboReasonCode.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            cboReasonCode.AssociatedLabel = lblReasonCode;
            cboReasonCode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cboReasonCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboReasonCode.IsDirty = false;
            cboReasonCode.Location = new System.Drawing.Point(320, 60);
            cboReasonCode.Name = "cboReasonCode";
            cboReasonCode.Required = false;
            cboReasonCode.Size = new System.Drawing.Size(119, 21);
            cboReasonCode.TabIndex = 10;
            mainToolTip.SetToolTip(cboReasonCode, "EDI835/EOB Reason Code");
            // 
            // lblReasonCode
            // 
            lblReasonCode.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lblReasonCode.AssociatedLabel = null;
            lblReasonCode.AutoSize = true;
            lblReasonCode.IsDataLabel = false;
            lblReasonCode.Location = new System.Drawing.Point(211, 61);
            lblReasonCode.Name = "lblReasonCode";
            lblReasonCode.Required = false;
            lblReasonCode.Size = new System.Drawing.Size(78, 13);
            lblReasonCode.TabIndex = 45;
            lblReasonCode.Text = "Reason Code: ";
            // 
            // cboGroupCode
            // 
            cboGroupCode.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            cboGroupCode.AssociatedLabel = lblGroupCode;
            cboGroupCode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cboGroupCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboGroupCode.IsDirty = false;
            cboGroupCode.Location = new System.Drawing.Point(80, 59);
            cboGroupCode.Name = "cboGroupCode";
            cboGroupCode.Required = false;
            cboGroupCode.Size = new System.Drawing.Size(119, 21);
            cboGroupCode.TabIndex = 9;
            mainToolTip.SetToolTip(cboGroupCode, "EDI835/EOB Group Code");
            // 
            // lblGroupCode
            // 
            lblGroupCode.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lblGroupCode.AssociatedLabel = null;
            lblGroupCode.AutoSize = true;
            lblGroupCode.IsDataLabel = false;
            lblGroupCode.Location = new System.Drawing.Point(7, 64);
            lblGroupCode.Name = "lblGroupCode";
            lblGroupCode.Required = false;
            lblGroupCode.Size = new System.Drawing.Size(70, 13);
            lblGroupCode.TabIndex = 44;
            lblGroupCode.Text = "Group Code: ";
            // 
            // btnCancelAll
            // 
            btnCancelAll.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnCancelAll.AssociatedLabel = null;
            btnCancelAll.AssociatedMenuName = null;
            btnCancelAll.AutoSize = true;
            btnCancelAll.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.CommandButton;
            btnCancelAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnCancelAll.Location = new System.Drawing.Point(670, 85);
            btnCancelAll.Name = "btnCancelAll";
            btnCancelAll.Required = false;
            btnCancelAll.Size = new System.Drawing.Size(98, 23);
            btnCancelAll.TabIndex = 8;
            btnCancelAll.Text = "&Cancel All";
            btnCancelAll.UseVisualStyleBackColor = true;
            btnCancelAll.Click += btnCancelAll_Click;
            // 
            // lblTransferType
            // 
            lblTransferType.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lblTransferType.AssociatedLabel = null;
            lblTransferType.AutoSize = true;
            lblTransferType.IsDataLabel = false;
            lblTransferType.Location = new System.Drawing.Point(451, 37);
            lblTransferType.Name = "lblTransferType";
            lblTransferType.Required = false;
            lblTransferType.Size = new System.Drawing.Size(79, 13);
            lblTransferType.TabIndex = 43;
            lblTransferType.Text = "Transfer Type: ";
            // 
            // cboTransferType
            // 
            cboTransferType.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            cboTransferType.AssociatedLabel = lblTransferType;
            cboTransferType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cboTransferType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboTransferType.IsDirty = false;
            cboTransferType.Location = new System.Drawing.Point(532, 34);
            cboTransferType.Name = "cboTransferType";
            cboTransferType.Required = false;
            cboTransferType.Size = new System.Drawing.Size(119, 21);
            cboTransferType.TabIndex = 5;
            // 
            // lblDiscountType
            // 
            lblDiscountType.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lblDiscountType.AssociatedLabel = null;
            lblDiscountType.AutoSize = true;
            lblDiscountType.IsDataLabel = false;
            lblDiscountType.Location = new System.Drawing.Point(211, 37);
            lblDiscountType.Name = "lblDiscountType";
            lblDiscountType.Required = false;
            lblDiscountType.Size = new System.Drawing.Size(87, 13);
            lblDiscountType.TabIndex = 41;
            lblDiscountType.Text = "Adj./Disc. Type: ";
            // 
            // cboDiscountType
            // 
            cboDiscountType.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            cboDiscountType.AssociatedLabel = lblDiscountType;
            cboDiscountType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cboDiscountType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboDiscountType.IsDirty = false;
            cboDiscountType.Location = new System.Drawing.Point(320, 34);
            cboDiscountType.Name = "cboDiscountType";
            cboDiscountType.Required = false;
            cboDiscountType.Size = new System.Drawing.Size(119, 21);
            cboDiscountType.TabIndex = 4;
            // 
            // ntxtTransfer
            // 
            ntxtTransfer.AllowNegative = true;
            ntxtTransfer.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            ntxtTransfer.AssociatedLabel = lblTransfer;
            ntxtTransfer.ForceDecimals = true;
            ntxtTransfer.HiddenText = "";
            ntxtTransfer.IsDirty = false;
            ntxtTransfer.Location = new System.Drawing.Point(532, 8);
            ntxtTransfer.MaxValue = 2147483647D;
            ntxtTransfer.MinValue = -2147483647D;
            ntxtTransfer.Name = "ntxtTransfer";
            ntxtTransfer.NumberOfDecimalDigits = 2;
            ntxtTransfer.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Decimal;
            ntxtTransfer.Required = true;
            ntxtTransfer.ShowCutCopyPasteContextMenu = false;
            ntxtTransfer.Size = new System.Drawing.Size(119, 21);
            ntxtTransfer.TabIndex = 2;
            mainToolTip.SetToolTip(ntxtTransfer, "Amount to transfer from claim or third-party balance to patient balance");
            ntxtTransfer.UnderlineYOffset = 0;
            ntxtTransfer.GotFocus += ntxtTransfer_GotFocus;
            ntxtTransfer.KeyUp += ntxt_KeyUp;
            ntxtTransfer.Leave += ntxtTransfer_Leave;
            // 
            // lblTransfer
            // 
            lblTransfer.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lblTransfer.AssociatedLabel = null;
            lblTransfer.AutoSize = true;
            lblTransfer.IsDataLabel = false;
            lblTransfer.Location = new System.Drawing.Point(451, 11);
            lblTransfer.Name = "lblTransfer";
            lblTransfer.Required = false;
            lblTransfer.Size = new System.Drawing.Size(49, 13);
            lblTransfer.TabIndex = 31;
            lblTransfer.Text = "Transfer:";
            // 
            // btnApplyPayment
            // 
            btnApplyPayment.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnApplyPayment.AssociatedLabel = null;
            btnApplyPayment.AssociatedMenuName = null;
            btnApplyPayment.AutoSize = true;
            btnApplyPayment.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.CommandButton;
            btnApplyPayment.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnApplyPayment.Location = new System.Drawing.Point(670, 33);
            btnApplyPayment.Name = "btnApplyPayment";
            btnApplyPayment.Required = false;
            btnApplyPayment.Size = new System.Drawing.Size(98, 23);
            btnApplyPayment.TabIndex = 6;
            btnApplyPayment.Text = "&Apply";
            btnApplyPayment.UseVisualStyleBackColor = true;
            btnApplyPayment.Click += btnApplyPayment_Click;
            // 
            // btnCancelPayment
            // 
            btnCancelPayment.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnCancelPayment.AssociatedLabel = null;
            btnCancelPayment.AssociatedMenuName = null;
            btnCancelPayment.AutoSize = true;
            btnCancelPayment.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.CommandButton;
            btnCancelPayment.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnCancelPayment.Location = new System.Drawing.Point(670, 59);
            btnCancelPayment.Name = "btnCancelPayment";
            btnCancelPayment.Required = false;
            btnCancelPayment.Size = new System.Drawing.Size(98, 23);
            btnCancelPayment.TabIndex = 7;
            btnCancelPayment.Text = "&Cancel";
            btnCancelPayment.UseVisualStyleBackColor = true;
            btnCancelPayment.Click += btnDeletePayment_Click;
            // 
            // txtCommentPayment
            // 
            txtCommentPayment.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtCommentPayment.AssociatedLabel = lblCommentPayment;
            txtCommentPayment.HiddenText = "";
            txtCommentPayment.IsDirty = false;
            txtCommentPayment.Location = new System.Drawing.Point(94, 87);
            txtCommentPayment.Multiline = true;
            txtCommentPayment.Name = "txtCommentPayment";
            txtCommentPayment.Required = true;
            txtCommentPayment.ShowCutCopyPasteContextMenu = false;
            txtCommentPayment.Size = new System.Drawing.Size(557, 21);
            txtCommentPayment.TabIndex = 3;
            txtCommentPayment.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.AlphaNumericAndUDF;
            txtCommentPayment.UnderlineYOffset = 0;
            txtCommentPayment.GotFocus += txtCommentPayment_GotFocus;
            txtCommentPayment.KeyUp += ntxt_KeyUp;
            // 
            // lblCommentPayment
            // 
            lblCommentPayment.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lblCommentPayment.AssociatedLabel = null;
            lblCommentPayment.AutoSize = true;
            lblCommentPayment.IsDataLabel = false;
            lblCommentPayment.Location = new System.Drawing.Point(7, 90);
            lblCommentPayment.Name = "lblCommentPayment";
            lblCommentPayment.Required = false;
            lblCommentPayment.Size = new System.Drawing.Size(54, 13);
            lblCommentPayment.TabIndex = 29;
            lblCommentPayment.Text = "Comment:";
            // 
            // ntxtDiscount
            // 
            ntxtDiscount.AllowNegative = true;
            ntxtDiscount.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            ntxtDiscount.AssociatedLabel = lblDiscount;
            ntxtDiscount.ForceDecimals = true;
            ntxtDiscount.HiddenText = "";
            ntxtDiscount.IsDirty = false;
            ntxtDiscount.Location = new System.Drawing.Point(320, 8);
            ntxtDiscount.MaxValue = 2147483647D;
            ntxtDiscount.MinValue = -100000D;
            ntxtDiscount.Name = "ntxtDiscount";
            ntxtDiscount.NumberOfDecimalDigits = 2;
            ntxtDiscount.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Decimal;
            ntxtDiscount.Required = true;
            ntxtDiscount.ShowCutCopyPasteContextMenu = false;
            ntxtDiscount.Size = new System.Drawing.Size(119, 21);
            ntxtDiscount.TabIndex = 1;
            mainToolTip.SetToolTip(ntxtDiscount, "Amount to write-off claim or third-party balance");
            ntxtDiscount.UnderlineYOffset = 0;
            ntxtDiscount.GotFocus += ntxtDiscount_GotFocus;
            ntxtDiscount.KeyUp += ntxt_KeyUp;
            ntxtDiscount.Leave += ntxtDiscount_Leave;
            // 
            // lblDiscount
            // 
            lblDiscount.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lblDiscount.AssociatedLabel = null;
            lblDiscount.AutoSize = true;
            lblDiscount.IsDataLabel = false;
            lblDiscount.Location = new System.Drawing.Point(211, 11);
            lblDiscount.Name = "lblDiscount";
            lblDiscount.Required = false;
            lblDiscount.Size = new System.Drawing.Size(109, 13);
            lblDiscount.TabIndex = 23;
            lblDiscount.Text = "Adjustment/Discount:";
            // 
            // ntxtPayment
            // 
            ntxtPayment.AllowNegative = true;
            ntxtPayment.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            ntxtPayment.AssociatedLabel = lblPayment;
            ntxtPayment.ForceDecimals = true;
            ntxtPayment.HiddenText = "";
            ntxtPayment.IsDirty = false;
            ntxtPayment.Location = new System.Drawing.Point(80, 8);
            ntxtPayment.MaxValue = 2147483647D;
            ntxtPayment.MinValue = -2147483647D;
            ntxtPayment.Name = "ntxtPayment";
            ntxtPayment.NumberOfDecimalDigits = 2;
            ntxtPayment.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Decimal;
            ntxtPayment.Required = true;
            ntxtPayment.ShowCutCopyPasteContextMenu = false;
            ntxtPayment.Size = new System.Drawing.Size(116, 21);
            ntxtPayment.TabIndex = 0;
            mainToolTip.SetToolTip(ntxtPayment, "Amount to be applied to claim or third-party balance as payment");
            ntxtPayment.UnderlineYOffset = 0;
            ntxtPayment.TextChanged += ntxtPayment_TextChanged;
            ntxtPayment.GotFocus += ntxtPayment_GotFocus;
            ntxtPayment.KeyUp += ntxt_KeyUp;
            ntxtPayment.Leave += ntxtPayment_Leave;
            // 
            // lblPayment
            // 
            lblPayment.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lblPayment.AssociatedLabel = null;
            lblPayment.AutoSize = true;
            lblPayment.IsDataLabel = false;
            lblPayment.Location = new System.Drawing.Point(7, 11);
            lblPayment.Name = "lblPayment";
            lblPayment.Required = false;
            lblPayment.Size = new System.Drawing.Size(54, 13);
            lblPayment.TabIndex = 17;
            lblPayment.Text = "Payment: ";
            // 
            // ntxtCheckAmountPayment
            // 
            ntxtCheckAmountPayment.AllowNegative = false;
            ntxtCheckAmountPayment.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            ntxtCheckAmountPayment.AssociatedLabel = lblCheckAmountPayment;
            ntxtCheckAmountPayment.ForceDecimals = true;
            ntxtCheckAmountPayment.HiddenText = "";
            ntxtCheckAmountPayment.IsDirty = false;
            ntxtCheckAmountPayment.Location = new System.Drawing.Point(418, 4);
            ntxtCheckAmountPayment.MaxValue = 2147483647D;
            ntxtCheckAmountPayment.MinValue = 0D;
            ntxtCheckAmountPayment.Name = "ntxtCheckAmountPayment";
            ntxtCheckAmountPayment.NumberOfDecimalDigits = 2;
            ntxtCheckAmountPayment.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Decimal;
            ntxtCheckAmountPayment.Required = true;
            ntxtCheckAmountPayment.ShowCutCopyPasteContextMenu = false;
            ntxtCheckAmountPayment.Size = new System.Drawing.Size(80, 21);
            ntxtCheckAmountPayment.TabIndex = 2;
            ntxtCheckAmountPayment.UnderlineYOffset = 0;
            ntxtCheckAmountPayment.GotFocus += ntxtCheckAmountPayment_GotFocus;
            ntxtCheckAmountPayment.KeyUp += ntxt_KeyUp;
            ntxtCheckAmountPayment.Leave += ntxtCheckAmountPayment_Leave;
            // 
            // lblCheckAmountPayment
            // 
            lblCheckAmountPayment.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lblCheckAmountPayment.AssociatedLabel = null;
            lblCheckAmountPayment.AutoSize = true;
            lblCheckAmountPayment.IsDataLabel = false;
            lblCheckAmountPayment.Location = new System.Drawing.Point(337, 7);
            lblCheckAmountPayment.Name = "lblCheckAmountPayment";
            lblCheckAmountPayment.Required = false;
            lblCheckAmountPayment.Size = new System.Drawing.Size(80, 13);
            lblCheckAmountPayment.TabIndex = 27;
            lblCheckAmountPayment.Text = "Check Amount:";
            // 
            // lblCheckPayment
            // 
            lblCheckPayment.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lblCheckPayment.AssociatedLabel = null;
            lblCheckPayment.AutoSize = true;
            lblCheckPayment.IsDataLabel = false;
            lblCheckPayment.Location = new System.Drawing.Point(171, 7);
            lblCheckPayment.Name = "lblCheckPayment";
            lblCheckPayment.Required = false;
            lblCheckPayment.Size = new System.Drawing.Size(81, 13);
            lblCheckPayment.TabIndex = 25;
            lblCheckPayment.Text = "Check Number:";
            // 
            // txtBatchPayment
            // 
            txtBatchPayment.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtBatchPayment.AssociatedLabel = lblBatchPayment;
            txtBatchPayment.HiddenText = "";
            txtBatchPayment.IsDirty = false;
            txtBatchPayment.Location = new System.Drawing.Point(89, 4);
            txtBatchPayment.Name = "txtBatchPayment";
            txtBatchPayment.Required = true;
            txtBatchPayment.ShowCutCopyPasteContextMenu = false;
            txtBatchPayment.Size = new System.Drawing.Size(80, 21);
            txtBatchPayment.TabIndex = 0;
            txtBatchPayment.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.AlphaNumericAndUDF;
            txtBatchPayment.UnderlineYOffset = 0;
            txtBatchPayment.GotFocus += txtBatchPayment_GotFocus;
            txtBatchPayment.KeyUp += ntxt_KeyUp;
            // 
            // lblBatchPayment
            // 
            lblBatchPayment.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lblBatchPayment.AssociatedLabel = null;
            lblBatchPayment.AutoSize = true;
            lblBatchPayment.IsDataLabel = false;
            lblBatchPayment.Location = new System.Drawing.Point(9, 7);
            lblBatchPayment.Name = "lblBatchPayment";
            lblBatchPayment.Required = false;
            lblBatchPayment.Size = new System.Drawing.Size(78, 13);
            lblBatchPayment.TabIndex = 15;
            lblBatchPayment.Text = "Batch Number:";
            // 
            // panelClaimsSearch
            // 
            panelClaimsSearch.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            panelClaimsSearch.AssociatedLabel = null;
            panelClaimsSearch.BackColor = System.Drawing.Color.Transparent;
            panelClaimsSearch.CanGrowHorizontally = false;
            panelClaimsSearch.CanGrowVertically = false;
            panelClaimsSearch.Controls.Add(chkBatchOnly);
            panelClaimsSearch.Controls.Add(gbBatchOnly);
            panelClaimsSearch.Controls.Add(nTxtClaimIdSearch);
            panelClaimsSearch.Controls.Add(lblClaimId);
            panelClaimsSearch.Controls.Add(dteClaimsMinDate);
            panelClaimsSearch.Controls.Add(lblClaimsMinDate);
            panelClaimsSearch.Controls.Add(cboClaimsService);
            panelClaimsSearch.Controls.Add(lblClaimsService);
            panelClaimsSearch.Controls.Add(cboClaimsPayer);
            panelClaimsSearch.Controls.Add(lblClaimsBillingProvider);
            panelClaimsSearch.Controls.Add(cboClaimsRendering);
            panelClaimsSearch.Controls.Add(cboClaimsPatientSearch);
            panelClaimsSearch.Controls.Add(lblClaimsRendering);
            panelClaimsSearch.Controls.Add(lblClaimsPatient);
            panelClaimsSearch.Controls.Add(dteClaimsMaxDate);
            panelClaimsSearch.Controls.Add(lblClaimsMaxDate);
            panelClaimsSearch.FixedHeight = 0D;
            panelClaimsSearch.FixedWidth = 0D;
            panelClaimsSearch.HeightFactor = 1D;
            panelClaimsSearch.Location = new System.Drawing.Point(0, 0);
            panelClaimsSearch.Name = "panelClaimsSearch";
            panelClaimsSearch.Required = false;
            panelClaimsSearch.Size = new System.Drawing.Size(691, 92);
            panelClaimsSearch.TabIndex = 2;
            panelClaimsSearch.WidthFactor = 1D;
            // 
            // chkBatchOnly
            // 
            chkBatchOnly.AssociatedLabel = null;
            chkBatchOnly.AutoSize = true;
            chkBatchOnly.IsDirty = false;
            chkBatchOnly.Location = new System.Drawing.Point(485, 39);
            chkBatchOnly.Name = "chkBatchOnly";
            chkBatchOnly.Required = false;
            chkBatchOnly.Size = new System.Drawing.Size(15, 14);
            chkBatchOnly.TabIndex = 8;
            chkBatchOnly.UseVisualStyleBackColor = true;
            chkBatchOnly.CheckedChanged += chkBatchOnly_CheckedChanged;
            // 
            // gbBatchOnly
            // 
            gbBatchOnly.AssociatedLabel = null;
            gbBatchOnly.CanGrowHorizontally = false;
            gbBatchOnly.CanGrowVertically = false;
            gbBatchOnly.Controls.Add(lblBatchIDOnly);
            gbBatchOnly.Controls.Add(btnFindBatchID);
            gbBatchOnly.Controls.Add(cboBatchID);
            gbBatchOnly.FixedHeight = 0D;
            gbBatchOnly.FixedWidth = 0D;
            gbBatchOnly.HeightFactor = 1D;
            gbBatchOnly.Location = new System.Drawing.Point(481, 39);
            gbBatchOnly.Name = "gbBatchOnly";
            gbBatchOnly.Required = false;
            gbBatchOnly.Size = new System.Drawing.Size(206, 48);
            gbBatchOnly.TabIndex = 44;
            gbBatchOnly.TabStop = false;
            gbBatchOnly.WidthFactor = 1D;
            // 
            // lblBatchIDOnly
            // 
            lblBatchIDOnly.AssociatedLabel = null;
            lblBatchIDOnly.AutoSize = true;
            lblBatchIDOnly.BackColor = System.Drawing.Color.WhiteSmoke;
            lblBatchIDOnly.IsDataLabel = false;
            lblBatchIDOnly.Location = new System.Drawing.Point(21, 0);
            lblBatchIDOnly.Name = "lblBatchIDOnly";
            lblBatchIDOnly.Required = false;
            lblBatchIDOnly.Size = new System.Drawing.Size(124, 13);
            lblBatchIDOnly.TabIndex = 44;
            lblBatchIDOnly.Text = "Search by Batch ID Only";
            // 
            // btnFindBatchID
            // 
            btnFindBatchID.AssociatedLabel = null;
            btnFindBatchID.AssociatedMenuName = null;
            btnFindBatchID.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.CommandButton;
            btnFindBatchID.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnFindBatchID.Location = new System.Drawing.Point(176, 16);
            btnFindBatchID.Name = "btnFindBatchID";
            btnFindBatchID.Required = false;
            btnFindBatchID.Size = new System.Drawing.Size(23, 23);
            btnFindBatchID.TabIndex = 43;
            btnFindBatchID.Text = "...";
            btnFindBatchID.UseVisualStyleBackColor = true;
            btnFindBatchID.Click += btnFindBatchID_Click;
            // 
            // cboBatchID
            // 
            cboBatchID.AssociatedLabel = null;
            cboBatchID.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cboBatchID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboBatchID.FormattingEnabled = true;
            cboBatchID.IsDirty = false;
            cboBatchID.Location = new System.Drawing.Point(16, 18);
            cboBatchID.Name = "cboBatchID";
            cboBatchID.Required = false;
            cboBatchID.Size = new System.Drawing.Size(155, 21);
            cboBatchID.TabIndex = 40;
            // 
            // nTxtClaimIdSearch
            // 
            nTxtClaimIdSearch.AllowNegative = false;
            nTxtClaimIdSearch.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            nTxtClaimIdSearch.AssociatedLabel = null;
            nTxtClaimIdSearch.ForceDecimals = false;
            nTxtClaimIdSearch.HiddenText = "";
            nTxtClaimIdSearch.IsDirty = false;
            nTxtClaimIdSearch.Location = new System.Drawing.Point(80, 16);
            nTxtClaimIdSearch.MaxValue = 2147483647D;
            nTxtClaimIdSearch.MinValue = 0D;
            nTxtClaimIdSearch.Name = "nTxtClaimIdSearch";
            nTxtClaimIdSearch.NumberOfDecimalDigits = 2;
            nTxtClaimIdSearch.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.NonJustified;
            nTxtClaimIdSearch.Required = false;
            nTxtClaimIdSearch.ShowCutCopyPasteContextMenu = false;
            nTxtClaimIdSearch.Size = new System.Drawing.Size(164, 21);
            nTxtClaimIdSearch.TabIndex = 1;
            nTxtClaimIdSearch.UnderlineYOffset = 0;
            // 
            // lblClaimId
            // 
            lblClaimId.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lblClaimId.AssociatedLabel = null;
            lblClaimId.AutoSize = true;
            lblClaimId.IsDataLabel = false;
            lblClaimId.Location = new System.Drawing.Point(11, 19);
            lblClaimId.Name = "lblClaimId";
            lblClaimId.Required = false;
            lblClaimId.Size = new System.Drawing.Size(49, 13);
            lblClaimId.TabIndex = 38;
            lblClaimId.Text = "Claim ID:";
            // 
            // dteClaimsMinDate
            // 
            dteClaimsMinDate.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            dteClaimsMinDate.AssociatedLabel = lblClaimsMinDate;
            dteClaimsMinDate.BindableValue = new System.DateTime(2021, 8, 10, 0, 0, 0, 0);
            dteClaimsMinDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            dteClaimsMinDate.DropDownCalendar.Name = "";
            dteClaimsMinDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            dteClaimsMinDate.DropDownCalendar.TabIndex = 0;
            dteClaimsMinDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDownList;
            dteClaimsMinDate.IsDirty = false;
            dteClaimsMinDate.Location = new System.Drawing.Point(383, 12);
            dteClaimsMinDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            dteClaimsMinDate.Name = "dteClaimsMinDate";
            dteClaimsMinDate.Nullable = true;
            dteClaimsMinDate.Required = false;
            dteClaimsMinDate.ShowNullButton = true;
            dteClaimsMinDate.Size = new System.Drawing.Size(92, 20);
            dteClaimsMinDate.TabIndex = 4;
            dteClaimsMinDate.ValueChanged += dteClaimsMinDate_ValueChanged;
            // 
            // lblClaimsMinDate
            // 
            lblClaimsMinDate.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lblClaimsMinDate.AssociatedLabel = null;
            lblClaimsMinDate.AutoSize = true;
            lblClaimsMinDate.IsDataLabel = false;
            lblClaimsMinDate.Location = new System.Drawing.Point(308, 16);
            lblClaimsMinDate.Name = "lblClaimsMinDate";
            lblClaimsMinDate.Required = false;
            lblClaimsMinDate.Size = new System.Drawing.Size(72, 13);
            lblClaimsMinDate.TabIndex = 36;
            lblClaimsMinDate.Text = "Service From:";
            // 
            // cboClaimsService
            // 
            cboClaimsService.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            cboClaimsService.AssociatedLabel = lblClaimsService;
            cboClaimsService.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cboClaimsService.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboClaimsService.FormattingEnabled = true;
            cboClaimsService.IsDirty = false;
            cboClaimsService.Location = new System.Drawing.Point(311, 66);
            cboClaimsService.Name = "cboClaimsService";
            cboClaimsService.Required = false;
            cboClaimsService.Size = new System.Drawing.Size(164, 21);
            cboClaimsService.TabIndex = 7;
            // 
            // lblClaimsService
            // 
            lblClaimsService.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lblClaimsService.AssociatedLabel = null;
            lblClaimsService.AutoSize = true;
            lblClaimsService.IsDataLabel = false;
            lblClaimsService.Location = new System.Drawing.Point(253, 71);
            lblClaimsService.Name = "lblClaimsService";
            lblClaimsService.Required = false;
            lblClaimsService.Size = new System.Drawing.Size(46, 13);
            lblClaimsService.TabIndex = 34;
            lblClaimsService.Text = "Service:";
            // 
            // cboClaimsPayer
            // 
            cboClaimsPayer.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            cboClaimsPayer.AssociatedLabel = lblClaimsBillingProvider;
            cboClaimsPayer.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cboClaimsPayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboClaimsPayer.FormattingEnabled = true;
            cboClaimsPayer.IsDirty = false;
            cboClaimsPayer.Location = new System.Drawing.Point(311, 40);
            cboClaimsPayer.Name = "cboClaimsPayer";
            cboClaimsPayer.Required = false;
            cboClaimsPayer.Size = new System.Drawing.Size(164, 21);
            cboClaimsPayer.TabIndex = 6;
            cboClaimsPayer.SelectedIndexChanged += cboClaimsPayer_SelectedIndexChanged;
            // 
            // lblClaimsBillingProvider
            // 
            lblClaimsBillingProvider.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lblClaimsBillingProvider.AssociatedLabel = null;
            lblClaimsBillingProvider.AutoSize = true;
            lblClaimsBillingProvider.IsDataLabel = false;
            lblClaimsBillingProvider.Location = new System.Drawing.Point(253, 45);
            lblClaimsBillingProvider.Name = "lblClaimsBillingProvider";
            lblClaimsBillingProvider.Required = false;
            lblClaimsBillingProvider.Size = new System.Drawing.Size(40, 13);
            lblClaimsBillingProvider.TabIndex = 32;
            lblClaimsBillingProvider.Text = "Payer: ";
            // 
            // cboClaimsRendering
            // 
            cboClaimsRendering.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            cboClaimsRendering.AssociatedLabel = lblClaimsRendering;
            cboClaimsRendering.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cboClaimsRendering.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboClaimsRendering.IsDirty = false;
            cboClaimsRendering.Location = new System.Drawing.Point(80, 66);
            cboClaimsRendering.Name = "cboClaimsRendering";
            cboClaimsRendering.Required = false;
            cboClaimsRendering.Size = new System.Drawing.Size(164, 21);
            cboClaimsRendering.TabIndex = 3;
            // 
            // lblClaimsRendering
            // 
            lblClaimsRendering.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lblClaimsRendering.AssociatedLabel = null;
            lblClaimsRendering.AutoSize = true;
            lblClaimsRendering.IsDataLabel = false;
            lblClaimsRendering.Location = new System.Drawing.Point(11, 70);
            lblClaimsRendering.Name = "lblClaimsRendering";
            lblClaimsRendering.Required = false;
            lblClaimsRendering.Size = new System.Drawing.Size(59, 13);
            lblClaimsRendering.TabIndex = 31;
            lblClaimsRendering.Text = "Rendering:";
            // 
            // cboClaimsPatientSearch
            // 
            cboClaimsPatientSearch.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            cboClaimsPatientSearch.AssociatedLabel = lblClaimsPatient;
            cboClaimsPatientSearch.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            cboClaimsPatientSearch.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cboClaimsPatientSearch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboClaimsPatientSearch.FormattingEnabled = true;
            cboClaimsPatientSearch.IsDirty = false;
            cboClaimsPatientSearch.Location = new System.Drawing.Point(80, 41);
            cboClaimsPatientSearch.MaxDropDownItems = 10;
            cboClaimsPatientSearch.Name = "cboClaimsPatientSearch";
            cboClaimsPatientSearch.Required = false;
            cboClaimsPatientSearch.Size = new System.Drawing.Size(164, 21);
            cboClaimsPatientSearch.TabIndex = 2;
            // 
            // lblClaimsPatient
            // 
            lblClaimsPatient.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lblClaimsPatient.AssociatedLabel = null;
            lblClaimsPatient.AutoSize = true;
            lblClaimsPatient.IsDataLabel = false;
            lblClaimsPatient.Location = new System.Drawing.Point(11, 45);
            lblClaimsPatient.Name = "lblClaimsPatient";
            lblClaimsPatient.Required = false;
            lblClaimsPatient.Size = new System.Drawing.Size(57, 13);
            lblClaimsPatient.TabIndex = 30;
            lblClaimsPatient.Text = "Patient ID:";
            // 
            // dteClaimsMaxDate
            // 
            dteClaimsMaxDate.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            dteClaimsMaxDate.AssociatedLabel = lblClaimsMaxDate;
            dteClaimsMaxDate.BindableValue = new System.DateTime(2021, 8, 10, 0, 0, 0, 0);
            dteClaimsMaxDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            dteClaimsMaxDate.DropDownCalendar.Name = "";
            dteClaimsMaxDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            dteClaimsMaxDate.DropDownCalendar.TabIndex = 0;
            dteClaimsMaxDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDownList;
            dteClaimsMaxDate.IsDirty = false;
            dteClaimsMaxDate.Location = new System.Drawing.Point(561, 13);
            dteClaimsMaxDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            dteClaimsMaxDate.Name = "dteClaimsMaxDate";
            dteClaimsMaxDate.Nullable = true;
            dteClaimsMaxDate.Required = false;
            dteClaimsMaxDate.ShowNullButton = true;
            dteClaimsMaxDate.Size = new System.Drawing.Size(91, 20);
            dteClaimsMaxDate.TabIndex = 5;
            dteClaimsMaxDate.ValueChanged += dteClaimsMaxDate_ValueChanged;
            // 
            // lblClaimsMaxDate
            // 
            lblClaimsMaxDate.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lblClaimsMaxDate.AssociatedLabel = null;
            lblClaimsMaxDate.AutoSize = true;
            lblClaimsMaxDate.IsDataLabel = false;
            lblClaimsMaxDate.Location = new System.Drawing.Point(494, 16);
            lblClaimsMaxDate.Name = "lblClaimsMaxDate";
            lblClaimsMaxDate.Required = false;
            lblClaimsMaxDate.Size = new System.Drawing.Size(62, 13);
            lblClaimsMaxDate.TabIndex = 37;
            lblClaimsMaxDate.Text = "Service To:";
            // 
            // panel835Exists
            // 
            panel835Exists.AssociatedLabel = null;
            panel835Exists.BackColor = System.Drawing.Color.Transparent;
            panel835Exists.CanGrowHorizontally = false;
            panel835Exists.CanGrowVertically = false;
            panel835Exists.Controls.Add(btnTransactionInfoExists);
            panel835Exists.Controls.Add(btnManMatchingExisting);
            panel835Exists.Controls.Add(btnAdvMatchingExisting);
            panel835Exists.Controls.Add(dteToDate);
            panel835Exists.Controls.Add(dteFromDate);
            panel835Exists.Controls.Add(lblToDate);
            panel835Exists.Controls.Add(lblFromDate);
            panel835Exists.FixedHeight = 0D;
            panel835Exists.FixedWidth = 0D;
            panel835Exists.HeightFactor = 1D;
            panel835Exists.Location = new System.Drawing.Point(0, 0);
            panel835Exists.Name = "panel835Exists";
            panel835Exists.Required = false;
            panel835Exists.Size = new System.Drawing.Size(690, 91);
            panel835Exists.TabIndex = 36;
            panel835Exists.WidthFactor = 1D;
            // 
            // btnTransactionInfoExists
            // 
            btnTransactionInfoExists.AssociatedLabel = null;
            btnTransactionInfoExists.AssociatedMenuName = null;
            btnTransactionInfoExists.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.CommandButton;
            btnTransactionInfoExists.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnTransactionInfoExists.Location = new System.Drawing.Point(126, 62);
            btnTransactionInfoExists.Name = "btnTransactionInfoExists";
            btnTransactionInfoExists.Required = false;
            btnTransactionInfoExists.Size = new System.Drawing.Size(158, 23);
            btnTransactionInfoExists.TabIndex = 42;
            btnTransactionInfoExists.Text = "835 Transaction Information";
            btnTransactionInfoExists.UseVisualStyleBackColor = true;
            btnTransactionInfoExists.Click += btnTransactionInfoExists_Click;
            // 
            // btnManMatchingExisting
            // 
            btnManMatchingExisting.AssociatedLabel = null;
            btnManMatchingExisting.AssociatedMenuName = null;
            btnManMatchingExisting.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.CommandButton;
            btnManMatchingExisting.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnManMatchingExisting.Location = new System.Drawing.Point(402, 62);
            btnManMatchingExisting.Name = "btnManMatchingExisting";
            btnManMatchingExisting.Required = false;
            btnManMatchingExisting.Size = new System.Drawing.Size(106, 23);
            btnManMatchingExisting.TabIndex = 5;
            btnManMatchingExisting.Text = "Manual Matching";
            btnManMatchingExisting.UseVisualStyleBackColor = true;
            btnManMatchingExisting.Click += btnManMatchingExisting_Click;
            // 
            // btnAdvMatchingExisting
            // 
            btnAdvMatchingExisting.AssociatedLabel = null;
            btnAdvMatchingExisting.AssociatedMenuName = null;
            btnAdvMatchingExisting.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.CommandButton;
            btnAdvMatchingExisting.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnAdvMatchingExisting.Location = new System.Drawing.Point(287, 62);
            btnAdvMatchingExisting.Name = "btnAdvMatchingExisting";
            btnAdvMatchingExisting.Required = false;
            btnAdvMatchingExisting.Size = new System.Drawing.Size(112, 23);
            btnAdvMatchingExisting.TabIndex = 4;
            btnAdvMatchingExisting.Text = "Advanced Matching";
            btnAdvMatchingExisting.UseVisualStyleBackColor = true;
            btnAdvMatchingExisting.Click += btnAdvMatchingExisting_Click;
            // 
            // dteToDate
            // 
            dteToDate.AssociatedLabel = null;
            dteToDate.BindableValue = new System.DateTime(2014, 5, 1, 0, 0, 0, 0);
            dteToDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            dteToDate.DropDownCalendar.Name = "";
            dteToDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            dteToDate.DropDownCalendar.TabIndex = 0;
            dteToDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDownList;
            dteToDate.IsDirty = false;
            dteToDate.Location = new System.Drawing.Point(425, 27);
            dteToDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            dteToDate.Name = "dteToDate";
            dteToDate.Nullable = true;
            dteToDate.Required = false;
            dteToDate.Size = new System.Drawing.Size(83, 20);
            dteToDate.TabIndex = 3;
            dteToDate.Value = new System.DateTime(2014, 5, 1, 0, 0, 0, 0);
            // 
            // dteFromDate
            // 
            dteFromDate.AssociatedLabel = null;
            dteFromDate.BindableValue = new System.DateTime(2014, 5, 1, 0, 0, 0, 0);
            dteFromDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            dteFromDate.DropDownCalendar.Name = "";
            dteFromDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            dteFromDate.DropDownCalendar.TabIndex = 0;
            dteFromDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDownList;
            dteFromDate.IsDirty = false;
            dteFromDate.Location = new System.Drawing.Point(190, 27);
            dteFromDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            dteFromDate.Name = "dteFromDate";
            dteFromDate.Nullable = true;
            dteFromDate.Required = false;
            dteFromDate.Size = new System.Drawing.Size(83, 20);
            dteFromDate.TabIndex = 2;
            dteFromDate.Value = new System.DateTime(2014, 5, 1, 0, 0, 0, 0);
            // 
            // lblToDate
            // 
            lblToDate.AssociatedLabel = null;
            lblToDate.AutoSize = true;
            lblToDate.IsDataLabel = false;
            lblToDate.Location = new System.Drawing.Point(368, 30);
            lblToDate.Name = "lblToDate";
            lblToDate.Required = false;
            lblToDate.Size = new System.Drawing.Size(49, 13);
            lblToDate.TabIndex = 1;
            lblToDate.Text = "To Date:";
            // 
            // lblFromDate
            // 
            lblFromDate.AssociatedLabel = null;
            lblFromDate.AutoSize = true;
            lblFromDate.IsDataLabel = false;
            lblFromDate.Location = new System.Drawing.Point(123, 30);
            lblFromDate.Name = "lblFromDate";
            lblFromDate.Required = false;
            lblFromDate.Size = new System.Drawing.Size(59, 13);
            lblFromDate.TabIndex = 0;
            lblFromDate.Text = "From Date:";
            // 
            // panelThirdPartySearch
            // 
            panelThirdPartySearch.AssociatedLabel = null;
            panelThirdPartySearch.BackColor = System.Drawing.Color.Transparent;
            panelThirdPartySearch.CanGrowHorizontally = false;
            panelThirdPartySearch.CanGrowVertically = false;
            panelThirdPartySearch.Controls.Add(ntxtThirdPartyMaxBalance);
            panelThirdPartySearch.Controls.Add(lblThirdPartyMaxBalance);
            panelThirdPartySearch.Controls.Add(ntxtThirdPartyMinBalance);
            panelThirdPartySearch.Controls.Add(cboThirdPartyPatientSearch);
            panelThirdPartySearch.Controls.Add(lblThirdPartyMinBalance);
            panelThirdPartySearch.Controls.Add(lblThirdPartyPatient);
            panelThirdPartySearch.FixedHeight = 0D;
            panelThirdPartySearch.FixedWidth = 0D;
            panelThirdPartySearch.HeightFactor = 1D;
            panelThirdPartySearch.Location = new System.Drawing.Point(0, 0);
            panelThirdPartySearch.Name = "panelThirdPartySearch";
            panelThirdPartySearch.Required = false;
            panelThirdPartySearch.Size = new System.Drawing.Size(688, 88);
            panelThirdPartySearch.TabIndex = 0;
            panelThirdPartySearch.WidthFactor = 1D;
            // 
            // ntxtThirdPartyMaxBalance
            // 
            ntxtThirdPartyMaxBalance.AllowNegative = false;
            ntxtThirdPartyMaxBalance.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            ntxtThirdPartyMaxBalance.AssociatedLabel = lblThirdPartyMaxBalance;
            ntxtThirdPartyMaxBalance.ForceDecimals = true;
            ntxtThirdPartyMaxBalance.HiddenText = "";
            ntxtThirdPartyMaxBalance.IsDirty = false;
            ntxtThirdPartyMaxBalance.Location = new System.Drawing.Point(561, 36);
            ntxtThirdPartyMaxBalance.MaxValue = 2147483647D;
            ntxtThirdPartyMaxBalance.MinValue = 0D;
            ntxtThirdPartyMaxBalance.Name = "ntxtThirdPartyMaxBalance";
            ntxtThirdPartyMaxBalance.NumberOfDecimalDigits = 2;
            ntxtThirdPartyMaxBalance.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Decimal;
            ntxtThirdPartyMaxBalance.Required = false;
            ntxtThirdPartyMaxBalance.ShowCutCopyPasteContextMenu = false;
            ntxtThirdPartyMaxBalance.Size = new System.Drawing.Size(76, 19);
            ntxtThirdPartyMaxBalance.TabIndex = 3;
            ntxtThirdPartyMaxBalance.UnderlineYOffset = 0;
            // 
            // lblThirdPartyMaxBalance
            // 
            lblThirdPartyMaxBalance.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lblThirdPartyMaxBalance.AssociatedLabel = null;
            lblThirdPartyMaxBalance.AutoSize = true;
            lblThirdPartyMaxBalance.IsDataLabel = false;
            lblThirdPartyMaxBalance.Location = new System.Drawing.Point(459, 39);
            lblThirdPartyMaxBalance.Name = "lblThirdPartyMaxBalance";
            lblThirdPartyMaxBalance.Required = false;
            lblThirdPartyMaxBalance.Size = new System.Drawing.Size(96, 13);
            lblThirdPartyMaxBalance.TabIndex = 33;
            lblThirdPartyMaxBalance.Text = "Maximum Balance:";
            // 
            // ntxtThirdPartyMinBalance
            // 
            ntxtThirdPartyMinBalance.AllowNegative = false;
            ntxtThirdPartyMinBalance.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            ntxtThirdPartyMinBalance.AssociatedLabel = lblThirdPartyMinBalance;
            ntxtThirdPartyMinBalance.ForceDecimals = true;
            ntxtThirdPartyMinBalance.HiddenText = "";
            ntxtThirdPartyMinBalance.IsDirty = false;
            ntxtThirdPartyMinBalance.Location = new System.Drawing.Point(373, 36);
            ntxtThirdPartyMinBalance.MaxValue = 2147483647D;
            ntxtThirdPartyMinBalance.MinValue = 0D;
            ntxtThirdPartyMinBalance.Name = "ntxtThirdPartyMinBalance";
            ntxtThirdPartyMinBalance.NumberOfDecimalDigits = 2;
            ntxtThirdPartyMinBalance.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Decimal;
            ntxtThirdPartyMinBalance.Required = false;
            ntxtThirdPartyMinBalance.ShowCutCopyPasteContextMenu = false;
            ntxtThirdPartyMinBalance.Size = new System.Drawing.Size(60, 19);
            ntxtThirdPartyMinBalance.TabIndex = 2;
            ntxtThirdPartyMinBalance.UnderlineYOffset = 0;
            // 
            // lblThirdPartyMinBalance
            // 
            lblThirdPartyMinBalance.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lblThirdPartyMinBalance.AssociatedLabel = null;
            lblThirdPartyMinBalance.AutoSize = true;
            lblThirdPartyMinBalance.IsDataLabel = false;
            lblThirdPartyMinBalance.Location = new System.Drawing.Point(272, 39);
            lblThirdPartyMinBalance.Name = "lblThirdPartyMinBalance";
            lblThirdPartyMinBalance.Required = false;
            lblThirdPartyMinBalance.Size = new System.Drawing.Size(93, 13);
            lblThirdPartyMinBalance.TabIndex = 31;
            lblThirdPartyMinBalance.Text = "Minimum Balance:";
            // 
            // cboThirdPartyPatientSearch
            // 
            cboThirdPartyPatientSearch.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            cboThirdPartyPatientSearch.AssociatedLabel = lblThirdPartyPatient;
            cboThirdPartyPatientSearch.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            cboThirdPartyPatientSearch.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cboThirdPartyPatientSearch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboThirdPartyPatientSearch.FormattingEnabled = true;
            cboThirdPartyPatientSearch.IsDirty = false;
            cboThirdPartyPatientSearch.Location = new System.Drawing.Point(92, 34);
            cboThirdPartyPatientSearch.MaxDropDownItems = 10;
            cboThirdPartyPatientSearch.Name = "cboThirdPartyPatientSearch";
            cboThirdPartyPatientSearch.Required = false;
            cboThirdPartyPatientSearch.Size = new System.Drawing.Size(156, 21);
            cboThirdPartyPatientSearch.TabIndex = 1;
            // 
            // lblThirdPartyPatient
            // 
            lblThirdPartyPatient.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lblThirdPartyPatient.AssociatedLabel = null;
            lblThirdPartyPatient.AutoSize = true;
            lblThirdPartyPatient.IsDataLabel = false;
            lblThirdPartyPatient.Location = new System.Drawing.Point(10, 37);
            lblThirdPartyPatient.Name = "lblThirdPartyPatient";
            lblThirdPartyPatient.Required = false;
            lblThirdPartyPatient.Size = new System.Drawing.Size(57, 13);
            lblThirdPartyPatient.TabIndex = 30;
            lblThirdPartyPatient.Text = "Patient ID:";
            // 
            // panelPaymentMode
            // 
            panelPaymentMode.AssociatedLabel = null;
            panelPaymentMode.BackColor = System.Drawing.Color.Transparent;
            panelPaymentMode.CanGrowHorizontally = false;
            panelPaymentMode.CanGrowVertically = false;
            panelPaymentMode.Controls.Add(lblFillPayment);
            panelPaymentMode.Controls.Add(cboFillPayment);
            panelPaymentMode.Controls.Add(chkIncludePaid);
            panelPaymentMode.Controls.Add(lblPaymentMode);
            panelPaymentMode.Controls.Add(cboPaymentMode);
            panelPaymentMode.FixedHeight = 0D;
            panelPaymentMode.FixedWidth = 0D;
            panelPaymentMode.HeightFactor = 1D;
            panelPaymentMode.Location = new System.Drawing.Point(0, 10);
            panelPaymentMode.Name = "panelPaymentMode";
            panelPaymentMode.Required = false;
            panelPaymentMode.Size = new System.Drawing.Size(775, 32);
            panelPaymentMode.TabIndex = 0;
            panelPaymentMode.WidthFactor = 1D;
            // 
            // lblFillPayment
            // 
            lblFillPayment.AssociatedLabel = null;
            lblFillPayment.AutoSize = true;
            lblFillPayment.IsDataLabel = false;
            lblFillPayment.Location = new System.Drawing.Point(258, 8);
            lblFillPayment.Name = "lblFillPayment";
            lblFillPayment.Required = false;
            lblFillPayment.Size = new System.Drawing.Size(66, 13);
            lblFillPayment.TabIndex = 5;
            lblFillPayment.Text = "Fill Payment:";
            // 
            // cboFillPayment
            // 
            cboFillPayment.AssociatedLabel = lblFillPayment;
            cboFillPayment.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cboFillPayment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboFillPayment.FormattingEnabled = true;
            cboFillPayment.IsDirty = false;
            cboFillPayment.Location = new System.Drawing.Point(328, 6);
            cboFillPayment.Name = "cboFillPayment";
            cboFillPayment.Required = false;
            cboFillPayment.Size = new System.Drawing.Size(164, 21);
            cboFillPayment.TabIndex = 4;
            // 
            // chkIncludePaid
            // 
            chkIncludePaid.AssociatedLabel = null;
            chkIncludePaid.AutoSize = true;
            chkIncludePaid.IsDirty = false;
            chkIncludePaid.Location = new System.Drawing.Point(592, 8);
            chkIncludePaid.Name = "chkIncludePaid";
            chkIncludePaid.Required = false;
            chkIncludePaid.Size = new System.Drawing.Size(113, 17);
            chkIncludePaid.TabIndex = 3;
            chkIncludePaid.Text = "Include Paid Items";
            chkIncludePaid.UseVisualStyleBackColor = true;
            // 
            // lblPaymentMode
            // 
            lblPaymentMode.AssociatedLabel = null;
            lblPaymentMode.AutoSize = true;
            lblPaymentMode.IsDataLabel = false;
            lblPaymentMode.Location = new System.Drawing.Point(15, 8);
            lblPaymentMode.Name = "lblPaymentMode";
            lblPaymentMode.Required = false;
            lblPaymentMode.Size = new System.Drawing.Size(60, 13);
            lblPaymentMode.TabIndex = 1;
            lblPaymentMode.Text = "Load From:";
            // 
            // cboPaymentMode
            // 
            cboPaymentMode.AssociatedLabel = lblPaymentMode;
            cboPaymentMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cboPaymentMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboPaymentMode.FormattingEnabled = true;
            cboPaymentMode.IsDirty = false;
            cboPaymentMode.Location = new System.Drawing.Point(86, 6);
            cboPaymentMode.Name = "cboPaymentMode";
            cboPaymentMode.Required = false;
            cboPaymentMode.Size = new System.Drawing.Size(164, 21);
            cboPaymentMode.TabIndex = 1;
            cboPaymentMode.SelectedIndexChanged += cboPaymentMode_SelectedIndexChanged;
            // 
            // btnClose
            // 
            btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnClose.AssociatedLabel = null;
            btnClose.AssociatedMenuName = null;
            btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Exit;
            btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnClose.Location = new System.Drawing.Point(699, 485);
            btnClose.Name = "btnClose";
            btnClose.Required = false;
            btnClose.Size = new System.Drawing.Size(75, 23);
            btnClose.TabIndex = 1;
            btnClose.Text = "&Close";
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += btnClose_Click;
            // 
            // grpGrid
            // 
            grpGrid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            grpGrid.AssociatedLabel = null;
            grpGrid.CanGrowHorizontally = false;
            grpGrid.CanGrowVertically = true;
            grpGrid.Controls.Add(grdMain);
            grpGrid.FixedHeight = 0D;
            grpGrid.FixedWidth = 0D;
            grpGrid.HeightFactor = 1D;
            grpGrid.Location = new System.Drawing.Point(3, 194);
            grpGrid.Name = "grpGrid";
            grpGrid.Required = false;
            grpGrid.Size = new System.Drawing.Size(778, 127);
            grpGrid.TabIndex = 13;
            grpGrid.TabStop = false;
            grpGrid.Text = "Items";
            grpGrid.WidthFactor = 1D;
            // 
            // grdMain
            // 
            grdMain.AllowCellNavigation = false;
            grdMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            grdMain.DataRowTemplate = dataRowTemplate1;
            grdMain.Dock = System.Windows.Forms.DockStyle.Fill;
            grdMain.FixedColumnSplitter.Visible = false;
            grdMain.FixedHeaderRows.Add(columnManagerRow1);
            grdMain.FixedHeaderRows.Add(groupByRow1);
            grdMain.Location = new System.Drawing.Point(3, 16);
            grdMain.Name = "grdMain";
            grdMain.ReadOnly = true;
            grdMain.RowSelectorPane.Visible = false;
            grdMain.ScrollBars = Xceed.Grid.GridScrollBars.Vertical;
            grdMain.SelectionBackColor = System.Drawing.Color.SteelBlue;
            grdMain.SelectionMode = System.Windows.Forms.SelectionMode.One;
            grdMain.Size = new System.Drawing.Size(772, 108);
            grdMain.TabIndex = 0;
            grdMain.TabStop = false;
            grdMain.UIStyle = Xceed.UI.UIStyle.Office2007;
            // 
            // lblTotals
            // 
            lblTotals.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            lblTotals.AssociatedLabel = null;
            lblTotals.AutoSize = true;
            lblTotals.IsDataLabel = false;
            lblTotals.Location = new System.Drawing.Point(736, 0);
            lblTotals.Name = "lblTotals";
            lblTotals.Required = false;
            lblTotals.Size = new System.Drawing.Size(36, 13);
            lblTotals.TabIndex = 8;
            lblTotals.Text = "Totals";
            // 
            // btnSave
            // 
            btnSave.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            btnSave.AssociatedLabel = null;
            btnSave.AssociatedMenuName = null;
            btnSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.OKButton;
            btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnSave.Location = new System.Drawing.Point(621, 485);
            btnSave.Name = "btnSave";
            btnSave.Required = false;
            btnSave.Size = new System.Drawing.Size(75, 23);
            btnSave.TabIndex = 0;
            btnSave.Text = "&Save";
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += btnSave_Click;
            // 
            // grpSearchCriteria
            // 
            grpSearchCriteria.AssociatedLabel = null;
            grpSearchCriteria.CanGrowHorizontally = false;
            grpSearchCriteria.CanGrowVertically = false;
            grpSearchCriteria.Controls.Add(btnShowFull835);
            grpSearchCriteria.Controls.Add(panelClaimsSearch);
            grpSearchCriteria.Controls.Add(panel835Search);
            grpSearchCriteria.Controls.Add(panel835Exists);
            grpSearchCriteria.Controls.Add(panelThirdPartySearch);
            grpSearchCriteria.Controls.Add(btnClear);
            grpSearchCriteria.Controls.Add(btnSearch);
            grpSearchCriteria.FixedHeight = 0D;
            grpSearchCriteria.FixedWidth = 0D;
            grpSearchCriteria.HeightFactor = 1D;
            grpSearchCriteria.Location = new System.Drawing.Point(3, 56);
            grpSearchCriteria.Name = "grpSearchCriteria";
            grpSearchCriteria.Required = false;
            grpSearchCriteria.Size = new System.Drawing.Size(778, 95);
            grpSearchCriteria.TabIndex = 2;
            grpSearchCriteria.TabStop = false;
            grpSearchCriteria.Text = "Search Criteria";
            grpSearchCriteria.WidthFactor = 1D;
            // 
            // btnShowFull835
            // 
            btnShowFull835.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            btnShowFull835.AssociatedLabel = null;
            btnShowFull835.AssociatedMenuName = null;
            btnShowFull835.AutoSize = true;
            btnShowFull835.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.CommandButton;
            btnShowFull835.Enabled = false;
            btnShowFull835.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnShowFull835.Location = new System.Drawing.Point(691, 65);
            btnShowFull835.Name = "btnShowFull835";
            btnShowFull835.Required = false;
            btnShowFull835.Size = new System.Drawing.Size(85, 23);
            btnShowFull835.TabIndex = 37;
            btnShowFull835.Text = "Full 835 EDI";
            btnShowFull835.UseVisualStyleBackColor = true;
            btnShowFull835.Visible = false;
            btnShowFull835.Click += btnShowFull835_Click;
            // 
            // panel835Search
            // 
            panel835Search.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            panel835Search.AssociatedLabel = null;
            panel835Search.BackColor = System.Drawing.Color.Transparent;
            panel835Search.CanGrowHorizontally = false;
            panel835Search.CanGrowVertically = false;
            panel835Search.Controls.Add(btnTransactionInfoFile);
            panel835Search.Controls.Add(btnManMatching);
            panel835Search.Controls.Add(btnAdvMatching);
            panel835Search.Controls.Add(btnMigrate);
            panel835Search.Controls.Add(btnShow835);
            panel835Search.Controls.Add(btnDetails);
            panel835Search.Controls.Add(lblFilePathName);
            panel835Search.Controls.Add(btnBrowseFiles);
            panel835Search.Controls.Add(txtFilePath);
            panel835Search.Controls.Add(cboReceiverFormat);
            panel835Search.Controls.Add(lblReceiverFormat);
            panel835Search.FixedHeight = 0D;
            panel835Search.FixedWidth = 0D;
            panel835Search.HeightFactor = 1D;
            panel835Search.Location = new System.Drawing.Point(0, 0);
            panel835Search.Name = "panel835Search";
            panel835Search.Required = false;
            panel835Search.Size = new System.Drawing.Size(690, 92);
            panel835Search.TabIndex = 10;
            panel835Search.WidthFactor = 1D;
            // 
            // btnTransactionInfoFile
            // 
            btnTransactionInfoFile.AssociatedLabel = null;
            btnTransactionInfoFile.AssociatedMenuName = null;
            btnTransactionInfoFile.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.CommandButton;
            btnTransactionInfoFile.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnTransactionInfoFile.Location = new System.Drawing.Point(13, 69);
            btnTransactionInfoFile.Name = "btnTransactionInfoFile";
            btnTransactionInfoFile.Required = false;
            btnTransactionInfoFile.Size = new System.Drawing.Size(182, 23);
            btnTransactionInfoFile.TabIndex = 6;
            btnTransactionInfoFile.Text = "835 Transaction Information";
            btnTransactionInfoFile.UseVisualStyleBackColor = true;
            btnTransactionInfoFile.Click += btnTransactionInfoFile_Click;
            // 
            // btnManMatching
            // 
            btnManMatching.AssociatedLabel = null;
            btnManMatching.AssociatedMenuName = null;
            btnManMatching.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.CommandButton;
            btnManMatching.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnManMatching.Location = new System.Drawing.Point(309, 69);
            btnManMatching.Name = "btnManMatching";
            btnManMatching.Required = false;
            btnManMatching.Size = new System.Drawing.Size(92, 23);
            btnManMatching.TabIndex = 8;
            btnManMatching.Text = "Manual Matching";
            btnManMatching.UseVisualStyleBackColor = true;
            btnManMatching.Click += btnManMatching_Click;
            // 
            // btnAdvMatching
            // 
            btnAdvMatching.AssociatedLabel = null;
            btnAdvMatching.AssociatedMenuName = null;
            btnAdvMatching.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.CommandButton;
            btnAdvMatching.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnAdvMatching.Location = new System.Drawing.Point(198, 69);
            btnAdvMatching.Name = "btnAdvMatching";
            btnAdvMatching.Required = false;
            btnAdvMatching.Size = new System.Drawing.Size(108, 23);
            btnAdvMatching.TabIndex = 7;
            btnAdvMatching.Text = "Advanced Matching";
            btnAdvMatching.UseVisualStyleBackColor = true;
            btnAdvMatching.Click += btnAdvMatching_Click;
            // 
            // btnMigrate
            // 
            btnMigrate.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            btnMigrate.AssociatedLabel = null;
            btnMigrate.AssociatedMenuName = null;
            btnMigrate.AutoSize = true;
            btnMigrate.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.CommandButton;
            btnMigrate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnMigrate.Location = new System.Drawing.Point(404, 69);
            btnMigrate.Name = "btnMigrate";
            btnMigrate.Required = false;
            btnMigrate.Size = new System.Drawing.Size(271, 23);
            btnMigrate.TabIndex = 8;
            btnMigrate.Text = "Migrate Past 835 Data (for History and Reports)";
            btnMigrate.UseVisualStyleBackColor = true;
            btnMigrate.Click += btnMigrate_Click;
            // 
            // btnShow835
            // 
            btnShow835.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            btnShow835.AssociatedLabel = null;
            btnShow835.AssociatedMenuName = null;
            btnShow835.AutoSize = true;
            btnShow835.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.CommandButton;
            btnShow835.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnShow835.Location = new System.Drawing.Point(404, 43);
            btnShow835.Name = "btnShow835";
            btnShow835.Required = false;
            btnShow835.Size = new System.Drawing.Size(136, 23);
            btnShow835.TabIndex = 4;
            btnShow835.Text = "Show 835 EDI File";
            btnShow835.UseVisualStyleBackColor = true;
            btnShow835.Click += btnShow835_Click;
            // 
            // btnDetails
            // 
            btnDetails.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            btnDetails.AssociatedLabel = null;
            btnDetails.AssociatedMenuName = null;
            btnDetails.AutoSize = true;
            btnDetails.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.CommandButton;
            btnDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnDetails.Location = new System.Drawing.Point(543, 43);
            btnDetails.Name = "btnDetails";
            btnDetails.Required = false;
            btnDetails.Size = new System.Drawing.Size(132, 23);
            btnDetails.TabIndex = 5;
            btnDetails.Text = "Show 835 File Details";
            btnDetails.UseVisualStyleBackColor = true;
            btnDetails.Click += btnDetails_Click;
            // 
            // lblFilePathName
            // 
            lblFilePathName.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lblFilePathName.AssociatedLabel = null;
            lblFilePathName.AutoSize = true;
            lblFilePathName.IsDataLabel = false;
            lblFilePathName.Location = new System.Drawing.Point(10, 20);
            lblFilePathName.Name = "lblFilePathName";
            lblFilePathName.Required = false;
            lblFilePathName.Size = new System.Drawing.Size(90, 13);
            lblFilePathName.TabIndex = 30;
            lblFilePathName.Text = "835 File To Load:";
            // 
            // btnBrowseFiles
            // 
            btnBrowseFiles.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnBrowseFiles.AssociatedLabel = null;
            btnBrowseFiles.AssociatedMenuName = null;
            btnBrowseFiles.AutoSize = true;
            btnBrowseFiles.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.CommandButton;
            btnBrowseFiles.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnBrowseFiles.Location = new System.Drawing.Point(645, 17);
            btnBrowseFiles.Name = "btnBrowseFiles";
            btnBrowseFiles.Required = false;
            btnBrowseFiles.Size = new System.Drawing.Size(30, 22);
            btnBrowseFiles.TabIndex = 2;
            btnBrowseFiles.Text = "...";
            btnBrowseFiles.UseVisualStyleBackColor = true;
            btnBrowseFiles.Click += btnBrowseFiles_Click;
            // 
            // txtFilePath
            // 
            txtFilePath.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtFilePath.AssociatedLabel = lblCommentPayment;
            txtFilePath.HiddenText = "";
            txtFilePath.IsDirty = false;
            txtFilePath.Location = new System.Drawing.Point(106, 18);
            txtFilePath.Name = "txtFilePath";
            txtFilePath.Required = true;
            txtFilePath.ShowCutCopyPasteContextMenu = false;
            txtFilePath.Size = new System.Drawing.Size(536, 21);
            txtFilePath.TabIndex = 1;
            txtFilePath.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.AlphaNumericAndUDF;
            txtFilePath.UnderlineYOffset = 0;
            txtFilePath.WordWrap = false;
            // 
            // cboReceiverFormat
            // 
            cboReceiverFormat.AssociatedLabel = null;
            cboReceiverFormat.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cboReceiverFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboReceiverFormat.FormattingEnabled = true;
            cboReceiverFormat.IsDirty = false;
            cboReceiverFormat.Location = new System.Drawing.Point(106, 44);
            cboReceiverFormat.Name = "cboReceiverFormat";
            cboReceiverFormat.Required = false;
            cboReceiverFormat.Size = new System.Drawing.Size(294, 21);
            cboReceiverFormat.TabIndex = 3;
            // 
            // lblReceiverFormat
            // 
            lblReceiverFormat.AssociatedLabel = null;
            lblReceiverFormat.AutoSize = true;
            lblReceiverFormat.IsDataLabel = false;
            lblReceiverFormat.Location = new System.Drawing.Point(10, 48);
            lblReceiverFormat.Name = "lblReceiverFormat";
            lblReceiverFormat.Required = false;
            lblReceiverFormat.Size = new System.Drawing.Size(88, 13);
            lblReceiverFormat.TabIndex = 35;
            lblReceiverFormat.Text = "Receiver Format:";
            // 
            // btnClear
            // 
            btnClear.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            btnClear.AssociatedLabel = null;
            btnClear.AssociatedMenuName = null;
            btnClear.AutoSize = true;
            btnClear.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.CommandButton;
            btnClear.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnClear.Location = new System.Drawing.Point(691, 40);
            btnClear.Name = "btnClear";
            btnClear.Required = false;
            btnClear.Size = new System.Drawing.Size(85, 23);
            btnClear.TabIndex = 10;
            btnClear.Text = "Clear";
            btnClear.UseVisualStyleBackColor = true;
            btnClear.Click += btnClear_Click;
            // 
            // btnSearch
            // 
            btnSearch.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            btnSearch.AssociatedLabel = null;
            btnSearch.AssociatedMenuName = null;
            btnSearch.AutoSize = true;
            btnSearch.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.CommandButton;
            btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnSearch.Location = new System.Drawing.Point(691, 15);
            btnSearch.Name = "btnSearch";
            btnSearch.Required = false;
            btnSearch.Size = new System.Drawing.Size(85, 23);
            btnSearch.TabIndex = 9;
            btnSearch.Text = "Search";
            btnSearch.UseVisualStyleBackColor = true;
            btnSearch.Click += btnSearch_Click;
            // 
            // panelTotals
            // 
            panelTotals.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            panelTotals.AssociatedLabel = null;
            panelTotals.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            panelTotals.BackColor = System.Drawing.Color.Transparent;
            panelTotals.CanGrowHorizontally = false;
            panelTotals.CanGrowVertically = false;
            panelTotals.Controls.Add(lblPatientTotals);
            panelTotals.Controls.Add(lblTotals);
            panelTotals.FixedHeight = 0D;
            panelTotals.FixedWidth = 0D;
            panelTotals.HeightFactor = 1D;
            panelTotals.Location = new System.Drawing.Point(3, 324);
            panelTotals.Name = "panelTotals";
            panelTotals.Required = false;
            panelTotals.Size = new System.Drawing.Size(778, 35);
            panelTotals.TabIndex = 30;
            panelTotals.Text = "nNicePanel1";
            panelTotals.WidthFactor = 1D;
            // 
            // lblPatientTotals
            // 
            lblPatientTotals.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            lblPatientTotals.AssociatedLabel = null;
            lblPatientTotals.AutoSize = true;
            lblPatientTotals.IsDataLabel = false;
            lblPatientTotals.Location = new System.Drawing.Point(700, 19);
            lblPatientTotals.Name = "lblPatientTotals";
            lblPatientTotals.Required = false;
            lblPatientTotals.Size = new System.Drawing.Size(72, 13);
            lblPatientTotals.TabIndex = 9;
            lblPatientTotals.Text = "Patient Totals";
            // 
            // btnServiceLineActivities
            // 
            btnServiceLineActivities.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            btnServiceLineActivities.AssociatedLabel = null;
            btnServiceLineActivities.AssociatedMenuName = null;
            btnServiceLineActivities.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.CommandButton;
            btnServiceLineActivities.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnServiceLineActivities.Location = new System.Drawing.Point(249, 485);
            btnServiceLineActivities.Name = "btnServiceLineActivities";
            btnServiceLineActivities.Required = false;
            btnServiceLineActivities.Size = new System.Drawing.Size(120, 23);
            btnServiceLineActivities.TabIndex = 10;
            btnServiceLineActivities.Text = "Service Line Activities";
            btnServiceLineActivities.UseVisualStyleBackColor = true;
            btnServiceLineActivities.Click += btnGridDetails_Click;
            // 
            // grpMode
            // 
            grpMode.AssociatedLabel = null;
            grpMode.CanGrowHorizontally = false;
            grpMode.CanGrowVertically = false;
            grpMode.Controls.Add(panelPaymentMode);
            grpMode.FixedHeight = 0D;
            grpMode.FixedWidth = 0D;
            grpMode.HeightFactor = 1D;
            grpMode.Location = new System.Drawing.Point(3, 8);
            grpMode.Name = "grpMode";
            grpMode.Required = false;
            grpMode.Size = new System.Drawing.Size(778, 47);
            grpMode.TabIndex = 0;
            grpMode.TabStop = false;
            grpMode.Text = "Payment Mode";
            grpMode.WidthFactor = 1D;
            // 
            // grpBatchInfo
            // 
            grpBatchInfo.AssociatedLabel = null;
            grpBatchInfo.CanGrowHorizontally = false;
            grpBatchInfo.CanGrowVertically = false;
            grpBatchInfo.Controls.Add(panelBatchInfo);
            grpBatchInfo.FixedHeight = 0D;
            grpBatchInfo.FixedWidth = 0D;
            grpBatchInfo.HeightFactor = 1D;
            grpBatchInfo.Location = new System.Drawing.Point(3, 153);
            grpBatchInfo.Name = "grpBatchInfo";
            grpBatchInfo.Required = false;
            grpBatchInfo.Size = new System.Drawing.Size(680, 40);
            grpBatchInfo.TabIndex = 3;
            grpBatchInfo.TabStop = false;
            grpBatchInfo.Text = "Batch Information";
            grpBatchInfo.WidthFactor = 1D;
            // 
            // panelBatchInfo
            // 
            panelBatchInfo.AssociatedLabel = null;
            panelBatchInfo.BackColor = System.Drawing.Color.Transparent;
            panelBatchInfo.CanGrowHorizontally = false;
            panelBatchInfo.CanGrowVertically = false;
            panelBatchInfo.Controls.Add(lblEffectiveDate);
            panelBatchInfo.Controls.Add(dteEffectiveDate);
            panelBatchInfo.Controls.Add(txtCheckPayment);
            panelBatchInfo.Controls.Add(lblBatchPayment);
            panelBatchInfo.Controls.Add(lblCheckAmountPayment);
            panelBatchInfo.Controls.Add(lblCheckPayment);
            panelBatchInfo.Controls.Add(txtBatchPayment);
            panelBatchInfo.Controls.Add(ntxtCheckAmountPayment);
            panelBatchInfo.FixedHeight = 0D;
            panelBatchInfo.FixedWidth = 0D;
            panelBatchInfo.HeightFactor = 1D;
            panelBatchInfo.Location = new System.Drawing.Point(8, 11);
            panelBatchInfo.Name = "panelBatchInfo";
            panelBatchInfo.Required = false;
            panelBatchInfo.Size = new System.Drawing.Size(674, 27);
            panelBatchInfo.TabIndex = 0;
            panelBatchInfo.WidthFactor = 1D;
            // 
            // lblEffectiveDate
            // 
            lblEffectiveDate.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lblEffectiveDate.AssociatedLabel = null;
            lblEffectiveDate.AutoSize = true;
            lblEffectiveDate.IsDataLabel = false;
            lblEffectiveDate.Location = new System.Drawing.Point(506, 7);
            lblEffectiveDate.Name = "lblEffectiveDate";
            lblEffectiveDate.Required = false;
            lblEffectiveDate.Size = new System.Drawing.Size(78, 13);
            lblEffectiveDate.TabIndex = 38;
            lblEffectiveDate.Text = "Effective Date:";
            // 
            // dteEffectiveDate
            // 
            dteEffectiveDate.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            dteEffectiveDate.AssociatedLabel = lblClaimsMinDate;
            dteEffectiveDate.BindableValue = new System.DateTime(2015, 11, 17, 0, 0, 0, 0);
            dteEffectiveDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            dteEffectiveDate.DropDownCalendar.Name = "";
            dteEffectiveDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            dteEffectiveDate.DropDownCalendar.TabIndex = 0;
            dteEffectiveDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDownList;
            dteEffectiveDate.IsDirty = false;
            dteEffectiveDate.Location = new System.Drawing.Point(584, 4);
            dteEffectiveDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            dteEffectiveDate.Name = "dteEffectiveDate";
            dteEffectiveDate.Nullable = true;
            dteEffectiveDate.Required = false;
            dteEffectiveDate.ShowNullButton = true;
            dteEffectiveDate.Size = new System.Drawing.Size(83, 20);
            dteEffectiveDate.TabIndex = 28;
            dteEffectiveDate.Value = new System.DateTime(2015, 11, 17, 0, 0, 0, 0);
            // 
            // txtCheckPayment
            // 
            txtCheckPayment.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtCheckPayment.AssociatedLabel = lblCheckPayment;
            txtCheckPayment.HiddenText = "";
            txtCheckPayment.IsDirty = false;
            txtCheckPayment.Location = new System.Drawing.Point(254, 4);
            txtCheckPayment.Name = "txtCheckPayment";
            txtCheckPayment.Required = true;
            txtCheckPayment.ShowCutCopyPasteContextMenu = false;
            txtCheckPayment.Size = new System.Drawing.Size(80, 21);
            txtCheckPayment.TabIndex = 1;
            txtCheckPayment.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.AlphaNumericAndUDF;
            txtCheckPayment.UnderlineYOffset = 0;
            txtCheckPayment.KeyUp += ntxt_KeyUp;
            // 
            // btnLoadStatus
            // 
            btnLoadStatus.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnLoadStatus.AssociatedLabel = null;
            btnLoadStatus.AssociatedMenuName = null;
            btnLoadStatus.AutoSize = true;
            btnLoadStatus.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.CommandButton;
            btnLoadStatus.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnLoadStatus.Location = new System.Drawing.Point(694, 166);
            btnLoadStatus.Name = "btnLoadStatus";
            btnLoadStatus.Required = false;
            btnLoadStatus.Size = new System.Drawing.Size(85, 23);
            btnLoadStatus.TabIndex = 34;
            btnLoadStatus.Text = "835 Status";
            btnLoadStatus.UseVisualStyleBackColor = true;
            btnLoadStatus.Click += btnLoadStatus_Click;
            // 
            // lblMode
            // 
            lblMode.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            lblMode.AssociatedLabel = null;
            lblMode.AutoSize = true;
            lblMode.Cursor = System.Windows.Forms.Cursors.Default;
            lblMode.ForeColor = System.Drawing.Color.Black;
            lblMode.IsDataLabel = false;
            lblMode.Location = new System.Drawing.Point(13, 490);
            lblMode.Name = "lblMode";
            lblMode.Required = false;
            lblMode.Size = new System.Drawing.Size(71, 13);
            lblMode.TabIndex = 33;
            lblMode.Text = "Search Mode";
            // 
            // btn835TransDetails
            // 
            btn835TransDetails.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            btn835TransDetails.AssociatedLabel = null;
            btn835TransDetails.AssociatedMenuName = null;
            btn835TransDetails.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.OKButton;
            btn835TransDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btn835TransDetails.Location = new System.Drawing.Point(497, 485);
            btn835TransDetails.Name = "btn835TransDetails";
            btn835TransDetails.Required = false;
            btn835TransDetails.Size = new System.Drawing.Size(120, 23);
            btn835TransDetails.TabIndex = 35;
            btn835TransDetails.Text = "Show 835 Trans Details";
            btn835TransDetails.UseVisualStyleBackColor = true;
            btn835TransDetails.Click += btn835TransDetails_Click;
            // 
            // btn835Segments
            // 
            btn835Segments.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            btn835Segments.AssociatedLabel = null;
            btn835Segments.AssociatedMenuName = null;
            btn835Segments.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.OKButton;
            btn835Segments.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btn835Segments.Location = new System.Drawing.Point(373, 485);
            btn835Segments.Name = "btn835Segments";
            btn835Segments.Required = false;
            btn835Segments.Size = new System.Drawing.Size(120, 23);
            btn835Segments.TabIndex = 36;
            btn835Segments.Text = "Show 835 EDI Trans";
            btn835Segments.UseVisualStyleBackColor = true;
            btn835Segments.Click += btn835Segments_Click;
            // 
            // BillingBatchPayments
            // 
            Name = "BillingBatchPayments";
            Size = new System.Drawing.Size(788, 515);
            pnlMain.ResumeLayout(false);
            pnlMain.PerformLayout();
            grpApplyPayments.ResumeLayout(false);
            panelPayments.ResumeLayout(false);
            panelPayments.PerformLayout();
            panelClaimsSearch.ResumeLayout(false);
            panelClaimsSearch.PerformLayout();
            gbBatchOnly.ResumeLayout(false);
            gbBatchOnly.PerformLayout();
            panel835Exists.ResumeLayout(false);
            panel835Exists.PerformLayout();
            panelThirdPartySearch.ResumeLayout(false);
            panelThirdPartySearch.PerformLayout();
            panelPaymentMode.ResumeLayout(false);
            panelPaymentMode.PerformLayout();
            grpGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(grdMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(columnManagerRow1)).EndInit();
            grpSearchCriteria.ResumeLayout(false);
            grpSearchCriteria.PerformLayout();
            panel835Search.ResumeLayout(false);
            panel835Search.PerformLayout();
            panelTotals.ResumeLayout(false);
            panelTotals.PerformLayout();
            grpMode.ResumeLayout(false);
            grpBatchInfo.ResumeLayout(false);
            panelBatchInfo.ResumeLayout(false);
            panelBatchInfo.PerformLayout();
            ResumeLayout(false);
        }
    }
}
