using System;
using System.Linq;
using System.Windows.Forms;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Xceed.Grid;
using Xceed.Grid.Editors;

namespace Solsalio.Client
{
    public class InventoryDispense : BaseNewEditForm, ISolsalioForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public InventoryDispense()
        {
            InitializeComponent();
        }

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

        #region Private Methods

        private void LoadListsAndCombos()
        {
            string methodName = "LoadListsAndCombos()";

            try
            {
                ctCodeTables = MainSDIForm.appObject.CodeTables;

                ctCodeTables.BindComboBox(new Tortara.Framework.Common.CodeTableItemCollection(), cboDrugType, 7);
                ctCodeTables.BindComboBox(new Tortara.Framework.Common.CodeTableItemCollection(), cboDoseType, 60);
                ctCodeTables.BindComboBox(new Tortara.Framework.Common.CodeTableItemCollection(), cboInhouse, 64);
                ctCodeTables.BindComboBox(new Tortara.Framework.Common.CodeTableItemCollection(), cboSplits, 64);
                ctCodeTables.BindComboBox(new Tortara.Framework.Common.CodeTableItemCollection(), cboTakeouts, 64);
                ctCodeTables.BindComboBox(new Tortara.Framework.Common.CodeTableItemCollection(), cboPhaseType, 30, false, true);
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, methodName, ex);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, methodName, ex);
            }
        }

        protected override void btnNew_Click(object sender, EventArgs e)
        {
            string methodName = "btnNew_Click()";

            try
            {
                base.btnNew_Click(sender, e);

                cboDrugType.Focus();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                Tortara.Framework.Common.Error.Show(
                    new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, methodName, ex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(
                    new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, methodName, ex));
            }
        }

        #endregion Private Methods

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InventoryDispense));
            this.lblDrugType = new Tortara.Framework.Controls.NLabel();
            this.lblDoseType = new Tortara.Framework.Controls.NLabel();
            this.cboDrugType = new Tortara.Framework.Controls.NStandardCombo();
            this.cboDoseType = new Tortara.Framework.Controls.NStandardCombo();
            this.grpDetails = new Tortara.Framework.Controls.NGroupBox();
            this.lblPhaseType = new Tortara.Framework.Controls.NLabel();
            this.cboPhaseType = new Tortara.Framework.Controls.NStandardCombo();
            this.txtUnitMgs = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblUnitMgs = new Tortara.Framework.Controls.NLabel();
            this.txtNewBottleMgs = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblNewBottleMgs = new Tortara.Framework.Controls.NLabel();
            this.txtLotNumber = new Tortara.Framework.Controls.NSimpleTextBox();
            this.txtExpiration = new Tortara.Framework.Controls.NNumericTextBox();
            this.txtDrugMfr = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblCurrentLot = new Tortara.Framework.Controls.NLabel();
            this.lblExpiration = new Tortara.Framework.Controls.NLabel();
            this.lblDrugMfr = new Tortara.Framework.Controls.NLabel();
            this.cboSplits = new Tortara.Framework.Controls.NStandardCombo();
            this.lblInhouseSplits = new Tortara.Framework.Controls.NLabel();
            this.cboTakeouts = new Tortara.Framework.Controls.NStandardCombo();
            this.lblTakeouts = new Tortara.Framework.Controls.NLabel();
            this.cboInhouse = new Tortara.Framework.Controls.NStandardCombo();
            this.lblDispenseInHouse = new Tortara.Framework.Controls.NLabel();
            this.chkAutoCloseBottle = new Tortara.Framework.Controls.NCheckBox();
            this.chkAutoSwitchToBulk = new Tortara.Framework.Controls.NCheckBox();
            this.btnLblWarningMsg = new Tortara.Framework.Controls.NButton();
            this.pnlEnterCancel.SuspendLayout();
            this.pnlNewEditDelete.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            this.pnlDetails.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.grpDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlNewEditDelete
            // 
            this.pnlNewEditDelete.Controls.Add(this.btnLblWarningMsg);
            resources.ApplyResources(this.pnlNewEditDelete, "pnlNewEditDelete");
            this.pnlNewEditDelete.Controls.SetChildIndex(this.btnNew, 0);
            this.pnlNewEditDelete.Controls.SetChildIndex(this.btnEdit, 0);
            this.pnlNewEditDelete.Controls.SetChildIndex(this.btnDelete, 0);
            this.pnlNewEditDelete.Controls.SetChildIndex(this.btnPrint, 0);
            this.pnlNewEditDelete.Controls.SetChildIndex(this.btnLblWarningMsg, 0);
            // 
            // pnlGrid
            // 
            resources.ApplyResources(this.pnlGrid, "pnlGrid");
            // 
            // lblPatientInfo
            // 
            resources.ApplyResources(this.lblPatientInfo, "lblPatientInfo");
            // 
            // grdDetails
            // 
            this.grdDetails.FixedColumnSplitter.Visible = false;
            this.grdDetails.RowSelectorPane.Visible = false;
            resources.ApplyResources(this.grdDetails, "grdDetails");
            // 
            // pnlDetails
            // 
            this.pnlDetails.Controls.Add(this.grpDetails);
            this.pnlDetails.Controls.Add(this.cboDoseType);
            this.pnlDetails.Controls.Add(this.cboDrugType);
            this.pnlDetails.Controls.Add(this.chkAutoCloseBottle);
            this.pnlDetails.Controls.Add(this.lblDoseType);
            this.pnlDetails.Controls.Add(this.chkAutoSwitchToBulk);
            this.pnlDetails.Controls.Add(this.lblDrugType);
            resources.ApplyResources(this.pnlDetails, "pnlDetails");
            // 
            // lblDrugType
            // 
            this.lblDrugType.AssociatedLabel = null;
            this.lblDrugType.IsDataLabel = false;
            resources.ApplyResources(this.lblDrugType, "lblDrugType");
            this.lblDrugType.Name = "lblDrugType";
            this.lblDrugType.Required = false;
            // 
            // lblDoseType
            // 
            this.lblDoseType.AssociatedLabel = null;
            this.lblDoseType.IsDataLabel = false;
            resources.ApplyResources(this.lblDoseType, "lblDoseType");
            this.lblDoseType.Name = "lblDoseType";
            this.lblDoseType.Required = false;
            // 
            // cboDrugType
            // 
            this.cboDrugType.AssociatedLabel = this.lblDrugType;
            this.cboDrugType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboDrugType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDrugType.FormattingEnabled = true;
            this.cboDrugType.IsDirty = false;
            resources.ApplyResources(this.cboDrugType, "cboDrugType");
            this.cboDrugType.Name = "cboDrugType";
            this.cboDrugType.Required = true;
            // 
            // cboDoseType
            // 
            this.cboDoseType.AssociatedLabel = this.lblDoseType;
            this.cboDoseType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboDoseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDoseType.FormattingEnabled = true;
            this.cboDoseType.IsDirty = false;
            resources.ApplyResources(this.cboDoseType, "cboDoseType");
            this.cboDoseType.Name = "cboDoseType";
            this.cboDoseType.Required = true;
            // 
            // grpDetails
            // 
            this.grpDetails.AssociatedLabel = null;
            this.grpDetails.CanGrowHorizontally = false;
            this.grpDetails.CanGrowVertically = false;
            this.grpDetails.Controls.Add(this.lblPhaseType);
            this.grpDetails.Controls.Add(this.cboPhaseType);
            this.grpDetails.Controls.Add(this.txtUnitMgs);
            this.grpDetails.Controls.Add(this.txtNewBottleMgs);
            this.grpDetails.Controls.Add(this.lblUnitMgs);
            this.grpDetails.Controls.Add(this.lblNewBottleMgs);
            this.grpDetails.Controls.Add(this.txtLotNumber);
            this.grpDetails.Controls.Add(this.txtExpiration);
            this.grpDetails.Controls.Add(this.txtDrugMfr);
            this.grpDetails.Controls.Add(this.lblCurrentLot);
            this.grpDetails.Controls.Add(this.lblExpiration);
            this.grpDetails.Controls.Add(this.lblDrugMfr);
            this.grpDetails.Controls.Add(this.cboSplits);
            this.grpDetails.Controls.Add(this.cboTakeouts);
            this.grpDetails.Controls.Add(this.cboInhouse);
            this.grpDetails.Controls.Add(this.lblTakeouts);
            this.grpDetails.Controls.Add(this.lblInhouseSplits);
            this.grpDetails.Controls.Add(this.lblDispenseInHouse);
            this.grpDetails.FixedHeight = 0D;
            this.grpDetails.FixedWidth = 0D;
            this.grpDetails.HeightFactor = 1D;
            resources.ApplyResources(this.grpDetails, "grpDetails");
            this.grpDetails.Name = "grpDetails";
            this.grpDetails.Required = false;
            this.grpDetails.TabStop = false;
            this.grpDetails.WidthFactor = 1D;
            // 
            // lblPhaseType
            // 
            this.lblPhaseType.AssociatedLabel = null;
            this.lblPhaseType.IsDataLabel = false;
            resources.ApplyResources(this.lblPhaseType, "lblPhaseType");
            this.lblPhaseType.Name = "lblPhaseType";
            this.lblPhaseType.Required = false;
            // 
            // cboPhaseType
            // 
            this.cboPhaseType.AssociatedLabel = this.lblPhaseType;
            this.cboPhaseType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboPhaseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPhaseType.FormattingEnabled = true;
            this.cboPhaseType.IsDirty = false;
            resources.ApplyResources(this.cboPhaseType, "cboPhaseType");
            this.cboPhaseType.Name = "cboPhaseType";
            this.cboPhaseType.Required = true;
            // 
            // txtUnitMgs
            // 
            this.txtUnitMgs.AllowNegative = false;
            resources.ApplyResources(this.txtUnitMgs, "txtUnitMgs");
            this.txtUnitMgs.AssociatedLabel = this.lblUnitMgs;
            this.txtUnitMgs.ForceDecimals = false;
            this.txtUnitMgs.HiddenText = "";
            this.txtUnitMgs.IsDirty = false;
            this.txtUnitMgs.MaxValue = 2147483647D;
            this.txtUnitMgs.MinValue = 0D;
            this.txtUnitMgs.Name = "txtUnitMgs";
            this.txtUnitMgs.NumberOfDecimalDigits = 2;
            this.txtUnitMgs.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Decimal;
            this.txtUnitMgs.Required = true;
            this.txtUnitMgs.ShowCutCopyPasteContextMenu = false;
            this.txtUnitMgs.UnderlineYOffset = 0;
            // 
            // lblUnitMgs
            // 
            this.lblUnitMgs.AssociatedLabel = null;
            this.lblUnitMgs.IsDataLabel = false;
            resources.ApplyResources(this.lblUnitMgs, "lblUnitMgs");
            this.lblUnitMgs.Name = "lblUnitMgs";
            this.lblUnitMgs.Required = false;
            // 
            // txtNewBottleMgs
            // 
            this.txtNewBottleMgs.AllowNegative = false;
            resources.ApplyResources(this.txtNewBottleMgs, "txtNewBottleMgs");
            this.txtNewBottleMgs.AssociatedLabel = this.lblNewBottleMgs;
            this.txtNewBottleMgs.ForceDecimals = false;
            this.txtNewBottleMgs.HiddenText = "";
            this.txtNewBottleMgs.IsDirty = false;
            this.txtNewBottleMgs.MaxValue = 2147483647D;
            this.txtNewBottleMgs.MinValue = 0D;
            this.txtNewBottleMgs.Name = "txtNewBottleMgs";
            this.txtNewBottleMgs.NumberOfDecimalDigits = 2;
            this.txtNewBottleMgs.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Decimal;
            this.txtNewBottleMgs.Required = true;
            this.txtNewBottleMgs.ShowCutCopyPasteContextMenu = false;
            this.txtNewBottleMgs.UnderlineYOffset = 0;
            // 
            // lblNewBottleMgs
            // 
            this.lblNewBottleMgs.AssociatedLabel = null;
            this.lblNewBottleMgs.IsDataLabel = false;
            resources.ApplyResources(this.lblNewBottleMgs, "lblNewBottleMgs");
            this.lblNewBottleMgs.Name = "lblNewBottleMgs";
            this.lblNewBottleMgs.Required = false;
            // 
            // txtLotNumber
            // 
            resources.ApplyResources(this.txtLotNumber, "txtLotNumber");
            this.txtLotNumber.AssociatedLabel = null;
            this.txtLotNumber.HiddenText = "";
            this.txtLotNumber.IsDirty = false;
            this.txtLotNumber.Name = "txtLotNumber";
            this.txtLotNumber.Required = false;
            this.txtLotNumber.ShowCutCopyPasteContextMenu = false;
            this.txtLotNumber.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.AlphaNumeric;
            this.txtLotNumber.UnderlineYOffset = 0;
            // 
            // txtExpiration
            // 
            this.txtExpiration.AllowNegative = false;
            resources.ApplyResources(this.txtExpiration, "txtExpiration");
            this.txtExpiration.AssociatedLabel = null;
            this.txtExpiration.ForceDecimals = false;
            this.txtExpiration.HiddenText = "";
            this.txtExpiration.IsDirty = false;
            this.txtExpiration.MaxValue = 2147483647D;
            this.txtExpiration.MinValue = 0D;
            this.txtExpiration.Name = "txtExpiration";
            this.txtExpiration.NumberOfDecimalDigits = 2;
            this.txtExpiration.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Integer;
            this.txtExpiration.Required = false;
            this.txtExpiration.ShowCutCopyPasteContextMenu = false;
            this.txtExpiration.UnderlineYOffset = 0;
            // 
            // txtDrugMfr
            // 
            resources.ApplyResources(this.txtDrugMfr, "txtDrugMfr");
            this.txtDrugMfr.AssociatedLabel = null;
            this.txtDrugMfr.HiddenText = "";
            this.txtDrugMfr.IsDirty = false;
            this.txtDrugMfr.Name = "txtDrugMfr";
            this.txtDrugMfr.Required = false;
            this.txtDrugMfr.ShowCutCopyPasteContextMenu = false;
            this.txtDrugMfr.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.AlphaNumeric;
            this.txtDrugMfr.UnderlineYOffset = 0;
            // 
            // lblCurrentLot
            // 
            this.lblCurrentLot.AssociatedLabel = null;
            this.lblCurrentLot.IsDataLabel = false;
            resources.ApplyResources(this.lblCurrentLot, "lblCurrentLot");
            this.lblCurrentLot.Name = "lblCurrentLot";
            this.lblCurrentLot.Required = false;
            // 
            // lblExpiration
            // 
            this.lblExpiration.AssociatedLabel = null;
            this.lblExpiration.IsDataLabel = false;
            resources.ApplyResources(this.lblExpiration, "lblExpiration");
            this.lblExpiration.Name = "lblExpiration";
            this.lblExpiration.Required = false;
            // 
            // lblDrugMfr
            // 
            this.lblDrugMfr.AssociatedLabel = null;
            this.lblDrugMfr.IsDataLabel = false;
            resources.ApplyResources(this.lblDrugMfr, "lblDrugMfr");
            this.lblDrugMfr.Name = "lblDrugMfr";
            this.lblDrugMfr.Required = false;
            // 
            // cboSplits
            // 
            this.cboSplits.AssociatedLabel = this.lblInhouseSplits;
            this.cboSplits.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboSplits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSplits.FormattingEnabled = true;
            this.cboSplits.IsDirty = false;
            resources.ApplyResources(this.cboSplits, "cboSplits");
            this.cboSplits.Name = "cboSplits";
            this.cboSplits.Required = true;
            // 
            // lblInhouseSplits
            // 
            this.lblInhouseSplits.AssociatedLabel = null;
            this.lblInhouseSplits.IsDataLabel = false;
            resources.ApplyResources(this.lblInhouseSplits, "lblInhouseSplits");
            this.lblInhouseSplits.Name = "lblInhouseSplits";
            this.lblInhouseSplits.Required = false;
            // 
            // cboTakeouts
            // 
            this.cboTakeouts.AssociatedLabel = this.lblTakeouts;
            this.cboTakeouts.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboTakeouts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTakeouts.FormattingEnabled = true;
            this.cboTakeouts.IsDirty = false;
            resources.ApplyResources(this.cboTakeouts, "cboTakeouts");
            this.cboTakeouts.Name = "cboTakeouts";
            this.cboTakeouts.Required = true;
            // 
            // lblTakeouts
            // 
            this.lblTakeouts.AssociatedLabel = null;
            this.lblTakeouts.IsDataLabel = false;
            resources.ApplyResources(this.lblTakeouts, "lblTakeouts");
            this.lblTakeouts.Name = "lblTakeouts";
            this.lblTakeouts.Required = false;
            // 
            // cboInhouse
            // 
            this.cboInhouse.AssociatedLabel = this.lblDispenseInHouse;
            this.cboInhouse.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboInhouse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboInhouse.FormattingEnabled = true;
            this.cboInhouse.IsDirty = false;
            resources.ApplyResources(this.cboInhouse, "cboInhouse");
            this.cboInhouse.Name = "cboInhouse";
            this.cboInhouse.Required = true;
            // 
            // lblDispenseInHouse
            // 
            this.lblDispenseInHouse.AssociatedLabel = null;
            this.lblDispenseInHouse.IsDataLabel = false;
            resources.ApplyResources(this.lblDispenseInHouse, "lblDispenseInHouse");
            this.lblDispenseInHouse.Name = "lblDispenseInHouse";
            this.lblDispenseInHouse.Required = false;
            // 
            // chkAutoCloseBottle
            // 
            this.chkAutoCloseBottle.AssociatedLabel = null;
            resources.ApplyResources(this.chkAutoCloseBottle, "chkAutoCloseBottle");
            this.chkAutoCloseBottle.IsDirty = false;
            this.chkAutoCloseBottle.Name = "chkAutoCloseBottle";
            this.chkAutoCloseBottle.Required = false;
            this.chkAutoCloseBottle.UseVisualStyleBackColor = true;
            // 
            // chkAutoSwitchToBulk
            // 
            this.chkAutoSwitchToBulk.AssociatedLabel = null;
            resources.ApplyResources(this.chkAutoSwitchToBulk, "chkAutoSwitchToBulk");
            this.chkAutoSwitchToBulk.IsDirty = false;
            this.chkAutoSwitchToBulk.Name = "chkAutoSwitchToBulk";
            this.chkAutoSwitchToBulk.Required = false;
            this.chkAutoSwitchToBulk.UseVisualStyleBackColor = true;
            // 
            // btnLblWarningMsg
            // 
            this.btnLblWarningMsg.AssociatedLabel = null;
            this.btnLblWarningMsg.AssociatedMenuName = null;
            this.btnLblWarningMsg.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Back;
            resources.ApplyResources(this.btnLblWarningMsg, "btnLblWarningMsg");
            this.btnLblWarningMsg.Name = "btnLblWarningMsg";
            this.btnLblWarningMsg.Required = false;
            this.btnLblWarningMsg.UseVisualStyleBackColor = true;
            this.btnLblWarningMsg.Click += new System.EventHandler(this.btnLblWarningMsg_Click);
            // 
            // InventoryDispense
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "InventoryDispense";
            this.pnlEnterCancel.ResumeLayout(false);
            this.pnlNewEditDelete.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            this.pnlDetails.ResumeLayout(false);
            this.pnlDetails.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.grpDetails.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Windows Members

        public override void RefreshScreen()
        {
            // ---------- DO NOT DELETE ---------- //

            this.Refresh();
        }

        protected override void InitForm()
        {
            string methodName = "InitForm";
            try
            {
                this.groupByRow1.Visible = false;
                HasSoftDeletes = false;
                IsDeleteAuditAware = true;
                commandObjects.cmdSelectProc = "inventory_dispense_retrieve_p";
                commandObjects.cmdInsertProc = "inventory_dispense_save_p";
                commandObjects.cmdUpdateProc = "inventory_dispense_update_p";
                commandObjects.cmdDeleteProc = "inventory_dispense_delete_p";

                gridColumnCount = 22;

                columnInfo = new Tortara.Framework.WebAPI.Core.Shared.Structures.ColumnInfo[gridColumnCount];

                columnInfo[(int)gridColumns.colID].columnDBName = "id";
                columnInfo[(int)gridColumns.colID].columnPrimaryKey = true;
                columnInfo[(int)gridColumns.colID].columnAutoIncrement = true;
                columnInfo[(int)gridColumns.colID].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colID].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colID].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colID].columnLabel = "ID";
                columnInfo[(int)gridColumns.colID].columnVisible = false;
                columnInfo[(int)gridColumns.colID].bindableControl = null;
                columnInfo[(int)gridColumns.colID].bindableProperty = "";
                columnInfo[(int)gridColumns.colID].bindableDBParameter = "@id";
                columnInfo[(int)gridColumns.colID].parameterDirection = System.Data.ParameterDirection.InputOutput;
                columnInfo[(int)gridColumns.colID].parameterSize = 0;
                columnInfo[(int)gridColumns.colID].parameterType = System.Data.SqlDbType.Int;
                columnInfo[(int)gridColumns.colID].columnSaveIndex = 1;
                columnInfo[(int)gridColumns.colID].columnDeleteIndex = 1;

                columnInfo[(int)gridColumns.colSiteId].columnDBName = "site_id";
                columnInfo[(int)gridColumns.colSiteId].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colSiteId].columnAutoIncrement = false;
                columnInfo[(int)gridColumns.colSiteId].columnDisplayIndex = 1;
                columnInfo[(int)gridColumns.colSiteId].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colSiteId].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colSiteId].columnLabel = "Site ID";
                columnInfo[(int)gridColumns.colSiteId].columnVisible = false;
                columnInfo[(int)gridColumns.colSiteId].bindableControl = null;
                columnInfo[(int)gridColumns.colSiteId].bindableProperty = "";
                columnInfo[(int)gridColumns.colSiteId].bindableDBParameter = "@site_id";
                columnInfo[(int)gridColumns.colSiteId].parameterDirection = System.Data.ParameterDirection.Input;
                columnInfo[(int)gridColumns.colSiteId].parameterSize = 0;
                columnInfo[(int)gridColumns.colSiteId].parameterType = System.Data.SqlDbType.Int;
                columnInfo[(int)gridColumns.colSiteId].columnSpecialType = 1;
                columnInfo[(int)gridColumns.colSiteId].columnDefaultValue = MainSDIForm.appObject.SiteList.AllHomeSites.Where(s => s.HomeClinic).Single().ID.ToString();
                columnInfo[(int)gridColumns.colSiteId].columnSaveIndex = 2;
                columnInfo[(int)gridColumns.colSiteId].columnDeleteIndex = 0;

                columnInfo[(int)gridColumns.colDrugTypeId].columnDBName = "drug_type_id";
                columnInfo[(int)gridColumns.colDrugTypeId].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colDrugTypeId].columnDisplayIndex = 2;
                columnInfo[(int)gridColumns.colDrugTypeId].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colDrugTypeId].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colDrugTypeId].columnLabel = "Drug Type";
                columnInfo[(int)gridColumns.colDrugTypeId].columnVisible = false;
                columnInfo[(int)gridColumns.colDrugTypeId].bindableControl = cboDrugType;
                columnInfo[(int)gridColumns.colDrugTypeId].bindableProperty = "SelectedValue";
                columnInfo[(int)gridColumns.colDrugTypeId].bindableDBParameter = "@drug_type_id";
                columnInfo[(int)gridColumns.colDrugTypeId].parameterDirection = System.Data.ParameterDirection.Input;
                columnInfo[(int)gridColumns.colDrugTypeId].parameterSize = 0;
                columnInfo[(int)gridColumns.colDrugTypeId].parameterType = System.Data.SqlDbType.Int;
                columnInfo[(int)gridColumns.colDrugTypeId].columnSaveIndex = 3;
                columnInfo[(int)gridColumns.colDrugTypeId].columnDeleteIndex = 0;

                columnInfo[(int)gridColumns.colDrugTypeDescription].columnDBName = "drug_type_description";
                columnInfo[(int)gridColumns.colDrugTypeDescription].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colDrugTypeDescription].columnDisplayIndex = 3;
                columnInfo[(int)gridColumns.colDrugTypeDescription].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colDrugTypeDescription].columnDisplayWidthPercent = 50;
                columnInfo[(int)gridColumns.colDrugTypeDescription].columnLabel = "Drug Type";
                columnInfo[(int)gridColumns.colDrugTypeDescription].columnVisible = true;
                columnInfo[(int)gridColumns.colDrugTypeDescription].bindableControl = cboDrugType;
                columnInfo[(int)gridColumns.colDrugTypeDescription].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colDrugTypeDescription].bindableDBParameter = null;
                columnInfo[(int)gridColumns.colDrugTypeDescription].parameterDirection = System.Data.ParameterDirection.Input;
                columnInfo[(int)gridColumns.colDrugTypeDescription].parameterSize = 20;
                columnInfo[(int)gridColumns.colDrugTypeDescription].parameterType = System.Data.SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colDrugTypeDescription].columnSaveIndex = 0;
                columnInfo[(int)gridColumns.colDrugTypeDescription].columnDeleteIndex = 0;

                columnInfo[(int)gridColumns.colDoseTypeId].columnDBName = "dose_type_id";
                columnInfo[(int)gridColumns.colDoseTypeId].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colDoseTypeId].columnDisplayIndex = 4;
                columnInfo[(int)gridColumns.colDoseTypeId].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colDoseTypeId].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colDoseTypeId].columnLabel = "Dose Type";
                columnInfo[(int)gridColumns.colDoseTypeId].columnVisible = false;
                columnInfo[(int)gridColumns.colDoseTypeId].bindableControl = cboDoseType;
                columnInfo[(int)gridColumns.colDoseTypeId].bindableProperty = "SelectedValue";
                columnInfo[(int)gridColumns.colDoseTypeId].bindableDBParameter = "@dose_type_id";
                columnInfo[(int)gridColumns.colDoseTypeId].parameterDirection = System.Data.ParameterDirection.Input;
                columnInfo[(int)gridColumns.colDoseTypeId].parameterSize = 0;
                columnInfo[(int)gridColumns.colDoseTypeId].parameterType = System.Data.SqlDbType.Int;
                columnInfo[(int)gridColumns.colDoseTypeId].columnSaveIndex = 4;
                columnInfo[(int)gridColumns.colDoseTypeId].columnDeleteIndex = 0;

                columnInfo[(int)gridColumns.colDoseTypeDescription].columnDBName = "dose_type_description";
                columnInfo[(int)gridColumns.colDoseTypeDescription].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colDoseTypeDescription].columnDisplayIndex = 5;
                columnInfo[(int)gridColumns.colDoseTypeDescription].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colDoseTypeDescription].columnDisplayWidthPercent = 50;
                columnInfo[(int)gridColumns.colDoseTypeDescription].columnLabel = "Dose Type";
                columnInfo[(int)gridColumns.colDoseTypeDescription].columnVisible = true;
                columnInfo[(int)gridColumns.colDoseTypeDescription].bindableControl = cboDoseType;
                columnInfo[(int)gridColumns.colDoseTypeDescription].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colDoseTypeDescription].bindableDBParameter = null;
                columnInfo[(int)gridColumns.colDoseTypeDescription].parameterDirection = System.Data.ParameterDirection.Input;
                columnInfo[(int)gridColumns.colDoseTypeDescription].parameterSize = 20;
                columnInfo[(int)gridColumns.colDoseTypeDescription].parameterType = System.Data.SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colDoseTypeDescription].columnSaveIndex = 0;
                columnInfo[(int)gridColumns.colDoseTypeDescription].columnDeleteIndex = 0;

                columnInfo[(int)gridColumns.colInhouseUnitTypeId].columnDBName = "inhouse_dispense_unit_type";
                columnInfo[(int)gridColumns.colInhouseUnitTypeId].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colInhouseUnitTypeId].columnDisplayIndex = 6;
                columnInfo[(int)gridColumns.colInhouseUnitTypeId].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colInhouseUnitTypeId].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colInhouseUnitTypeId].columnLabel = "Inhouse Unit Type";
                columnInfo[(int)gridColumns.colInhouseUnitTypeId].columnVisible = false;
                columnInfo[(int)gridColumns.colInhouseUnitTypeId].bindableControl = cboInhouse;
                columnInfo[(int)gridColumns.colInhouseUnitTypeId].bindableProperty = "SelectedValue";
                columnInfo[(int)gridColumns.colInhouseUnitTypeId].bindableDBParameter = "@inhouse_dispense_unit_type";
                columnInfo[(int)gridColumns.colInhouseUnitTypeId].parameterDirection = System.Data.ParameterDirection.Input;
                columnInfo[(int)gridColumns.colInhouseUnitTypeId].parameterSize = 0;
                columnInfo[(int)gridColumns.colInhouseUnitTypeId].parameterType = System.Data.SqlDbType.Int;
                columnInfo[(int)gridColumns.colInhouseUnitTypeId].columnSaveIndex = 5;
                columnInfo[(int)gridColumns.colInhouseUnitTypeId].columnDeleteIndex = 0;

                columnInfo[(int)gridColumns.colInHouseUnitTypeDescription].columnDBName = "inhouse_unit_type_description";
                columnInfo[(int)gridColumns.colInHouseUnitTypeDescription].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colInHouseUnitTypeDescription].columnDisplayIndex = 7;
                columnInfo[(int)gridColumns.colInHouseUnitTypeDescription].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colInHouseUnitTypeDescription].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colInHouseUnitTypeDescription].columnLabel = "Inhouse Unit Type";
                columnInfo[(int)gridColumns.colInHouseUnitTypeDescription].columnVisible = true;
                columnInfo[(int)gridColumns.colInHouseUnitTypeDescription].bindableControl = cboInhouse;
                columnInfo[(int)gridColumns.colInHouseUnitTypeDescription].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colInHouseUnitTypeDescription].bindableDBParameter = null;
                columnInfo[(int)gridColumns.colInHouseUnitTypeDescription].parameterDirection = System.Data.ParameterDirection.Input;
                columnInfo[(int)gridColumns.colInHouseUnitTypeDescription].parameterSize = 20;
                columnInfo[(int)gridColumns.colInHouseUnitTypeDescription].parameterType = System.Data.SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colInHouseUnitTypeDescription].columnSaveIndex = 0;
                columnInfo[(int)gridColumns.colInHouseUnitTypeDescription].columnDeleteIndex = 0;

                columnInfo[(int)gridColumns.colSplitsUnitTypeId].columnDBName = "inhouse_split_dispense_unit_type";
                columnInfo[(int)gridColumns.colSplitsUnitTypeId].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colSplitsUnitTypeId].columnDisplayIndex = 8;
                columnInfo[(int)gridColumns.colSplitsUnitTypeId].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colSplitsUnitTypeId].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colSplitsUnitTypeId].columnLabel = "Split Unit Type";
                columnInfo[(int)gridColumns.colSplitsUnitTypeId].columnVisible = false;
                columnInfo[(int)gridColumns.colSplitsUnitTypeId].bindableControl = cboSplits;
                columnInfo[(int)gridColumns.colSplitsUnitTypeId].bindableProperty = "SelectedValue";
                columnInfo[(int)gridColumns.colSplitsUnitTypeId].bindableDBParameter = "@inhouse_split_dispense_unit_type";
                columnInfo[(int)gridColumns.colSplitsUnitTypeId].parameterDirection = System.Data.ParameterDirection.Input;
                columnInfo[(int)gridColumns.colSplitsUnitTypeId].parameterSize = 0;
                columnInfo[(int)gridColumns.colSplitsUnitTypeId].parameterType = System.Data.SqlDbType.Int;
                columnInfo[(int)gridColumns.colSplitsUnitTypeId].columnSaveIndex = 6;
                columnInfo[(int)gridColumns.colSplitsUnitTypeId].columnDeleteIndex = 0;

                columnInfo[(int)gridColumns.colSplitUnitTypeDescription].columnDBName = "split_unit_type_description";
                columnInfo[(int)gridColumns.colSplitUnitTypeDescription].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colSplitUnitTypeDescription].columnDisplayIndex = 9;
                columnInfo[(int)gridColumns.colSplitUnitTypeDescription].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colSplitUnitTypeDescription].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colSplitUnitTypeDescription].columnLabel = "Split Unit Type";
                columnInfo[(int)gridColumns.colSplitUnitTypeDescription].columnVisible = true;
                columnInfo[(int)gridColumns.colSplitUnitTypeDescription].bindableControl = cboSplits;
                columnInfo[(int)gridColumns.colSplitUnitTypeDescription].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colSplitUnitTypeDescription].bindableDBParameter = null;
                columnInfo[(int)gridColumns.colSplitUnitTypeDescription].parameterDirection = System.Data.ParameterDirection.Input;
                columnInfo[(int)gridColumns.colSplitUnitTypeDescription].parameterSize = 0;
                columnInfo[(int)gridColumns.colSplitUnitTypeDescription].parameterType = System.Data.SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colSplitUnitTypeDescription].columnSaveIndex = 0;
                columnInfo[(int)gridColumns.colSplitUnitTypeDescription].columnDeleteIndex = 0;

                columnInfo[(int)gridColumns.colTakeoutsUnitTypeId].columnDBName = "takeout_dispense_unit_type";
                columnInfo[(int)gridColumns.colTakeoutsUnitTypeId].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colTakeoutsUnitTypeId].columnDisplayIndex = 10;
                columnInfo[(int)gridColumns.colTakeoutsUnitTypeId].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colTakeoutsUnitTypeId].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colTakeoutsUnitTypeId].columnLabel = "Takeout Unit Type";
                columnInfo[(int)gridColumns.colTakeoutsUnitTypeId].columnVisible = false;
                columnInfo[(int)gridColumns.colTakeoutsUnitTypeId].bindableControl = cboTakeouts;
                columnInfo[(int)gridColumns.colTakeoutsUnitTypeId].bindableProperty = "SelectedValue";
                columnInfo[(int)gridColumns.colTakeoutsUnitTypeId].bindableDBParameter = "@takeout_dispense_unit_type";
                columnInfo[(int)gridColumns.colTakeoutsUnitTypeId].parameterDirection = System.Data.ParameterDirection.Input;
                columnInfo[(int)gridColumns.colTakeoutsUnitTypeId].parameterSize = 0;
                columnInfo[(int)gridColumns.colTakeoutsUnitTypeId].parameterType = System.Data.SqlDbType.Int;
                columnInfo[(int)gridColumns.colTakeoutsUnitTypeId].columnSaveIndex = 7;
                columnInfo[(int)gridColumns.colTakeoutsUnitTypeId].columnDeleteIndex = 0;

                columnInfo[(int)gridColumns.colTakeoutsUnitTypeDescription].columnDBName = "takeout_unit_type_description";
                columnInfo[(int)gridColumns.colTakeoutsUnitTypeDescription].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colTakeoutsUnitTypeDescription].columnDisplayIndex = 11;
                columnInfo[(int)gridColumns.colTakeoutsUnitTypeDescription].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colTakeoutsUnitTypeDescription].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colTakeoutsUnitTypeDescription].columnLabel = "Takeout Unit Type";
                columnInfo[(int)gridColumns.colTakeoutsUnitTypeDescription].columnVisible = true;
                columnInfo[(int)gridColumns.colTakeoutsUnitTypeDescription].bindableControl = cboTakeouts;
                columnInfo[(int)gridColumns.colTakeoutsUnitTypeDescription].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colTakeoutsUnitTypeDescription].bindableDBParameter = null;
                columnInfo[(int)gridColumns.colTakeoutsUnitTypeDescription].parameterDirection = System.Data.ParameterDirection.Input;
                columnInfo[(int)gridColumns.colTakeoutsUnitTypeDescription].parameterSize = 20;
                columnInfo[(int)gridColumns.colTakeoutsUnitTypeDescription].parameterType = System.Data.SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colTakeoutsUnitTypeDescription].columnSaveIndex = 0;
                columnInfo[(int)gridColumns.colTakeoutsUnitTypeDescription].columnDeleteIndex = 0;

                columnInfo[(int)gridColumns.colDrugMfr].columnDBName = "drug_mfr";
                columnInfo[(int)gridColumns.colDrugMfr].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colDrugMfr].bindableControl = txtDrugMfr;
                columnInfo[(int)gridColumns.colDrugMfr].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colDrugMfr].bindableDBParameter = "@drug_mfr";
                columnInfo[(int)gridColumns.colDrugMfr].parameterDirection = System.Data.ParameterDirection.Input;
                columnInfo[(int)gridColumns.colDrugMfr].parameterSize = 50;
                columnInfo[(int)gridColumns.colDrugMfr].parameterType = System.Data.SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colDrugMfr].columnSaveIndex = 8;
                columnInfo[(int)gridColumns.colDrugMfr].columnLabel = "Drug Mfr.";
                columnInfo[(int)gridColumns.colDrugMfr].columnVisible = false;
                columnInfo[(int)gridColumns.colDrugMfr].columnDisplayIndex = 12;
                columnInfo[(int)gridColumns.colDrugMfr].columnDeleteIndex = 0;

                columnInfo[(int)gridColumns.colShelfLife].columnDBName = "shelf_life";
                columnInfo[(int)gridColumns.colShelfLife].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colShelfLife].bindableControl = txtExpiration;
                columnInfo[(int)gridColumns.colShelfLife].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colShelfLife].bindableDBParameter = "@shelf_life";
                columnInfo[(int)gridColumns.colShelfLife].parameterDirection = System.Data.ParameterDirection.Input;
                columnInfo[(int)gridColumns.colShelfLife].parameterSize = 0;
                columnInfo[(int)gridColumns.colShelfLife].parameterType = System.Data.SqlDbType.Int;
                columnInfo[(int)gridColumns.colShelfLife].columnSaveIndex = 9;
                columnInfo[(int)gridColumns.colShelfLife].columnLabel = "Expiration";
                columnInfo[(int)gridColumns.colShelfLife].columnVisible = false;
                columnInfo[(int)gridColumns.colShelfLife].columnDisplayIndex = 13;
                columnInfo[(int)gridColumns.colShelfLife].columnDeleteIndex = 0;

                columnInfo[(int)gridColumns.colCurrentLotNumber].columnDBName = "current_lot_number";
                columnInfo[(int)gridColumns.colCurrentLotNumber].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colCurrentLotNumber].bindableControl = txtLotNumber;
                columnInfo[(int)gridColumns.colCurrentLotNumber].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colCurrentLotNumber].bindableDBParameter = "@current_lot_number";
                columnInfo[(int)gridColumns.colCurrentLotNumber].parameterDirection = System.Data.ParameterDirection.Input;
                columnInfo[(int)gridColumns.colCurrentLotNumber].parameterSize = 20;
                columnInfo[(int)gridColumns.colCurrentLotNumber].parameterType = System.Data.SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colCurrentLotNumber].columnSaveIndex = 10;
                columnInfo[(int)gridColumns.colCurrentLotNumber].columnLabel = "Lot Number";
                columnInfo[(int)gridColumns.colCurrentLotNumber].columnVisible = false;
                columnInfo[(int)gridColumns.colCurrentLotNumber].columnDisplayIndex = 14;
                columnInfo[(int)gridColumns.colCurrentLotNumber].columnDeleteIndex = 0;

                columnInfo[(int)gridColumns.colOneUnitMgs].columnDBName = "one_unit_mgs";
                columnInfo[(int)gridColumns.colOneUnitMgs].columnVisible = false;
                columnInfo[(int)gridColumns.colOneUnitMgs].bindableControl = txtUnitMgs;
                columnInfo[(int)gridColumns.colOneUnitMgs].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colOneUnitMgs].bindableDBParameter = "@one_unit_mgs";
                columnInfo[(int)gridColumns.colOneUnitMgs].parameterDirection = System.Data.ParameterDirection.Input;
                columnInfo[(int)gridColumns.colOneUnitMgs].parameterSize = 0;
                columnInfo[(int)gridColumns.colOneUnitMgs].parameterType = System.Data.SqlDbType.Float;
                columnInfo[(int)gridColumns.colOneUnitMgs].columnSaveIndex = 12;
                columnInfo[(int)gridColumns.colOneUnitMgs].columnDisplayIndex = 16;
                columnInfo[(int)gridColumns.colOneUnitMgs].columnDeleteIndex = 0;

                columnInfo[(int)gridColumns.colBottleMgs].columnDBName = "bottle_mgs";
                columnInfo[(int)gridColumns.colBottleMgs].columnVisible = false;
                columnInfo[(int)gridColumns.colBottleMgs].bindableControl = txtNewBottleMgs;
                columnInfo[(int)gridColumns.colBottleMgs].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colBottleMgs].bindableDBParameter = "@bottle_mgs";
                columnInfo[(int)gridColumns.colBottleMgs].parameterDirection = System.Data.ParameterDirection.Input;
                columnInfo[(int)gridColumns.colBottleMgs].parameterSize = 0;
                columnInfo[(int)gridColumns.colBottleMgs].parameterType = System.Data.SqlDbType.Float;
                columnInfo[(int)gridColumns.colBottleMgs].columnSaveIndex = 11;
                columnInfo[(int)gridColumns.colBottleMgs].columnDisplayIndex = 15;
                columnInfo[(int)gridColumns.colBottleMgs].columnDeleteIndex = 0;

                columnInfo[(int)gridColumns.colPhaseTypeID].columnDBName = "phase_type_id";
                columnInfo[(int)gridColumns.colPhaseTypeID].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colPhaseTypeID].columnDisplayIndex = 17;
                columnInfo[(int)gridColumns.colPhaseTypeID].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colPhaseTypeID].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colPhaseTypeID].columnLabel = "Phase Type";
                columnInfo[(int)gridColumns.colPhaseTypeID].columnVisible = false;
                columnInfo[(int)gridColumns.colPhaseTypeID].bindableControl = cboPhaseType;
                columnInfo[(int)gridColumns.colPhaseTypeID].bindableProperty = "SelectedValue";
                columnInfo[(int)gridColumns.colPhaseTypeID].bindableDBParameter = "@phase_type_id";
                columnInfo[(int)gridColumns.colPhaseTypeID].parameterDirection = System.Data.ParameterDirection.Input;
                columnInfo[(int)gridColumns.colPhaseTypeID].parameterSize = 0;
                columnInfo[(int)gridColumns.colPhaseTypeID].parameterType = System.Data.SqlDbType.Int;
                columnInfo[(int)gridColumns.colPhaseTypeID].columnSaveIndex = 13;
                columnInfo[(int)gridColumns.colPhaseTypeID].columnDeleteIndex = 0;

                columnInfo[(int)gridColumns.colPhaseTypeDescription].columnDBName = "phase_type_desc";
                columnInfo[(int)gridColumns.colPhaseTypeDescription].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colPhaseTypeDescription].columnDisplayIndex = 18;
                columnInfo[(int)gridColumns.colPhaseTypeDescription].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colPhaseTypeDescription].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colPhaseTypeDescription].columnLabel = "Phase Type";
                columnInfo[(int)gridColumns.colPhaseTypeDescription].columnVisible = true;
                columnInfo[(int)gridColumns.colPhaseTypeDescription].bindableControl = cboPhaseType;
                columnInfo[(int)gridColumns.colPhaseTypeDescription].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colPhaseTypeDescription].bindableDBParameter = null;
                columnInfo[(int)gridColumns.colPhaseTypeDescription].parameterDirection = System.Data.ParameterDirection.Input;
                columnInfo[(int)gridColumns.colPhaseTypeDescription].parameterSize = 20;
                columnInfo[(int)gridColumns.colPhaseTypeDescription].parameterType = System.Data.SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colPhaseTypeDescription].columnSaveIndex = 0;
                columnInfo[(int)gridColumns.colPhaseTypeDescription].columnDeleteIndex = 0;

                columnInfo[(int)gridColumns.colAutoCloseBottle].columnDBName = "auto_close_bottle";
                columnInfo[(int)gridColumns.colAutoCloseBottle].columnVisible = true;
                columnInfo[(int)gridColumns.colAutoCloseBottle].bindableControl = chkAutoCloseBottle;
                columnInfo[(int)gridColumns.colAutoCloseBottle].bindableProperty = "Checked";
                columnInfo[(int)gridColumns.colAutoCloseBottle].bindableDBParameter = "@auto_close_bottle";
                columnInfo[(int)gridColumns.colAutoCloseBottle].columnLabel = "Auto Close Bottle";
                columnInfo[(int)gridColumns.colAutoCloseBottle].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colAutoCloseBottle].parameterDirection = System.Data.ParameterDirection.Input;
                columnInfo[(int)gridColumns.colAutoCloseBottle].parameterSize = 0;
                columnInfo[(int)gridColumns.colAutoCloseBottle].parameterType = System.Data.SqlDbType.Bit;
                columnInfo[(int)gridColumns.colAutoCloseBottle].columnSpecialType = 1;
                columnInfo[(int)gridColumns.colAutoCloseBottle].columnDefaultValue = "false";
                columnInfo[(int)gridColumns.colAutoCloseBottle].columnSaveIndex = 14;
                columnInfo[(int)gridColumns.colAutoCloseBottle].columnDisplayIndex = 19;
                columnInfo[(int)gridColumns.colAutoCloseBottle].columnDeleteIndex = 0;

                columnInfo[(int)gridColumns.colModifiedBy].columnDBName = "modified_by";
                columnInfo[(int)gridColumns.colModifiedBy].columnVisible = false;
                columnInfo[(int)gridColumns.colModifiedBy].bindableControl = txtBaseUserID;
                columnInfo[(int)gridColumns.colModifiedBy].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colModifiedBy].bindableDBParameter = "@modified_by";
                columnInfo[(int)gridColumns.colModifiedBy].columnLabel = "Modified By";
                columnInfo[(int)gridColumns.colModifiedBy].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colModifiedBy].parameterDirection = System.Data.ParameterDirection.Input;
                columnInfo[(int)gridColumns.colModifiedBy].parameterSize = 0;
                columnInfo[(int)gridColumns.colModifiedBy].parameterType = System.Data.SqlDbType.Int;
                columnInfo[(int)gridColumns.colModifiedBy].columnSaveIndex = 15;
                columnInfo[(int)gridColumns.colModifiedBy].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colModifiedBy].columnDeleteIndex = 0;

                columnInfo[(int)gridColumns.colAutoSwitchToBulk].columnDBName = "auto_switch_to_bulk";
                columnInfo[(int)gridColumns.colAutoSwitchToBulk].columnVisible = false;
                columnInfo[(int)gridColumns.colAutoSwitchToBulk].bindableControl = chkAutoSwitchToBulk;
                columnInfo[(int)gridColumns.colAutoSwitchToBulk].bindableProperty = "Checked";
                columnInfo[(int)gridColumns.colAutoSwitchToBulk].bindableDBParameter = "@auto_switch_to_bulk";
                columnInfo[(int)gridColumns.colAutoSwitchToBulk].columnLabel = "Auto Switch To Bulk";
                columnInfo[(int)gridColumns.colAutoSwitchToBulk].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colAutoSwitchToBulk].parameterDirection = System.Data.ParameterDirection.Input;
                columnInfo[(int)gridColumns.colAutoSwitchToBulk].parameterSize = 0;
                columnInfo[(int)gridColumns.colAutoSwitchToBulk].parameterType = System.Data.SqlDbType.Bit;
                columnInfo[(int)gridColumns.colAutoSwitchToBulk].columnSaveIndex = 16;
                columnInfo[(int)gridColumns.colAutoSwitchToBulk].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colAutoSwitchToBulk].columnDeleteIndex = 0;

                base.InitForm();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, methodName, ex);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, methodName, ex);
            }
        }

        public override void Display(params string[] arguments)
        {
            string methodName = "Display";

            try
            {
                this.pnlMain.Visible = false;

                InitForm();

                LoadListsAndCombos();

                RetrieveData();
                InitGrid();
                Tortara.Framework.Common.Forms.Grid.ResizeGridColumns(columnInfo, grdDetails);

                this.Show();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, methodName, ex);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, methodName, ex);
            }
            finally
            {
                pnlMain.Visible = true;
            }
        }

        protected override void btnSave_Click(object sender, EventArgs e)
        {
            string methodName = "btnSave_Click";

            //Check for Inventory Dispense combination already in collection, HasErrors property handles the rest
            try
            {
                if (currentMode == modes.newMode)
                {
                    if (!MainSDIForm.inventoryDispenseCollection.Contains(
                                cboDrugType.SelectedValue?.ToString() + "-" +
                                cboDoseType.SelectedValue?.ToString() + "-" +
                                0.ToString() + "-" + MainSDIForm.appObject.SiteList.UserActiveSites.CurrentLocation.ID) && Convert.ToInt16(cboPhaseType.SelectedValue) != 0)
                    {
                        MessageBox.Show("Before you can add a phase-level inventory dispensing rule, you must define an 'All' Phase type dispensing rule. Add the 'All' Phase type dispensing rule, and then you can add individual phase rules.", "Cannot Add Inventory Dispensing Rule without All Phases option", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        return;
                    }

                    if (MainSDIForm.inventoryDispenseCollection.Contains(
                                cboDrugType.SelectedValue?.ToString() + "-" +
                                cboDoseType.SelectedValue?.ToString() + "-" +
                                (cboPhaseType.SelectedValue ?? "0") + "-" + MainSDIForm.appObject.SiteList.UserActiveSites.CurrentLocation.ID))
                    {
                        MessageBox.Show("This Drug Type - Dose Type - Phase Type combination already exists. One of these values must be different to add this inventory dispensing rule.", "Cannot add combination", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        return;
                    }

                    base.btnSave_Click(sender, e);

                    MainSDIForm.inventoryDispenseCollection.Clear();

                    MainSDIForm.OnInventoryChanged();
                }
                else if (currentMode == modes.editMode)
                {
                    base.btnSave_Click(sender, e);

                    MainSDIForm.inventoryDispenseCollection.Clear();

                    MainSDIForm.OnInventoryChanged();
                }  //Edit
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);

                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                Tortara.Framework.Common.Error.Show(
                    new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, methodName, ex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(
                    new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, methodName, ex));
            }
        }  //btnSave_Click

        private void btnLblWarningMsg_Click(object sender, EventArgs e)
        {
            string methodName = "btnLblWarningMsg_Click";

            try
            {
                if (grdDetails.SelectedRows.Count > 0)
                {
                    int drugTypeId = Convert.ToInt32(((Xceed.Grid.DataRow)grdDetails.SelectedRows[0]).Cells["id"].Value);

                    using (DispensingRuleLabelMessagePopup dispensingLabelWarningPopUp = new DispensingRuleLabelMessagePopup(MainSDIForm, cboDrugType.Text, cboDoseType.Text, drugTypeId))
                    {
                        dispensingLabelWarningPopUp.ShowDialog();
                    }
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);

                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                Tortara.Framework.Common.Error.Show(
                    new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, methodName, ex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(
                    new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, methodName, ex));
            }
        }

        #endregion  //Windows Members

        #region Data Members

        private string CLASS_NAME = "InventoryDispense";

        private Tortara.Framework.Controls.NLabel lblDrugType;
        private Tortara.Framework.Controls.NLabel lblDoseType;
        private Tortara.Framework.Controls.NStandardCombo cboDrugType;
        private Tortara.Framework.Controls.NStandardCombo cboDoseType;
        private NGroupBox grpDetails;
        private Tortara.Framework.Controls.NLabel lblDispenseInHouse;
        private Tortara.Framework.Controls.NLabel lblInhouseSplits;
        private Tortara.Framework.Controls.NLabel lblTakeouts;
        private Tortara.Framework.Controls.NStandardCombo cboInhouse;
        private Tortara.Framework.Controls.NStandardCombo cboTakeouts;
        private Tortara.Framework.Controls.NStandardCombo cboSplits;

        private Tortara.Framework.Controls.NLabel lblDrugMfr;
        private Tortara.Framework.Controls.NLabel lblExpiration;
        private Tortara.Framework.Controls.NLabel lblCurrentLot;
        private Tortara.Framework.Controls.NSimpleTextBox txtDrugMfr;
        private Tortara.Framework.Controls.NNumericTextBox txtExpiration;
        private Tortara.Framework.Controls.NSimpleTextBox txtLotNumber;

        private NLabel lblNewBottleMgs;
        private NLabel lblUnitMgs;
        private NNumericTextBox txtNewBottleMgs;
        private NNumericTextBox txtUnitMgs;

        private NLabel lblPhaseType;
        private NStandardCombo cboPhaseType;
        private NCheckBox chkAutoCloseBottle;
        private NCheckBox chkAutoSwitchToBulk;
        private NButton btnLblWarningMsg;

        private enum gridColumns
        {
            colID = 0,
            colSiteId,
            colDrugTypeId,
            colDrugTypeDescription,
            colDoseTypeId,
            colDoseTypeDescription,
            colInhouseUnitTypeId,
            colInHouseUnitTypeDescription,
            colSplitsUnitTypeId,
            colSplitUnitTypeDescription,
            colTakeoutsUnitTypeId,
            colTakeoutsUnitTypeDescription,
            colDrugMfr,
            colShelfLife,
            colCurrentLotNumber,
            colBottleMgs,
            colOneUnitMgs, 
            colPhaseTypeID,
            colPhaseTypeDescription,
            colAutoCloseBottle,
            colModifiedBy,
            colAutoSwitchToBulk
        };
        #endregion Data Members
    }
}
