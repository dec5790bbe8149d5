using System;
using System.ComponentModel;
using System.Drawing;
using Janus.Windows.GridEX;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Report;
using Tortara.Framework.Forms;
using System.Windows.Forms;

namespace Solsalio.Client
{
    partial class InactivityLogIn
    {
        /// <summary>
        /// Designer variable used to keep track of non-visual components.
        /// </summary>
        private IContainer components;

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlMain = new Tortara.Framework.Controls.NPanel();
            this.pnlCentered = new Tortara.Framework.Controls.NPanel();
            this.nPanel3 = new Tortara.Framework.Controls.NPanel();
            this.lblError = new Tortara.Framework.Controls.NLabel();
            this.btnExit = new Tortara.Framework.Controls.NButton();
            this.btnSignIn = new Tortara.Framework.Controls.NButton();
            this.nPanel2 = new Tortara.Framework.Controls.NPanel();
            this.labelMessage = new System.Windows.Forms.Label();
            this.labelPassword = new System.Windows.Forms.Label();
            this.labelUserName = new System.Windows.Forms.Label();
            this.txtPassword = new Tortara.Framework.Controls.NSimpleTextBox();
            this.txtUserName = new Tortara.Framework.Controls.NSimpleTextBox();
            this.pnlMain.SuspendLayout();
            this.pnlCentered.SuspendLayout();
            this.nPanel3.SuspendLayout();
            this.nPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.AssociatedLabel = null;
            this.pnlMain.BackColor = System.Drawing.Color.Transparent;
            this.pnlMain.CanGrowHorizontally = false;
            this.pnlMain.CanGrowVertically = false;
            this.pnlMain.Controls.Add(this.pnlCentered);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.FixedHeight = 0;
            this.pnlMain.FixedWidth = 0;
            this.pnlMain.HeightFactor = 1D;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Required = false;
            this.pnlMain.Size = new System.Drawing.Size(800, 450);
            this.pnlMain.TabIndex = 32;
            this.pnlMain.WidthFactor = 1D;
            // 
            // pnlCentered
            // 
            this.pnlCentered.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pnlCentered.AssociatedLabel = null;
            this.pnlCentered.BackColor = System.Drawing.Color.Transparent;
            this.pnlCentered.CanGrowHorizontally = false;
            this.pnlCentered.CanGrowVertically = false;
            this.pnlCentered.Controls.Add(this.nPanel3);
            this.pnlCentered.Controls.Add(this.nPanel2);
            this.pnlCentered.FixedHeight = 0;
            this.pnlCentered.FixedWidth = 0;
            this.pnlCentered.HeightFactor = 1D;
            this.pnlCentered.Location = new System.Drawing.Point(216, 87);
            this.pnlCentered.Name = "pnlCentered";
            this.pnlCentered.Required = false;
            this.pnlCentered.Size = new System.Drawing.Size(369, 264);
            this.pnlCentered.TabIndex = 39;
            this.pnlCentered.WidthFactor = 1D;
            // 
            // nPanel3
            // 
            this.nPanel3.AssociatedLabel = null;
            this.nPanel3.BackColor = System.Drawing.Color.Transparent;
            this.nPanel3.CanGrowHorizontally = false;
            this.nPanel3.CanGrowVertically = false;
            this.nPanel3.Controls.Add(this.lblError);
            this.nPanel3.Controls.Add(this.btnExit);
            this.nPanel3.Controls.Add(this.btnSignIn);
            this.nPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nPanel3.FixedHeight = 0;
            this.nPanel3.FixedWidth = 0;
            this.nPanel3.HeightFactor = 1D;
            this.nPanel3.Location = new System.Drawing.Point(0, 150);
            this.nPanel3.Name = "nPanel3";
            this.nPanel3.Required = false;
            this.nPanel3.Size = new System.Drawing.Size(369, 114);
            this.nPanel3.TabIndex = 48;
            this.nPanel3.WidthFactor = 1D;
            // 
            // lblError
            // 
            this.lblError.AssociatedLabel = null;
            this.lblError.ForeColor = System.Drawing.Color.Firebrick;
            this.lblError.IsDataLabel = false;
            this.lblError.Location = new System.Drawing.Point(6, 35);
            this.lblError.Name = "lblError";
            this.lblError.Required = false;
            this.lblError.Size = new System.Drawing.Size(358, 73);
            this.lblError.TabIndex = 46;
            // 
            // btnExit
            // 
            this.btnExit.AssociatedLabel = null;
            this.btnExit.AssociatedMenuName = null;
            this.btnExit.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
            this.btnExit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnExit.Location = new System.Drawing.Point(253, 6);
            this.btnExit.Name = "btnExit";
            this.btnExit.Required = false;
            this.btnExit.Size = new System.Drawing.Size(75, 23);
            this.btnExit.TabIndex = 44;
            this.btnExit.Text = "&Exit";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Visible = false;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnSignIn
            // 
            this.btnSignIn.AssociatedLabel = null;
            this.btnSignIn.AssociatedMenuName = null;
            this.btnSignIn.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
            this.btnSignIn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSignIn.Location = new System.Drawing.Point(172, 6);
            this.btnSignIn.Name = "btnSignIn";
            this.btnSignIn.Required = false;
            this.btnSignIn.Size = new System.Drawing.Size(75, 23);
            this.btnSignIn.TabIndex = 43;
            this.btnSignIn.Text = "&Sign In";
            this.btnSignIn.UseVisualStyleBackColor = true;
            this.btnSignIn.Click += new System.EventHandler(this.btnSignIn_Click);
            // 
            // nPanel2
            // 
            this.nPanel2.AssociatedLabel = null;
            this.nPanel2.BackColor = System.Drawing.Color.Transparent;
            this.nPanel2.CanGrowHorizontally = false;
            this.nPanel2.CanGrowVertically = false;
            this.nPanel2.Controls.Add(this.labelMessage);
            this.nPanel2.Controls.Add(this.labelPassword);
            this.nPanel2.Controls.Add(this.labelUserName);
            this.nPanel2.Controls.Add(this.txtPassword);
            this.nPanel2.Controls.Add(this.txtUserName);
            this.nPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.nPanel2.FixedHeight = 0;
            this.nPanel2.FixedWidth = 0;
            this.nPanel2.HeightFactor = 1D;
            this.nPanel2.Location = new System.Drawing.Point(0, 0);
            this.nPanel2.Name = "nPanel2";
            this.nPanel2.Required = false;
            this.nPanel2.Size = new System.Drawing.Size(369, 150);
            this.nPanel2.TabIndex = 47;
            this.nPanel2.WidthFactor = 1D;
            // 
            // labelMessage
            // 
            this.labelMessage.AutoSize = true;
            this.labelMessage.BackColor = System.Drawing.Color.Transparent;
            this.labelMessage.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMessage.ForeColor = System.Drawing.Color.White;
            this.labelMessage.Location = new System.Drawing.Point(41, 49);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(281, 17);
            this.labelMessage.TabIndex = 50;
            this.labelMessage.Text = "You must sign in again due to inactivity.";
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.BackColor = System.Drawing.Color.Transparent;
            this.labelPassword.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPassword.Location = new System.Drawing.Point(41, 114);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(57, 13);
            this.labelPassword.TabIndex = 49;
            this.labelPassword.Text = "&Password:";
            // 
            // labelUserName
            // 
            this.labelUserName.AutoSize = true;
            this.labelUserName.BackColor = System.Drawing.Color.Transparent;
            this.labelUserName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelUserName.Location = new System.Drawing.Point(41, 81);
            this.labelUserName.Name = "labelUserName";
            this.labelUserName.Size = new System.Drawing.Size(72, 13);
            this.labelUserName.TabIndex = 48;
            this.labelUserName.Text = "Sign-in name:";
            // 
            // txtPassword
            // 
            this.txtPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPassword.AssociatedLabel = null;
            this.txtPassword.HiddenText = "";
            this.txtPassword.IsDirty = false;
            this.txtPassword.Location = new System.Drawing.Point(124, 111);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Required = false;
            this.txtPassword.ShowCutCopyPasteContextMenu = false;
            this.txtPassword.Size = new System.Drawing.Size(204, 19);
            this.txtPassword.TabIndex = 47;
            this.txtPassword.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Normal;
            this.txtPassword.UnderlineYOffset = 0;
            // 
            // txtUserName
            // 
            this.txtUserName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtUserName.AssociatedLabel = null;
            this.txtUserName.HiddenText = "";
            this.txtUserName.IsDirty = false;
            this.txtUserName.Location = new System.Drawing.Point(124, 78);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Required = false;
            this.txtUserName.ShowCutCopyPasteContextMenu = false;
            this.txtUserName.Size = new System.Drawing.Size(204, 19);
            this.txtUserName.TabIndex = 46;
            this.txtUserName.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Normal;
            this.txtUserName.UnderlineYOffset = 0;
            // 
            // InactivityLogIn
            // 
            this.AcceptButton = this.btnSignIn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.pnlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "InactivityLogIn";
            this.Text = "InactivityLogIn";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.InactivityLogIn_FormClosing);
            this.Load += new System.EventHandler(this.InactivityLogIn_Load);
            this.pnlMain.ResumeLayout(false);
            this.pnlCentered.ResumeLayout(false);
            this.nPanel3.ResumeLayout(false);
            this.nPanel2.ResumeLayout(false);
            this.nPanel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
