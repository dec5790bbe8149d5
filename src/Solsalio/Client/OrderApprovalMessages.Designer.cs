namespace Solsalio.Client
{
	partial class OrderApprovalMessage
	{
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrderApprovalMessage));
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
			this.cboOrder = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
			this.cboStatus = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.txtPatientID = new System.Windows.Forms.ToolStripTextBox();
			this.toolStripLabel4 = new System.Windows.Forms.ToolStripLabel();
			this.toolStripLabel5 = new System.Windows.Forms.ToolStripLabel();
			this.nPanel1 = new Tortara.Framework.Controls.NPanel();
			this.toolStrip2 = new System.Windows.Forms.ToolStrip();
			this.tsbtn1 = new Tortara.Framework.Controls.NToolStripButton(this.components);
			this.tsbtn2 = new Tortara.Framework.Controls.NToolStripButton(this.components);
			this.tsbtnDelete = new Tortara.Framework.Controls.NToolStripButton(this.components);
			this.tsbtnCancel = new Tortara.Framework.Controls.NToolStripButton(this.components);
			this.tsbtnEdit = new Tortara.Framework.Controls.NToolStripButton(this.components);
			this.btnPrint = new Tortara.Framework.Controls.NToolStripButton(this.components);
			this.btnPrintApproved = new Tortara.Framework.Controls.NToolStripButton(this.components);
			this.btnDoseHistory = new Tortara.Framework.Controls.NToolStripButton(this.components);
			this.tsbtnOrderHx = new Tortara.Framework.Controls.NToolStripButton(this.components);
			this.grdDetails = new Tortara.Framework.Controls.NGrid();
			this.dataRowTemplate1 = new Xceed.Grid.DataRow();
			this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
			this.tabDetails = new Tortara.Framework.Controls.NTabControl();
			this.tabSpecialTakeouts = new System.Windows.Forms.TabPage();
			this.dteProcessDate = new Tortara.Framework.Controls.NJanusCalendar();
			this.txtReturnDate = new Tortara.Framework.Controls.NLabel();
			this.txtSpecialTakeouts = new Tortara.Framework.Controls.NNumericTextBox();
			this.lblSpecialTakeouts = new Tortara.Framework.Controls.NLabel();
			this.txtTotalTakeouts = new Tortara.Framework.Controls.NNumericTextBox();
			this.lblTotalTakeouts = new Tortara.Framework.Controls.NLabel();
			this.txtVerification = new Tortara.Framework.Controls.NSimpleTextBox();
			this.lblVerification = new Tortara.Framework.Controls.NLabel();
			this.lblReturnDate = new Tortara.Framework.Controls.NLabel();
			this.lblProcessOn = new Tortara.Framework.Controls.NLabel();
			this.tabDoseTypeChange = new System.Windows.Forms.TabPage();
			this.dteDoseTypeProcessDate = new Tortara.Framework.Controls.NJanusCalendar();
			this.cboNewDoseType = new Tortara.Framework.Controls.NStandardCombo();
			this.cboNewDrugType = new Tortara.Framework.Controls.NStandardCombo();
			this.lblNewDoseType = new Tortara.Framework.Controls.NLabel();
			this.lblNewDrugType = new Tortara.Framework.Controls.NLabel();
			this.lblDoseTypeDate = new Tortara.Framework.Controls.NLabel();
			this.txtCurrentDoseType = new Tortara.Framework.Controls.NLabel();
			this.lblCurrentDoseType = new Tortara.Framework.Controls.NLabel();
			this.txtCurrentDrugType = new Tortara.Framework.Controls.NLabel();
			this.lblCurrentDrugType = new Tortara.Framework.Controls.NLabel();
			this.tabPhaseChange = new System.Windows.Forms.TabPage();
			this.dtePhaseChangeProcessDate = new Tortara.Framework.Controls.NJanusCalendar();
			this.grpDoseFrequency = new Tortara.Framework.Controls.NGroupBox();
			this.lblDoseDays = new Tortara.Framework.Controls.NLabel();
			this.txtDoseFrequency = new Tortara.Framework.Controls.NNumericTextBox();
			this.lblDoseFrequency = new Tortara.Framework.Controls.NLabel();
			this.grpBiWeeklyDose = new Tortara.Framework.Controls.NGroupBox();
			this.lblScheduleType = new Tortara.Framework.Controls.NLabel();
			this.cboScheduleType = new Tortara.Framework.Controls.NStandardCombo();
			this.grpDays = new Tortara.Framework.Controls.NGroupBox();
			this.cboSaturday = new Tortara.Framework.Controls.NStandardCombo();
			this.cboFriday = new Tortara.Framework.Controls.NStandardCombo();
			this.cboThursday = new Tortara.Framework.Controls.NStandardCombo();
			this.cboWednesday = new Tortara.Framework.Controls.NStandardCombo();
			this.cboTuesday = new Tortara.Framework.Controls.NStandardCombo();
			this.cboMonday = new Tortara.Framework.Controls.NStandardCombo();
			this.cboSunday = new Tortara.Framework.Controls.NStandardCombo();
			this.chkSaturday = new Tortara.Framework.Controls.NCheckBox();
			this.chkFriday = new Tortara.Framework.Controls.NCheckBox();
			this.chkThursday = new Tortara.Framework.Controls.NCheckBox();
			this.chkWednesday = new Tortara.Framework.Controls.NCheckBox();
			this.chkTuesday = new Tortara.Framework.Controls.NCheckBox();
			this.chkMonday = new Tortara.Framework.Controls.NCheckBox();
			this.chkSunday = new Tortara.Framework.Controls.NCheckBox();
			this.grpPhase = new Tortara.Framework.Controls.NGroupBox();
			this.cboPhaseType = new Tortara.Framework.Controls.NStandardCombo();
			this.txtCurrentPhase = new Tortara.Framework.Controls.NLabel();
			this.lblNewPhase = new Tortara.Framework.Controls.NLabel();
			this.lblCurrentPhase = new Tortara.Framework.Controls.NLabel();
			this.lblPhaseChangeProcessDate = new Tortara.Framework.Controls.NLabel();
			this.tabTitrateDetox = new System.Windows.Forms.TabPage();
			this.dteTDProcessDate = new Tortara.Framework.Controls.NJanusCalendar();
			this.pnlForGrpChangeDoseBy = new Tortara.Framework.Controls.NPanel();
			this.grpChangeDoseBy = new Tortara.Framework.Controls.NGroupBox();
			this.optFixedPercentage = new Tortara.Framework.Controls.NRadioButton();
			this.optFixedAmount = new Tortara.Framework.Controls.NRadioButton();
			this.cboTitrateUpDownType = new Tortara.Framework.Controls.NStandardCombo();
			this.lblTDScheduleType = new Tortara.Framework.Controls.NLabel();
			this.grpIntervalSchedule = new Tortara.Framework.Controls.NGroupBox();
			this.lbldays = new Tortara.Framework.Controls.NLabel();
			this.txtFixedInterval = new Tortara.Framework.Controls.NNumericTextBox();
			this.lblDoseChageApply = new Tortara.Framework.Controls.NLabel();
			this.txtStopDoseAt4 = new Tortara.Framework.Controls.NNumericTextBox();
			this.txtStopDoseAt3 = new Tortara.Framework.Controls.NNumericTextBox();
			this.txtStopDoseAt2 = new Tortara.Framework.Controls.NNumericTextBox();
			this.txtStopDoseAt1 = new Tortara.Framework.Controls.NNumericTextBox();
			this.txtChangeBy4 = new Tortara.Framework.Controls.NNumericTextBox();
			this.txtChangeBy3 = new Tortara.Framework.Controls.NNumericTextBox();
			this.txtChangeBy2 = new Tortara.Framework.Controls.NNumericTextBox();
			this.txtChangeBy1 = new Tortara.Framework.Controls.NNumericTextBox();
			this.lblDoseStop = new Tortara.Framework.Controls.NLabel();
			this.lblChangeDose = new Tortara.Framework.Controls.NLabel();
			this.lblTD4 = new Tortara.Framework.Controls.NLabel();
			this.lblTD3 = new Tortara.Framework.Controls.NLabel();
			this.lblTD2 = new Tortara.Framework.Controls.NLabel();
			this.lblTD1 = new Tortara.Framework.Controls.NLabel();
			this.lblDoseNumber = new Tortara.Framework.Controls.NLabel();
			this.chkGenerateSchedule = new Tortara.Framework.Controls.NCheckBox();
			this.lblGenerateSchedule = new Tortara.Framework.Controls.NLabel();
			this.lblTDProcessOn = new Tortara.Framework.Controls.NLabel();
			this.tabDoseChange = new System.Windows.Forms.TabPage();
			this.grpDoseChange4 = new Tortara.Framework.Controls.NGroupBox();
			this.dteDC4ProcessDate = new Tortara.Framework.Controls.NJanusCalendar();
			this.txtDC4NewDose4 = new Tortara.Framework.Controls.NNumericTextBox();
			this.lblDC4NewDose = new Tortara.Framework.Controls.NLabel();
			this.lblDC44 = new Tortara.Framework.Controls.NLabel();
			this.lblDC43 = new Tortara.Framework.Controls.NLabel();
			this.lblDC42 = new Tortara.Framework.Controls.NLabel();
			this.lblDC41 = new Tortara.Framework.Controls.NLabel();
			this.lblDC4ProcessOn = new Tortara.Framework.Controls.NLabel();
			this.txtDC4NewDose2 = new Tortara.Framework.Controls.NNumericTextBox();
			this.txtDC4NewDose1 = new Tortara.Framework.Controls.NNumericTextBox();
			this.txtDC4NewDose3 = new Tortara.Framework.Controls.NNumericTextBox();
			this.grpDoseChange3 = new Tortara.Framework.Controls.NGroupBox();
			this.dteDC3ProcessDate = new Tortara.Framework.Controls.NJanusCalendar();
			this.txtDC3NewDose4 = new Tortara.Framework.Controls.NNumericTextBox();
			this.lblDC3NewDose = new Tortara.Framework.Controls.NLabel();
			this.lblDC34 = new Tortara.Framework.Controls.NLabel();
			this.lblDC33 = new Tortara.Framework.Controls.NLabel();
			this.lblDC32 = new Tortara.Framework.Controls.NLabel();
			this.lblDC31 = new Tortara.Framework.Controls.NLabel();
			this.lblDC3ProcessOn = new Tortara.Framework.Controls.NLabel();
			this.txtDC3NewDose2 = new Tortara.Framework.Controls.NNumericTextBox();
			this.txtDC3NewDose1 = new Tortara.Framework.Controls.NNumericTextBox();
			this.txtDC3NewDose3 = new Tortara.Framework.Controls.NNumericTextBox();
			this.grpDoseChange2 = new Tortara.Framework.Controls.NGroupBox();
			this.dteDC2ProcessDate = new Tortara.Framework.Controls.NJanusCalendar();
			this.txtDC2NewDose4 = new Tortara.Framework.Controls.NNumericTextBox();
			this.lblDC2NewDose = new Tortara.Framework.Controls.NLabel();
			this.lblDC24 = new Tortara.Framework.Controls.NLabel();
			this.lblDC23 = new Tortara.Framework.Controls.NLabel();
			this.lblDC22 = new Tortara.Framework.Controls.NLabel();
			this.lblDC21 = new Tortara.Framework.Controls.NLabel();
			this.lblDC2ProcessOn = new Tortara.Framework.Controls.NLabel();
			this.txtDC2NewDose2 = new Tortara.Framework.Controls.NNumericTextBox();
			this.txtDC2NewDose1 = new Tortara.Framework.Controls.NNumericTextBox();
			this.txtDC2NewDose3 = new Tortara.Framework.Controls.NNumericTextBox();
			this.grpDoseChange1 = new Tortara.Framework.Controls.NGroupBox();
			this.dteDC1ProcessDate = new Tortara.Framework.Controls.NJanusCalendar();
			this.txtDC1NewDose4 = new Tortara.Framework.Controls.NNumericTextBox();
			this.lblDC1NewDose = new Tortara.Framework.Controls.NLabel();
			this.lblDC14 = new Tortara.Framework.Controls.NLabel();
			this.lblDC13 = new Tortara.Framework.Controls.NLabel();
			this.lblDC12 = new Tortara.Framework.Controls.NLabel();
			this.lblDC11 = new Tortara.Framework.Controls.NLabel();
			this.lblDC1ProcessOn = new Tortara.Framework.Controls.NLabel();
			this.txtDC1NewDose2 = new Tortara.Framework.Controls.NNumericTextBox();
			this.txtDC1NewDose1 = new Tortara.Framework.Controls.NNumericTextBox();
			this.txtDC1NewDose3 = new Tortara.Framework.Controls.NNumericTextBox();
			this.lblNote = new Tortara.Framework.Controls.NLabel();
			this.txt4 = new Tortara.Framework.Controls.NLabel();
			this.txt3 = new Tortara.Framework.Controls.NLabel();
			this.txt2 = new Tortara.Framework.Controls.NLabel();
			this.txt1 = new Tortara.Framework.Controls.NLabel();
			this.lbl4 = new Tortara.Framework.Controls.NLabel();
			this.lbl3 = new Tortara.Framework.Controls.NLabel();
			this.lbl2 = new Tortara.Framework.Controls.NLabel();
			this.lbl1 = new Tortara.Framework.Controls.NLabel();
			this.lblTotalDose = new Tortara.Framework.Controls.NLabel();
			this.tabCustom = new System.Windows.Forms.TabPage();
			this.dteCustomExpiryDate = new Tortara.Framework.Controls.NJanusCalendar();
			this.dteCustomProcessDate = new Tortara.Framework.Controls.NJanusCalendar();
			this.cboPreselectedOrders = new Tortara.Framework.Controls.NStandardCombo();
			this.txtSummary = new Tortara.Framework.Controls.NSimpleTextBox();
			this.lblSummary = new Tortara.Framework.Controls.NLabel();
			this.lblCustomOrder = new Tortara.Framework.Controls.NLabel();
			this.chkDisplayDaily = new Tortara.Framework.Controls.NCheckBox();
			this.lblDisplayDaily = new Tortara.Framework.Controls.NLabel();
			this.lblExpiryDate = new Tortara.Framework.Controls.NLabel();
			this.lblCustomProcessOn = new Tortara.Framework.Controls.NLabel();
			this.pnlReasons = new Tortara.Framework.Controls.NPanel();
			this.lblTDReason = new Tortara.Framework.Controls.NLabel();
			this.txtReason = new Tortara.Framework.Controls.NSimpleTextBox();
			this.pnlRecommendationsl = new Tortara.Framework.Controls.NPanel();
			this.chkIncludeApprovedOrders = new Tortara.Framework.Controls.NCheckBox();
			this.btn1 = new Tortara.Framework.Controls.NButton();
			this.btn2 = new Tortara.Framework.Controls.NButton();
			this.btnDelete = new Tortara.Framework.Controls.NButton();
			this.lblRecommendations = new Tortara.Framework.Controls.NLabel();
			this.txtRecommendations = new Tortara.Framework.Controls.NSimpleTextBox();
			this.btnCancel = new Tortara.Framework.Controls.NButton();
			this.btnClose = new Tortara.Framework.Controls.NButton();
			this.btnEdit = new Tortara.Framework.Controls.NButton();
			this.lblPastWarning = new Tortara.Framework.Controls.NLabel();
			this.toolStrip1.SuspendLayout();
			this.nPanel1.SuspendLayout();
			this.toolStrip2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			this.tabDetails.SuspendLayout();
			this.tabSpecialTakeouts.SuspendLayout();
			this.tabDoseTypeChange.SuspendLayout();
			this.tabPhaseChange.SuspendLayout();
			this.grpDoseFrequency.SuspendLayout();
			this.grpBiWeeklyDose.SuspendLayout();
			this.grpDays.SuspendLayout();
			this.grpPhase.SuspendLayout();
			this.tabTitrateDetox.SuspendLayout();
			this.pnlForGrpChangeDoseBy.SuspendLayout();
			this.grpChangeDoseBy.SuspendLayout();
			this.grpIntervalSchedule.SuspendLayout();
			this.tabDoseChange.SuspendLayout();
			this.grpDoseChange4.SuspendLayout();
			this.grpDoseChange3.SuspendLayout();
			this.grpDoseChange2.SuspendLayout();
			this.grpDoseChange1.SuspendLayout();
			this.tabCustom.SuspendLayout();
			this.pnlReasons.SuspendLayout();
			this.pnlRecommendationsl.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel2,
            this.cboOrder,
            this.toolStripLabel3,
            this.cboStatus,
            this.toolStripLabel1,
            this.txtPatientID,
            this.toolStripLabel4});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(782, 25);
			this.toolStrip1.TabIndex = 35;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// toolStripLabel2
			// 
			this.toolStripLabel2.Name = "toolStripLabel2";
			this.toolStripLabel2.Size = new System.Drawing.Size(34, 22);
			this.toolStripLabel2.Text = "Type:";
			// 
			// cboOrder
			// 
			this.cboOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboOrder.Name = "cboOrder";
			this.cboOrder.Size = new System.Drawing.Size(155, 25);
			this.cboOrder.SelectedIndexChanged += new System.EventHandler(this.cboOrder_SelectedIndexChanged);
			// 
			// toolStripLabel3
			// 
			this.toolStripLabel3.Name = "toolStripLabel3";
			this.toolStripLabel3.Size = new System.Drawing.Size(42, 22);
			this.toolStripLabel3.Text = "Status:";
			// 
			// cboStatus
			// 
			this.cboStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboStatus.Name = "cboStatus";
			this.cboStatus.Size = new System.Drawing.Size(125, 25);
			this.cboStatus.SelectedIndexChanged += new System.EventHandler(this.cboOrder_SelectedIndexChanged);
			// 
			// toolStripLabel1
			// 
			this.toolStripLabel1.Name = "toolStripLabel1";
			this.toolStripLabel1.Size = new System.Drawing.Size(61, 22);
			this.toolStripLabel1.Text = "Patient ID:";
			this.toolStripLabel1.Visible = false;
			// 
			// txtPatientID
			// 
			this.txtPatientID.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.txtPatientID.Name = "txtPatientID";
			this.txtPatientID.Size = new System.Drawing.Size(100, 25);
			this.txtPatientID.Visible = false;
			// 
			// toolStripLabel4
			// 
			this.toolStripLabel4.Name = "toolStripLabel4";
			this.toolStripLabel4.Size = new System.Drawing.Size(108, 22);
			this.toolStripLabel4.Text = "Process On/Before:";
			// 
			// toolStripLabel5
			// 
			this.toolStripLabel5.Name = "toolStripLabel5";
			this.toolStripLabel5.Size = new System.Drawing.Size(120, 22);
			this.toolStripLabel5.Text = "Entered On/Before:";
			// 
			// nPanel1
			// 
			this.nPanel1.AssociatedLabel = null;
			this.nPanel1.BackColor = System.Drawing.Color.Transparent;
			this.nPanel1.CanGrowHorizontally = false;
			this.nPanel1.CanGrowVertically = false;
			this.nPanel1.Controls.Add(this.toolStrip2);
			this.nPanel1.FixedHeight = 0D;
			this.nPanel1.FixedWidth = 0D;
			this.nPanel1.HeightFactor = 1;
			this.nPanel1.Location = new System.Drawing.Point(0, 191);
			this.nPanel1.Name = "nPanel1";
			this.nPanel1.Required = false;
			this.nPanel1.Size = new System.Drawing.Size(782, 28);
			this.nPanel1.TabIndex = 40;
			this.nPanel1.WidthFactor = 1;
			// 
			// toolStrip2
			// 
			this.toolStrip2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtn1,
            this.tsbtn2,
            this.tsbtnDelete,
            this.tsbtnCancel,
            this.tsbtnEdit,
            this.btnPrint,
            this.btnPrintApproved,
            this.btnDoseHistory,
            this.tsbtnOrderHx});
			this.toolStrip2.Location = new System.Drawing.Point(0, 0);
			this.toolStrip2.Name = "toolStrip2";
			this.toolStrip2.Padding = new System.Windows.Forms.Padding(4, 0, 1, 0);
			this.toolStrip2.Size = new System.Drawing.Size(782, 28);
			this.toolStrip2.TabIndex = 0;
			this.toolStrip2.Text = "toolStrip2";
			// 
			// tsbtn1
			// 
			this.tsbtn1.AssociatedMenuName = null;
			this.tsbtn1.Image = ((System.Drawing.Image)(resources.GetObject("tsbtn1.Image")));
			this.tsbtn1.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbtn1.Name = "tsbtn1";
			this.tsbtn1.Size = new System.Drawing.Size(289, 25);
			this.tsbtn1.Text = "Tortara.Framework.Controls.NToolStripButton1";
			this.tsbtn1.Click += new System.EventHandler(this.btn1_Click);
			// 
			// tsbtn2
			// 
			this.tsbtn2.AssociatedMenuName = null;
			this.tsbtn2.Image = ((System.Drawing.Image)(resources.GetObject("tsbtn2.Image")));
			this.tsbtn2.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbtn2.Name = "tsbtn2";
			this.tsbtn2.Size = new System.Drawing.Size(289, 25);
			this.tsbtn2.Text = "Tortara.Framework.Controls.NToolStripButton2";
			this.tsbtn2.Click += new System.EventHandler(this.btn2_Click);
			// 
			// tsbtnDelete
			// 
			this.tsbtnDelete.AssociatedMenuName = null;
			this.tsbtnDelete.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnDelete.Image")));
			this.tsbtnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbtnDelete.Name = "tsbtnDelete";
			this.tsbtnDelete.Size = new System.Drawing.Size(60, 25);
			this.tsbtnDelete.Text = "&Delete";
			this.tsbtnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// tsbtnCancel
			// 
			this.tsbtnCancel.AssociatedMenuName = null;
			this.tsbtnCancel.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnCancel.Image")));
			this.tsbtnCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbtnCancel.Name = "tsbtnCancel";
			this.tsbtnCancel.Size = new System.Drawing.Size(63, 25);
			this.tsbtnCancel.Text = "Ca&ncel";
			this.tsbtnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// tsbtnEdit
			// 
			this.tsbtnEdit.AssociatedMenuName = null;
			this.tsbtnEdit.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnEdit.Image")));
			this.tsbtnEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbtnEdit.Name = "tsbtnEdit";
			this.tsbtnEdit.Size = new System.Drawing.Size(47, 25);
			this.tsbtnEdit.Text = "&Edit";
			this.tsbtnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// btnPrint
			// 
			this.btnPrint.AssociatedMenuName = null;
			this.btnPrint.Image = ((System.Drawing.Image)(resources.GetObject("btnPrint.Image")));
			this.btnPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(52, 20);
			this.btnPrint.Text = "&Print";
			this.btnPrint.Click += new System.EventHandler(this.btnPrintOrder_Click);
			// 
			// btnPrintApproved
			// 
			this.btnPrintApproved.AssociatedMenuName = null;
			this.btnPrintApproved.Image = ((System.Drawing.Image)(resources.GetObject("btnPrintApproved.Image")));
			this.btnPrintApproved.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnPrintApproved.Name = "btnPrintApproved";
			this.btnPrintApproved.Size = new System.Drawing.Size(124, 20);
			this.btnPrintApproved.Text = "P&rint All Approved";
			this.btnPrintApproved.Click += new System.EventHandler(this.btnPrintOrders_Click);
			// 
			// btnDoseHistory
			// 
			this.btnDoseHistory.AssociatedMenuName = null;
			this.btnDoseHistory.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnDoseHistory.Image = ((System.Drawing.Image)(resources.GetObject("btnDoseHistory.Image")));
			this.btnDoseHistory.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnDoseHistory.Name = "btnDoseHistory";
			this.btnDoseHistory.Size = new System.Drawing.Size(89, 19);
			this.btnDoseHistory.Text = "Dosing &History";
			this.btnDoseHistory.Click += new System.EventHandler(this.btnDoseHistory_Click);
			// 
			// tsbtnOrderHx
			// 
			this.tsbtnOrderHx.AssociatedMenuName = null;
			this.tsbtnOrderHx.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbtnOrderHx.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbtnOrderHx.Name = "tsbtnOrderHx";
			this.tsbtnOrderHx.Size = new System.Drawing.Size(82, 19);
			this.tsbtnOrderHx.Text = "Order History";
			this.tsbtnOrderHx.Click += new System.EventHandler(this.btnOrderHistory_Click);
			// 
			// grdDetails
			// 
			this.grdDetails.AllowCellNavigation = false;
			this.grdDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.grdDetails.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.grdDetails.DataRowTemplate = this.dataRowTemplate1;
			this.grdDetails.FixedColumnSplitter.Visible = false;
			this.grdDetails.FixedHeaderRows.Add(this.columnManagerRow1);
			this.grdDetails.Location = new System.Drawing.Point(6, 33);
			this.grdDetails.Name = "grdDetails";
			this.grdDetails.ReadOnly = true;
			this.grdDetails.RowSelectorPane.Visible = false;
			this.grdDetails.SelectionBackColor = System.Drawing.Color.SteelBlue;
			this.grdDetails.SelectionMode = System.Windows.Forms.SelectionMode.One;
			this.grdDetails.Size = new System.Drawing.Size(764, 144);
			this.grdDetails.TabIndex = 39;
			this.grdDetails.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// tabDetails
			// 
			this.tabDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tabDetails.Controls.Add(this.tabSpecialTakeouts);
			this.tabDetails.Controls.Add(this.tabDoseTypeChange);
			this.tabDetails.Controls.Add(this.tabPhaseChange);
			this.tabDetails.Controls.Add(this.tabTitrateDetox);
			this.tabDetails.Controls.Add(this.tabDoseChange);
			this.tabDetails.Controls.Add(this.tabCustom);
			this.tabDetails.Location = new System.Drawing.Point(6, 225);
			this.tabDetails.Name = "tabDetails";
			this.tabDetails.SelectedIndex = 0;
			this.tabDetails.Size = new System.Drawing.Size(768, 150);
			this.tabDetails.TabIndex = 38;
			// 
			// tabSpecialTakeouts
			// 
			this.tabSpecialTakeouts.AccessibleDescription = "";
			this.tabSpecialTakeouts.AccessibleName = "";
			this.tabSpecialTakeouts.BackColor = System.Drawing.Color.Transparent;
			this.tabSpecialTakeouts.Controls.Add(this.dteProcessDate);
			this.tabSpecialTakeouts.Controls.Add(this.txtReturnDate);
			this.tabSpecialTakeouts.Controls.Add(this.txtSpecialTakeouts);
			this.tabSpecialTakeouts.Controls.Add(this.txtTotalTakeouts);
			this.tabSpecialTakeouts.Controls.Add(this.txtVerification);
			this.tabSpecialTakeouts.Controls.Add(this.lblVerification);
			this.tabSpecialTakeouts.Controls.Add(this.lblReturnDate);
			this.tabSpecialTakeouts.Controls.Add(this.lblProcessOn);
			this.tabSpecialTakeouts.Controls.Add(this.lblSpecialTakeouts);
			this.tabSpecialTakeouts.Controls.Add(this.lblTotalTakeouts);
			this.tabSpecialTakeouts.Location = new System.Drawing.Point(4, 22);
			this.tabSpecialTakeouts.Name = "tabSpecialTakeouts";
			this.tabSpecialTakeouts.Size = new System.Drawing.Size(760, 124);
			this.tabSpecialTakeouts.TabIndex = 0;
			this.tabSpecialTakeouts.Text = "Special Takeouts";
			this.tabSpecialTakeouts.UseVisualStyleBackColor = true;
			// 
			// dteProcessDate
			// 
			this.dteProcessDate.AssociatedLabel = null;
			// 
			// dteProcessDate.DropDownCalendar
			// 
			this.dteProcessDate.BindableValue = new System.DateTime(2005, 1, 18, 0, 0, 0, 0);
			this.dteProcessDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
			this.dteProcessDate.DropDownCalendar.Name = "";
			this.dteProcessDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
			this.dteProcessDate.DropDownCalendar.TabIndex = 0;
			this.dteProcessDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDownCalendar;
			this.dteProcessDate.IsDirty = false;
			this.dteProcessDate.Location = new System.Drawing.Point(623, 16);
			// 
			// 
			// 
			this.dteProcessDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
			this.dteProcessDate.Name = "dteProcessDate";
			this.dteProcessDate.Nullable = true;
			this.dteProcessDate.NullButtonText = "Clear";
			this.dteProcessDate.Required = false;
			this.dteProcessDate.ShowNullButton = true;
			this.dteProcessDate.Size = new System.Drawing.Size(84, 20);
			this.dteProcessDate.TabIndex = 10;
			// 
			// 
			// 
			this.dteProcessDate.Value = new System.DateTime(2005, 1, 18, 0, 0, 0, 0);
			// 
			// txtReturnDate
			// 
			this.txtReturnDate.AssociatedLabel = null;
			this.txtReturnDate.IsDataLabel = false;
			this.txtReturnDate.Location = new System.Drawing.Point(623, 49);
			this.txtReturnDate.Name = "txtReturnDate";
			this.txtReturnDate.Required = false;
			this.txtReturnDate.Size = new System.Drawing.Size(69, 17);
			this.txtReturnDate.TabIndex = 9;
			// 
			// txtSpecialTakeouts
			// 
			this.txtSpecialTakeouts.AllowNegative = false;
			this.txtSpecialTakeouts.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtSpecialTakeouts.AssociatedLabel = this.lblSpecialTakeouts;
			this.txtSpecialTakeouts.ForceDecimals = false;
			this.txtSpecialTakeouts.HiddenText = "";
			this.txtSpecialTakeouts.IsDirty = false;
			this.txtSpecialTakeouts.Location = new System.Drawing.Point(281, 45);
			this.txtSpecialTakeouts.MaxValue = 2147483647D;
			this.txtSpecialTakeouts.MinValue = 0D;
			this.txtSpecialTakeouts.Name = "txtSpecialTakeouts";
			this.txtSpecialTakeouts.NumberOfDecimalDigits = 2;
			this.txtSpecialTakeouts.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.IntegerType;
			this.txtSpecialTakeouts.Required = true;
			this.txtSpecialTakeouts.ShowCutCopyPasteContextMenu = false;
			this.txtSpecialTakeouts.Size = new System.Drawing.Size(43, 19);
			this.txtSpecialTakeouts.TabIndex = 3;
			this.txtSpecialTakeouts.UnderlineYOffset = 0;
			// 
			// lblSpecialTakeouts
			// 
			this.lblSpecialTakeouts.AssociatedLabel = null;
			this.lblSpecialTakeouts.IsDataLabel = false;
			this.lblSpecialTakeouts.Location = new System.Drawing.Point(9, 49);
			this.lblSpecialTakeouts.Name = "lblSpecialTakeouts";
			this.lblSpecialTakeouts.Required = false;
			this.lblSpecialTakeouts.Size = new System.Drawing.Size(260, 15);
			this.lblSpecialTakeouts.TabIndex = 2;
			this.lblSpecialTakeouts.Text = "Number of Takeouts considered Special Takeouts:";
			// 
			// txtTotalTakeouts
			// 
			this.txtTotalTakeouts.AllowNegative = false;
			this.txtTotalTakeouts.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtTotalTakeouts.AssociatedLabel = this.lblTotalTakeouts;
			this.txtTotalTakeouts.ForceDecimals = false;
			this.txtTotalTakeouts.HiddenText = "";
			this.txtTotalTakeouts.IsDirty = false;
			this.txtTotalTakeouts.Location = new System.Drawing.Point(281, 14);
			this.txtTotalTakeouts.MaxValue = 2147483647D;
			this.txtTotalTakeouts.MinValue = 0D;
			this.txtTotalTakeouts.Name = "txtTotalTakeouts";
			this.txtTotalTakeouts.NumberOfDecimalDigits = 2;
			this.txtTotalTakeouts.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.IntegerType;
			this.txtTotalTakeouts.Required = true;
			this.txtTotalTakeouts.ShowCutCopyPasteContextMenu = false;
			this.txtTotalTakeouts.Size = new System.Drawing.Size(43, 19);
			this.txtTotalTakeouts.TabIndex = 1;
			this.txtTotalTakeouts.UnderlineYOffset = 0;
			// 
			// lblTotalTakeouts
			// 
			this.lblTotalTakeouts.AssociatedLabel = null;
			this.lblTotalTakeouts.IsDataLabel = false;
			this.lblTotalTakeouts.Location = new System.Drawing.Point(9, 17);
			this.lblTotalTakeouts.Name = "lblTotalTakeouts";
			this.lblTotalTakeouts.Required = false;
			this.lblTotalTakeouts.Size = new System.Drawing.Size(175, 16);
			this.lblTotalTakeouts.TabIndex = 0;
			this.lblTotalTakeouts.Text = "Total takeouts patient will receive:";
			// 
			// txtVerification
			// 
			this.txtVerification.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtVerification.AssociatedLabel = null;
			this.txtVerification.HiddenText = "";
			this.txtVerification.IsDirty = false;
			this.txtVerification.Location = new System.Drawing.Point(102, 75);
			this.txtVerification.MaxLength = 1000;
			this.txtVerification.Multiline = true;
			this.txtVerification.Name = "txtVerification";
			this.txtVerification.Required = false;
			this.txtVerification.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtVerification.ShowCutCopyPasteContextMenu = false;
			this.txtVerification.Size = new System.Drawing.Size(651, 46);
			this.txtVerification.TabIndex = 8;
			this.txtVerification.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.MultipleLines;
			this.txtVerification.UnderlineYOffset = 0;
			// 
			// lblVerification
			// 
			this.lblVerification.AssociatedLabel = null;
			this.lblVerification.IsDataLabel = false;
			this.lblVerification.Location = new System.Drawing.Point(9, 80);
			this.lblVerification.Name = "lblVerification";
			this.lblVerification.Required = false;
			this.lblVerification.Size = new System.Drawing.Size(64, 33);
			this.lblVerification.TabIndex = 7;
			this.lblVerification.Text = "Verification:";
			// 
			// lblReturnDate
			// 
			this.lblReturnDate.AssociatedLabel = null;
			this.lblReturnDate.IsDataLabel = false;
			this.lblReturnDate.Location = new System.Drawing.Point(495, 49);
			this.lblReturnDate.Name = "lblReturnDate";
			this.lblReturnDate.Required = false;
			this.lblReturnDate.Size = new System.Drawing.Size(120, 17);
			this.lblReturnDate.TabIndex = 6;
			this.lblReturnDate.Text = "Patient Will Return On:";
			// 
			// lblProcessOn
			// 
			this.lblProcessOn.AssociatedLabel = null;
			this.lblProcessOn.IsDataLabel = false;
			this.lblProcessOn.Location = new System.Drawing.Point(495, 18);
			this.lblProcessOn.Name = "lblProcessOn";
			this.lblProcessOn.Required = false;
			this.lblProcessOn.Size = new System.Drawing.Size(106, 17);
			this.lblProcessOn.TabIndex = 4;
			this.lblProcessOn.Text = "Process Order On:";
			// 
			// tabDoseTypeChange
			// 
			this.tabDoseTypeChange.Controls.Add(this.dteDoseTypeProcessDate);
			this.tabDoseTypeChange.Controls.Add(this.cboNewDoseType);
			this.tabDoseTypeChange.Controls.Add(this.cboNewDrugType);
			this.tabDoseTypeChange.Controls.Add(this.lblNewDoseType);
			this.tabDoseTypeChange.Controls.Add(this.lblNewDrugType);
			this.tabDoseTypeChange.Controls.Add(this.lblDoseTypeDate);
			this.tabDoseTypeChange.Controls.Add(this.txtCurrentDoseType);
			this.tabDoseTypeChange.Controls.Add(this.lblCurrentDoseType);
			this.tabDoseTypeChange.Controls.Add(this.txtCurrentDrugType);
			this.tabDoseTypeChange.Controls.Add(this.lblCurrentDrugType);
			this.tabDoseTypeChange.Location = new System.Drawing.Point(4, 22);
			this.tabDoseTypeChange.Name = "tabDoseTypeChange";
			this.tabDoseTypeChange.Size = new System.Drawing.Size(760, 124);
			this.tabDoseTypeChange.TabIndex = 3;
			this.tabDoseTypeChange.Text = "Drug/Dose Type Change";
			this.tabDoseTypeChange.UseVisualStyleBackColor = true;
			this.tabDoseTypeChange.Visible = false;
			// 
			// dteDoseTypeProcessDate
			// 
			this.dteDoseTypeProcessDate.AssociatedLabel = null;
			// 
			// dteDoseTypeProcessDate.DropDownCalendar
			// 
			this.dteDoseTypeProcessDate.BindableValue = new System.DateTime(2005, 1, 18, 0, 0, 0, 0);
			this.dteDoseTypeProcessDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
			this.dteDoseTypeProcessDate.DropDownCalendar.Name = "";
			this.dteDoseTypeProcessDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
			this.dteDoseTypeProcessDate.DropDownCalendar.TabIndex = 0;
			this.dteDoseTypeProcessDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDownCalendar;
			this.dteDoseTypeProcessDate.IsDirty = false;
			this.dteDoseTypeProcessDate.Location = new System.Drawing.Point(661, 15);
			// 
			// 
			// 
			this.dteDoseTypeProcessDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
			this.dteDoseTypeProcessDate.Name = "dteDoseTypeProcessDate";
			this.dteDoseTypeProcessDate.Nullable = true;
			this.dteDoseTypeProcessDate.NullButtonText = "Clear";
			this.dteDoseTypeProcessDate.Required = false;
			this.dteDoseTypeProcessDate.ShowNullButton = true;
			this.dteDoseTypeProcessDate.Size = new System.Drawing.Size(84, 20);
			this.dteDoseTypeProcessDate.TabIndex = 12;
			// 
			// 
			// 
			this.dteDoseTypeProcessDate.Value = new System.DateTime(2005, 1, 18, 0, 0, 0, 0);
			// 
			// cboNewDoseType
			// 
			this.cboNewDoseType.AssociatedLabel = null;
			this.cboNewDoseType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboNewDoseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboNewDoseType.FormattingEnabled = true;
			this.cboNewDoseType.IsDirty = false;
			this.cboNewDoseType.Location = new System.Drawing.Point(410, 53);
			this.cboNewDoseType.Name = "cboNewDoseType";
			this.cboNewDoseType.Required = false;
			this.cboNewDoseType.Size = new System.Drawing.Size(154, 21);
			this.cboNewDoseType.TabIndex = 11;
			// 
			// cboNewDrugType
			// 
			this.cboNewDrugType.AssociatedLabel = null;
			this.cboNewDrugType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboNewDrugType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboNewDrugType.FormattingEnabled = true;
			this.cboNewDrugType.IsDirty = false;
			this.cboNewDrugType.Location = new System.Drawing.Point(113, 55);
			this.cboNewDrugType.Name = "cboNewDrugType";
			this.cboNewDrugType.Required = false;
			this.cboNewDrugType.Size = new System.Drawing.Size(153, 21);
			this.cboNewDrugType.TabIndex = 10;
			// 
			// lblNewDoseType
			// 
			this.lblNewDoseType.AssociatedLabel = null;
			this.lblNewDoseType.BackColor = System.Drawing.Color.Transparent;
			this.lblNewDoseType.IsDataLabel = false;
			this.lblNewDoseType.Location = new System.Drawing.Point(299, 56);
			this.lblNewDoseType.Name = "lblNewDoseType";
			this.lblNewDoseType.Required = false;
			this.lblNewDoseType.Size = new System.Drawing.Size(100, 15);
			this.lblNewDoseType.TabIndex = 6;
			this.lblNewDoseType.Text = "New Dose Type:";
			// 
			// lblNewDrugType
			// 
			this.lblNewDrugType.AssociatedLabel = null;
			this.lblNewDrugType.BackColor = System.Drawing.Color.Transparent;
			this.lblNewDrugType.IsDataLabel = false;
			this.lblNewDrugType.Location = new System.Drawing.Point(5, 56);
			this.lblNewDrugType.Name = "lblNewDrugType";
			this.lblNewDrugType.Required = false;
			this.lblNewDrugType.Size = new System.Drawing.Size(103, 18);
			this.lblNewDrugType.TabIndex = 2;
			this.lblNewDrugType.Text = "New Drug Type:";
			// 
			// lblDoseTypeDate
			// 
			this.lblDoseTypeDate.AssociatedLabel = null;
			this.lblDoseTypeDate.BackColor = System.Drawing.Color.Transparent;
			this.lblDoseTypeDate.IsDataLabel = false;
			this.lblDoseTypeDate.Location = new System.Drawing.Point(583, 18);
			this.lblDoseTypeDate.Name = "lblDoseTypeDate";
			this.lblDoseTypeDate.Required = false;
			this.lblDoseTypeDate.Size = new System.Drawing.Size(71, 18);
			this.lblDoseTypeDate.TabIndex = 8;
			this.lblDoseTypeDate.Text = "Process On:";
			// 
			// txtCurrentDoseType
			// 
			this.txtCurrentDoseType.AssociatedLabel = null;
			this.txtCurrentDoseType.BackColor = System.Drawing.Color.Transparent;
			this.txtCurrentDoseType.IsDataLabel = false;
			this.txtCurrentDoseType.Location = new System.Drawing.Point(408, 16);
			this.txtCurrentDoseType.Name = "txtCurrentDoseType";
			this.txtCurrentDoseType.Required = false;
			this.txtCurrentDoseType.Size = new System.Drawing.Size(152, 18);
			this.txtCurrentDoseType.TabIndex = 5;
			// 
			// lblCurrentDoseType
			// 
			this.lblCurrentDoseType.AssociatedLabel = null;
			this.lblCurrentDoseType.BackColor = System.Drawing.Color.Transparent;
			this.lblCurrentDoseType.IsDataLabel = false;
			this.lblCurrentDoseType.Location = new System.Drawing.Point(299, 16);
			this.lblCurrentDoseType.Name = "lblCurrentDoseType";
			this.lblCurrentDoseType.Required = false;
			this.lblCurrentDoseType.Size = new System.Drawing.Size(103, 17);
			this.lblCurrentDoseType.TabIndex = 4;
			this.lblCurrentDoseType.Text = "Current Dose Type:";
			// 
			// txtCurrentDrugType
			// 
			this.txtCurrentDrugType.AssociatedLabel = null;
			this.txtCurrentDrugType.BackColor = System.Drawing.Color.Transparent;
			this.txtCurrentDrugType.IsDataLabel = false;
			this.txtCurrentDrugType.Location = new System.Drawing.Point(113, 16);
			this.txtCurrentDrugType.Name = "txtCurrentDrugType";
			this.txtCurrentDrugType.Required = false;
			this.txtCurrentDrugType.Size = new System.Drawing.Size(152, 19);
			this.txtCurrentDrugType.TabIndex = 1;
			// 
			// lblCurrentDrugType
			// 
			this.lblCurrentDrugType.AssociatedLabel = null;
			this.lblCurrentDrugType.BackColor = System.Drawing.Color.Transparent;
			this.lblCurrentDrugType.IsDataLabel = false;
			this.lblCurrentDrugType.Location = new System.Drawing.Point(5, 16);
			this.lblCurrentDrugType.Name = "lblCurrentDrugType";
			this.lblCurrentDrugType.Required = false;
			this.lblCurrentDrugType.Size = new System.Drawing.Size(103, 18);
			this.lblCurrentDrugType.TabIndex = 0;
			this.lblCurrentDrugType.Text = "Current Drug Type:";
			// 
			// tabPhaseChange
			// 
			this.tabPhaseChange.Controls.Add(this.dtePhaseChangeProcessDate);
			this.tabPhaseChange.Controls.Add(this.grpDoseFrequency);
			this.tabPhaseChange.Controls.Add(this.grpBiWeeklyDose);
			this.tabPhaseChange.Controls.Add(this.grpDays);
			this.tabPhaseChange.Controls.Add(this.grpPhase);
			this.tabPhaseChange.Controls.Add(this.lblPhaseChangeProcessDate);
			this.tabPhaseChange.Location = new System.Drawing.Point(4, 22);
			this.tabPhaseChange.Name = "tabPhaseChange";
			this.tabPhaseChange.Size = new System.Drawing.Size(760, 124);
			this.tabPhaseChange.TabIndex = 2;
			this.tabPhaseChange.Text = "Schedule/Phase Change";
			this.tabPhaseChange.UseVisualStyleBackColor = true;
			this.tabPhaseChange.Visible = false;
			// 
			// dtePhaseChangeProcessDate
			// 
			this.dtePhaseChangeProcessDate.AssociatedLabel = null;
			// 
			// dtePhaseChangeProcessDate.DropDownCalendar
			// 
			this.dtePhaseChangeProcessDate.BindableValue = new System.DateTime(2005, 12, 18, 0, 0, 0, 0);
			this.dtePhaseChangeProcessDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
			this.dtePhaseChangeProcessDate.DropDownCalendar.Name = "";
			this.dtePhaseChangeProcessDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
			this.dtePhaseChangeProcessDate.DropDownCalendar.TabIndex = 0;
			this.dtePhaseChangeProcessDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDownCalendar;
			this.dtePhaseChangeProcessDate.IsDirty = false;
			this.dtePhaseChangeProcessDate.Location = new System.Drawing.Point(64, 5);
			// 
			// 
			// 
			this.dtePhaseChangeProcessDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
			this.dtePhaseChangeProcessDate.Name = "dtePhaseChangeProcessDate";
			this.dtePhaseChangeProcessDate.Nullable = true;
			this.dtePhaseChangeProcessDate.NullButtonText = "Clear";
			this.dtePhaseChangeProcessDate.Required = false;
			this.dtePhaseChangeProcessDate.ShowNullButton = true;
			this.dtePhaseChangeProcessDate.Size = new System.Drawing.Size(84, 20);
			this.dtePhaseChangeProcessDate.TabIndex = 11;
			// 
			// 
			// 
			this.dtePhaseChangeProcessDate.Value = new System.DateTime(2005, 12, 18, 0, 0, 0, 0);
			// 
			// grpDoseFrequency
			// 
			this.grpDoseFrequency.AssociatedLabel = null;
			this.grpDoseFrequency.BackColor = System.Drawing.Color.Transparent;
			this.grpDoseFrequency.CanGrowHorizontally = false;
			this.grpDoseFrequency.CanGrowVertically = false;
			this.grpDoseFrequency.Controls.Add(this.lblDoseDays);
			this.grpDoseFrequency.Controls.Add(this.txtDoseFrequency);
			this.grpDoseFrequency.Controls.Add(this.lblDoseFrequency);
			this.grpDoseFrequency.Enabled = false;
			this.grpDoseFrequency.FixedHeight = 0D;
			this.grpDoseFrequency.FixedWidth = 0D;
			this.grpDoseFrequency.HeightFactor = 1;
			this.grpDoseFrequency.Location = new System.Drawing.Point(165, 81);
			this.grpDoseFrequency.Name = "grpDoseFrequency";
			this.grpDoseFrequency.Required = false;
			this.grpDoseFrequency.Size = new System.Drawing.Size(197, 38);
			this.grpDoseFrequency.TabIndex = 9;
			this.grpDoseFrequency.TabStop = false;
			this.grpDoseFrequency.WidthFactor = 1;
			// 
			// lblDoseDays
			// 
			this.lblDoseDays.AssociatedLabel = null;
			this.lblDoseDays.BackColor = System.Drawing.Color.Transparent;
			this.lblDoseDays.IsDataLabel = false;
			this.lblDoseDays.Location = new System.Drawing.Point(166, 18);
			this.lblDoseDays.Name = "lblDoseDays";
			this.lblDoseDays.Required = false;
			this.lblDoseDays.Size = new System.Drawing.Size(29, 13);
			this.lblDoseDays.TabIndex = 2;
			this.lblDoseDays.Text = "days";
			// 
			// txtDoseFrequency
			// 
			this.txtDoseFrequency.AllowNegative = false;
			this.txtDoseFrequency.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtDoseFrequency.AssociatedLabel = this.lblDoseFrequency;
			this.txtDoseFrequency.ForceDecimals = false;
			this.txtDoseFrequency.HiddenText = "";
			this.txtDoseFrequency.IsDirty = false;
			this.txtDoseFrequency.Location = new System.Drawing.Point(118, 15);
			this.txtDoseFrequency.MaxValue = 30D;
			this.txtDoseFrequency.MinValue = 0D;
			this.txtDoseFrequency.Name = "txtDoseFrequency";
			this.txtDoseFrequency.NumberOfDecimalDigits = 2;
			this.txtDoseFrequency.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.IntegerType;
			this.txtDoseFrequency.Required = false;
			this.txtDoseFrequency.ShowCutCopyPasteContextMenu = false;
			this.txtDoseFrequency.Size = new System.Drawing.Size(44, 18);
			this.txtDoseFrequency.TabIndex = 1;
			this.txtDoseFrequency.UnderlineYOffset = 0;
			// 
			// lblDoseFrequency
			// 
			this.lblDoseFrequency.AssociatedLabel = null;
			this.lblDoseFrequency.BackColor = System.Drawing.Color.Transparent;
			this.lblDoseFrequency.IsDataLabel = false;
			this.lblDoseFrequency.Location = new System.Drawing.Point(7, 17);
			this.lblDoseFrequency.Name = "lblDoseFrequency";
			this.lblDoseFrequency.Required = false;
			this.lblDoseFrequency.Size = new System.Drawing.Size(108, 14);
			this.lblDoseFrequency.TabIndex = 0;
			this.lblDoseFrequency.Text = "Patient Doses Every";
			// 
			// grpBiWeeklyDose
			// 
			this.grpBiWeeklyDose.AssociatedLabel = null;
			this.grpBiWeeklyDose.BackColor = System.Drawing.Color.Transparent;
			this.grpBiWeeklyDose.CanGrowHorizontally = false;
			this.grpBiWeeklyDose.CanGrowVertically = false;
			this.grpBiWeeklyDose.Controls.Add(this.lblScheduleType);
			this.grpBiWeeklyDose.Controls.Add(this.cboScheduleType);
			this.grpBiWeeklyDose.Enabled = false;
			this.grpBiWeeklyDose.FixedHeight = 0D;
			this.grpBiWeeklyDose.FixedWidth = 0D;
			this.grpBiWeeklyDose.HeightFactor = 1;
			this.grpBiWeeklyDose.Location = new System.Drawing.Point(165, 3);
			this.grpBiWeeklyDose.Name = "grpBiWeeklyDose";
			this.grpBiWeeklyDose.Required = false;
			this.grpBiWeeklyDose.Size = new System.Drawing.Size(197, 73);
			this.grpBiWeeklyDose.TabIndex = 8;
			this.grpBiWeeklyDose.TabStop = false;
			this.grpBiWeeklyDose.WidthFactor = 1;
			// 
			// lblScheduleType
			// 
			this.lblScheduleType.AssociatedLabel = null;
			this.lblScheduleType.BackColor = System.Drawing.Color.Transparent;
			this.lblScheduleType.IsDataLabel = false;
			this.lblScheduleType.Location = new System.Drawing.Point(7, 13);
			this.lblScheduleType.Name = "lblScheduleType";
			this.lblScheduleType.Required = false;
			this.lblScheduleType.Size = new System.Drawing.Size(83, 16);
			this.lblScheduleType.TabIndex = 0;
			this.lblScheduleType.Text = "Schedule Type:";
			// 
			// cboScheduleType
			// 
			this.cboScheduleType.AssociatedLabel = null;
			this.cboScheduleType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboScheduleType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboScheduleType.FormattingEnabled = true;
			this.cboScheduleType.IsDirty = false;
			this.cboScheduleType.Location = new System.Drawing.Point(10, 35);
			this.cboScheduleType.Name = "cboScheduleType";
			this.cboScheduleType.Required = false;
			this.cboScheduleType.Size = new System.Drawing.Size(178, 21);
			this.cboScheduleType.TabIndex = 10;
			// 
			// grpDays
			// 
			this.grpDays.AssociatedLabel = null;
			this.grpDays.BackColor = System.Drawing.Color.Transparent;
			this.grpDays.CanGrowHorizontally = false;
			this.grpDays.CanGrowVertically = false;
			this.grpDays.Controls.Add(this.cboSaturday);
			this.grpDays.Controls.Add(this.cboFriday);
			this.grpDays.Controls.Add(this.cboThursday);
			this.grpDays.Controls.Add(this.cboWednesday);
			this.grpDays.Controls.Add(this.cboTuesday);
			this.grpDays.Controls.Add(this.cboMonday);
			this.grpDays.Controls.Add(this.cboSunday);
			this.grpDays.Controls.Add(this.chkSaturday);
			this.grpDays.Controls.Add(this.chkFriday);
			this.grpDays.Controls.Add(this.chkThursday);
			this.grpDays.Controls.Add(this.chkWednesday);
			this.grpDays.Controls.Add(this.chkTuesday);
			this.grpDays.Controls.Add(this.chkMonday);
			this.grpDays.Controls.Add(this.chkSunday);
			this.grpDays.Enabled = false;
			this.grpDays.FixedHeight = 0D;
			this.grpDays.FixedWidth = 0D;
			this.grpDays.HeightFactor = 1;
			this.grpDays.Location = new System.Drawing.Point(368, 3);
			this.grpDays.Name = "grpDays";
			this.grpDays.Required = false;
			this.grpDays.Size = new System.Drawing.Size(389, 116);
			this.grpDays.TabIndex = 7;
			this.grpDays.TabStop = false;
			this.grpDays.WidthFactor = 1;
			// 
			// cboSaturday
			// 
			this.cboSaturday.AssociatedLabel = null;
			this.cboSaturday.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboSaturday.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSaturday.FormattingEnabled = true;
			this.cboSaturday.IsDirty = false;
			this.cboSaturday.Location = new System.Drawing.Point(271, 66);
			this.cboSaturday.Name = "cboSaturday";
			this.cboSaturday.Required = false;
			this.cboSaturday.Size = new System.Drawing.Size(99, 21);
			this.cboSaturday.TabIndex = 20;
			// 
			// cboFriday
			// 
			this.cboFriday.AssociatedLabel = null;
			this.cboFriday.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboFriday.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFriday.FormattingEnabled = true;
			this.cboFriday.IsDirty = false;
			this.cboFriday.Location = new System.Drawing.Point(271, 39);
			this.cboFriday.Name = "cboFriday";
			this.cboFriday.Required = false;
			this.cboFriday.Size = new System.Drawing.Size(99, 21);
			this.cboFriday.TabIndex = 19;
			// 
			// cboThursday
			// 
			this.cboThursday.AssociatedLabel = null;
			this.cboThursday.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboThursday.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboThursday.FormattingEnabled = true;
			this.cboThursday.IsDirty = false;
			this.cboThursday.Location = new System.Drawing.Point(271, 13);
			this.cboThursday.Name = "cboThursday";
			this.cboThursday.Required = false;
			this.cboThursday.Size = new System.Drawing.Size(99, 21);
			this.cboThursday.TabIndex = 18;
			// 
			// cboWednesday
			// 
			this.cboWednesday.AssociatedLabel = null;
			this.cboWednesday.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboWednesday.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboWednesday.FormattingEnabled = true;
			this.cboWednesday.IsDirty = false;
			this.cboWednesday.Location = new System.Drawing.Point(90, 90);
			this.cboWednesday.Name = "cboWednesday";
			this.cboWednesday.Required = false;
			this.cboWednesday.Size = new System.Drawing.Size(99, 21);
			this.cboWednesday.TabIndex = 17;
			// 
			// cboTuesday
			// 
			this.cboTuesday.AssociatedLabel = null;
			this.cboTuesday.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboTuesday.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboTuesday.FormattingEnabled = true;
			this.cboTuesday.IsDirty = false;
			this.cboTuesday.Location = new System.Drawing.Point(90, 65);
			this.cboTuesday.Name = "cboTuesday";
			this.cboTuesday.Required = false;
			this.cboTuesday.Size = new System.Drawing.Size(99, 21);
			this.cboTuesday.TabIndex = 16;
			// 
			// cboMonday
			// 
			this.cboMonday.AssociatedLabel = null;
			this.cboMonday.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboMonday.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboMonday.FormattingEnabled = true;
			this.cboMonday.IsDirty = false;
			this.cboMonday.Location = new System.Drawing.Point(90, 38);
			this.cboMonday.Name = "cboMonday";
			this.cboMonday.Required = false;
			this.cboMonday.Size = new System.Drawing.Size(99, 21);
			this.cboMonday.TabIndex = 15;
			// 
			// cboSunday
			// 
			this.cboSunday.AssociatedLabel = null;
			this.cboSunday.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboSunday.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSunday.FormattingEnabled = true;
			this.cboSunday.IsDirty = false;
			this.cboSunday.Location = new System.Drawing.Point(90, 11);
			this.cboSunday.Name = "cboSunday";
			this.cboSunday.Required = false;
			this.cboSunday.Size = new System.Drawing.Size(99, 21);
			this.cboSunday.TabIndex = 14;
			// 
			// chkSaturday
			// 
			this.chkSaturday.AssociatedLabel = null;
			this.chkSaturday.IsDirty = false;
			this.chkSaturday.Location = new System.Drawing.Point(195, 66);
			this.chkSaturday.Name = "chkSaturday";
			this.chkSaturday.Required = false;
			this.chkSaturday.Size = new System.Drawing.Size(70, 19);
			this.chkSaturday.TabIndex = 12;
			this.chkSaturday.Text = "Saturday";
			// 
			// chkFriday
			// 
			this.chkFriday.AssociatedLabel = null;
			this.chkFriday.IsDirty = false;
			this.chkFriday.Location = new System.Drawing.Point(195, 40);
			this.chkFriday.Name = "chkFriday";
			this.chkFriday.Required = false;
			this.chkFriday.Size = new System.Drawing.Size(61, 16);
			this.chkFriday.TabIndex = 10;
			this.chkFriday.Text = "Friday";
			// 
			// chkThursday
			// 
			this.chkThursday.AssociatedLabel = null;
			this.chkThursday.IsDirty = false;
			this.chkThursday.Location = new System.Drawing.Point(195, 14);
			this.chkThursday.Name = "chkThursday";
			this.chkThursday.Required = false;
			this.chkThursday.Size = new System.Drawing.Size(71, 17);
			this.chkThursday.TabIndex = 8;
			this.chkThursday.Text = "Thursday";
			// 
			// chkWednesday
			// 
			this.chkWednesday.AssociatedLabel = null;
			this.chkWednesday.IsDirty = false;
			this.chkWednesday.Location = new System.Drawing.Point(10, 92);
			this.chkWednesday.Name = "chkWednesday";
			this.chkWednesday.Required = false;
			this.chkWednesday.Size = new System.Drawing.Size(86, 17);
			this.chkWednesday.TabIndex = 6;
			this.chkWednesday.Text = "Wednesday";
			// 
			// chkTuesday
			// 
			this.chkTuesday.AssociatedLabel = null;
			this.chkTuesday.IsDirty = false;
			this.chkTuesday.Location = new System.Drawing.Point(10, 67);
			this.chkTuesday.Name = "chkTuesday";
			this.chkTuesday.Required = false;
			this.chkTuesday.Size = new System.Drawing.Size(73, 17);
			this.chkTuesday.TabIndex = 4;
			this.chkTuesday.Text = "Tuesday";
			// 
			// chkMonday
			// 
			this.chkMonday.AssociatedLabel = null;
			this.chkMonday.IsDirty = false;
			this.chkMonday.Location = new System.Drawing.Point(10, 40);
			this.chkMonday.Name = "chkMonday";
			this.chkMonday.Required = false;
			this.chkMonday.Size = new System.Drawing.Size(66, 16);
			this.chkMonday.TabIndex = 2;
			this.chkMonday.Text = "Monday";
			// 
			// chkSunday
			// 
			this.chkSunday.AssociatedLabel = null;
			this.chkSunday.IsDirty = false;
			this.chkSunday.Location = new System.Drawing.Point(10, 13);
			this.chkSunday.Name = "chkSunday";
			this.chkSunday.Required = false;
			this.chkSunday.Size = new System.Drawing.Size(71, 16);
			this.chkSunday.TabIndex = 0;
			this.chkSunday.Text = "Sunday";
			// 
			// grpPhase
			// 
			this.grpPhase.AssociatedLabel = null;
			this.grpPhase.BackColor = System.Drawing.Color.Transparent;
			this.grpPhase.CanGrowHorizontally = false;
			this.grpPhase.CanGrowVertically = false;
			this.grpPhase.Controls.Add(this.cboPhaseType);
			this.grpPhase.Controls.Add(this.txtCurrentPhase);
			this.grpPhase.Controls.Add(this.lblNewPhase);
			this.grpPhase.Controls.Add(this.lblCurrentPhase);
			this.grpPhase.FixedHeight = 0D;
			this.grpPhase.FixedWidth = 0D;
			this.grpPhase.HeightFactor = 1;
			this.grpPhase.Location = new System.Drawing.Point(11, 29);
			this.grpPhase.Name = "grpPhase";
			this.grpPhase.Required = false;
			this.grpPhase.Size = new System.Drawing.Size(149, 90);
			this.grpPhase.TabIndex = 6;
			this.grpPhase.TabStop = false;
			this.grpPhase.WidthFactor = 1;
			// 
			// cboPhaseType
			// 
			this.cboPhaseType.AssociatedLabel = null;
			this.cboPhaseType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboPhaseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPhaseType.FormattingEnabled = true;
			this.cboPhaseType.IsDirty = false;
			this.cboPhaseType.Location = new System.Drawing.Point(12, 62);
			this.cboPhaseType.Name = "cboPhaseType";
			this.cboPhaseType.Required = false;
			this.cboPhaseType.Size = new System.Drawing.Size(127, 21);
			this.cboPhaseType.TabIndex = 3;
			// 
			// txtCurrentPhase
			// 
			this.txtCurrentPhase.AssociatedLabel = null;
			this.txtCurrentPhase.BackColor = System.Drawing.Color.Transparent;
			this.txtCurrentPhase.IsDataLabel = false;
			this.txtCurrentPhase.Location = new System.Drawing.Point(5, 31);
			this.txtCurrentPhase.Name = "txtCurrentPhase";
			this.txtCurrentPhase.Required = false;
			this.txtCurrentPhase.Size = new System.Drawing.Size(136, 12);
			this.txtCurrentPhase.TabIndex = 2;
			this.txtCurrentPhase.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblNewPhase
			// 
			this.lblNewPhase.AssociatedLabel = null;
			this.lblNewPhase.BackColor = System.Drawing.Color.Transparent;
			this.lblNewPhase.IsDataLabel = false;
			this.lblNewPhase.Location = new System.Drawing.Point(24, 47);
			this.lblNewPhase.Name = "lblNewPhase";
			this.lblNewPhase.Required = false;
			this.lblNewPhase.Size = new System.Drawing.Size(113, 13);
			this.lblNewPhase.TabIndex = 1;
			this.lblNewPhase.Text = "New Phase(Optional)";
			// 
			// lblCurrentPhase
			// 
			this.lblCurrentPhase.AssociatedLabel = null;
			this.lblCurrentPhase.BackColor = System.Drawing.Color.Transparent;
			this.lblCurrentPhase.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblCurrentPhase.IsDataLabel = false;
			this.lblCurrentPhase.Location = new System.Drawing.Point(42, 13);
			this.lblCurrentPhase.Name = "lblCurrentPhase";
			this.lblCurrentPhase.Required = false;
			this.lblCurrentPhase.Size = new System.Drawing.Size(78, 14);
			this.lblCurrentPhase.TabIndex = 0;
			this.lblCurrentPhase.Text = "Current Phase";
			// 
			// lblPhaseChangeProcessDate
			// 
			this.lblPhaseChangeProcessDate.AssociatedLabel = null;
			this.lblPhaseChangeProcessDate.BackColor = System.Drawing.Color.Transparent;
			this.lblPhaseChangeProcessDate.IsDataLabel = false;
			this.lblPhaseChangeProcessDate.Location = new System.Drawing.Point(-1, 9);
			this.lblPhaseChangeProcessDate.Name = "lblPhaseChangeProcessDate";
			this.lblPhaseChangeProcessDate.Required = false;
			this.lblPhaseChangeProcessDate.Size = new System.Drawing.Size(66, 16);
			this.lblPhaseChangeProcessDate.TabIndex = 2;
			this.lblPhaseChangeProcessDate.Text = "Process On:";
			// 
			// tabTitrateDetox
			// 
			this.tabTitrateDetox.Controls.Add(this.dteTDProcessDate);
			this.tabTitrateDetox.Controls.Add(this.pnlForGrpChangeDoseBy);
			this.tabTitrateDetox.Controls.Add(this.cboTitrateUpDownType);
			this.tabTitrateDetox.Controls.Add(this.grpIntervalSchedule);
			this.tabTitrateDetox.Controls.Add(this.chkGenerateSchedule);
			this.tabTitrateDetox.Controls.Add(this.lblGenerateSchedule);
			this.tabTitrateDetox.Controls.Add(this.lblTDProcessOn);
			this.tabTitrateDetox.Controls.Add(this.lblTDScheduleType);
			this.tabTitrateDetox.Location = new System.Drawing.Point(4, 22);
			this.tabTitrateDetox.Name = "tabTitrateDetox";
			this.tabTitrateDetox.Size = new System.Drawing.Size(760, 124);
			this.tabTitrateDetox.TabIndex = 4;
			this.tabTitrateDetox.Text = "Titrate/Detox";
			this.tabTitrateDetox.UseVisualStyleBackColor = true;
			this.tabTitrateDetox.Visible = false;
			// 
			// dteTDProcessDate
			// 
			this.dteTDProcessDate.AssociatedLabel = null;
			// 
			// dteTDProcessDate.DropDownCalendar
			// 
			this.dteTDProcessDate.BindableValue = new System.DateTime(2005, 1, 18, 0, 0, 0, 0);
			this.dteTDProcessDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
			this.dteTDProcessDate.DropDownCalendar.Name = "";
			this.dteTDProcessDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
			this.dteTDProcessDate.DropDownCalendar.TabIndex = 0;
			this.dteTDProcessDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDownCalendar;
			this.dteTDProcessDate.IsDirty = false;
			this.dteTDProcessDate.Location = new System.Drawing.Point(153, 35);
			// 
			// 
			// 
			this.dteTDProcessDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
			this.dteTDProcessDate.Name = "dteTDProcessDate";
			this.dteTDProcessDate.Nullable = true;
			this.dteTDProcessDate.NullButtonText = "Clear";
			this.dteTDProcessDate.Required = false;
			this.dteTDProcessDate.ShowNullButton = true;
			this.dteTDProcessDate.Size = new System.Drawing.Size(84, 20);
			this.dteTDProcessDate.TabIndex = 12;
			// 
			// 
			// 
			this.dteTDProcessDate.Value = new System.DateTime(2005, 1, 18, 0, 0, 0, 0);
			// 
			// pnlForGrpChangeDoseBy
			// 
			this.pnlForGrpChangeDoseBy.AssociatedLabel = null;
			this.pnlForGrpChangeDoseBy.BackColor = System.Drawing.Color.Transparent;
			this.pnlForGrpChangeDoseBy.CanGrowHorizontally = false;
			this.pnlForGrpChangeDoseBy.CanGrowVertically = false;
			this.pnlForGrpChangeDoseBy.Controls.Add(this.grpChangeDoseBy);
			this.pnlForGrpChangeDoseBy.FixedHeight = 0D;
			this.pnlForGrpChangeDoseBy.FixedWidth = 0D;
			this.pnlForGrpChangeDoseBy.HeightFactor = 1;
			this.pnlForGrpChangeDoseBy.Location = new System.Drawing.Point(12, 78);
			this.pnlForGrpChangeDoseBy.Name = "pnlForGrpChangeDoseBy";
			this.pnlForGrpChangeDoseBy.Required = false;
			this.pnlForGrpChangeDoseBy.Size = new System.Drawing.Size(300, 41);
			this.pnlForGrpChangeDoseBy.TabIndex = 11;
			this.pnlForGrpChangeDoseBy.WidthFactor = 1;
			// 
			// grpChangeDoseBy
			// 
			this.grpChangeDoseBy.AssociatedLabel = null;
			this.grpChangeDoseBy.CanGrowHorizontally = false;
			this.grpChangeDoseBy.CanGrowVertically = false;
			this.grpChangeDoseBy.Controls.Add(this.optFixedPercentage);
			this.grpChangeDoseBy.Controls.Add(this.optFixedAmount);
			this.grpChangeDoseBy.Enabled = false;
			this.grpChangeDoseBy.FixedHeight = 0D;
			this.grpChangeDoseBy.FixedWidth = 0D;
			this.grpChangeDoseBy.HeightFactor = 1;
			this.grpChangeDoseBy.Location = new System.Drawing.Point(9, 1);
			this.grpChangeDoseBy.Name = "grpChangeDoseBy";
			this.grpChangeDoseBy.Required = false;
			this.grpChangeDoseBy.Size = new System.Drawing.Size(286, 37);
			this.grpChangeDoseBy.TabIndex = 9;
			this.grpChangeDoseBy.TabStop = false;
			this.grpChangeDoseBy.Text = "Change Dose by";
			this.grpChangeDoseBy.WidthFactor = 1;
			// 
			// optFixedPercentage
			// 
			this.optFixedPercentage.AssociatedLabel = null;
			this.optFixedPercentage.BackColor = System.Drawing.Color.Transparent;
			this.optFixedPercentage.IsDirty = false;
			this.optFixedPercentage.Location = new System.Drawing.Point(149, 16);
			this.optFixedPercentage.Name = "optFixedPercentage";
			this.optFixedPercentage.Required = false;
			this.optFixedPercentage.Size = new System.Drawing.Size(137, 18);
			this.optFixedPercentage.TabIndex = 1;
			this.optFixedPercentage.Text = "Fixed Percentage (%)";
			this.optFixedPercentage.UseVisualStyleBackColor = false;
			// 
			// optFixedAmount
			// 
			this.optFixedAmount.AssociatedLabel = null;
			this.optFixedAmount.BackColor = System.Drawing.Color.Transparent;
			this.optFixedAmount.Checked = true;
			this.optFixedAmount.IsDirty = false;
			this.optFixedAmount.Location = new System.Drawing.Point(8, 16);
			this.optFixedAmount.Name = "optFixedAmount";
			this.optFixedAmount.Required = false;
			this.optFixedAmount.Size = new System.Drawing.Size(138, 17);
			this.optFixedAmount.TabIndex = 0;
			this.optFixedAmount.TabStop = true;
			this.optFixedAmount.Text = "Fixed Amount (mgs)";
			this.optFixedAmount.UseVisualStyleBackColor = false;
			// 
			// cboTitrateUpDownType
			// 
			this.cboTitrateUpDownType.AssociatedLabel = this.lblTDScheduleType;
			this.cboTitrateUpDownType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboTitrateUpDownType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboTitrateUpDownType.FormattingEnabled = true;
			this.cboTitrateUpDownType.IsDirty = false;
			this.cboTitrateUpDownType.Location = new System.Drawing.Point(153, 9);
			this.cboTitrateUpDownType.Name = "cboTitrateUpDownType";
			this.cboTitrateUpDownType.Required = true;
			this.cboTitrateUpDownType.Size = new System.Drawing.Size(141, 21);
			this.cboTitrateUpDownType.TabIndex = 10;
			// 
			// lblTDScheduleType
			// 
			this.lblTDScheduleType.AssociatedLabel = null;
			this.lblTDScheduleType.BackColor = System.Drawing.Color.Transparent;
			this.lblTDScheduleType.IsDataLabel = false;
			this.lblTDScheduleType.Location = new System.Drawing.Point(9, 9);
			this.lblTDScheduleType.Name = "lblTDScheduleType";
			this.lblTDScheduleType.Required = false;
			this.lblTDScheduleType.Size = new System.Drawing.Size(122, 17);
			this.lblTDScheduleType.TabIndex = 0;
			this.lblTDScheduleType.Text = "Select Schedule Type:";
			// 
			// grpIntervalSchedule
			// 
			this.grpIntervalSchedule.AssociatedLabel = null;
			this.grpIntervalSchedule.BackColor = System.Drawing.Color.Transparent;
			this.grpIntervalSchedule.CanGrowHorizontally = false;
			this.grpIntervalSchedule.CanGrowVertically = false;
			this.grpIntervalSchedule.Controls.Add(this.lbldays);
			this.grpIntervalSchedule.Controls.Add(this.txtFixedInterval);
			this.grpIntervalSchedule.Controls.Add(this.txtStopDoseAt4);
			this.grpIntervalSchedule.Controls.Add(this.txtStopDoseAt3);
			this.grpIntervalSchedule.Controls.Add(this.txtStopDoseAt2);
			this.grpIntervalSchedule.Controls.Add(this.txtStopDoseAt1);
			this.grpIntervalSchedule.Controls.Add(this.txtChangeBy4);
			this.grpIntervalSchedule.Controls.Add(this.txtChangeBy3);
			this.grpIntervalSchedule.Controls.Add(this.txtChangeBy2);
			this.grpIntervalSchedule.Controls.Add(this.txtChangeBy1);
			this.grpIntervalSchedule.Controls.Add(this.lblDoseChageApply);
			this.grpIntervalSchedule.Controls.Add(this.lblDoseStop);
			this.grpIntervalSchedule.Controls.Add(this.lblChangeDose);
			this.grpIntervalSchedule.Controls.Add(this.lblTD4);
			this.grpIntervalSchedule.Controls.Add(this.lblTD3);
			this.grpIntervalSchedule.Controls.Add(this.lblTD2);
			this.grpIntervalSchedule.Controls.Add(this.lblTD1);
			this.grpIntervalSchedule.Controls.Add(this.lblDoseNumber);
			this.grpIntervalSchedule.Enabled = false;
			this.grpIntervalSchedule.FixedHeight = 0D;
			this.grpIntervalSchedule.FixedWidth = 0D;
			this.grpIntervalSchedule.HeightFactor = 1;
			this.grpIntervalSchedule.Location = new System.Drawing.Point(317, 9);
			this.grpIntervalSchedule.Name = "grpIntervalSchedule";
			this.grpIntervalSchedule.Required = false;
			this.grpIntervalSchedule.Size = new System.Drawing.Size(439, 111);
			this.grpIntervalSchedule.TabIndex = 9;
			this.grpIntervalSchedule.TabStop = false;
			this.grpIntervalSchedule.Text = "Fixed Interval Schedule";
			this.grpIntervalSchedule.WidthFactor = 1;
			// 
			// lbldays
			// 
			this.lbldays.AssociatedLabel = null;
			this.lbldays.BackColor = System.Drawing.Color.Transparent;
			this.lbldays.IsDataLabel = false;
			this.lbldays.Location = new System.Drawing.Point(241, 92);
			this.lbldays.Name = "lbldays";
			this.lbldays.Required = false;
			this.lbldays.Size = new System.Drawing.Size(31, 15);
			this.lbldays.TabIndex = 17;
			this.lbldays.Text = "days";
			// 
			// txtFixedInterval
			// 
			this.txtFixedInterval.AllowNegative = false;
			this.txtFixedInterval.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtFixedInterval.AssociatedLabel = this.lblDoseChageApply;
			this.txtFixedInterval.ForceDecimals = false;
			this.txtFixedInterval.HiddenText = "";
			this.txtFixedInterval.IsDirty = false;
			this.txtFixedInterval.Location = new System.Drawing.Point(199, 87);
			this.txtFixedInterval.MaxValue = 2147483647D;
			this.txtFixedInterval.MinValue = 0D;
			this.txtFixedInterval.Name = "txtFixedInterval";
			this.txtFixedInterval.NumberOfDecimalDigits = 2;
			this.txtFixedInterval.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.IntegerType;
			this.txtFixedInterval.Required = false;
			this.txtFixedInterval.ShowCutCopyPasteContextMenu = false;
			this.txtFixedInterval.Size = new System.Drawing.Size(29, 19);
			this.txtFixedInterval.TabIndex = 16;
			this.txtFixedInterval.UnderlineYOffset = 0;
			// 
			// lblDoseChageApply
			// 
			this.lblDoseChageApply.AssociatedLabel = null;
			this.lblDoseChageApply.BackColor = System.Drawing.Color.Transparent;
			this.lblDoseChageApply.IsDataLabel = false;
			this.lblDoseChageApply.Location = new System.Drawing.Point(11, 92);
			this.lblDoseChageApply.Name = "lblDoseChageApply";
			this.lblDoseChageApply.Required = false;
			this.lblDoseChageApply.Size = new System.Drawing.Size(169, 15);
			this.lblDoseChageApply.TabIndex = 7;
			this.lblDoseChageApply.Text = "Apply change to the dose every";
			// 
			// txtStopDoseAt4
			// 
			this.txtStopDoseAt4.AllowNegative = false;
			this.txtStopDoseAt4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtStopDoseAt4.AssociatedLabel = null;
			this.txtStopDoseAt4.ForceDecimals = false;
			this.txtStopDoseAt4.HiddenText = "";
			this.txtStopDoseAt4.IsDirty = false;
			this.txtStopDoseAt4.Location = new System.Drawing.Point(380, 64);
			this.txtStopDoseAt4.MaxValue = 2147483647D;
			this.txtStopDoseAt4.MinValue = 0D;
			this.txtStopDoseAt4.Name = "txtStopDoseAt4";
			this.txtStopDoseAt4.NumberOfDecimalDigits = 2;
			this.txtStopDoseAt4.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.IntegerType;
			this.txtStopDoseAt4.Required = false;
			this.txtStopDoseAt4.ShowCutCopyPasteContextMenu = false;
			this.txtStopDoseAt4.Size = new System.Drawing.Size(29, 19);
			this.txtStopDoseAt4.TabIndex = 15;
			this.txtStopDoseAt4.UnderlineYOffset = 0;
			// 
			// txtStopDoseAt3
			// 
			this.txtStopDoseAt3.AllowNegative = false;
			this.txtStopDoseAt3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtStopDoseAt3.AssociatedLabel = null;
			this.txtStopDoseAt3.ForceDecimals = false;
			this.txtStopDoseAt3.HiddenText = "";
			this.txtStopDoseAt3.IsDirty = false;
			this.txtStopDoseAt3.Location = new System.Drawing.Point(323, 64);
			this.txtStopDoseAt3.MaxValue = 2147483647D;
			this.txtStopDoseAt3.MinValue = 0D;
			this.txtStopDoseAt3.Name = "txtStopDoseAt3";
			this.txtStopDoseAt3.NumberOfDecimalDigits = 2;
			this.txtStopDoseAt3.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.IntegerType;
			this.txtStopDoseAt3.Required = false;
			this.txtStopDoseAt3.ShowCutCopyPasteContextMenu = false;
			this.txtStopDoseAt3.Size = new System.Drawing.Size(29, 19);
			this.txtStopDoseAt3.TabIndex = 14;
			this.txtStopDoseAt3.UnderlineYOffset = 0;
			// 
			// txtStopDoseAt2
			// 
			this.txtStopDoseAt2.AllowNegative = false;
			this.txtStopDoseAt2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtStopDoseAt2.AssociatedLabel = null;
			this.txtStopDoseAt2.ForceDecimals = false;
			this.txtStopDoseAt2.HiddenText = "";
			this.txtStopDoseAt2.IsDirty = false;
			this.txtStopDoseAt2.Location = new System.Drawing.Point(265, 64);
			this.txtStopDoseAt2.MaxValue = 2147483647D;
			this.txtStopDoseAt2.MinValue = 0D;
			this.txtStopDoseAt2.Name = "txtStopDoseAt2";
			this.txtStopDoseAt2.NumberOfDecimalDigits = 2;
			this.txtStopDoseAt2.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.IntegerType;
			this.txtStopDoseAt2.Required = false;
			this.txtStopDoseAt2.ShowCutCopyPasteContextMenu = false;
			this.txtStopDoseAt2.Size = new System.Drawing.Size(29, 19);
			this.txtStopDoseAt2.TabIndex = 13;
			this.txtStopDoseAt2.UnderlineYOffset = 0;
			// 
			// txtStopDoseAt1
			// 
			this.txtStopDoseAt1.AllowNegative = false;
			this.txtStopDoseAt1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtStopDoseAt1.AssociatedLabel = null;
			this.txtStopDoseAt1.ForceDecimals = false;
			this.txtStopDoseAt1.HiddenText = "";
			this.txtStopDoseAt1.IsDirty = false;
			this.txtStopDoseAt1.Location = new System.Drawing.Point(199, 64);
			this.txtStopDoseAt1.MaxValue = 2147483647D;
			this.txtStopDoseAt1.MinValue = 0D;
			this.txtStopDoseAt1.Name = "txtStopDoseAt1";
			this.txtStopDoseAt1.NumberOfDecimalDigits = 2;
			this.txtStopDoseAt1.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.IntegerType;
			this.txtStopDoseAt1.Required = false;
			this.txtStopDoseAt1.ShowCutCopyPasteContextMenu = false;
			this.txtStopDoseAt1.Size = new System.Drawing.Size(29, 19);
			this.txtStopDoseAt1.TabIndex = 12;
			this.txtStopDoseAt1.UnderlineYOffset = 0;
			// 
			// txtChangeBy4
			// 
			this.txtChangeBy4.AllowNegative = false;
			this.txtChangeBy4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtChangeBy4.AssociatedLabel = null;
			this.txtChangeBy4.ForceDecimals = false;
			this.txtChangeBy4.HiddenText = "";
			this.txtChangeBy4.IsDirty = false;
			this.txtChangeBy4.Location = new System.Drawing.Point(380, 41);
			this.txtChangeBy4.MaxValue = 2147483647D;
			this.txtChangeBy4.MinValue = 0D;
			this.txtChangeBy4.Name = "txtChangeBy4";
			this.txtChangeBy4.NumberOfDecimalDigits = 2;
			this.txtChangeBy4.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.IntegerType;
			this.txtChangeBy4.Required = false;
			this.txtChangeBy4.ShowCutCopyPasteContextMenu = false;
			this.txtChangeBy4.Size = new System.Drawing.Size(29, 19);
			this.txtChangeBy4.TabIndex = 11;
			this.txtChangeBy4.UnderlineYOffset = 0;
			// 
			// txtChangeBy3
			// 
			this.txtChangeBy3.AllowNegative = false;
			this.txtChangeBy3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtChangeBy3.AssociatedLabel = null;
			this.txtChangeBy3.ForceDecimals = false;
			this.txtChangeBy3.HiddenText = "";
			this.txtChangeBy3.IsDirty = false;
			this.txtChangeBy3.Location = new System.Drawing.Point(323, 41);
			this.txtChangeBy3.MaxValue = 2147483647D;
			this.txtChangeBy3.MinValue = 0D;
			this.txtChangeBy3.Name = "txtChangeBy3";
			this.txtChangeBy3.NumberOfDecimalDigits = 2;
			this.txtChangeBy3.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.IntegerType;
			this.txtChangeBy3.Required = false;
			this.txtChangeBy3.ShowCutCopyPasteContextMenu = false;
			this.txtChangeBy3.Size = new System.Drawing.Size(29, 19);
			this.txtChangeBy3.TabIndex = 10;
			this.txtChangeBy3.UnderlineYOffset = 0;
			// 
			// txtChangeBy2
			// 
			this.txtChangeBy2.AllowNegative = false;
			this.txtChangeBy2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtChangeBy2.AssociatedLabel = null;
			this.txtChangeBy2.ForceDecimals = false;
			this.txtChangeBy2.HiddenText = "";
			this.txtChangeBy2.IsDirty = false;
			this.txtChangeBy2.Location = new System.Drawing.Point(265, 41);
			this.txtChangeBy2.MaxValue = 2147483647D;
			this.txtChangeBy2.MinValue = 0D;
			this.txtChangeBy2.Name = "txtChangeBy2";
			this.txtChangeBy2.NumberOfDecimalDigits = 2;
			this.txtChangeBy2.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.IntegerType;
			this.txtChangeBy2.Required = false;
			this.txtChangeBy2.ShowCutCopyPasteContextMenu = false;
			this.txtChangeBy2.Size = new System.Drawing.Size(29, 19);
			this.txtChangeBy2.TabIndex = 9;
			this.txtChangeBy2.UnderlineYOffset = 0;
			// 
			// txtChangeBy1
			// 
			this.txtChangeBy1.AllowNegative = false;
			this.txtChangeBy1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtChangeBy1.AssociatedLabel = null;
			this.txtChangeBy1.ForceDecimals = false;
			this.txtChangeBy1.HiddenText = "";
			this.txtChangeBy1.IsDirty = false;
			this.txtChangeBy1.Location = new System.Drawing.Point(199, 41);
			this.txtChangeBy1.MaxValue = 2147483647D;
			this.txtChangeBy1.MinValue = 0D;
			this.txtChangeBy1.Name = "txtChangeBy1";
			this.txtChangeBy1.NumberOfDecimalDigits = 2;
			this.txtChangeBy1.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.IntegerType;
			this.txtChangeBy1.Required = false;
			this.txtChangeBy1.ShowCutCopyPasteContextMenu = false;
			this.txtChangeBy1.Size = new System.Drawing.Size(29, 19);
			this.txtChangeBy1.TabIndex = 8;
			this.txtChangeBy1.UnderlineYOffset = 0;
			// 
			// lblDoseStop
			// 
			this.lblDoseStop.AssociatedLabel = null;
			this.lblDoseStop.BackColor = System.Drawing.Color.Transparent;
			this.lblDoseStop.IsDataLabel = false;
			this.lblDoseStop.Location = new System.Drawing.Point(11, 68);
			this.lblDoseStop.Name = "lblDoseStop";
			this.lblDoseStop.Required = false;
			this.lblDoseStop.Size = new System.Drawing.Size(173, 13);
			this.lblDoseStop.TabIndex = 6;
			this.lblDoseStop.Text = "Stop when dose reaches (mgs):";
			// 
			// lblChangeDose
			// 
			this.lblChangeDose.AssociatedLabel = null;
			this.lblChangeDose.BackColor = System.Drawing.Color.Transparent;
			this.lblChangeDose.IsDataLabel = false;
			this.lblChangeDose.Location = new System.Drawing.Point(11, 44);
			this.lblChangeDose.Name = "lblChangeDose";
			this.lblChangeDose.Required = false;
			this.lblChangeDose.Size = new System.Drawing.Size(180, 16);
			this.lblChangeDose.TabIndex = 5;
			this.lblChangeDose.Text = "Change Dose Amount by XX mgs:";
			// 
			// lblTD4
			// 
			this.lblTD4.AssociatedLabel = null;
			this.lblTD4.BackColor = System.Drawing.Color.Transparent;
			this.lblTD4.IsDataLabel = false;
			this.lblTD4.Location = new System.Drawing.Point(389, 21);
			this.lblTD4.Name = "lblTD4";
			this.lblTD4.Required = false;
			this.lblTD4.Size = new System.Drawing.Size(11, 15);
			this.lblTD4.TabIndex = 4;
			this.lblTD4.Text = "4";
			// 
			// lblTD3
			// 
			this.lblTD3.AssociatedLabel = null;
			this.lblTD3.BackColor = System.Drawing.Color.Transparent;
			this.lblTD3.IsDataLabel = false;
			this.lblTD3.Location = new System.Drawing.Point(332, 21);
			this.lblTD3.Name = "lblTD3";
			this.lblTD3.Required = false;
			this.lblTD3.Size = new System.Drawing.Size(11, 15);
			this.lblTD3.TabIndex = 3;
			this.lblTD3.Text = "3";
			// 
			// lblTD2
			// 
			this.lblTD2.AssociatedLabel = null;
			this.lblTD2.BackColor = System.Drawing.Color.Transparent;
			this.lblTD2.IsDataLabel = false;
			this.lblTD2.Location = new System.Drawing.Point(274, 21);
			this.lblTD2.Name = "lblTD2";
			this.lblTD2.Required = false;
			this.lblTD2.Size = new System.Drawing.Size(11, 15);
			this.lblTD2.TabIndex = 2;
			this.lblTD2.Text = "2";
			// 
			// lblTD1
			// 
			this.lblTD1.AssociatedLabel = null;
			this.lblTD1.BackColor = System.Drawing.Color.Transparent;
			this.lblTD1.IsDataLabel = false;
			this.lblTD1.Location = new System.Drawing.Point(208, 21);
			this.lblTD1.Name = "lblTD1";
			this.lblTD1.Required = false;
			this.lblTD1.Size = new System.Drawing.Size(11, 15);
			this.lblTD1.TabIndex = 1;
			this.lblTD1.Text = "1";
			// 
			// lblDoseNumber
			// 
			this.lblDoseNumber.AssociatedLabel = null;
			this.lblDoseNumber.BackColor = System.Drawing.Color.Transparent;
			this.lblDoseNumber.IsDataLabel = false;
			this.lblDoseNumber.Location = new System.Drawing.Point(10, 21);
			this.lblDoseNumber.Name = "lblDoseNumber";
			this.lblDoseNumber.Required = false;
			this.lblDoseNumber.Size = new System.Drawing.Size(167, 15);
			this.lblDoseNumber.TabIndex = 0;
			this.lblDoseNumber.Text = "Dose #\'s (including Split Doses):";
			// 
			// chkGenerateSchedule
			// 
			this.chkGenerateSchedule.AssociatedLabel = null;
			this.chkGenerateSchedule.IsDirty = false;
			this.chkGenerateSchedule.Location = new System.Drawing.Point(153, 62);
			this.chkGenerateSchedule.Name = "chkGenerateSchedule";
			this.chkGenerateSchedule.Required = false;
			this.chkGenerateSchedule.Size = new System.Drawing.Size(15, 14);
			this.chkGenerateSchedule.TabIndex = 5;
			// 
			// lblGenerateSchedule
			// 
			this.lblGenerateSchedule.AssociatedLabel = null;
			this.lblGenerateSchedule.BackColor = System.Drawing.Color.Transparent;
			this.lblGenerateSchedule.IsDataLabel = false;
			this.lblGenerateSchedule.Location = new System.Drawing.Point(9, 61);
			this.lblGenerateSchedule.Name = "lblGenerateSchedule";
			this.lblGenerateSchedule.Required = false;
			this.lblGenerateSchedule.Size = new System.Drawing.Size(128, 17);
			this.lblGenerateSchedule.TabIndex = 4;
			this.lblGenerateSchedule.Text = "Generate the Schedule?";
			// 
			// lblTDProcessOn
			// 
			this.lblTDProcessOn.AssociatedLabel = null;
			this.lblTDProcessOn.BackColor = System.Drawing.Color.Transparent;
			this.lblTDProcessOn.IsDataLabel = false;
			this.lblTDProcessOn.Location = new System.Drawing.Point(9, 35);
			this.lblTDProcessOn.Name = "lblTDProcessOn";
			this.lblTDProcessOn.Required = false;
			this.lblTDProcessOn.Size = new System.Drawing.Size(66, 17);
			this.lblTDProcessOn.TabIndex = 2;
			this.lblTDProcessOn.Text = "Process On:";
			// 
			// tabDoseChange
			// 
			this.tabDoseChange.Controls.Add(this.grpDoseChange4);
			this.tabDoseChange.Controls.Add(this.grpDoseChange3);
			this.tabDoseChange.Controls.Add(this.grpDoseChange2);
			this.tabDoseChange.Controls.Add(this.grpDoseChange1);
			this.tabDoseChange.Controls.Add(this.lblNote);
			this.tabDoseChange.Controls.Add(this.txt4);
			this.tabDoseChange.Controls.Add(this.txt3);
			this.tabDoseChange.Controls.Add(this.txt2);
			this.tabDoseChange.Controls.Add(this.txt1);
			this.tabDoseChange.Controls.Add(this.lbl4);
			this.tabDoseChange.Controls.Add(this.lbl3);
			this.tabDoseChange.Controls.Add(this.lbl2);
			this.tabDoseChange.Controls.Add(this.lbl1);
			this.tabDoseChange.Controls.Add(this.lblTotalDose);
			this.tabDoseChange.Location = new System.Drawing.Point(4, 22);
			this.tabDoseChange.Name = "tabDoseChange";
			this.tabDoseChange.Size = new System.Drawing.Size(760, 124);
			this.tabDoseChange.TabIndex = 1;
			this.tabDoseChange.Text = "Dosage Change";
			this.tabDoseChange.UseVisualStyleBackColor = true;
			this.tabDoseChange.Visible = false;
			// 
			// grpDoseChange4
			// 
			this.grpDoseChange4.AssociatedLabel = null;
			this.grpDoseChange4.BackColor = System.Drawing.Color.Transparent;
			this.grpDoseChange4.CanGrowHorizontally = false;
			this.grpDoseChange4.CanGrowVertically = false;
			this.grpDoseChange4.Controls.Add(this.dteDC4ProcessDate);
			this.grpDoseChange4.Controls.Add(this.txtDC4NewDose4);
			this.grpDoseChange4.Controls.Add(this.lblDC4NewDose);
			this.grpDoseChange4.Controls.Add(this.lblDC44);
			this.grpDoseChange4.Controls.Add(this.lblDC43);
			this.grpDoseChange4.Controls.Add(this.lblDC42);
			this.grpDoseChange4.Controls.Add(this.lblDC41);
			this.grpDoseChange4.Controls.Add(this.lblDC4ProcessOn);
			this.grpDoseChange4.Controls.Add(this.txtDC4NewDose2);
			this.grpDoseChange4.Controls.Add(this.txtDC4NewDose1);
			this.grpDoseChange4.Controls.Add(this.txtDC4NewDose3);
			this.grpDoseChange4.FixedHeight = 0D;
			this.grpDoseChange4.FixedWidth = 0D;
			this.grpDoseChange4.HeightFactor = 1;
			this.grpDoseChange4.Location = new System.Drawing.Point(572, 38);
			this.grpDoseChange4.Name = "grpDoseChange4";
			this.grpDoseChange4.Required = false;
			this.grpDoseChange4.Size = new System.Drawing.Size(180, 81);
			this.grpDoseChange4.TabIndex = 13;
			this.grpDoseChange4.TabStop = false;
			this.grpDoseChange4.Text = "Dose Change #4:";
			this.grpDoseChange4.WidthFactor = 1;
			// 
			// dteDC4ProcessDate
			// 
			this.dteDC4ProcessDate.AssociatedLabel = null;
			// 
			// dteDC4ProcessDate.DropDownCalendar
			// 
			this.dteDC4ProcessDate.BindableValue = new System.DateTime(2005, 1, 18, 0, 0, 0, 0);
			this.dteDC4ProcessDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
			this.dteDC4ProcessDate.DropDownCalendar.Name = "";
			this.dteDC4ProcessDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
			this.dteDC4ProcessDate.DropDownCalendar.TabIndex = 0;
			this.dteDC4ProcessDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDownCalendar;
			this.dteDC4ProcessDate.IsDirty = false;
			this.dteDC4ProcessDate.Location = new System.Drawing.Point(73, 18);
			// 
			// 
			// 
			this.dteDC4ProcessDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
			this.dteDC4ProcessDate.Name = "dteDC4ProcessDate";
			this.dteDC4ProcessDate.Nullable = true;
			this.dteDC4ProcessDate.NullButtonText = "Clear";
			this.dteDC4ProcessDate.Required = false;
			this.dteDC4ProcessDate.ShowNullButton = true;
			this.dteDC4ProcessDate.Size = new System.Drawing.Size(84, 20);
			this.dteDC4ProcessDate.TabIndex = 12;
			// 
			// 
			// 
			this.dteDC4ProcessDate.Value = new System.DateTime(2005, 1, 18, 0, 0, 0, 0);
			// 
			// txtDC4NewDose4
			// 
			this.txtDC4NewDose4.AllowNegative = false;
			this.txtDC4NewDose4.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtDC4NewDose4.AssociatedLabel = null;
			this.txtDC4NewDose4.ForceDecimals = false;
			this.txtDC4NewDose4.HiddenText = "";
			this.txtDC4NewDose4.IsDirty = false;
			this.txtDC4NewDose4.Location = new System.Drawing.Point(142, 57);
			this.txtDC4NewDose4.MaxValue = 2147483647D;
			this.txtDC4NewDose4.MinValue = 0D;
			this.txtDC4NewDose4.Name = "txtDC4NewDose4";
			this.txtDC4NewDose4.NumberOfDecimalDigits = 2;
			this.txtDC4NewDose4.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.IntegerType;
			this.txtDC4NewDose4.Required = false;
			this.txtDC4NewDose4.ShowCutCopyPasteContextMenu = false;
			this.txtDC4NewDose4.Size = new System.Drawing.Size(31, 19);
			this.txtDC4NewDose4.TabIndex = 11;
			this.txtDC4NewDose4.UnderlineYOffset = 0;
			// 
			// lblDC4NewDose
			// 
			this.lblDC4NewDose.AssociatedLabel = null;
			this.lblDC4NewDose.BackColor = System.Drawing.Color.Transparent;
			this.lblDC4NewDose.IsDataLabel = false;
			this.lblDC4NewDose.Location = new System.Drawing.Point(3, 49);
			this.lblDC4NewDose.Name = "lblDC4NewDose";
			this.lblDC4NewDose.Required = false;
			this.lblDC4NewDose.Size = new System.Drawing.Size(37, 24);
			this.lblDC4NewDose.TabIndex = 7;
			this.lblDC4NewDose.Text = "New Dose:";
			// 
			// lblDC44
			// 
			this.lblDC44.AssociatedLabel = null;
			this.lblDC44.BackColor = System.Drawing.Color.Transparent;
			this.lblDC44.IsDataLabel = false;
			this.lblDC44.Location = new System.Drawing.Point(149, 43);
			this.lblDC44.Name = "lblDC44";
			this.lblDC44.Required = false;
			this.lblDC44.Size = new System.Drawing.Size(18, 11);
			this.lblDC44.TabIndex = 6;
			this.lblDC44.Text = "4*";
			// 
			// lblDC43
			// 
			this.lblDC43.AssociatedLabel = null;
			this.lblDC43.BackColor = System.Drawing.Color.Transparent;
			this.lblDC43.IsDataLabel = false;
			this.lblDC43.Location = new System.Drawing.Point(117, 43);
			this.lblDC43.Name = "lblDC43";
			this.lblDC43.Required = false;
			this.lblDC43.Size = new System.Drawing.Size(15, 11);
			this.lblDC43.TabIndex = 5;
			this.lblDC43.Text = "3*";
			// 
			// lblDC42
			// 
			this.lblDC42.AssociatedLabel = null;
			this.lblDC42.BackColor = System.Drawing.Color.Transparent;
			this.lblDC42.IsDataLabel = false;
			this.lblDC42.Location = new System.Drawing.Point(83, 43);
			this.lblDC42.Name = "lblDC42";
			this.lblDC42.Required = false;
			this.lblDC42.Size = new System.Drawing.Size(17, 11);
			this.lblDC42.TabIndex = 4;
			this.lblDC42.Text = "2*";
			// 
			// lblDC41
			// 
			this.lblDC41.AssociatedLabel = null;
			this.lblDC41.BackColor = System.Drawing.Color.Transparent;
			this.lblDC41.IsDataLabel = false;
			this.lblDC41.Location = new System.Drawing.Point(52, 43);
			this.lblDC41.Name = "lblDC41";
			this.lblDC41.Required = false;
			this.lblDC41.Size = new System.Drawing.Size(13, 11);
			this.lblDC41.TabIndex = 3;
			this.lblDC41.Text = "1";
			// 
			// lblDC4ProcessOn
			// 
			this.lblDC4ProcessOn.AssociatedLabel = null;
			this.lblDC4ProcessOn.BackColor = System.Drawing.Color.Transparent;
			this.lblDC4ProcessOn.IsDataLabel = false;
			this.lblDC4ProcessOn.Location = new System.Drawing.Point(3, 21);
			this.lblDC4ProcessOn.Name = "lblDC4ProcessOn";
			this.lblDC4ProcessOn.Required = false;
			this.lblDC4ProcessOn.Size = new System.Drawing.Size(66, 15);
			this.lblDC4ProcessOn.TabIndex = 0;
			this.lblDC4ProcessOn.Text = "Process On:";
			// 
			// txtDC4NewDose2
			// 
			this.txtDC4NewDose2.AllowNegative = false;
			this.txtDC4NewDose2.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtDC4NewDose2.AssociatedLabel = null;
			this.txtDC4NewDose2.ForceDecimals = false;
			this.txtDC4NewDose2.HiddenText = "";
			this.txtDC4NewDose2.IsDirty = false;
			this.txtDC4NewDose2.Location = new System.Drawing.Point(76, 57);
			this.txtDC4NewDose2.MaxValue = 2147483647D;
			this.txtDC4NewDose2.MinValue = 0D;
			this.txtDC4NewDose2.Name = "txtDC4NewDose2";
			this.txtDC4NewDose2.NumberOfDecimalDigits = 2;
			this.txtDC4NewDose2.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.IntegerType;
			this.txtDC4NewDose2.Required = false;
			this.txtDC4NewDose2.ShowCutCopyPasteContextMenu = false;
			this.txtDC4NewDose2.Size = new System.Drawing.Size(31, 19);
			this.txtDC4NewDose2.TabIndex = 9;
			this.txtDC4NewDose2.UnderlineYOffset = 0;
			// 
			// txtDC4NewDose1
			// 
			this.txtDC4NewDose1.AllowNegative = false;
			this.txtDC4NewDose1.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtDC4NewDose1.AssociatedLabel = this.lblDC41;
			this.txtDC4NewDose1.ForceDecimals = false;
			this.txtDC4NewDose1.HiddenText = "";
			this.txtDC4NewDose1.IsDirty = false;
			this.txtDC4NewDose1.Location = new System.Drawing.Point(43, 57);
			this.txtDC4NewDose1.MaxValue = 2147483647D;
			this.txtDC4NewDose1.MinValue = 0D;
			this.txtDC4NewDose1.Name = "txtDC4NewDose1";
			this.txtDC4NewDose1.NumberOfDecimalDigits = 2;
			this.txtDC4NewDose1.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.IntegerType;
			this.txtDC4NewDose1.Required = false;
			this.txtDC4NewDose1.ShowCutCopyPasteContextMenu = false;
			this.txtDC4NewDose1.Size = new System.Drawing.Size(31, 19);
			this.txtDC4NewDose1.TabIndex = 8;
			this.txtDC4NewDose1.UnderlineYOffset = 0;
			// 
			// txtDC4NewDose3
			// 
			this.txtDC4NewDose3.AllowNegative = false;
			this.txtDC4NewDose3.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtDC4NewDose3.AssociatedLabel = null;
			this.txtDC4NewDose3.ForceDecimals = false;
			this.txtDC4NewDose3.HiddenText = "";
			this.txtDC4NewDose3.IsDirty = false;
			this.txtDC4NewDose3.Location = new System.Drawing.Point(109, 57);
			this.txtDC4NewDose3.MaxValue = 2147483647D;
			this.txtDC4NewDose3.MinValue = 0D;
			this.txtDC4NewDose3.Name = "txtDC4NewDose3";
			this.txtDC4NewDose3.NumberOfDecimalDigits = 2;
			this.txtDC4NewDose3.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.IntegerType;
			this.txtDC4NewDose3.Required = false;
			this.txtDC4NewDose3.ShowCutCopyPasteContextMenu = false;
			this.txtDC4NewDose3.Size = new System.Drawing.Size(31, 19);
			this.txtDC4NewDose3.TabIndex = 10;
			this.txtDC4NewDose3.UnderlineYOffset = 0;
			// 
			// grpDoseChange3
			// 
			this.grpDoseChange3.AssociatedLabel = null;
			this.grpDoseChange3.BackColor = System.Drawing.Color.Transparent;
			this.grpDoseChange3.CanGrowHorizontally = false;
			this.grpDoseChange3.CanGrowVertically = false;
			this.grpDoseChange3.Controls.Add(this.dteDC3ProcessDate);
			this.grpDoseChange3.Controls.Add(this.txtDC3NewDose4);
			this.grpDoseChange3.Controls.Add(this.lblDC3NewDose);
			this.grpDoseChange3.Controls.Add(this.lblDC34);
			this.grpDoseChange3.Controls.Add(this.lblDC33);
			this.grpDoseChange3.Controls.Add(this.lblDC32);
			this.grpDoseChange3.Controls.Add(this.lblDC31);
			this.grpDoseChange3.Controls.Add(this.lblDC3ProcessOn);
			this.grpDoseChange3.Controls.Add(this.txtDC3NewDose2);
			this.grpDoseChange3.Controls.Add(this.txtDC3NewDose1);
			this.grpDoseChange3.Controls.Add(this.txtDC3NewDose3);
			this.grpDoseChange3.FixedHeight = 0D;
			this.grpDoseChange3.FixedWidth = 0D;
			this.grpDoseChange3.HeightFactor = 1;
			this.grpDoseChange3.Location = new System.Drawing.Point(384, 38);
			this.grpDoseChange3.Name = "grpDoseChange3";
			this.grpDoseChange3.Required = false;
			this.grpDoseChange3.Size = new System.Drawing.Size(180, 81);
			this.grpDoseChange3.TabIndex = 12;
			this.grpDoseChange3.TabStop = false;
			this.grpDoseChange3.Text = "Dose Change #3:";
			this.grpDoseChange3.WidthFactor = 1;
			// 
			// dteDC3ProcessDate
			// 
			this.dteDC3ProcessDate.AssociatedLabel = null;
			// 
			// dteDC3ProcessDate.DropDownCalendar
			// 
			this.dteDC3ProcessDate.BindableValue = new System.DateTime(2005, 1, 18, 0, 0, 0, 0);
			this.dteDC3ProcessDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
			this.dteDC3ProcessDate.DropDownCalendar.Name = "";
			this.dteDC3ProcessDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
			this.dteDC3ProcessDate.DropDownCalendar.TabIndex = 0;
			this.dteDC3ProcessDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDownCalendar;
			this.dteDC3ProcessDate.IsDirty = false;
			this.dteDC3ProcessDate.Location = new System.Drawing.Point(72, 18);
			// 
			// 
			// 
			this.dteDC3ProcessDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
			this.dteDC3ProcessDate.Name = "dteDC3ProcessDate";
			this.dteDC3ProcessDate.Nullable = true;
			this.dteDC3ProcessDate.NullButtonText = "Clear";
			this.dteDC3ProcessDate.Required = false;
			this.dteDC3ProcessDate.ShowNullButton = true;
			this.dteDC3ProcessDate.Size = new System.Drawing.Size(84, 20);
			this.dteDC3ProcessDate.TabIndex = 12;
			// 
			// 
			// 
			this.dteDC3ProcessDate.Value = new System.DateTime(2005, 1, 18, 0, 0, 0, 0);
			// 
			// txtDC3NewDose4
			// 
			this.txtDC3NewDose4.AllowNegative = false;
			this.txtDC3NewDose4.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtDC3NewDose4.AssociatedLabel = null;
			this.txtDC3NewDose4.ForceDecimals = false;
			this.txtDC3NewDose4.HiddenText = "";
			this.txtDC3NewDose4.IsDirty = false;
			this.txtDC3NewDose4.Location = new System.Drawing.Point(142, 57);
			this.txtDC3NewDose4.MaxValue = 2147483647D;
			this.txtDC3NewDose4.MinValue = 0D;
			this.txtDC3NewDose4.Name = "txtDC3NewDose4";
			this.txtDC3NewDose4.NumberOfDecimalDigits = 2;
			this.txtDC3NewDose4.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.IntegerType;
			this.txtDC3NewDose4.Required = false;
			this.txtDC3NewDose4.ShowCutCopyPasteContextMenu = false;
			this.txtDC3NewDose4.Size = new System.Drawing.Size(31, 19);
			this.txtDC3NewDose4.TabIndex = 11;
			this.txtDC3NewDose4.UnderlineYOffset = 0;
			// 
			// lblDC3NewDose
			// 
			this.lblDC3NewDose.AssociatedLabel = null;
			this.lblDC3NewDose.BackColor = System.Drawing.Color.Transparent;
			this.lblDC3NewDose.IsDataLabel = false;
			this.lblDC3NewDose.Location = new System.Drawing.Point(3, 49);
			this.lblDC3NewDose.Name = "lblDC3NewDose";
			this.lblDC3NewDose.Required = false;
			this.lblDC3NewDose.Size = new System.Drawing.Size(36, 24);
			this.lblDC3NewDose.TabIndex = 7;
			this.lblDC3NewDose.Text = "New Dose:";
			// 
			// lblDC34
			// 
			this.lblDC34.AssociatedLabel = null;
			this.lblDC34.BackColor = System.Drawing.Color.Transparent;
			this.lblDC34.IsDataLabel = false;
			this.lblDC34.Location = new System.Drawing.Point(149, 43);
			this.lblDC34.Name = "lblDC34";
			this.lblDC34.Required = false;
			this.lblDC34.Size = new System.Drawing.Size(17, 11);
			this.lblDC34.TabIndex = 6;
			this.lblDC34.Text = "4*";
			// 
			// lblDC33
			// 
			this.lblDC33.AssociatedLabel = null;
			this.lblDC33.BackColor = System.Drawing.Color.Transparent;
			this.lblDC33.IsDataLabel = false;
			this.lblDC33.Location = new System.Drawing.Point(117, 43);
			this.lblDC33.Name = "lblDC33";
			this.lblDC33.Required = false;
			this.lblDC33.Size = new System.Drawing.Size(16, 11);
			this.lblDC33.TabIndex = 5;
			this.lblDC33.Text = "3*";
			// 
			// lblDC32
			// 
			this.lblDC32.AssociatedLabel = null;
			this.lblDC32.BackColor = System.Drawing.Color.Transparent;
			this.lblDC32.IsDataLabel = false;
			this.lblDC32.Location = new System.Drawing.Point(83, 43);
			this.lblDC32.Name = "lblDC32";
			this.lblDC32.Required = false;
			this.lblDC32.Size = new System.Drawing.Size(16, 11);
			this.lblDC32.TabIndex = 4;
			this.lblDC32.Text = "2*";
			// 
			// lblDC31
			// 
			this.lblDC31.AssociatedLabel = null;
			this.lblDC31.BackColor = System.Drawing.Color.Transparent;
			this.lblDC31.IsDataLabel = false;
			this.lblDC31.Location = new System.Drawing.Point(52, 43);
			this.lblDC31.Name = "lblDC31";
			this.lblDC31.Required = false;
			this.lblDC31.Size = new System.Drawing.Size(13, 11);
			this.lblDC31.TabIndex = 3;
			this.lblDC31.Text = "1";
			// 
			// lblDC3ProcessOn
			// 
			this.lblDC3ProcessOn.AssociatedLabel = null;
			this.lblDC3ProcessOn.BackColor = System.Drawing.Color.Transparent;
			this.lblDC3ProcessOn.IsDataLabel = false;
			this.lblDC3ProcessOn.Location = new System.Drawing.Point(3, 21);
			this.lblDC3ProcessOn.Name = "lblDC3ProcessOn";
			this.lblDC3ProcessOn.Required = false;
			this.lblDC3ProcessOn.Size = new System.Drawing.Size(66, 15);
			this.lblDC3ProcessOn.TabIndex = 0;
			this.lblDC3ProcessOn.Text = "Process On:";
			// 
			// txtDC3NewDose2
			// 
			this.txtDC3NewDose2.AllowNegative = false;
			this.txtDC3NewDose2.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtDC3NewDose2.AssociatedLabel = null;
			this.txtDC3NewDose2.ForceDecimals = false;
			this.txtDC3NewDose2.HiddenText = "";
			this.txtDC3NewDose2.IsDirty = false;
			this.txtDC3NewDose2.Location = new System.Drawing.Point(76, 57);
			this.txtDC3NewDose2.MaxValue = 2147483647D;
			this.txtDC3NewDose2.MinValue = 0D;
			this.txtDC3NewDose2.Name = "txtDC3NewDose2";
			this.txtDC3NewDose2.NumberOfDecimalDigits = 2;
			this.txtDC3NewDose2.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.IntegerType;
			this.txtDC3NewDose2.Required = false;
			this.txtDC3NewDose2.ShowCutCopyPasteContextMenu = false;
			this.txtDC3NewDose2.Size = new System.Drawing.Size(31, 19);
			this.txtDC3NewDose2.TabIndex = 9;
			this.txtDC3NewDose2.UnderlineYOffset = 0;
			// 
			// txtDC3NewDose1
			// 
			this.txtDC3NewDose1.AllowNegative = false;
			this.txtDC3NewDose1.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtDC3NewDose1.AssociatedLabel = this.lblDC31;
			this.txtDC3NewDose1.ForceDecimals = false;
			this.txtDC3NewDose1.HiddenText = "";
			this.txtDC3NewDose1.IsDirty = false;
			this.txtDC3NewDose1.Location = new System.Drawing.Point(43, 57);
			this.txtDC3NewDose1.MaxValue = 2147483647D;
			this.txtDC3NewDose1.MinValue = 0D;
			this.txtDC3NewDose1.Name = "txtDC3NewDose1";
			this.txtDC3NewDose1.NumberOfDecimalDigits = 2;
			this.txtDC3NewDose1.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.IntegerType;
			this.txtDC3NewDose1.Required = false;
			this.txtDC3NewDose1.ShowCutCopyPasteContextMenu = false;
			this.txtDC3NewDose1.Size = new System.Drawing.Size(31, 19);
			this.txtDC3NewDose1.TabIndex = 8;
			this.txtDC3NewDose1.UnderlineYOffset = 0;
			// 
			// txtDC3NewDose3
			// 
			this.txtDC3NewDose3.AllowNegative = false;
			this.txtDC3NewDose3.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtDC3NewDose3.AssociatedLabel = null;
			this.txtDC3NewDose3.ForceDecimals = false;
			this.txtDC3NewDose3.HiddenText = "";
			this.txtDC3NewDose3.IsDirty = false;
			this.txtDC3NewDose3.Location = new System.Drawing.Point(109, 57);
			this.txtDC3NewDose3.MaxValue = 2147483647D;
			this.txtDC3NewDose3.MinValue = 0D;
			this.txtDC3NewDose3.Name = "txtDC3NewDose3";
			this.txtDC3NewDose3.NumberOfDecimalDigits = 2;
			this.txtDC3NewDose3.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.IntegerType;
			this.txtDC3NewDose3.Required = false;
			this.txtDC3NewDose3.ShowCutCopyPasteContextMenu = false;
			this.txtDC3NewDose3.Size = new System.Drawing.Size(31, 19);
			this.txtDC3NewDose3.TabIndex = 10;
			this.txtDC3NewDose3.UnderlineYOffset = 0;
			// 
			// grpDoseChange2
			// 
			this.grpDoseChange2.AssociatedLabel = null;
			this.grpDoseChange2.BackColor = System.Drawing.Color.Transparent;
			this.grpDoseChange2.CanGrowHorizontally = false;
			this.grpDoseChange2.CanGrowVertically = false;
			this.grpDoseChange2.Controls.Add(this.dteDC2ProcessDate);
			this.grpDoseChange2.Controls.Add(this.txtDC2NewDose4);
			this.grpDoseChange2.Controls.Add(this.lblDC2NewDose);
			this.grpDoseChange2.Controls.Add(this.lblDC24);
			this.grpDoseChange2.Controls.Add(this.lblDC23);
			this.grpDoseChange2.Controls.Add(this.lblDC22);
			this.grpDoseChange2.Controls.Add(this.lblDC21);
			this.grpDoseChange2.Controls.Add(this.lblDC2ProcessOn);
			this.grpDoseChange2.Controls.Add(this.txtDC2NewDose2);
			this.grpDoseChange2.Controls.Add(this.txtDC2NewDose1);
			this.grpDoseChange2.Controls.Add(this.txtDC2NewDose3);
			this.grpDoseChange2.FixedHeight = 0D;
			this.grpDoseChange2.FixedWidth = 0D;
			this.grpDoseChange2.HeightFactor = 1;
			this.grpDoseChange2.Location = new System.Drawing.Point(196, 38);
			this.grpDoseChange2.Name = "grpDoseChange2";
			this.grpDoseChange2.Required = false;
			this.grpDoseChange2.Size = new System.Drawing.Size(180, 81);
			this.grpDoseChange2.TabIndex = 11;
			this.grpDoseChange2.TabStop = false;
			this.grpDoseChange2.Text = "Dose Change #2:";
			this.grpDoseChange2.WidthFactor = 1;
			// 
			// dteDC2ProcessDate
			// 
			this.dteDC2ProcessDate.AssociatedLabel = null;
			// 
			// dteDC2ProcessDate.DropDownCalendar
			// 
			this.dteDC2ProcessDate.BindableValue = new System.DateTime(2005, 1, 18, 0, 0, 0, 0);
			this.dteDC2ProcessDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
			this.dteDC2ProcessDate.DropDownCalendar.Name = "";
			this.dteDC2ProcessDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
			this.dteDC2ProcessDate.DropDownCalendar.TabIndex = 0;
			this.dteDC2ProcessDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDownCalendar;
			this.dteDC2ProcessDate.IsDirty = false;
			this.dteDC2ProcessDate.Location = new System.Drawing.Point(68, 18);
			// 
			// 
			// 
			this.dteDC2ProcessDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
			this.dteDC2ProcessDate.Name = "dteDC2ProcessDate";
			this.dteDC2ProcessDate.Nullable = true;
			this.dteDC2ProcessDate.NullButtonText = "Clear";
			this.dteDC2ProcessDate.Required = false;
			this.dteDC2ProcessDate.ShowNullButton = true;
			this.dteDC2ProcessDate.Size = new System.Drawing.Size(84, 20);
			this.dteDC2ProcessDate.TabIndex = 12;
			// 
			// 
			// 
			this.dteDC2ProcessDate.Value = new System.DateTime(2005, 1, 18, 0, 0, 0, 0);
			// 
			// txtDC2NewDose4
			// 
			this.txtDC2NewDose4.AllowNegative = false;
			this.txtDC2NewDose4.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtDC2NewDose4.AssociatedLabel = null;
			this.txtDC2NewDose4.ForceDecimals = false;
			this.txtDC2NewDose4.HiddenText = "";
			this.txtDC2NewDose4.IsDirty = false;
			this.txtDC2NewDose4.Location = new System.Drawing.Point(142, 57);
			this.txtDC2NewDose4.MaxValue = 2147483647D;
			this.txtDC2NewDose4.MinValue = 0D;
			this.txtDC2NewDose4.Name = "txtDC2NewDose4";
			this.txtDC2NewDose4.NumberOfDecimalDigits = 2;
			this.txtDC2NewDose4.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.IntegerType;
			this.txtDC2NewDose4.Required = false;
			this.txtDC2NewDose4.ShowCutCopyPasteContextMenu = false;
			this.txtDC2NewDose4.Size = new System.Drawing.Size(31, 19);
			this.txtDC2NewDose4.TabIndex = 11;
			this.txtDC2NewDose4.UnderlineYOffset = 0;
			// 
			// lblDC2NewDose
			// 
			this.lblDC2NewDose.AssociatedLabel = null;
			this.lblDC2NewDose.BackColor = System.Drawing.Color.Transparent;
			this.lblDC2NewDose.IsDataLabel = false;
			this.lblDC2NewDose.Location = new System.Drawing.Point(3, 49);
			this.lblDC2NewDose.Name = "lblDC2NewDose";
			this.lblDC2NewDose.Required = false;
			this.lblDC2NewDose.Size = new System.Drawing.Size(36, 24);
			this.lblDC2NewDose.TabIndex = 7;
			this.lblDC2NewDose.Text = "New Dose:";
			// 
			// lblDC24
			// 
			this.lblDC24.AssociatedLabel = null;
			this.lblDC24.BackColor = System.Drawing.Color.Transparent;
			this.lblDC24.IsDataLabel = false;
			this.lblDC24.Location = new System.Drawing.Point(149, 43);
			this.lblDC24.Name = "lblDC24";
			this.lblDC24.Required = false;
			this.lblDC24.Size = new System.Drawing.Size(17, 11);
			this.lblDC24.TabIndex = 6;
			this.lblDC24.Text = "4*";
			// 
			// lblDC23
			// 
			this.lblDC23.AssociatedLabel = null;
			this.lblDC23.BackColor = System.Drawing.Color.Transparent;
			this.lblDC23.IsDataLabel = false;
			this.lblDC23.Location = new System.Drawing.Point(117, 43);
			this.lblDC23.Name = "lblDC23";
			this.lblDC23.Required = false;
			this.lblDC23.Size = new System.Drawing.Size(16, 11);
			this.lblDC23.TabIndex = 5;
			this.lblDC23.Text = "3*";
			// 
			// lblDC22
			// 
			this.lblDC22.AssociatedLabel = null;
			this.lblDC22.BackColor = System.Drawing.Color.Transparent;
			this.lblDC22.IsDataLabel = false;
			this.lblDC22.Location = new System.Drawing.Point(83, 43);
			this.lblDC22.Name = "lblDC22";
			this.lblDC22.Required = false;
			this.lblDC22.Size = new System.Drawing.Size(15, 11);
			this.lblDC22.TabIndex = 4;
			this.lblDC22.Text = "2*";
			// 
			// lblDC21
			// 
			this.lblDC21.AssociatedLabel = null;
			this.lblDC21.BackColor = System.Drawing.Color.Transparent;
			this.lblDC21.IsDataLabel = false;
			this.lblDC21.Location = new System.Drawing.Point(52, 43);
			this.lblDC21.Name = "lblDC21";
			this.lblDC21.Required = false;
			this.lblDC21.Size = new System.Drawing.Size(13, 11);
			this.lblDC21.TabIndex = 3;
			this.lblDC21.Text = "1";
			// 
			// lblDC2ProcessOn
			// 
			this.lblDC2ProcessOn.AssociatedLabel = null;
			this.lblDC2ProcessOn.BackColor = System.Drawing.Color.Transparent;
			this.lblDC2ProcessOn.IsDataLabel = false;
			this.lblDC2ProcessOn.Location = new System.Drawing.Point(3, 21);
			this.lblDC2ProcessOn.Name = "lblDC2ProcessOn";
			this.lblDC2ProcessOn.Required = false;
			this.lblDC2ProcessOn.Size = new System.Drawing.Size(69, 15);
			this.lblDC2ProcessOn.TabIndex = 0;
			this.lblDC2ProcessOn.Text = "Process On:";
			// 
			// txtDC2NewDose2
			// 
			this.txtDC2NewDose2.AllowNegative = false;
			this.txtDC2NewDose2.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtDC2NewDose2.AssociatedLabel = null;
			this.txtDC2NewDose2.ForceDecimals = false;
			this.txtDC2NewDose2.HiddenText = "";
			this.txtDC2NewDose2.IsDirty = false;
			this.txtDC2NewDose2.Location = new System.Drawing.Point(76, 57);
			this.txtDC2NewDose2.MaxValue = 2147483647D;
			this.txtDC2NewDose2.MinValue = 0D;
			this.txtDC2NewDose2.Name = "txtDC2NewDose2";
			this.txtDC2NewDose2.NumberOfDecimalDigits = 2;
			this.txtDC2NewDose2.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.IntegerType;
			this.txtDC2NewDose2.Required = false;
			this.txtDC2NewDose2.ShowCutCopyPasteContextMenu = false;
			this.txtDC2NewDose2.Size = new System.Drawing.Size(31, 19);
			this.txtDC2NewDose2.TabIndex = 9;
			this.txtDC2NewDose2.UnderlineYOffset = 0;
			// 
			// txtDC2NewDose1
			// 
			this.txtDC2NewDose1.AllowNegative = false;
			this.txtDC2NewDose1.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtDC2NewDose1.AssociatedLabel = this.lblDC21;
			this.txtDC2NewDose1.ForceDecimals = false;
			this.txtDC2NewDose1.HiddenText = "";
			this.txtDC2NewDose1.IsDirty = false;
			this.txtDC2NewDose1.Location = new System.Drawing.Point(43, 57);
			this.txtDC2NewDose1.MaxValue = 2147483647D;
			this.txtDC2NewDose1.MinValue = 0D;
			this.txtDC2NewDose1.Name = "txtDC2NewDose1";
			this.txtDC2NewDose1.NumberOfDecimalDigits = 2;
			this.txtDC2NewDose1.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.IntegerType;
			this.txtDC2NewDose1.Required = false;
			this.txtDC2NewDose1.ShowCutCopyPasteContextMenu = false;
			this.txtDC2NewDose1.Size = new System.Drawing.Size(31, 19);
			this.txtDC2NewDose1.TabIndex = 8;
			this.txtDC2NewDose1.UnderlineYOffset = 0;
			// 
			// txtDC2NewDose3
			// 
			this.txtDC2NewDose3.AllowNegative = false;
			this.txtDC2NewDose3.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtDC2NewDose3.AssociatedLabel = null;
			this.txtDC2NewDose3.ForceDecimals = false;
			this.txtDC2NewDose3.HiddenText = "";
			this.txtDC2NewDose3.IsDirty = false;
			this.txtDC2NewDose3.Location = new System.Drawing.Point(109, 57);
			this.txtDC2NewDose3.MaxValue = 2147483647D;
			this.txtDC2NewDose3.MinValue = 0D;
			this.txtDC2NewDose3.Name = "txtDC2NewDose3";
			this.txtDC2NewDose3.NumberOfDecimalDigits = 2;
			this.txtDC2NewDose3.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.IntegerType;
			this.txtDC2NewDose3.Required = false;
			this.txtDC2NewDose3.ShowCutCopyPasteContextMenu = false;
			this.txtDC2NewDose3.Size = new System.Drawing.Size(31, 19);
			this.txtDC2NewDose3.TabIndex = 10;
			this.txtDC2NewDose3.UnderlineYOffset = 0;
			// 
			// grpDoseChange1
			// 
			this.grpDoseChange1.AssociatedLabel = null;
			this.grpDoseChange1.BackColor = System.Drawing.Color.Transparent;
			this.grpDoseChange1.CanGrowHorizontally = false;
			this.grpDoseChange1.CanGrowVertically = false;
			this.grpDoseChange1.Controls.Add(this.dteDC1ProcessDate);
			this.grpDoseChange1.Controls.Add(this.txtDC1NewDose4);
			this.grpDoseChange1.Controls.Add(this.lblDC1NewDose);
			this.grpDoseChange1.Controls.Add(this.lblDC14);
			this.grpDoseChange1.Controls.Add(this.lblDC13);
			this.grpDoseChange1.Controls.Add(this.lblDC12);
			this.grpDoseChange1.Controls.Add(this.lblDC11);
			this.grpDoseChange1.Controls.Add(this.lblDC1ProcessOn);
			this.grpDoseChange1.Controls.Add(this.txtDC1NewDose2);
			this.grpDoseChange1.Controls.Add(this.txtDC1NewDose1);
			this.grpDoseChange1.Controls.Add(this.txtDC1NewDose3);
			this.grpDoseChange1.FixedHeight = 0D;
			this.grpDoseChange1.FixedWidth = 0D;
			this.grpDoseChange1.HeightFactor = 1;
			this.grpDoseChange1.Location = new System.Drawing.Point(8, 38);
			this.grpDoseChange1.Name = "grpDoseChange1";
			this.grpDoseChange1.Required = false;
			this.grpDoseChange1.Size = new System.Drawing.Size(180, 81);
			this.grpDoseChange1.TabIndex = 10;
			this.grpDoseChange1.TabStop = false;
			this.grpDoseChange1.Text = "Dose Change #1:";
			this.grpDoseChange1.WidthFactor = 1;
			// 
			// dteDC1ProcessDate
			// 
			this.dteDC1ProcessDate.AssociatedLabel = null;
			// 
			// dteDC1ProcessDate.DropDownCalendar
			// 
			this.dteDC1ProcessDate.BindableValue = new System.DateTime(2005, 1, 18, 0, 0, 0, 0);
			this.dteDC1ProcessDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
			this.dteDC1ProcessDate.DropDownCalendar.Name = "";
			this.dteDC1ProcessDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
			this.dteDC1ProcessDate.DropDownCalendar.TabIndex = 0;
			this.dteDC1ProcessDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDownCalendar;
			this.dteDC1ProcessDate.IsDirty = false;
			this.dteDC1ProcessDate.Location = new System.Drawing.Point(73, 18);
			// 
			// 
			// 
			this.dteDC1ProcessDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
			this.dteDC1ProcessDate.Name = "dteDC1ProcessDate";
			this.dteDC1ProcessDate.Nullable = true;
			this.dteDC1ProcessDate.NullButtonText = "Clear";
			this.dteDC1ProcessDate.Required = false;
			this.dteDC1ProcessDate.ShowNullButton = true;
			this.dteDC1ProcessDate.Size = new System.Drawing.Size(84, 20);
			this.dteDC1ProcessDate.TabIndex = 12;
			// 
			// 
			// 
			this.dteDC1ProcessDate.Value = new System.DateTime(2005, 1, 18, 0, 0, 0, 0);
			// 
			// txtDC1NewDose4
			// 
			this.txtDC1NewDose4.AllowNegative = false;
			this.txtDC1NewDose4.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtDC1NewDose4.AssociatedLabel = null;
			this.txtDC1NewDose4.ForceDecimals = false;
			this.txtDC1NewDose4.HiddenText = "";
			this.txtDC1NewDose4.IsDirty = false;
			this.txtDC1NewDose4.Location = new System.Drawing.Point(142, 57);
			this.txtDC1NewDose4.MaxValue = 2147483647D;
			this.txtDC1NewDose4.MinValue = 0D;
			this.txtDC1NewDose4.Name = "txtDC1NewDose4";
			this.txtDC1NewDose4.NumberOfDecimalDigits = 2;
			this.txtDC1NewDose4.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.IntegerType;
			this.txtDC1NewDose4.Required = false;
			this.txtDC1NewDose4.ShowCutCopyPasteContextMenu = false;
			this.txtDC1NewDose4.Size = new System.Drawing.Size(31, 19);
			this.txtDC1NewDose4.TabIndex = 11;
			this.txtDC1NewDose4.UnderlineYOffset = 0;
			// 
			// lblDC1NewDose
			// 
			this.lblDC1NewDose.AssociatedLabel = null;
			this.lblDC1NewDose.BackColor = System.Drawing.Color.Transparent;
			this.lblDC1NewDose.IsDataLabel = false;
			this.lblDC1NewDose.Location = new System.Drawing.Point(3, 49);
			this.lblDC1NewDose.Name = "lblDC1NewDose";
			this.lblDC1NewDose.Required = false;
			this.lblDC1NewDose.Size = new System.Drawing.Size(36, 24);
			this.lblDC1NewDose.TabIndex = 7;
			this.lblDC1NewDose.Text = "New Dose:";
			// 
			// lblDC14
			// 
			this.lblDC14.AssociatedLabel = null;
			this.lblDC14.BackColor = System.Drawing.Color.Transparent;
			this.lblDC14.IsDataLabel = false;
			this.lblDC14.Location = new System.Drawing.Point(149, 43);
			this.lblDC14.Name = "lblDC14";
			this.lblDC14.Required = false;
			this.lblDC14.Size = new System.Drawing.Size(17, 11);
			this.lblDC14.TabIndex = 6;
			this.lblDC14.Text = "4*";
			// 
			// lblDC13
			// 
			this.lblDC13.AssociatedLabel = null;
			this.lblDC13.BackColor = System.Drawing.Color.Transparent;
			this.lblDC13.IsDataLabel = false;
			this.lblDC13.Location = new System.Drawing.Point(117, 43);
			this.lblDC13.Name = "lblDC13";
			this.lblDC13.Required = false;
			this.lblDC13.Size = new System.Drawing.Size(16, 11);
			this.lblDC13.TabIndex = 5;
			this.lblDC13.Text = "3*";
			// 
			// lblDC12
			// 
			this.lblDC12.AssociatedLabel = null;
			this.lblDC12.BackColor = System.Drawing.Color.Transparent;
			this.lblDC12.IsDataLabel = false;
			this.lblDC12.Location = new System.Drawing.Point(83, 43);
			this.lblDC12.Name = "lblDC12";
			this.lblDC12.Required = false;
			this.lblDC12.Size = new System.Drawing.Size(16, 11);
			this.lblDC12.TabIndex = 4;
			this.lblDC12.Text = "2*";
			// 
			// lblDC11
			// 
			this.lblDC11.AssociatedLabel = null;
			this.lblDC11.BackColor = System.Drawing.Color.Transparent;
			this.lblDC11.IsDataLabel = false;
			this.lblDC11.Location = new System.Drawing.Point(52, 43);
			this.lblDC11.Name = "lblDC11";
			this.lblDC11.Required = false;
			this.lblDC11.Size = new System.Drawing.Size(13, 11);
			this.lblDC11.TabIndex = 3;
			this.lblDC11.Text = "1";
			// 
			// lblDC1ProcessOn
			// 
			this.lblDC1ProcessOn.AssociatedLabel = null;
			this.lblDC1ProcessOn.BackColor = System.Drawing.Color.Transparent;
			this.lblDC1ProcessOn.IsDataLabel = false;
			this.lblDC1ProcessOn.Location = new System.Drawing.Point(3, 21);
			this.lblDC1ProcessOn.Name = "lblDC1ProcessOn";
			this.lblDC1ProcessOn.Required = false;
			this.lblDC1ProcessOn.Size = new System.Drawing.Size(66, 15);
			this.lblDC1ProcessOn.TabIndex = 0;
			this.lblDC1ProcessOn.Text = "Process On:";
			// 
			// txtDC1NewDose2
			// 
			this.txtDC1NewDose2.AllowNegative = false;
			this.txtDC1NewDose2.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtDC1NewDose2.AssociatedLabel = null;
			this.txtDC1NewDose2.ForceDecimals = false;
			this.txtDC1NewDose2.HiddenText = "";
			this.txtDC1NewDose2.IsDirty = false;
			this.txtDC1NewDose2.Location = new System.Drawing.Point(76, 57);
			this.txtDC1NewDose2.MaxValue = 2147483647D;
			this.txtDC1NewDose2.MinValue = 0D;
			this.txtDC1NewDose2.Name = "txtDC1NewDose2";
			this.txtDC1NewDose2.NumberOfDecimalDigits = 2;
			this.txtDC1NewDose2.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.IntegerType;
			this.txtDC1NewDose2.Required = false;
			this.txtDC1NewDose2.ShowCutCopyPasteContextMenu = false;
			this.txtDC1NewDose2.Size = new System.Drawing.Size(31, 19);
			this.txtDC1NewDose2.TabIndex = 9;
			this.txtDC1NewDose2.UnderlineYOffset = 0;
			// 
			// txtDC1NewDose1
			// 
			this.txtDC1NewDose1.AllowNegative = false;
			this.txtDC1NewDose1.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtDC1NewDose1.AssociatedLabel = this.lblDC11;
			this.txtDC1NewDose1.ForceDecimals = false;
			this.txtDC1NewDose1.HiddenText = "";
			this.txtDC1NewDose1.IsDirty = false;
			this.txtDC1NewDose1.Location = new System.Drawing.Point(43, 57);
			this.txtDC1NewDose1.MaxValue = 2147483647D;
			this.txtDC1NewDose1.MinValue = 0D;
			this.txtDC1NewDose1.Name = "txtDC1NewDose1";
			this.txtDC1NewDose1.NumberOfDecimalDigits = 2;
			this.txtDC1NewDose1.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.IntegerType;
			this.txtDC1NewDose1.Required = true;
			this.txtDC1NewDose1.ShowCutCopyPasteContextMenu = false;
			this.txtDC1NewDose1.Size = new System.Drawing.Size(31, 19);
			this.txtDC1NewDose1.TabIndex = 8;
			this.txtDC1NewDose1.UnderlineYOffset = 0;
			// 
			// txtDC1NewDose3
			// 
			this.txtDC1NewDose3.AllowNegative = false;
			this.txtDC1NewDose3.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtDC1NewDose3.AssociatedLabel = null;
			this.txtDC1NewDose3.ForceDecimals = false;
			this.txtDC1NewDose3.HiddenText = "";
			this.txtDC1NewDose3.IsDirty = false;
			this.txtDC1NewDose3.Location = new System.Drawing.Point(109, 57);
			this.txtDC1NewDose3.MaxValue = 2147483647D;
			this.txtDC1NewDose3.MinValue = 0D;
			this.txtDC1NewDose3.Name = "txtDC1NewDose3";
			this.txtDC1NewDose3.NumberOfDecimalDigits = 2;
			this.txtDC1NewDose3.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.IntegerType;
			this.txtDC1NewDose3.Required = false;
			this.txtDC1NewDose3.ShowCutCopyPasteContextMenu = false;
			this.txtDC1NewDose3.Size = new System.Drawing.Size(31, 19);
			this.txtDC1NewDose3.TabIndex = 10;
			this.txtDC1NewDose3.UnderlineYOffset = 0;
			// 
			// lblNote
			// 
			this.lblNote.AssociatedLabel = null;
			this.lblNote.BackColor = System.Drawing.Color.Transparent;
			this.lblNote.ForeColor = System.Drawing.Color.Firebrick;
			this.lblNote.IsDataLabel = false;
			this.lblNote.Location = new System.Drawing.Point(543, 13);
			this.lblNote.Name = "lblNote";
			this.lblNote.Required = false;
			this.lblNote.Size = new System.Drawing.Size(192, 15);
			this.lblNote.TabIndex = 9;
			this.lblNote.Text = "* Note: Doses 2-4 are for Split Doses";
			// 
			// txt4
			// 
			this.txt4.AssociatedLabel = null;
			this.txt4.BackColor = System.Drawing.Color.Transparent;
			this.txt4.IsDataLabel = false;
			this.txt4.Location = new System.Drawing.Point(482, 17);
			this.txt4.Name = "txt4";
			this.txt4.Required = false;
			this.txt4.Size = new System.Drawing.Size(33, 17);
			this.txt4.TabIndex = 8;
			this.txt4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txt3
			// 
			this.txt3.AssociatedLabel = null;
			this.txt3.BackColor = System.Drawing.Color.Transparent;
			this.txt3.IsDataLabel = false;
			this.txt3.Location = new System.Drawing.Point(433, 17);
			this.txt3.Name = "txt3";
			this.txt3.Required = false;
			this.txt3.Size = new System.Drawing.Size(33, 17);
			this.txt3.TabIndex = 7;
			this.txt3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txt2
			// 
			this.txt2.AssociatedLabel = null;
			this.txt2.BackColor = System.Drawing.Color.Transparent;
			this.txt2.IsDataLabel = false;
			this.txt2.Location = new System.Drawing.Point(385, 17);
			this.txt2.Name = "txt2";
			this.txt2.Required = false;
			this.txt2.Size = new System.Drawing.Size(33, 17);
			this.txt2.TabIndex = 6;
			this.txt2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txt1
			// 
			this.txt1.AssociatedLabel = null;
			this.txt1.BackColor = System.Drawing.Color.Transparent;
			this.txt1.IsDataLabel = false;
			this.txt1.Location = new System.Drawing.Point(333, 17);
			this.txt1.Name = "txt1";
			this.txt1.Required = false;
			this.txt1.Size = new System.Drawing.Size(33, 17);
			this.txt1.TabIndex = 5;
			this.txt1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lbl4
			// 
			this.lbl4.AssociatedLabel = null;
			this.lbl4.BackColor = System.Drawing.Color.Transparent;
			this.lbl4.IsDataLabel = false;
			this.lbl4.Location = new System.Drawing.Point(490, 3);
			this.lbl4.Name = "lbl4";
			this.lbl4.Required = false;
			this.lbl4.Size = new System.Drawing.Size(16, 15);
			this.lbl4.TabIndex = 4;
			this.lbl4.Text = "4*";
			// 
			// lbl3
			// 
			this.lbl3.AssociatedLabel = null;
			this.lbl3.BackColor = System.Drawing.Color.Transparent;
			this.lbl3.IsDataLabel = false;
			this.lbl3.Location = new System.Drawing.Point(440, 2);
			this.lbl3.Name = "lbl3";
			this.lbl3.Required = false;
			this.lbl3.Size = new System.Drawing.Size(18, 16);
			this.lbl3.TabIndex = 3;
			this.lbl3.Text = "3*";
			// 
			// lbl2
			// 
			this.lbl2.AssociatedLabel = null;
			this.lbl2.BackColor = System.Drawing.Color.Transparent;
			this.lbl2.IsDataLabel = false;
			this.lbl2.Location = new System.Drawing.Point(393, 2);
			this.lbl2.Name = "lbl2";
			this.lbl2.Required = false;
			this.lbl2.Size = new System.Drawing.Size(17, 16);
			this.lbl2.TabIndex = 2;
			this.lbl2.Text = "2*";
			// 
			// lbl1
			// 
			this.lbl1.AssociatedLabel = null;
			this.lbl1.BackColor = System.Drawing.Color.Transparent;
			this.lbl1.IsDataLabel = false;
			this.lbl1.Location = new System.Drawing.Point(342, 3);
			this.lbl1.Name = "lbl1";
			this.lbl1.Required = false;
			this.lbl1.Size = new System.Drawing.Size(14, 14);
			this.lbl1.TabIndex = 1;
			this.lbl1.Text = "1";
			// 
			// lblTotalDose
			// 
			this.lblTotalDose.AssociatedLabel = null;
			this.lblTotalDose.BackColor = System.Drawing.Color.Transparent;
			this.lblTotalDose.IsDataLabel = false;
			this.lblTotalDose.Location = new System.Drawing.Point(7, 17);
			this.lblTotalDose.Name = "lblTotalDose";
			this.lblTotalDose.Required = false;
			this.lblTotalDose.Size = new System.Drawing.Size(313, 17);
			this.lblTotalDose.TabIndex = 0;
			this.lblTotalDose.Text = "Patient\'s Current Dose Amount(s) - Includes All Split Doses:";
			// 
			// tabCustom
			// 
			this.tabCustom.Controls.Add(this.dteCustomExpiryDate);
			this.tabCustom.Controls.Add(this.dteCustomProcessDate);
			this.tabCustom.Controls.Add(this.cboPreselectedOrders);
			this.tabCustom.Controls.Add(this.txtSummary);
			this.tabCustom.Controls.Add(this.lblSummary);
			this.tabCustom.Controls.Add(this.lblCustomOrder);
			this.tabCustom.Controls.Add(this.chkDisplayDaily);
			this.tabCustom.Controls.Add(this.lblDisplayDaily);
			this.tabCustom.Controls.Add(this.lblExpiryDate);
			this.tabCustom.Controls.Add(this.lblCustomProcessOn);
			this.tabCustom.Location = new System.Drawing.Point(4, 22);
			this.tabCustom.Name = "tabCustom";
			this.tabCustom.Size = new System.Drawing.Size(760, 124);
			this.tabCustom.TabIndex = 5;
			this.tabCustom.Text = "Custom";
			this.tabCustom.UseVisualStyleBackColor = true;
			this.tabCustom.Visible = false;
			// 
			// dteCustomExpiryDate
			// 
			this.dteCustomExpiryDate.AssociatedLabel = null;
			// 
			// dteCustomExpiryDate.DropDownCalendar
			// 
			this.dteCustomExpiryDate.BindableValue = new System.DateTime(2005, 1, 23, 0, 0, 0, 0);
			this.dteCustomExpiryDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
			this.dteCustomExpiryDate.DropDownCalendar.Name = "";
			this.dteCustomExpiryDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
			this.dteCustomExpiryDate.DropDownCalendar.TabIndex = 0;
			this.dteCustomExpiryDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDownCalendar;
			this.dteCustomExpiryDate.IsDirty = false;
			this.dteCustomExpiryDate.Location = new System.Drawing.Point(90, 53);
			// 
			// 
			// 
			this.dteCustomExpiryDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
			this.dteCustomExpiryDate.Name = "dteCustomExpiryDate";
			this.dteCustomExpiryDate.Nullable = true;
			this.dteCustomExpiryDate.NullButtonText = "Clear";
			this.dteCustomExpiryDate.Required = false;
			this.dteCustomExpiryDate.ShowNullButton = true;
			this.dteCustomExpiryDate.Size = new System.Drawing.Size(84, 20);
			this.dteCustomExpiryDate.TabIndex = 11;
			// 
			// 
			// 
			this.dteCustomExpiryDate.Value = new System.DateTime(2005, 1, 23, 0, 0, 0, 0);
			// 
			// dteCustomProcessDate
			// 
			this.dteCustomProcessDate.AssociatedLabel = null;
			// 
			// dteCustomProcessDate.DropDownCalendar
			// 
			this.dteCustomProcessDate.BindableValue = new System.DateTime(2005, 1, 18, 0, 0, 0, 0);
			this.dteCustomProcessDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
			this.dteCustomProcessDate.DropDownCalendar.Name = "";
			this.dteCustomProcessDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
			this.dteCustomProcessDate.DropDownCalendar.TabIndex = 0;
			this.dteCustomProcessDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDownCalendar;
			this.dteCustomProcessDate.IsDirty = false;
			this.dteCustomProcessDate.Location = new System.Drawing.Point(90, 17);
			// 
			// 
			// 
			this.dteCustomProcessDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
			this.dteCustomProcessDate.Name = "dteCustomProcessDate";
			this.dteCustomProcessDate.Nullable = true;
			this.dteCustomProcessDate.NullButtonText = "Clear";
			this.dteCustomProcessDate.Required = false;
			this.dteCustomProcessDate.ShowNullButton = true;
			this.dteCustomProcessDate.Size = new System.Drawing.Size(84, 20);
			this.dteCustomProcessDate.TabIndex = 10;
			// 
			// 
			// 
			this.dteCustomProcessDate.Value = new System.DateTime(2005, 1, 18, 0, 0, 0, 0);
			// 
			// cboPreselectedOrders
			// 
			this.cboPreselectedOrders.AssociatedLabel = null;
			this.cboPreselectedOrders.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboPreselectedOrders.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPreselectedOrders.FormattingEnabled = true;
			this.cboPreselectedOrders.IsDirty = false;
			this.cboPreselectedOrders.Location = new System.Drawing.Point(298, 15);
			this.cboPreselectedOrders.Name = "cboPreselectedOrders";
			this.cboPreselectedOrders.Required = false;
			this.cboPreselectedOrders.Size = new System.Drawing.Size(449, 21);
			this.cboPreselectedOrders.TabIndex = 9;
			// 
			// txtSummary
			// 
			this.txtSummary.AcceptsReturn = true;
			this.txtSummary.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtSummary.AssociatedLabel = this.lblSummary;
			this.txtSummary.HiddenText = "";
			this.txtSummary.IsDirty = false;
			this.txtSummary.Location = new System.Drawing.Point(298, 57);
			this.txtSummary.MaxLength = 1000;
			this.txtSummary.Multiline = true;
			this.txtSummary.Name = "txtSummary";
			this.txtSummary.Required = true;
			this.txtSummary.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtSummary.ShowCutCopyPasteContextMenu = false;
			this.txtSummary.Size = new System.Drawing.Size(449, 62);
			this.txtSummary.TabIndex = 5;
			this.txtSummary.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.MultipleLines;
			this.txtSummary.UnderlineYOffset = 0;
			// 
			// lblSummary
			// 
			this.lblSummary.AssociatedLabel = null;
			this.lblSummary.BackColor = System.Drawing.Color.Transparent;
			this.lblSummary.IsDataLabel = false;
			this.lblSummary.Location = new System.Drawing.Point(239, 57);
			this.lblSummary.Name = "lblSummary";
			this.lblSummary.Required = false;
			this.lblSummary.Size = new System.Drawing.Size(60, 16);
			this.lblSummary.TabIndex = 8;
			this.lblSummary.Text = "Summary:";
			// 
			// lblCustomOrder
			// 
			this.lblCustomOrder.AssociatedLabel = null;
			this.lblCustomOrder.BackColor = System.Drawing.Color.Transparent;
			this.lblCustomOrder.IsDataLabel = false;
			this.lblCustomOrder.Location = new System.Drawing.Point(239, 17);
			this.lblCustomOrder.Name = "lblCustomOrder";
			this.lblCustomOrder.Required = false;
			this.lblCustomOrder.Size = new System.Drawing.Size(50, 17);
			this.lblCustomOrder.TabIndex = 6;
			this.lblCustomOrder.Text = "Order:";
			// 
			// chkDisplayDaily
			// 
			this.chkDisplayDaily.AssociatedLabel = null;
			this.chkDisplayDaily.IsDirty = false;
			this.chkDisplayDaily.Location = new System.Drawing.Point(90, 96);
			this.chkDisplayDaily.Name = "chkDisplayDaily";
			this.chkDisplayDaily.Required = false;
			this.chkDisplayDaily.Size = new System.Drawing.Size(142, 17);
			this.chkDisplayDaily.TabIndex = 3;
			this.chkDisplayDaily.Text = "  (when patient doses)";
			// 
			// lblDisplayDaily
			// 
			this.lblDisplayDaily.AssociatedLabel = null;
			this.lblDisplayDaily.BackColor = System.Drawing.Color.Transparent;
			this.lblDisplayDaily.IsDataLabel = false;
			this.lblDisplayDaily.Location = new System.Drawing.Point(9, 96);
			this.lblDisplayDaily.Name = "lblDisplayDaily";
			this.lblDisplayDaily.Required = false;
			this.lblDisplayDaily.Size = new System.Drawing.Size(75, 16);
			this.lblDisplayDaily.TabIndex = 4;
			this.lblDisplayDaily.Text = "Display Daily:";
			// 
			// lblExpiryDate
			// 
			this.lblExpiryDate.AssociatedLabel = null;
			this.lblExpiryDate.BackColor = System.Drawing.Color.Transparent;
			this.lblExpiryDate.IsDataLabel = false;
			this.lblExpiryDate.Location = new System.Drawing.Point(9, 57);
			this.lblExpiryDate.Name = "lblExpiryDate";
			this.lblExpiryDate.Required = false;
			this.lblExpiryDate.Size = new System.Drawing.Size(65, 16);
			this.lblExpiryDate.TabIndex = 2;
			this.lblExpiryDate.Text = "Expires On:";
			// 
			// lblCustomProcessOn
			// 
			this.lblCustomProcessOn.AssociatedLabel = null;
			this.lblCustomProcessOn.BackColor = System.Drawing.Color.Transparent;
			this.lblCustomProcessOn.IsDataLabel = false;
			this.lblCustomProcessOn.Location = new System.Drawing.Point(9, 17);
			this.lblCustomProcessOn.Name = "lblCustomProcessOn";
			this.lblCustomProcessOn.Required = false;
			this.lblCustomProcessOn.Size = new System.Drawing.Size(66, 17);
			this.lblCustomProcessOn.TabIndex = 0;
			this.lblCustomProcessOn.Text = "Process On:";
			// 
			// pnlReasons
			// 
			this.pnlReasons.AssociatedLabel = null;
			this.pnlReasons.BackColor = System.Drawing.Color.Transparent;
			this.pnlReasons.CanGrowHorizontally = false;
			this.pnlReasons.CanGrowVertically = false;
			this.pnlReasons.Controls.Add(this.lblTDReason);
			this.pnlReasons.Controls.Add(this.txtReason);
			this.pnlReasons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlReasons.FixedHeight = 0D;
			this.pnlReasons.FixedWidth = 0D;
			this.pnlReasons.HeightFactor = 1;
			this.pnlReasons.Location = new System.Drawing.Point(0, 377);
			this.pnlReasons.Name = "pnlReasons";
			this.pnlReasons.Required = false;
			this.pnlReasons.Size = new System.Drawing.Size(782, 49);
			this.pnlReasons.TabIndex = 37;
			this.pnlReasons.WidthFactor = 1;
			// 
			// lblTDReason
			// 
			this.lblTDReason.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblTDReason.AssociatedLabel = null;
			this.lblTDReason.Enabled = false;
			this.lblTDReason.IsDataLabel = false;
			this.lblTDReason.Location = new System.Drawing.Point(12, 9);
			this.lblTDReason.Name = "lblTDReason";
			this.lblTDReason.Required = false;
			this.lblTDReason.Size = new System.Drawing.Size(83, 16);
			this.lblTDReason.TabIndex = 6;
			this.lblTDReason.Text = "Reason/Notes:";
			// 
			// txtReason
			// 
			this.txtReason.AcceptsReturn = true;
			this.txtReason.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtReason.AssociatedLabel = null;
			this.txtReason.Enabled = false;
			this.txtReason.HiddenText = "";
			this.txtReason.IsDirty = false;
			this.txtReason.Location = new System.Drawing.Point(112, 6);
			this.txtReason.MaxLength = 1000;
			this.txtReason.Multiline = true;
			this.txtReason.Name = "txtReason";
			this.txtReason.Required = false;
			this.txtReason.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtReason.ShowCutCopyPasteContextMenu = false;
			this.txtReason.Size = new System.Drawing.Size(662, 36);
			this.txtReason.TabIndex = 1;
			this.txtReason.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.MultipleLines;
			this.txtReason.UnderlineYOffset = 0;
			// 
			// pnlRecommendationsl
			// 
			this.pnlRecommendationsl.AssociatedLabel = null;
			this.pnlRecommendationsl.BackColor = System.Drawing.Color.Transparent;
			this.pnlRecommendationsl.CanGrowHorizontally = false;
			this.pnlRecommendationsl.CanGrowVertically = true;
			this.pnlRecommendationsl.Controls.Add(this.chkIncludeApprovedOrders);
			this.pnlRecommendationsl.Controls.Add(this.btn1);
			this.pnlRecommendationsl.Controls.Add(this.btn2);
			this.pnlRecommendationsl.Controls.Add(this.btnDelete);
			this.pnlRecommendationsl.Controls.Add(this.lblRecommendations);
			this.pnlRecommendationsl.Controls.Add(this.txtRecommendations);
			this.pnlRecommendationsl.Controls.Add(this.btnCancel);
			this.pnlRecommendationsl.Controls.Add(this.btnClose);
			this.pnlRecommendationsl.Controls.Add(this.btnEdit);
			this.pnlRecommendationsl.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlRecommendationsl.FixedHeight = 0D;
			this.pnlRecommendationsl.FixedWidth = 0D;
			this.pnlRecommendationsl.HeightFactor = 1;
			this.pnlRecommendationsl.Location = new System.Drawing.Point(0, 426);
			this.pnlRecommendationsl.Name = "pnlRecommendationsl";
			this.pnlRecommendationsl.Required = false;
			this.pnlRecommendationsl.Size = new System.Drawing.Size(782, 72);
			this.pnlRecommendationsl.TabIndex = 36;
			this.pnlRecommendationsl.WidthFactor = 1;
			// 
			// chkIncludeApprovedOrders
			// 
			this.chkIncludeApprovedOrders.AssociatedLabel = null;
			this.chkIncludeApprovedOrders.AutoSize = true;
			this.chkIncludeApprovedOrders.IsDirty = false;
			this.chkIncludeApprovedOrders.Location = new System.Drawing.Point(15, 50);
			this.chkIncludeApprovedOrders.Name = "chkIncludeApprovedOrders";
			this.chkIncludeApprovedOrders.Required = false;
			this.chkIncludeApprovedOrders.Size = new System.Drawing.Size(144, 17);
			this.chkIncludeApprovedOrders.TabIndex = 14;
			this.chkIncludeApprovedOrders.Text = "Include Approved Orders";
			this.chkIncludeApprovedOrders.UseVisualStyleBackColor = true;
			this.chkIncludeApprovedOrders.CheckedChanged += new System.EventHandler(this.chkIncludeApprovedOrders_CheckedChanged);
			// 
			// btn1
			// 
			this.btn1.AssociatedLabel = null;
			this.btn1.AssociatedMenuName = null;
			this.btn1.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.RegularOCMButton;
			this.btn1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btn1.Location = new System.Drawing.Point(288, 46);
			this.btn1.Name = "btn1";
			this.btn1.Required = false;
			this.btn1.Size = new System.Drawing.Size(75, 23);
			this.btn1.TabIndex = 13;
			this.btn1.Visible = false;
			this.btn1.Click += new System.EventHandler(this.btn1_Click);
			// 
			// btn2
			// 
			this.btn2.AssociatedLabel = null;
			this.btn2.AssociatedMenuName = null;
			this.btn2.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.RegularOCMButton;
			this.btn2.Enabled = false;
			this.btn2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btn2.Location = new System.Drawing.Point(372, 46);
			this.btn2.Name = "btn2";
			this.btn2.Required = false;
			this.btn2.Size = new System.Drawing.Size(75, 23);
			this.btn2.TabIndex = 12;
			this.btn2.Visible = false;
			this.btn2.Click += new System.EventHandler(this.btn2_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.AssociatedLabel = null;
			this.btnDelete.AssociatedMenuName = null;
			this.btnDelete.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.DeleteButton;
			this.btnDelete.Enabled = false;
			this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnDelete.Location = new System.Drawing.Point(453, 46);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Required = false;
			this.btnDelete.Size = new System.Drawing.Size(75, 23);
			this.btnDelete.TabIndex = 10;
			this.btnDelete.Text = "&Delete";
			this.btnDelete.Visible = false;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// lblRecommendations
			// 
			this.lblRecommendations.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblRecommendations.AssociatedLabel = null;
			this.lblRecommendations.Enabled = false;
			this.lblRecommendations.IsDataLabel = false;
			this.lblRecommendations.Location = new System.Drawing.Point(12, 6);
			this.lblRecommendations.Name = "lblRecommendations";
			this.lblRecommendations.Required = false;
			this.lblRecommendations.Size = new System.Drawing.Size(98, 15);
			this.lblRecommendations.TabIndex = 8;
			this.lblRecommendations.Text = "Recommendations:";
			// 
			// txtRecommendations
			// 
			this.txtRecommendations.AcceptsReturn = true;
			this.txtRecommendations.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtRecommendations.AssociatedLabel = null;
			this.txtRecommendations.Enabled = false;
			this.txtRecommendations.HiddenText = "";
			this.txtRecommendations.IsDirty = false;
			this.txtRecommendations.Location = new System.Drawing.Point(112, 3);
			this.txtRecommendations.MaxLength = 1000;
			this.txtRecommendations.Multiline = true;
			this.txtRecommendations.Name = "txtRecommendations";
			this.txtRecommendations.Required = false;
			this.txtRecommendations.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtRecommendations.ShowCutCopyPasteContextMenu = false;
			this.txtRecommendations.Size = new System.Drawing.Size(662, 39);
			this.txtRecommendations.TabIndex = 2;
			this.txtRecommendations.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.MultipleLines;
			this.txtRecommendations.UnderlineYOffset = 0;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.AssociatedLabel = null;
			this.btnCancel.AssociatedMenuName = null;
			this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Cancel;
			this.btnCancel.Enabled = false;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(541, 46);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Required = false;
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.Visible = false;
			this.btnCancel.ClientSizeChanged += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.AssociatedLabel = null;
			this.btnClose.AssociatedMenuName = null;
			this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Cancel;
			this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnClose.Location = new System.Drawing.Point(699, 46);
			this.btnClose.Name = "btnClose";
			this.btnClose.Required = false;
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 5;
			this.btnClose.Text = "&Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnEdit
			// 
			this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnEdit.AssociatedLabel = null;
			this.btnEdit.AssociatedMenuName = null;
			this.btnEdit.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.SaveButton;
			this.btnEdit.Enabled = false;
			this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnEdit.Location = new System.Drawing.Point(620, 46);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Required = false;
			this.btnEdit.Size = new System.Drawing.Size(75, 23);
			this.btnEdit.TabIndex = 4;
			this.btnEdit.Text = "&Edit";
			this.btnEdit.Visible = false;
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// lblPastWarning
			// 
			this.lblPastWarning.AssociatedLabel = null;
			this.lblPastWarning.AutoSize = true;
			this.lblPastWarning.BackColor = System.Drawing.Color.Transparent;
			this.lblPastWarning.ForeColor = System.Drawing.Color.Red;
			this.lblPastWarning.IsDataLabel = false;
			this.lblPastWarning.Location = new System.Drawing.Point(229, 175);
			this.lblPastWarning.Name = "lblPastWarning";
			this.lblPastWarning.Required = false;
			this.lblPastWarning.Size = new System.Drawing.Size(264, 13);
			this.lblPastWarning.TabIndex = 14;
			this.lblPastWarning.Text = "*Warning: Some orders have process dates in the past";
			this.lblPastWarning.Visible = false;
			// 
			// OrderApprovalMessage
			// 
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(782, 498);
			this.Controls.Add(this.nPanel1);
			this.Controls.Add(this.grdDetails);
			this.Controls.Add(this.tabDetails);
			this.Controls.Add(this.pnlReasons);
			this.Controls.Add(this.pnlRecommendationsl);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.lblPastWarning);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OrderApprovalMessage";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.nPanel1.ResumeLayout(false);
			this.nPanel1.PerformLayout();
			this.toolStrip2.ResumeLayout(false);
			this.toolStrip2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdDetails)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
			this.tabDetails.ResumeLayout(false);
			this.tabSpecialTakeouts.ResumeLayout(false);
			this.tabDoseTypeChange.ResumeLayout(false);
			this.tabPhaseChange.ResumeLayout(false);
			this.grpDoseFrequency.ResumeLayout(false);
			this.grpBiWeeklyDose.ResumeLayout(false);
			this.grpDays.ResumeLayout(false);
			this.grpPhase.ResumeLayout(false);
			this.tabTitrateDetox.ResumeLayout(false);
			this.pnlForGrpChangeDoseBy.ResumeLayout(false);
			this.grpChangeDoseBy.ResumeLayout(false);
			this.grpIntervalSchedule.ResumeLayout(false);
			this.tabDoseChange.ResumeLayout(false);
			this.grpDoseChange4.ResumeLayout(false);
			this.grpDoseChange3.ResumeLayout(false);
			this.grpDoseChange2.ResumeLayout(false);
			this.grpDoseChange1.ResumeLayout(false);
			this.tabCustom.ResumeLayout(false);
			this.pnlReasons.ResumeLayout(false);
			this.pnlRecommendationsl.ResumeLayout(false);
			this.pnlRecommendationsl.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
