namespace Solsalio.Client
{
    partial class DataExportXlsxOptions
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataExportXlsxOptions));
            this.GrpFileOptions = new Tortara.Framework.Controls.NGroupBox();
            this.lblDefaultDocumentSubtype = new Tortara.Framework.Controls.NLabel();
            this.cboDefaultSubtype = new Tortara.Framework.Controls.NStandardCombo();
            this.chkPrependTime = new Tortara.Framework.Controls.NCheckBox();
            this.chkPrependDate = new Tortara.Framework.Controls.NCheckBox();
            this.chkAppendTime = new Tortara.Framework.Controls.NCheckBox();
            this.chkAppendDate = new Tortara.Framework.Controls.NCheckBox();
            this.nLabel1 = new Tortara.Framework.Controls.NLabel();
            this.lblValidationErrors = new Tortara.Framework.Controls.NLabel();
            this.btnSave = new Tortara.Framework.Controls.NButton();
            this.grpDataOptions = new Tortara.Framework.Controls.NGroupBox();
            this.chkIncludeColumnHeader = new Tortara.Framework.Controls.NCheckBox();
            this.lblMerchantId = new Tortara.Framework.Controls.NLabel();
            this.btnCancel = new Tortara.Framework.Controls.NButton();
            this.GrpFileOptions.SuspendLayout();
            this.grpDataOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // GrpFileOptions
            // 
            this.GrpFileOptions.AssociatedLabel = null;
            this.GrpFileOptions.CanGrowHorizontally = false;
            this.GrpFileOptions.CanGrowVertically = false;
            this.GrpFileOptions.Controls.Add(this.lblDefaultDocumentSubtype);
            this.GrpFileOptions.Controls.Add(this.cboDefaultSubtype);
            this.GrpFileOptions.Controls.Add(this.chkPrependTime);
            this.GrpFileOptions.Controls.Add(this.chkPrependDate);
            this.GrpFileOptions.Controls.Add(this.chkAppendTime);
            this.GrpFileOptions.Controls.Add(this.chkAppendDate);
            this.GrpFileOptions.Controls.Add(this.nLabel1);
            this.GrpFileOptions.FixedHeight = 0;
            this.GrpFileOptions.FixedWidth = 0;
            this.GrpFileOptions.HeightFactor = 1;
            this.GrpFileOptions.Location = new System.Drawing.Point(12, 67);
            this.GrpFileOptions.Name = "GrpFileOptions";
            this.GrpFileOptions.Required = false;
            this.GrpFileOptions.Size = new System.Drawing.Size(262, 177);
            this.GrpFileOptions.TabIndex = 18;
            this.GrpFileOptions.TabStop = false;
            this.GrpFileOptions.Text = "File Options";
            this.GrpFileOptions.WidthFactor = 1;
            // 
            // lblDefaultDocumentSubtype
            // 
            this.lblDefaultDocumentSubtype.AssociatedLabel = null;
            this.lblDefaultDocumentSubtype.AutoSize = true;
            this.lblDefaultDocumentSubtype.IsDataLabel = false;
            this.lblDefaultDocumentSubtype.Location = new System.Drawing.Point(3, 153);
            this.lblDefaultDocumentSubtype.Name = "lblDefaultDocumentSubtype";
            this.lblDefaultDocumentSubtype.Required = false;
            this.lblDefaultDocumentSubtype.Size = new System.Drawing.Size(138, 13);
            this.lblDefaultDocumentSubtype.TabIndex = 14;
            this.lblDefaultDocumentSubtype.Text = "Default Document Subtype:";
            // 
            // cboDefaultSubtype
            // 
            this.cboDefaultSubtype.AssociatedLabel = null;
            this.cboDefaultSubtype.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboDefaultSubtype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDefaultSubtype.FormattingEnabled = true;
            this.cboDefaultSubtype.IsDirty = false;
            this.cboDefaultSubtype.Location = new System.Drawing.Point(147, 150);
            this.cboDefaultSubtype.Name = "cboDefaultSubtype";
            this.cboDefaultSubtype.Required = false;
            this.cboDefaultSubtype.Size = new System.Drawing.Size(109, 21);
            this.cboDefaultSubtype.TabIndex = 5;
            // 
            // chkPrependTime
            // 
            this.chkPrependTime.AssociatedLabel = null;
            this.chkPrependTime.AutoSize = true;
            this.chkPrependTime.IsDirty = false;
            this.chkPrependTime.Location = new System.Drawing.Point(6, 92);
            this.chkPrependTime.Name = "chkPrependTime";
            this.chkPrependTime.Required = false;
            this.chkPrependTime.Size = new System.Drawing.Size(154, 17);
            this.chkPrependTime.TabIndex = 4;
            this.chkPrependTime.Text = "Prepend Time to File Name";
            this.chkPrependTime.UseVisualStyleBackColor = true;
            // 
            // chkPrependDate
            // 
            this.chkPrependDate.AssociatedLabel = null;
            this.chkPrependDate.AutoSize = true;
            this.chkPrependDate.IsDirty = false;
            this.chkPrependDate.Location = new System.Drawing.Point(6, 70);
            this.chkPrependDate.Name = "chkPrependDate";
            this.chkPrependDate.Required = false;
            this.chkPrependDate.Size = new System.Drawing.Size(154, 17);
            this.chkPrependDate.TabIndex = 3;
            this.chkPrependDate.Text = "Prepend Date to File Name";
            this.chkPrependDate.UseVisualStyleBackColor = true;
            // 
            // chkAppendTime
            // 
            this.chkAppendTime.AssociatedLabel = null;
            this.chkAppendTime.AutoSize = true;
            this.chkAppendTime.IsDirty = false;
            this.chkAppendTime.Location = new System.Drawing.Point(6, 46);
            this.chkAppendTime.Name = "chkAppendTime";
            this.chkAppendTime.Required = false;
            this.chkAppendTime.Size = new System.Drawing.Size(151, 17);
            this.chkAppendTime.TabIndex = 2;
            this.chkAppendTime.Text = "Append Time to File Name";
            this.chkAppendTime.UseVisualStyleBackColor = true;
            // 
            // chkAppendDate
            // 
            this.chkAppendDate.AssociatedLabel = null;
            this.chkAppendDate.AutoSize = true;
            this.chkAppendDate.IsDirty = false;
            this.chkAppendDate.Location = new System.Drawing.Point(6, 22);
            this.chkAppendDate.Name = "chkAppendDate";
            this.chkAppendDate.Required = false;
            this.chkAppendDate.Size = new System.Drawing.Size(151, 17);
            this.chkAppendDate.TabIndex = 1;
            this.chkAppendDate.Text = "Append Date to File Name";
            this.chkAppendDate.UseVisualStyleBackColor = true;
            // 
            // nLabel1
            // 
            this.nLabel1.AssociatedLabel = null;
            this.nLabel1.AutoSize = true;
            this.nLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nLabel1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.nLabel1.IsDataLabel = false;
            this.nLabel1.Location = new System.Drawing.Point(77, 22);
            this.nLabel1.Name = "nLabel1";
            this.nLabel1.Required = false;
            this.nLabel1.Size = new System.Drawing.Size(0, 13);
            this.nLabel1.TabIndex = 8;
            // 
            // lblValidationErrors
            // 
            this.lblValidationErrors.AssociatedLabel = null;
            this.lblValidationErrors.AutoSize = true;
            this.lblValidationErrors.ForeColor = System.Drawing.Color.Firebrick;
            this.lblValidationErrors.IsDataLabel = false;
            this.lblValidationErrors.Location = new System.Drawing.Point(12, 164);
            this.lblValidationErrors.Name = "lblValidationErrors";
            this.lblValidationErrors.Required = false;
            this.lblValidationErrors.Size = new System.Drawing.Size(0, 13);
            this.lblValidationErrors.TabIndex = 21;
            // 
            // btnSave
            // 
            this.btnSave.AssociatedLabel = null;
            this.btnSave.AssociatedMenuName = null;
            this.btnSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.General;
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSave.Location = new System.Drawing.Point(128, 250);
            this.btnSave.Name = "btnSave";
            this.btnSave.Required = false;
            this.btnSave.Size = new System.Drawing.Size(70, 23);
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // grpDataOptions
            // 
            this.grpDataOptions.AssociatedLabel = null;
            this.grpDataOptions.CanGrowHorizontally = false;
            this.grpDataOptions.CanGrowVertically = false;
            this.grpDataOptions.Controls.Add(this.chkIncludeColumnHeader);
            this.grpDataOptions.Controls.Add(this.lblMerchantId);
            this.grpDataOptions.FixedHeight = 0;
            this.grpDataOptions.FixedWidth = 0;
            this.grpDataOptions.HeightFactor = 1;
            this.grpDataOptions.Location = new System.Drawing.Point(12, 12);
            this.grpDataOptions.Name = "grpDataOptions";
            this.grpDataOptions.Required = false;
            this.grpDataOptions.Size = new System.Drawing.Size(262, 49);
            this.grpDataOptions.TabIndex = 17;
            this.grpDataOptions.TabStop = false;
            this.grpDataOptions.Text = "Data Options";
            this.grpDataOptions.WidthFactor = 1;
            // 
            // chkIncludeColumnHeader
            // 
            this.chkIncludeColumnHeader.AssociatedLabel = null;
            this.chkIncludeColumnHeader.AutoSize = true;
            this.chkIncludeColumnHeader.IsDirty = false;
            this.chkIncludeColumnHeader.Location = new System.Drawing.Point(6, 21);
            this.chkIncludeColumnHeader.Name = "chkIncludeColumnHeader";
            this.chkIncludeColumnHeader.Required = false;
            this.chkIncludeColumnHeader.Size = new System.Drawing.Size(137, 17);
            this.chkIncludeColumnHeader.TabIndex = 0;
            this.chkIncludeColumnHeader.Text = "Include Column Header";
            this.chkIncludeColumnHeader.UseVisualStyleBackColor = true;
            // 
            // lblMerchantId
            // 
            this.lblMerchantId.AssociatedLabel = null;
            this.lblMerchantId.AutoSize = true;
            this.lblMerchantId.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMerchantId.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblMerchantId.IsDataLabel = false;
            this.lblMerchantId.Location = new System.Drawing.Point(77, 22);
            this.lblMerchantId.Name = "lblMerchantId";
            this.lblMerchantId.Required = false;
            this.lblMerchantId.Size = new System.Drawing.Size(0, 13);
            this.lblMerchantId.TabIndex = 8;
            // 
            // btnCancel
            // 
            this.btnCancel.AssociatedLabel = null;
            this.btnCancel.AssociatedMenuName = null;
            this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.General;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(204, 250);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Required = false;
            this.btnCancel.Size = new System.Drawing.Size(70, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "&Cancel";
            // 
            // DataExportXlsxOptions
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(284, 281);
            this.Controls.Add(this.GrpFileOptions);
            this.Controls.Add(this.lblValidationErrors);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.grpDataOptions);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DataExportXlsxOptions";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Excel Options";
            this.GrpFileOptions.ResumeLayout(false);
            this.GrpFileOptions.PerformLayout();
            this.grpDataOptions.ResumeLayout(false);
            this.grpDataOptions.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private Tortara.Framework.Controls.NGroupBox GrpFileOptions;
        private Tortara.Framework.Controls.NLabel lblDefaultDocumentSubtype;
        private Tortara.Framework.Controls.NStandardCombo cboDefaultSubtype;
        private Tortara.Framework.Controls.NCheckBox chkPrependTime;
        private Tortara.Framework.Controls.NCheckBox chkPrependDate;
        private Tortara.Framework.Controls.NCheckBox chkAppendTime;
        private Tortara.Framework.Controls.NCheckBox chkAppendDate;
        private Tortara.Framework.Controls.NLabel nLabel1;
        private Tortara.Framework.Controls.NLabel lblValidationErrors;
        private Tortara.Framework.Controls.NButton btnSave;
        private Tortara.Framework.Controls.NGroupBox grpDataOptions;
        private Tortara.Framework.Controls.NCheckBox chkIncludeColumnHeader;
        private Tortara.Framework.Controls.NLabel lblMerchantId;
        private Tortara.Framework.Controls.NButton btnCancel;
    }
}
