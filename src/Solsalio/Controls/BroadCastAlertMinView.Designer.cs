namespace Solsalio.Controls
{
    partial class BroadCastAlertMinView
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.nLabel1 = new Tortara.Framework.Controls.NLabel();
            this.lblReceivedOnVal = new Tortara.Framework.Controls.NLabel();
            this.nLabel2 = new Tortara.Framework.Controls.NLabel();
            this.lblPriorityVal = new Tortara.Framework.Controls.NLabel();
            this.lblTitle = new Tortara.Framework.Controls.NLabel();
            this.rtfMessageText = new System.Windows.Forms.RichTextBox();
            this.btnAcknowledge = new Tortara.Framework.Controls.NButton();
            this.nLabel3 = new Tortara.Framework.Controls.NLabel();
            this.SuspendLayout();
            // 
            // nLabel1
            // 
            this.nLabel1.AssociatedLabel = null;
            this.nLabel1.AutoSize = true;
            this.nLabel1.IsDataLabel = false;
            this.nLabel1.Location = new System.Drawing.Point(3, 35);
            this.nLabel1.Name = "nLabel1";
            this.nLabel1.Required = false;
            this.nLabel1.Size = new System.Drawing.Size(73, 13);
            this.nLabel1.TabIndex = 1;
            this.nLabel1.Text = "Received On:";
            // 
            // lblReceivedOnVal
            // 
            this.lblReceivedOnVal.AssociatedLabel = null;
            this.lblReceivedOnVal.AutoSize = true;
            this.lblReceivedOnVal.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblReceivedOnVal.IsDataLabel = false;
            this.lblReceivedOnVal.Location = new System.Drawing.Point(82, 35);
            this.lblReceivedOnVal.Name = "lblReceivedOnVal";
            this.lblReceivedOnVal.Required = false;
            this.lblReceivedOnVal.Size = new System.Drawing.Size(65, 13);
            this.lblReceivedOnVal.TabIndex = 2;
            this.lblReceivedOnVal.Text = "06/21/2015";
            // 
            // nLabel2
            // 
            this.nLabel2.AssociatedLabel = null;
            this.nLabel2.AutoSize = true;
            this.nLabel2.IsDataLabel = false;
            this.nLabel2.Location = new System.Drawing.Point(163, 35);
            this.nLabel2.Name = "nLabel2";
            this.nLabel2.Required = false;
            this.nLabel2.Size = new System.Drawing.Size(41, 13);
            this.nLabel2.TabIndex = 3;
            this.nLabel2.Text = "Priority:";
            // 
            // lblPriorityVal
            // 
            this.lblPriorityVal.AssociatedLabel = null;
            this.lblPriorityVal.AutoSize = true;
            this.lblPriorityVal.IsDataLabel = false;
            this.lblPriorityVal.Location = new System.Drawing.Point(210, 35);
            this.lblPriorityVal.Name = "lblPriorityVal";
            this.lblPriorityVal.Required = false;
            this.lblPriorityVal.Size = new System.Drawing.Size(38, 13);
            this.lblPriorityVal.TabIndex = 4;
            this.lblPriorityVal.Text = "Critical";
            // 
            // lblTitle
            // 
            this.lblTitle.AssociatedLabel = null;
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.IsDataLabel = false;
            this.lblTitle.Location = new System.Drawing.Point(68, 5);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Required = false;
            this.lblTitle.Size = new System.Drawing.Size(103, 25);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Alert Title";
            // 
            // rtfMessageText
            // 
            this.rtfMessageText.BackColor = System.Drawing.Color.WhiteSmoke;
            this.rtfMessageText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtfMessageText.Location = new System.Drawing.Point(3, 51);
            this.rtfMessageText.Name = "rtfMessageText";
            this.rtfMessageText.ReadOnly = true;
            this.rtfMessageText.Size = new System.Drawing.Size(965, 102);
            this.rtfMessageText.TabIndex = 6;
            this.rtfMessageText.Text = "";
            // 
            // btnAcknowledge
            // 
            this.btnAcknowledge.AssociatedLabel = null;
            this.btnAcknowledge.AssociatedMenuName = null;
            this.btnAcknowledge.ButtonFunction = default(Tortara.Framework.Controls.NButton.ButtonType);
            this.btnAcknowledge.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAcknowledge.Location = new System.Drawing.Point(898, 9);
            this.btnAcknowledge.Name = "btnAcknowledge";
            this.btnAcknowledge.Required = false;
            this.btnAcknowledge.Size = new System.Drawing.Size(75, 23);
            this.btnAcknowledge.TabIndex = 5;
            this.btnAcknowledge.Text = "Acknowledge";
            this.btnAcknowledge.UseVisualStyleBackColor = true;
            this.btnAcknowledge.Click += new System.EventHandler(this.btnAcknowledge_Click);
            // 
            // nLabel3
            // 
            this.nLabel3.AssociatedLabel = null;
            this.nLabel3.AutoSize = true;
            this.nLabel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nLabel3.IsDataLabel = false;
            this.nLabel3.Location = new System.Drawing.Point(3, 5);
            this.nLabel3.Name = "nLabel3";
            this.nLabel3.Required = false;
            this.nLabel3.Size = new System.Drawing.Size(59, 25);
            this.nLabel3.TabIndex = 8;
            this.nLabel3.Text = "Title:";
            // 
            // BroadCastAlertMinView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.btnAcknowledge);
            this.Controls.Add(this.nLabel3);
            this.Controls.Add(this.lblPriorityVal);
            this.Controls.Add(this.nLabel1);
            this.Controls.Add(this.nLabel2);
            this.Controls.Add(this.lblReceivedOnVal);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.rtfMessageText);
            this.Name = "BroadCastAlertMinView";
            this.Size = new System.Drawing.Size(976, 160);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Tortara.Framework.Controls.NLabel nLabel1;
        private Tortara.Framework.Controls.NLabel lblReceivedOnVal;
        private Tortara.Framework.Controls.NLabel nLabel2;
        private Tortara.Framework.Controls.NLabel lblPriorityVal;
        private Tortara.Framework.Controls.NLabel lblTitle;
        private System.Windows.Forms.RichTextBox rtfMessageText;
        private Tortara.Framework.Controls.NButton btnAcknowledge;
        private Tortara.Framework.Controls.NLabel nLabel3;
    }
}
