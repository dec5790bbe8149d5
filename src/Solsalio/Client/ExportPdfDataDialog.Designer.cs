namespace Solsalio.Client
{
    partial class ExportPdfDataDialog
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
            this.nGrpDocumentFilter = new Tortara.Framework.Controls.NGroupBox();
            this.lblExclude = new Tortara.Framework.Controls.NLabel();
            this.chkIsExcluded = new Tortara.Framework.Controls.NCheckBox();
            this.cboPatientSearch = new Tortara.Framework.Controls.NStandardCombo();
            this.lblPatient = new Tortara.Framework.Controls.NLabel();
            this.lblCboDocSubtype = new Tortara.Framework.Controls.NLabel();
            this.cboDocSubtype = new Tortara.Framework.Controls.NStandardCombo();
            this.dteToDate = new Tortara.Framework.Controls.NJanusCalendar();
            this.dteFromDate = new Tortara.Framework.Controls.NJanusCalendar();
            this.lblToDate = new Tortara.Framework.Controls.NLabel();
            this.lblFromDate = new Tortara.Framework.Controls.NLabel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOkay = new System.Windows.Forms.Button();
            this.nGrpDocumentFilter.SuspendLayout();
            this.SuspendLayout();
            // nGrpDocumentFilter
            this.nGrpDocumentFilter.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.nGrpDocumentFilter.AssociatedLabel = null;
            this.nGrpDocumentFilter.CanGrowHorizontally = false;
            this.nGrpDocumentFilter.CanGrowVertically = false;
            this.nGrpDocumentFilter.Controls.Add(this.lblExclude);
            this.nGrpDocumentFilter.Controls.Add(this.chkIsExcluded);
            this.nGrpDocumentFilter.Controls.Add(this.cboPatientSearch);
            this.nGrpDocumentFilter.Controls.Add(this.lblPatient);
            this.nGrpDocumentFilter.Controls.Add(this.lblCboDocSubtype);
            this.nGrpDocumentFilter.Controls.Add(this.cboDocSubtype);
            this.nGrpDocumentFilter.Controls.Add(this.dteToDate);
            this.nGrpDocumentFilter.Controls.Add(this.dteFromDate);
            this.nGrpDocumentFilter.Controls.Add(this.lblToDate);
            this.nGrpDocumentFilter.Controls.Add(this.lblFromDate);
            this.nGrpDocumentFilter.FixedHeight = 0D;
            this.nGrpDocumentFilter.FixedWidth = 0D;
            this.nGrpDocumentFilter.HeightFactor = 1D;
            this.nGrpDocumentFilter.Location = new System.Drawing.Point(12, 12);
            this.nGrpDocumentFilter.Name = "nGrpDocumentFilter";
            this.nGrpDocumentFilter.Required = false;
            this.nGrpDocumentFilter.Size = new System.Drawing.Size(511, 107);
            this.nGrpDocumentFilter.TabIndex = 0;
            this.nGrpDocumentFilter.TabStop = false;
            this.nGrpDocumentFilter.Text = "Search Criteria";
            this.nGrpDocumentFilter.WidthFactor = 1D;
            // lblExclude
            this.lblExclude.AssociatedLabel = null;
            this.lblExclude.AutoSize = true;
            this.lblExclude.IsDataLabel = false;
            this.lblExclude.Location = new System.Drawing.Point(6, 74);
            this.lblExclude.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblExclude.Name = "lblExclude";
            this.lblExclude.Required = false;
            this.lblExclude.Size = new System.Drawing.Size(105, 13);
            this.lblExclude.TabIndex = 12;
            this.lblExclude.Text = "Exclude Extra Fields:";
            // chkIsExcluded
            this.chkIsExcluded.AssociatedLabel = null;
            this.chkIsExcluded.AutoSize = true;
            this.chkIsExcluded.Checked = true;
            this.chkIsExcluded.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIsExcluded.IsDirty = false;
            this.chkIsExcluded.Location = new System.Drawing.Point(118, 74);
            this.chkIsExcluded.Margin = new System.Windows.Forms.Padding(0);
            this.chkIsExcluded.Name = "chkIsExcluded";
            this.chkIsExcluded.Required = false;
            this.chkIsExcluded.Size = new System.Drawing.Size(15, 14);
            this.chkIsExcluded.TabIndex = 6;
            this.chkIsExcluded.UseVisualStyleBackColor = true;
            // cboPatientSearch
            this.cboPatientSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cboPatientSearch.AssociatedLabel = null;
            this.cboPatientSearch.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboPatientSearch.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboPatientSearch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPatientSearch.FormattingEnabled = true;
            this.cboPatientSearch.IsDirty = false;
            this.cboPatientSearch.Location = new System.Drawing.Point(118, 12);
            this.cboPatientSearch.MaxDropDownItems = 10;
            this.cboPatientSearch.Name = "cboPatientSearch";
            this.cboPatientSearch.Required = false;
            this.cboPatientSearch.Size = new System.Drawing.Size(206, 21);
            this.cboPatientSearch.TabIndex = 2;
            // lblPatient
            this.lblPatient.AssociatedLabel = null;
            this.lblPatient.AutoSize = true;
            this.lblPatient.IsDataLabel = false;
            this.lblPatient.Location = new System.Drawing.Point(6, 16);
            this.lblPatient.Name = "lblPatient";
            this.lblPatient.Required = false;
            this.lblPatient.Size = new System.Drawing.Size(43, 13);
            this.lblPatient.TabIndex = 0;
            this.lblPatient.Text = "Patient:";
            // lblCboDocSubtype
            this.lblCboDocSubtype.AssociatedLabel = null;
            this.lblCboDocSubtype.AutoSize = true;
            this.lblCboDocSubtype.IsDataLabel = false;
            this.lblCboDocSubtype.Location = new System.Drawing.Point(6, 44);
            this.lblCboDocSubtype.Name = "lblCboDocSubtype";
            this.lblCboDocSubtype.Required = false;
            this.lblCboDocSubtype.Size = new System.Drawing.Size(101, 13);
            this.lblCboDocSubtype.TabIndex = 1;
            this.lblCboDocSubtype.Text = "Document Subtype:";
            // cboDocSubtype
            this.cboDocSubtype.AssociatedLabel = null;
            this.cboDocSubtype.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboDocSubtype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDocSubtype.FormattingEnabled = true;
            this.cboDocSubtype.IsDirty = false;
            this.cboDocSubtype.Location = new System.Drawing.Point(118, 39);
            this.cboDocSubtype.Name = "cboDocSubtype";
            this.cboDocSubtype.Required = false;
            this.cboDocSubtype.Size = new System.Drawing.Size(206, 21);
            this.cboDocSubtype.TabIndex = 3;
            // dteToDate
            this.dteToDate.AssociatedLabel = null;
            this.dteToDate.BindableValue = new System.DateTime(2015, 6, 16, 0, 0, 0, 0);
            this.dteToDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteToDate.DropDownCalendar.Name = "";
            this.dteToDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteToDate.DropDownCalendar.TabIndex = 0;
            this.dteToDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.MaskEdit;
            this.dteToDate.IsDirty = false;
            this.dteToDate.Location = new System.Drawing.Point(403, 40);
            this.dteToDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteToDate.Name = "dteToDate";
            this.dteToDate.Nullable = true;
            this.dteToDate.Required = true;
            this.dteToDate.Size = new System.Drawing.Size(84, 20);
            this.dteToDate.TabIndex = 5;
            this.dteToDate.Value = new System.DateTime(2015, 6, 16, 0, 0, 0, 0);
            // dteFromDate
            this.dteFromDate.AssociatedLabel = null;
            this.dteFromDate.BindableValue = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteFromDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteFromDate.DropDownCalendar.Name = "";
            this.dteFromDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteFromDate.DropDownCalendar.TabIndex = 0;
            this.dteFromDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.MaskEdit;
            this.dteFromDate.IsDirty = false;
            this.dteFromDate.Location = new System.Drawing.Point(403, 14);
            this.dteFromDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteFromDate.Name = "dteFromDate";
            this.dteFromDate.Nullable = true;
            this.dteFromDate.Required = true;
            this.dteFromDate.Size = new System.Drawing.Size(84, 20);
            this.dteFromDate.TabIndex = 4;
            this.dteFromDate.Value = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            // lblToDate
            this.lblToDate.AssociatedLabel = null;
            this.lblToDate.AutoSize = true;
            this.lblToDate.IsDataLabel = false;
            this.lblToDate.Location = new System.Drawing.Point(338, 44);
            this.lblToDate.Name = "lblToDate";
            this.lblToDate.Required = false;
            this.lblToDate.Size = new System.Drawing.Size(49, 13);
            this.lblToDate.TabIndex = 10;
            this.lblToDate.Text = "To Date:";
            // lblFromDate
            this.lblFromDate.AssociatedLabel = null;
            this.lblFromDate.AutoSize = true;
            this.lblFromDate.IsDataLabel = false;
            this.lblFromDate.Location = new System.Drawing.Point(338, 16);
            this.lblFromDate.Name = "lblFromDate";
            this.lblFromDate.Required = false;
            this.lblFromDate.Size = new System.Drawing.Size(59, 13);
            this.lblFromDate.TabIndex = 8;
            this.lblFromDate.Text = "From Date:";
            // btnCancel
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(448, 125);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // btnOkay
            this.btnOkay.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnOkay.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnOkay.Location = new System.Drawing.Point(367, 125);
            this.btnOkay.Name = "btnOkay";
            this.btnOkay.Size = new System.Drawing.Size(75, 23);
            this.btnOkay.TabIndex = 1;
            this.btnOkay.Text = "OK";
            this.btnOkay.UseVisualStyleBackColor = true;
            this.btnOkay.Click += new System.EventHandler(this.btnOkay_Click);
            // ExportPdfDataDialog
            this.AcceptButton = this.btnOkay;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(535, 151);
            this.Controls.Add(this.nGrpDocumentFilter);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOkay);
            this.Name = "ExportPdfDataDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Export Documents";
            this.Load += new System.EventHandler(this.ExportPdfDataDialog_Load);
            this.nGrpDocumentFilter.ResumeLayout(false);
            this.nGrpDocumentFilter.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Tortara.Framework.Controls.NGroupBox nGrpDocumentFilter;
        private Tortara.Framework.Controls.NLabel lblPatient;
        private Tortara.Framework.Controls.NLabel lblCboDocSubtype;
        private Tortara.Framework.Controls.NStandardCombo cboDocSubtype;
        private Tortara.Framework.Controls.NJanusCalendar dteToDate;
        private Tortara.Framework.Controls.NJanusCalendar dteFromDate;
        private Tortara.Framework.Controls.NLabel lblToDate;
        private Tortara.Framework.Controls.NLabel lblFromDate;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOkay;
        private Tortara.Framework.Controls.NStandardCombo cboPatientSearch;
        private Tortara.Framework.Controls.NLabel lblExclude;
        private Tortara.Framework.Controls.NCheckBox chkIsExcluded;
    }
}
