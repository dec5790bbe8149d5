using System.Windows.Forms;

namespace Solsalio.Client
{
    partial class CreditCardSelectionForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            btnOK = new Tortara.Framework.Controls.NButton();
            btnCancel = new Tortara.Framework.Controls.NButton();
            lstCards = new Tortara.Framework.Controls.NListBox();
            nLabel1 = new Tortara.Framework.Controls.NLabel();

            SuspendLayout();
            // 
            // btnOK
            // 
            btnOK.AssociatedLabel = null;
            btnOK.AssociatedMenuName = null;
            btnOK.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Default;
            btnOK.DialogResult = DialogResult.OK;
            btnOK.FlatStyle = FlatStyle.System;
            btnOK.Location = new System.Drawing.Point(198, 124);
            btnOK.Name = "btnOK";
            btnOK.Required = false;
            btnOK.Size = new System.Drawing.Size(75, 23);
            btnOK.TabIndex = 0;
            btnOK.Text = "Ok";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new System.EventHandler(this.btnOK_Click);

            // 
            // btnCancel
            // 
            btnCancel.AssociatedLabel = null;
            btnCancel.AssociatedMenuName = null;
            btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Default;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.FlatStyle = FlatStyle.System;
            btnCancel.Location = new System.Drawing.Point(279, 124);
            btnCancel.Name = "btnCancel";
            btnCancel.Required = false;
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 1;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new System.EventHandler(this.btnCancel_Click);

            // 
            // lstCards
            // 
            lstCards.AssociatedLabel = null;
            lstCards.Delimiter = ",";
            lstCards.FormattingEnabled = true;
            lstCards.IsDirty = false;
            lstCards.Location = new System.Drawing.Point(12, 34);
            lstCards.Name = "lstCards";
            lstCards.Required = false;
            lstCards.SelectedIndicesList = "";
            lstCards.Size = new System.Drawing.Size(342, 82);
            lstCards.TabIndex = 2;

            // 
            // nLabel1
            // 
            nLabel1.AssociatedLabel = null;
            nLabel1.AutoSize = true;
            nLabel1.IsDataLabel = false;
            nLabel1.Location = new System.Drawing.Point(12, 15);
            nLabel1.Name = "nLabel1";
            nLabel1.Required = false;
            nLabel1.Size = new System.Drawing.Size(128, 13);
            nLabel1.TabIndex = 3;
            nLabel1.Text = "Select the Card to charge";
            // 
            // CreditCardSelectionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(366, 159);
            this.Controls.Add(this.nLabel1);
            this.Controls.Add(this.lstCards);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "CreditCardSelectionForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select a Card";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Tortara.Framework.Controls.NButton btnOK;
        private Tortara.Framework.Controls.NButton btnCancel;
        private Tortara.Framework.Controls.NListBox lstCards;
        private Tortara.Framework.Controls.NLabel nLabel1;
    }
}
