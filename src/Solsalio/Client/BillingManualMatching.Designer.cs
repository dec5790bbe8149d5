using System.Windows.Forms;
using System.Drawing;
using Janus.Windows.CalendarCombo;
using Tortara.Framework.Controls;
using Xceed.Grid;

namespace Solsalio.Client
{
    partial class BillingManualMatching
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

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlMain = new Tortara.Framework.Controls.NPanel();
            this.pnlSearch = new Tortara.Framework.Controls.NPanel();
            this.grpSearch = new Tortara.Framework.Controls.NGroupBox();
            this.btnClear = new Tortara.Framework.Controls.NButton();
            this.btnSearch = new Tortara.Framework.Controls.NButton();
            this.txtModifier = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblModifier = new Tortara.Framework.Controls.NLabel();
            this.txtProcCode = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblProcCode = new Tortara.Framework.Controls.NLabel();
            this.txtLastName = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblLastName = new Tortara.Framework.Controls.NLabel();
            this.txtFirstName = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblFirstName = new Tortara.Framework.Controls.NLabel();
            this.dteServiceTo = new Tortara.Framework.Controls.NJanusCalendar();
            this.lblServiceTo = new Tortara.Framework.Controls.NLabel();
            this.dteServiceFrom = new Tortara.Framework.Controls.NJanusCalendar();
            this.lblServiceFrom = new Tortara.Framework.Controls.NLabel();
            this.cboPatientId = new Tortara.Framework.Controls.NStandardCombo();
            this.lblPatientId = new Tortara.Framework.Controls.NLabel();
            this.pnlGrid = new Tortara.Framework.Controls.NPanel();
            this.grpGrid = new Tortara.Framework.Controls.NGroupBox();
            this.grdMain = new Tortara.Framework.Controls.NGrid();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.groupByRow1 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.pnlButtons = new Tortara.Framework.Controls.NPanel();
            this.btnMatch = new Tortara.Framework.Controls.NButton();
            this.btnCancel = new Tortara.Framework.Controls.NButton();
            this.pnlMain.SuspendLayout();
            this.pnlSearch.SuspendLayout();
            this.grpSearch.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            this.grpGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlMain.AssociatedLabel = null;
            this.pnlMain.BackColor = System.Drawing.Color.Transparent;
            this.pnlMain.CanGrowHorizontally = false;
            this.pnlMain.CanGrowVertically = false;
            this.pnlMain.Controls.Add(this.pnlSearch);
            this.pnlMain.Controls.Add(this.pnlGrid);
            this.pnlMain.Controls.Add(this.pnlButtons);
            this.pnlMain.FixedHeight = 0D;
            this.pnlMain.FixedWidth = 0D;
            this.pnlMain.HeightFactor = 1D;
            this.pnlMain.Location = new System.Drawing.Point(4, 4);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Required = false;
            this.pnlMain.Size = new System.Drawing.Size(784, 490);
            this.pnlMain.TabIndex = 0;
            this.pnlMain.WidthFactor = 1D;
            // 
            // pnlSearch
            // 
            this.pnlSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSearch.AssociatedLabel = null;
            this.pnlSearch.BackColor = System.Drawing.Color.Transparent;
            this.pnlSearch.CanGrowHorizontally = false;
            this.pnlSearch.CanGrowVertically = false;
            this.pnlSearch.Controls.Add(this.grpSearch);
            this.pnlSearch.FixedHeight = 0D;
            this.pnlSearch.FixedWidth = 0D;
            this.pnlSearch.HeightFactor = 1D;
            this.pnlSearch.Location = new System.Drawing.Point(4, 4);
            this.pnlSearch.Name = "pnlSearch";
            this.pnlSearch.Required = false;
            this.pnlSearch.Size = new System.Drawing.Size(777, 114);
            this.pnlSearch.TabIndex = 2;
            this.pnlSearch.WidthFactor = 1D;
            // 
            // grpSearch
            // 
            this.grpSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpSearch.AssociatedLabel = null;
            this.grpSearch.CanGrowHorizontally = false;
            this.grpSearch.CanGrowVertically = false;
            this.grpSearch.Controls.Add(this.btnClear);
            this.grpSearch.Controls.Add(this.btnSearch);
            this.grpSearch.Controls.Add(this.txtModifier);
            this.grpSearch.Controls.Add(this.lblModifier);
            this.grpSearch.Controls.Add(this.txtProcCode);
            this.grpSearch.Controls.Add(this.lblProcCode);
            this.grpSearch.Controls.Add(this.txtLastName);
            this.grpSearch.Controls.Add(this.lblLastName);
            this.grpSearch.Controls.Add(this.txtFirstName);
            this.grpSearch.Controls.Add(this.lblFirstName);
            this.grpSearch.Controls.Add(this.dteServiceTo);
            this.grpSearch.Controls.Add(this.lblServiceTo);
            this.grpSearch.Controls.Add(this.dteServiceFrom);
            this.grpSearch.Controls.Add(this.lblServiceFrom);
            this.grpSearch.Controls.Add(this.cboPatientId);
            this.grpSearch.Controls.Add(this.lblPatientId);
            this.grpSearch.FixedHeight = 0D;
            this.grpSearch.FixedWidth = 0D;
            this.grpSearch.HeightFactor = 1D;
            this.grpSearch.Location = new System.Drawing.Point(4, 4);
            this.grpSearch.Name = "grpSearch";
            this.grpSearch.Required = false;
            this.grpSearch.Size = new System.Drawing.Size(770, 107);
            this.grpSearch.TabIndex = 0;
            this.grpSearch.TabStop = false;
            this.grpSearch.Text = "Service Line Search Criteria";
            this.grpSearch.WidthFactor = 1D;
            // 
            // btnClear
            // 
            this.btnClear.AssociatedLabel = null;
            this.btnClear.AssociatedMenuName = null;
            this.btnClear.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Custom;
            this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClear.Location = new System.Drawing.Point(688, 49);
            this.btnClear.Name = "btnClear";
            this.btnClear.Required = false;
            this.btnClear.Size = new System.Drawing.Size(75, 23);
            this.btnClear.TabIndex = 15;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnSearch
            // 
            this.btnSearch.AssociatedLabel = null;
            this.btnSearch.AssociatedMenuName = null;
            this.btnSearch.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Custom;
            this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSearch.Location = new System.Drawing.Point(688, 20);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Required = false;
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 14;
            this.btnSearch.Text = "Search";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // txtModifier
            // 
            this.txtModifier.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtModifier.AssociatedLabel = null;
            this.txtModifier.HiddenText = "";
            this.txtModifier.IsDirty = false;
            this.txtModifier.Location = new System.Drawing.Point(526, 50);
            this.txtModifier.Name = "txtModifier";
            this.txtModifier.Required = false;
            this.txtModifier.ShowCutCopyPasteContextMenu = false;
            this.txtModifier.Size = new System.Drawing.Size(130, 19);
            this.txtModifier.TabIndex = 13;
            this.txtModifier.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Char;
            this.txtModifier.UnderlineYOffset = 0;
            // 
            // lblModifier
            // 
            this.lblModifier.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblModifier.AssociatedLabel = null;
            this.lblModifier.AutoSize = true;
            this.lblModifier.IsDataLabel = false;
            this.lblModifier.Location = new System.Drawing.Point(462, 51);
            this.lblModifier.Name = "lblModifier";
            this.lblModifier.Required = false;
            this.lblModifier.Size = new System.Drawing.Size(47, 13);
            this.lblModifier.TabIndex = 12;
            this.lblModifier.Text = "Modifier:";
            // 
            // txtProcCode
            // 
            this.txtProcCode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProcCode.AssociatedLabel = null;
            this.txtProcCode.HiddenText = "";
            this.txtProcCode.IsDirty = false;
            this.txtProcCode.Location = new System.Drawing.Point(345, 50);
            this.txtProcCode.Name = "txtProcCode";
            this.txtProcCode.Required = false;
            this.txtProcCode.ShowCutCopyPasteContextMenu = false;
            this.txtProcCode.Size = new System.Drawing.Size(107, 19);
            this.txtProcCode.TabIndex = 11;
            this.txtProcCode.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Char;
            this.txtProcCode.UnderlineYOffset = 0;
            // 
            // lblProcCode
            // 
            this.lblProcCode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblProcCode.AssociatedLabel = null;
            this.lblProcCode.AutoSize = true;
            this.lblProcCode.IsDataLabel = false;
            this.lblProcCode.Location = new System.Drawing.Point(253, 51);
            this.lblProcCode.Name = "lblProcCode";
            this.lblProcCode.Required = false;
            this.lblProcCode.Size = new System.Drawing.Size(87, 13);
            this.lblProcCode.TabIndex = 10;
            this.lblProcCode.Text = "Procedure Code:";
            // 
            // txtLastName
            // 
            this.txtLastName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLastName.AssociatedLabel = null;
            this.txtLastName.HiddenText = "";
            this.txtLastName.IsDirty = false;
            this.txtLastName.Location = new System.Drawing.Point(526, 22);
            this.txtLastName.Name = "txtLastName";
            this.txtLastName.Required = false;
            this.txtLastName.ShowCutCopyPasteContextMenu = false;
            this.txtLastName.Size = new System.Drawing.Size(149, 19);
            this.txtLastName.TabIndex = 9;
            this.txtLastName.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Char;
            this.txtLastName.UnderlineYOffset = 0;
            // 
            // lblLastName
            // 
            this.lblLastName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLastName.AssociatedLabel = null;
            this.lblLastName.AutoSize = true;
            this.lblLastName.IsDataLabel = false;
            this.lblLastName.Location = new System.Drawing.Point(462, 24);
            this.lblLastName.Name = "lblLastName";
            this.lblLastName.Required = false;
            this.lblLastName.Size = new System.Drawing.Size(61, 13);
            this.lblLastName.TabIndex = 8;
            this.lblLastName.Text = "Last Name:";
            // 
            // txtFirstName
            // 
            this.txtFirstName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFirstName.AssociatedLabel = null;
            this.txtFirstName.HiddenText = "";
            this.txtFirstName.IsDirty = false;
            this.txtFirstName.Location = new System.Drawing.Point(345, 22);
            this.txtFirstName.Name = "txtFirstName";
            this.txtFirstName.Required = false;
            this.txtFirstName.ShowCutCopyPasteContextMenu = false;
            this.txtFirstName.Size = new System.Drawing.Size(107, 19);
            this.txtFirstName.TabIndex = 7;
            this.txtFirstName.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Char;
            this.txtFirstName.UnderlineYOffset = 0;
            // 
            // lblFirstName
            // 
            this.lblFirstName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFirstName.AssociatedLabel = null;
            this.lblFirstName.AutoSize = true;
            this.lblFirstName.IsDataLabel = false;
            this.lblFirstName.Location = new System.Drawing.Point(281, 24);
            this.lblFirstName.Name = "lblFirstName";
            this.lblFirstName.Required = false;
            this.lblFirstName.Size = new System.Drawing.Size(60, 13);
            this.lblFirstName.TabIndex = 6;
            this.lblFirstName.Text = "First Name:";
            // 
            // dteServiceTo
            // 
            this.dteServiceTo.AssociatedLabel = null;
            this.dteServiceTo.BindableValue = new System.DateTime(2018, 10, 26, 0, 0, 0, 0);
            this.dteServiceTo.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteServiceTo.DropDownCalendar.Name = "";
            this.dteServiceTo.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteServiceTo.DropDownCalendar.TabIndex = 0;
            this.dteServiceTo.EditStyle = Janus.Windows.CalendarCombo.EditStyle.EditBox;
            this.dteServiceTo.IsDirty = false;
            this.dteServiceTo.Location = new System.Drawing.Point(85, 75);
            this.dteServiceTo.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteServiceTo.Name = "dteServiceTo";
            this.dteServiceTo.Nullable = true;
            this.dteServiceTo.Required = false;
            this.dteServiceTo.Size = new System.Drawing.Size(128, 20);
            this.dteServiceTo.TabIndex = 5;
            this.dteServiceTo.Value = new System.DateTime(2018, 10, 26, 0, 0, 0, 0);
            // 
            // lblServiceTo
            // 
            this.lblServiceTo.AssociatedLabel = null;
            this.lblServiceTo.AutoSize = true;
            this.lblServiceTo.IsDataLabel = false;
            this.lblServiceTo.Location = new System.Drawing.Point(7, 78);
            this.lblServiceTo.Name = "lblServiceTo";
            this.lblServiceTo.Required = false;
            this.lblServiceTo.Size = new System.Drawing.Size(62, 13);
            this.lblServiceTo.TabIndex = 4;
            this.lblServiceTo.Text = "Service To:";
            // 
            // dteServiceFrom
            // 
            this.dteServiceFrom.AssociatedLabel = null;
            this.dteServiceFrom.BindableValue = new System.DateTime(2018, 10, 26, 0, 0, 0, 0);
            this.dteServiceFrom.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteServiceFrom.DropDownCalendar.Name = "";
            this.dteServiceFrom.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteServiceFrom.DropDownCalendar.TabIndex = 0;
            this.dteServiceFrom.EditStyle = Janus.Windows.CalendarCombo.EditStyle.EditBox;
            this.dteServiceFrom.IsDirty = false;
            this.dteServiceFrom.Location = new System.Drawing.Point(85, 48);
            this.dteServiceFrom.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteServiceFrom.Name = "dteServiceFrom";
            this.dteServiceFrom.Nullable = true;
            this.dteServiceFrom.Required = false;
            this.dteServiceFrom.Size = new System.Drawing.Size(128, 20);
            this.dteServiceFrom.TabIndex = 3;
            this.dteServiceFrom.Value = new System.DateTime(2018, 10, 26, 0, 0, 0, 0);
            // 
            // lblServiceFrom
            // 
            this.lblServiceFrom.AssociatedLabel = null;
            this.lblServiceFrom.AutoSize = true;
            this.lblServiceFrom.IsDataLabel = false;
            this.lblServiceFrom.Location = new System.Drawing.Point(7, 51);
            this.lblServiceFrom.Name = "lblServiceFrom";
            this.lblServiceFrom.Required = false;
            this.lblServiceFrom.Size = new System.Drawing.Size(72, 13);
            this.lblServiceFrom.TabIndex = 2;
            this.lblServiceFrom.Text = "Service From:";
            // 
            // cboPatientId
            // 
            this.cboPatientId.AssociatedLabel = null;
            this.cboPatientId.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboPatientId.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboPatientId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPatientId.FormattingEnabled = true;
            this.cboPatientId.IsDirty = false;
            this.cboPatientId.Location = new System.Drawing.Point(85, 20);
            this.cboPatientId.Name = "cboPatientId";
            this.cboPatientId.Required = false;
            this.cboPatientId.Size = new System.Drawing.Size(186, 21);
            this.cboPatientId.TabIndex = 1;
            // 
            // lblPatientId
            // 
            this.lblPatientId.AssociatedLabel = null;
            this.lblPatientId.AutoSize = true;
            this.lblPatientId.IsDataLabel = false;
            this.lblPatientId.Location = new System.Drawing.Point(7, 24);
            this.lblPatientId.Name = "lblPatientId";
            this.lblPatientId.Required = false;
            this.lblPatientId.Size = new System.Drawing.Size(57, 13);
            this.lblPatientId.TabIndex = 0;
            this.lblPatientId.Text = "Patient ID:";
            // 
            // pnlGrid
            // 
            this.pnlGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlGrid.AssociatedLabel = null;
            this.pnlGrid.BackColor = System.Drawing.Color.Transparent;
            this.pnlGrid.CanGrowHorizontally = false;
            this.pnlGrid.CanGrowVertically = false;
            this.pnlGrid.Controls.Add(this.grpGrid);
            this.pnlGrid.FixedHeight = 0D;
            this.pnlGrid.FixedWidth = 0D;
            this.pnlGrid.HeightFactor = 1D;
            this.pnlGrid.Location = new System.Drawing.Point(4, 124);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Required = false;
            this.pnlGrid.Size = new System.Drawing.Size(777, 309);
            this.pnlGrid.TabIndex = 1;
            this.pnlGrid.WidthFactor = 1D;
            // 
            // grpGrid
            // 
            this.grpGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpGrid.AssociatedLabel = null;
            this.grpGrid.CanGrowHorizontally = false;
            this.grpGrid.CanGrowVertically = false;
            this.grpGrid.Controls.Add(this.grdMain);
            this.grpGrid.FixedHeight = 0D;
            this.grpGrid.FixedWidth = 0D;
            this.grpGrid.HeightFactor = 1D;
            this.grpGrid.Location = new System.Drawing.Point(4, 4);
            this.grpGrid.Name = "grpGrid";
            this.grpGrid.Required = false;
            this.grpGrid.Size = new System.Drawing.Size(770, 302);
            this.grpGrid.TabIndex = 0;
            this.grpGrid.TabStop = false;
            this.grpGrid.Text = "Matching Service Lines";
            this.grpGrid.WidthFactor = 1D;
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
            this.grdMain.FixedHeaderRows.Add(this.groupByRow1);
            this.grdMain.FixedHeaderRows.Add(this.columnManagerRow1);
            this.grdMain.Location = new System.Drawing.Point(7, 20);
            this.grdMain.Name = "grdMain";
            this.grdMain.ReadOnly = true;
            this.grdMain.RowSelectorPane.Visible = false;
            this.grdMain.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.grdMain.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdMain.Size = new System.Drawing.Size(757, 276);
            this.grdMain.TabIndex = 0;
            this.grdMain.UIStyle = Xceed.UI.UIStyle.MICROSOFT_OFFICE2K;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlButtons.AssociatedLabel = null;
            this.pnlButtons.BackColor = System.Drawing.Color.Transparent;
            this.pnlButtons.CanGrowHorizontally = false;
            this.pnlButtons.CanGrowVertically = false;
            this.pnlButtons.Controls.Add(this.btnMatch);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.FixedHeight = 0D;
            this.pnlButtons.FixedWidth = 0D;
            this.pnlButtons.HeightFactor = 1D;
            this.pnlButtons.Location = new System.Drawing.Point(4, 439);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Required = false;
            this.pnlButtons.Size = new System.Drawing.Size(777, 48);
            this.pnlButtons.TabIndex = 0;
            this.pnlButtons.WidthFactor = 1D;
            // 
            // btnMatch
            // 
            this.btnMatch.AssociatedLabel = null;
            this.btnMatch.AssociatedMenuName = null;
            this.btnMatch.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Custom;
            this.btnMatch.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnMatch.Location = new System.Drawing.Point(609, 13);
            this.btnMatch.Name = "btnMatch";
            this.btnMatch.Required = false;
            this.btnMatch.Size = new System.Drawing.Size(78, 23);
            this.btnMatch.TabIndex = 1;
            this.btnMatch.Text = "Match";
            this.btnMatch.UseVisualStyleBackColor = true;
            this.btnMatch.Click += new System.EventHandler(this.btnMatch_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AssociatedLabel = null;
            this.btnCancel.AssociatedMenuName = null;
            this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Custom;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(693, 13);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Required = false;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // BillingManualMatching
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMain);
            this.Name = "BillingManualMatching";
            this.pnlMain.ResumeLayout(false);
            this.pnlSearch.ResumeLayout(false);
            this.grpSearch.ResumeLayout(false);
            this.grpSearch.PerformLayout();
            this.pnlGrid.ResumeLayout(false);
            this.grpGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private NPanel pnlMain;
        private NPanel pnlGrid;
        private NPanel pnlButtons;
        private NButton btnMatch;
        private NButton btnCancel;
        private NPanel pnlSearch;
        private NGroupBox grpSearch;
        private NLabel lblServiceFrom;
        private NStandardCombo cboPatientId;
        private NLabel lblPatientId;
        private NJanusCalendar dteServiceFrom;
        private NJanusCalendar dteServiceTo;
        private NLabel lblServiceTo;
        private NSimpleTextBox txtLastName;
        private NLabel lblLastName;
        private NSimpleTextBox txtFirstName;
        private NLabel lblFirstName;
        private NSimpleTextBox txtModifier;
        private NLabel lblModifier;
        private NSimpleTextBox txtProcCode;
        private NLabel lblProcCode;
        private NGroupBox grpGrid;
        private NGrid grdMain;
        private DataRow dataRowTemplate1;
        private GroupByRow groupByRow1;
        private ColumnManagerRow columnManagerRow1;
        private NButton btnClear;
        private NButton btnSearch;
    }
}
