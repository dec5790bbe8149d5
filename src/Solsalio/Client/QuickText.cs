/*
 * Collects free text in a small fixed-size dialog centred on its parent, using a caller-supplied
 * title and instructions. The OK and Cancel buttons carry DialogResult values, so under ShowDialog
 * either one closes the form and the caller checks the result before reading NoteText.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Tortara.Framework.Controls;

namespace Solsalio.Client
{
    public class QuickText : Form
    {
        private const string CLASS_NAME = "QuickText";
        private System.ComponentModel.IContainer components = null;
        private NSimpleTextBox txtTextMain;
        private NButton btnOK;
        private NButton btnCancel;
        private NLabel lblInstructions;

        public string NoteText
        {
            get { return txtTextMain.Text;}
        }

        /// <summary>
        /// InitializeComponent must run first because it creates the label that receives the
        /// instructions.
        /// </summary>
        public QuickText(string title, string instructions)
        {
            InitializeComponent();
            this.Text = title;
            lblInstructions.Text = instructions;
        }

        private void QuickText_FormClosed(object sender, FormClosedEventArgs e)
        {

        }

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
            this.txtTextMain = new Tortara.Framework.Controls.NSimpleTextBox();
            this.btnOK = new Tortara.Framework.Controls.NButton();
            this.btnCancel = new Tortara.Framework.Controls.NButton();
            this.lblInstructions = new Tortara.Framework.Controls.NLabel();
            this.SuspendLayout();
            // 
            // txtTextMain
            // 
            this.txtTextMain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTextMain.AssociatedLabel = null;
            this.txtTextMain.HiddenText = "";
            this.txtTextMain.IsDirty = false;
            this.txtTextMain.Location = new System.Drawing.Point(13, 33);
            this.txtTextMain.Name = "txtTextMain";
            this.txtTextMain.Required = false;
            this.txtTextMain.ShowCutCopyPasteContextMenu = false;
            this.txtTextMain.Size = new System.Drawing.Size(361, 204);
            this.txtTextMain.TabIndex = 0;
            this.txtTextMain.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.General;
            this.txtTextMain.UnderlineYOffset = 0;
            // 
            // btnOK
            // 
            this.btnOK.AssociatedLabel = null;
            this.btnOK.AssociatedMenuName = null;
            this.btnOK.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.OtherButton;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOK.Location = new System.Drawing.Point(12, 243);
            this.btnOK.Name = "btnOK";
            this.btnOK.Required = false;
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.AssociatedLabel = null;
            this.btnCancel.AssociatedMenuName = null;
            this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.OtherButton;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(300, 243);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Required = false;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // lblInstructions
            // 
            this.lblInstructions.AssociatedLabel = null;
            this.lblInstructions.AutoSize = true;
            this.lblInstructions.IsDataLabel = false;
            this.lblInstructions.Location = new System.Drawing.Point(12, 9);
            this.lblInstructions.Name = "lblInstructions";
            this.lblInstructions.Required = false;
            this.lblInstructions.Size = new System.Drawing.Size(0, 13);
            this.lblInstructions.TabIndex = 3;
            // 
            // QuickText
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(386, 272);
            this.Controls.Add(this.lblInstructions);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtTextMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "QuickText";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.QuickText_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
