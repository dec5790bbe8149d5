using Tortara.Framework.Controls;

namespace Solsalio.Client
{
    partial class IDTypeToDocumentTypeSubtypeMappingForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.cboIDType = new Tortara.Framework.Controls.NStandardCombo();
            this.nLabel1 = new Tortara.Framework.Controls.NLabel();
            this.nLabel2 = new Tortara.Framework.Controls.NLabel();
            this.nLabel3 = new Tortara.Framework.Controls.NLabel();
            this.cboDocumentType = new Tortara.Framework.Controls.NStandardCombo();
            this.cboDocumentSubtype = new Tortara.Framework.Controls.NStandardCombo();
            this.btnSave = new Tortara.Framework.Controls.NButton();
            this.btnClose = new Tortara.Framework.Controls.NButton();
            this.SuspendLayout();
            // 
            // cboIDType
            // 
            this.cboIDType.AssociatedLabel = null;
            this.cboIDType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboIDType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboIDType.FormattingEnabled = true;
            this.cboIDType.IsDirty = false;
            this.cboIDType.Location = new System.Drawing.Point(122, 17);
            this.cboIDType.Name = "cboIDType";
            this.cboIDType.Required = false;
            this.cboIDType.Size = new System.Drawing.Size(142, 21);
            this.cboIDType.TabIndex = 4;
            // 
            // nLabel1
            // 
            this.nLabel1.AssociatedLabel = null;
            this.nLabel1.AutoSize = true;
            this.nLabel1.IsDataLabel = false;
            this.nLabel1.Location = new System.Drawing.Point(12, 20);
            this.nLabel1.Name = "nLabel1";
            this.nLabel1.Required = false;
            this.nLabel1.Size = new System.Drawing.Size(48, 13);
            this.nLabel1.TabIndex = 3;
            this.nLabel1.Text = "ID Type:";
            // 
            // nLabel2
            // 
            this.nLabel2.AssociatedLabel = null;
            this.nLabel2.AutoSize = true;
            this.nLabel2.IsDataLabel = false;
            this.nLabel2.Location = new System.Drawing.Point(12, 52);
            this.nLabel2.Name = "nLabel2";
            this.nLabel2.Required = false;
            this.nLabel2.Size = new System.Drawing.Size(86, 13);
            this.nLabel2.TabIndex = 5;
            this.nLabel2.Text = "Document Type:";
            // 
            // nLabel3
            // 
            this.nLabel3.AssociatedLabel = null;
            this.nLabel3.AutoSize = true;
            this.nLabel3.IsDataLabel = false;
            this.nLabel3.Location = new System.Drawing.Point(12, 84);
            this.nLabel3.Name = "nLabel3";
            this.nLabel3.Required = false;
            this.nLabel3.Size = new System.Drawing.Size(101, 13);
            this.nLabel3.TabIndex = 6;
            this.nLabel3.Text = "Document Subtype:";
            // 
            // cboDocumentType
            // 
            this.cboDocumentType.AssociatedLabel = null;
            this.cboDocumentType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboDocumentType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDocumentType.FormattingEnabled = true;
            this.cboDocumentType.IsDirty = false;
            this.cboDocumentType.Location = new System.Drawing.Point(122, 49);
            this.cboDocumentType.Name = "cboDocumentType";
            this.cboDocumentType.Required = false;
            this.cboDocumentType.Size = new System.Drawing.Size(142, 21);
            this.cboDocumentType.TabIndex = 7;
            // 
            // cboDocumentSubtype
            // 
            this.cboDocumentSubtype.AssociatedLabel = null;
            this.cboDocumentSubtype.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboDocumentSubtype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDocumentSubtype.FormattingEnabled = true;
            this.cboDocumentSubtype.IsDirty = false;
            this.cboDocumentSubtype.Location = new System.Drawing.Point(122, 81);
            this.cboDocumentSubtype.Name = "cboDocumentSubtype";
            this.cboDocumentSubtype.Required = false;
            this.cboDocumentSubtype.Size = new System.Drawing.Size(142, 21);
            this.cboDocumentSubtype.TabIndex = 8;
            // 
            // btnSave
            // 
            this.btnSave.AssociatedLabel = null;
            this.btnSave.AssociatedMenuName = null;
            this.btnSave.ButtonFunction = default(Tortara.Framework.Controls.NButton.ButtonType);
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSave.Location = new System.Drawing.Point(107, 118);
            this.btnSave.Name = "btnSave";
            this.btnSave.Required = false;
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 9;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.AssociatedLabel = null;
            this.btnClose.AssociatedMenuName = null;
            this.btnClose.ButtonFunction = default(Tortara.Framework.Controls.NButton.ButtonType);
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClose.Location = new System.Drawing.Point(188, 118);
            this.btnClose.Name = "btnClose";
            this.btnClose.Required = false;
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 10;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // IDTypeToDocumentTypeSubtypeMappingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(276, 147);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.cboDocumentSubtype);
            this.Controls.Add(this.cboDocumentType);
            this.Controls.Add(this.nLabel3);
            this.Controls.Add(this.nLabel2);
            this.Controls.Add(this.cboIDType);
            this.Controls.Add(this.nLabel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "IDTypeToDocumentTypeSubtypeMappingForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ID Type Mapping";
            this.Load += new System.EventHandler(this.IDTypeToDocumentTypeSubtypeMappingForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Tortara.Framework.Controls.NStandardCombo cboIDType;
        private Tortara.Framework.Controls.NLabel nLabel1;
        private Tortara.Framework.Controls.NLabel nLabel2;
        private Tortara.Framework.Controls.NLabel nLabel3;
        private Tortara.Framework.Controls.NStandardCombo cboDocumentType;
        private Tortara.Framework.Controls.NStandardCombo cboDocumentSubtype;
        private Tortara.Framework.Controls.NButton btnSave;
        private Tortara.Framework.Controls.NButton btnClose;
    }
}
