#region Using Directives

using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;

using Janus.Windows.GridEX;
using Janus.Windows.GridEX.EditControls;

using Solsalio.Common;
using Solsalio.Common.Forms;
using Solsalio.Controls;
using Solsalio.Client;

using Solsalio.Integration;

using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Shared.Models;

#endregion // Using Directives

namespace Solsalio.Client {
    #region Payments

    /// <summary>
    /// Summary description for Payments.
    /// </summary>
    public partial class Payments : MethCenteredSDIChildDoc, ISolsalioForm
    {

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Payments));
            this.fraCurrentInformation = new Tortara.Framework.Controls.NGroupBox();
            this.lblCurrentBalanceVal = new Tortara.Framework.Controls.NLabel();
            this.lblBalanceCurrentVal = new Tortara.Framework.Controls.NLabel();
            this.lblRecommendedPaymentVal = new Tortara.Framework.Controls.NLabel();
            this.lblLastDoseReceiptVal = new Tortara.Framework.Controls.NLabel();
            this.lblNBCRDB = new Tortara.Framework.Controls.NLabel();
            this.lblCBCRDB = new Tortara.Framework.Controls.NLabel();
            this.lblBalanceCurrent = new Tortara.Framework.Controls.NLabel();
            this.lblRecommendedPayment = new Tortara.Framework.Controls.NLabel();
            this.lblLastDoseReceipt = new Tortara.Framework.Controls.NLabel();
            this.lblChargeDayVal = new Tortara.Framework.Controls.NLabel();
            this.lblChargeAmountVal = new Tortara.Framework.Controls.NLabel();
            this.lblChargeOptionVal = new Tortara.Framework.Controls.NLabel();
            this.lblReturnDateVal = new Tortara.Framework.Controls.NLabel();
            this.lblLastPaymentDateVal = new Tortara.Framework.Controls.NLabel();
            this.lblLastPaymentVal = new Tortara.Framework.Controls.NLabel();
            this.lblCurrentPhaseVal = new Tortara.Framework.Controls.NLabel();
            this.lblNewBalanceVal = new Tortara.Framework.Controls.NLabel();
            this.lblChargeDay = new Tortara.Framework.Controls.NLabel();
            this.lblChargeAmount = new Tortara.Framework.Controls.NLabel();
            this.lblChargeOption = new Tortara.Framework.Controls.NLabel();
            this.lblReturnDate = new Tortara.Framework.Controls.NLabel();
            this.lblLastPaymentDate = new Tortara.Framework.Controls.NLabel();
            this.lblLastPayment = new Tortara.Framework.Controls.NLabel();
            this.lblCurrentPhase = new Tortara.Framework.Controls.NLabel();
            this.lblNewBalance = new Tortara.Framework.Controls.NLabel();
            this.lblCurrentBalance = new Tortara.Framework.Controls.NLabel();
            this.fraPayments = new Tortara.Framework.Controls.NGroupBox();
            this.nPanel2 = new Tortara.Framework.Controls.NPanel();
            this.lblEffectiveDate = new Tortara.Framework.Controls.NLabel();
            this.dteEffectiveDate = new Tortara.Framework.Controls.NJanusCalendar();
            this.lblProviderVal = new Tortara.Framework.Controls.NLabel();
            this.chkGiveDoseReceipt = new Tortara.Framework.Controls.NCheckBox();
            this.lblDiscountAmountValue = new Tortara.Framework.Controls.NLabel();
            this.lblProvider = new Tortara.Framework.Controls.NLabel();
            this.cboPaymentMethod = new Tortara.Framework.Controls.NStandardCombo();
            this.txtDosesCovered = new Tortara.Framework.Controls.NNumericTextBox();
            this.txtPaymentAmount = new Tortara.Framework.Controls.NNumericTextBox();
            this.txtPaymentMethodInfo = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblPaymentMethodInfo = new Tortara.Framework.Controls.NLabel();
            this.lblPaymentMethod = new Tortara.Framework.Controls.NLabel();
            this.lblDiscountAmount = new Tortara.Framework.Controls.NLabel();
            this.lblDosesCovered = new Tortara.Framework.Controls.NLabel();
            this.lblPaymentAmount = new Tortara.Framework.Controls.NLabel();
            this.fraCreditsAdditionalCharges = new Tortara.Framework.Controls.NGroupBox();
            this.pnlChargeType = new Tortara.Framework.Controls.NPanel();
            this.txtChargeAmount = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblAddChargeAmount = new Tortara.Framework.Controls.NLabel();
            this.cboChargeType = new Tortara.Framework.Controls.NStandardCombo();
            this.lblChargeType = new Tortara.Framework.Controls.NLabel();
            this.nPanel1 = new Tortara.Framework.Controls.NPanel();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.tsbtnAdd = new Tortara.Framework.Controls.NToolStripButton(this.components);
            this.tsbtnEdit = new Tortara.Framework.Controls.NToolStripButton(this.components);
            this.tsbtnEnter = new Tortara.Framework.Controls.NToolStripButton(this.components);
            this.tsbtnCancel = new Tortara.Framework.Controls.NToolStripButton(this.components);
            this.tsbtnDelete = new Tortara.Framework.Controls.NToolStripButton(this.components);
            this.grdCharges = new Tortara.Framework.Controls.NGrid();
            this.column1 = new Xceed.Grid.Column();
            this.dataRowTemplate2 = new Xceed.Grid.DataRow();
            this.columnManagerRow2 = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow2column1 = new Xceed.Grid.ColumnManagerCell();
            this.btnCancel = new Tortara.Framework.Controls.NButton();
            this.btnEnterCharge = new Tortara.Framework.Controls.NButton();
            this.btnEditCharge = new Tortara.Framework.Controls.NButton();
            this.btnAddCharge = new Tortara.Framework.Controls.NButton();
            this.lblDiscountAmountVal = new Tortara.Framework.Controls.NLabel();
            this.fraDosingFlag = new Tortara.Framework.Controls.NGroupBox();
            this.cboSeverity = new Tortara.Framework.Controls.NStandardCombo();
            this.cboFlag = new Tortara.Framework.Controls.NStandardCombo();
            this.lblFlag = new Tortara.Framework.Controls.NLabel();
            this.lblFlagNotes = new Tortara.Framework.Controls.NLabel();
            this.txtFlagNotes = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblSeverity = new Tortara.Framework.Controls.NLabel();
            this.btnSave = new Tortara.Framework.Controls.NButton();
            this.btnSaveReceipt = new Tortara.Framework.Controls.NButton();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.nGrid1 = new Tortara.Framework.Controls.NGrid();
            this.lblBalanceType = new Tortara.Framework.Controls.NLabel();
            this.lblPaymentType = new Tortara.Framework.Controls.NLabel();
            this.lblPaymentTypeVal = new Tortara.Framework.Controls.NLabel();
            this.cboBalanceType = new Tortara.Framework.Controls.NStandardCombo();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbtnUndo = new Tortara.Framework.Controls.NToolStripButton(this.components);
            this.tsbtnShowFlags = new Tortara.Framework.Controls.NToolStripButton(this.components);
            this.tsbtnAddEvent = new Tortara.Framework.Controls.NToolStripButton(this.components);
            this.tsReconcileBalances = new Tortara.Framework.Controls.NToolStripButton(this.components);
            this.btnComments = new Tortara.Framework.Controls.NToolStripButton(this.components);
            this.btnPrintLabels = new Tortara.Framework.Controls.NToolStripButton(this.components);
            this.tsbtnCheckEligibility = new Tortara.Framework.Controls.NToolStripButton(this.components);
            this.tsPaymentInfo = new Tortara.Framework.Controls.NToolStripButton(this.components);
            this.btnClose = new Tortara.Framework.Controls.NButton();
            this.pnlSave = new Tortara.Framework.Controls.NPanel();
            this.lblDrugTypeVal = new Tortara.Framework.Controls.NLabel();
            this.lblDrugType = new Tortara.Framework.Controls.NLabel();
            this.lblDoseTypeVal = new Tortara.Framework.Controls.NLabel();
            this.lblDoseType = new Tortara.Framework.Controls.NLabel();
            this.pnlMain.SuspendLayout();
            this.fraCurrentInformation.SuspendLayout();
            this.fraPayments.SuspendLayout();
            this.nPanel2.SuspendLayout();
            this.fraCreditsAdditionalCharges.SuspendLayout();
            this.pnlChargeType.SuspendLayout();
            this.nPanel1.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdCharges)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).BeginInit();
            this.fraDosingFlag.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nGrid1)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.pnlSave.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlRightSizable
            // 
            resources.ApplyResources(this.pnlRightSizable, "pnlRightSizable");
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.lblDoseTypeVal);
            this.pnlMain.Controls.Add(this.lblDoseType);
            this.pnlMain.Controls.Add(this.lblDrugTypeVal);
            this.pnlMain.Controls.Add(this.lblDrugType);
            this.pnlMain.Controls.Add(this.btnCancel);
            this.pnlMain.Controls.Add(this.pnlSave);
            this.pnlMain.Controls.Add(this.btnClose);
            this.pnlMain.Controls.Add(this.toolStrip1);
            this.pnlMain.Controls.Add(this.lblPaymentTypeVal);
            this.pnlMain.Controls.Add(this.lblPaymentType);
            this.pnlMain.Controls.Add(this.btnEnterCharge);
            this.pnlMain.Controls.Add(this.cboBalanceType);
            this.pnlMain.Controls.Add(this.btnEditCharge);
            this.pnlMain.Controls.Add(this.lblBalanceType);
            this.pnlMain.Controls.Add(this.btnAddCharge);
            this.pnlMain.Controls.Add(this.fraDosingFlag);
            this.pnlMain.Controls.Add(this.fraPayments);
            this.pnlMain.Controls.Add(this.fraCurrentInformation);
            resources.ApplyResources(this.pnlMain, "pnlMain");
            // 
            // fraCurrentInformation
            // 
            resources.ApplyResources(this.fraCurrentInformation, "fraCurrentInformation");
            this.fraCurrentInformation.AssociatedLabel = null;
            this.fraCurrentInformation.CanGrowHorizontally = false;
            this.fraCurrentInformation.CanGrowVertically = false;
            this.fraCurrentInformation.Controls.Add(this.lblCurrentBalanceVal);
            this.fraCurrentInformation.Controls.Add(this.lblBalanceCurrentVal);
            this.fraCurrentInformation.Controls.Add(this.lblRecommendedPaymentVal);
            this.fraCurrentInformation.Controls.Add(this.lblLastDoseReceiptVal);
            this.fraCurrentInformation.Controls.Add(this.lblNBCRDB);
            this.fraCurrentInformation.Controls.Add(this.lblCBCRDB);
            this.fraCurrentInformation.Controls.Add(this.lblBalanceCurrent);
            this.fraCurrentInformation.Controls.Add(this.lblRecommendedPayment);
            this.fraCurrentInformation.Controls.Add(this.lblLastDoseReceipt);
            this.fraCurrentInformation.Controls.Add(this.lblChargeDayVal);
            this.fraCurrentInformation.Controls.Add(this.lblChargeAmountVal);
            this.fraCurrentInformation.Controls.Add(this.lblChargeOptionVal);
            this.fraCurrentInformation.Controls.Add(this.lblReturnDateVal);
            this.fraCurrentInformation.Controls.Add(this.lblLastPaymentDateVal);
            this.fraCurrentInformation.Controls.Add(this.lblLastPaymentVal);
            this.fraCurrentInformation.Controls.Add(this.lblCurrentPhaseVal);
            this.fraCurrentInformation.Controls.Add(this.lblNewBalanceVal);
            this.fraCurrentInformation.Controls.Add(this.lblChargeDay);
            this.fraCurrentInformation.Controls.Add(this.lblChargeAmount);
            this.fraCurrentInformation.Controls.Add(this.lblChargeOption);
            this.fraCurrentInformation.Controls.Add(this.lblReturnDate);
            this.fraCurrentInformation.Controls.Add(this.lblLastPaymentDate);
            this.fraCurrentInformation.Controls.Add(this.lblLastPayment);
            this.fraCurrentInformation.Controls.Add(this.lblCurrentPhase);
            this.fraCurrentInformation.Controls.Add(this.lblNewBalance);
            this.fraCurrentInformation.Controls.Add(this.lblCurrentBalance);
            this.fraCurrentInformation.FixedHeight = 0D;
            this.fraCurrentInformation.FixedWidth = 0D;
            this.fraCurrentInformation.HeightFactor = 1D;
            this.fraCurrentInformation.Name = "fraCurrentInformation";
            this.fraCurrentInformation.Required = false;
            this.fraCurrentInformation.TabStop = false;
            this.fraCurrentInformation.WidthFactor = 1D;
            // 
            // lblCurrentBalanceVal
            // 
            this.lblCurrentBalanceVal.AssociatedLabel = null;
            this.lblCurrentBalanceVal.IsDataLabel = false;
            resources.ApplyResources(this.lblCurrentBalanceVal, "lblCurrentBalanceVal");
            this.lblCurrentBalanceVal.Name = "lblCurrentBalanceVal";
            this.lblCurrentBalanceVal.Required = false;
            // 
            // lblBalanceCurrentVal
            // 
            this.lblBalanceCurrentVal.AssociatedLabel = null;
            this.lblBalanceCurrentVal.IsDataLabel = false;
            resources.ApplyResources(this.lblBalanceCurrentVal, "lblBalanceCurrentVal");
            this.lblBalanceCurrentVal.Name = "lblBalanceCurrentVal";
            this.lblBalanceCurrentVal.Required = false;
            // 
            // lblRecommendedPaymentVal
            // 
            this.lblRecommendedPaymentVal.AssociatedLabel = null;
            this.lblRecommendedPaymentVal.IsDataLabel = false;
            resources.ApplyResources(this.lblRecommendedPaymentVal, "lblRecommendedPaymentVal");
            this.lblRecommendedPaymentVal.Name = "lblRecommendedPaymentVal";
            this.lblRecommendedPaymentVal.Required = false;
            // 
            // lblLastDoseReceiptVal
            // 
            this.lblLastDoseReceiptVal.AssociatedLabel = null;
            this.lblLastDoseReceiptVal.IsDataLabel = false;
            resources.ApplyResources(this.lblLastDoseReceiptVal, "lblLastDoseReceiptVal");
            this.lblLastDoseReceiptVal.Name = "lblLastDoseReceiptVal";
            this.lblLastDoseReceiptVal.Required = false;
            // 
            // lblNBCRDB
            // 
            this.lblNBCRDB.AssociatedLabel = null;
            this.lblNBCRDB.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblNBCRDB.IsDataLabel = false;
            resources.ApplyResources(this.lblNBCRDB, "lblNBCRDB");
            this.lblNBCRDB.Name = "lblNBCRDB";
            this.lblNBCRDB.Required = false;
            // 
            // lblCBCRDB
            // 
            this.lblCBCRDB.AssociatedLabel = null;
            this.lblCBCRDB.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblCBCRDB.IsDataLabel = false;
            resources.ApplyResources(this.lblCBCRDB, "lblCBCRDB");
            this.lblCBCRDB.Name = "lblCBCRDB";
            this.lblCBCRDB.Required = false;
            // 
            // lblBalanceCurrent
            // 
            this.lblBalanceCurrent.AssociatedLabel = null;
            this.lblBalanceCurrent.IsDataLabel = false;
            resources.ApplyResources(this.lblBalanceCurrent, "lblBalanceCurrent");
            this.lblBalanceCurrent.Name = "lblBalanceCurrent";
            this.lblBalanceCurrent.Required = false;
            // 
            // lblRecommendedPayment
            // 
            this.lblRecommendedPayment.AssociatedLabel = null;
            this.lblRecommendedPayment.IsDataLabel = false;
            resources.ApplyResources(this.lblRecommendedPayment, "lblRecommendedPayment");
            this.lblRecommendedPayment.Name = "lblRecommendedPayment";
            this.lblRecommendedPayment.Required = false;
            // 
            // lblLastDoseReceipt
            // 
            this.lblLastDoseReceipt.AssociatedLabel = null;
            this.lblLastDoseReceipt.IsDataLabel = false;
            resources.ApplyResources(this.lblLastDoseReceipt, "lblLastDoseReceipt");
            this.lblLastDoseReceipt.Name = "lblLastDoseReceipt";
            this.lblLastDoseReceipt.Required = false;
            // 
            // lblChargeDayVal
            // 
            this.lblChargeDayVal.AssociatedLabel = null;
            this.lblChargeDayVal.IsDataLabel = false;
            resources.ApplyResources(this.lblChargeDayVal, "lblChargeDayVal");
            this.lblChargeDayVal.Name = "lblChargeDayVal";
            this.lblChargeDayVal.Required = false;
            // 
            // lblChargeAmountVal
            // 
            this.lblChargeAmountVal.AssociatedLabel = null;
            this.lblChargeAmountVal.IsDataLabel = false;
            resources.ApplyResources(this.lblChargeAmountVal, "lblChargeAmountVal");
            this.lblChargeAmountVal.Name = "lblChargeAmountVal";
            this.lblChargeAmountVal.Required = false;
            // 
            // lblChargeOptionVal
            // 
            this.lblChargeOptionVal.AssociatedLabel = null;
            this.lblChargeOptionVal.IsDataLabel = false;
            resources.ApplyResources(this.lblChargeOptionVal, "lblChargeOptionVal");
            this.lblChargeOptionVal.Name = "lblChargeOptionVal";
            this.lblChargeOptionVal.Required = false;
            // 
            // lblReturnDateVal
            // 
            this.lblReturnDateVal.AssociatedLabel = null;
            this.lblReturnDateVal.IsDataLabel = false;
            resources.ApplyResources(this.lblReturnDateVal, "lblReturnDateVal");
            this.lblReturnDateVal.Name = "lblReturnDateVal";
            this.lblReturnDateVal.Required = false;
            // 
            // lblLastPaymentDateVal
            // 
            this.lblLastPaymentDateVal.AssociatedLabel = null;
            this.lblLastPaymentDateVal.IsDataLabel = false;
            resources.ApplyResources(this.lblLastPaymentDateVal, "lblLastPaymentDateVal");
            this.lblLastPaymentDateVal.Name = "lblLastPaymentDateVal";
            this.lblLastPaymentDateVal.Required = false;
            // 
            // lblLastPaymentVal
            // 
            this.lblLastPaymentVal.AssociatedLabel = null;
            this.lblLastPaymentVal.IsDataLabel = false;
            resources.ApplyResources(this.lblLastPaymentVal, "lblLastPaymentVal");
            this.lblLastPaymentVal.Name = "lblLastPaymentVal";
            this.lblLastPaymentVal.Required = false;
            // 
            // lblCurrentPhaseVal
            // 
            this.lblCurrentPhaseVal.AssociatedLabel = null;
            this.lblCurrentPhaseVal.IsDataLabel = false;
            resources.ApplyResources(this.lblCurrentPhaseVal, "lblCurrentPhaseVal");
            this.lblCurrentPhaseVal.Name = "lblCurrentPhaseVal";
            this.lblCurrentPhaseVal.Required = false;
            // 
            // lblNewBalanceVal
            // 
            this.lblNewBalanceVal.AssociatedLabel = null;
            this.lblNewBalanceVal.IsDataLabel = false;
            resources.ApplyResources(this.lblNewBalanceVal, "lblNewBalanceVal");
            this.lblNewBalanceVal.Name = "lblNewBalanceVal";
            this.lblNewBalanceVal.Required = false;
            // 
            // lblChargeDay
            // 
            this.lblChargeDay.AssociatedLabel = null;
            this.lblChargeDay.IsDataLabel = false;
            resources.ApplyResources(this.lblChargeDay, "lblChargeDay");
            this.lblChargeDay.Name = "lblChargeDay";
            this.lblChargeDay.Required = false;
            // 
            // lblChargeAmount
            // 
            this.lblChargeAmount.AssociatedLabel = null;
            this.lblChargeAmount.IsDataLabel = false;
            resources.ApplyResources(this.lblChargeAmount, "lblChargeAmount");
            this.lblChargeAmount.Name = "lblChargeAmount";
            this.lblChargeAmount.Required = false;
            // 
            // lblChargeOption
            // 
            this.lblChargeOption.AssociatedLabel = null;
            this.lblChargeOption.IsDataLabel = false;
            resources.ApplyResources(this.lblChargeOption, "lblChargeOption");
            this.lblChargeOption.Name = "lblChargeOption";
            this.lblChargeOption.Required = false;
            // 
            // lblReturnDate
            // 
            this.lblReturnDate.AssociatedLabel = null;
            this.lblReturnDate.IsDataLabel = false;
            resources.ApplyResources(this.lblReturnDate, "lblReturnDate");
            this.lblReturnDate.Name = "lblReturnDate";
            this.lblReturnDate.Required = false;
            // 
            // lblLastPaymentDate
            // 
            this.lblLastPaymentDate.AssociatedLabel = null;
            this.lblLastPaymentDate.IsDataLabel = false;
            resources.ApplyResources(this.lblLastPaymentDate, "lblLastPaymentDate");
            this.lblLastPaymentDate.Name = "lblLastPaymentDate";
            this.lblLastPaymentDate.Required = false;
            // 
            // lblLastPayment
            // 
            this.lblLastPayment.AssociatedLabel = null;
            this.lblLastPayment.IsDataLabel = false;
            resources.ApplyResources(this.lblLastPayment, "lblLastPayment");
            this.lblLastPayment.Name = "lblLastPayment";
            this.lblLastPayment.Required = false;
            // 
            // lblCurrentPhase
            // 
            this.lblCurrentPhase.AssociatedLabel = null;
            this.lblCurrentPhase.IsDataLabel = false;
            resources.ApplyResources(this.lblCurrentPhase, "lblCurrentPhase");
            this.lblCurrentPhase.Name = "lblCurrentPhase";
            this.lblCurrentPhase.Required = false;
            // 
            // lblNewBalance
            // 
            this.lblNewBalance.AssociatedLabel = null;
            this.lblNewBalance.IsDataLabel = false;
            resources.ApplyResources(this.lblNewBalance, "lblNewBalance");
            this.lblNewBalance.Name = "lblNewBalance";
            this.lblNewBalance.Required = false;
            // 
            // lblCurrentBalance
            // 
            this.lblCurrentBalance.AssociatedLabel = null;
            this.lblCurrentBalance.BackColor = System.Drawing.Color.Transparent;
            this.lblCurrentBalance.IsDataLabel = false;
            resources.ApplyResources(this.lblCurrentBalance, "lblCurrentBalance");
            this.lblCurrentBalance.Name = "lblCurrentBalance";
            this.lblCurrentBalance.Required = false;
            // 
            // fraPayments
            // 
            resources.ApplyResources(this.fraPayments, "fraPayments");
            this.fraPayments.AssociatedLabel = null;
            this.fraPayments.CanGrowHorizontally = false;
            this.fraPayments.CanGrowVertically = false;
            this.fraPayments.Controls.Add(this.nPanel2);
            this.fraPayments.Controls.Add(this.fraCreditsAdditionalCharges);
            this.fraPayments.FixedHeight = 0D;
            this.fraPayments.FixedWidth = 0D;
            this.fraPayments.HeightFactor = 1D;
            this.fraPayments.Name = "fraPayments";
            this.fraPayments.Required = false;
            this.fraPayments.TabStop = false;
            this.fraPayments.WidthFactor = 1D;
            // 
            // nPanel2
            // 
            this.nPanel2.AssociatedLabel = null;
            this.nPanel2.BackColor = System.Drawing.Color.Transparent;
            this.nPanel2.CanGrowHorizontally = false;
            this.nPanel2.CanGrowVertically = false;
            this.nPanel2.Controls.Add(this.lblEffectiveDate);
            this.nPanel2.Controls.Add(this.dteEffectiveDate);
            this.nPanel2.Controls.Add(this.lblProviderVal);
            this.nPanel2.Controls.Add(this.chkGiveDoseReceipt);
            this.nPanel2.Controls.Add(this.lblDiscountAmountValue);
            this.nPanel2.Controls.Add(this.lblProvider);
            this.nPanel2.Controls.Add(this.cboPaymentMethod);
            this.nPanel2.Controls.Add(this.txtDosesCovered);
            this.nPanel2.Controls.Add(this.txtPaymentAmount);
            this.nPanel2.Controls.Add(this.txtPaymentMethodInfo);
            this.nPanel2.Controls.Add(this.lblPaymentMethodInfo);
            this.nPanel2.Controls.Add(this.lblPaymentMethod);
            this.nPanel2.Controls.Add(this.lblDiscountAmount);
            this.nPanel2.Controls.Add(this.lblDosesCovered);
            this.nPanel2.Controls.Add(this.lblPaymentAmount);
            this.nPanel2.FixedHeight = 0D;
            this.nPanel2.FixedWidth = 0D;
            this.nPanel2.HeightFactor = 1D;
            resources.ApplyResources(this.nPanel2, "nPanel2");
            this.nPanel2.Name = "nPanel2";
            this.nPanel2.Required = false;
            this.nPanel2.WidthFactor = 1D;
            // 
            // lblEffectiveDate
            // 
            this.lblEffectiveDate.AssociatedLabel = null;
            this.lblEffectiveDate.IsDataLabel = false;
            resources.ApplyResources(this.lblEffectiveDate, "lblEffectiveDate");
            this.lblEffectiveDate.Name = "lblEffectiveDate";
            this.lblEffectiveDate.Required = false;
            // 
            // dteEffectiveDate
            // 
            this.dteEffectiveDate.AssociatedLabel = null;
            this.dteEffectiveDate.BindableValue = new System.DateTime(2015, 9, 15, 0, 0, 0, 0);
            // 
            // dteEffectiveDate.DropDownCalendar
            // 
            this.dteEffectiveDate.DropDownCalendar.Location = ((System.Drawing.Point)(resources.GetObject("dteEffectiveDate.DropDownCalendar.Location")));
            this.dteEffectiveDate.DropDownCalendar.Name = "";
            this.dteEffectiveDate.DropDownCalendar.Size = ((System.Drawing.Size)(resources.GetObject("dteEffectiveDate.DropDownCalendar.Size")));
            this.dteEffectiveDate.DropDownCalendar.TabIndex = ((int)(resources.GetObject("dteEffectiveDate.DropDownCalendar.TabIndex")));
            this.dteEffectiveDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDownList;
            this.dteEffectiveDate.IsDirty = false;
            resources.ApplyResources(this.dteEffectiveDate, "dteEffectiveDate");
            this.dteEffectiveDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteEffectiveDate.Name = "dteEffectiveDate";
            this.dteEffectiveDate.Nullable = true;
            this.dteEffectiveDate.Required = false;
            // 
            // lblProviderVal
            // 
            this.lblProviderVal.AssociatedLabel = null;
            this.lblProviderVal.ForeColor = System.Drawing.Color.Blue;
            this.lblProviderVal.IsDataLabel = true;
            resources.ApplyResources(this.lblProviderVal, "lblProviderVal");
            this.lblProviderVal.Name = "lblProviderVal";
            this.lblProviderVal.Required = false;
            // 
            // chkGiveDoseReceipt
            // 
            this.chkGiveDoseReceipt.AssociatedLabel = null;
            this.chkGiveDoseReceipt.IsDirty = false;
            resources.ApplyResources(this.chkGiveDoseReceipt, "chkGiveDoseReceipt");
            this.chkGiveDoseReceipt.Name = "chkGiveDoseReceipt";
            this.chkGiveDoseReceipt.Required = false;
            // 
            // lblDiscountAmountValue
            // 
            this.lblDiscountAmountValue.AssociatedLabel = null;
            this.lblDiscountAmountValue.IsDataLabel = false;
            resources.ApplyResources(this.lblDiscountAmountValue, "lblDiscountAmountValue");
            this.lblDiscountAmountValue.Name = "lblDiscountAmountValue";
            this.lblDiscountAmountValue.Required = false;
            // 
            // lblProvider
            // 
            this.lblProvider.AssociatedLabel = null;
            this.lblProvider.IsDataLabel = false;
            resources.ApplyResources(this.lblProvider, "lblProvider");
            this.lblProvider.Name = "lblProvider";
            this.lblProvider.Required = false;
            // 
            // cboPaymentMethod
            // 
            this.cboPaymentMethod.AssociatedLabel = null;
            this.cboPaymentMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPaymentMethod.FormattingEnabled = true;
            this.cboPaymentMethod.IsDirty = false;
            resources.ApplyResources(this.cboPaymentMethod, "cboPaymentMethod");
            this.cboPaymentMethod.Name = "cboPaymentMethod";
            this.cboPaymentMethod.Required = false;
            // 
            // txtDosesCovered
            // 
            this.txtDosesCovered.AllowNegative = false;
            resources.ApplyResources(this.txtDosesCovered, "txtDosesCovered");
            this.txtDosesCovered.AssociatedLabel = null;
            this.txtDosesCovered.ForceDecimals = false;
            this.txtDosesCovered.HiddenText = "";
            this.txtDosesCovered.IsDirty = false;
            this.txtDosesCovered.MaxValue = 1000000D;
            this.txtDosesCovered.MinValue = 0D;
            this.txtDosesCovered.Name = "txtDosesCovered";
            this.txtDosesCovered.NumberOfDecimalDigits = 2;
            this.txtDosesCovered.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Integer;
            this.txtDosesCovered.Required = false;
            this.txtDosesCovered.ShowCutCopyPasteContextMenu = false;
            this.txtDosesCovered.UnderlineYOffset = 0;
            this.txtDosesCovered.TextChanged += new System.EventHandler(this.txtDosesCovered_TextChanged);
            // 
            // txtPaymentAmount
            // 
            this.txtPaymentAmount.AllowNegative = false;
            resources.ApplyResources(this.txtPaymentAmount, "txtPaymentAmount");
            this.txtPaymentAmount.AssociatedLabel = null;
            this.txtPaymentAmount.ForceDecimals = false;
            this.txtPaymentAmount.HiddenText = "";
            this.txtPaymentAmount.IsDirty = false;
            this.txtPaymentAmount.MaxValue = 1000000D;
            this.txtPaymentAmount.MinValue = 0D;
            this.txtPaymentAmount.Name = "txtPaymentAmount";
            this.txtPaymentAmount.NumberOfDecimalDigits = 2;
            this.txtPaymentAmount.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Currency;
            this.txtPaymentAmount.Required = false;
            this.txtPaymentAmount.ShowCutCopyPasteContextMenu = false;
            this.txtPaymentAmount.UnderlineYOffset = 0;
            this.txtPaymentAmount.TextChanged += new System.EventHandler(this.txtPaymentAmount_TextChanged);
            // 
            // txtPaymentMethodInfo
            // 
            resources.ApplyResources(this.txtPaymentMethodInfo, "txtPaymentMethodInfo");
            this.txtPaymentMethodInfo.AssociatedLabel = null;
            this.txtPaymentMethodInfo.HiddenText = "";
            this.txtPaymentMethodInfo.IsDirty = false;
            this.txtPaymentMethodInfo.Name = "txtPaymentMethodInfo";
            this.txtPaymentMethodInfo.Required = false;
            this.txtPaymentMethodInfo.ShowCutCopyPasteContextMenu = false;
            this.txtPaymentMethodInfo.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.All;
            this.txtPaymentMethodInfo.UnderlineYOffset = 0;
            // 
            // lblPaymentMethodInfo
            // 
            this.lblPaymentMethodInfo.AssociatedLabel = null;
            resources.ApplyResources(this.lblPaymentMethodInfo, "lblPaymentMethodInfo");
            this.lblPaymentMethodInfo.IsDataLabel = false;
            this.lblPaymentMethodInfo.Name = "lblPaymentMethodInfo";
            this.lblPaymentMethodInfo.Required = false;
            // 
            // lblPaymentMethod
            // 
            this.lblPaymentMethod.AssociatedLabel = null;
            this.lblPaymentMethod.IsDataLabel = false;
            resources.ApplyResources(this.lblPaymentMethod, "lblPaymentMethod");
            this.lblPaymentMethod.Name = "lblPaymentMethod";
            this.lblPaymentMethod.Required = false;
            // 
            // lblDiscountAmount
            // 
            this.lblDiscountAmount.AssociatedLabel = null;
            this.lblDiscountAmount.IsDataLabel = false;
            resources.ApplyResources(this.lblDiscountAmount, "lblDiscountAmount");
            this.lblDiscountAmount.Name = "lblDiscountAmount";
            this.lblDiscountAmount.Required = false;
            // 
            // lblDosesCovered
            // 
            this.lblDosesCovered.AssociatedLabel = null;
            this.lblDosesCovered.IsDataLabel = false;
            resources.ApplyResources(this.lblDosesCovered, "lblDosesCovered");
            this.lblDosesCovered.Name = "lblDosesCovered";
            this.lblDosesCovered.Required = false;
            // 
            // lblPaymentAmount
            // 
            this.lblPaymentAmount.AssociatedLabel = null;
            this.lblPaymentAmount.IsDataLabel = false;
            resources.ApplyResources(this.lblPaymentAmount, "lblPaymentAmount");
            this.lblPaymentAmount.Name = "lblPaymentAmount";
            this.lblPaymentAmount.Required = false;
            // 
            // fraCreditsAdditionalCharges
            // 
            resources.ApplyResources(this.fraCreditsAdditionalCharges, "fraCreditsAdditionalCharges");
            this.fraCreditsAdditionalCharges.AssociatedLabel = null;
            this.fraCreditsAdditionalCharges.CanGrowHorizontally = false;
            this.fraCreditsAdditionalCharges.CanGrowVertically = false;
            this.fraCreditsAdditionalCharges.Controls.Add(this.pnlChargeType);
            this.fraCreditsAdditionalCharges.Controls.Add(this.nPanel1);
            this.fraCreditsAdditionalCharges.Controls.Add(this.grdCharges);
            this.fraCreditsAdditionalCharges.FixedHeight = 0D;
            this.fraCreditsAdditionalCharges.FixedWidth = 0D;
            this.fraCreditsAdditionalCharges.HeightFactor = 1D;
            this.fraCreditsAdditionalCharges.Name = "fraCreditsAdditionalCharges";
            this.fraCreditsAdditionalCharges.Required = false;
            this.fraCreditsAdditionalCharges.TabStop = false;
            this.fraCreditsAdditionalCharges.WidthFactor = 1D;
            // 
            // pnlChargeType
            // 
            resources.ApplyResources(this.pnlChargeType, "pnlChargeType");
            this.pnlChargeType.AssociatedLabel = null;
            this.pnlChargeType.BackColor = System.Drawing.Color.Transparent;
            this.pnlChargeType.CanGrowHorizontally = false;
            this.pnlChargeType.CanGrowVertically = false;
            this.pnlChargeType.Controls.Add(this.txtChargeAmount);
            this.pnlChargeType.Controls.Add(this.lblAddChargeAmount);
            this.pnlChargeType.Controls.Add(this.cboChargeType);
            this.pnlChargeType.Controls.Add(this.lblChargeType);
            this.pnlChargeType.FixedHeight = 0D;
            this.pnlChargeType.FixedWidth = 0D;
            this.pnlChargeType.HeightFactor = 1D;
            this.pnlChargeType.Name = "pnlChargeType";
            this.pnlChargeType.Required = false;
            this.pnlChargeType.WidthFactor = 1D;
            // 
            // txtChargeAmount
            // 
            this.txtChargeAmount.AllowNegative = true;
            resources.ApplyResources(this.txtChargeAmount, "txtChargeAmount");
            this.txtChargeAmount.AssociatedLabel = null;
            this.txtChargeAmount.ForceDecimals = false;
            this.txtChargeAmount.HiddenText = "";
            this.txtChargeAmount.IsDirty = false;
            this.txtChargeAmount.MaxValue = 1000000D;
            this.txtChargeAmount.MinValue = -1000000D;
            this.txtChargeAmount.Name = "txtChargeAmount";
            this.txtChargeAmount.NumberOfDecimalDigits = 2;
            this.txtChargeAmount.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Currency;
            this.txtChargeAmount.Required = false;
            this.txtChargeAmount.ShowCutCopyPasteContextMenu = false;
            this.txtChargeAmount.UnderlineYOffset = 0;
            // 
            // lblAddChargeAmount
            // 
            this.lblAddChargeAmount.AssociatedLabel = null;
            this.lblAddChargeAmount.IsDataLabel = false;
            resources.ApplyResources(this.lblAddChargeAmount, "lblAddChargeAmount");
            this.lblAddChargeAmount.Name = "lblAddChargeAmount";
            this.lblAddChargeAmount.Required = false;
            // 
            // cboChargeType
            // 
            this.cboChargeType.AssociatedLabel = null;
            this.cboChargeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboChargeType.FormattingEnabled = true;
            this.cboChargeType.IsDirty = false;
            resources.ApplyResources(this.cboChargeType, "cboChargeType");
            this.cboChargeType.Name = "cboChargeType";
            this.cboChargeType.Required = false;
            this.cboChargeType.SelectedIndexChanged += new System.EventHandler(this.cboChargeType_SelectedIndexChanged);
            // 
            // lblChargeType
            // 
            this.lblChargeType.AssociatedLabel = null;
            this.lblChargeType.IsDataLabel = false;
            resources.ApplyResources(this.lblChargeType, "lblChargeType");
            this.lblChargeType.Name = "lblChargeType";
            this.lblChargeType.Required = false;
            // 
            // nPanel1
            // 
            resources.ApplyResources(this.nPanel1, "nPanel1");
            this.nPanel1.AssociatedLabel = null;
            this.nPanel1.BackColor = System.Drawing.Color.Transparent;
            this.nPanel1.CanGrowHorizontally = false;
            this.nPanel1.CanGrowVertically = false;
            this.nPanel1.Controls.Add(this.toolStrip2);
            this.nPanel1.FixedHeight = 0D;
            this.nPanel1.FixedWidth = 0D;
            this.nPanel1.HeightFactor = 1D;
            this.nPanel1.Name = "nPanel1";
            this.nPanel1.Required = false;
            this.nPanel1.WidthFactor = 1D;
            // 
            // toolStrip2
            // 
            resources.ApplyResources(this.toolStrip2, "toolStrip2");
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnAdd,
            this.tsbtnEdit,
            this.tsbtnEnter,
            this.tsbtnCancel,
            this.tsbtnDelete});
            this.toolStrip2.Name = "toolStrip2";
            // 
            // tsbtnAdd
            // 
            this.tsbtnAdd.AssociatedMenuName = null;
            resources.ApplyResources(this.tsbtnAdd, "tsbtnAdd");
            this.tsbtnAdd.Name = "tsbtnAdd";
            this.tsbtnAdd.Click += new System.EventHandler(this.btnAddCharge_Click);
            // 
            // tsbtnEdit
            // 
            this.tsbtnEdit.AssociatedMenuName = null;
            resources.ApplyResources(this.tsbtnEdit, "tsbtnEdit");
            this.tsbtnEdit.Name = "tsbtnEdit";
            this.tsbtnEdit.Click += new System.EventHandler(this.btnEditCharge_Click);
            // 
            // tsbtnEnter
            // 
            this.tsbtnEnter.AssociatedMenuName = null;
            resources.ApplyResources(this.tsbtnEnter, "tsbtnEnter");
            this.tsbtnEnter.Name = "tsbtnEnter";
            this.tsbtnEnter.Click += new System.EventHandler(this.btnEnterCharge_Click);
            // 
            // tsbtnCancel
            // 
            this.tsbtnCancel.AssociatedMenuName = null;
            resources.ApplyResources(this.tsbtnCancel, "tsbtnCancel");
            this.tsbtnCancel.Name = "tsbtnCancel";
            this.tsbtnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // tsbtnDelete
            // 
            this.tsbtnDelete.AssociatedMenuName = null;
            resources.ApplyResources(this.tsbtnDelete, "tsbtnDelete");
            this.tsbtnDelete.Name = "tsbtnDelete";
            this.tsbtnDelete.Click += new System.EventHandler(this.tsbtnDelete_Click);
            // 
            // grdCharges
            // 
            this.grdCharges.AllowCellNavigation = false;
            resources.ApplyResources(this.grdCharges, "grdCharges");
            this.grdCharges.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdCharges.Columns.Add(this.column1);
            this.grdCharges.DataRowTemplate = this.dataRowTemplate2;
            this.grdCharges.FixedColumnSplitter.Visible = false;
            this.grdCharges.FixedHeaderRows.Add(this.columnManagerRow2);
            this.grdCharges.Name = "grdCharges";
            this.grdCharges.ReadOnly = true;
            this.grdCharges.RowSelectorPane.Visible = false;
            this.grdCharges.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.grdCharges.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdCharges.UIStyle = Xceed.UI.UIStyle.Office2007;
            // 
            // column1
            // 
            this.column1.SortDirection = Xceed.Grid.SortDirection.None;
            resources.ApplyResources(this.column1, "column1");
            this.column1.Initialize("column1", typeof(string));
            // 
            // columnManagerRow2
            // 
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2column1);
            // 
            // cellcolumnManagerRow2column1
            // 
            this.cellcolumnManagerRow2column1.Initialize("column1");
            // 
            // btnCancel
            // 
            this.btnCancel.AssociatedLabel = null;
            this.btnCancel.AssociatedMenuName = null;
            this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Required = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnEnterCharge
            // 
            this.btnEnterCharge.AssociatedLabel = null;
            this.btnEnterCharge.AssociatedMenuName = null;
            this.btnEnterCharge.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Cancel;
            resources.ApplyResources(this.btnEnterCharge, "btnEnterCharge");
            this.btnEnterCharge.Name = "btnEnterCharge";
            this.btnEnterCharge.Required = false;
            this.btnEnterCharge.Click += new System.EventHandler(this.btnEnterCharge_Click);
            // 
            // btnEditCharge
            // 
            this.btnEditCharge.AssociatedLabel = null;
            this.btnEditCharge.AssociatedMenuName = null;
            this.btnEditCharge.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Edit;
            resources.ApplyResources(this.btnEditCharge, "btnEditCharge");
            this.btnEditCharge.Name = "btnEditCharge";
            this.btnEditCharge.Required = false;
            this.btnEditCharge.Click += new System.EventHandler(this.btnEditCharge_Click);
            // 
            // btnAddCharge
            // 
            this.btnAddCharge.AssociatedLabel = null;
            this.btnAddCharge.AssociatedMenuName = null;
            this.btnAddCharge.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.AddNew;
            resources.ApplyResources(this.btnAddCharge, "btnAddCharge");
            this.btnAddCharge.Name = "btnAddCharge";
            this.btnAddCharge.Required = false;
            this.btnAddCharge.Click += new System.EventHandler(this.btnAddCharge_Click);
            // 
            // lblDiscountAmountVal
            // 
            this.lblDiscountAmountVal.AssociatedLabel = null;
            this.lblDiscountAmountVal.IsDataLabel = false;
            resources.ApplyResources(this.lblDiscountAmountVal, "lblDiscountAmountVal");
            this.lblDiscountAmountVal.Name = "lblDiscountAmountVal";
            this.lblDiscountAmountVal.Required = false;
            // 
            // fraDosingFlag
            // 
            resources.ApplyResources(this.fraDosingFlag, "fraDosingFlag");
            this.fraDosingFlag.AssociatedLabel = null;
            this.fraDosingFlag.CanGrowHorizontally = false;
            this.fraDosingFlag.CanGrowVertically = false;
            this.fraDosingFlag.Controls.Add(this.cboSeverity);
            this.fraDosingFlag.Controls.Add(this.cboFlag);
            this.fraDosingFlag.Controls.Add(this.lblFlag);
            this.fraDosingFlag.Controls.Add(this.lblFlagNotes);
            this.fraDosingFlag.Controls.Add(this.txtFlagNotes);
            this.fraDosingFlag.Controls.Add(this.lblSeverity);
            this.fraDosingFlag.FixedHeight = 0D;
            this.fraDosingFlag.FixedWidth = 0D;
            this.fraDosingFlag.HeightFactor = 1D;
            this.fraDosingFlag.Name = "fraDosingFlag";
            this.fraDosingFlag.Required = false;
            this.fraDosingFlag.TabStop = false;
            this.fraDosingFlag.WidthFactor = 1D;
            // 
            // cboSeverity
            // 
            this.cboSeverity.AssociatedLabel = null;
            this.cboSeverity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSeverity.FormattingEnabled = true;
            this.cboSeverity.IsDirty = false;
            resources.ApplyResources(this.cboSeverity, "cboSeverity");
            this.cboSeverity.Name = "cboSeverity";
            this.cboSeverity.Required = false;
            // 
            // cboFlag
            // 
            this.cboFlag.AssociatedLabel = null;
            this.cboFlag.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFlag.FormattingEnabled = true;
            this.cboFlag.IsDirty = false;
            resources.ApplyResources(this.cboFlag, "cboFlag");
            this.cboFlag.Name = "cboFlag";
            this.cboFlag.Required = false;
            this.cboFlag.SelectedIndexChanged += new System.EventHandler(this.cboFlag_SelectedIndexChanged);
            // 
            // lblFlag
            // 
            this.lblFlag.AssociatedLabel = null;
            this.lblFlag.IsDataLabel = false;
            resources.ApplyResources(this.lblFlag, "lblFlag");
            this.lblFlag.Name = "lblFlag";
            this.lblFlag.Required = false;
            // 
            // lblFlagNotes
            // 
            this.lblFlagNotes.AssociatedLabel = null;
            this.lblFlagNotes.IsDataLabel = false;
            resources.ApplyResources(this.lblFlagNotes, "lblFlagNotes");
            this.lblFlagNotes.Name = "lblFlagNotes";
            this.lblFlagNotes.Required = false;
            // 
            // txtFlagNotes
            // 
            resources.ApplyResources(this.txtFlagNotes, "txtFlagNotes");
            this.txtFlagNotes.AssociatedLabel = null;
            this.txtFlagNotes.HiddenText = "";
            this.txtFlagNotes.IsDirty = false;
            this.txtFlagNotes.Name = "txtFlagNotes";
            this.txtFlagNotes.Required = false;
            this.txtFlagNotes.ShowCutCopyPasteContextMenu = false;
            this.txtFlagNotes.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.All;
            this.txtFlagNotes.UnderlineYOffset = 0;
            // 
            // lblSeverity
            // 
            this.lblSeverity.AssociatedLabel = null;
            this.lblSeverity.IsDataLabel = false;
            resources.ApplyResources(this.lblSeverity, "lblSeverity");
            this.lblSeverity.Name = "lblSeverity";
            this.lblSeverity.Required = false;
            // 
            // btnSave
            // 
            this.btnSave.AssociatedLabel = null;
            this.btnSave.AssociatedMenuName = null;
            this.btnSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Save;
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.Required = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnSaveReceipt
            // 
            this.btnSaveReceipt.AssociatedLabel = null;
            this.btnSaveReceipt.AssociatedMenuName = null;
            this.btnSaveReceipt.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.AddNew;
            resources.ApplyResources(this.btnSaveReceipt, "btnSaveReceipt");
            this.btnSaveReceipt.Name = "btnSaveReceipt";
            this.btnSaveReceipt.Required = false;
            this.btnSaveReceipt.Click += new System.EventHandler(this.btnSaveReceipt_Click);
            // 
            // nGrid1
            // 
            this.nGrid1.AllowCellNavigation = false;
            this.nGrid1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nGrid1.DataRowTemplate = this.dataRowTemplate1;
            this.nGrid1.FixedColumnSplitter.Visible = false;
            resources.ApplyResources(this.nGrid1, "nGrid1");
            this.nGrid1.Name = "nGrid1";
            this.nGrid1.ReadOnly = true;
            this.nGrid1.RowSelectorPane.Visible = false;
            this.nGrid1.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.nGrid1.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.nGrid1.UIStyle = Xceed.UI.UIStyle.Office2007;
            // 
            // lblBalanceType
            // 
            this.lblBalanceType.AssociatedLabel = null;
            this.lblBalanceType.IsDataLabel = false;
            resources.ApplyResources(this.lblBalanceType, "lblBalanceType");
            this.lblBalanceType.Name = "lblBalanceType";
            this.lblBalanceType.Required = false;
            // 
            // lblPaymentType
            // 
            this.lblPaymentType.AssociatedLabel = null;
            this.lblPaymentType.IsDataLabel = false;
            resources.ApplyResources(this.lblPaymentType, "lblPaymentType");
            this.lblPaymentType.Name = "lblPaymentType";
            this.lblPaymentType.Required = false;
            // 
            // lblPaymentTypeVal
            // 
            this.lblPaymentTypeVal.AssociatedLabel = null;
            this.lblPaymentTypeVal.IsDataLabel = false;
            resources.ApplyResources(this.lblPaymentTypeVal, "lblPaymentTypeVal");
            this.lblPaymentTypeVal.Name = "lblPaymentTypeVal";
            this.lblPaymentTypeVal.Required = false;
            // 
            // cboBalanceType
            // 
            this.cboBalanceType.AssociatedLabel = null;
            this.cboBalanceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBalanceType.FormattingEnabled = true;
            this.cboBalanceType.IsDirty = false;
            resources.ApplyResources(this.cboBalanceType, "cboBalanceType");
            this.cboBalanceType.Name = "cboBalanceType";
            this.cboBalanceType.Required = false;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnUndo,
            this.tsbtnShowFlags,
            this.tsbtnAddEvent,
            this.tsReconcileBalances,
            this.btnComments,
            this.btnPrintLabels,
            this.tsbtnCheckEligibility,
            this.tsPaymentInfo});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // tsbtnUndo
            // 
            this.tsbtnUndo.AssociatedMenuName = null;
            resources.ApplyResources(this.tsbtnUndo, "tsbtnUndo");
            this.tsbtnUndo.Name = "tsbtnUndo";
            this.tsbtnUndo.Click += new System.EventHandler(this.btnUndo_Click);
            // 
            // tsbtnShowFlags
            // 
            this.tsbtnShowFlags.AssociatedMenuName = null;
            resources.ApplyResources(this.tsbtnShowFlags, "tsbtnShowFlags");
            this.tsbtnShowFlags.Name = "tsbtnShowFlags";
            this.tsbtnShowFlags.Click += new System.EventHandler(this.btnShowFlags_Click);
            // 
            // tsbtnAddEvent
            // 
            this.tsbtnAddEvent.AssociatedMenuName = null;
            resources.ApplyResources(this.tsbtnAddEvent, "tsbtnAddEvent");
            this.tsbtnAddEvent.Name = "tsbtnAddEvent";
            this.tsbtnAddEvent.Click += new System.EventHandler(this.btnAddNewEvent_Click);
            // 
            // tsReconcileBalances
            // 
            this.tsReconcileBalances.AssociatedMenuName = null;
            resources.ApplyResources(this.tsReconcileBalances, "tsReconcileBalances");
            this.tsReconcileBalances.Name = "tsReconcileBalances";
            this.tsReconcileBalances.Click += new System.EventHandler(this.nbtnReconcile_Click);
            // 
            // btnComments
            // 
            this.btnComments.AssociatedMenuName = null;
            resources.ApplyResources(this.btnComments, "btnComments");
            this.btnComments.Name = "btnComments";
            this.btnComments.Click += new System.EventHandler(this.btnComments_Click);
            // 
            // btnPrintLabels
            // 
            this.btnPrintLabels.AssociatedMenuName = null;
            resources.ApplyResources(this.btnPrintLabels, "btnPrintLabels");
            this.btnPrintLabels.Name = "btnPrintLabels";
            this.btnPrintLabels.Click += new System.EventHandler(this.btnPrintLabels_Click);
            // 
            // tsbtnCheckEligibility
            // 
            this.tsbtnCheckEligibility.AssociatedMenuName = null;
            resources.ApplyResources(this.tsbtnCheckEligibility, "tsbtnCheckEligibility");
            this.tsbtnCheckEligibility.Name = "tsbtnCheckEligibility";
            this.tsbtnCheckEligibility.Click += new System.EventHandler(this.tsbtnCheckEligibility_Click);
            // 
            // tsPaymentInfo
            // 
            this.tsPaymentInfo.AssociatedMenuName = "mnuPaymentInformation";
            resources.ApplyResources(this.tsPaymentInfo, "tsPaymentInfo");
            this.tsPaymentInfo.Name = "tsPaymentInfo";
            this.tsPaymentInfo.Click += new System.EventHandler(this.nbtnPaymentInfo_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.AssociatedLabel = null;
            this.btnClose.AssociatedMenuName = null;
            this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Close;
            this.btnClose.Name = "btnClose";
            this.btnClose.Required = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // pnlSave
            // 
            resources.ApplyResources(this.pnlSave, "pnlSave");
            this.pnlSave.AssociatedLabel = null;
            this.pnlSave.BackColor = System.Drawing.Color.Transparent;
            this.pnlSave.CanGrowHorizontally = false;
            this.pnlSave.CanGrowVertically = false;
            this.pnlSave.Controls.Add(this.btnSave);
            this.pnlSave.Controls.Add(this.btnSaveReceipt);
            this.pnlSave.FixedHeight = 0D;
            this.pnlSave.FixedWidth = 0D;
            this.pnlSave.HeightFactor = 1D;
            this.pnlSave.Name = "pnlSave";
            this.pnlSave.Required = false;
            this.pnlSave.WidthFactor = 1D;
            // 
            // lblDrugTypeVal
            // 
            this.lblDrugTypeVal.AssociatedLabel = null;
            this.lblDrugTypeVal.IsDataLabel = false;
            resources.ApplyResources(this.lblDrugTypeVal, "lblDrugTypeVal");
            this.lblDrugTypeVal.Name = "lblDrugTypeVal";
            this.lblDrugTypeVal.Required = false;
            // 
            // lblDrugType
            // 
            this.lblDrugType.AssociatedLabel = null;
            this.lblDrugType.IsDataLabel = false;
            resources.ApplyResources(this.lblDrugType, "lblDrugType");
            this.lblDrugType.Name = "lblDrugType";
            this.lblDrugType.Required = false;
            // 
            // lblDoseTypeVal
            // 
            this.lblDoseTypeVal.AssociatedLabel = null;
            this.lblDoseTypeVal.IsDataLabel = false;
            resources.ApplyResources(this.lblDoseTypeVal, "lblDoseTypeVal");
            this.lblDoseTypeVal.Name = "lblDoseTypeVal";
            this.lblDoseTypeVal.Required = false;
            // 
            // lblDoseType
            // 
            this.lblDoseType.AssociatedLabel = null;
            this.lblDoseType.IsDataLabel = false;
            resources.ApplyResources(this.lblDoseType, "lblDoseType");
            this.lblDoseType.Name = "lblDoseType";
            this.lblDoseType.Required = false;
            // 
            // Payments
            // 
            this.CenterVertically = true;
            this.Name = "Payments";
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.fraCurrentInformation.ResumeLayout(false);
            this.fraPayments.ResumeLayout(false);
            this.nPanel2.ResumeLayout(false);
            this.fraCreditsAdditionalCharges.ResumeLayout(false);
            this.pnlChargeType.ResumeLayout(false);
            this.nPanel1.ResumeLayout(false);
            this.nPanel1.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdCharges)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).EndInit();
            this.fraDosingFlag.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nGrid1)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.pnlSave.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion


    }

    #endregion // Payments

}
