namespace Solsalio.Client
{
	partial class ASAMAssessmentManager
	{
        /// <summary> 
        /// Required designer variable.
        /// </summary>
		private System.ComponentModel.IContainer components = null;


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ASAMAssessmentManager));
            pnlButtons = new Tortara.Framework.Controls.NPanel();
            toolStrip1 = new System.Windows.Forms.ToolStrip();
            btnClose = new System.Windows.Forms.ToolStripButton();
            btnCreateNew = new System.Windows.Forms.ToolStripButton();
            btnViewSummary = new System.Windows.Forms.ToolStripButton();
            btnGetData = new System.Windows.Forms.ToolStripSplitButton();
            btnGetReport = new System.Windows.Forms.ToolStripMenuItem();
            btnGetAssessmentData = new System.Windows.Forms.ToolStripMenuItem();
            btnScoreSummary = new System.Windows.Forms.ToolStripMenuItem();
            btnGetScoreDetail = new System.Windows.Forms.ToolStripMenuItem();
            btnViewData = new System.Windows.Forms.ToolStripSplitButton();
            btnViewDetailReport = new System.Windows.Forms.ToolStripMenuItem();
            btnViewAssessmentData = new System.Windows.Forms.ToolStripMenuItem();
            btnViewScoreSummary = new System.Windows.Forms.ToolStripMenuItem();
            btnViewScoreDetail = new System.Windows.Forms.ToolStripMenuItem();
            pnlGrid = new Tortara.Framework.Controls.NPanel();
            grdAssessments = new Tortara.Framework.Controls.NGrid();
            dataRowTemplate1 = new Xceed.Grid.DataRow();
            groupByRow1 = new Xceed.Grid.GroupByRow();
            columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            pnlSearch = new Tortara.Framework.Controls.NPanel();
            lblPatientID = new Tortara.Framework.Controls.NLabel();
            btnFindPatient = new Tortara.Framework.Controls.NButton();
            txtPatientId = new Tortara.Framework.Controls.NSimpleTextBox();
            btnRefresh = new Tortara.Framework.Controls.NButton();
            dteToDate = new Tortara.Framework.Controls.NJanusCalendar();
            dteFromDate = new Tortara.Framework.Controls.NJanusCalendar();
            lblCboAssessType = new Tortara.Framework.Controls.NLabel();
            cboAssessType = new Tortara.Framework.Controls.NStandardCombo();
            lblToDate = new Tortara.Framework.Controls.NLabel();
            lblFromDate = new Tortara.Framework.Controls.NLabel();
            fldSaveLoc = new System.Windows.Forms.FolderBrowserDialog();
            btnGetNarrativeReport = new System.Windows.Forms.ToolStripMenuItem();
            btnViewNarrativeReport = new System.Windows.Forms.ToolStripMenuItem();
            pnlMain.SuspendLayout();
            pnlButtons.SuspendLayout();
            toolStrip1.SuspendLayout();
            pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)grdAssessments).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dataRowTemplate1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)columnManagerRow1).BeginInit();
            pnlSearch.SuspendLayout();
            SuspendLayout();
            // 
            // pnlLeftSizable
            // 
            pnlLeftSizable.Size = new System.Drawing.Size(1, 534);
            // 
            // pnlRightSizable
            // 
            pnlRightSizable.Size = new System.Drawing.Size(1, 534);
            // 
            // pnlMain
            // 
            pnlMain.Controls.Add(pnlGrid);
            pnlMain.Controls.Add(pnlButtons);
            pnlMain.Controls.Add(pnlSearch);
            pnlMain.Padding = new System.Windows.Forms.Padding(8, 8, 8, 0);
            pnlMain.Size = new System.Drawing.Size(786, 534);
            pnlMain.TabIndex = 0;
            // 
            // pnlBottomSizable
            // 
            pnlBottomSizable.Location = new System.Drawing.Point(0, 535);
            // 
            // pnlButtons
            // 
            pnlButtons.AssociatedLabel = null;
            pnlButtons.BackColor = System.Drawing.Color.Transparent;
            pnlButtons.CanGrowHorizontally = false;
            pnlButtons.CanGrowVertically = false;
            pnlButtons.Controls.Add(toolStrip1);
            pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            pnlButtons.FixedHeight = 0D;
            pnlButtons.FixedWidth = 0D;
            pnlButtons.HeightFactor = 1D;
            pnlButtons.Location = new System.Drawing.Point(8, 507);
            pnlButtons.Name = "pnlButtons";
            pnlButtons.Required = false;
            pnlButtons.Size = new System.Drawing.Size(768, 25);
            pnlButtons.TabIndex = 4;
            pnlButtons.WidthFactor = 1D;
            // 
            // toolStrip1
            // 
            toolStrip1.Dock = System.Windows.Forms.DockStyle.Bottom;
            toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { btnClose, btnCreateNew, btnViewSummary, btnGetData, btnViewData });
            toolStrip1.Location = new System.Drawing.Point(0, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            toolStrip1.Size = new System.Drawing.Size(768, 25);
            toolStrip1.TabIndex = 15;
            toolStrip1.Text = "toolStrip1";
            // 
            // btnClose
            // 
            btnClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            btnClose.Image = (System.Drawing.Image)resources.GetObject("btnClose.Image");
            btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(40, 22);
            btnClose.Text = "Close";
            btnClose.Click += btnClose_Click;
            // 
            // btnCreateNew
            // 
            btnCreateNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            btnCreateNew.Image = (System.Drawing.Image)resources.GetObject("btnCreateNew.Image");
            btnCreateNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnCreateNew.Name = "btnCreateNew";
            btnCreateNew.Size = new System.Drawing.Size(72, 22);
            btnCreateNew.Text = "Create New";
            btnCreateNew.Click += btnCreateNew_Click;
            // 
            // btnViewSummary
            // 
            btnViewSummary.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            btnViewSummary.Image = (System.Drawing.Image)resources.GetObject("btnViewSummary.Image");
            btnViewSummary.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnViewSummary.Name = "btnViewSummary";
            btnViewSummary.Size = new System.Drawing.Size(90, 22);
            btnViewSummary.Text = "View Summary";
            btnViewSummary.Click += btnAssessSummary_Click;
            // 
            // btnGetData
            // 
            btnGetData.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            btnGetData.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { btnGetReport, btnGetNarrativeReport, btnGetAssessmentData, btnScoreSummary, btnGetScoreDetail });
            btnGetData.Image = (System.Drawing.Image)resources.GetObject("btnGetData.Image");
            btnGetData.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnGetData.Name = "btnGetData";
            btnGetData.RightToLeft = System.Windows.Forms.RightToLeft.No;
            btnGetData.Size = new System.Drawing.Size(68, 22);
            btnGetData.Text = "Get Data";
            // 
            // btnGetReport
            // 
            btnGetReport.Name = "btnGetReport";
            btnGetReport.Size = new System.Drawing.Size(184, 22);
            btnGetReport.Text = "Get Detail Report";
            btnGetReport.Click += btnReport_Click;
            // 
            // btnGetAssessmentData
            // 
            btnGetAssessmentData.Name = "btnGetAssessmentData";
            btnGetAssessmentData.Size = new System.Drawing.Size(184, 22);
            btnGetAssessmentData.Text = "Get Assessment Data";
            btnGetAssessmentData.Click += btnGetData_Click;
            // 
            // btnScoreSummary
            // 
            btnScoreSummary.Name = "btnScoreSummary";
            btnScoreSummary.Size = new System.Drawing.Size(184, 22);
            btnScoreSummary.Text = "Get Score Summary";
            btnScoreSummary.Click += btnScoreSummary_Click;
            // 
            // btnGetScoreDetail
            // 
            btnGetScoreDetail.Name = "btnGetScoreDetail";
            btnGetScoreDetail.Size = new System.Drawing.Size(184, 22);
            btnGetScoreDetail.Text = "Get Score Detail";
            btnGetScoreDetail.Click += btnGetScoreDetail_Click;
            // 
            // btnViewData
            // 
            btnViewData.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            btnViewData.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { btnViewDetailReport, btnViewNarrativeReport, btnViewAssessmentData, btnViewScoreSummary, btnViewScoreDetail });
            btnViewData.Image = (System.Drawing.Image)resources.GetObject("btnViewData.Image");
            btnViewData.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnViewData.Name = "btnViewData";
            btnViewData.RightToLeft = System.Windows.Forms.RightToLeft.No;
            btnViewData.Size = new System.Drawing.Size(75, 22);
            btnViewData.Text = "View Data";
            // 
            // btnViewDetailReport
            // 
            btnViewDetailReport.Name = "btnViewDetailReport";
            btnViewDetailReport.Size = new System.Drawing.Size(191, 22);
            btnViewDetailReport.Text = "View Detail Report";
            btnViewDetailReport.Click += btnOpenReport_Click;
            // 
            // btnViewAssessmentData
            // 
            btnViewAssessmentData.Name = "btnViewAssessmentData";
            btnViewAssessmentData.Size = new System.Drawing.Size(191, 22);
            btnViewAssessmentData.Text = "View Assessment Data";
            btnViewAssessmentData.Click += btnViewData_Click;
            // 
            // btnViewScoreSummary
            // 
            btnViewScoreSummary.Name = "btnViewScoreSummary";
            btnViewScoreSummary.Size = new System.Drawing.Size(191, 22);
            btnViewScoreSummary.Text = "View Score Summary";
            btnViewScoreSummary.Click += btnViewScore_Click;
            // 
            // btnViewScoreDetail
            // 
            btnViewScoreDetail.Name = "btnViewScoreDetail";
            btnViewScoreDetail.Size = new System.Drawing.Size(191, 22);
            btnViewScoreDetail.Text = "View Score Detail";
            btnViewScoreDetail.Click += btnViewScoreDetail_Click;
            // 
            // pnlGrid
            // 
            pnlGrid.AssociatedLabel = null;
            pnlGrid.BackColor = System.Drawing.Color.Transparent;
            pnlGrid.CanGrowHorizontally = false;
            pnlGrid.CanGrowVertically = false;
            pnlGrid.Controls.Add(grdAssessments);
            pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlGrid.FixedHeight = 0D;
            pnlGrid.FixedWidth = 0D;
            pnlGrid.HeightFactor = 1D;
            pnlGrid.Location = new System.Drawing.Point(8, 60);
            pnlGrid.Name = "pnlGrid";
            pnlGrid.Required = false;
            pnlGrid.Size = new System.Drawing.Size(768, 447);
            pnlGrid.TabIndex = 3;
            pnlGrid.WidthFactor = 1D;
            // 
            // grdAssessments
            // 
            grdAssessments.AllowCellNavigation = false;
            grdAssessments.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            grdAssessments.DataRowTemplate = dataRowTemplate1;
            grdAssessments.Dock = System.Windows.Forms.DockStyle.Fill;
            grdAssessments.FixedColumnSplitter.Visible = false;
            grdAssessments.FixedHeaderRows.Add(groupByRow1);
            grdAssessments.FixedHeaderRows.Add(columnManagerRow1);
            grdAssessments.Location = new System.Drawing.Point(0, 0);
            grdAssessments.Name = "grdAssessments";
            grdAssessments.ReadOnly = true;
            grdAssessments.RowSelectorPane.Visible = false;
            grdAssessments.SelectionBackColor = System.Drawing.Color.SteelBlue;
            grdAssessments.SelectionMode = System.Windows.Forms.SelectionMode.One;
            grdAssessments.Size = new System.Drawing.Size(768, 447);
            grdAssessments.TabIndex = 0;
            grdAssessments.UIStyle = Xceed.UI.UIStyle.System;
            // 
            // pnlSearch
            // 
            pnlSearch.AssociatedLabel = null;
            pnlSearch.BackColor = System.Drawing.Color.Transparent;
            pnlSearch.CanGrowHorizontally = false;
            pnlSearch.CanGrowVertically = false;
            pnlSearch.Controls.Add(lblPatientID);
            pnlSearch.Controls.Add(btnFindPatient);
            pnlSearch.Controls.Add(txtPatientId);
            pnlSearch.Controls.Add(btnRefresh);
            pnlSearch.Controls.Add(dteToDate);
            pnlSearch.Controls.Add(dteFromDate);
            pnlSearch.Controls.Add(lblCboAssessType);
            pnlSearch.Controls.Add(cboAssessType);
            pnlSearch.Controls.Add(lblToDate);
            pnlSearch.Controls.Add(lblFromDate);
            pnlSearch.Dock = System.Windows.Forms.DockStyle.Top;
            pnlSearch.FixedHeight = 0D;
            pnlSearch.FixedWidth = 0D;
            pnlSearch.HeightFactor = 1D;
            pnlSearch.Location = new System.Drawing.Point(8, 8);
            pnlSearch.Name = "pnlSearch";
            pnlSearch.Required = false;
            pnlSearch.Size = new System.Drawing.Size(768, 52);
            pnlSearch.TabIndex = 1;
            pnlSearch.WidthFactor = 1D;
            // 
            // lblPatientID
            // 
            lblPatientID.AssociatedLabel = null;
            lblPatientID.IsDataLabel = false;
            lblPatientID.Location = new System.Drawing.Point(220, 34);
            lblPatientID.Name = "lblPatientID";
            lblPatientID.Required = false;
            lblPatientID.Size = new System.Drawing.Size(65, 13);
            lblPatientID.TabIndex = 19;
            lblPatientID.Text = "Patient ID:";
            // 
            // btnFindPatient
            // 
            btnFindPatient.AssociatedLabel = null;
            btnFindPatient.AssociatedMenuName = null;
            btnFindPatient.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.OK;
            btnFindPatient.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnFindPatient.Location = new System.Drawing.Point(531, 29);
            btnFindPatient.Name = "btnFindPatient";
            btnFindPatient.Required = false;
            btnFindPatient.Size = new System.Drawing.Size(25, 20);
            btnFindPatient.TabIndex = 18;
            btnFindPatient.Text = "...";
            btnFindPatient.Click += btnFindPatient_Click;
            // 
            // txtPatientId
            // 
            txtPatientId.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtPatientId.AssociatedLabel = null;
            txtPatientId.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtPatientId.HiddenText = "";
            txtPatientId.HideSelection = false;
            txtPatientId.IsDirty = false;
            txtPatientId.Location = new System.Drawing.Point(324, 30);
            txtPatientId.MaxLength = 12;
            txtPatientId.Name = "txtPatientId";
            txtPatientId.Required = false;
            txtPatientId.ShowCutCopyPasteContextMenu = false;
            txtPatientId.Size = new System.Drawing.Size(201, 19);
            txtPatientId.TabIndex = 17;
            txtPatientId.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.SolsalioID;
            txtPatientId.UnderlineYOffset = 0;
            // 
            // btnRefresh
            // 
            btnRefresh.AssociatedLabel = null;
            btnRefresh.AssociatedMenuName = null;
            btnRefresh.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.OK;
            btnRefresh.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnRefresh.Location = new System.Drawing.Point(689, 28);
            btnRefresh.Name = "btnRefresh";
            btnRefresh.Required = false;
            btnRefresh.Size = new System.Drawing.Size(75, 23);
            btnRefresh.TabIndex = 7;
            btnRefresh.Text = "&Refresh";
            btnRefresh.UseVisualStyleBackColor = true;
            btnRefresh.Click += btnRefresh_Click;
            // 
            // dteToDate
            // 
            dteToDate.AssociatedLabel = null;
            dteToDate.BindableValue = new System.DateTime(2012, 5, 24, 0, 0, 0, 0);
            // 
            // 
            // 
            dteToDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            dteToDate.DropDownCalendar.Name = "";
            dteToDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            dteToDate.DropDownCalendar.TabIndex = 0;
            dteToDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDown;
            dteToDate.IsDirty = false;
            dteToDate.Location = new System.Drawing.Point(65, 28);
            dteToDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            dteToDate.Name = "dteToDate";
            dteToDate.Nullable = true;
            dteToDate.Required = false;
            dteToDate.Size = new System.Drawing.Size(84, 20);
            dteToDate.TabIndex = 1;
            dteToDate.Value = new System.DateTime(2012, 5, 24, 0, 0, 0, 0);
            // 
            // dteFromDate
            // 
            dteFromDate.AssociatedLabel = null;
            dteFromDate.BindableValue = new System.DateTime(2012, 5, 25, 0, 0, 0, 0);
            // 
            // 
            // 
            dteFromDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            dteFromDate.DropDownCalendar.Name = "";
            dteFromDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            dteFromDate.DropDownCalendar.TabIndex = 0;
            dteFromDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDown;
            dteFromDate.IsDirty = false;
            dteFromDate.Location = new System.Drawing.Point(65, 2);
            dteFromDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            dteFromDate.Name = "dteFromDate";
            dteFromDate.Nullable = true;
            dteFromDate.Required = false;
            dteFromDate.Size = new System.Drawing.Size(84, 20);
            dteFromDate.TabIndex = 0;
            dteFromDate.Value = new System.DateTime(2012, 5, 25, 0, 0, 0, 0);
            // 
            // lblCboAssessType
            // 
            lblCboAssessType.AssociatedLabel = null;
            lblCboAssessType.AutoSize = true;
            lblCboAssessType.IsDataLabel = false;
            lblCboAssessType.Location = new System.Drawing.Point(220, 9);
            lblCboAssessType.Name = "lblCboAssessType";
            lblCboAssessType.Required = false;
            lblCboAssessType.Size = new System.Drawing.Size(93, 13);
            lblCboAssessType.TabIndex = 6;
            lblCboAssessType.Text = "Assessment Type:";
            // 
            // cboAssessType
            // 
            cboAssessType.AssociatedLabel = null;
            cboAssessType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cboAssessType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboAssessType.FormattingEnabled = true;
            cboAssessType.IsDirty = false;
            cboAssessType.Location = new System.Drawing.Point(324, 6);
            cboAssessType.Name = "cboAssessType";
            cboAssessType.Required = false;
            cboAssessType.Size = new System.Drawing.Size(232, 21);
            cboAssessType.TabIndex = 4;
            // 
            // lblToDate
            // 
            lblToDate.AssociatedLabel = null;
            lblToDate.AutoSize = true;
            lblToDate.IsDataLabel = false;
            lblToDate.Location = new System.Drawing.Point(4, 28);
            lblToDate.Name = "lblToDate";
            lblToDate.Required = false;
            lblToDate.Size = new System.Drawing.Size(49, 13);
            lblToDate.TabIndex = 2;
            lblToDate.Text = "To Date:";
            // 
            // lblFromDate
            // 
            lblFromDate.AssociatedLabel = null;
            lblFromDate.AutoSize = true;
            lblFromDate.IsDataLabel = false;
            lblFromDate.Location = new System.Drawing.Point(4, 4);
            lblFromDate.Name = "lblFromDate";
            lblFromDate.Required = false;
            lblFromDate.Size = new System.Drawing.Size(59, 13);
            lblFromDate.TabIndex = 0;
            lblFromDate.Text = "From Date:";
            // 
            // btnGetNarrativeReport
            // 
            btnGetNarrativeReport.Name = "btnGetNarrativeReport";
            btnGetNarrativeReport.Size = new System.Drawing.Size(184, 22);
            btnGetNarrativeReport.Text = "Get Narrative Report";
            btnGetNarrativeReport.Click += btnGetNarrativeReport_Click;
            // 
            // btnViewNarrativeReport
            // 
            btnViewNarrativeReport.Name = "btnViewNarrativeReport";
            btnViewNarrativeReport.Size = new System.Drawing.Size(191, 22);
            btnViewNarrativeReport.Text = "View Narrative Report";
            btnViewNarrativeReport.Click += btnViewNarrativeReport_Click;
            // 
            // ASAMAssessmentManager
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Name = "ASAMAssessmentManager";
            Size = new System.Drawing.Size(788, 536);
            pnlMain.ResumeLayout(false);
            pnlButtons.ResumeLayout(false);
            pnlButtons.PerformLayout();
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)grdAssessments).EndInit();
            ((System.ComponentModel.ISupportInitialize)dataRowTemplate1).EndInit();
            ((System.ComponentModel.ISupportInitialize)columnManagerRow1).EndInit();
            pnlSearch.ResumeLayout(false);
            pnlSearch.PerformLayout();
            ResumeLayout(false);
        }
        #endregion

        private Tortara.Framework.Controls.NPanel pnlButtons;
        private Tortara.Framework.Controls.NPanel pnlSearch;
        private Tortara.Framework.Controls.NPanel pnlGrid;
        private System.Windows.Forms.FolderBrowserDialog fldSaveLoc;
        private Tortara.Framework.Controls.NLabel lblFromDate;
        private Tortara.Framework.Controls.NGrid grdAssessments;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Xceed.Grid.GroupByRow groupByRow1;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private Tortara.Framework.Controls.NLabel lblCboAssessType;
        private Tortara.Framework.Controls.NStandardCombo cboAssessType;
        private Tortara.Framework.Controls.NLabel lblToDate;
        private Tortara.Framework.Controls.NJanusCalendar dteToDate;
        private Tortara.Framework.Controls.NJanusCalendar dteFromDate;
        private Tortara.Framework.Controls.NButton btnRefresh;
        private Tortara.Framework.Controls.NLabel lblPatientID;
        private Tortara.Framework.Controls.NButton btnFindPatient;
        private Tortara.Framework.Controls.NSimpleTextBox txtPatientId;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnCreateNew;
        private System.Windows.Forms.ToolStripButton btnClose;
        private System.Windows.Forms.ToolStripButton btnViewSummary;
        private System.Windows.Forms.ToolStripSplitButton btnGetData;
        private System.Windows.Forms.ToolStripMenuItem btnGetReport;
        private System.Windows.Forms.ToolStripMenuItem btnScoreSummary;
        private System.Windows.Forms.ToolStripMenuItem btnGetScoreDetail;
        private System.Windows.Forms.ToolStripMenuItem btnGetAssessmentData;
        private System.Windows.Forms.ToolStripSplitButton btnViewData;
        private System.Windows.Forms.ToolStripMenuItem btnViewDetailReport;
        private System.Windows.Forms.ToolStripMenuItem btnViewAssessmentData;
        private System.Windows.Forms.ToolStripMenuItem btnViewScoreSummary;
        private System.Windows.Forms.ToolStripMenuItem btnViewScoreDetail;
        private System.Windows.Forms.ToolStripMenuItem btnGetNarrativeReport;
        private System.Windows.Forms.ToolStripMenuItem btnViewNarrativeReport;
    }
}
