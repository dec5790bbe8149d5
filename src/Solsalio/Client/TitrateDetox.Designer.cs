using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Tortara.Framework.Controls;
using Xceed.Grid;

namespace Solsalio.Client
{
    public partial class TitrateDetox : MethCenteredSDIChildDoc, ISolsalioForm
    {
        /// <summary>
        /// Edit Detail button and form double-click share the grid's double-click handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpTitrateDetoxInfo = new Tortara.Framework.Controls.NGroupBox();
            this.btnEditDetail = new Tortara.Framework.Controls.NButton();
            this.btnRefreshCombo = new Tortara.Framework.Controls.NButton();
            this.txtStartingDose4 = new Tortara.Framework.Controls.NNumericTextBox();
            this.grpReasonNotes = new Tortara.Framework.Controls.NGroupBox();
            this.txtReason = new Tortara.Framework.Controls.NSimpleTextBox();
            this.cboDoctor = new Tortara.Framework.Controls.NStandardCombo();
            this.txtStartingDose3 = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblDoctor = new Tortara.Framework.Controls.NLabel();
            this.nLabel28 = new Tortara.Framework.Controls.NLabel();
            this.btnDeleteTemplate = new Tortara.Framework.Controls.NButton();
            this.txtStartingDose2 = new Tortara.Framework.Controls.NNumericTextBox();
            this.btnAddEditTemplate = new Tortara.Framework.Controls.NButton();
            this.txtStartingDose1 = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblTemplateType = new Tortara.Framework.Controls.NLabel();
            this.lblCurrentDoseAmount = new Tortara.Framework.Controls.NLabel();
            this.lblFChangeBy1 = new Tortara.Framework.Controls.NLabel();
            this.cboTitrateDetoxTemplate = new Tortara.Framework.Controls.NStandardCombo();
            this.lblFChangeBy2 = new Tortara.Framework.Controls.NLabel();
            this.lblRequired = new Tortara.Framework.Controls.NLabel();
            this.lblFChangeBy3 = new Tortara.Framework.Controls.NLabel();
            this.btnClose = new Tortara.Framework.Controls.NButton();
            this.lblFChangeBy4 = new Tortara.Framework.Controls.NLabel();
            this.btnSaveSchedule = new Tortara.Framework.Controls.NButton();
            this.chkShowPast = new Tortara.Framework.Controls.NCheckBox();
            this.btnDelete = new Tortara.Framework.Controls.NButton();
            this.btnDeleteAll = new Tortara.Framework.Controls.NButton();
            this.btnHoldRestart = new Tortara.Framework.Controls.NButton();
            this.radCustomSchedule = new Tortara.Framework.Controls.NRadioButton();
            this.grpCustomSchedule = new Tortara.Framework.Controls.NGroupBox();
            this.lblCDoseBy4 = new Tortara.Framework.Controls.NLabel();
            this.btnAdd = new Tortara.Framework.Controls.NButton();
            this.lblCDoseBy3 = new Tortara.Framework.Controls.NLabel();
            this.dteChangeDoseBy = new Tortara.Framework.Controls.NJanusCalendar();
            this.lblCDoseBy2 = new Tortara.Framework.Controls.NLabel();
            this.lblCDoseBy1 = new Tortara.Framework.Controls.NLabel();
            this.nLabel19 = new Tortara.Framework.Controls.NLabel();
            this.txtCDoseBy4 = new Tortara.Framework.Controls.NNumericTextBox();
            this.txtCDoseBy3 = new Tortara.Framework.Controls.NNumericTextBox();
            this.nLabel18 = new Tortara.Framework.Controls.NLabel();
            this.txtCDoseBy2 = new Tortara.Framework.Controls.NNumericTextBox();
            this.nLabel17 = new Tortara.Framework.Controls.NLabel();
            this.txtCDoseBy1 = new Tortara.Framework.Controls.NNumericTextBox();
            this.nGroupBox1 = new Tortara.Framework.Controls.NGroupBox();
            this.grdTDSchedule = new Tortara.Framework.Controls.NGrid();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.cboTitrateUpDownType = new Tortara.Framework.Controls.NStandardCombo();
            this.nLabel1 = new Tortara.Framework.Controls.NLabel();
            this.grpFixedSchedule = new Tortara.Framework.Controls.NGroupBox();
            this.dteFixedScheduleStart = new Tortara.Framework.Controls.NJanusCalendar();
            this.lbldteFixedScheduleStart = new Tortara.Framework.Controls.NLabel();
            this.lblDaysRemainingTotal = new Tortara.Framework.Controls.NLabel();
            this.nLabel5 = new Tortara.Framework.Controls.NLabel();
            this.nLabel8 = new Tortara.Framework.Controls.NLabel();
            this.txtApplyChanges = new Tortara.Framework.Controls.NNumericTextBox();
            this.txtStop4 = new Tortara.Framework.Controls.NNumericTextBox();
            this.txtStop3 = new Tortara.Framework.Controls.NNumericTextBox();
            this.txtStop2 = new Tortara.Framework.Controls.NNumericTextBox();
            this.txtStop1 = new Tortara.Framework.Controls.NNumericTextBox();
            this.txtFChangeBy4 = new Tortara.Framework.Controls.NNumericTextBox();
            this.txtFChangeBy3 = new Tortara.Framework.Controls.NNumericTextBox();
            this.txtFChangeBy2 = new Tortara.Framework.Controls.NNumericTextBox();
            this.txtFChangeBy1 = new Tortara.Framework.Controls.NNumericTextBox();
            this.btnGenerate = new Tortara.Framework.Controls.NButton();
            this.lblDaysRemaining = new Tortara.Framework.Controls.NLabel();
            this.nLabel3 = new Tortara.Framework.Controls.NLabel();
            this.grpChangeDoseBy = new Tortara.Framework.Controls.NGroupBox();
            this.radFixedPercentage = new Tortara.Framework.Controls.NRadioButton();
            this.radFixedAmount = new Tortara.Framework.Controls.NRadioButton();
            this.nLabel32 = new Tortara.Framework.Controls.NLabel();
            this.nLabel31 = new Tortara.Framework.Controls.NLabel();
            this.lblChangeDoseByType = new Tortara.Framework.Controls.NLabel();
            this.radFixedSchedule = new Tortara.Framework.Controls.NRadioButton();
            this.pnlMain.SuspendLayout();
            this.grpTitrateDetoxInfo.SuspendLayout();
            this.grpReasonNotes.SuspendLayout();
            this.grpCustomSchedule.SuspendLayout();
            this.nGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdTDSchedule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.grpFixedSchedule.SuspendLayout();
            this.grpChangeDoseBy.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.grpTitrateDetoxInfo);
            // 
            // grpTitrateDetoxInfo
            // 
            this.grpTitrateDetoxInfo.AssociatedLabel = null;
            this.grpTitrateDetoxInfo.CanGrowHorizontally = false;
            this.grpTitrateDetoxInfo.CanGrowVertically = false;
            this.grpTitrateDetoxInfo.Controls.Add(this.btnEditDetail);
            this.grpTitrateDetoxInfo.Controls.Add(this.btnRefreshCombo);
            this.grpTitrateDetoxInfo.Controls.Add(this.txtStartingDose4);
            this.grpTitrateDetoxInfo.Controls.Add(this.grpReasonNotes);
            this.grpTitrateDetoxInfo.Controls.Add(this.cboDoctor);
            this.grpTitrateDetoxInfo.Controls.Add(this.txtStartingDose3);
            this.grpTitrateDetoxInfo.Controls.Add(this.lblDoctor);
            this.grpTitrateDetoxInfo.Controls.Add(this.nLabel28);
            this.grpTitrateDetoxInfo.Controls.Add(this.btnDeleteTemplate);
            this.grpTitrateDetoxInfo.Controls.Add(this.txtStartingDose2);
            this.grpTitrateDetoxInfo.Controls.Add(this.btnAddEditTemplate);
            this.grpTitrateDetoxInfo.Controls.Add(this.txtStartingDose1);
            this.grpTitrateDetoxInfo.Controls.Add(this.lblTemplateType);
            this.grpTitrateDetoxInfo.Controls.Add(this.lblCurrentDoseAmount);
            this.grpTitrateDetoxInfo.Controls.Add(this.lblFChangeBy1);
            this.grpTitrateDetoxInfo.Controls.Add(this.cboTitrateDetoxTemplate);
            this.grpTitrateDetoxInfo.Controls.Add(this.lblFChangeBy2);
            this.grpTitrateDetoxInfo.Controls.Add(this.lblRequired);
            this.grpTitrateDetoxInfo.Controls.Add(this.lblFChangeBy3);
            this.grpTitrateDetoxInfo.Controls.Add(this.btnClose);
            this.grpTitrateDetoxInfo.Controls.Add(this.lblFChangeBy4);
            this.grpTitrateDetoxInfo.Controls.Add(this.btnSaveSchedule);
            this.grpTitrateDetoxInfo.Controls.Add(this.chkShowPast);
            this.grpTitrateDetoxInfo.Controls.Add(this.btnDelete);
            this.grpTitrateDetoxInfo.Controls.Add(this.btnDeleteAll);
            this.grpTitrateDetoxInfo.Controls.Add(this.btnHoldRestart);
            this.grpTitrateDetoxInfo.Controls.Add(this.radCustomSchedule);
            this.grpTitrateDetoxInfo.Controls.Add(this.grpCustomSchedule);
            this.grpTitrateDetoxInfo.Controls.Add(this.nGroupBox1);
            this.grpTitrateDetoxInfo.Controls.Add(this.cboTitrateUpDownType);
            this.grpTitrateDetoxInfo.Controls.Add(this.nLabel1);
            this.grpTitrateDetoxInfo.Controls.Add(this.grpFixedSchedule);
            this.grpTitrateDetoxInfo.FixedHeight = 0D;
            this.grpTitrateDetoxInfo.FixedWidth = 0D;
            this.grpTitrateDetoxInfo.HeightFactor = 1D;
            this.grpTitrateDetoxInfo.Location = new System.Drawing.Point(11, 3);
            this.grpTitrateDetoxInfo.Name = "grpTitrateDetoxInfo";
            this.grpTitrateDetoxInfo.Required = false;
            this.grpTitrateDetoxInfo.Size = new System.Drawing.Size(770, 452);
            this.grpTitrateDetoxInfo.TabIndex = 0;
            this.grpTitrateDetoxInfo.TabStop = false;
            this.grpTitrateDetoxInfo.Text = "Titrate/Detox Information";
            this.grpTitrateDetoxInfo.WidthFactor = 1D;
            // 
            // btnEditDetail
            // 
            this.btnEditDetail.AssociatedLabel = null;
            this.btnEditDetail.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Editor;
            this.btnEditDetail.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEditDetail.Location = new System.Drawing.Point(695, 37);
            this.btnEditDetail.Name = "btnEditDetail";
            this.btnEditDetail.Required = false;
            this.btnEditDetail.Size = new System.Drawing.Size(69, 23);
            this.btnEditDetail.TabIndex = 62;
            this.btnEditDetail.Text = "Edit Detail";
            this.btnEditDetail.Click += new System.EventHandler(this.grdTDSchedule_DoubleClick);
            // 
            // btnRefreshCombo
            // 
            this.btnRefreshCombo.AssociatedLabel = null;
            this.btnRefreshCombo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnRefreshCombo.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Editor;
            this.btnRefreshCombo.FlatAppearance.BorderSize = 0;
            this.btnRefreshCombo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnRefreshCombo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnRefreshCombo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRefreshCombo.Location = new System.Drawing.Point(619, 8);
            this.btnRefreshCombo.Name = "btnRefreshCombo";
            this.btnRefreshCombo.Required = false;
            this.btnRefreshCombo.Size = new System.Drawing.Size(48, 23);
            this.btnRefreshCombo.TabIndex = 1;
            this.btnRefreshCombo.UseVisualStyleBackColor = true;
            this.btnRefreshCombo.Click += new System.EventHandler(this.btnRefreshCombo_Click);
            this.btnRefreshCombo.MouseHover += new System.EventHandler(this.btnRefreshCombo_MouseHover);
            // 
            // txtStartingDose4
            // 
            this.txtStartingDose4.AllowNegative = false;
            this.txtStartingDose4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtStartingDose4.AssociatedLabel = null;
            this.txtStartingDose4.ForceDecimals = false;
            this.txtStartingDose4.HiddenText = "";
            this.txtStartingDose4.IsDirty = true;
            this.txtStartingDose4.Location = new System.Drawing.Point(342, 83);
            this.txtStartingDose4.MaxValue = 10000D;
            this.txtStartingDose4.MinValue = 0D;
            this.txtStartingDose4.Name = "txtStartingDose4";
            this.txtStartingDose4.NumberOfDecimalDigits = 2;
            this.txtStartingDose4.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.DecimalNumber;
            this.txtStartingDose4.Required = false;
            this.txtStartingDose4.ShowCutCopyPasteContextMenu = false;
            this.txtStartingDose4.Size = new System.Drawing.Size(40, 19);
            this.txtStartingDose4.TabIndex = 8;
            this.txtStartingDose4.UnderlineYOffset = 0;
            // 
            // grpReasonNotes
            // 
            this.grpReasonNotes.AssociatedLabel = null;
            this.grpReasonNotes.CanGrowHorizontally = false;
            this.grpReasonNotes.CanGrowVertically = false;
            this.grpReasonNotes.Controls.Add(this.txtReason);
            this.grpReasonNotes.FixedHeight = 0D;
            this.grpReasonNotes.FixedWidth = 0D;
            this.grpReasonNotes.HeightFactor = 1D;
            this.grpReasonNotes.Location = new System.Drawing.Point(404, 323);
            this.grpReasonNotes.Name = "grpReasonNotes";
            this.grpReasonNotes.Required = false;
            this.grpReasonNotes.Size = new System.Drawing.Size(360, 92);
            this.grpReasonNotes.TabIndex = 12;
            this.grpReasonNotes.TabStop = false;
            this.grpReasonNotes.Text = "Reason/Notes:";
            this.grpReasonNotes.WidthFactor = 1D;
            // 
            // txtReason
            // 
            this.txtReason.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtReason.AssociatedLabel = null;
            this.txtReason.HiddenText = "";
            this.txtReason.IsDirty = false;
            this.txtReason.Location = new System.Drawing.Point(6, 19);
            this.txtReason.Multiline = true;
            this.txtReason.Name = "txtReason";
            this.txtReason.Required = false;
            this.txtReason.ShowCutCopyPasteContextMenu = false;
            this.txtReason.Size = new System.Drawing.Size(348, 63);
            this.txtReason.TabIndex = 0;
            this.txtReason.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.MultiLine;
            this.txtReason.UnderlineYOffset = 0;
            // 
            // cboDoctor
            // 
            this.cboDoctor.AssociatedLabel = null;
            this.cboDoctor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDoctor.FormattingEnabled = true;
            this.cboDoctor.IsDirty = true;
            this.cboDoctor.Location = new System.Drawing.Point(404, 37);
            this.cboDoctor.Name = "cboDoctor";
            this.cboDoctor.Required = true;
            this.cboDoctor.Size = new System.Drawing.Size(175, 21);
            this.cboDoctor.TabIndex = 4;
            // 
            // txtStartingDose3
            // 
            this.txtStartingDose3.AllowNegative = false;
            this.txtStartingDose3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtStartingDose3.AssociatedLabel = null;
            this.txtStartingDose3.ForceDecimals = false;
            this.txtStartingDose3.HiddenText = "";
            this.txtStartingDose3.IsDirty = true;
            this.txtStartingDose3.Location = new System.Drawing.Point(296, 83);
            this.txtStartingDose3.MaxValue = 10000D;
            this.txtStartingDose3.MinValue = 0D;
            this.txtStartingDose3.Name = "txtStartingDose3";
            this.txtStartingDose3.NumberOfDecimalDigits = 2;
            this.txtStartingDose3.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.DecimalNumber;
            this.txtStartingDose3.Required = false;
            this.txtStartingDose3.ShowCutCopyPasteContextMenu = false;
            this.txtStartingDose3.Size = new System.Drawing.Size(40, 19);
            this.txtStartingDose3.TabIndex = 7;
            this.txtStartingDose3.UnderlineYOffset = 0;
            // 
            // lblDoctor
            // 
            this.lblDoctor.AssociatedLabel = null;
            this.lblDoctor.IsDataLabel = false;
            this.lblDoctor.Location = new System.Drawing.Point(361, 40);
            this.lblDoctor.Name = "lblDoctor";
            this.lblDoctor.Required = false;
            this.lblDoctor.Size = new System.Drawing.Size(87, 13);
            this.lblDoctor.TabIndex = 32;
            this.lblDoctor.Text = "Doctor:";
            // 
            // nLabel28
            // 
            this.nLabel28.AssociatedLabel = null;
            this.nLabel28.IsDataLabel = false;
            this.nLabel28.Location = new System.Drawing.Point(21, 66);
            this.nLabel28.Name = "nLabel28";
            this.nLabel28.Required = false;
            this.nLabel28.Size = new System.Drawing.Size(170, 13);
            this.nLabel28.TabIndex = 72;
            this.nLabel28.Text = "Dose #\'s (including Split Doses):";
            // 
            // btnDeleteTemplate
            // 
            this.btnDeleteTemplate.AssociatedLabel = null;
            this.btnDeleteTemplate.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Editor;
            this.btnDeleteTemplate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDeleteTemplate.Location = new System.Drawing.Point(508, 421);
            this.btnDeleteTemplate.Name = "btnDeleteTemplate";
            this.btnDeleteTemplate.Required = false;
            this.btnDeleteTemplate.Size = new System.Drawing.Size(94, 23);
            this.btnDeleteTemplate.TabIndex = 17;
            this.btnDeleteTemplate.Text = "Delete &Template";
            this.btnDeleteTemplate.UseVisualStyleBackColor = true;
            this.btnDeleteTemplate.Visible = false;
            this.btnDeleteTemplate.Click += new System.EventHandler(this.btnDeleteTemplate_Click);
            // 
            // txtStartingDose2
            // 
            this.txtStartingDose2.AllowNegative = false;
            this.txtStartingDose2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtStartingDose2.AssociatedLabel = null;
            this.txtStartingDose2.ForceDecimals = false;
            this.txtStartingDose2.HiddenText = "";
            this.txtStartingDose2.IsDirty = true;
            this.txtStartingDose2.Location = new System.Drawing.Point(250, 83);
            this.txtStartingDose2.MaxValue = 10000D;
            this.txtStartingDose2.MinValue = 0D;
            this.txtStartingDose2.Name = "txtStartingDose2";
            this.txtStartingDose2.NumberOfDecimalDigits = 2;
            this.txtStartingDose2.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.DecimalNumber;
            this.txtStartingDose2.Required = false;
            this.txtStartingDose2.ShowCutCopyPasteContextMenu = false;
            this.txtStartingDose2.Size = new System.Drawing.Size(40, 19);
            this.txtStartingDose2.TabIndex = 6;
            this.txtStartingDose2.UnderlineYOffset = 0;
            // 
            // btnAddEditTemplate
            // 
            this.btnAddEditTemplate.AssociatedLabel = null;
            this.btnAddEditTemplate.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Editor;
            this.btnAddEditTemplate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAddEditTemplate.Location = new System.Drawing.Point(695, 8);
            this.btnAddEditTemplate.Name = "btnAddEditTemplate";
            this.btnAddEditTemplate.Required = false;
            this.btnAddEditTemplate.Size = new System.Drawing.Size(69, 23);
            this.btnAddEditTemplate.TabIndex = 2;
            this.btnAddEditTemplate.Text = "&Add";
            this.btnAddEditTemplate.UseVisualStyleBackColor = true;
            this.btnAddEditTemplate.Click += new System.EventHandler(this.btnAddEditTemplate_Click);
            // 
            // txtStartingDose1
            // 
            this.txtStartingDose1.AllowNegative = false;
            this.txtStartingDose1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtStartingDose1.AssociatedLabel = null;
            this.txtStartingDose1.ForceDecimals = false;
            this.txtStartingDose1.HiddenText = "";
            this.txtStartingDose1.IsDirty = true;
            this.txtStartingDose1.Location = new System.Drawing.Point(204, 83);
            this.txtStartingDose1.MaxValue = 10000D;
            this.txtStartingDose1.MinValue = 0D;
            this.txtStartingDose1.Name = "txtStartingDose1";
            this.txtStartingDose1.NumberOfDecimalDigits = 2;
            this.txtStartingDose1.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.DecimalNumber;
            this.txtStartingDose1.Required = false;
            this.txtStartingDose1.ShowCutCopyPasteContextMenu = false;
            this.txtStartingDose1.Size = new System.Drawing.Size(40, 19);
            this.txtStartingDose1.TabIndex = 5;
            this.txtStartingDose1.UnderlineYOffset = 0;
            // 
            // lblTemplateType
            // 
            this.lblTemplateType.AssociatedLabel = null;
            this.lblTemplateType.AutoSize = true;
            this.lblTemplateType.IsDataLabel = false;
            this.lblTemplateType.Location = new System.Drawing.Point(14, 18);
            this.lblTemplateType.Name = "lblTemplateType";
            this.lblTemplateType.Required = false;
            this.lblTemplateType.Size = new System.Drawing.Size(114, 13);
            this.lblTemplateType.TabIndex = 31;
            this.lblTemplateType.Text = "Select Template Type:";
            // 
            // lblCurrentDoseAmount
            // 
            this.lblCurrentDoseAmount.AssociatedLabel = null;
            this.lblCurrentDoseAmount.IsDataLabel = false;
            this.lblCurrentDoseAmount.Location = new System.Drawing.Point(21, 86);
            this.lblCurrentDoseAmount.Name = "lblCurrentDoseAmount";
            this.lblCurrentDoseAmount.Required = false;
            this.lblCurrentDoseAmount.Size = new System.Drawing.Size(182, 13);
            this.lblCurrentDoseAmount.TabIndex = 73;
            this.lblCurrentDoseAmount.Text = "Current Dose Amounts (mgs):";
            // 
            // lblFChangeBy1
            // 
            this.lblFChangeBy1.AssociatedLabel = null;
            this.lblFChangeBy1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFChangeBy1.IsDataLabel = false;
            this.lblFChangeBy1.Location = new System.Drawing.Point(201, 66);
            this.lblFChangeBy1.Name = "lblFChangeBy1";
            this.lblFChangeBy1.Required = false;
            this.lblFChangeBy1.Size = new System.Drawing.Size(43, 13);
            this.lblFChangeBy1.TabIndex = 17;
            this.lblFChangeBy1.Text = "    1    ";
            // 
            // cboTitrateDetoxTemplate
            // 
            this.cboTitrateDetoxTemplate.AssociatedLabel = null;
            this.cboTitrateDetoxTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTitrateDetoxTemplate.FormattingEnabled = true;
            this.cboTitrateDetoxTemplate.IsDirty = false;
            this.cboTitrateDetoxTemplate.Location = new System.Drawing.Point(134, 10);
            this.cboTitrateDetoxTemplate.Name = "cboTitrateDetoxTemplate";
            this.cboTitrateDetoxTemplate.Required = false;
            this.cboTitrateDetoxTemplate.Size = new System.Drawing.Size(479, 21);
            this.cboTitrateDetoxTemplate.TabIndex = 0;
            this.cboTitrateDetoxTemplate.SelectedIndexChanged += new System.EventHandler(this.cboTitrateDetoxTemplate_SelectedIndexChanged);
            // 
            // lblFChangeBy2
            // 
            this.lblFChangeBy2.AssociatedLabel = null;
            this.lblFChangeBy2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFChangeBy2.IsDataLabel = false;
            this.lblFChangeBy2.Location = new System.Drawing.Point(253, 66);
            this.lblFChangeBy2.Name = "lblFChangeBy2";
            this.lblFChangeBy2.Required = false;
            this.lblFChangeBy2.Size = new System.Drawing.Size(40, 13);
            this.lblFChangeBy2.TabIndex = 18;
            this.lblFChangeBy2.Text = "   2    ";
            // 
            // lblRequired
            // 
            this.lblRequired.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblRequired.AssociatedLabel = null;
            this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
            this.lblRequired.IsDataLabel = false;
            this.lblRequired.Location = new System.Drawing.Point(115, 426);
            this.lblRequired.Name = "lblRequired";
            this.lblRequired.Required = false;
            this.lblRequired.Size = new System.Drawing.Size(100, 13);
            this.lblRequired.TabIndex = 28;
            this.lblRequired.Text = "*Required Fields";
            this.lblRequired.Visible = false;
            // 
            // lblFChangeBy3
            // 
            this.lblFChangeBy3.AssociatedLabel = null;
            this.lblFChangeBy3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFChangeBy3.IsDataLabel = false;
            this.lblFChangeBy3.Location = new System.Drawing.Point(298, 66);
            this.lblFChangeBy3.Name = "lblFChangeBy3";
            this.lblFChangeBy3.Required = false;
            this.lblFChangeBy3.Size = new System.Drawing.Size(40, 13);
            this.lblFChangeBy3.TabIndex = 19;
            this.lblFChangeBy3.Text = "   3    ";
            // 
            // btnClose
            // 
            this.btnClose.AssociatedLabel = null;
            this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Cancel;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClose.Location = new System.Drawing.Point(689, 421);
            this.btnClose.Name = "btnClose";
            this.btnClose.Required = false;
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 19;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblFChangeBy4
            // 
            this.lblFChangeBy4.AssociatedLabel = null;
            this.lblFChangeBy4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFChangeBy4.IsDataLabel = false;
            this.lblFChangeBy4.Location = new System.Drawing.Point(344, 66);
            this.lblFChangeBy4.Name = "lblFChangeBy4";
            this.lblFChangeBy4.Required = false;
            this.lblFChangeBy4.Size = new System.Drawing.Size(40, 13);
            this.lblFChangeBy4.TabIndex = 20;
            this.lblFChangeBy4.Text = "   4    ";
            // 
            // btnSaveSchedule
            // 
            this.btnSaveSchedule.AssociatedLabel = null;
            this.btnSaveSchedule.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Save;
            this.btnSaveSchedule.Enabled = false;
            this.btnSaveSchedule.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSaveSchedule.Location = new System.Drawing.Point(608, 421);
            this.btnSaveSchedule.Name = "btnSaveSchedule";
            this.btnSaveSchedule.Required = false;
            this.btnSaveSchedule.Size = new System.Drawing.Size(75, 23);
            this.btnSaveSchedule.TabIndex = 18;
            this.btnSaveSchedule.Text = "&Save";
            this.btnSaveSchedule.Click += new System.EventHandler(this.btnSaveSchedule_Click);
            // 
            // chkShowPast
            // 
            this.chkShowPast.AssociatedLabel = null;
            this.chkShowPast.AutoSize = true;
            this.chkShowPast.IsDirty = false;
            this.chkShowPast.Location = new System.Drawing.Point(404, 425);
            this.chkShowPast.Name = "chkShowPast";
            this.chkShowPast.Required = false;
            this.chkShowPast.Size = new System.Drawing.Size(159, 17);
            this.chkShowPast.TabIndex = 16;
            this.chkShowPast.Text = "Include Processed Changes";
            this.chkShowPast.UseVisualStyleBackColor = true;
            this.chkShowPast.CheckedChanged += new System.EventHandler(this.chkShowPast_CheckedChanged);
            // 
            // btnDelete
            // 
            this.btnDelete.AssociatedLabel = null;
            this.btnDelete.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Delete;
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDelete.Location = new System.Drawing.Point(218, 419);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Required = false;
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 14;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnDeleteAll
            // 
            this.btnDeleteAll.AssociatedLabel = null;
            this.btnDeleteAll.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Delete;
            this.btnDeleteAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDeleteAll.Location = new System.Drawing.Point(308, 419);
            this.btnDeleteAll.Name = "btnDeleteAll";
            this.btnDeleteAll.Required = false;
            this.btnDeleteAll.Size = new System.Drawing.Size(75, 23);
            this.btnDeleteAll.TabIndex = 15;
            this.btnDeleteAll.Text = "D&elete All";
            this.btnDeleteAll.Click += new System.EventHandler(this.btnDeleteAll_Click);
            // 
            // btnHoldRestart
            // 
            this.btnHoldRestart.AssociatedLabel = null;
            this.btnHoldRestart.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Editor;
            this.btnHoldRestart.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnHoldRestart.Location = new System.Drawing.Point(17, 421);
            this.btnHoldRestart.Name = "btnHoldRestart";
            this.btnHoldRestart.Required = false;
            this.btnHoldRestart.Size = new System.Drawing.Size(75, 23);
            this.btnHoldRestart.TabIndex = 13;
            this.btnHoldRestart.Text = "&Hold";
            this.btnHoldRestart.Click += new System.EventHandler(this.btnHoldRestart_Click);
            // 
            // radCustomSchedule
            // 
            this.radCustomSchedule.AssociatedLabel = null;
            this.radCustomSchedule.AutoSize = true;
            this.radCustomSchedule.IsDirty = false;
            this.radCustomSchedule.Location = new System.Drawing.Point(26, 321);
            this.radCustomSchedule.Name = "radCustomSchedule";
            this.radCustomSchedule.Required = false;
            this.radCustomSchedule.Size = new System.Drawing.Size(177, 17);
            this.radCustomSchedule.TabIndex = 11;
            this.radCustomSchedule.TabStop = true;
            this.radCustomSchedule.Text = "Custom Schedule (User-defined)";
            this.radCustomSchedule.UseVisualStyleBackColor = true;
            this.radCustomSchedule.CheckedChanged += new System.EventHandler(this.radCustomSchedule_CheckedChanged);
            // 
            // grpCustomSchedule
            // 
            this.grpCustomSchedule.AssociatedLabel = null;
            this.grpCustomSchedule.CanGrowHorizontally = false;
            this.grpCustomSchedule.CanGrowVertically = false;
            this.grpCustomSchedule.Controls.Add(this.lblCDoseBy4);
            this.grpCustomSchedule.Controls.Add(this.btnAdd);
            this.grpCustomSchedule.Controls.Add(this.lblCDoseBy3);
            this.grpCustomSchedule.Controls.Add(this.dteChangeDoseBy);
            this.grpCustomSchedule.Controls.Add(this.lblCDoseBy2);
            this.grpCustomSchedule.Controls.Add(this.lblCDoseBy1);
            this.grpCustomSchedule.Controls.Add(this.nLabel19);
            this.grpCustomSchedule.Controls.Add(this.txtCDoseBy4);
            this.grpCustomSchedule.Controls.Add(this.txtCDoseBy3);
            this.grpCustomSchedule.Controls.Add(this.nLabel18);
            this.grpCustomSchedule.Controls.Add(this.txtCDoseBy2);
            this.grpCustomSchedule.Controls.Add(this.nLabel17);
            this.grpCustomSchedule.Controls.Add(this.txtCDoseBy1);
            this.grpCustomSchedule.FixedHeight = 0D;
            this.grpCustomSchedule.FixedWidth = 0D;
            this.grpCustomSchedule.HeightFactor = 1D;
            this.grpCustomSchedule.Location = new System.Drawing.Point(17, 323);
            this.grpCustomSchedule.Name = "grpCustomSchedule";
            this.grpCustomSchedule.Required = false;
            this.grpCustomSchedule.Size = new System.Drawing.Size(381, 92);
            this.grpCustomSchedule.TabIndex = 10;
            this.grpCustomSchedule.TabStop = false;
            this.grpCustomSchedule.WidthFactor = 1D;
            // 
            // lblCDoseBy4
            // 
            this.lblCDoseBy4.AssociatedLabel = null;
            this.lblCDoseBy4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCDoseBy4.IsDataLabel = false;
            this.lblCDoseBy4.Location = new System.Drawing.Point(325, 16);
            this.lblCDoseBy4.Name = "lblCDoseBy4";
            this.lblCDoseBy4.Required = false;
            this.lblCDoseBy4.Size = new System.Drawing.Size(40, 13);
            this.lblCDoseBy4.TabIndex = 3;
            this.lblCDoseBy4.Text = "   4    ";
            // 
            // btnAdd
            // 
            this.btnAdd.AssociatedLabel = null;
            this.btnAdd.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Editor;
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAdd.Location = new System.Drawing.Point(291, 63);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Required = false;
            this.btnAdd.Size = new System.Drawing.Size(74, 23);
            this.btnAdd.TabIndex = 9;
            this.btnAdd.Text = "&Add  ->>";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // lblCDoseBy3
            // 
            this.lblCDoseBy3.AssociatedLabel = null;
            this.lblCDoseBy3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCDoseBy3.IsDataLabel = false;
            this.lblCDoseBy3.Location = new System.Drawing.Point(279, 16);
            this.lblCDoseBy3.Name = "lblCDoseBy3";
            this.lblCDoseBy3.Required = false;
            this.lblCDoseBy3.Size = new System.Drawing.Size(40, 13);
            this.lblCDoseBy3.TabIndex = 2;
            this.lblCDoseBy3.Text = "   3    ";
            // 
            // dteChangeDoseBy
            // 
            this.dteChangeDoseBy.AssociatedLabel = null;
            this.dteChangeDoseBy.BindableValue = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteChangeDoseBy.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteChangeDoseBy.DropDownCalendar.Name = "";
            this.dteChangeDoseBy.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteChangeDoseBy.DropDownCalendar.TabIndex = 0;
            this.dteChangeDoseBy.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDownCalendar;
            this.dteChangeDoseBy.IsDirty = true;
            this.dteChangeDoseBy.Location = new System.Drawing.Point(187, 66);
            this.dteChangeDoseBy.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteChangeDoseBy.Name = "dteChangeDoseBy";
            this.dteChangeDoseBy.Nullable = true;
            this.dteChangeDoseBy.Required = true;
            this.dteChangeDoseBy.Size = new System.Drawing.Size(86, 20);
            this.dteChangeDoseBy.TabIndex = 8;
            this.dteChangeDoseBy.Value = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            // 
            // lblCDoseBy2
            // 
            this.lblCDoseBy2.AssociatedLabel = null;
            this.lblCDoseBy2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCDoseBy2.IsDataLabel = false;
            this.lblCDoseBy2.Location = new System.Drawing.Point(233, 16);
            this.lblCDoseBy2.Name = "lblCDoseBy2";
            this.lblCDoseBy2.Required = false;
            this.lblCDoseBy2.Size = new System.Drawing.Size(40, 13);
            this.lblCDoseBy2.TabIndex = 1;
            this.lblCDoseBy2.Text = "   2    ";
            // 
            // lblCDoseBy1
            // 
            this.lblCDoseBy1.AssociatedLabel = null;
            this.lblCDoseBy1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCDoseBy1.IsDataLabel = false;
            this.lblCDoseBy1.Location = new System.Drawing.Point(184, 16);
            this.lblCDoseBy1.Name = "lblCDoseBy1";
            this.lblCDoseBy1.Required = false;
            this.lblCDoseBy1.Size = new System.Drawing.Size(43, 13);
            this.lblCDoseBy1.TabIndex = 0;
            this.lblCDoseBy1.Text = "    1    ";
            // 
            // nLabel19
            // 
            this.nLabel19.AssociatedLabel = null;
            this.nLabel19.IsDataLabel = false;
            this.nLabel19.Location = new System.Drawing.Point(16, 69);
            this.nLabel19.Name = "nLabel19";
            this.nLabel19.Required = false;
            this.nLabel19.Size = new System.Drawing.Size(151, 13);
            this.nLabel19.TabIndex = 61;
            this.nLabel19.Text = "Change Dose(s) on:";
            // 
            // txtCDoseBy4
            // 
            this.txtCDoseBy4.AllowNegative = false;
            this.txtCDoseBy4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCDoseBy4.AssociatedLabel = null;
            this.txtCDoseBy4.ForceDecimals = false;
            this.txtCDoseBy4.HiddenText = "";
            this.txtCDoseBy4.IsDirty = true;
            this.txtCDoseBy4.Location = new System.Drawing.Point(325, 37);
            this.txtCDoseBy4.MaxValue = 10000D;
            this.txtCDoseBy4.MinValue = 0D;
            this.txtCDoseBy4.Name = "txtCDoseBy4";
            this.txtCDoseBy4.NumberOfDecimalDigits = 2;
            this.txtCDoseBy4.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.DecimalNumber;
            this.txtCDoseBy4.Required = false;
            this.txtCDoseBy4.ShowCutCopyPasteContextMenu = false;
            this.txtCDoseBy4.Size = new System.Drawing.Size(34, 19);
            this.txtCDoseBy4.TabIndex = 7;
            this.txtCDoseBy4.UnderlineYOffset = 0;
            // 
            // txtCDoseBy3
            // 
            this.txtCDoseBy3.AllowNegative = false;
            this.txtCDoseBy3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCDoseBy3.AssociatedLabel = null;
            this.txtCDoseBy3.ForceDecimals = false;
            this.txtCDoseBy3.HiddenText = "";
            this.txtCDoseBy3.IsDirty = true;
            this.txtCDoseBy3.Location = new System.Drawing.Point(279, 37);
            this.txtCDoseBy3.MaxValue = 10000D;
            this.txtCDoseBy3.MinValue = 0D;
            this.txtCDoseBy3.Name = "txtCDoseBy3";
            this.txtCDoseBy3.NumberOfDecimalDigits = 2;
            this.txtCDoseBy3.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.DecimalNumber;
            this.txtCDoseBy3.Required = false;
            this.txtCDoseBy3.ShowCutCopyPasteContextMenu = false;
            this.txtCDoseBy3.Size = new System.Drawing.Size(34, 19);
            this.txtCDoseBy3.TabIndex = 6;
            this.txtCDoseBy3.UnderlineYOffset = 0;
            // 
            // nLabel18
            // 
            this.nLabel18.AssociatedLabel = null;
            this.nLabel18.IsDataLabel = false;
            this.nLabel18.Location = new System.Drawing.Point(16, 40);
            this.nLabel18.Name = "nLabel18";
            this.nLabel18.Required = false;
            this.nLabel18.Size = new System.Drawing.Size(161, 13);
            this.nLabel18.TabIndex = 53;
            this.nLabel18.Text = "Change Dose(s) to (mgs):";
            // 
            // txtCDoseBy2
            // 
            this.txtCDoseBy2.AllowNegative = false;
            this.txtCDoseBy2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCDoseBy2.AssociatedLabel = null;
            this.txtCDoseBy2.ForceDecimals = false;
            this.txtCDoseBy2.HiddenText = "";
            this.txtCDoseBy2.IsDirty = true;
            this.txtCDoseBy2.Location = new System.Drawing.Point(233, 37);
            this.txtCDoseBy2.MaxValue = 10000D;
            this.txtCDoseBy2.MinValue = 0D;
            this.txtCDoseBy2.Name = "txtCDoseBy2";
            this.txtCDoseBy2.NumberOfDecimalDigits = 2;
            this.txtCDoseBy2.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.DecimalNumber;
            this.txtCDoseBy2.Required = false;
            this.txtCDoseBy2.ShowCutCopyPasteContextMenu = false;
            this.txtCDoseBy2.Size = new System.Drawing.Size(34, 19);
            this.txtCDoseBy2.TabIndex = 5;
            this.txtCDoseBy2.UnderlineYOffset = 0;
            // 
            // nLabel17
            // 
            this.nLabel17.AssociatedLabel = null;
            this.nLabel17.IsDataLabel = false;
            this.nLabel17.Location = new System.Drawing.Point(16, 19);
            this.nLabel17.Name = "nLabel17";
            this.nLabel17.Required = false;
            this.nLabel17.Size = new System.Drawing.Size(170, 13);
            this.nLabel17.TabIndex = 52;
            this.nLabel17.Text = "Dose #\'s (including Split Doses):";
            // 
            // txtCDoseBy1
            // 
            this.txtCDoseBy1.AllowNegative = false;
            this.txtCDoseBy1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCDoseBy1.AssociatedLabel = null;
            this.txtCDoseBy1.ForceDecimals = false;
            this.txtCDoseBy1.HiddenText = "";
            this.txtCDoseBy1.IsDirty = true;
            this.txtCDoseBy1.Location = new System.Drawing.Point(187, 37);
            this.txtCDoseBy1.MaxValue = 10000D;
            this.txtCDoseBy1.MinValue = 0D;
            this.txtCDoseBy1.Name = "txtCDoseBy1";
            this.txtCDoseBy1.NumberOfDecimalDigits = 2;
            this.txtCDoseBy1.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.DecimalNumber;
            this.txtCDoseBy1.Required = false;
            this.txtCDoseBy1.ShowCutCopyPasteContextMenu = false;
            this.txtCDoseBy1.Size = new System.Drawing.Size(34, 19);
            this.txtCDoseBy1.TabIndex = 4;
            this.txtCDoseBy1.UnderlineYOffset = 0;
            // 
            // nGroupBox1
            // 
            this.nGroupBox1.AssociatedLabel = null;
            this.nGroupBox1.CanGrowHorizontally = false;
            this.nGroupBox1.CanGrowVertically = false;
            this.nGroupBox1.Controls.Add(this.grdTDSchedule);
            this.nGroupBox1.FixedHeight = 0D;
            this.nGroupBox1.FixedWidth = 0D;
            this.nGroupBox1.HeightFactor = 1D;
            this.nGroupBox1.Location = new System.Drawing.Point(404, 59);
            this.nGroupBox1.Name = "nGroupBox1";
            this.nGroupBox1.Required = false;
            this.nGroupBox1.Size = new System.Drawing.Size(360, 256);
            this.nGroupBox1.TabIndex = 27;
            this.nGroupBox1.TabStop = false;
            this.nGroupBox1.Text = "Complete Current Schedule Details";
            this.nGroupBox1.WidthFactor = 1D;
            // 
            // grdTDSchedule
            // 
            this.grdTDSchedule.AllowCellNavigation = false;
            this.grdTDSchedule.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdTDSchedule.DataRowTemplate = this.dataRowTemplate1;
            this.grdTDSchedule.FixedColumnSplitter.Visible = false;
            this.grdTDSchedule.FixedHeaderRows.Add(this.columnManagerRow1);
            this.grdTDSchedule.Location = new System.Drawing.Point(6, 19);
            this.grdTDSchedule.Name = "grdTDSchedule";
            this.grdTDSchedule.ReadOnly = true;
            this.grdTDSchedule.RowSelectorPane.Visible = false;
            this.grdTDSchedule.ScrollBars = Xceed.Grid.GridScrollBars.Vertical;
            this.grdTDSchedule.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdTDSchedule.Size = new System.Drawing.Size(348, 227);
            this.grdTDSchedule.TabIndex = 37;
            // 
            // cboTitrateUpDownType
            // 
            this.cboTitrateUpDownType.AssociatedLabel = null;
            this.cboTitrateUpDownType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTitrateUpDownType.FormattingEnabled = true;
            this.cboTitrateUpDownType.IsDirty = true;
            this.cboTitrateUpDownType.Location = new System.Drawing.Point(134, 37);
            this.cboTitrateUpDownType.Name = "cboTitrateUpDownType";
            this.cboTitrateUpDownType.Required = true;
            this.cboTitrateUpDownType.Size = new System.Drawing.Size(199, 21);
            this.cboTitrateUpDownType.TabIndex = 3;
            this.cboTitrateUpDownType.SelectedIndexChanged += new System.EventHandler(this.cboTitrateUpDownType_SelectedIndexChanged);
            // 
            // nLabel1
            // 
            this.nLabel1.AssociatedLabel = null;
            this.nLabel1.IsDataLabel = false;
            this.nLabel1.Location = new System.Drawing.Point(14, 40);
            this.nLabel1.Name = "nLabel1";
            this.nLabel1.Required = false;
            this.nLabel1.Size = new System.Drawing.Size(119, 13);
            this.nLabel1.TabIndex = 1;
            this.nLabel1.Text = "Select Schedule Type:";
            // 
            // grpFixedSchedule
            // 
            this.grpFixedSchedule.AssociatedLabel = null;
            this.grpFixedSchedule.CanGrowHorizontally = false;
            this.grpFixedSchedule.CanGrowVertically = false;
            this.grpFixedSchedule.Controls.Add(this.dteFixedScheduleStart);
            this.grpFixedSchedule.Controls.Add(this.lbldteFixedScheduleStart);
            this.grpFixedSchedule.Controls.Add(this.lblDaysRemainingTotal);
            this.grpFixedSchedule.Controls.Add(this.nLabel5);
            this.grpFixedSchedule.Controls.Add(this.nLabel8);
            this.grpFixedSchedule.Controls.Add(this.txtApplyChanges);
            this.grpFixedSchedule.Controls.Add(this.txtStop4);
            this.grpFixedSchedule.Controls.Add(this.txtStop3);
            this.grpFixedSchedule.Controls.Add(this.txtStop2);
            this.grpFixedSchedule.Controls.Add(this.txtStop1);
            this.grpFixedSchedule.Controls.Add(this.txtFChangeBy4);
            this.grpFixedSchedule.Controls.Add(this.txtFChangeBy3);
            this.grpFixedSchedule.Controls.Add(this.txtFChangeBy2);
            this.grpFixedSchedule.Controls.Add(this.txtFChangeBy1);
            this.grpFixedSchedule.Controls.Add(this.btnGenerate);
            this.grpFixedSchedule.Controls.Add(this.lblDaysRemaining);
            this.grpFixedSchedule.Controls.Add(this.nLabel3);
            this.grpFixedSchedule.Controls.Add(this.grpChangeDoseBy);
            this.grpFixedSchedule.Controls.Add(this.nLabel32);
            this.grpFixedSchedule.Controls.Add(this.nLabel31);
            this.grpFixedSchedule.Controls.Add(this.lblChangeDoseByType);
            this.grpFixedSchedule.Controls.Add(this.radFixedSchedule);
            this.grpFixedSchedule.FixedHeight = 0D;
            this.grpFixedSchedule.FixedWidth = 0D;
            this.grpFixedSchedule.HeightFactor = 1D;
            this.grpFixedSchedule.Location = new System.Drawing.Point(17, 102);
            this.grpFixedSchedule.Name = "grpFixedSchedule";
            this.grpFixedSchedule.Required = false;
            this.grpFixedSchedule.Size = new System.Drawing.Size(381, 213);
            this.grpFixedSchedule.TabIndex = 9;
            this.grpFixedSchedule.TabStop = false;
            this.grpFixedSchedule.WidthFactor = 1D;
            // 
            // dteFixedScheduleStart
            // 
            this.dteFixedScheduleStart.AssociatedLabel = null;
            this.dteFixedScheduleStart.BindableValue = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteFixedScheduleStart.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteFixedScheduleStart.DropDownCalendar.Name = "";
            this.dteFixedScheduleStart.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteFixedScheduleStart.DropDownCalendar.TabIndex = 0;
            this.dteFixedScheduleStart.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDownCalendar;
            this.dteFixedScheduleStart.IsDirty = true;
            this.dteFixedScheduleStart.Location = new System.Drawing.Point(187, 15);
            this.dteFixedScheduleStart.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteFixedScheduleStart.Name = "dteFixedScheduleStart";
            this.dteFixedScheduleStart.Nullable = true;
            this.dteFixedScheduleStart.Required = true;
            this.dteFixedScheduleStart.Size = new System.Drawing.Size(104, 20);
            this.dteFixedScheduleStart.TabIndex = 1;
            this.dteFixedScheduleStart.Value = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteFixedScheduleStart.ValueChanged += new System.EventHandler(this.dteFixedScheduleStart_ValueChanged);
            this.dteFixedScheduleStart.Click += new System.EventHandler(this.dteFixedScheduleStart_Click);
            // 
            // lbldteFixedScheduleStart
            // 
            this.lbldteFixedScheduleStart.AssociatedLabel = null;
            this.lbldteFixedScheduleStart.IsDataLabel = false;
            this.lbldteFixedScheduleStart.Location = new System.Drawing.Point(16, 20);
            this.lbldteFixedScheduleStart.Name = "lbldteFixedScheduleStart";
            this.lbldteFixedScheduleStart.Required = false;
            this.lbldteFixedScheduleStart.Size = new System.Drawing.Size(139, 13);
            this.lbldteFixedScheduleStart.TabIndex = 89;
            this.lbldteFixedScheduleStart.Text = "Date to start this schedule:";
            // 
            // lblDaysRemainingTotal
            // 
            this.lblDaysRemainingTotal.AssociatedLabel = null;
            this.lblDaysRemainingTotal.AutoSize = true;
            this.lblDaysRemainingTotal.IsDataLabel = false;
            this.lblDaysRemainingTotal.Location = new System.Drawing.Point(204, 192);
            this.lblDaysRemainingTotal.Name = "lblDaysRemainingTotal";
            this.lblDaysRemainingTotal.Required = false;
            this.lblDaysRemainingTotal.Size = new System.Drawing.Size(0, 13);
            this.lblDaysRemainingTotal.TabIndex = 13;
            // 
            // nLabel5
            // 
            this.nLabel5.AssociatedLabel = null;
            this.nLabel5.IsDataLabel = false;
            this.nLabel5.Location = new System.Drawing.Point(17, 192);
            this.nLabel5.Name = "nLabel5";
            this.nLabel5.Required = false;
            this.nLabel5.Size = new System.Drawing.Size(181, 13);
            this.nLabel5.TabIndex = 87;
            this.nLabel5.Text = "Total Days In Schedule:";
            // 
            // nLabel8
            // 
            this.nLabel8.AssociatedLabel = null;
            this.nLabel8.IsDataLabel = false;
            this.nLabel8.Location = new System.Drawing.Point(236, 149);
            this.nLabel8.Name = "nLabel8";
            this.nLabel8.Required = false;
            this.nLabel8.Size = new System.Drawing.Size(119, 13);
            this.nLabel8.TabIndex = 85;
            this.nLabel8.Text = "days";
            // 
            // txtApplyChanges
            // 
            this.txtApplyChanges.AllowNegative = false;
            this.txtApplyChanges.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtApplyChanges.AssociatedLabel = null;
            this.txtApplyChanges.ForceDecimals = false;
            this.txtApplyChanges.HiddenText = "";
            this.txtApplyChanges.IsDirty = true;
            this.txtApplyChanges.Location = new System.Drawing.Point(187, 143);
            this.txtApplyChanges.MaxValue = 1000D;
            this.txtApplyChanges.MinValue = 0D;
            this.txtApplyChanges.Name = "txtApplyChanges";
            this.txtApplyChanges.NumberOfDecimalDigits = 2;
            this.txtApplyChanges.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Numeric;
            this.txtApplyChanges.Required = false;
            this.txtApplyChanges.ShowCutCopyPasteContextMenu = false;
            this.txtApplyChanges.Size = new System.Drawing.Size(34, 19);
            this.txtApplyChanges.TabIndex = 11;
            this.txtApplyChanges.UnderlineYOffset = 0;
            this.txtApplyChanges.TextChanged += new System.EventHandler(this.txtApplyChanges_TextChanged);
            // 
            // txtStop4
            // 
            this.txtStop4.AllowNegative = false;
            this.txtStop4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtStop4.AssociatedLabel = null;
            this.txtStop4.ForceDecimals = false;
            this.txtStop4.HiddenText = "";
            this.txtStop4.IsDirty = true;
            this.txtStop4.Location = new System.Drawing.Point(325, 114);
            this.txtStop4.MaxValue = 10000D;
            this.txtStop4.MinValue = 0D;
            this.txtStop4.Name = "txtStop4";
            this.txtStop4.NumberOfDecimalDigits = 2;
            this.txtStop4.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.DecimalNumber;
            this.txtStop4.Required = false;
            this.txtStop4.ShowCutCopyPasteContextMenu = false;
            this.txtStop4.Size = new System.Drawing.Size(34, 19);
            this.txtStop4.TabIndex = 10;
            this.txtStop4.UnderlineYOffset = 0;
            this.txtStop4.TextChanged += new System.EventHandler(this.txtStop4_TextChanged);
            // 
            // txtStop3
            // 
            this.txtStop3.AllowNegative = false;
            this.txtStop3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtStop3.AssociatedLabel = null;
            this.txtStop3.ForceDecimals = false;
            this.txtStop3.HiddenText = "";
            this.txtStop3.IsDirty = true;
            this.txtStop3.Location = new System.Drawing.Point(279, 114);
            this.txtStop3.MaxValue = 10000D;
            this.txtStop3.MinValue = 0D;
            this.txtStop3.Name = "txtStop3";
            this.txtStop3.NumberOfDecimalDigits = 2;
            this.txtStop3.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.DecimalNumber;
            this.txtStop3.Required = false;
            this.txtStop3.ShowCutCopyPasteContextMenu = false;
            this.txtStop3.Size = new System.Drawing.Size(34, 19);
            this.txtStop3.TabIndex = 9;
            this.txtStop3.UnderlineYOffset = 0;
            this.txtStop3.TextChanged += new System.EventHandler(this.txtStop3_TextChanged);
            // 
            // txtStop2
            // 
            this.txtStop2.AllowNegative = false;
            this.txtStop2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtStop2.AssociatedLabel = null;
            this.txtStop2.ForceDecimals = false;
            this.txtStop2.HiddenText = "";
            this.txtStop2.IsDirty = true;
            this.txtStop2.Location = new System.Drawing.Point(233, 114);
            this.txtStop2.MaxValue = 10000D;
            this.txtStop2.MinValue = 0D;
            this.txtStop2.Name = "txtStop2";
            this.txtStop2.NumberOfDecimalDigits = 2;
            this.txtStop2.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.DecimalNumber;
            this.txtStop2.Required = false;
            this.txtStop2.ShowCutCopyPasteContextMenu = false;
            this.txtStop2.Size = new System.Drawing.Size(34, 19);
            this.txtStop2.TabIndex = 8;
            this.txtStop2.UnderlineYOffset = 0;
            this.txtStop2.TextChanged += new System.EventHandler(this.txtStop2_TextChanged);
            // 
            // txtStop1
            // 
            this.txtStop1.AllowNegative = false;
            this.txtStop1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtStop1.AssociatedLabel = null;
            this.txtStop1.ForceDecimals = false;
            this.txtStop1.HiddenText = "";
            this.txtStop1.IsDirty = true;
            this.txtStop1.Location = new System.Drawing.Point(187, 114);
            this.txtStop1.MaxValue = 10000D;
            this.txtStop1.MinValue = 0D;
            this.txtStop1.Name = "txtStop1";
            this.txtStop1.NumberOfDecimalDigits = 2;
            this.txtStop1.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.DecimalNumber;
            this.txtStop1.Required = false;
            this.txtStop1.ShowCutCopyPasteContextMenu = false;
            this.txtStop1.Size = new System.Drawing.Size(34, 19);
            this.txtStop1.TabIndex = 7;
            this.txtStop1.UnderlineYOffset = 0;
            this.txtStop1.TextChanged += new System.EventHandler(this.txtStop1_TextChanged);
            // 
            // txtFChangeBy4
            // 
            this.txtFChangeBy4.AllowNegative = false;
            this.txtFChangeBy4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFChangeBy4.AssociatedLabel = null;
            this.txtFChangeBy4.ForceDecimals = false;
            this.txtFChangeBy4.HiddenText = "";
            this.txtFChangeBy4.IsDirty = true;
            this.txtFChangeBy4.Location = new System.Drawing.Point(325, 86);
            this.txtFChangeBy4.MaxValue = 10000D;
            this.txtFChangeBy4.MinValue = 0D;
            this.txtFChangeBy4.Name = "txtFChangeBy4";
            this.txtFChangeBy4.NumberOfDecimalDigits = 2;
            this.txtFChangeBy4.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.DecimalNumber;
            this.txtFChangeBy4.Required = false;
            this.txtFChangeBy4.ShowCutCopyPasteContextMenu = false;
            this.txtFChangeBy4.Size = new System.Drawing.Size(34, 19);
            this.txtFChangeBy4.TabIndex = 6;
            this.txtFChangeBy4.UnderlineYOffset = 0;
            this.txtFChangeBy4.TextChanged += new System.EventHandler(this.txtFChangeBy4_TextChanged);
            // 
            // txtFChangeBy3
            // 
            this.txtFChangeBy3.AllowNegative = false;
            this.txtFChangeBy3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFChangeBy3.AssociatedLabel = null;
            this.txtFChangeBy3.ForceDecimals = false;
            this.txtFChangeBy3.HiddenText = "";
            this.txtFChangeBy3.IsDirty = true;
            this.txtFChangeBy3.Location = new System.Drawing.Point(279, 86);
            this.txtFChangeBy3.MaxValue = 10000D;
            this.txtFChangeBy3.MinValue = 0D;
            this.txtFChangeBy3.Name = "txtFChangeBy3";
            this.txtFChangeBy3.NumberOfDecimalDigits = 2;
            this.txtFChangeBy3.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.DecimalNumber;
            this.txtFChangeBy3.Required = false;
            this.txtFChangeBy3.ShowCutCopyPasteContextMenu = false;
            this.txtFChangeBy3.Size = new System.Drawing.Size(34, 19);
            this.txtFChangeBy3.TabIndex = 5;
            this.txtFChangeBy3.UnderlineYOffset = 0;
            this.txtFChangeBy3.TextChanged += new System.EventHandler(this.txtFChangeBy3_TextChanged);
            // 
            // txtFChangeBy2
            // 
            this.txtFChangeBy2.AllowNegative = false;
            this.txtFChangeBy2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFChangeBy2.AssociatedLabel = null;
            this.txtFChangeBy2.ForceDecimals = false;
            this.txtFChangeBy2.HiddenText = "";
            this.txtFChangeBy2.IsDirty = true;
            this.txtFChangeBy2.Location = new System.Drawing.Point(233, 86);
            this.txtFChangeBy2.MaxValue = 10000D;
            this.txtFChangeBy2.MinValue = 0D;
            this.txtFChangeBy2.Name = "txtFChangeBy2";
            this.txtFChangeBy2.NumberOfDecimalDigits = 2;
            this.txtFChangeBy2.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.DecimalNumber;
            this.txtFChangeBy2.Required = false;
            this.txtFChangeBy2.ShowCutCopyPasteContextMenu = false;
            this.txtFChangeBy2.Size = new System.Drawing.Size(34, 19);
            this.txtFChangeBy2.TabIndex = 4;
            this.txtFChangeBy2.UnderlineYOffset = 0;
            this.txtFChangeBy2.TextChanged += new System.EventHandler(this.txtFChangeBy2_TextChanged);
            // 
            // txtFChangeBy1
            // 
            this.txtFChangeBy1.AllowNegative = false;
            this.txtFChangeBy1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFChangeBy1.AssociatedLabel = null;
            this.txtFChangeBy1.ForceDecimals = false;
            this.txtFChangeBy1.HiddenText = "";
            this.txtFChangeBy1.IsDirty = true;
            this.txtFChangeBy1.Location = new System.Drawing.Point(187, 86);
            this.txtFChangeBy1.MaxValue = 10000D;
            this.txtFChangeBy1.MinValue = 0D;
            this.txtFChangeBy1.Name = "txtFChangeBy1";
            this.txtFChangeBy1.NumberOfDecimalDigits = 2;
            this.txtFChangeBy1.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.DecimalNumber;
            this.txtFChangeBy1.Required = false;
            this.txtFChangeBy1.ShowCutCopyPasteContextMenu = false;
            this.txtFChangeBy1.Size = new System.Drawing.Size(34, 19);
            this.txtFChangeBy1.TabIndex = 3;
            this.txtFChangeBy1.UnderlineYOffset = 0;
            this.txtFChangeBy1.TextChanged += new System.EventHandler(this.txtFChangeBy1_TextChanged);
            // 
            // btnGenerate
            // 
            this.btnGenerate.AssociatedLabel = null;
            this.btnGenerate.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Editor;
            this.btnGenerate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnGenerate.Location = new System.Drawing.Point(279, 187);
            this.btnGenerate.Name = "btnGenerate";
            this.btnGenerate.Required = false;
            this.btnGenerate.Size = new System.Drawing.Size(86, 23);
            this.btnGenerate.TabIndex = 14;
            this.btnGenerate.Text = "&Generate ->>";
            this.btnGenerate.Click += new System.EventHandler(this.btnGenerate_Click);
            // 
            // lblDaysRemaining
            // 
            this.lblDaysRemaining.AssociatedLabel = null;
            this.lblDaysRemaining.AutoSize = true;
            this.lblDaysRemaining.IsDataLabel = false;
            this.lblDaysRemaining.Location = new System.Drawing.Point(204, 171);
            this.lblDaysRemaining.Name = "lblDaysRemaining";
            this.lblDaysRemaining.Required = false;
            this.lblDaysRemaining.Size = new System.Drawing.Size(0, 13);
            this.lblDaysRemaining.TabIndex = 12;
            // 
            // nLabel3
            // 
            this.nLabel3.AssociatedLabel = null;
            this.nLabel3.IsDataLabel = false;
            this.nLabel3.Location = new System.Drawing.Point(17, 171);
            this.nLabel3.Name = "nLabel3";
            this.nLabel3.Required = false;
            this.nLabel3.Size = new System.Drawing.Size(181, 13);
            this.nLabel3.TabIndex = 78;
            this.nLabel3.Text = "Days remaining in current schedule:";
            // 
            // grpChangeDoseBy
            // 
            this.grpChangeDoseBy.AssociatedLabel = null;
            this.grpChangeDoseBy.CanGrowHorizontally = false;
            this.grpChangeDoseBy.CanGrowVertically = false;
            this.grpChangeDoseBy.Controls.Add(this.radFixedPercentage);
            this.grpChangeDoseBy.Controls.Add(this.radFixedAmount);
            this.grpChangeDoseBy.FixedHeight = 0D;
            this.grpChangeDoseBy.FixedWidth = 0D;
            this.grpChangeDoseBy.HeightFactor = 1D;
            this.grpChangeDoseBy.Location = new System.Drawing.Point(10, 41);
            this.grpChangeDoseBy.Name = "grpChangeDoseBy";
            this.grpChangeDoseBy.Required = false;
            this.grpChangeDoseBy.Size = new System.Drawing.Size(357, 36);
            this.grpChangeDoseBy.TabIndex = 2;
            this.grpChangeDoseBy.TabStop = false;
            this.grpChangeDoseBy.Text = "Change Dose by";
            this.grpChangeDoseBy.WidthFactor = 1D;
            // 
            // radFixedPercentage
            // 
            this.radFixedPercentage.AssociatedLabel = null;
            this.radFixedPercentage.AutoSize = true;
            this.radFixedPercentage.IsDirty = true;
            this.radFixedPercentage.Location = new System.Drawing.Point(178, 14);
            this.radFixedPercentage.Name = "radFixedPercentage";
            this.radFixedPercentage.Required = false;
            this.radFixedPercentage.Size = new System.Drawing.Size(163, 17);
            this.radFixedPercentage.TabIndex = 1;
            this.radFixedPercentage.TabStop = true;
            this.radFixedPercentage.Text = "Fixed Percentage (% of dose)";
            this.radFixedPercentage.UseVisualStyleBackColor = true;
            this.radFixedPercentage.CheckedChanged += new System.EventHandler(this.radFixedPercentage_CheckedChanged);
            // 
            // radFixedAmount
            // 
            this.radFixedAmount.AssociatedLabel = null;
            this.radFixedAmount.AutoSize = true;
            this.radFixedAmount.IsDirty = true;
            this.radFixedAmount.Location = new System.Drawing.Point(10, 14);
            this.radFixedAmount.Name = "radFixedAmount";
            this.radFixedAmount.Required = false;
            this.radFixedAmount.Size = new System.Drawing.Size(117, 17);
            this.radFixedAmount.TabIndex = 0;
            this.radFixedAmount.TabStop = true;
            this.radFixedAmount.Text = "Fixed Amount (mgs)";
            this.radFixedAmount.UseVisualStyleBackColor = true;
            this.radFixedAmount.CheckedChanged += new System.EventHandler(this.radFixedAmount_CheckedChanged);
            // 
            // nLabel32
            // 
            this.nLabel32.AssociatedLabel = null;
            this.nLabel32.IsDataLabel = false;
            this.nLabel32.Location = new System.Drawing.Point(16, 146);
            this.nLabel32.Name = "nLabel32";
            this.nLabel32.Required = false;
            this.nLabel32.Size = new System.Drawing.Size(171, 13);
            this.nLabel32.TabIndex = 76;
            this.nLabel32.Text = "Apply change to the dose every";
            // 
            // nLabel31
            // 
            this.nLabel31.AssociatedLabel = null;
            this.nLabel31.IsDataLabel = false;
            this.nLabel31.Location = new System.Drawing.Point(16, 117);
            this.nLabel31.Name = "nLabel31";
            this.nLabel31.Required = false;
            this.nLabel31.Size = new System.Drawing.Size(171, 13);
            this.nLabel31.TabIndex = 75;
            this.nLabel31.Text = "Stop when dose reaches (mgs):";
            // 
            // lblChangeDoseByType
            // 
            this.lblChangeDoseByType.AssociatedLabel = null;
            this.lblChangeDoseByType.IsDataLabel = false;
            this.lblChangeDoseByType.Location = new System.Drawing.Point(16, 89);
            this.lblChangeDoseByType.Name = "lblChangeDoseByType";
            this.lblChangeDoseByType.Required = false;
            this.lblChangeDoseByType.Size = new System.Drawing.Size(171, 13);
            this.lblChangeDoseByType.TabIndex = 2;
            this.lblChangeDoseByType.Text = "Change Dose by XX mgs:";
            // 
            // radFixedSchedule
            // 
            this.radFixedSchedule.AssociatedLabel = null;
            this.radFixedSchedule.AutoSize = true;
            this.radFixedSchedule.IsDirty = false;
            this.radFixedSchedule.Location = new System.Drawing.Point(9, 0);
            this.radFixedSchedule.Name = "radFixedSchedule";
            this.radFixedSchedule.Required = false;
            this.radFixedSchedule.Size = new System.Drawing.Size(136, 17);
            this.radFixedSchedule.TabIndex = 0;
            this.radFixedSchedule.TabStop = true;
            this.radFixedSchedule.Text = "Fixed Interval Schedule";
            this.radFixedSchedule.UseVisualStyleBackColor = true;
            this.radFixedSchedule.CheckedChanged += new System.EventHandler(this.radFixedSchedule_CheckedChanged);
            // 
            // TitrateDetox
            // 
            this.Name = "TitrateDetox";
            this.DoubleClick += new System.EventHandler(this.grdTDSchedule_DoubleClick);
            this.pnlMain.ResumeLayout(false);
            this.grpTitrateDetoxInfo.ResumeLayout(false);
            this.grpTitrateDetoxInfo.PerformLayout();
            this.grpReasonNotes.ResumeLayout(false);
            this.grpCustomSchedule.ResumeLayout(false);
            this.nGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdTDSchedule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.grpFixedSchedule.ResumeLayout(false);
            this.grpFixedSchedule.PerformLayout();
            this.grpChangeDoseBy.ResumeLayout(false);
            this.grpChangeDoseBy.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
