namespace Solsalio.Client
{
    partial class DispensingRuleLabelMessagePopup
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
            this.btnSave = new Tortara.Framework.Controls.NButton();
            this.nLabel1 = new Tortara.Framework.Controls.NLabel();
            this.nLabel2 = new Tortara.Framework.Controls.NLabel();
            this.lnkLblDrugType = new Tortara.Framework.Controls.NLabel();
            this.lnkLblDoseType = new Tortara.Framework.Controls.NLabel();
            this.btnCancel = new Tortara.Framework.Controls.NButton();
            this.lblWarning = new Tortara.Framework.Controls.NLabel();
            this.lblSpecial = new Tortara.Framework.Controls.NLabel();
            this.lblMulti = new Tortara.Framework.Controls.NLabel();
            this.txtWarningMsg = new Tortara.Framework.Controls.NSimpleTextBox();
            this.txtSpecialInstructions = new Tortara.Framework.Controls.NSimpleTextBox();
            this.txtMultiDoseInstructions = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblRequiredFields = new Tortara.Framework.Controls.NLabel();
            this.btnDefaults = new Tortara.Framework.Controls.NButton();
            this.btnClear = new Tortara.Framework.Controls.NButton();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.AssociatedLabel = null;
            this.btnSave.AssociatedMenuName = null;
            this.btnSave.ButtonFunction = default(Tortara.Framework.Controls.NButton.ButtonType);
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSave.Location = new System.Drawing.Point(278, 420);
            this.btnSave.Name = "btnSave";
            this.btnSave.Required = false;
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 12;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // nLabel1
            // 
            this.nLabel1.AssociatedLabel = null;
            this.nLabel1.AutoSize = true;
            this.nLabel1.IsDataLabel = false;
            this.nLabel1.Location = new System.Drawing.Point(16, 13);
            this.nLabel1.Name = "nLabel1";
            this.nLabel1.Required = false;
            this.nLabel1.Size = new System.Drawing.Size(60, 13);
            this.nLabel1.TabIndex = 0;
            this.nLabel1.Text = "Drug Type:";
            // 
            // nLabel2
            // 
            this.nLabel2.AssociatedLabel = null;
            this.nLabel2.AutoSize = true;
            this.nLabel2.IsDataLabel = false;
            this.nLabel2.Location = new System.Drawing.Point(16, 39);
            this.nLabel2.Name = "nLabel2";
            this.nLabel2.Required = false;
            this.nLabel2.Size = new System.Drawing.Size(62, 13);
            this.nLabel2.TabIndex = 2;
            this.nLabel2.Text = "Dose Type:";
            // 
            // lnkLblDrugType
            // 
            this.lnkLblDrugType.AssociatedLabel = null;
            this.lnkLblDrugType.AutoSize = true;
            this.lnkLblDrugType.IsDataLabel = false;
            this.lnkLblDrugType.Location = new System.Drawing.Point(86, 13);
            this.lnkLblDrugType.Name = "lnkLblDrugType";
            this.lnkLblDrugType.Required = false;
            this.lnkLblDrugType.Size = new System.Drawing.Size(0, 13);
            this.lnkLblDrugType.TabIndex = 1;
            // 
            // lnkLblDoseType
            // 
            this.lnkLblDoseType.AssociatedLabel = null;
            this.lnkLblDoseType.AutoSize = true;
            this.lnkLblDoseType.IsDataLabel = false;
            this.lnkLblDoseType.Location = new System.Drawing.Point(86, 39);
            this.lnkLblDoseType.Name = "lnkLblDoseType";
            this.lnkLblDoseType.Required = false;
            this.lnkLblDoseType.Size = new System.Drawing.Size(0, 13);
            this.lnkLblDoseType.TabIndex = 3;
            // 
            // btnCancel
            // 
            this.btnCancel.AssociatedLabel = null;
            this.btnCancel.AssociatedMenuName = null;
            this.btnCancel.ButtonFunction = default(Tortara.Framework.Controls.NButton.ButtonType);
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(359, 420);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Required = false;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblWarning
            // 
            this.lblWarning.AssociatedLabel = null;
            this.lblWarning.AutoSize = true;
            this.lblWarning.IsDataLabel = false;
            this.lblWarning.Location = new System.Drawing.Point(16, 60);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Required = false;
            this.lblWarning.Size = new System.Drawing.Size(96, 13);
            this.lblWarning.TabIndex = 4;
            this.lblWarning.Text = "Warning Message:";
            // 
            // lblSpecial
            // 
            this.lblSpecial.AssociatedLabel = null;
            this.lblSpecial.AutoSize = true;
            this.lblSpecial.IsDataLabel = false;
            this.lblSpecial.Location = new System.Drawing.Point(16, 189);
            this.lblSpecial.Name = "lblSpecial";
            this.lblSpecial.Required = false;
            this.lblSpecial.Size = new System.Drawing.Size(138, 13);
            this.lblSpecial.TabIndex = 6;
            this.lblSpecial.Text = "Special Dosing Instructions:";
            // 
            // lblMulti
            // 
            this.lblMulti.AssociatedLabel = null;
            this.lblMulti.AutoSize = true;
            this.lblMulti.IsDataLabel = false;
            this.lblMulti.Location = new System.Drawing.Point(16, 309);
            this.lblMulti.Name = "lblMulti";
            this.lblMulti.Required = false;
            this.lblMulti.Size = new System.Drawing.Size(117, 13);
            this.lblMulti.TabIndex = 8;
            this.lblMulti.Text = "Multi Dose Instructions:";
            // 
            // txtWarningMsg
            // 
            this.txtWarningMsg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtWarningMsg.AssociatedLabel = this.lblWarning;
            this.txtWarningMsg.HiddenText = "";
            this.txtWarningMsg.IsDirty = false;
            this.txtWarningMsg.Location = new System.Drawing.Point(19, 76);
            this.txtWarningMsg.Name = "txtWarningMsg";
            this.txtWarningMsg.Required = true;
            this.txtWarningMsg.ShowCutCopyPasteContextMenu = false;
            this.txtWarningMsg.Size = new System.Drawing.Size(415, 90);
            this.txtWarningMsg.TabIndex = 5;
            this.txtWarningMsg.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.MultiLine;
            this.txtWarningMsg.UnderlineYOffset = 0;
            // 
            // txtSpecialInstructions
            // 
            this.txtSpecialInstructions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSpecialInstructions.AssociatedLabel = this.lblSpecial;
            this.txtSpecialInstructions.HiddenText = "";
            this.txtSpecialInstructions.IsDirty = false;
            this.txtSpecialInstructions.Location = new System.Drawing.Point(18, 205);
            this.txtSpecialInstructions.Name = "txtSpecialInstructions";
            this.txtSpecialInstructions.Required = true;
            this.txtSpecialInstructions.ShowCutCopyPasteContextMenu = false;
            this.txtSpecialInstructions.Size = new System.Drawing.Size(415, 90);
            this.txtSpecialInstructions.TabIndex = 7;
            this.txtSpecialInstructions.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.MultiLine;
            this.txtSpecialInstructions.UnderlineYOffset = 0;
            // 
            // txtMultiDoseInstructions
            // 
            this.txtMultiDoseInstructions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMultiDoseInstructions.AssociatedLabel = this.lblMulti;
            this.txtMultiDoseInstructions.HiddenText = "";
            this.txtMultiDoseInstructions.IsDirty = false;
            this.txtMultiDoseInstructions.Location = new System.Drawing.Point(18, 324);
            this.txtMultiDoseInstructions.Name = "txtMultiDoseInstructions";
            this.txtMultiDoseInstructions.Required = true;
            this.txtMultiDoseInstructions.ShowCutCopyPasteContextMenu = false;
            this.txtMultiDoseInstructions.Size = new System.Drawing.Size(415, 90);
            this.txtMultiDoseInstructions.TabIndex = 9;
            this.txtMultiDoseInstructions.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.MultiLine;
            this.txtMultiDoseInstructions.UnderlineYOffset = 0;
            // 
            // lblRequiredFields
            // 
            this.lblRequiredFields.AssociatedLabel = null;
            this.lblRequiredFields.AutoSize = true;
            this.lblRequiredFields.ForeColor = System.Drawing.Color.Firebrick;
            this.lblRequiredFields.IsDataLabel = false;
            this.lblRequiredFields.Location = new System.Drawing.Point(189, 425);
            this.lblRequiredFields.Name = "lblRequiredFields";
            this.lblRequiredFields.Required = false;
            this.lblRequiredFields.Size = new System.Drawing.Size(84, 13);
            this.lblRequiredFields.TabIndex = 10;
            this.lblRequiredFields.Text = "*Required Fields";
            this.lblRequiredFields.Visible = false;
            // 
            // btnDefaults
            // 
            this.btnDefaults.AssociatedLabel = null;
            this.btnDefaults.AssociatedMenuName = null;
            this.btnDefaults.ButtonFunction = default(Tortara.Framework.Controls.NButton.ButtonType);
            this.btnDefaults.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDefaults.Location = new System.Drawing.Point(19, 420);
            this.btnDefaults.Name = "btnDefaults";
            this.btnDefaults.Required = false;
            this.btnDefaults.Size = new System.Drawing.Size(98, 23);
            this.btnDefaults.TabIndex = 10;
            this.btnDefaults.Text = "Set &Defaults";
            this.btnDefaults.UseVisualStyleBackColor = true;
            this.btnDefaults.Click += new System.EventHandler(this.btnDefaults_Click);
            // 
            // btnClear
            // 
            this.btnClear.AssociatedLabel = null;
            this.btnClear.AssociatedMenuName = null;
            this.btnClear.ButtonFunction = default(Tortara.Framework.Controls.NButton.ButtonType);
            this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClear.Location = new System.Drawing.Point(122, 420);
            this.btnClear.Name = "btnClear";
            this.btnClear.Required = false;
            this.btnClear.Size = new System.Drawing.Size(46, 23);
            this.btnClear.TabIndex = 11;
            this.btnClear.Text = "C&lear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // DispensingRuleLabelMessagePopup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(446, 450);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnDefaults);
            this.Controls.Add(this.lblRequiredFields);
            this.Controls.Add(this.txtMultiDoseInstructions);
            this.Controls.Add(this.txtSpecialInstructions);
            this.Controls.Add(this.txtWarningMsg);
            this.Controls.Add(this.lblMulti);
            this.Controls.Add(this.lblSpecial);
            this.Controls.Add(this.lblWarning);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lnkLblDoseType);
            this.Controls.Add(this.lnkLblDrugType);
            this.Controls.Add(this.nLabel2);
            this.Controls.Add(this.nLabel1);
            this.Controls.Add(this.btnSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DispensingRuleLabelMessagePopup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Label Message Configuration";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Tortara.Framework.Controls.NButton btnSave;
        private Tortara.Framework.Controls.NLabel nLabel1;
        private Tortara.Framework.Controls.NLabel nLabel2;
        private Tortara.Framework.Controls.NLabel lnkLblDrugType;
        private Tortara.Framework.Controls.NLabel lnkLblDoseType;
        private Tortara.Framework.Controls.NButton btnCancel;
        private Tortara.Framework.Controls.NLabel lblWarning;
        private Tortara.Framework.Controls.NLabel lblSpecial;
        private Tortara.Framework.Controls.NLabel lblMulti;
        private Tortara.Framework.Controls.NSimpleTextBox txtWarningMsg;
        private Tortara.Framework.Controls.NSimpleTextBox txtSpecialInstructions;
        private Tortara.Framework.Controls.NSimpleTextBox txtMultiDoseInstructions;
        private Tortara.Framework.Controls.NLabel lblRequiredFields;
        private Tortara.Framework.Controls.NButton btnDefaults;
        private Tortara.Framework.Controls.NButton btnClear;
    }
}
