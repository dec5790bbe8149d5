using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Solsalio.Common;
using Xceed.Grid;
using Xceed.Grid.DataCardView;
using Xceed.Grid.Printing;
using Xceed.Editors;
using System.Data.SqlClient;
using Solsalio.Controls;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.Controls;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Tortara.Framework.WebAPI.Billing.Shared;
using Solsalio.Client.Pump;
using Tortara.Framework.WebAPI.Authentication.Shared;

namespace Solsalio.Client
{
	internal partial class PrepareDailyPour : MethCenteredSDIChildDoc, ISolsalioForm
	{
		private void InitializeComponent() 
		{
			this.components = new System.ComponentModel.Container();
			PureComponents.NicePanel.ContainerImage containerImage1 = new PureComponents.NicePanel.ContainerImage();
			PureComponents.NicePanel.HeaderImage headerImage1 = new PureComponents.NicePanel.HeaderImage();
			PureComponents.NicePanel.HeaderImage headerImage2 = new PureComponents.NicePanel.HeaderImage();
			PureComponents.NicePanel.PanelStyle panelStyle2 = new PureComponents.NicePanel.PanelStyle();
			PureComponents.NicePanel.ContainerStyle containerStyle2 = new PureComponents.NicePanel.ContainerStyle();
			PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle2 = new PureComponents.NicePanel.PanelHeaderStyle();
			PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle3 = new PureComponents.NicePanel.PanelHeaderStyle();
			this.pnlTop = new Tortara.Framework.Controls.NPanel();
			this.cboSiteFilter = new Tortara.Framework.Controls.NStandardCombo();
			this.nLabel2 = new Tortara.Framework.Controls.NLabel();
			this.cboDoseType = new Tortara.Framework.Controls.NStandardCombo();
			this.lblTopDoseType = new Tortara.Framework.Controls.NLabel();
			this.cboDrugType = new Tortara.Framework.Controls.NStandardCombo();
			this.lblTopDrugType = new Tortara.Framework.Controls.NLabel();
			this.cboBulkType = new Tortara.Framework.Controls.NStandardCombo();
			this.lblBulkType = new Tortara.Framework.Controls.NLabel();
			this.pnlBottom = new Tortara.Framework.Controls.NPanel();
			this.btnZingCancel = new Tortara.Framework.Controls.NButton();
			this.btnZingBatch = new Tortara.Framework.Controls.NButton();
			this.btnZingSelected = new Tortara.Framework.Controls.NButton();
			this.chkIncludeNeedZero = new Tortara.Framework.Controls.NCheckBox();
			this.lblRequired = new Tortara.Framework.Controls.NLabel();
			this.btnShowFlags = new Tortara.Framework.Controls.NButton();
			this.btnClose = new Tortara.Framework.Controls.NButton();
			this.pnlSelection = new Tortara.Framework.Controls.NPanel();
			this.grpDateSelection = new Tortara.Framework.Controls.NGroupBox();
			this.cboPhaseType = new Tortara.Framework.Controls.NStandardCombo();
			this.lblPhaseType = new Tortara.Framework.Controls.NLabel();
			this.btnRefresh = new Tortara.Framework.Controls.NButton();
			this.dteEndDate = new Tortara.Framework.Controls.NJanusCalendar();
			this.lblEndDate = new Tortara.Framework.Controls.NLabel();
			this.lblStartDate = new Tortara.Framework.Controls.NLabel();
			this.chkIncludeInhouseDose = new Tortara.Framework.Controls.NCheckBox();
			this.dteStartDate = new Tortara.Framework.Controls.NJanusCalendar();
			this.txtPatientId = new Tortara.Framework.Controls.NSimpleTextBox();
			this.ctrlSplitInventoryBreakdown = new Solsalio.Controls.SplitInventoryBreakdownCtrl();
			this.btnPreparebyPump = new Tortara.Framework.Controls.NButton();
			this.btnPreparebyHand = new Tortara.Framework.Controls.NButton();
			this.btnPrintDoseLabels = new Tortara.Framework.Controls.NButton();
			this.lblNoOfUnits = new Tortara.Framework.Controls.NLabel();
			this.lblTotalAmount = new Tortara.Framework.Controls.NLabel();
			this.lblTotalAdded = new Tortara.Framework.Controls.NLabel();
			this.lblAssignPatient = new Tortara.Framework.Controls.NLabel();
			this.lblExpirationDate = new Tortara.Framework.Controls.NLabel();
			this.txtNoOfUnits = new Tortara.Framework.Controls.NNumericTextBox();
			this.txtTotalamount = new Tortara.Framework.Controls.NNumericTextBox();
			this.lblTotalAddedValue = new Tortara.Framework.Controls.NLabel();
			this.dteExpirationDate = new Tortara.Framework.Controls.NJanusCalendar();
			this.pnlDetails = new Tortara.Framework.Controls.NNicePanel();
			this.nGroupBox1 = new Tortara.Framework.Controls.NGroupBox();
			this.lblDoseTypeAmt3 = new Tortara.Framework.Controls.NLabel();
			this.lblDoseTypeDesc1 = new Tortara.Framework.Controls.NLabel();
			this.lblDoseTypeDesc3 = new Tortara.Framework.Controls.NLabel();
			this.pbDoseType1 = new System.Windows.Forms.ProgressBar();
			this.lblDoseTypeDesc2 = new Tortara.Framework.Controls.NLabel();
			this.lblDoseTypeAmt1 = new Tortara.Framework.Controls.NLabel();
			this.pbDoseType2 = new System.Windows.Forms.ProgressBar();
			this.pbDoseType3 = new System.Windows.Forms.ProgressBar();
			this.lblDoseTypeAmt2 = new Tortara.Framework.Controls.NLabel();
			this.btnBagLabels = new Tortara.Framework.Controls.NButton();
			this.nLabel1 = new Tortara.Framework.Controls.NLabel();
			this.lblmgs1 = new Tortara.Framework.Controls.NLabel();
			this.btnRxLabels = new Tortara.Framework.Controls.NButton();
			this.cboUnitDoseType = new Tortara.Framework.Controls.NStandardCombo();
			this.lblUnitDoseType = new Tortara.Framework.Controls.NLabel();
			this.pnlGrid = new Tortara.Framework.Controls.NPanel();
			this.grdDailyPour = new Tortara.Framework.Controls.NGrid();
			this.dataRowTemplate2 = new Xceed.Grid.DataRow();
			this.groupByRow1 = new Xceed.Grid.GroupByRow();
			this.columnManagerRow2 = new Xceed.Grid.ColumnManagerRow();
			this.pnlTotals = new Tortara.Framework.Controls.NPanel();
			this.lblTotals = new Tortara.Framework.Controls.NLabel();
			this.pnlMain.SuspendLayout();
			this.pnlTop.SuspendLayout();
			this.pnlBottom.SuspendLayout();
			this.pnlSelection.SuspendLayout();
			this.grpDateSelection.SuspendLayout();
			this.pnlDetails.SuspendLayout();
			this.nGroupBox1.SuspendLayout();
			this.pnlGrid.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdDailyPour)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).BeginInit();
			this.pnlTotals.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.pnlDetails);
			this.pnlMain.Controls.Add(this.pnlTotals);
			this.pnlMain.Controls.Add(this.pnlGrid);
			this.pnlMain.Controls.Add(this.pnlSelection);
			this.pnlMain.Controls.Add(this.pnlBottom);
			this.pnlMain.Controls.Add(this.pnlTop);
			this.pnlMain.Padding = new System.Windows.Forms.Padding(8);
			// 
			// pnlTop
			// 
			this.pnlTop.AssociatedLabel = null;
			this.pnlTop.BackColor = System.Drawing.Color.Transparent;
			this.pnlTop.CanGrowHorizontally = false;
			this.pnlTop.CanGrowVertically = false;
			this.pnlTop.Controls.Add(this.cboSiteFilter);
			this.pnlTop.Controls.Add(this.nLabel2);
			this.pnlTop.Controls.Add(this.cboDoseType);
			this.pnlTop.Controls.Add(this.lblTopDoseType);
			this.pnlTop.Controls.Add(this.cboDrugType);
			this.pnlTop.Controls.Add(this.lblTopDrugType);
			this.pnlTop.Controls.Add(this.cboBulkType);
			this.pnlTop.Controls.Add(this.lblBulkType);
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTop.FixedHeight = 0;
			this.pnlTop.FixedWidth = 0;
			this.pnlTop.HeightFactor = 1;
			this.pnlTop.Location = new System.Drawing.Point(8, 8);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Required = false;
			this.pnlTop.Size = new System.Drawing.Size(768, 34);
			this.pnlTop.TabIndex = 0;
			this.pnlTop.WidthFactor = 1;
			// 
			// cboSiteFilter
			// 
			this.cboSiteFilter.AssociatedLabel = null;
			this.cboSiteFilter.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboSiteFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSiteFilter.FormattingEnabled = true;
			this.cboSiteFilter.IsDirty = false;
			this.cboSiteFilter.Location = new System.Drawing.Point(29, 3);
			this.cboSiteFilter.Name = "cboSiteFilter";
			this.cboSiteFilter.Required = false;
			this.cboSiteFilter.Size = new System.Drawing.Size(245, 21);
			this.cboSiteFilter.TabIndex = 28;
			this.cboSiteFilter.SelectedIndexChanged += new System.EventHandler(this.RetrieveBottles);
			// 
			// nLabel2
			// 
			this.nLabel2.AssociatedLabel = null;
			this.nLabel2.AutoSize = true;
			this.nLabel2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.nLabel2.IsDataLabel = false;
			this.nLabel2.Location = new System.Drawing.Point(2, 6);
			this.nLabel2.Name = "nLabel2";
			this.nLabel2.Required = false;
			this.nLabel2.Size = new System.Drawing.Size(28, 13);
			this.nLabel2.TabIndex = 27;
			this.nLabel2.Text = "Site:";			
			// 
			// cboDoseType
			// 
			this.cboDoseType.AssociatedLabel = null;
			this.cboDoseType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboDoseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDoseType.FormattingEnabled = true;
			this.cboDoseType.IsDirty = false;
			this.cboDoseType.Location = new System.Drawing.Point(600, 3);
			this.cboDoseType.Name = "cboDoseType";
			this.cboDoseType.Required = false;
			this.cboDoseType.Size = new System.Drawing.Size(151, 21);
			this.cboDoseType.TabIndex = 1;
			this.cboDoseType.SelectedValueChanged += new System.EventHandler(this.RetrieveBottles);
			// 
			// lblTopDoseType
			// 
			this.lblTopDoseType.AssociatedLabel = null;
			this.lblTopDoseType.IsDataLabel = false;
			this.lblTopDoseType.Location = new System.Drawing.Point(537, 6);
			this.lblTopDoseType.Name = "lblTopDoseType";
			this.lblTopDoseType.Required = false;
			this.lblTopDoseType.Size = new System.Drawing.Size(64, 14);
			this.lblTopDoseType.TabIndex = 4;
			this.lblTopDoseType.Text = "Dose Type:";
			this.lblTopDoseType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cboDrugType
			// 
			this.cboDrugType.AssociatedLabel = null;
			this.cboDrugType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboDrugType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDrugType.FormattingEnabled = true;
			this.cboDrugType.IsDirty = false;
			this.cboDrugType.Location = new System.Drawing.Point(346, 3);
			this.cboDrugType.Name = "cboDrugType";
			this.cboDrugType.Required = false;
			this.cboDrugType.Size = new System.Drawing.Size(144, 21);
			this.cboDrugType.TabIndex = 0;
			this.cboDrugType.SelectedValueChanged += new System.EventHandler(this.RetrieveBottles);
			this.cboDrugType.Click += new System.EventHandler(this.RetrieveBottles);
			// 
			// lblTopDrugType
			// 
			this.lblTopDrugType.AssociatedLabel = null;
			this.lblTopDrugType.IsDataLabel = false;
			this.lblTopDrugType.Location = new System.Drawing.Point(276, 6);
			this.lblTopDrugType.Name = "lblTopDrugType";
			this.lblTopDrugType.Required = false;
			this.lblTopDrugType.Size = new System.Drawing.Size(70, 14);
			this.lblTopDrugType.TabIndex = 2;
			this.lblTopDrugType.Text = "Drug Type:";
			this.lblTopDrugType.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// cboBulkType
			// 
			this.cboBulkType.AssociatedLabel = null;
			this.cboBulkType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboBulkType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboBulkType.Enabled = false;
			this.cboBulkType.FormattingEnabled = true;
			this.cboBulkType.IsDirty = false;
			this.cboBulkType.Location = new System.Drawing.Point(80, 4);
			this.cboBulkType.Name = "cboBulkType";
			this.cboBulkType.Required = false;
			this.cboBulkType.Size = new System.Drawing.Size(144, 21);
			this.cboBulkType.TabIndex = 0;
			this.cboBulkType.Visible = false;
			// 
			// lblBulkType
			// 
			this.lblBulkType.AssociatedLabel = null;
			this.lblBulkType.IsDataLabel = false;
			this.lblBulkType.Location = new System.Drawing.Point(4, 7);
			this.lblBulkType.Name = "lblBulkType";
			this.lblBulkType.Required = false;
			this.lblBulkType.Size = new System.Drawing.Size(64, 14);
			this.lblBulkType.TabIndex = 0;
			this.lblBulkType.Text = "Select Bulk:";
			this.lblBulkType.Visible = false;
			// 
			// pnlBottom
			// 
			this.pnlBottom.AssociatedLabel = null;
			this.pnlBottom.BackColor = System.Drawing.Color.Transparent;
			this.pnlBottom.CanGrowHorizontally = false;
			this.pnlBottom.CanGrowVertically = false;
			this.pnlBottom.Controls.Add(this.btnZingCancel);
			this.pnlBottom.Controls.Add(this.btnZingBatch);
			this.pnlBottom.Controls.Add(this.btnZingSelected);
			this.pnlBottom.Controls.Add(this.chkIncludeNeedZero);
			this.pnlBottom.Controls.Add(this.lblRequired);
			this.pnlBottom.Controls.Add(this.btnShowFlags);
			this.pnlBottom.Controls.Add(this.btnClose);
			this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBottom.FixedHeight = 0;
			this.pnlBottom.FixedWidth = 0;
			this.pnlBottom.HeightFactor = 1;
			this.pnlBottom.Location = new System.Drawing.Point(8, 445);
			this.pnlBottom.Name = "pnlBottom";
			this.pnlBottom.Required = false;
			this.pnlBottom.Size = new System.Drawing.Size(768, 37);
			this.pnlBottom.TabIndex = 16;
			this.pnlBottom.WidthFactor = 1;
			// 
			// btnZingCancel
			// 
			this.btnZingCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnZingCancel.AssociatedLabel = null;
			this.btnZingCancel.AssociatedMenuName = null;
			this.btnZingCancel.BackColor = System.Drawing.Color.Transparent;
			this.btnZingCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Cancel;
			this.btnZingCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnZingCancel.Enabled = false;
			this.btnZingCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnZingCancel.Location = new System.Drawing.Point(524, 13);
			this.btnZingCancel.Name = "btnZingCancel";
			this.btnZingCancel.Required = false;
			this.btnZingCancel.Size = new System.Drawing.Size(82, 23);
			this.btnZingCancel.TabIndex = 22;
			this.btnZingCancel.Text = "Zing - Cancel";
			this.btnZingCancel.UseVisualStyleBackColor = false;
			this.btnZingCancel.Visible = false;
			this.btnZingCancel.Click += new System.EventHandler(this.btnZingCancel_Click);
			// 
			// btnZingBatch
			// 
			this.btnZingBatch.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnZingBatch.AssociatedLabel = null;
			this.btnZingBatch.AssociatedMenuName = null;
			this.btnZingBatch.BackColor = System.Drawing.Color.Transparent;
			this.btnZingBatch.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Cancel;
			this.btnZingBatch.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnZingBatch.Enabled = false;
			this.btnZingBatch.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnZingBatch.Location = new System.Drawing.Point(457, 13);
			this.btnZingBatch.Name = "btnZingBatch";
			this.btnZingBatch.Required = false;
			this.btnZingBatch.Size = new System.Drawing.Size(67, 23);
			this.btnZingBatch.TabIndex = 21;
			this.btnZingBatch.Text = "Zing - Batch";
			this.btnZingBatch.UseVisualStyleBackColor = false;
			this.btnZingBatch.Visible = false;
			this.btnZingBatch.Click += new System.EventHandler(this.btnZingBatch_Click);
			// 
			// btnZingSelected
			// 
			this.btnZingSelected.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnZingSelected.AssociatedLabel = null;
			this.btnZingSelected.AssociatedMenuName = null;
			this.btnZingSelected.BackColor = System.Drawing.Color.Transparent;
			this.btnZingSelected.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Cancel;
			this.btnZingSelected.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnZingSelected.Enabled = false;
			this.btnZingSelected.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnZingSelected.Location = new System.Drawing.Point(373, 13);
			this.btnZingSelected.Name = "btnZingSelected";
			this.btnZingSelected.Required = false;
			this.btnZingSelected.Size = new System.Drawing.Size(82, 23);
			this.btnZingSelected.TabIndex = 20;
			this.btnZingSelected.Text = "Zing - Selected";
			this.btnZingSelected.UseVisualStyleBackColor = false;
			this.btnZingSelected.Visible = false;
			this.btnZingSelected.Click += new System.EventHandler(this.btnZingSelected_Click);
			// 
			// chkIncludeNeedZero
			// 
			this.chkIncludeNeedZero.AssociatedLabel = null;
			this.chkIncludeNeedZero.AutoSize = true;
			this.chkIncludeNeedZero.IsDirty = false;
			this.chkIncludeNeedZero.Location = new System.Drawing.Point(10, 17);
			this.chkIncludeNeedZero.Name = "chkIncludeNeedZero";
			this.chkIncludeNeedZero.Required = false;
			this.chkIncludeNeedZero.Size = new System.Drawing.Size(221, 17);
			this.chkIncludeNeedZero.TabIndex = 19;
			this.chkIncludeNeedZero.Text = "Include Patients with ZERO units needed";
			this.chkIncludeNeedZero.UseVisualStyleBackColor = true;
			// 
			// lblRequired
			// 
			this.lblRequired.AssociatedLabel = null;
			this.lblRequired.AutoSize = true;
			this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
			this.lblRequired.IsDataLabel = false;
			this.lblRequired.Location = new System.Drawing.Point(7, 3);
			this.lblRequired.Name = "lblRequired";
			this.lblRequired.Required = false;
			this.lblRequired.Size = new System.Drawing.Size(57, 13);
			this.lblRequired.TabIndex = 18;
			this.lblRequired.Text = "* Required";
			this.lblRequired.Visible = false;
			// 
			// btnShowFlags
			// 
			this.btnShowFlags.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnShowFlags.AssociatedLabel = null;
			this.btnShowFlags.AssociatedMenuName = null;
			this.btnShowFlags.BackColor = System.Drawing.Color.Transparent;
			this.btnShowFlags.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Cancel;
			this.btnShowFlags.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnShowFlags.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnShowFlags.Location = new System.Drawing.Point(612, 13);
			this.btnShowFlags.Name = "btnShowFlags";
			this.btnShowFlags.Required = false;
			this.btnShowFlags.Size = new System.Drawing.Size(75, 23);
			this.btnShowFlags.TabIndex = 16;
			this.btnShowFlags.Text = "&Show Flags";
			this.btnShowFlags.UseVisualStyleBackColor = false;
			this.btnShowFlags.Click += new System.EventHandler(this.btnShowFlags_Click);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnClose.AssociatedLabel = null;
			this.btnClose.AssociatedMenuName = null;
			this.btnClose.BackColor = System.Drawing.Color.Transparent;
			this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Close;
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnClose.Location = new System.Drawing.Point(693, 13);
			this.btnClose.Name = "btnClose";
			this.btnClose.Required = false;
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 17;
			this.btnClose.Text = "&Close";
			this.btnClose.UseVisualStyleBackColor = false;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// pnlSelection
			// 
			this.pnlSelection.AssociatedLabel = null;
			this.pnlSelection.BackColor = System.Drawing.Color.Transparent;
			this.pnlSelection.CanGrowHorizontally = false;
			this.pnlSelection.CanGrowVertically = false;
			this.pnlSelection.Controls.Add(this.grpDateSelection);
			this.pnlSelection.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlSelection.FixedHeight = 0;
            this.pnlSelection.FixedWidth = 0;
			this.pnlSelection.HeightFactor = 1;
			this.pnlSelection.Location = new System.Drawing.Point(8, 42);
			this.pnlSelection.Name = "pnlSelection";
			this.pnlSelection.Required = false;
			this.pnlSelection.Size = new System.Drawing.Size(768, 45);
			this.pnlSelection.TabIndex = 2;
			this.pnlSelection.WidthFactor = 1;
			// 
			// grpDateSelection
			// 
			this.grpDateSelection.AssociatedLabel = null;
			this.grpDateSelection.BackColor = System.Drawing.Color.Transparent;
			this.grpDateSelection.CanGrowHorizontally = false;
			this.grpDateSelection.CanGrowVertically = false;
			this.grpDateSelection.Controls.Add(this.cboPhaseType);
			this.grpDateSelection.Controls.Add(this.lblPhaseType);
			this.grpDateSelection.Controls.Add(this.btnRefresh);
			this.grpDateSelection.Controls.Add(this.dteEndDate);
			this.grpDateSelection.Controls.Add(this.lblEndDate);
			this.grpDateSelection.Controls.Add(this.lblStartDate);
			this.grpDateSelection.Controls.Add(this.chkIncludeInhouseDose);
			this.grpDateSelection.Controls.Add(this.dteStartDate);
			this.grpDateSelection.Dock = System.Windows.Forms.DockStyle.Top;
			this.grpDateSelection.FixedHeight = 0;
			this.grpDateSelection.FixedWidth = 0;
			this.grpDateSelection.HeightFactor = 1;
			this.grpDateSelection.Location = new System.Drawing.Point(0, 0);
			this.grpDateSelection.Name = "grpDateSelection";
			this.grpDateSelection.Required = false;
			this.grpDateSelection.Size = new System.Drawing.Size(768, 42);
			this.grpDateSelection.TabIndex = 2;
			this.grpDateSelection.TabStop = false;
			this.grpDateSelection.Text = "Select Date you are Preparing Dose For";
			this.grpDateSelection.WidthFactor = 1;
			// 
			// cboPhaseType
			// 
			this.cboPhaseType.AssociatedLabel = null;
			this.cboPhaseType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboPhaseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPhaseType.FormattingEnabled = true;
			this.cboPhaseType.IsDirty = false;
			this.cboPhaseType.Location = new System.Drawing.Point(389, 15);
			this.cboPhaseType.Name = "cboPhaseType";
			this.cboPhaseType.Required = false;
			this.cboPhaseType.Size = new System.Drawing.Size(75, 21);
			this.cboPhaseType.TabIndex = 4;
			this.cboPhaseType.SelectedValueChanged += new System.EventHandler(this.RetrieveBottles);
			// 
			// lblPhaseType
			// 
			this.lblPhaseType.AssociatedLabel = null;
			this.lblPhaseType.AutoSize = true;
			this.lblPhaseType.IsDataLabel = false;
			this.lblPhaseType.Location = new System.Drawing.Point(322, 20);
			this.lblPhaseType.Name = "lblPhaseType";
			this.lblPhaseType.Required = false;
			this.lblPhaseType.Size = new System.Drawing.Size(67, 13);
			this.lblPhaseType.TabIndex = 16;
			this.lblPhaseType.Text = "Phase Type:";
			// 
			// btnRefresh
			// 
			this.btnRefresh.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnRefresh.AssociatedLabel = null;
			this.btnRefresh.AssociatedMenuName = null;
			this.btnRefresh.BackColor = System.Drawing.Color.Transparent;
			this.btnRefresh.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Cancel;
			this.btnRefresh.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnRefresh.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnRefresh.Location = new System.Drawing.Point(685, 15);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Required = false;
			this.btnRefresh.Size = new System.Drawing.Size(75, 23);
			this.btnRefresh.TabIndex = 6;
			this.btnRefresh.Text = "&Refresh";
			this.btnRefresh.UseVisualStyleBackColor = false;
			this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
			// 
			// dteEndDate
			// 
			this.dteEndDate.AssociatedLabel = this.lblEndDate;
			this.dteEndDate.BindableValue = new System.DateTime(2006, 1, 5, 0, 0, 0, 0);
			this.dteEndDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
			this.dteEndDate.DropDownCalendar.Name = "";
			this.dteEndDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
			this.dteEndDate.DropDownCalendar.TabIndex = 0;
			this.dteEndDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Dropdown;
			this.dteEndDate.IsDirty = false;
			this.dteEndDate.Location = new System.Drawing.Point(220, 16);
			this.dteEndDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
			this.dteEndDate.Name = "dteEndDate";
			this.dteEndDate.Nullable = true;
			this.dteEndDate.NullButtonText = "Clear";
			this.dteEndDate.Required = true;
			this.dteEndDate.ShowNullButton = true;
			this.dteEndDate.Size = new System.Drawing.Size(85, 20);
			this.dteEndDate.TabIndex = 3;
            this.dteEndDate.Value = new System.DateTime(2006, 1, 5, 0, 0, 0, 0);
            // 
            // lblEndDate
            // 
            this.lblEndDate.AssociatedLabel = null;
			this.lblEndDate.AutoSize = true;
			this.lblEndDate.IsDataLabel = false;
			this.lblEndDate.Location = new System.Drawing.Point(168, 19);
			this.lblEndDate.Name = "lblEndDate";
			this.lblEndDate.Required = false;
			this.lblEndDate.Size = new System.Drawing.Size(55, 13);
			this.lblEndDate.TabIndex = 15;
			this.lblEndDate.Text = "End Date:";
			// 
			// lblStartDate
			// 
			this.lblStartDate.AssociatedLabel = null;
			this.lblStartDate.AutoSize = true;
			this.lblStartDate.IsDataLabel = false;
			this.lblStartDate.Location = new System.Drawing.Point(6, 20);
			this.lblStartDate.Name = "lblStartDate";
			this.lblStartDate.Required = false;
			this.lblStartDate.Size = new System.Drawing.Size(58, 13);
			this.lblStartDate.TabIndex = 13;
			this.lblStartDate.Text = "Start Date:";
			// 
			// chkIncludeInhouseDose
			// 
			this.chkIncludeInhouseDose.AssociatedLabel = null;
			this.chkIncludeInhouseDose.AutoSize = true;
			this.chkIncludeInhouseDose.IsDirty = false;
			this.chkIncludeInhouseDose.Location = new System.Drawing.Point(468, 18);
			this.chkIncludeInhouseDose.Name = "chkIncludeInhouseDose";
			this.chkIncludeInhouseDose.Required = false;
			this.chkIncludeInhouseDose.Size = new System.Drawing.Size(212, 17);
			this.chkIncludeInhouseDose.TabIndex = 5;
			this.chkIncludeInhouseDose.Text = "Include In-house Dose with Preparation";
			// 
			// dteStartDate
			// 
			this.dteStartDate.AssociatedLabel = this.lblStartDate;
			this.dteStartDate.BindableValue = new System.DateTime(2006, 1, 5, 0, 0, 0, 0);
			this.dteStartDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
			this.dteStartDate.DropDownCalendar.Name = "";
			this.dteStartDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
			this.dteStartDate.DropDownCalendar.TabIndex = 0;
			this.dteStartDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Dropdown;
			this.dteStartDate.IsDirty = false;
			this.dteStartDate.Location = new System.Drawing.Point(65, 16);
			this.dteStartDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
			this.dteStartDate.Name = "dteStartDate";
			this.dteStartDate.Nullable = true;
			this.dteStartDate.NullButtonText = "Clear";
			this.dteStartDate.Required = true;
			this.dteStartDate.ShowNullButton = true;
			this.dteStartDate.Size = new System.Drawing.Size(90, 20);
			this.dteStartDate.TabIndex = 2;
            this.dteStartDate.Value = new System.DateTime(2006, 1, 5, 0, 0, 0, 0);
            this.dteStartDate.ValueChanged += new System.EventHandler(this.dteStartDate_ValueChanged);
            // 
            // txtPatientId
            // 
            this.txtPatientId.Anchor = ((AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtPatientId.AssociatedLabel = null;
			this.txtPatientId.HiddenText = "";
			this.txtPatientId.HideSelection = false;
			this.txtPatientId.IsDirty = false;
			this.txtPatientId.Location = new System.Drawing.Point(196, 83);
			this.txtPatientId.Name = "txtPatientId";
			this.txtPatientId.ReadOnly = true;
			this.txtPatientId.Required = false;
			this.txtPatientId.ShowCutCopyPasteContextMenu = false;
			this.txtPatientId.Size = new System.Drawing.Size(82, 19);
			this.txtPatientId.TabIndex = 8;
            this.txtPatientId.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.All;
			this.txtPatientId.UnderlineYOffset = 0;
            this.txtPatientId.Leave += new System.EventHandler(this.txtPatientId_Leave);
			// 
			// ctrlSplitInventoryBreakdown
			// 
			this.ctrlSplitInventoryBreakdown.BackColor = System.Drawing.Color.Transparent;
			this.ctrlSplitInventoryBreakdown.BulkBottleCollection = null;
            this.ctrlSplitInventoryBreakdown.DoseTypeCollection = null;
            this.ctrlSplitInventoryBreakdown.Location = new System.Drawing.Point(365, 7);
			this.ctrlSplitInventoryBreakdown.MainSDIForm = null;
			this.ctrlSplitInventoryBreakdown.Name = "ctrlSplitInventoryBreakdown";
			this.ctrlSplitInventoryBreakdown.oSplitInventory = null;
			this.ctrlSplitInventoryBreakdown.SiteID = 0;
			this.ctrlSplitInventoryBreakdown.Size = new System.Drawing.Size(291, 141);
			this.ctrlSplitInventoryBreakdown.SplitInventoryObject = null;
			this.ctrlSplitInventoryBreakdown.TabIndex = 11;
            this.ctrlSplitInventoryBreakdown.SplitInventoryBreakdownCtrlClicked += new System.EventHandler(this.ctrlSplitInventoryBreakdown_Click);
            // 
            // btnPreparebyPump
            // 
            this.btnPreparebyPump.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnPreparebyPump.AssociatedLabel = null;
			this.btnPreparebyPump.AssociatedMenuName = null;
			this.btnPreparebyPump.AutoSize = true;
            this.btnPreparebyPump.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Cancel;
            this.btnPreparebyPump.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnPreparebyPump.Location = new System.Drawing.Point(662, 85);
			this.btnPreparebyPump.Name = "btnPreparebyPump";
			this.btnPreparebyPump.Required = false;
			this.btnPreparebyPump.Size = new System.Drawing.Size(102, 23);
			this.btnPreparebyPump.TabIndex = 14;
			this.btnPreparebyPump.Text = "Prepare by &Pump";
			this.btnPreparebyPump.Click += new System.EventHandler(this.btnPreparefromPump_Click);
			// 
			// btnPreparebyHand
			// 
			this.btnPreparebyHand.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnPreparebyHand.AssociatedLabel = null;
			this.btnPreparebyHand.AssociatedMenuName = null;
            this.btnPreparebyHand.AutoSize = true;
			this.btnPreparebyHand.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Cancel;
			this.btnPreparebyHand.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnPreparebyHand.Location = new System.Drawing.Point(662, 110);
			this.btnPreparebyHand.Name = "btnPreparebyHand";
			this.btnPreparebyHand.Required = false;
			this.btnPreparebyHand.Size = new System.Drawing.Size(102, 23);
			this.btnPreparebyHand.TabIndex = 15;
			this.btnPreparebyHand.Text = "Prepare by &Hand";
			this.btnPreparebyHand.Click += new System.EventHandler(this.btnPreparebyHand_Click);
			// 
			// btnPrintDoseLabels
			// 
			this.btnPrintDoseLabels.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnPrintDoseLabels.AssociatedLabel = null;
			this.btnPrintDoseLabels.AssociatedMenuName = null;
			this.btnPrintDoseLabels.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Cancel;
			this.btnPrintDoseLabels.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnPrintDoseLabels.Location = new System.Drawing.Point(662, 38);
			this.btnPrintDoseLabels.Name = "btnPrintDoseLabels";
			this.btnPrintDoseLabels.Required = false;
			this.btnPrintDoseLabels.Size = new System.Drawing.Size(102, 23);
			this.btnPrintDoseLabels.TabIndex = 13;
			this.btnPrintDoseLabels.Text = "&Dose Labels";
            this.btnPrintDoseLabels.Click += new System.EventHandler(this.btnPrintDoseLabels_Click);
            // 
            // lblNoOfUnits
            // 
            this.lblNoOfUnits.AssociatedLabel = null;
			this.lblNoOfUnits.AutoSize = true;
			this.lblNoOfUnits.IsDataLabel = false;
			this.lblNoOfUnits.Location = new System.Drawing.Point(26, 10);
			this.lblNoOfUnits.Name = "lblNoOfUnits";
			this.lblNoOfUnits.Required = false;
			this.lblNoOfUnits.Size = new System.Drawing.Size(149, 13);
			this.lblNoOfUnits.TabIndex = 4;
			this.lblNoOfUnits.Text = "Number of Units being Added:";
			// 
			// lblTotalAmount
			// 
			this.lblTotalAmount.AssociatedLabel = null;
			this.lblTotalAmount.AutoSize = true;
			this.lblTotalAmount.IsDataLabel = false;
			this.lblTotalAmount.Location = new System.Drawing.Point(26, 36);
			this.lblTotalAmount.Name = "lblTotalAmount";
			this.lblTotalAmount.Required = false;
			this.lblTotalAmount.Size = new System.Drawing.Size(113, 13);
			this.lblTotalAmount.TabIndex = 5;
			this.lblTotalAmount.Text = "Total Amount per Unit:";
			// 
			// lblTotalAdded
			// 
			this.lblTotalAdded.AssociatedLabel = null;
			this.lblTotalAdded.AutoSize = true;
			this.lblTotalAdded.IsDataLabel = false;
			this.lblTotalAdded.Location = new System.Drawing.Point(26, 61);
			this.lblTotalAdded.Name = "lblTotalAdded";
			this.lblTotalAdded.Required = false;
			this.lblTotalAdded.Size = new System.Drawing.Size(149, 13);
			this.lblTotalAdded.TabIndex = 6;
			this.lblTotalAdded.Text = "Total Added to Unit Inventory:";
			// 
			// lblAssignPatient
			// 
			this.lblAssignPatient.AssociatedLabel = null;
			this.lblAssignPatient.AutoSize = true;
			this.lblAssignPatient.IsDataLabel = false;
			this.lblAssignPatient.Location = new System.Drawing.Point(26, 86);
			this.lblAssignPatient.Name = "lblAssignPatient";
			this.lblAssignPatient.Required = false;
			this.lblAssignPatient.Size = new System.Drawing.Size(116, 13);
			this.lblAssignPatient.TabIndex = 17;
			this.lblAssignPatient.Text = "Assign Units to Patient:";
            // 
            // lblExpirationDate
            // 
            this.lblExpirationDate.AssociatedLabel = null;
			this.lblExpirationDate.AutoSize = true;
			this.lblExpirationDate.IsDataLabel = false;
			this.lblExpirationDate.Location = new System.Drawing.Point(26, 115);
			this.lblExpirationDate.Name = "lblExpirationDate";
			this.lblExpirationDate.Required = false;
			this.lblExpirationDate.Size = new System.Drawing.Size(104, 13);
			this.lblExpirationDate.TabIndex = 9;
			this.lblExpirationDate.Text = "Unit Expiration Date:";
			// 
			// txtNoOfUnits
			// 
			this.txtNoOfUnits.AllowNegative = false;
            this.txtNoOfUnits.Anchor = ((AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtNoOfUnits.AssociatedLabel = this.lblNoOfUnits;
			this.txtNoOfUnits.ForceDecimals = false;
			this.txtNoOfUnits.HiddenText = "";
			this.txtNoOfUnits.HideSelection = false;
			this.txtNoOfUnits.IsDirty = false;
			this.txtNoOfUnits.Location = new System.Drawing.Point(196, 7);
			this.txtNoOfUnits.MaxValue = 1000;
			this.txtNoOfUnits.MinValue = 0;
			this.txtNoOfUnits.Name = "txtNoOfUnits";
			this.txtNoOfUnits.NumberOfDecimalDigits = 0;
			this.txtNoOfUnits.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Numeric;
			this.txtNoOfUnits.Required = true;
			this.txtNoOfUnits.ShowCutCopyPasteContextMenu = false;
			this.txtNoOfUnits.Size = new System.Drawing.Size(29, 20);
			this.txtNoOfUnits.TabIndex = 6;
			this.txtNoOfUnits.UnderlineYOffset = 0;
			this.txtNoOfUnits.TextChanged += new System.EventHandler(this.txtNoOfUnits_TextChanged);
			this.txtNoOfUnits.Leave += new System.EventHandler(this.txtNoOfUnits_Leave);
			// 
			// txtTotalamount
			// 
			this.txtTotalamount.AllowNegative = false;
            this.txtTotalamount.Anchor = ((AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtTotalamount.AssociatedLabel = this.lblTotalAmount;
			this.txtTotalamount.ForceDecimals = false;
			this.txtTotalamount.HiddenText = "";
			this.txtTotalamount.HideSelection = false;
			this.txtTotalamount.IsDirty = false;
			this.txtTotalamount.Location = new System.Drawing.Point(196, 33);
			this.txtTotalamount.MaxValue = 999999;
			this.txtTotalamount.MinValue = 0;
			this.txtTotalamount.Name = "txtTotalamount";
			this.txtTotalamount.NumberOfDecimalDigits = 2;
			this.txtTotalamount.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Currency;
			this.txtTotalamount.Required = true;
			this.txtTotalamount.ShowCutCopyPasteContextMenu = false;
			this.txtTotalamount.Size = new System.Drawing.Size(54, 20);
			this.txtTotalamount.TabIndex = 7;
			this.txtTotalamount.UnderlineYOffset = 0;
			this.txtTotalamount.TextChanged += new System.EventHandler(this.txtTotalamount_TextChanged);
			this.txtTotalamount.Leave += new System.EventHandler(this.txtTotalamount_Leave);
			// 
			// lblTotalAddedValue
			// 
			this.lblTotalAddedValue.AssociatedLabel = null;
			this.lblTotalAddedValue.AutoSize = true;
			this.lblTotalAddedValue.IsDataLabel = false;
			this.lblTotalAddedValue.Location = new System.Drawing.Point(196, 61);
			this.lblTotalAddedValue.Name = "lblTotalAddedValue";
			this.lblTotalAddedValue.Required = false;
			this.lblTotalAddedValue.Size = new System.Drawing.Size(28, 13);
			this.lblTotalAddedValue.TabIndex = 12;
			this.lblTotalAddedValue.Text = "XXX";
			// 
			// dteExpirationDate
			// 
			this.dteExpirationDate.AssociatedLabel = this.lblExpirationDate;
			this.dteExpirationDate.BindableValue = new System.DateTime(2005, 1, 15, 0, 0, 0, 0);
			this.dteExpirationDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
			this.dteExpirationDate.DropDownCalendar.Name = "";
			this.dteExpirationDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
			this.dteExpirationDate.DropDownCalendar.TabIndex = 0;
			this.dteExpirationDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Dropdown;
			this.dteExpirationDate.IsDirty = false;
			this.dteExpirationDate.Location = new System.Drawing.Point(196, 109);
			this.dteExpirationDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
			this.dteExpirationDate.Name = "dteExpirationDate";
			this.dteExpirationDate.Nullable = true;
			this.dteExpirationDate.NullButtonText = "Clear";
			this.dteExpirationDate.Required = false;
			this.dteExpirationDate.ShowNullButton = true;
			this.dteExpirationDate.Size = new System.Drawing.Size(104, 20);
			this.dteExpirationDate.TabIndex = 9;
			this.dteExpirationDate.Value = new System.DateTime(2005, 1, 15, 0, 0, 0, 0);
			this.dteExpirationDate.Leave += new System.EventHandler(this.dteExpirationDate_Leave);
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
			containerImage1.Size = PureComponents.NicePanel.ContainerImageSize.Normal;
			containerImage1.Transparency = 50;
			this.pnlDetails.ContainerImage = containerImage1;
			this.pnlDetails.Controls.Add(this.nGroupBox1);
			this.pnlDetails.Controls.Add(this.btnBagLabels);
			this.pnlDetails.Controls.Add(this.nLabel1);
			this.pnlDetails.Controls.Add(this.lblmgs1);
			this.pnlDetails.Controls.Add(this.btnRxLabels);
			this.pnlDetails.Controls.Add(this.cboUnitDoseType);
			this.pnlDetails.Controls.Add(this.lblUnitDoseType);
			this.pnlDetails.Controls.Add(this.dteExpirationDate);
			this.pnlDetails.Controls.Add(this.lblTotalAddedValue);
			this.pnlDetails.Controls.Add(this.txtTotalamount);
			this.pnlDetails.Controls.Add(this.txtNoOfUnits);
			this.pnlDetails.Controls.Add(this.lblExpirationDate);
			this.pnlDetails.Controls.Add(this.lblAssignPatient);
			this.pnlDetails.Controls.Add(this.lblTotalAdded);
			this.pnlDetails.Controls.Add(this.lblTotalAmount);
			this.pnlDetails.Controls.Add(this.lblNoOfUnits);
			this.pnlDetails.Controls.Add(this.btnPrintDoseLabels);
			this.pnlDetails.Controls.Add(this.btnPreparebyHand);
			this.pnlDetails.Controls.Add(this.btnPreparebyPump);
			this.pnlDetails.Controls.Add(this.ctrlSplitInventoryBreakdown);
			this.pnlDetails.Controls.Add(this.txtPatientId);			
			this.pnlDetails.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlDetails.FixedHeight = 0;
			this.pnlDetails.FixedWidth = 0;
			headerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
			headerImage1.Image = null;
            this.pnlDetails.FooterImage = headerImage1;
			this.pnlDetails.FooterText = "PureComponents NicePanel for .NET WinForms V1.0.";
            this.pnlDetails.FooterVisible = false;
            this.pnlDetails.ForeColor = System.Drawing.Color.Black;
			headerImage2.ClipArt = PureComponents.NicePanel.ImageClipArt.Warning;
			headerImage2.Image = null;
			this.pnlDetails.HeaderImage = headerImage2;
			this.pnlDetails.HeaderText = "NPanelBase";
			this.pnlDetails.HeaderVisible = false;
			this.pnlDetails.HeightFactor = 1;
			this.pnlDetails.IsExpanded = true;
			this.pnlDetails.Location = new System.Drawing.Point(8, 222);
			this.pnlDetails.Name = "pnlDetails";
			this.pnlDetails.OriginalFooterVisible = false;
			this.pnlDetails.OriginalHeight = 0;
			this.pnlDetails.Required = false;
			this.pnlDetails.Size = new System.Drawing.Size(768, 223);
			containerStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(162)))), ((int)(((byte)(231)))));
			containerStyle2.BaseColor = System.Drawing.Color.Transparent;
			containerStyle2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
			containerStyle2.BorderStyle = PureComponents.NicePanel.BorderStyle.FixedSingle;
			containerStyle2.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Left;
			containerStyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(117)))), ((int)(((byte)(214)))));
			containerStyle2.FillStyle = PureComponents.NicePanel.FillStyle.Solid;
			containerStyle2.FlashItemBackColor = System.Drawing.Color.Red;
			containerStyle2.FocusItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
			containerStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			containerStyle2.ForeColor = System.Drawing.Color.Black;
			containerStyle2.Shape = PureComponents.NicePanel.Shape.Rectangular;
			panelStyle2.ContainerStyle = containerStyle2;
			panelHeaderStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
			panelHeaderStyle2.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
			panelHeaderStyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
			panelHeaderStyle2.FillStyle = PureComponents.NicePanel.FillStyle.Gradient;
			panelHeaderStyle2.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
			panelHeaderStyle2.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
			panelHeaderStyle2.FlashForeColor = System.Drawing.Color.White;
			panelHeaderStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			panelHeaderStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(198)))), ((int)(((byte)(237)))));
			panelHeaderStyle2.Size = PureComponents.NicePanel.PanelHeaderSize.Normal;
			panelStyle2.FooterStyle = panelHeaderStyle2;
			panelHeaderStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
			panelHeaderStyle3.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
			panelHeaderStyle3.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
			panelHeaderStyle3.FillStyle = PureComponents.NicePanel.FillStyle.Solid;
			panelHeaderStyle3.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
			panelHeaderStyle3.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
			panelHeaderStyle3.FlashForeColor = System.Drawing.Color.White;
			panelHeaderStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			panelHeaderStyle3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(251)))));
			panelHeaderStyle3.Size = PureComponents.NicePanel.PanelHeaderSize.Large;
			panelStyle2.HeaderStyle = panelHeaderStyle3;
			this.pnlDetails.Style = panelStyle2;
			this.pnlDetails.TabIndex = 6;
			this.pnlDetails.Text = "nNicePanel1";
			this.pnlDetails.WidthFactor = 1;
			// 
			// nGroupBox1
			// 
			this.nGroupBox1.AssociatedLabel = null;
			this.nGroupBox1.CanGrowHorizontally = false;
			this.nGroupBox1.CanGrowVertically = false;
			this.nGroupBox1.Controls.Add(this.lblDoseTypeAmt3);
			this.nGroupBox1.Controls.Add(this.lblDoseTypeDesc1);
			this.nGroupBox1.Controls.Add(this.lblDoseTypeDesc3);
			this.nGroupBox1.Controls.Add(this.pbDoseType1);
			this.nGroupBox1.Controls.Add(this.lblDoseTypeDesc2);
			this.nGroupBox1.Controls.Add(this.lblDoseTypeAmt1);
			this.nGroupBox1.Controls.Add(this.pbDoseType2);
			this.nGroupBox1.Controls.Add(this.pbDoseType3);
			this.nGroupBox1.Controls.Add(this.lblDoseTypeAmt2);
			this.nGroupBox1.FixedHeight = 0;
			this.nGroupBox1.FixedWidth = 0;
			this.nGroupBox1.HeightFactor = 1;
			this.nGroupBox1.Location = new System.Drawing.Point(7, 162);
			this.nGroupBox1.Name = "nGroupBox1";
			this.nGroupBox1.Required = false;
			this.nGroupBox1.Size = new System.Drawing.Size(756, 55);
			this.nGroupBox1.TabIndex = 22;
			this.nGroupBox1.TabStop = false;
			this.nGroupBox1.Text = "Open Inventory Levels";
			this.nGroupBox1.WidthFactor = 1;
			// 
			// lblDoseTypeAmt3
			// 
			this.lblDoseTypeAmt3.AssociatedLabel = null;
			this.lblDoseTypeAmt3.AutoSize = true;
            this.lblDoseTypeAmt3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblDoseTypeAmt3.IsDataLabel = false;
			this.lblDoseTypeAmt3.Location = new System.Drawing.Point(691, 19);
			this.lblDoseTypeAmt3.MaximumSize = new System.Drawing.Size(43, 26);
			this.lblDoseTypeAmt3.Name = "lblDoseTypeAmt3";
			this.lblDoseTypeAmt3.Required = false;
			this.lblDoseTypeAmt3.Size = new System.Drawing.Size(13, 13);
			this.lblDoseTypeAmt3.TabIndex = 30;
			this.lblDoseTypeAmt3.Text = "  ";
			// 
			// lblDoseTypeDesc1
			// 
			this.lblDoseTypeDesc1.AssociatedLabel = null;
			this.lblDoseTypeDesc1.AutoSize = true;
			this.lblDoseTypeDesc1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblDoseTypeDesc1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblDoseTypeDesc1.IsDataLabel = false;
			this.lblDoseTypeDesc1.Location = new System.Drawing.Point(6, 18);
			this.lblDoseTypeDesc1.MaximumSize = new System.Drawing.Size(112, 26);
			this.lblDoseTypeDesc1.Name = "lblDoseTypeDesc1";
			this.lblDoseTypeDesc1.Required = false;
			this.lblDoseTypeDesc1.Size = new System.Drawing.Size(15, 13);
			this.lblDoseTypeDesc1.TabIndex = 25;
			this.lblDoseTypeDesc1.Text = "  ";
			// 
			// lblDoseTypeDesc3
			// 
			this.lblDoseTypeDesc3.AssociatedLabel = null;
			this.lblDoseTypeDesc3.AutoSize = true;
			this.lblDoseTypeDesc3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblDoseTypeDesc3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblDoseTypeDesc3.IsDataLabel = false;
			this.lblDoseTypeDesc3.Location = new System.Drawing.Point(498, 18);
			this.lblDoseTypeDesc3.MaximumSize = new System.Drawing.Size(112, 26);
			this.lblDoseTypeDesc3.Name = "lblDoseTypeDesc3";
			this.lblDoseTypeDesc3.Required = false;
			this.lblDoseTypeDesc3.Size = new System.Drawing.Size(15, 13);
			this.lblDoseTypeDesc3.TabIndex = 27;
			this.lblDoseTypeDesc3.Text = "  ";
			// 
			// pbDoseType1
			// 
			this.pbDoseType1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.pbDoseType1.Location = new System.Drawing.Point(130, 19);
			this.pbDoseType1.Name = "pbDoseType1";
			this.pbDoseType1.Size = new System.Drawing.Size(70, 10);
			this.pbDoseType1.TabIndex = 22;
			// 
			// lblDoseTypeDesc2
			// 
			this.lblDoseTypeDesc2.AssociatedLabel = null;
			this.lblDoseTypeDesc2.AutoSize = true;
			this.lblDoseTypeDesc2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDoseTypeDesc2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblDoseTypeDesc2.IsDataLabel = false;
			this.lblDoseTypeDesc2.Location = new System.Drawing.Point(252, 18);
			this.lblDoseTypeDesc2.MaximumSize = new System.Drawing.Size(112, 26);
			this.lblDoseTypeDesc2.Name = "lblDoseTypeDesc2";
			this.lblDoseTypeDesc2.Required = false;
			this.lblDoseTypeDesc2.Size = new System.Drawing.Size(15, 13);
			this.lblDoseTypeDesc2.TabIndex = 26;
			this.lblDoseTypeDesc2.Text = "  ";
			// 
			// lblDoseTypeAmt1
			// 
			this.lblDoseTypeAmt1.AssociatedLabel = null;
			this.lblDoseTypeAmt1.AutoSize = true;
            this.lblDoseTypeAmt1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblDoseTypeAmt1.IsDataLabel = false;
			this.lblDoseTypeAmt1.Location = new System.Drawing.Point(206, 18);
			this.lblDoseTypeAmt1.MaximumSize = new System.Drawing.Size(43, 26);
			this.lblDoseTypeAmt1.Name = "lblDoseTypeAmt1";
			this.lblDoseTypeAmt1.Required = false;
			this.lblDoseTypeAmt1.Size = new System.Drawing.Size(13, 13);
			this.lblDoseTypeAmt1.TabIndex = 28;
			this.lblDoseTypeAmt1.Text = "  ";
			// 
			// pbDoseType2
			// 
			this.pbDoseType2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.pbDoseType2.Location = new System.Drawing.Point(375, 19);
			this.pbDoseType2.Name = "pbDoseType2";
			this.pbDoseType2.Size = new System.Drawing.Size(70, 10);
			this.pbDoseType2.TabIndex = 23;
			// 
			// pbDoseType3
			// 
			this.pbDoseType3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.pbDoseType3.Location = new System.Drawing.Point(617, 19);
			this.pbDoseType3.Name = "pbDoseType3";
			this.pbDoseType3.Size = new System.Drawing.Size(70, 10);
			this.pbDoseType3.TabIndex = 24;
			// 
			// lblDoseTypeAmt2
			// 
			this.lblDoseTypeAmt2.AssociatedLabel = null;
			this.lblDoseTypeAmt2.AutoSize = true;
            this.lblDoseTypeAmt2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblDoseTypeAmt2.IsDataLabel = false;
			this.lblDoseTypeAmt2.Location = new System.Drawing.Point(451, 19);
			this.lblDoseTypeAmt2.MaximumSize = new System.Drawing.Size(43, 26);
			this.lblDoseTypeAmt2.Name = "lblDoseTypeAmt2";
			this.lblDoseTypeAmt2.Required = false;
			this.lblDoseTypeAmt2.Size = new System.Drawing.Size(13, 13);
			this.lblDoseTypeAmt2.TabIndex = 29;
			this.lblDoseTypeAmt2.Text = "  ";
			// 
			// btnBagLabels
			// 
			this.btnBagLabels.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnBagLabels.AssociatedLabel = null;
			this.btnBagLabels.AssociatedMenuName = null;
			this.btnBagLabels.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Cancel;
			this.btnBagLabels.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnBagLabels.Location = new System.Drawing.Point(662, 12);
			this.btnBagLabels.Name = "btnBagLabels";
			this.btnBagLabels.Required = false;
			this.btnBagLabels.Size = new System.Drawing.Size(102, 23);
			this.btnBagLabels.TabIndex = 12;
			this.btnBagLabels.Text = "&Bag Labels";
			this.btnBagLabels.Click += new System.EventHandler(this.btnBagLabels_Click);
			// 
			// nLabel1
			// 
			this.nLabel1.AssociatedLabel = null;
			this.nLabel1.AutoSize = true;
			this.nLabel1.IsDataLabel = false;
			this.nLabel1.Location = new System.Drawing.Point(271, 61);
			this.nLabel1.Name = "nLabel1";
			this.nLabel1.Required = false;
			this.nLabel1.Size = new System.Drawing.Size(29, 13);
			this.nLabel1.TabIndex = 21;
			this.nLabel1.Text = "mgs.";
			// 
			// lblmgs1
			// 
			this.lblmgs1.AssociatedLabel = null;
			this.lblmgs1.AutoSize = true;
			this.lblmgs1.IsDataLabel = false;
			this.lblmgs1.Location = new System.Drawing.Point(272, 37);
			this.lblmgs1.Name = "lblmgs1";
			this.lblmgs1.Required = false;
			this.lblmgs1.Size = new System.Drawing.Size(29, 13);
			this.lblmgs1.TabIndex = 20;
			this.lblmgs1.Text = "mgs.";
			// 
			// btnRxLabels
			// 
			this.btnRxLabels.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnRxLabels.AssociatedLabel = null;
			this.btnRxLabels.AssociatedMenuName = null;
			this.btnRxLabels.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Cancel;
			this.btnRxLabels.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnRxLabels.Location = new System.Drawing.Point(662, 12);
			this.btnRxLabels.Name = "btnRxLabels";
			this.btnRxLabels.Required = false;
			this.btnRxLabels.Size = new System.Drawing.Size(102, 23);
			this.btnRxLabels.TabIndex = 12;
			this.btnRxLabels.Text = "&Rx Labels";
			this.btnRxLabels.Click += new System.EventHandler(this.btnRxLabels_Click);
			// 
			// cboUnitDoseType
			// 
			this.cboUnitDoseType.AssociatedLabel = null;
			this.cboUnitDoseType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboUnitDoseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboUnitDoseType.FormattingEnabled = true;
			this.cboUnitDoseType.IsDirty = false;
			this.cboUnitDoseType.Location = new System.Drawing.Point(196, 138);
			this.cboUnitDoseType.Name = "cboUnitDoseType";
			this.cboUnitDoseType.Required = false;
			this.cboUnitDoseType.Size = new System.Drawing.Size(144, 21);
			this.cboUnitDoseType.TabIndex = 10;
			this.cboUnitDoseType.Leave += new System.EventHandler(this.cboUnitDoseType_Leave);
			// 
			// lblUnitDoseType
			// 
			this.lblUnitDoseType.AssociatedLabel = null;
			this.lblUnitDoseType.AutoSize = true;
			this.lblUnitDoseType.IsDataLabel = false;
			this.lblUnitDoseType.Location = new System.Drawing.Point(26, 141);
			this.lblUnitDoseType.Name = "lblUnitDoseType";
			this.lblUnitDoseType.Required = false;
			this.lblUnitDoseType.Size = new System.Drawing.Size(84, 13);
			this.lblUnitDoseType.TabIndex = 18;
			this.lblUnitDoseType.Text = "Unit Dose Type:";
			// 
			// pnlGrid
			// 
            this.pnlGrid.Anchor = ((AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.pnlGrid.AssociatedLabel = null;
			this.pnlGrid.BackColor = System.Drawing.Color.Transparent;
			this.pnlGrid.CanGrowHorizontally = false;
			this.pnlGrid.CanGrowVertically = false;
			this.pnlGrid.Controls.Add(this.grdDailyPour);
			this.pnlGrid.FixedHeight = 0;
            this.pnlGrid.FixedWidth = 0;
            this.pnlGrid.HeightFactor = 1;
			this.pnlGrid.Location = new System.Drawing.Point(8, 87);
			this.pnlGrid.Name = "pnlGrid";
			this.pnlGrid.Padding = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.pnlGrid.Required = false;
			this.pnlGrid.Size = new System.Drawing.Size(768, 110);
			this.pnlGrid.TabIndex = 30;
			this.pnlGrid.WidthFactor = 1;
			// 
			// grdDailyPour
			// 
			this.grdDailyPour.AllowCellNavigation = false;
			this.grdDailyPour.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdDailyPour.DataRowTemplate = this.dataRowTemplate2;
			this.grdDailyPour.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdDailyPour.FixedColumnSplitter.Visible = false;
			this.grdDailyPour.FixedHeaderRows.Add(this.groupByRow1);
			this.grdDailyPour.FixedHeaderRows.Add(this.columnManagerRow2);
			this.grdDailyPour.Location = new System.Drawing.Point(0, 0);
			this.grdDailyPour.Name = "grdDailyPour";
			this.grdDailyPour.ReadOnly = true;
			this.grdDailyPour.RowSelectorPane.Visible = false;
			this.grdDailyPour.SelectionBackColor = System.Drawing.Color.SteelBlue;
			this.grdDailyPour.SelectionMode = System.Windows.Forms.SelectionMode.One;
			this.grdDailyPour.Size = new System.Drawing.Size(768, 102);
			this.grdDailyPour.TabIndex = 7;
			this.grdDailyPour.UIStyle = Xceed.UI.UIStyle.ExplorerBar;			
			this.grdDailyPour.Sorted += new System.EventHandler(this.grdDailyPour_Sorted);
			this.grdDailyPour.DataRowsChanged += new System.EventHandler(this.grdDailyPour_DataRowsChanged);
			this.grdDailyPour.KeyUp += new System.Windows.Forms.KeyEventHandler(this.grdDailyPour_KeyUp);
			this.grdDailyPour.MouseClick += new System.Windows.Forms.MouseEventHandler(this.grdDailyPour_MouseClick);
			// 
			// pnlTotals
			// 
			this.pnlTotals.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.pnlTotals.AssociatedLabel = null;
			this.pnlTotals.BackColor = System.Drawing.Color.Transparent;
			this.pnlTotals.CanGrowHorizontally = false;
			this.pnlTotals.CanGrowVertically = false;
			this.pnlTotals.Controls.Add(this.lblTotals);
			this.pnlTotals.FixedHeight = 0;
			this.pnlTotals.FixedWidth = 0;
			this.pnlTotals.HeightFactor = 1;
			this.pnlTotals.Location = new System.Drawing.Point(8, 195);
			this.pnlTotals.Name = "pnlTotals";
			this.pnlTotals.Required = false;
			this.pnlTotals.Size = new System.Drawing.Size(768, 21);
			this.pnlTotals.TabIndex = 31;
			this.pnlTotals.WidthFactor = 1;
			// 
			// lblTotals
			// 
			this.lblTotals.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblTotals.AssociatedLabel = null;
			this.lblTotals.AutoSize = true;
			this.lblTotals.IsDataLabel = false;
			this.lblTotals.Location = new System.Drawing.Point(732, 3);
			this.lblTotals.Name = "lblTotals";
			this.lblTotals.Required = false;
			this.lblTotals.Size = new System.Drawing.Size(36, 13);
			this.lblTotals.TabIndex = 5;
			this.lblTotals.Text = "Totals";
			// 
			// PrepareDailyPour
			// 
			this.Name = "PrepareDailyPour";
			this.pnlMain.ResumeLayout(false);
			this.pnlTop.ResumeLayout(false);
			this.pnlTop.PerformLayout();
			this.pnlBottom.ResumeLayout(false);
			this.pnlBottom.PerformLayout();
			this.pnlSelection.ResumeLayout(false);
			this.grpDateSelection.ResumeLayout(false);
			this.grpDateSelection.PerformLayout();
			this.pnlDetails.ResumeLayout(false);
			this.pnlDetails.PerformLayout();
			this.nGroupBox1.ResumeLayout(false);
			this.nGroupBox1.PerformLayout();
			this.pnlGrid.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdDailyPour)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).EndInit();
			this.pnlTotals.ResumeLayout(false);
			this.pnlTotals.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
