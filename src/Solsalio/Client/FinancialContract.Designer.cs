namespace Solsalio.Client
{
    using Janus.Windows.CalendarCombo;
    using Tortara.Framework.Controls;
    using System;
    using System.Data;
    using System.Windows.Forms;
    using Xceed.Grid;
    using Xceed.Utils.Collections;
    
    partial class FinancialContract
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

        #region Windows Form Code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grdContractItems = new Tortara.Framework.Controls.NGrid();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.grpAuto = new Tortara.Framework.Controls.NGroupBox();
            this.nLabelDays = new Tortara.Framework.Controls.NLabel();
            this.dteStartDate = new Tortara.Framework.Controls.NJanusCalendar();
            this.lblStartDate = new Tortara.Framework.Controls.NLabel();
            this.txtStopBalance = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblStopBalance = new Tortara.Framework.Controls.NLabel();
            this.txtPaymentDueEvery = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblPaymentDue = new Tortara.Framework.Controls.NLabel();
            this.txtPaymentAmounts = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblIndividualPaymentAmounts = new Tortara.Framework.Controls.NLabel();
            this.txtCurrentBalance = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblCurrentBalance = new Tortara.Framework.Controls.NLabel();
            this.btnGenerate = new Tortara.Framework.Controls.NButton();
            this.lblDaysRemainingValue = new Tortara.Framework.Controls.NLabel();
            this.lblDaysRemaining = new Tortara.Framework.Controls.NLabel();
            this.grpCustom = new Tortara.Framework.Controls.NGroupBox();
            this.dtePaymentDate = new Tortara.Framework.Controls.NJanusCalendar();
            this.lblPaymentDate = new Tortara.Framework.Controls.NLabel();
            this.txtPayment = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblPayment = new Tortara.Framework.Controls.NLabel();
            this.btnAdd = new Tortara.Framework.Controls.NButton();
            this.grpConsequences = new Tortara.Framework.Controls.NGroupBox();
            this.cboConsequences = new Tortara.Framework.Controls.NStandardCombo();
            this.lblFailure = new Tortara.Framework.Controls.NLabel();
            this.btnDeleteAll = new Tortara.Framework.Controls.NButton();
            this.btnDelete = new Tortara.Framework.Controls.NButton();
            this.chkShowAll = new Tortara.Framework.Controls.NCheckBox();
            this.btnPrint = new Tortara.Framework.Controls.NButton();
            this.btnSave = new Tortara.Framework.Controls.NButton();
            this.lblError = new Tortara.Framework.Controls.NLabel();
            this.btnCancel = new Tortara.Framework.Controls.NButton();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdContractItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.grpAuto.SuspendLayout();
            this.grpCustom.SuspendLayout();
            this.grpConsequences.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.btnCancel);
            this.pnlMain.Controls.Add(this.lblError);
            this.pnlMain.Controls.Add(this.btnSave);
            this.pnlMain.Controls.Add(this.btnPrint);
            this.pnlMain.Controls.Add(this.chkShowAll);
            this.pnlMain.Controls.Add(this.btnDelete);
            this.pnlMain.Controls.Add(this.btnDeleteAll);
            this.pnlMain.Controls.Add(this.grpConsequences);
            this.pnlMain.Controls.Add(this.grpCustom);
            this.pnlMain.Controls.Add(this.grpAuto);
            this.pnlMain.Controls.Add(this.grdContractItems);
            // 
            // grdContractItems
            // 
            this.grdContractItems.AllowCellNavigation = false;
            this.grdContractItems.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdContractItems.DataRowTemplate = this.dataRowTemplate1;
            this.grdContractItems.FixedColumnSplitter.Visible = false;
            this.grdContractItems.FixedHeaderRows.Add(this.columnManagerRow1);
            this.grdContractItems.Location = new System.Drawing.Point(395, 15);
            this.grdContractItems.Name = "grdContractItems";
            this.grdContractItems.ReadOnly = true;
            this.grdContractItems.RowSelectorPane.Visible = false;
            this.grdContractItems.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdContractItems.Size = new System.Drawing.Size(373, 405);
            this.grdContractItems.TabIndex = 0;
            // 
            // grpAuto
            // 
            this.grpAuto.AssociatedLabel = null;
            this.grpAuto.BackColor = System.Drawing.Color.Transparent;
            this.grpAuto.CanGrowHorizontally = false;
            this.grpAuto.CanGrowVertically = false;
            this.grpAuto.Controls.Add(this.nLabelDays);
            this.grpAuto.Controls.Add(this.dteStartDate);
            this.grpAuto.Controls.Add(this.txtStopBalance);
            this.grpAuto.Controls.Add(this.txtPaymentDueEvery);
            this.grpAuto.Controls.Add(this.txtPaymentAmounts);
            this.grpAuto.Controls.Add(this.txtCurrentBalance);
            this.grpAuto.Controls.Add(this.btnGenerate);
            this.grpAuto.Controls.Add(this.lblDaysRemainingValue);
            this.grpAuto.Controls.Add(this.lblDaysRemaining);
            this.grpAuto.Controls.Add(this.lblStartDate);
            this.grpAuto.Controls.Add(this.lblStopBalance);
            this.grpAuto.Controls.Add(this.lblPaymentDue);
            this.grpAuto.Controls.Add(this.lblIndividualPaymentAmounts);
            this.grpAuto.Controls.Add(this.lblCurrentBalance);
            this.grpAuto.FixedHeight = 0D;
            this.grpAuto.FixedWidth = 0D;
            this.grpAuto.HeightFactor = 1D;
            this.grpAuto.Location = new System.Drawing.Point(16, 9);
            this.grpAuto.Name = "grpAuto";
            this.grpAuto.Required = false;
            this.grpAuto.Size = new System.Drawing.Size(368, 213);
            this.grpAuto.TabIndex = 1;
            this.grpAuto.TabStop = false;
            this.grpAuto.Text = "Automatic Contract Generator";
            this.grpAuto.WidthFactor = 1D;
            // 
            // nLabelDays
            // 
            this.nLabelDays.AssociatedLabel = null;
            this.nLabelDays.AutoSize = true;
            this.nLabelDays.IsDataLabel = false;
            this.nLabelDays.Location = new System.Drawing.Point(283, 77);
            this.nLabelDays.Name = "nLabelDays";
            this.nLabelDays.Required = false;
            this.nLabelDays.Size = new System.Drawing.Size(31, 13);
            this.nLabelDays.TabIndex = 18;
            this.nLabelDays.Text = "Days";
            // 
            // dteStartDate
            // 
            this.dteStartDate.AssociatedLabel = this.lblStartDate;
            this.dteStartDate.BindableValue = new System.DateTime(2005, 2, 4, 0, 0, 0, 0);
            this.dteStartDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteStartDate.DropDownCalendar.Name = "";
            this.dteStartDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteStartDate.DropDownCalendar.TabIndex = 0;
            this.dteStartDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDown;
            this.dteStartDate.IsDirty = false;
            this.dteStartDate.Location = new System.Drawing.Point(247, 126);
            this.dteStartDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteStartDate.Name = "dteStartDate";
            this.dteStartDate.Nullable = true;
            this.dteStartDate.NullButtonText = "Clear";
            this.dteStartDate.Required = false;
            this.dteStartDate.ShowNullButton = true;
            this.dteStartDate.Size = new System.Drawing.Size(104, 20);
            this.dteStartDate.TabIndex = 5;
            this.dteStartDate.Value = new System.DateTime(2005, 2, 4, 0, 0, 0, 0);
            // 
            // lblStartDate
            // 
            this.lblStartDate.AssociatedLabel = null;
            this.lblStartDate.IsDataLabel = false;
            this.lblStartDate.Location = new System.Drawing.Point(16, 129);
            this.lblStartDate.Name = "lblStartDate";
            this.lblStartDate.Required = false;
            this.lblStartDate.Size = new System.Drawing.Size(112, 15);
            this.lblStartDate.TabIndex = 4;
            this.lblStartDate.Text = "Contract Start Date:";
            // 
            // txtStopBalance
            // 
            this.txtStopBalance.AllowNegative = false;
            this.txtStopBalance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtStopBalance.AssociatedLabel = this.lblStopBalance;
            this.txtStopBalance.ForceDecimals = false;
            this.txtStopBalance.HiddenText = "";
            this.txtStopBalance.IsDirty = false;
            this.txtStopBalance.Location = new System.Drawing.Point(247, 100);
            this.txtStopBalance.MaxValue = 10000000D;
            this.txtStopBalance.MinValue = 0D;
            this.txtStopBalance.Name = "txtStopBalance";
            this.txtStopBalance.NumberOfDecimalDigits = 2;
            this.txtStopBalance.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.CURRENCY;
            this.txtStopBalance.Required = false;
            this.txtStopBalance.ShowCutCopyPasteContextMenu = false;
            this.txtStopBalance.Size = new System.Drawing.Size(104, 19);
            this.txtStopBalance.TabIndex = 4;
            this.txtStopBalance.UnderlineYOffset = 0;
            // 
            // lblStopBalance
            // 
            this.lblStopBalance.AssociatedLabel = null;
            this.lblStopBalance.IsDataLabel = false;
            this.lblStopBalance.Location = new System.Drawing.Point(16, 103);
            this.lblStopBalance.Name = "lblStopBalance";
            this.lblStopBalance.Required = false;
            this.lblStopBalance.Size = new System.Drawing.Size(168, 15);
            this.lblStopBalance.TabIndex = 3;
            this.lblStopBalance.Text = "Stop When Balance Reaches:";
            // 
            // txtPaymentDueEvery
            // 
            this.txtPaymentDueEvery.AllowNegative = false;
            this.txtPaymentDueEvery.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPaymentDueEvery.AssociatedLabel = this.lblPaymentDue;
            this.txtPaymentDueEvery.ForceDecimals = false;
            this.txtPaymentDueEvery.HiddenText = "";
            this.txtPaymentDueEvery.IsDirty = false;
            this.txtPaymentDueEvery.Location = new System.Drawing.Point(247, 74);
            this.txtPaymentDueEvery.MaxValue = 2147483647D;
            this.txtPaymentDueEvery.MinValue = 0D;
            this.txtPaymentDueEvery.Name = "txtPaymentDueEvery";
            this.txtPaymentDueEvery.NumberOfDecimalDigits = 2;
            this.txtPaymentDueEvery.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.INTEGER;
            this.txtPaymentDueEvery.Required = false;
            this.txtPaymentDueEvery.ShowCutCopyPasteContextMenu = false;
            this.txtPaymentDueEvery.Size = new System.Drawing.Size(34, 19);
            this.txtPaymentDueEvery.TabIndex = 3;
            this.txtPaymentDueEvery.UnderlineYOffset = 0;
            // 
            // lblPaymentDue
            // 
            this.lblPaymentDue.AssociatedLabel = null;
            this.lblPaymentDue.IsDataLabel = false;
            this.lblPaymentDue.Location = new System.Drawing.Point(16, 77);
            this.lblPaymentDue.Name = "lblPaymentDue";
            this.lblPaymentDue.Required = false;
            this.lblPaymentDue.Size = new System.Drawing.Size(112, 15);
            this.lblPaymentDue.TabIndex = 2;
            this.lblPaymentDue.Text = "Payment Due Every:";
            // 
            // txtPaymentAmounts
            // 
            this.txtPaymentAmounts.AllowNegative = false;
            this.txtPaymentAmounts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPaymentAmounts.AssociatedLabel = this.lblIndividualPaymentAmounts;
            this.txtPaymentAmounts.ForceDecimals = false;
            this.txtPaymentAmounts.HiddenText = "";
            this.txtPaymentAmounts.IsDirty = false;
            this.txtPaymentAmounts.Location = new System.Drawing.Point(247, 48);
            this.txtPaymentAmounts.MaxValue = 10000000D;
            this.txtPaymentAmounts.MinValue = 0D;
            this.txtPaymentAmounts.Name = "txtPaymentAmounts";
            this.txtPaymentAmounts.NumberOfDecimalDigits = 2;
            this.txtPaymentAmounts.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.CURRENCY;
            this.txtPaymentAmounts.Required = false;
            this.txtPaymentAmounts.ShowCutCopyPasteContextMenu = false;
            this.txtPaymentAmounts.Size = new System.Drawing.Size(104, 19);
            this.txtPaymentAmounts.TabIndex = 2;
            this.txtPaymentAmounts.UnderlineYOffset = 0;
            // 
            // lblIndividualPaymentAmounts
            // 
            this.lblIndividualPaymentAmounts.AssociatedLabel = null;
            this.lblIndividualPaymentAmounts.IsDataLabel = false;
            this.lblIndividualPaymentAmounts.Location = new System.Drawing.Point(16, 51);
            this.lblIndividualPaymentAmounts.Name = "lblIndividualPaymentAmounts";
            this.lblIndividualPaymentAmounts.Required = false;
            this.lblIndividualPaymentAmounts.Size = new System.Drawing.Size(152, 15);
            this.lblIndividualPaymentAmounts.TabIndex = 1;
            this.lblIndividualPaymentAmounts.Text = "Individual Payment Amounts:";
            // 
            // txtCurrentBalance
            // 
            this.txtCurrentBalance.AllowNegative = false;
            this.txtCurrentBalance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCurrentBalance.AssociatedLabel = this.lblCurrentBalance;
            this.txtCurrentBalance.ForceDecimals = false;
            this.txtCurrentBalance.HiddenText = "";
            this.txtCurrentBalance.IsDirty = false;
            this.txtCurrentBalance.Location = new System.Drawing.Point(247, 21);
            this.txtCurrentBalance.MaxValue = 10000000D;
            this.txtCurrentBalance.MinValue = 0D;
            this.txtCurrentBalance.Name = "txtCurrentBalance";
            this.txtCurrentBalance.NumberOfDecimalDigits = 2;
            this.txtCurrentBalance.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.CURRENCY;
            this.txtCurrentBalance.Required = false;
            this.txtCurrentBalance.ShowCutCopyPasteContextMenu = false;
            this.txtCurrentBalance.Size = new System.Drawing.Size(104, 19);
            this.txtCurrentBalance.TabIndex = 1;
            this.txtCurrentBalance.UnderlineYOffset = 0;
            // 
            // lblCurrentBalance
            // 
            this.lblCurrentBalance.AssociatedLabel = null;
            this.lblCurrentBalance.IsDataLabel = false;
            this.lblCurrentBalance.Location = new System.Drawing.Point(16, 25);
            this.lblCurrentBalance.Name = "lblCurrentBalance";
            this.lblCurrentBalance.Required = false;
            this.lblCurrentBalance.Size = new System.Drawing.Size(100, 15);
            this.lblCurrentBalance.TabIndex = 0;
            this.lblCurrentBalance.Text = "Current Balance:";
            // 
            // btnGenerate
            // 
            this.btnGenerate.AssociatedLabel = null;
            this.btnGenerate.AssociatedMenuName = null;
            this.btnGenerate.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.USER;
            this.btnGenerate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnGenerate.Location = new System.Drawing.Point(276, 182);
            this.btnGenerate.Name = "btnGenerate";
            this.btnGenerate.Required = false;
            this.btnGenerate.Size = new System.Drawing.Size(75, 23);
            this.btnGenerate.TabIndex = 6;
            this.btnGenerate.Text = "&Generate >>";
            this.btnGenerate.Click += new System.EventHandler(this.btnGenerate_Click);
            // 
            // lblDaysRemainingValue
            // 
            this.lblDaysRemainingValue.AssociatedLabel = null;
            this.lblDaysRemainingValue.IsDataLabel = false;
            this.lblDaysRemainingValue.Location = new System.Drawing.Point(247, 155);
            this.lblDaysRemainingValue.Name = "lblDaysRemainingValue";
            this.lblDaysRemainingValue.Required = false;
            this.lblDaysRemainingValue.Size = new System.Drawing.Size(93, 15);
            this.lblDaysRemainingValue.TabIndex = 11;
            this.lblDaysRemainingValue.Text = "-";
            this.lblDaysRemainingValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDaysRemaining
            // 
            this.lblDaysRemaining.AssociatedLabel = null;
            this.lblDaysRemaining.IsDataLabel = false;
            this.lblDaysRemaining.Location = new System.Drawing.Point(16, 155);
            this.lblDaysRemaining.Name = "lblDaysRemaining";
            this.lblDaysRemaining.Required = false;
            this.lblDaysRemaining.Size = new System.Drawing.Size(160, 15);
            this.lblDaysRemaining.TabIndex = 5;
            this.lblDaysRemaining.Text = "Days Remaining on Contract:";
            // 
            // grpCustom
            // 
            this.grpCustom.AssociatedLabel = null;
            this.grpCustom.BackColor = System.Drawing.Color.Transparent;
            this.grpCustom.CanGrowHorizontally = false;
            this.grpCustom.CanGrowVertically = false;
            this.grpCustom.Controls.Add(this.dtePaymentDate);
            this.grpCustom.Controls.Add(this.txtPayment);
            this.grpCustom.Controls.Add(this.btnAdd);
            this.grpCustom.Controls.Add(this.lblPaymentDate);
            this.grpCustom.Controls.Add(this.lblPayment);
            this.grpCustom.FixedHeight = 0D;
            this.grpCustom.FixedWidth = 0D;
            this.grpCustom.HeightFactor = 1D;
            this.grpCustom.Location = new System.Drawing.Point(16, 231);
            this.grpCustom.Name = "grpCustom";
            this.grpCustom.Required = false;
            this.grpCustom.Size = new System.Drawing.Size(368, 101);
            this.grpCustom.TabIndex = 2;
            this.grpCustom.TabStop = false;
            this.grpCustom.Text = "Custom Contract Generator";
            this.grpCustom.WidthFactor = 1D;
            // 
            // dtePaymentDate
            // 
            this.dtePaymentDate.AssociatedLabel = this.lblPaymentDate;
            this.dtePaymentDate.BindableValue = new System.DateTime(2005, 2, 4, 0, 0, 0, 0);
            this.dtePaymentDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dtePaymentDate.DropDownCalendar.Name = "";
            this.dtePaymentDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dtePaymentDate.DropDownCalendar.TabIndex = 0;
            this.dtePaymentDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDown;
            this.dtePaymentDate.IsDirty = false;
            this.dtePaymentDate.Location = new System.Drawing.Point(247, 43);
            this.dtePaymentDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dtePaymentDate.Name = "dtePaymentDate";
            this.dtePaymentDate.Nullable = true;
            this.dtePaymentDate.NullButtonText = "Clear";
            this.dtePaymentDate.Required = false;
            this.dtePaymentDate.ShowNullButton = true;
            this.dtePaymentDate.Size = new System.Drawing.Size(104, 20);
            this.dtePaymentDate.TabIndex = 8;
            this.dtePaymentDate.Value = new System.DateTime(2005, 2, 4, 0, 0, 0, 0);
            // 
            // lblPaymentDate
            // 
            this.lblPaymentDate.AssociatedLabel = null;
            this.lblPaymentDate.IsDataLabel = false;
            this.lblPaymentDate.Location = new System.Drawing.Point(16, 50);
            this.lblPaymentDate.Name = "lblPaymentDate";
            this.lblPaymentDate.Required = false;
            this.lblPaymentDate.Size = new System.Drawing.Size(100, 13);
            this.lblPaymentDate.TabIndex = 1;
            this.lblPaymentDate.Text = "Payment Date:";
            // 
            // txtPayment
            // 
            this.txtPayment.AllowNegative = false;
            this.txtPayment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPayment.AssociatedLabel = this.lblPayment;
            this.txtPayment.ForceDecimals = false;
            this.txtPayment.HiddenText = "";
            this.txtPayment.IsDirty = false;
            this.txtPayment.Location = new System.Drawing.Point(247, 18);
            this.txtPayment.MaxValue = 10000000D;
            this.txtPayment.MinValue = 0D;
            this.txtPayment.Name = "txtPayment";
            this.txtPayment.NumberOfDecimalDigits = 2;
            this.txtPayment.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.CURRENCY;
            this.txtPayment.Required = false;
            this.txtPayment.ShowCutCopyPasteContextMenu = false;
            this.txtPayment.Size = new System.Drawing.Size(104, 19);
            this.txtPayment.TabIndex = 7;
            this.txtPayment.UnderlineYOffset = 0;
            // 
            // lblPayment
            // 
            this.lblPayment.AssociatedLabel = null;
            this.lblPayment.IsDataLabel = false;
            this.lblPayment.Location = new System.Drawing.Point(16, 21);
            this.lblPayment.Name = "lblPayment";
            this.lblPayment.Required = false;
            this.lblPayment.Size = new System.Drawing.Size(100, 13);
            this.lblPayment.TabIndex = 0;
            this.lblPayment.Text = "Payment:";
            // 
            // btnAdd
            // 
            this.btnAdd.AssociatedLabel = null;
            this.btnAdd.AssociatedMenuName = null;
            this.btnAdd.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.ADD;
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAdd.Location = new System.Drawing.Point(276, 69);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Required = false;
            this.btnAdd.Size = new System.Drawing.Size(75, 24);
            this.btnAdd.TabIndex = 9;
            this.btnAdd.Text = "&Add >>";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // grpConsequences
            // 
            this.grpConsequences.AssociatedLabel = null;
            this.grpConsequences.BackColor = System.Drawing.Color.Transparent;
            this.grpConsequences.CanGrowHorizontally = false;
            this.grpConsequences.CanGrowVertically = false;
            this.grpConsequences.Controls.Add(this.cboConsequences);
            this.grpConsequences.Controls.Add(this.lblFailure);
            this.grpConsequences.FixedHeight = 0D;
            this.grpConsequences.FixedWidth = 0D;
            this.grpConsequences.HeightFactor = 1D;
            this.grpConsequences.Location = new System.Drawing.Point(16, 343);
            this.grpConsequences.Name = "grpConsequences";
            this.grpConsequences.Required = false;
            this.grpConsequences.Size = new System.Drawing.Size(368, 77);
            this.grpConsequences.TabIndex = 3;
            this.grpConsequences.TabStop = false;
            this.grpConsequences.Text = "Consequences";
            this.grpConsequences.WidthFactor = 1D;
            // 
            // cboConsequences
            // 
            this.cboConsequences.AssociatedLabel = this.lblFailure;
            this.cboConsequences.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboConsequences.FormattingEnabled = true;
            this.cboConsequences.IsDirty = false;
            this.cboConsequences.ItemHeight = 13;
            this.cboConsequences.Location = new System.Drawing.Point(19, 48);
            this.cboConsequences.Name = "cboConsequences";
            this.cboConsequences.Required = false;
            this.cboConsequences.Size = new System.Drawing.Size(332, 21);
            this.cboConsequences.TabIndex = 1;
            // 
            // lblFailure
            // 
            this.lblFailure.AssociatedLabel = null;
            this.lblFailure.IsDataLabel = false;
            this.lblFailure.Location = new System.Drawing.Point(16, 24);
            this.lblFailure.Name = "lblFailure";
            this.lblFailure.Required = false;
            this.lblFailure.Size = new System.Drawing.Size(296, 21);
            this.lblFailure.TabIndex = 0;
            this.lblFailure.Text = "Failure to meet contract obligation will result in:";
            // 
            // btnDeleteAll
            // 
            this.btnDeleteAll.AssociatedLabel = null;
            this.btnDeleteAll.AssociatedMenuName = null;
            this.btnDeleteAll.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.DELETE;
            this.btnDeleteAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDeleteAll.Location = new System.Drawing.Point(228, 430);
            this.btnDeleteAll.Name = "btnDeleteAll";
            this.btnDeleteAll.Required = false;
            this.btnDeleteAll.Size = new System.Drawing.Size(75, 23);
            this.btnDeleteAll.TabIndex = 11;
            this.btnDeleteAll.Text = "&Delete All";
            this.btnDeleteAll.Click += new System.EventHandler(this.btnDeleteAll_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.AssociatedLabel = null;
            this.btnDelete.AssociatedMenuName = null;
            this.btnDelete.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.DELETE;
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDelete.Location = new System.Drawing.Point(309, 430);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Required = false;
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 12;
            this.btnDelete.Text = "D&elete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // chkShowAll
            // 
            this.chkShowAll.AssociatedLabel = null;
            this.chkShowAll.IsDirty = false;
            this.chkShowAll.Location = new System.Drawing.Point(395, 429);
            this.chkShowAll.Name = "chkShowAll";
            this.chkShowAll.Required = false;
            this.chkShowAll.Size = new System.Drawing.Size(122, 24);
            this.chkShowAll.TabIndex = 13;
            this.chkShowAll.Text = "Show Past Dates";
            this.chkShowAll.CheckedChanged += new System.EventHandler(this.chkShowAll_CheckedChanged);
            // 
            // btnPrint
            // 
            this.btnPrint.AssociatedLabel = null;
            this.btnPrint.AssociatedMenuName = null;
            this.btnPrint.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.REPORT;
            this.btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnPrint.Location = new System.Drawing.Point(531, 430);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Required = false;
            this.btnPrint.Size = new System.Drawing.Size(75, 23);
            this.btnPrint.TabIndex = 14;
            this.btnPrint.Text = "&Print";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnSave
            // 
            this.btnSave.AssociatedLabel = null;
            this.btnSave.AssociatedMenuName = null;
            this.btnSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.SAVE;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSave.Location = new System.Drawing.Point(612, 430);
            this.btnSave.Name = "btnSave";
            this.btnSave.Required = false;
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 15;
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // lblError
            // 
            this.lblError.AssociatedLabel = null;
            this.lblError.ForeColor = System.Drawing.Color.Firebrick;
            this.lblError.IsDataLabel = false;
            this.lblError.Location = new System.Drawing.Point(13, 435);
            this.lblError.Name = "lblError";
            this.lblError.Required = false;
            this.lblError.Size = new System.Drawing.Size(209, 19);
            this.lblError.TabIndex = 8;
            this.lblError.Text = "* Required Fields";
            this.lblError.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.AssociatedLabel = null;
            this.btnCancel.AssociatedMenuName = null;
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.CLOSE;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(693, 430);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Required = false;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 52;
            this.btnCancel.Text = "&Close";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FinancialContract
            // 
            this.Name = "FinancialContract";
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdContractItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.grpAuto.ResumeLayout(false);
            this.grpAuto.PerformLayout();
            this.grpCustom.ResumeLayout(false);
            this.grpConsequences.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
