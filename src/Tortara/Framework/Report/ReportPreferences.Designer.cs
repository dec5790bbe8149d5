namespace Tortara.Framework.Report
{
    partial class ReportPreferences
    {
        private string CLASS_NAME = "ReportPreferences()";

        private enum gridColumns {
            colSiteId = 0,
            colReportId = 1,
            colReportTitle = 2,
            colReportDesc = 3,
            colParametersReq = 4,
            colReportActive = 5,
            colSecurityName = 6,
            colPreparation = 7,
            colReportAssembly = 8,
            colProcName = 9,
            colDefaultSortBy = 10,
            colDefaultOrder = 11,
            colCategories = 12,
            colShowCriteria = 13,
            colInteractive = 14,
            colSignable = 15,
            colschedulable = 16
        }

        private System.Data.DataSet sorts;

        private System.Data.DataRow row;

    

        private Tortara.Framework.Controls.NLabel nLabel1;

        private Tortara.Framework.Controls.NCheckedListBox nCLBReportCategory;

        private Tortara.Framework.Controls.NSimpleTextBox nSTBReportDesc;

        private Tortara.Framework.Controls.NSimpleTextBox nSTBReportTitle;

        private Tortara.Framework.Controls.NLabel nLabel4;

        private Tortara.Framework.Controls.NLabel nLabel3;

        private Tortara.Framework.Controls.NSimpleTextBox nSTBReportAssembly;

        private Tortara.Framework.Controls.NLabel nLabel5;

        private Tortara.Framework.Controls.NLabel nLabel6;

        private Tortara.Framework.Controls.NCheckBox nCbActive;

        private Tortara.Framework.Controls.NLabel lblDefaultSortOrder;

        private Tortara.Framework.Controls.NStandardCombo nSCbSortBy;

        private Tortara.Framework.Controls.NStandardCombo nSCbOrder;

        private Tortara.Framework.Controls.NButton nBtnSigs;

        private Tortara.Framework.Controls.NButton nBtnDefaultParameters;

        private Tortara.Framework.Controls.NButton btnMargins;

        private Tortara.Framework.Controls.NCheckBox chkShowCriteria;

        private Tortara.Framework.Controls.NCheckBox chkInteractive;

        private Tortara.Framework.Controls.NCheckBox chkSignable;

        private Tortara.Framework.Controls.NCheckBox chkSchedulable;

        private void InitializeComponent()
        {
            this.nCLBReportCategory = new Tortara.Framework.Controls.NCheckedListBox();
            this.nLabel1 = new Tortara.Framework.Controls.NLabel();
            this.nLabel3 = new Tortara.Framework.Controls.NLabel();
            this.nLabel4 = new Tortara.Framework.Controls.NLabel();
            this.nSTBReportTitle = new Tortara.Framework.Controls.NSimpleTextBox();
            this.nSTBReportDesc = new Tortara.Framework.Controls.NSimpleTextBox();
            this.nLabel5 = new Tortara.Framework.Controls.NLabel();
            this.nSTBReportAssembly = new Tortara.Framework.Controls.NSimpleTextBox();
            this.nCbActive = new Tortara.Framework.Controls.NCheckBox();
            this.nLabel6 = new Tortara.Framework.Controls.NLabel();
            this.nSCbSortBy = new Tortara.Framework.Controls.NStandardCombo();
            this.lblDefaultSortOrder = new Tortara.Framework.Controls.NLabel();
            this.nSCbOrder = new Tortara.Framework.Controls.NStandardCombo();
            this.nBtnSigs = new Tortara.Framework.Controls.NButton();
            this.nBtnDefaultParameters = new Tortara.Framework.Controls.NButton();
            this.btnMargins = new Tortara.Framework.Controls.NButton();
            this.chkShowCriteria = new Tortara.Framework.Controls.NCheckBox();
            this.chkInteractive = new Tortara.Framework.Controls.NCheckBox();
            this.chkSignable = new Tortara.Framework.Controls.NCheckBox();
            this.chkSchedulable = new Tortara.Framework.Controls.NCheckBox();
            this.pnlEnterCancel.SuspendLayout();
            this.pnlNewEditDelete.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            this.pnlDetails.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            //
            // pnlEnterCancel
            //
            this.pnlEnterCancel.Size = new System.Drawing.Size(769, 40);
            //
            // pnlNewEditDelete
            //
            this.pnlNewEditDelete.Location = new System.Drawing.Point(8, 281);
            this.pnlNewEditDelete.Size = new System.Drawing.Size(769, 34);
            //
            // pnlGrid
            //
            this.pnlGrid.Size = new System.Drawing.Size(769, 273);
            //
            // pnlTop
            //
            this.pnlTop.Size = new System.Drawing.Size(769, 24);
            //
            // btnNew
            //
            this.btnNew.Location = new System.Drawing.Point(250, 5);
            this.btnNew.Visible = false;
            //
            // btnEdit
            //
            this.btnEdit.Location = new System.Drawing.Point(0, 5);
            this.btnEdit.TabIndex = 1;
            //
            // btnDelete
            //
            this.btnDelete.Location = new System.Drawing.Point(160, 5);
            this.btnDelete.Visible = false;
            //
            // btnCancel
            //
            this.btnCancel.Location = new System.Drawing.Point(695, 8);
            //
            // btnSave
            //
            this.btnSave.Location = new System.Drawing.Point(614, 8);
            //
            // chkShowGroupByRow
            //
            this.chkShowGroupByRow.Size = new System.Drawing.Size(164, 17);
            //
            // grdDetails
            //
            this.grdDetails.FixedColumnSplitter.Visible = false;
            this.grdDetails.RowSelectorPane.Visible = false;
            this.grdDetails.Size = new System.Drawing.Size(769, 249);
            //
            // chkViewDeleted
            //
            this.chkViewDeleted.Location = new System.Drawing.Point(464, 5);
            this.chkViewDeleted.Size = new System.Drawing.Size(138, 15);
            //
            // btnPrint
            //
            this.btnPrint.Location = new System.Drawing.Point(695, 5);
            this.btnPrint.Visible = false;
            //
            // pnlDetails
            //
            this.pnlDetails.Controls.Add(this.chkSchedulable);
            this.pnlDetails.Controls.Add(this.chkSignable);
            this.pnlDetails.Controls.Add(this.chkInteractive);
            this.pnlDetails.Controls.Add(this.chkShowCriteria);
            this.pnlDetails.Controls.Add(this.btnMargins);
            this.pnlDetails.Controls.Add(this.nSCbOrder);
            this.pnlDetails.Controls.Add(this.lblDefaultSortOrder);
            this.pnlDetails.Controls.Add(this.nSCbSortBy);
            this.pnlDetails.Controls.Add(this.nBtnDefaultParameters);
            this.pnlDetails.Controls.Add(this.nBtnSigs);
            this.pnlDetails.Controls.Add(this.nLabel6);
            this.pnlDetails.Controls.Add(this.nCbActive);
            this.pnlDetails.Controls.Add(this.nSTBReportAssembly);
            this.pnlDetails.Controls.Add(this.nLabel5);
            this.pnlDetails.Controls.Add(this.nSTBReportDesc);
            this.pnlDetails.Controls.Add(this.nSTBReportTitle);
            this.pnlDetails.Controls.Add(this.nLabel4);
            this.pnlDetails.Controls.Add(this.nLabel3);
            this.pnlDetails.Controls.Add(this.nLabel1);
            this.pnlDetails.Controls.Add(this.nCLBReportCategory);
            this.pnlDetails.Location = new System.Drawing.Point(8, 315);
            this.pnlDetails.Size = new System.Drawing.Size(769, 135);
            //
            // pnlRightSizable
            //
            this.pnlRightSizable.Location = new System.Drawing.Point(788, 1);
            this.pnlRightSizable.Size = new System.Drawing.Size(0, 492);
            //
            // pnlMain
            //
            this.pnlMain.Size = new System.Drawing.Size(787, 492);
            //
            // nCLBReportCategory
            //
            this.nCLBReportCategory.AssociatedLabel = null;
            this.nCLBReportCategory.CheckOnClick = true;
            this.nCLBReportCategory.Delimiter = ",";
            this.nCLBReportCategory.FormattingEnabled = true;
            this.nCLBReportCategory.IsDirty = false;
            this.nCLBReportCategory.Location = new System.Drawing.Point(507, 14);
            this.nCLBReportCategory.Name = "nCLBReportCategory";
            this.nCLBReportCategory.Required = false;
            this.nCLBReportCategory.SelectedIndicesList = "";
            this.nCLBReportCategory.Size = new System.Drawing.Size(139, 79);
            this.nCLBReportCategory.TabIndex = 8;
            this.nCLBReportCategory.ThreeDCheckBoxes = true;
            //
            // nLabel1
            //
            this.nLabel1.AssociatedLabel = null;
            this.nLabel1.AutoSize = true;
            this.nLabel1.IsDataLabel = false;
            this.nLabel1.Location = new System.Drawing.Point(398, 13);
            this.nLabel1.Name = "nLabel1";
            this.nLabel1.Required = false;
            this.nLabel1.Size = new System.Drawing.Size(95, 13);
            this.nLabel1.TabIndex = 1;
            this.nLabel1.Text = "Report Categories:";
            //
            // nLabel3
            //
            this.nLabel3.AssociatedLabel = null;
            this.nLabel3.AutoSize = true;
            this.nLabel3.IsDataLabel = false;
            this.nLabel3.Location = new System.Drawing.Point(38, 13);
            this.nLabel3.Name = "nLabel3";
            this.nLabel3.Required = false;
            this.nLabel3.Size = new System.Drawing.Size(65, 13);
            this.nLabel3.TabIndex = 3;
            this.nLabel3.Text = "Report Title:";
            //
            // nLabel4
            //
            this.nLabel4.AssociatedLabel = null;
            this.nLabel4.AutoSize = true;
            this.nLabel4.IsDataLabel = false;
            this.nLabel4.Location = new System.Drawing.Point(38, 41);
            this.nLabel4.Name = "nLabel4";
            this.nLabel4.Required = false;
            this.nLabel4.Size = new System.Drawing.Size(98, 13);
            this.nLabel4.TabIndex = 4;
            this.nLabel4.Text = "Report Description:";
            //
            // nSTBReportTitle
            //
            this.nSTBReportTitle.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.nSTBReportTitle.AssociatedLabel = null;
            this.nSTBReportTitle.HiddenText = "";
            this.nSTBReportTitle.IsDirty = false;
            this.nSTBReportTitle.Location = new System.Drawing.Point(156, 14);
            this.nSTBReportTitle.Name = "nSTBReportTitle";
            this.nSTBReportTitle.Required = false;
            this.nSTBReportTitle.ShowCutCopyPasteContextMenu = false;
            this.nSTBReportTitle.Size = new System.Drawing.Size(170, 19);
            this.nSTBReportTitle.TabIndex = 2;
            this.nSTBReportTitle.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Text;
            this.nSTBReportTitle.UnderlineYOffset = 0;
            //
            // nSTBReportDesc
            //
            this.nSTBReportDesc.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.nSTBReportDesc.AssociatedLabel = null;
            this.nSTBReportDesc.HiddenText = "";
            this.nSTBReportDesc.IsDirty = false;
            this.nSTBReportDesc.Location = new System.Drawing.Point(156, 42);
            this.nSTBReportDesc.Name = "nSTBReportDesc";
            this.nSTBReportDesc.Required = false;
            this.nSTBReportDesc.ShowCutCopyPasteContextMenu = false;
            this.nSTBReportDesc.Size = new System.Drawing.Size(346, 19);
            this.nSTBReportDesc.TabIndex = 4;
            this.nSTBReportDesc.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Text;
            this.nSTBReportDesc.UnderlineYOffset = 0;
            //
            // nLabel5
            //
            this.nLabel5.AssociatedLabel = null;
            this.nLabel5.AutoSize = true;
            this.nLabel5.IsDataLabel = false;
            this.nLabel5.Location = new System.Drawing.Point(38, 69);
            this.nLabel5.Name = "nLabel5";
            this.nLabel5.Required = false;
            this.nLabel5.Size = new System.Drawing.Size(89, 13);
            this.nLabel5.TabIndex = 8;
            this.nLabel5.Text = "Report Assembly:";
            //
            // nSTBReportAssembly
            //
            this.nSTBReportAssembly.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.nSTBReportAssembly.AssociatedLabel = null;
            this.nSTBReportAssembly.HiddenText = "";
            this.nSTBReportAssembly.IsDirty = false;
            this.nSTBReportAssembly.Location = new System.Drawing.Point(156, 70);
            this.nSTBReportAssembly.Name = "nSTBReportAssembly";
            this.nSTBReportAssembly.Required = false;
            this.nSTBReportAssembly.ShowCutCopyPasteContextMenu = false;
            this.nSTBReportAssembly.Size = new System.Drawing.Size(346, 19);
            this.nSTBReportAssembly.TabIndex = 5;
            this.nSTBReportAssembly.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Text;
            this.nSTBReportAssembly.UnderlineYOffset = 0;
            //
            // nCbActive
            //
            this.nCbActive.AssociatedLabel = null;
            this.nCbActive.AutoSize = true;
            this.nCbActive.IsDirty = false;
            this.nCbActive.Location = new System.Drawing.Point(377, 13);
            this.nCbActive.Name = "nCbActive";
            this.nCbActive.Required = false;
            this.nCbActive.Size = new System.Drawing.Size(15, 14);
            this.nCbActive.TabIndex = 3;
            //
            // nLabel6
            //
            this.nLabel6.AssociatedLabel = null;
            this.nLabel6.AutoSize = true;
            this.nLabel6.IsDataLabel = false;
            this.nLabel6.Location = new System.Drawing.Point(334, 13);
            this.nLabel6.Name = "nLabel6";
            this.nLabel6.Required = false;
            this.nLabel6.Size = new System.Drawing.Size(37, 13);
            this.nLabel6.TabIndex = 11;
            this.nLabel6.Text = "Active";
            //
            // nSCbSortBy
            //
            this.nSCbSortBy.AssociatedLabel = null;
            this.nSCbSortBy.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.nSCbSortBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.nSCbSortBy.FormattingEnabled = true;
            this.nSCbSortBy.IsDirty = false;
            this.nSCbSortBy.Location = new System.Drawing.Point(156, 98);
            this.nSCbSortBy.Name = "nSCbSortBy";
            this.nSCbSortBy.Required = false;
            this.nSCbSortBy.Size = new System.Drawing.Size(169, 21);
            this.nSCbSortBy.TabIndex = 6;
            //
            // lblDefaultSortOrder
            //
            this.lblDefaultSortOrder.AssociatedLabel = null;
            this.lblDefaultSortOrder.AutoSize = true;
            this.lblDefaultSortOrder.IsDataLabel = false;
            this.lblDefaultSortOrder.Location = new System.Drawing.Point(36, 101);
            this.lblDefaultSortOrder.Name = "lblDefaultSortOrder";
            this.lblDefaultSortOrder.Required = false;
            this.lblDefaultSortOrder.Size = new System.Drawing.Size(103, 13);
            this.lblDefaultSortOrder.TabIndex = 13;
            this.lblDefaultSortOrder.Text = "Default Sort / Order:";
            //
            // nSCbOrder
            //
            this.nSCbOrder.AssociatedLabel = this.lblDefaultSortOrder;
            this.nSCbOrder.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.nSCbOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.nSCbOrder.FormattingEnabled = true;
            this.nSCbOrder.IsDirty = false;
            this.nSCbOrder.Location = new System.Drawing.Point(334, 98);
            this.nSCbOrder.Name = "nSCbOrder";
            this.nSCbOrder.Required = false;
            this.nSCbOrder.Size = new System.Drawing.Size(169, 21);
            this.nSCbOrder.TabIndex = 7;
            //
            // nBtnSigs
            //
            this.nBtnSigs.AssociatedLabel = null;
            this.nBtnSigs.AssociatedMenuName = null;
            this.nBtnSigs.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.None;
            this.nBtnSigs.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.nBtnSigs.Location = new System.Drawing.Point(652, 12);
            this.nBtnSigs.Name = "nBtnSigs";
            this.nBtnSigs.Required = false;
            this.nBtnSigs.Size = new System.Drawing.Size(109, 23);
            this.nBtnSigs.TabIndex = 10;
            this.nBtnSigs.Text = "Default Signatures";
            this.nBtnSigs.Click += new System.EventHandler(this.nBtnSigs_Click);
            //
            // nBtnDefaultParameters
            //
            this.nBtnDefaultParameters.AssociatedLabel = null;
            this.nBtnDefaultParameters.AssociatedMenuName = null;
            this.nBtnDefaultParameters.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.None;
            this.nBtnDefaultParameters.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.nBtnDefaultParameters.Location = new System.Drawing.Point(507, 96);
            this.nBtnDefaultParameters.Name = "nBtnDefaultParameters";
            this.nBtnDefaultParameters.Required = false;
            this.nBtnDefaultParameters.Size = new System.Drawing.Size(109, 23);
            this.nBtnDefaultParameters.TabIndex = 9;
            this.nBtnDefaultParameters.Text = "Default Parameters";
            this.nBtnDefaultParameters.Click += new System.EventHandler(this.nBtnDefaultParameters_Click);
            //
            // btnMargins
            //
            this.btnMargins.AssociatedLabel = null;
            this.btnMargins.AssociatedMenuName = null;
            this.btnMargins.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.None;
            this.btnMargins.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnMargins.Location = new System.Drawing.Point(652, 36);
            this.btnMargins.Name = "btnMargins";
            this.btnMargins.Required = false;
            this.btnMargins.Size = new System.Drawing.Size(109, 23);
            this.btnMargins.TabIndex = 14;
            this.btnMargins.Text = "Default Margins    ";
            this.btnMargins.Visible = false;
            this.btnMargins.Click += new System.EventHandler(this.btnMargins_Click);
            //
            // chkShowCriteria
            //
            this.chkShowCriteria.AssociatedLabel = null;
            this.chkShowCriteria.AutoSize = true;
            this.chkShowCriteria.IsDirty = false;
            this.chkShowCriteria.Location = new System.Drawing.Point(652, 60);
            this.chkShowCriteria.Name = "chkShowCriteria";
            this.chkShowCriteria.Required = false;
            this.chkShowCriteria.Size = new System.Drawing.Size(88, 17);
            this.chkShowCriteria.TabIndex = 15;
            this.chkShowCriteria.Text = "Show Criteria";
            this.chkShowCriteria.UseVisualStyleBackColor = true;
            //
            // chkInteractive
            //
            this.chkInteractive.AssociatedLabel = null;
            this.chkInteractive.AutoSize = true;
            this.chkInteractive.IsDirty = false;
            this.chkInteractive.Location = new System.Drawing.Point(652, 78);
            this.chkInteractive.Name = "chkInteractive";
            this.chkInteractive.Required = false;
            this.chkInteractive.Size = new System.Drawing.Size(76, 17);
            this.chkInteractive.TabIndex = 16;
            this.chkInteractive.Text = "Interactive";
            this.chkInteractive.UseVisualStyleBackColor = true;
            //
            // chkSignable
            //
            this.chkSignable.AssociatedLabel = null;
            this.chkSignable.AutoSize = true;
            this.chkSignable.IsDirty = false;
            this.chkSignable.Location = new System.Drawing.Point(652, 96);
            this.chkSignable.Name = "chkSignable";
            this.chkSignable.Required = false;
            this.chkSignable.Size = new System.Drawing.Size(87, 17);
            this.chkSignable.TabIndex = 17;
            this.chkSignable.Text = "Enable Save";
            this.chkSignable.UseVisualStyleBackColor = true;
            //
            // chkSchedulable
            //
            this.chkSchedulable.AssociatedLabel = null;
            this.chkSchedulable.AutoSize = true;
            this.chkSchedulable.IsDirty = false;
            this.chkSchedulable.Location = new System.Drawing.Point(652, 114);
            this.chkSchedulable.Name = "chkSchedulable";
            this.chkSchedulable.Required = false;
            this.chkSchedulable.Size = new System.Drawing.Size(85, 17);
            this.chkSchedulable.TabIndex = 18;
            this.chkSchedulable.Text = "Schedulable";
            this.chkSchedulable.UseVisualStyleBackColor = true;
            //
            // ReportPreferences
            //
            this.Name = "ReportPreferences";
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
            this.ResumeLayout(false);
        }
    }
}
