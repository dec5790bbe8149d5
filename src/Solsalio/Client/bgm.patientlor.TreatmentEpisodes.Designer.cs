namespace Solsalio.Client
{
    partial class TreatmentEpisodes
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dteStartDate = new Tortara.Framework.Controls.NJanusCalendar();
            this.lblStartDate = new Tortara.Framework.Controls.NLabel();
            this.lblEndDate = new Tortara.Framework.Controls.NLabel();
            this.dteEndDate = new Tortara.Framework.Controls.NJanusCalendar();
            this.txtAdditionalInfo = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblAdditionalInfo = new Tortara.Framework.Controls.NLabel();
            this.cboModality = new Tortara.Framework.Controls.NStandardCombo();
            this.lblModality = new Tortara.Framework.Controls.NLabel();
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
            // btnCancel
            // 
            this.btnCancel.TabIndex = 1;
            // 
            // btnSave
            // 
            this.btnSave.TabIndex = 0;
            // 
            // grdDetails.FixedColumnSplitter
            // 
            this.grdDetails.FixedColumnSplitter.Visible = false;
            // 
            // grdDetails.RowSelectorPane
            // 
            this.grdDetails.RowSelectorPane.Visible = false;
            // 
            // pnlDetails
            // 
            this.pnlDetails.Controls.Add(this.lblModality);
            this.pnlDetails.Controls.Add(this.cboModality);
            this.pnlDetails.Controls.Add(this.lblAdditionalInfo);
            this.pnlDetails.Controls.Add(this.txtAdditionalInfo);
            this.pnlDetails.Controls.Add(this.dteEndDate);
            this.pnlDetails.Controls.Add(this.lblEndDate);
            this.pnlDetails.Controls.Add(this.lblStartDate);
            this.pnlDetails.Controls.Add(this.dteStartDate);
            // 
            // dteStartDate
            // 
            this.dteStartDate.AssociatedLabel = this.lblStartDate;
            this.dteStartDate.BindableValue = new System.DateTime(2007, 4, 16, 0, 0, 0, 0);
            // 
            // dteStartDate.DropDownCalendar
            // 
            this.dteStartDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteStartDate.DropDownCalendar.Name = "";
            this.dteStartDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteStartDate.DropDownCalendar.TabIndex = 0;
            this.dteStartDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Standard;
            this.dteStartDate.IsDirty = false;
            this.dteStartDate.Location = new System.Drawing.Point(131, 12);
            this.dteStartDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteStartDate.Name = "dteStartDate";
            this.dteStartDate.Nullable = true;
            this.dteStartDate.Required = false;
            this.dteStartDate.Size = new System.Drawing.Size(84, 20);
            this.dteStartDate.TabIndex = 1;
            this.dteStartDate.Value = new System.DateTime(2007, 4, 16, 0, 0, 0, 0);
            // 
            // lblStartDate
            // 
            this.lblStartDate.AssociatedLabel = null;
            this.lblStartDate.AutoSize = true;
            this.lblStartDate.IsDataLabel = false;
            this.lblStartDate.Location = new System.Drawing.Point(16, 15);
            this.lblStartDate.Name = "lblStartDate";
            this.lblStartDate.Required = false;
            this.lblStartDate.Size = new System.Drawing.Size(99, 13);
            this.lblStartDate.TabIndex = 0;
            this.lblStartDate.Text = "Episode Start Date:";
            // 
            // lblEndDate
            // 
            this.lblEndDate.AssociatedLabel = null;
            this.lblEndDate.AutoSize = true;
            this.lblEndDate.IsDataLabel = false;
            this.lblEndDate.Location = new System.Drawing.Point(245, 15);
            this.lblEndDate.Name = "lblEndDate";
            this.lblEndDate.Required = false;
            this.lblEndDate.Size = new System.Drawing.Size(96, 13);
            this.lblEndDate.TabIndex = 2;
            this.lblEndDate.Text = "Episode End Date:";
            // 
            // dteEndDate
            // 
            this.dteEndDate.AssociatedLabel = this.lblEndDate;
            this.dteEndDate.BindableValue = new System.DateTime(2007, 4, 16, 0, 0, 0, 0);
            // 
            // dteEndDate.DropDownCalendar
            // 
            this.dteEndDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteEndDate.DropDownCalendar.Name = "";
            this.dteEndDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteEndDate.DropDownCalendar.TabIndex = 0;
            this.dteEndDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Standard;
            this.dteEndDate.IsDirty = false;
            this.dteEndDate.Location = new System.Drawing.Point(358, 12);
            this.dteEndDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteEndDate.Name = "dteEndDate";
            this.dteEndDate.Nullable = true;
            this.dteEndDate.Required = false;
            this.dteEndDate.Size = new System.Drawing.Size(84, 20);
            this.dteEndDate.TabIndex = 2;
            this.dteEndDate.Value = new System.DateTime(2007, 4, 16, 0, 0, 0, 0);
            // 
            // txtAdditionalInfo
            // 
            this.txtAdditionalInfo.AcceptsReturn = true;
            this.txtAdditionalInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAdditionalInfo.AssociatedLabel = this.lblAdditionalInfo;
            this.txtAdditionalInfo.HiddenText = "";
            this.txtAdditionalInfo.IsDirty = false;
            this.txtAdditionalInfo.Location = new System.Drawing.Point(16, 58);
            this.txtAdditionalInfo.Multiline = true;
            this.txtAdditionalInfo.Name = "txtAdditionalInfo";
            this.txtAdditionalInfo.Required = false;
            this.txtAdditionalInfo.ShowCutCopyPasteContextMenu = false;
            this.txtAdditionalInfo.Size = new System.Drawing.Size(736, 74);
            this.txtAdditionalInfo.TabIndex = 4;
            this.txtAdditionalInfo.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.MultiLine;
            this.txtAdditionalInfo.UnderlineYOffset = 0;
            // 
            // lblAdditionalInfo
            // 
            this.lblAdditionalInfo.AssociatedLabel = null;
            this.lblAdditionalInfo.AutoSize = true;
            this.lblAdditionalInfo.IsDataLabel = false;
            this.lblAdditionalInfo.Location = new System.Drawing.Point(16, 40);
            this.lblAdditionalInfo.Name = "lblAdditionalInfo";
            this.lblAdditionalInfo.Required = false;
            this.lblAdditionalInfo.Size = new System.Drawing.Size(111, 13);
            this.lblAdditionalInfo.TabIndex = 5;
            this.lblAdditionalInfo.Text = "Additional Information:";
            // 
            // cboModality
            // 
            this.cboModality.AssociatedLabel = this.lblModality;
            this.cboModality.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboModality.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboModality.FormattingEnabled = true;
            this.cboModality.IsDirty = false;
            this.cboModality.Location = new System.Drawing.Point(539, 11);
            this.cboModality.Name = "cboModality";
            this.cboModality.Required = false;
            this.cboModality.Size = new System.Drawing.Size(212, 21);
            this.cboModality.TabIndex = 3;
            // 
            // lblModality
            // 
            this.lblModality.AssociatedLabel = null;
            this.lblModality.AutoSize = true;
            this.lblModality.IsDataLabel = false;
            this.lblModality.Location = new System.Drawing.Point(473, 15);
            this.lblModality.Name = "lblModality";
            this.lblModality.Required = false;
            this.lblModality.Size = new System.Drawing.Size(49, 13);
            this.lblModality.TabIndex = 7;
            this.lblModality.Text = "Modality:";
            // 
            // TreatmentEpisodes
            // 
            this.Name = "TreatmentEpisodes";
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

        #endregion

        private Tortara.Framework.Controls.NJanusCalendar dteStartDate;
        private Tortara.Framework.Controls.NStandardCombo cboModality;
        private Tortara.Framework.Controls.NLabel lblAdditionalInfo;
        private Tortara.Framework.Controls.NSimpleTextBox txtAdditionalInfo;
        private Tortara.Framework.Controls.NJanusCalendar dteEndDate;
        private Tortara.Framework.Controls.NLabel lblEndDate;
        private Tortara.Framework.Controls.NLabel lblStartDate;
        private Tortara.Framework.Controls.NLabel lblModality;
    }
}
