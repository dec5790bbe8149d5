namespace Solsalio.Client
{
    public partial class InventoryAddUnitsFromBulk : MethCenteredSDIChildDoc, ISolsalioForm
    {
        private Tortara.Framework.Controls.NPanel pnlTop;
        private Tortara.Framework.Controls.NStandardCombo cboUnitInventoryType;
        private Tortara.Framework.Controls.NLabel lblUnitType;
        private Tortara.Framework.Controls.NPanel pnlBottom;
        private Tortara.Framework.Controls.NLabel lblRequired;
        private Tortara.Framework.Controls.NButton btnSave;
        private Tortara.Framework.Controls.NButton btnClose;
        private Tortara.Framework.Controls.NPanel pnlGrid;
        private Tortara.Framework.Controls.NGrid grdDetails;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Xceed.Grid.GroupByRow groupByRow1;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private Tortara.Framework.Controls.NNicePanel pnlDetails;
        private Xceed.Grid.TextRow rowHeader;
        private Tortara.Framework.Controls.NButton btnInventoryLabels;
        private Tortara.Framework.Controls.NButton btnAddbyHand;
        private Tortara.Framework.Controls.NButton btnAddfromPump;
        private Solsalio.Controls.SplitInventoryBreakdownCtrl ctrlSplitInventoryBreakdown;
        private Tortara.Framework.Controls.NLabel lblNoOfUnits;
        private Tortara.Framework.Controls.NNumericTextBox txtNoOfUnits;
        private Tortara.Framework.Controls.NLabel lblExpirationDate;
        private Tortara.Framework.Controls.NLabel lblIncludeRxNumber;
        private Tortara.Framework.Controls.NLabel lblAssignPatient;
        private Tortara.Framework.Controls.NLabel lblTotalAdded;
        private Tortara.Framework.Controls.NLabel lblTotalAmount;
        private Tortara.Framework.Controls.NNumericTextBox txtTotalamount;
        private Tortara.Framework.Controls.NLabel lblTotalAddedValue;
        private Tortara.Framework.Controls.NCheckBox chkInclueRxNumber;
        private Tortara.Framework.Controls.NSimpleTextBox txtPatientId;
        private Tortara.Framework.WebAPI.Core.Shared.Structures.ColumnInfo[] columnInfo;
        private bool bLoading;
        private int gridColumnsCount;
        private Tortara.Framework.Controls.NButton btnSearchPatient;
        private Tortara.Framework.Controls.NJanusCalendar dteExpirationDate;
        private Tortara.Framework.WebAPI.Inventory.Shared.BulkBottleInfoCollection bcCollection;
        private Tortara.Framework.WebAPI.Inventory.Shared.SplitInventory moSplitInventory;
        private Tortara.Framework.WebAPI.Pharmacy.Shared.SingleDoseCollection moSingleDoseCollection;
        private bool mbNeedPrimarySplitBulkBottle;
        private bool mbNeedSecondarySplitBulkBottle;
        private bool mbNeedThirdSplitBulkBottle;
        private long mlPrimarySplitBottleId;
        private long mlSecondarySplitBottleId;
        private long mlThirdSplitBottleId;
        private int miPatientID;
        private Tortara.Framework.WebAPI.Inventory.Shared.InventoryDispense oInventoryDispense;
        private Solsalio.Common.MethEnumerators.LabelOptions meLabelOptions;
        private LabelPrinter moLabelPrinter;
        private Tortara.Framework.Common.CodeTable ctCodeTables;
        private int miDoseType1;
        private int miDrugType1;
        private int miDoseType2;
        private System.ComponentModel.IContainer components = null;
        private int miDrugType2;
        private Tortara.Framework.Controls.NStandardCombo cboSiteFilter;
        private Tortara.Framework.Controls.NLabel lblSite;
        private Tortara.Framework.Controls.NStandardCombo cboDoseType;
        private Tortara.Framework.Controls.NLabel lblTopDoseType;
        private Tortara.Framework.Controls.NStandardCombo cboDrugType;
        private Tortara.Framework.Controls.NLabel lblTopDrugType;

        #region Windows Form Designer generated code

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
            pnlTop = new Tortara.Framework.Controls.NPanel();
            cboSiteFilter = new Tortara.Framework.Controls.NStandardCombo();
            lblSite = new Tortara.Framework.Controls.NLabel();
            cboDoseType = new Tortara.Framework.Controls.NStandardCombo();
            lblTopDoseType = new Tortara.Framework.Controls.NLabel();
            cboDrugType = new Tortara.Framework.Controls.NStandardCombo();
            lblTopDrugType = new Tortara.Framework.Controls.NLabel();
            cboUnitInventoryType = new Tortara.Framework.Controls.NStandardCombo();
            lblUnitType = new Tortara.Framework.Controls.NLabel();
            pnlBottom = new Tortara.Framework.Controls.NPanel();
            lblRequired = new Tortara.Framework.Controls.NLabel();
            btnSave = new Tortara.Framework.Controls.NButton();
            btnClose = new Tortara.Framework.Controls.NButton();
            pnlDetails = new Tortara.Framework.Controls.NNicePanel();
            dteExpirationDate = new Tortara.Framework.Controls.NJanusCalendar();
            chkInclueRxNumber = new Tortara.Framework.Controls.NCheckBox();
            lblTotalAddedValue = new Tortara.Framework.Controls.NLabel();
            txtTotalamount = new Tortara.Framework.Controls.NNumericTextBox();
            lblTotalAmount = new Tortara.Framework.Controls.NLabel();
            txtNoOfUnits = new Tortara.Framework.Controls.NNumericTextBox();
            lblNoOfUnits = new Tortara.Framework.Controls.NLabel();
            lblExpirationDate = new Tortara.Framework.Controls.NLabel();
            lblIncludeRxNumber = new Tortara.Framework.Controls.NLabel();
            lblAssignPatient = new Tortara.Framework.Controls.NLabel();
            lblTotalAdded = new Tortara.Framework.Controls.NLabel();
            btnInventoryLabels = new Tortara.Framework.Controls.NButton();
            btnAddbyHand = new Tortara.Framework.Controls.NButton();
            btnAddfromPump = new Tortara.Framework.Controls.NButton();
            ctrlSplitInventoryBreakdown = new Solsalio.Controls.SplitInventoryBreakdownCtrl();
            btnSearchPatient = new Tortara.Framework.Controls.NButton();
            txtPatientId = new Tortara.Framework.Controls.NSimpleTextBox();
            pnlGrid = new Tortara.Framework.Controls.NPanel();
            grdDetails = new Tortara.Framework.Controls.NGrid();
            dataRowTemplate1 = new Xceed.Grid.DataRow();
            rowHeader = new Xceed.Grid.TextRow();
            groupByRow1 = new Xceed.Grid.GroupByRow();
            columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            pnlMain.SuspendLayout();
            pnlTop.SuspendLayout();
            pnlBottom.SuspendLayout();
            pnlDetails.SuspendLayout();
            pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)grdDetails).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dataRowTemplate1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)columnManagerRow1).BeginInit();
            SuspendLayout();
            // 
            // pnlMain
            // 
            pnlMain.Controls.Add(pnlGrid);
            pnlMain.Controls.Add(pnlDetails);
            pnlMain.Controls.Add(pnlBottom);
            pnlMain.Controls.Add(pnlTop);
            pnlMain.Padding = new System.Windows.Forms.Padding(5);
            // 
            // pnlTop
            // 
            pnlTop.AssociatedLabel = null;
            pnlTop.BackColor = System.Drawing.Color.Transparent;
            pnlTop.CanGrowHorizontally = false;
            pnlTop.CanGrowVertically = false;
            pnlTop.Controls.Add(cboSiteFilter);
            pnlTop.Controls.Add(lblSite);
            pnlTop.Controls.Add(cboDoseType);
            pnlTop.Controls.Add(lblTopDoseType);
            pnlTop.Controls.Add(cboDrugType);
            pnlTop.Controls.Add(lblTopDrugType);
            pnlTop.Controls.Add(cboUnitInventoryType);
            pnlTop.Controls.Add(lblUnitType);
            pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            pnlTop.FixedHeight = 0D;
            pnlTop.FixedWidth = 0D;
            pnlTop.HeightFactor = 1D;
            pnlTop.Location = new System.Drawing.Point(5, 5);
            pnlTop.Name = "pnlTop";
            pnlTop.Required = false;
            pnlTop.Size = new System.Drawing.Size(774, 30);
            pnlTop.TabIndex = 0;
            pnlTop.WidthFactor = 1D;
            // 
            // cboSiteFilter
            // 
            cboSiteFilter.AssociatedLabel = null;
            cboSiteFilter.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cboSiteFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboSiteFilter.FormattingEnabled = true;
            cboSiteFilter.IsDirty = false;
            cboSiteFilter.Location = new System.Drawing.Point(29, 3);
            cboSiteFilter.Name = "cboSiteFilter";
            cboSiteFilter.Required = false;
            cboSiteFilter.Size = new System.Drawing.Size(245, 21);
            cboSiteFilter.TabIndex = 8;
            cboSiteFilter.SelectedIndexChanged += this.RetrieveBottles;
            // 
            // lblSite
            // 
            lblSite.AssociatedLabel = null;
            lblSite.AutoSize = true;
            lblSite.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            lblSite.IsDataLabel = false;
            lblSite.Location = new System.Drawing.Point(2, 6);
            lblSite.Name = "lblSite";
            lblSite.Required = false;
            lblSite.Size = new System.Drawing.Size(28, 13);
            lblSite.TabIndex = 7;
            lblSite.Text = "Site:";
            // 
            // cboDoseType
            // 
            cboDoseType.AssociatedLabel = null;
            cboDoseType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cboDoseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboDoseType.FormattingEnabled = true;
            cboDoseType.IsDirty = false;
            cboDoseType.Location = new System.Drawing.Point(607, 3);
            cboDoseType.Name = "cboDoseType";
            cboDoseType.Required = false;
            cboDoseType.Size = new System.Drawing.Size(155, 21);
            cboDoseType.TabIndex = 3;
            cboDoseType.SelectedValueChanged += this.RetrieveBottles;
            // 
            // lblTopDoseType
            // 
            lblTopDoseType.AssociatedLabel = null;
            lblTopDoseType.IsDataLabel = false;
            lblTopDoseType.Location = new System.Drawing.Point(528, 6);
            lblTopDoseType.Name = "lblTopDoseType";
            lblTopDoseType.Required = false;
            lblTopDoseType.Size = new System.Drawing.Size(64, 13);
            lblTopDoseType.TabIndex = 4;
            lblTopDoseType.Text = "Dose Type:";
            // 
            // cboDrugType
            // 
            cboDrugType.AssociatedLabel = null;
            cboDrugType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cboDrugType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboDrugType.FormattingEnabled = true;
            cboDrugType.IsDirty = false;
            cboDrugType.Location = new System.Drawing.Point(346, 3);
            cboDrugType.Name = "cboDrugType";
            cboDrugType.Required = false;
            cboDrugType.Size = new System.Drawing.Size(155, 21);
            cboDrugType.TabIndex = 2;
            cboDrugType.SelectedValueChanged += this.RetrieveBottles;
            // 
            // lblTopDrugType
            // 
            lblTopDrugType.AssociatedLabel = null;
            lblTopDrugType.IsDataLabel = false;
            lblTopDrugType.Location = new System.Drawing.Point(276, 6);
            lblTopDrugType.Name = "lblTopDrugType";
            lblTopDrugType.Required = false;
            lblTopDrugType.Size = new System.Drawing.Size(64, 13);
            lblTopDrugType.TabIndex = 2;
            lblTopDrugType.Text = "Drug Type:";
            // 
            // cboUnitInventoryType
            // 
            cboUnitInventoryType.AssociatedLabel = null;
            cboUnitInventoryType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cboUnitInventoryType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboUnitInventoryType.Enabled = false;
            cboUnitInventoryType.FormattingEnabled = true;
            cboUnitInventoryType.IsDirty = false;
            cboUnitInventoryType.Location = new System.Drawing.Point(80, 2);
            cboUnitInventoryType.Name = "cboUnitInventoryType";
            cboUnitInventoryType.Required = false;
            cboUnitInventoryType.Size = new System.Drawing.Size(144, 21);
            cboUnitInventoryType.TabIndex = 1;
            cboUnitInventoryType.Visible = false;
            cboUnitInventoryType.SelectedValueChanged += this.RetrieveBottles;
            // 
            // lblUnitType
            // 
            lblUnitType.AssociatedLabel = null;
            lblUnitType.IsDataLabel = false;
            lblUnitType.Location = new System.Drawing.Point(8, 5);
            lblUnitType.Name = "lblUnitType";
            lblUnitType.Required = false;
            lblUnitType.Size = new System.Drawing.Size(64, 13);
            lblUnitType.TabIndex = 0;
            lblUnitType.Text = "Select Unit:";
            lblUnitType.Visible = false;
            // 
            // pnlBottom
            // 
            pnlBottom.AssociatedLabel = null;
            pnlBottom.BackColor = System.Drawing.Color.Transparent;
            pnlBottom.CanGrowHorizontally = false;
            pnlBottom.CanGrowVertically = false;
            pnlBottom.Controls.Add(lblRequired);
            pnlBottom.Controls.Add(btnSave);
            pnlBottom.Controls.Add(btnClose);
            pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            pnlBottom.FixedHeight = 0D;
            pnlBottom.FixedWidth = 0D;
            pnlBottom.HeightFactor = 1D;
            pnlBottom.Location = new System.Drawing.Point(5, 448);
            pnlBottom.Name = "pnlBottom";
            pnlBottom.Required = false;
            pnlBottom.Size = new System.Drawing.Size(774, 37);
            pnlBottom.TabIndex = 17;
            pnlBottom.WidthFactor = 1D;
            // 
            // lblRequired
            // 
            lblRequired.AssociatedLabel = null;
            lblRequired.AutoSize = true;
            lblRequired.ForeColor = System.Drawing.Color.Firebrick;
            lblRequired.IsDataLabel = false;
            lblRequired.Location = new System.Drawing.Point(3, 11);
            lblRequired.Name = "lblRequired";
            lblRequired.Required = false;
            lblRequired.Size = new System.Drawing.Size(57, 13);
            lblRequired.TabIndex = 54;
            lblRequired.Text = "* Required";
            lblRequired.Visible = false;
            // 
            // btnSave
            // 
            btnSave.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnSave.AssociatedLabel = null;
            btnSave.AssociatedMenuName = null;
            btnSave.BackColor = System.Drawing.Color.Transparent;
            btnSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Save;
            btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnSave.Location = new System.Drawing.Point(618, 6);
            btnSave.Name = "btnSave";
            btnSave.Required = false;
            btnSave.Size = new System.Drawing.Size(75, 23);
            btnSave.TabIndex = 18;
            btnSave.Text = "&Save";
            btnSave.UseVisualStyleBackColor = false;
            btnSave.Visible = false;
            // 
            // btnClose
            // 
            btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnClose.AssociatedLabel = null;
            btnClose.AssociatedMenuName = null;
            btnClose.BackColor = System.Drawing.Color.Transparent;
            btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Close;
            btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnClose.Location = new System.Drawing.Point(699, 6);
            btnClose.Name = "btnClose";
            btnClose.Required = false;
            btnClose.Size = new System.Drawing.Size(75, 23);
            btnClose.TabIndex = 19;
            btnClose.Text = "&Close";
            btnClose.UseVisualStyleBackColor = false;
            btnClose.Click += btnClose_Click;
            // 
            // pnlDetails
            // 
            pnlDetails.AssociatedLabel = null;
            pnlDetails.BackColor = System.Drawing.Color.Transparent;
            pnlDetails.CanGrowHorizontally = false;
            pnlDetails.CanGrowVertically = false;
            containerImage1.Alignment = System.Drawing.ContentAlignment.BottomRight;
            containerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            containerImage1.Image = null;
            containerImage1.Size = PureComponents.NicePanel.ContainerImageSize.Small;
            containerImage1.Transparency = 50;
            pnlDetails.ContainerImage = containerImage1;
            pnlDetails.Controls.Add(dteExpirationDate);
            pnlDetails.Controls.Add(chkInclueRxNumber);
            pnlDetails.Controls.Add(lblTotalAddedValue);
            pnlDetails.Controls.Add(txtTotalamount);
            pnlDetails.Controls.Add(txtNoOfUnits);
            pnlDetails.Controls.Add(lblExpirationDate);
            pnlDetails.Controls.Add(lblIncludeRxNumber);
            pnlDetails.Controls.Add(lblAssignPatient);
            pnlDetails.Controls.Add(lblTotalAdded);
            pnlDetails.Controls.Add(lblTotalAmount);
            pnlDetails.Controls.Add(lblNoOfUnits);
            pnlDetails.Controls.Add(btnInventoryLabels);
            pnlDetails.Controls.Add(btnAddbyHand);
            pnlDetails.Controls.Add(btnAddfromPump);
            pnlDetails.Controls.Add(ctrlSplitInventoryBreakdown);
            pnlDetails.Controls.Add(btnSearchPatient);
            pnlDetails.Controls.Add(txtPatientId);
            pnlDetails.Dock = System.Windows.Forms.DockStyle.Bottom;
            pnlDetails.FixedHeight = 0D;
            pnlDetails.FixedWidth = 0D;
            headerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            headerImage1.Image = null;
            pnlDetails.FooterImage = headerImage1;
            pnlDetails.FooterText = "PureComponents NicePanel for .NET WinForms V1.0.";
            pnlDetails.FooterVisible = false;
            pnlDetails.ForeColor = System.Drawing.Color.Black;
            headerImage2.ClipArt = PureComponents.NicePanel.ImageClipArt.FormLoader;
            headerImage2.Image = null;
            pnlDetails.HeaderImage = headerImage2;
            pnlDetails.HeaderText = "NPanelBase";
            pnlDetails.HeaderVisible = false;
            pnlDetails.HeightFactor = 1D;
            pnlDetails.IsExpanded = true;
            pnlDetails.Location = new System.Drawing.Point(5, 266);
            pnlDetails.Name = "pnlDetails";
            pnlDetails.OriginalFooterVisible = false;
            pnlDetails.OriginalHeight = 0;
            pnlDetails.Required = false;
            pnlDetails.Size = new System.Drawing.Size(774, 182);
            containerStyle1.BackColor = System.Drawing.Color.FromArgb(123, 162, 231);
            containerStyle1.BaseColor = System.Drawing.Color.Transparent;
            containerStyle1.BorderColor = System.Drawing.Color.FromArgb(1, 45, 150);
            containerStyle1.BorderStyle = PureComponents.NicePanel.BorderStyle.Flat;
            containerStyle1.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Left;
            containerStyle1.FadeColor = System.Drawing.Color.FromArgb(99, 117, 214);
            containerStyle1.FillStyle = PureComponents.NicePanel.FillStyle.SemiSolid;
            containerStyle1.FlashItemBackColor = System.Drawing.Color.Red;
            containerStyle1.FocusItemBackColor = System.Drawing.Color.FromArgb(255, 255, 128);
            containerStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            containerStyle1.ForeColor = System.Drawing.Color.Black;
            containerStyle1.Shape = PureComponents.NicePanel.Shape.FourSided;
            panelStyle1.ContainerStyle = containerStyle1;
            panelHeaderStyle1.BackColor = System.Drawing.Color.FromArgb(9, 42, 127);
            panelHeaderStyle1.ButtonColor = System.Drawing.Color.FromArgb(172, 191, 227);
            panelHeaderStyle1.FadeColor = System.Drawing.Color.FromArgb(102, 145, 215);
            panelHeaderStyle1.FillStyle = PureComponents.NicePanel.FillStyle.FullPaint;
            panelHeaderStyle1.FlashBackColor = System.Drawing.Color.FromArgb(243, 122, 1);
            panelHeaderStyle1.FlashFadeColor = System.Drawing.Color.FromArgb(255, 215, 159);
            panelHeaderStyle1.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            panelHeaderStyle1.ForeColor = System.Drawing.Color.FromArgb(169, 198, 237);
            panelHeaderStyle1.Size = PureComponents.NicePanel.PanelHeaderSize.Small;
            panelStyle1.FooterStyle = panelHeaderStyle1;
            panelHeaderStyle2.BackColor = System.Drawing.Color.FromArgb(102, 145, 215);
            panelHeaderStyle2.ButtonColor = System.Drawing.Color.FromArgb(172, 191, 227);
            panelHeaderStyle2.FadeColor = System.Drawing.Color.FromArgb(9, 42, 127);
            panelHeaderStyle2.FillStyle = PureComponents.NicePanel.FillStyle.SemiSolid;
            panelHeaderStyle2.FlashBackColor = System.Drawing.Color.FromArgb(243, 122, 1);
            panelHeaderStyle2.FlashFadeColor = System.Drawing.Color.FromArgb(255, 215, 159);
            panelHeaderStyle2.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            panelHeaderStyle2.ForeColor = System.Drawing.Color.FromArgb(215, 230, 251);
            panelHeaderStyle2.Size = PureComponents.NicePanel.PanelHeaderSize.Medium;
            panelStyle1.HeaderStyle = panelHeaderStyle2;
            pnlDetails.Style = panelStyle1;
            pnlDetails.TabIndex = 6;
            pnlDetails.Text = "nNicePanel1";
            pnlDetails.WidthFactor = 1D;
            // 
            // dteExpirationDate
            // 
            dteExpirationDate.AssociatedLabel = lblExpirationDate;
            dteExpirationDate.BindableValue = new System.DateTime(2006, 7, 28, 0, 0, 0, 0);
            dteExpirationDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            dteExpirationDate.DropDownCalendar.Name = "";
            dteExpirationDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            dteExpirationDate.DropDownCalendar.TabIndex = 0;
            dteExpirationDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDownCalendar;
            dteExpirationDate.IsDirty = false;
            dteExpirationDate.Location = new System.Drawing.Point(229, 152);
            dteExpirationDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            dteExpirationDate.Name = "dteExpirationDate";
            dteExpirationDate.Nullable = true;
            dteExpirationDate.NullButtonText = "Clear";
            dteExpirationDate.Required = true;
            dteExpirationDate.ShowNullButton = true;
            dteExpirationDate.Size = new System.Drawing.Size(104, 20);
            dteExpirationDate.TabIndex = 12;
            dteExpirationDate.Value = new System.DateTime(2006, 7, 28, 0, 0, 0, 0);
            // 
            // chkInclueRxNumber
            // 
            chkInclueRxNumber.AssociatedLabel = null;
            chkInclueRxNumber.AutoSize = true;
            chkInclueRxNumber.IsDirty = false;
            chkInclueRxNumber.Location = new System.Drawing.Point(229, 125);
            chkInclueRxNumber.Name = "chkInclueRxNumber";
            chkInclueRxNumber.Required = false;
            chkInclueRxNumber.Size = new System.Drawing.Size(15, 14);
            chkInclueRxNumber.TabIndex = 11;
            // 
            // lblTotalAddedValue
            // 
            lblTotalAddedValue.AssociatedLabel = null;
            lblTotalAddedValue.AutoSize = true;
            lblTotalAddedValue.IsDataLabel = false;
            lblTotalAddedValue.Location = new System.Drawing.Point(228, 66);
            lblTotalAddedValue.Name = "lblTotalAddedValue";
            lblTotalAddedValue.Required = false;
            lblTotalAddedValue.Size = new System.Drawing.Size(28, 13);
            lblTotalAddedValue.TabIndex = 12;
            lblTotalAddedValue.Text = "XXX";
            // 
            // txtTotalamount
            // 
            txtTotalamount.AllowNegative = false;
            txtTotalamount.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtTotalamount.AssociatedLabel = lblTotalAmount;
            txtTotalamount.ForceDecimals = false;
            txtTotalamount.HiddenText = "";
            txtTotalamount.IsDirty = false;
            txtTotalamount.Location = new System.Drawing.Point(229, 37);
            txtTotalamount.MaxValue = 999999D;
            txtTotalamount.MinValue = 0D;
            txtTotalamount.Name = "txtTotalamount";
            txtTotalamount.NumberOfDecimalDigits = 2;
            txtTotalamount.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.MixedNumber;
            txtTotalamount.Required = true;
            txtTotalamount.ShowCutCopyPasteContextMenu = false;
            txtTotalamount.Size = new System.Drawing.Size(58, 19);
            txtTotalamount.TabIndex = 8;
            txtTotalamount.UnderlineYOffset = 0;
            txtTotalamount.TextChanged += txtTotalamount_TextChanged;
            // 
            // lblTotalAmount
            // 
            lblTotalAmount.AssociatedLabel = null;
            lblTotalAmount.AutoSize = true;
            lblTotalAmount.IsDataLabel = false;
            lblTotalAmount.Location = new System.Drawing.Point(66, 40);
            lblTotalAmount.Name = "lblTotalAmount";
            lblTotalAmount.Required = false;
            lblTotalAmount.Size = new System.Drawing.Size(113, 13);
            lblTotalAmount.TabIndex = 5;
            lblTotalAmount.Text = "Total Amount per Unit:";
            // 
            // txtNoOfUnits
            // 
            txtNoOfUnits.AllowNegative = false;
            txtNoOfUnits.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtNoOfUnits.AssociatedLabel = lblNoOfUnits;
            txtNoOfUnits.ForceDecimals = false;
            txtNoOfUnits.HiddenText = "";
            txtNoOfUnits.IsDirty = false;
            txtNoOfUnits.Location = new System.Drawing.Point(229, 8);
            txtNoOfUnits.MaxValue = 1000D;
            txtNoOfUnits.MinValue = 0D;
            txtNoOfUnits.Name = "txtNoOfUnits";
            txtNoOfUnits.NumberOfDecimalDigits = 0;
            txtNoOfUnits.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Integer;
            txtNoOfUnits.Required = true;
            txtNoOfUnits.ShowCutCopyPasteContextMenu = false;
            txtNoOfUnits.Size = new System.Drawing.Size(33, 19);
            txtNoOfUnits.TabIndex = 7;
            txtNoOfUnits.UnderlineYOffset = 0;
            txtNoOfUnits.TextChanged += txtNoOfUnits_TextChanged;
            // 
            // lblNoOfUnits
            // 
            lblNoOfUnits.AssociatedLabel = null;
            lblNoOfUnits.AutoSize = true;
            lblNoOfUnits.IsDataLabel = false;
            lblNoOfUnits.Location = new System.Drawing.Point(66, 11);
            lblNoOfUnits.Name = "lblNoOfUnits";
            lblNoOfUnits.Required = false;
            lblNoOfUnits.Size = new System.Drawing.Size(149, 13);
            lblNoOfUnits.TabIndex = 4;
            lblNoOfUnits.Text = "Number of Units being Added:";
            // 
            // lblExpirationDate
            // 
            lblExpirationDate.AssociatedLabel = null;
            lblExpirationDate.AutoSize = true;
            lblExpirationDate.IsDataLabel = false;
            lblExpirationDate.Location = new System.Drawing.Point(66, 156);
            lblExpirationDate.Name = "lblExpirationDate";
            lblExpirationDate.Required = false;
            lblExpirationDate.Size = new System.Drawing.Size(104, 13);
            lblExpirationDate.TabIndex = 9;
            lblExpirationDate.Text = "Unit Expiration Date:";
            // 
            // lblIncludeRxNumber
            // 
            lblIncludeRxNumber.AssociatedLabel = null;
            lblIncludeRxNumber.AutoSize = true;
            lblIncludeRxNumber.IsDataLabel = false;
            lblIncludeRxNumber.Location = new System.Drawing.Point(66, 125);
            lblIncludeRxNumber.Name = "lblIncludeRxNumber";
            lblIncludeRxNumber.Required = false;
            lblIncludeRxNumber.Size = new System.Drawing.Size(144, 13);
            lblIncludeRxNumber.TabIndex = 8;
            lblIncludeRxNumber.Text = "Include Patient's Rx Number:";
            // 
            // lblAssignPatient
            // 
            lblAssignPatient.AssociatedLabel = null;
            lblAssignPatient.AutoSize = true;
            lblAssignPatient.IsDataLabel = false;
            lblAssignPatient.Location = new System.Drawing.Point(66, 96);
            lblAssignPatient.Name = "lblAssignPatient";
            lblAssignPatient.Required = false;
            lblAssignPatient.Size = new System.Drawing.Size(116, 13);
            lblAssignPatient.TabIndex = 7;
            lblAssignPatient.Text = "Assign Units to Patient:";
            // 
            // lblTotalAdded
            // 
            lblTotalAdded.AssociatedLabel = null;
            lblTotalAdded.AutoSize = true;
            lblTotalAdded.IsDataLabel = false;
            lblTotalAdded.Location = new System.Drawing.Point(66, 66);
            lblTotalAdded.Name = "lblTotalAdded";
            lblTotalAdded.Required = false;
            lblTotalAdded.Size = new System.Drawing.Size(149, 13);
            lblTotalAdded.TabIndex = 6;
            lblTotalAdded.Text = "Total Added to Unit Inventory:";
            // 
            // btnInventoryLabels
            // 
            btnInventoryLabels.AssociatedLabel = null;
            btnInventoryLabels.AssociatedMenuName = null;
            btnInventoryLabels.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Print;
            btnInventoryLabels.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnInventoryLabels.Location = new System.Drawing.Point(411, 149);
            btnInventoryLabels.Name = "btnInventoryLabels";
            btnInventoryLabels.Required = false;
            btnInventoryLabels.Size = new System.Drawing.Size(94, 23);
            btnInventoryLabels.TabIndex = 14;
            btnInventoryLabels.Text = "Inventory &Labels";
            btnInventoryLabels.Click += btnInventoryLabels_Click;
            // 
            // btnAddbyHand
            // 
            btnAddbyHand.AssociatedLabel = null;
            btnAddbyHand.AssociatedMenuName = null;
            btnAddbyHand.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Select;
            btnAddbyHand.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnAddbyHand.Location = new System.Drawing.Point(609, 149);
            btnAddbyHand.Name = "btnAddbyHand";
            btnAddbyHand.Required = false;
            btnAddbyHand.Size = new System.Drawing.Size(94, 23);
            btnAddbyHand.TabIndex = 16;
            btnAddbyHand.Text = "Add by &Hand";
            btnAddbyHand.Click += btnAddbyHand_Click;
            // 
            // btnAddfromPump
            // 
            btnAddfromPump.AssociatedLabel = null;
            btnAddfromPump.AssociatedMenuName = null;
            btnAddfromPump.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Select;
            btnAddfromPump.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnAddfromPump.Location = new System.Drawing.Point(511, 149);
            btnAddfromPump.Name = "btnAddfromPump";
            btnAddfromPump.Required = false;
            btnAddfromPump.Size = new System.Drawing.Size(94, 23);
            btnAddfromPump.TabIndex = 15;
            btnAddfromPump.Text = "Add from &Pump";
            btnAddfromPump.Click += btnAddfromPump_Click;
            // 
            // ctrlSplitInventoryBreakdown
            // 
            ctrlSplitInventoryBreakdown.BackColor = System.Drawing.Color.Transparent;
            ctrlSplitInventoryBreakdown.BulkBottleCollection = null;
            ctrlSplitInventoryBreakdown.DoseTypeCollection = null;
            ctrlSplitInventoryBreakdown.Location = new System.Drawing.Point(411, 6);
            ctrlSplitInventoryBreakdown.MainSDIForm = null;
            ctrlSplitInventoryBreakdown.Name = "ctrlSplitInventoryBreakdown";
            ctrlSplitInventoryBreakdown.oSplitInventory = null;
            ctrlSplitInventoryBreakdown.SiteID = 0;
            ctrlSplitInventoryBreakdown.Size = new System.Drawing.Size(292, 137);
            ctrlSplitInventoryBreakdown.SplitInventoryObject = null;
            ctrlSplitInventoryBreakdown.TabIndex = 13;
            // 
            // btnSearchPatient
            // 
            btnSearchPatient.AssociatedLabel = null;
            btnSearchPatient.AssociatedMenuName = null;
            btnSearchPatient.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Select;
            btnSearchPatient.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnSearchPatient.Location = new System.Drawing.Point(317, 93);
            btnSearchPatient.Name = "btnSearchPatient";
            btnSearchPatient.Required = false;
            btnSearchPatient.Size = new System.Drawing.Size(24, 19);
            btnSearchPatient.TabIndex = 10;
            btnSearchPatient.Text = "...";
            btnSearchPatient.Click += btnSearchPatient_Click;
            // 
            // txtPatientId
            // 
            txtPatientId.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtPatientId.AssociatedLabel = null;
            txtPatientId.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtPatientId.HiddenText = "";
            txtPatientId.IsDirty = false;
            txtPatientId.Location = new System.Drawing.Point(229, 93);
            txtPatientId.Name = "txtPatientId";
            txtPatientId.Required = false;
            txtPatientId.ShowCutCopyPasteContextMenu = false;
            txtPatientId.Size = new System.Drawing.Size(88, 19);
            txtPatientId.TabIndex = 9;
            txtPatientId.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Alphanumeric;
            txtPatientId.UnderlineYOffset = 0;
            // 
            // pnlGrid
            // 
            pnlGrid.AssociatedLabel = null;
            pnlGrid.BackColor = System.Drawing.Color.Transparent;
            pnlGrid.CanGrowHorizontally = false;
            pnlGrid.CanGrowVertically = false;
            pnlGrid.Controls.Add(grdDetails);
            pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlGrid.FixedHeight = 0D;
            pnlGrid.FixedWidth = 0D;
            pnlGrid.HeightFactor = 1D;
            pnlGrid.Location = new System.Drawing.Point(5, 35);
            pnlGrid.Name = "pnlGrid";
            pnlGrid.Padding = new System.Windows.Forms.Padding(0, 0, 0, 8);
            pnlGrid.Required = false;
            pnlGrid.Size = new System.Drawing.Size(774, 231);
            pnlGrid.TabIndex = 4;
            pnlGrid.WidthFactor = 1D;
            // 
            // grdDetails
            // 
            grdDetails.AllowCellNavigation = false;
            grdDetails.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            grdDetails.DataRowTemplate = dataRowTemplate1;
            grdDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            grdDetails.FixedHeaderRows.Add(rowHeader);
            grdDetails.FixedHeaderRows.Add(groupByRow1);
            grdDetails.FixedHeaderRows.Add(columnManagerRow1);
            grdDetails.Location = new System.Drawing.Point(0, 0);
            grdDetails.Name = "grdDetails";
            grdDetails.ReadOnly = true;
            grdDetails.RowSelectorPane.Visible = false;
            grdDetails.SelectionBackColor = System.Drawing.Color.SteelBlue;
            grdDetails.SelectionMode = System.Windows.Forms.SelectionMode.None;
            grdDetails.Size = new System.Drawing.Size(774, 223);
            grdDetails.TabIndex = 5;
            grdDetails.TabStop = false;
            grdDetails.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // rowHeader
            // 
            rowHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            rowHeader.Text = "Current Unit Inventory (Summary) : ";
            // 
            // InventoryAddUnitsFromBulk
            // 
            Name = "InventoryAddUnitsFromBulk";
            pnlMain.ResumeLayout(false);
            pnlTop.ResumeLayout(false);
            pnlTop.PerformLayout();
            pnlBottom.ResumeLayout(false);
            pnlBottom.PerformLayout();
            pnlDetails.ResumeLayout(false);
            pnlDetails.PerformLayout();
            pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)grdDetails).EndInit();
            ((System.ComponentModel.ISupportInitialize)dataRowTemplate1).EndInit();
            ((System.ComponentModel.ISupportInitialize)columnManagerRow1).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
