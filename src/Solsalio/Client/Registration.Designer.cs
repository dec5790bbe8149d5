using Tortara.Framework.Controls;

namespace Solsalio.Client
{
	partial class Registration
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <inheritdoc />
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Registration));
			this.imgLogo = new Tortara.Framework.Controls.NPictureBox();
			this.nPanel1 = new Tortara.Framework.Controls.NPanel();
			this.lblSQLServerName = new Tortara.Framework.Controls.NLabel();
			this.lblLastUpdatedText = new Tortara.Framework.Controls.NLabel();
			this.lblLastUpdate = new Tortara.Framework.Controls.NLabel();
			this.nLabel20 = new Tortara.Framework.Controls.NLabel();
			this.lblValidationKeyText = new Tortara.Framework.Controls.NLabel();
			this.lblDatabaseText = new Tortara.Framework.Controls.NLabel();
			this.nLabel2 = new Tortara.Framework.Controls.NLabel();
			this.lblDBName = new Tortara.Framework.Controls.NLabel();
			this.lblServerText = new Tortara.Framework.Controls.NLabel();
			this.lblAppVersionText = new Tortara.Framework.Controls.NLabel();
			this.lblVersionText = new Tortara.Framework.Controls.NLabel();
			this.lblServer = new Tortara.Framework.Controls.NLabel();
			this.lblAppVersion = new Tortara.Framework.Controls.NLabel();
			this.lblVersion = new Tortara.Framework.Controls.NLabel();
			this.lblInstructions = new Tortara.Framework.Controls.NLabel();
			this.nPanel2 = new Tortara.Framework.Controls.NPanel();
			this.nLabel5 = new Tortara.Framework.Controls.NLabel();
			this.nLabel8 = new Tortara.Framework.Controls.NLabel();
			this.nLabel9 = new Tortara.Framework.Controls.NLabel();
			this.nLabel17 = new Tortara.Framework.Controls.NLabel();
			this.nLabel13 = new Tortara.Framework.Controls.NLabel();
			this.nLabel14 = new Tortara.Framework.Controls.NLabel();
			this.nLabel15 = new Tortara.Framework.Controls.NLabel();
			this.nLabel16 = new Tortara.Framework.Controls.NLabel();
			this.txtRegistrationKey = new Tortara.Framework.Controls.NSimpleTextBox();
			this.nLabel18 = new Tortara.Framework.Controls.NLabel();
			this.nButton1 = new Tortara.Framework.Controls.NButton();
			this.nButton2 = new Tortara.Framework.Controls.NButton();
			this.picBackground = new Tortara.Framework.Controls.NPictureBox();
			((System.ComponentModel.ISupportInitialize)(this.imgLogo)).BeginInit();
			this.nPanel1.SuspendLayout();
			this.nPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picBackground)).BeginInit();
			this.SuspendLayout();
			// 
			// imgLogo
			// 
			this.imgLogo.BackColor = System.Drawing.Color.Transparent;
			this.imgLogo.Image = ((System.Drawing.Image)(resources.GetObject("imgLogo.Image")));
			this.imgLogo.Location = new System.Drawing.Point(12, 12);
			this.imgLogo.Name = "imgLogo";
			this.imgLogo.Size = new System.Drawing.Size(456, 92);
			this.imgLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.imgLogo.TabIndex = 1;
			this.imgLogo.TabStop = false;
			this.imgLogo.Visible = false;
			// 
			// nPanel1
			// 
			this.nPanel1.BackColor = System.Drawing.Color.Transparent;
			this.nPanel1.CanGrowHorizontally = false;
			this.nPanel1.CanGrowVertically = false;
			this.nPanel1.Controls.Add(this.lblSQLServerName);
			this.nPanel1.Controls.Add(this.lblLastUpdatedText);
			this.nPanel1.Controls.Add(this.lblLastUpdate);
			this.nPanel1.Controls.Add(this.nLabel20);
			this.nPanel1.Controls.Add(this.lblValidationKeyText);
			this.nPanel1.Controls.Add(this.lblDatabaseText);
			this.nPanel1.Controls.Add(this.nLabel2);
			this.nPanel1.Controls.Add(this.lblDBName);
			this.nPanel1.Controls.Add(this.lblServerText);
			this.nPanel1.Controls.Add(this.lblAppVersionText);
			this.nPanel1.Controls.Add(this.lblVersionText);
			this.nPanel1.Controls.Add(this.lblServer);
			this.nPanel1.Controls.Add(this.lblAppVersion);
			this.nPanel1.Controls.Add(this.lblVersion);
			this.nPanel1.FixedHeight = 0D;
			this.nPanel1.FixedWidth = 0D;
			this.nPanel1.HeightFactor = 1D;
			this.nPanel1.Location = new System.Drawing.Point(12, 110);
			this.nPanel1.Name = "nPanel1";
			this.nPanel1.Size = new System.Drawing.Size(448, 164);
			this.nPanel1.TabIndex = 2;
			this.nPanel1.WidthFactor = 1D;
			// 
			// lblSQLServerName
			// 
			this.lblSQLServerName.AssociatedLabel = null;
			this.lblSQLServerName.IsDataLabel = false;
			this.lblSQLServerName.Location = new System.Drawing.Point(106, 137);
			this.lblSQLServerName.Name = "lblSQLServerName";
			this.lblSQLServerName.Required = false;
			this.lblSQLServerName.Size = new System.Drawing.Size(336, 16);
			this.lblSQLServerName.TabIndex = 17;
			// 
			// lblLastUpdatedText
			// 
			this.lblLastUpdatedText.AssociatedLabel = null;
			this.lblLastUpdatedText.IsDataLabel = false;
			this.lblLastUpdatedText.Location = new System.Drawing.Point(106, 116);
			this.lblLastUpdatedText.Name = "lblLastUpdatedText";
			this.lblLastUpdatedText.Required = false;
			this.lblLastUpdatedText.Size = new System.Drawing.Size(336, 16);
			this.lblLastUpdatedText.TabIndex = 15;
			// 
			// lblLastUpdate
			// 
			this.lblLastUpdate.AssociatedLabel = null;
			this.lblLastUpdate.IsDataLabel = false;
			this.lblLastUpdate.Location = new System.Drawing.Point(8, 116);
			this.lblLastUpdate.Name = "lblLastUpdate";
			this.lblLastUpdate.Required = false;
			this.lblLastUpdate.Size = new System.Drawing.Size(81, 16);
			this.lblLastUpdate.TabIndex = 14;
			this.lblLastUpdate.Text = "Last Updated:";
			// 
			// nLabel20
			// 
			this.nLabel20.AssociatedLabel = null;
			this.nLabel20.IsDataLabel = false;
			this.nLabel20.Location = new System.Drawing.Point(8, 137);
			this.nLabel20.Name = "nLabel20";
			this.nLabel20.Required = false;
			this.nLabel20.Size = new System.Drawing.Size(107, 16);
			this.nLabel20.TabIndex = 16;
			this.nLabel20.Text = "SQL Server Name:";
			// 
			// lblValidationKeyText
			// 
			this.lblValidationKeyText.AssociatedLabel = null;
			this.lblValidationKeyText.IsDataLabel = false;
			this.lblValidationKeyText.Location = new System.Drawing.Point(106, 94);
			this.lblValidationKeyText.Name = "lblValidationKeyText";
			this.lblValidationKeyText.Required = false;
			this.lblValidationKeyText.Size = new System.Drawing.Size(336, 16);
			this.lblValidationKeyText.TabIndex = 13;
			// 
			// lblDatabaseText
			// 
			this.lblDatabaseText.AssociatedLabel = null;
			this.lblDatabaseText.IsDataLabel = false;
			this.lblDatabaseText.Location = new System.Drawing.Point(106, 72);
			this.lblDatabaseText.Name = "lblDatabaseText";
			this.lblDatabaseText.Required = false;
			this.lblDatabaseText.Size = new System.Drawing.Size(336, 16);
			this.lblDatabaseText.TabIndex = 12;
			// 
			// nLabel2
			// 
			this.nLabel2.AssociatedLabel = null;
			this.nLabel2.IsDataLabel = false;
			this.nLabel2.Location = new System.Drawing.Point(8, 94);
			this.nLabel2.Name = "nLabel2";
			this.nLabel2.Required = false;
			this.nLabel2.Size = new System.Drawing.Size(81, 16);
			this.nLabel2.TabIndex = 11;
			this.nLabel2.Text = "Validation Key:";
			// 
			// lblDBName
			// 
			this.lblDBName.AssociatedLabel = null;
			this.lblDBName.IsDataLabel = false;
			this.lblDBName.Location = new System.Drawing.Point(8, 72);
			this.lblDBName.Name = "lblDBName";
			this.lblDBName.Required = false;
			this.lblDBName.Size = new System.Drawing.Size(81, 16);
			this.lblDBName.TabIndex = 10;
			this.lblDBName.Text = "Database:";
			// 
			// lblServerText
			// 
			this.lblServerText.AssociatedLabel = null;
			this.lblServerText.IsDataLabel = false;
			this.lblServerText.Location = new System.Drawing.Point(106, 53);
			this.lblServerText.Name = "lblServerText";
			this.lblServerText.Required = false;
			this.lblServerText.Size = new System.Drawing.Size(336, 16);
			this.lblServerText.TabIndex = 9;
			// 
			// lblAppVersionText
			// 
			this.lblAppVersionText.AssociatedLabel = null;
			this.lblAppVersionText.IsDataLabel = false;
			this.lblAppVersionText.Location = new System.Drawing.Point(106, 30);
			this.lblAppVersionText.Name = "lblAppVersionText";
			this.lblAppVersionText.Required = false;
			this.lblAppVersionText.Size = new System.Drawing.Size(336, 16);
			this.lblAppVersionText.TabIndex = 6;
			// 
			// lblVersionText
			// 
			this.lblVersionText.AssociatedLabel = null;
			this.lblVersionText.IsDataLabel = false;
			this.lblVersionText.Location = new System.Drawing.Point(108, 8);
			this.lblVersionText.Name = "lblVersionText";
			this.lblVersionText.Required = false;
			this.lblVersionText.Size = new System.Drawing.Size(336, 16);
			this.lblVersionText.TabIndex = 5;
			// 
			// lblServer
			// 
			this.lblServer.AssociatedLabel = null;
			this.lblServer.IsDataLabel = false;
			this.lblServer.Location = new System.Drawing.Point(8, 53);
			this.lblServer.Name = "lblServer";
			this.lblServer.Required = false;
			this.lblServer.Size = new System.Drawing.Size(48, 16);
			this.lblServer.TabIndex = 4;
			this.lblServer.Text = "Server:";
			// 
			// lblAppVersion
			// 
			this.lblAppVersion.AssociatedLabel = null;
			this.lblAppVersion.IsDataLabel = false;
			this.lblAppVersion.Location = new System.Drawing.Point(8, 30);
			this.lblAppVersion.Name = "lblAppVersion";
			this.lblAppVersion.Required = false;
			this.lblAppVersion.Size = new System.Drawing.Size(81, 13);
			this.lblAppVersion.TabIndex = 1;
			this.lblAppVersion.Text = "App Version:";
			// 
			// lblVersion
			// 
			this.lblVersion.AssociatedLabel = null;
			this.lblVersion.IsDataLabel = false;
			this.lblVersion.Location = new System.Drawing.Point(8, 8);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Required = false;
			this.lblVersion.Size = new System.Drawing.Size(64, 13);
			this.lblVersion.TabIndex = 0;
			this.lblVersion.Text = "OS Version:";
			// 
			// lblInstructions
			// 
			this.lblInstructions.AssociatedLabel = null;
			this.lblInstructions.IsDataLabel = false;
			this.lblInstructions.Location = new System.Drawing.Point(9, 370);
			this.lblInstructions.Name = "lblInstructions";
			this.lblInstructions.Required = false;
			this.lblInstructions.Size = new System.Drawing.Size(448, 66);
			this.lblInstructions.TabIndex = 10;
			this.lblInstructions.Text = "To register the system, please contact your local Solsalio Support Personnel. Yo" +
    "u will need the above information to register this product. Enter the key provi" +
    "ded in the box above when ready.";
			// 
			// nPanel2
			// 
			this.nPanel2.BackColor = System.Drawing.Color.Transparent;
			this.nPanel2.CanGrowHorizontally = false;
			this.nPanel2.CanGrowVertically = false;
			this.nPanel2.Controls.Add(this.nLabel5);
			this.nPanel2.Controls.Add(this.nLabel8);
			this.nPanel2.Controls.Add(this.nLabel9);
			this.nPanel2.Controls.Add(this.nLabel17);
			this.nPanel2.Controls.Add(this.nLabel13);
			this.nPanel2.Controls.Add(this.nLabel14);
			this.nPanel2.Controls.Add(this.nLabel15);
			this.nPanel2.FixedHeight = 0D;
			this.nPanel2.FixedWidth = 0D;
			this.nPanel2.HeightFactor = 1D;
			this.nPanel2.Location = new System.Drawing.Point(12, 110);
			this.nPanel2.Name = "nPanel2";
			this.nPanel2.Size = new System.Drawing.Size(448, 167);
			this.nPanel2.TabIndex = 2;
			this.nPanel2.WidthFactor = 1D;
			// 
			// nLabel5
			// 
			this.nLabel5.AssociatedLabel = null;
			this.nLabel5.IsDataLabel = false;
			this.nLabel5.Location = new System.Drawing.Point(8, 116);
			this.nLabel5.Name = "nLabel5";
			this.nLabel5.Required = false;
			this.nLabel5.Size = new System.Drawing.Size(81, 16);
			this.nLabel5.TabIndex = 14;
			this.nLabel5.Text = "Last Updated:";
			// 
			// nLabel8
			// 
			this.nLabel8.AssociatedLabel = null;
			this.nLabel8.IsDataLabel = false;
			this.nLabel8.Location = new System.Drawing.Point(8, 94);
			this.nLabel8.Name = "nLabel8";
			this.nLabel8.Required = false;
			this.nLabel8.Size = new System.Drawing.Size(81, 16);
			this.nLabel8.TabIndex = 11;
			this.nLabel8.Text = "Validation Key:";
			// 
			// nLabel9
			// 
			this.nLabel9.AssociatedLabel = null;
			this.nLabel9.IsDataLabel = false;
			this.nLabel9.Location = new System.Drawing.Point(8, 72);
			this.nLabel9.Name = "nLabel9";
			this.nLabel9.Required = false;
			this.nLabel9.Size = new System.Drawing.Size(81, 16);
			this.nLabel9.TabIndex = 10;
			this.nLabel9.Text = "Database:";
			// 
			// nLabel17
			// 
			this.nLabel17.AssociatedLabel = null;
			this.nLabel17.IsDataLabel = false;
			this.nLabel17.Location = new System.Drawing.Point(-10, 153);
			this.nLabel17.Name = "nLabel17";
			this.nLabel17.Required = false;
			this.nLabel17.Size = new System.Drawing.Size(469, 14);
			this.nLabel17.TabIndex = 4;
			this.nLabel17.Text = "______________________________________________________________________________________________________________________________________________________________";
			this.nLabel17.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// nLabel13
			// 
			this.nLabel13.AssociatedLabel = null;
			this.nLabel13.IsDataLabel = false;
			this.nLabel13.Location = new System.Drawing.Point(8, 53);
			this.nLabel13.Name = "nLabel13";
			this.nLabel13.Required = false;
			this.nLabel13.Size = new System.Drawing.Size(48, 16);
			this.nLabel13.TabIndex = 4;
			this.nLabel13.Text = "Server:";
			// 
			// nLabel14
			// 
			this.nLabel14.AssociatedLabel = null;
			this.nLabel14.IsDataLabel = false;
			this.nLabel14.Location = new System.Drawing.Point(8, 30);
			this.nLabel14.Name = "nLabel14";
			this.nLabel14.Required = false;
			this.nLabel14.Size = new System.Drawing.Size(81, 13);
			this.nLabel14.TabIndex = 1;
			this.nLabel14.Text = "App Version:";
			// 
			// nLabel15
			// 
			this.nLabel15.AssociatedLabel = null;
			this.nLabel15.IsDataLabel = false;
			this.nLabel15.Location = new System.Drawing.Point(8, 8);
			this.nLabel15.Name = "nLabel15";
			this.nLabel15.Required = false;
			this.nLabel15.Size = new System.Drawing.Size(64, 13);
			this.nLabel15.TabIndex = 0;
			this.nLabel15.Text = "OS Version:";
			// 
			// nLabel16
			// 
			this.nLabel16.AssociatedLabel = null;
			this.nLabel16.IsDataLabel = false;
			this.nLabel16.Location = new System.Drawing.Point(9, 280);
			this.nLabel16.Name = "nLabel16";
			this.nLabel16.Required = false;
			this.nLabel16.Size = new System.Drawing.Size(448, 52);
			this.nLabel16.TabIndex = 5;
			this.nLabel16.Text = resources.GetString("nLabel16.Text");
			// 
			// txtRegistrationKey
			// 
			this.txtRegistrationKey.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtRegistrationKey.AssociatedLabel = null;
			this.txtRegistrationKey.HiddenText = "";
			this.txtRegistrationKey.IsDirty = false;
			this.txtRegistrationKey.Location = new System.Drawing.Point(130, 341);
			this.txtRegistrationKey.Name = "txtRegistrationKey";
			this.txtRegistrationKey.Required = false;
			this.txtRegistrationKey.ShowCutCopyPasteContextMenu = false;
			this.txtRegistrationKey.Size = new System.Drawing.Size(330, 19);
			this.txtRegistrationKey.TabIndex = 6;
			this.txtRegistrationKey.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Alphabetical;
			this.txtRegistrationKey.UnderlineYOffset = 0;
			// 
			// nLabel18
			// 
			this.nLabel18.AssociatedLabel = null;
			this.nLabel18.AutoSize = true;
			this.nLabel18.IsDataLabel = false;
			this.nLabel18.Location = new System.Drawing.Point(9, 345);
			this.nLabel18.Name = "nLabel18";
			this.nLabel18.Required = false;
			this.nLabel18.Size = new System.Drawing.Size(115, 13);
			this.nLabel18.TabIndex = 7;
			this.nLabel18.Text = "Enter Registration Key:";
			// 
			// nButton1
			// 
			this.nButton1.AssociatedLabel = null;
			this.nButton1.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.None;
			this.nButton1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.nButton1.Location = new System.Drawing.Point(385, 412);
			this.nButton1.Name = "nButton1";
			this.nButton1.Required = false;
			this.nButton1.Size = new System.Drawing.Size(75, 23);
			this.nButton1.TabIndex = 8;
			this.nButton1.Text = "E&xit";
			this.nButton1.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// nButton2
			// 
			this.nButton2.AssociatedLabel = null;
			this.nButton2.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.None;
			this.nButton2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.nButton2.Location = new System.Drawing.Point(304, 413);
			this.nButton2.Name = "nButton2";
			this.nButton2.Required = false;
			this.nButton2.Size = new System.Drawing.Size(75, 23);
			this.nButton2.TabIndex = 9;
			this.nButton2.Text = "&Register";
			this.nButton2.Click += new System.EventHandler(this.btnRegister_Click);
			// 
			// picBackground
			// 
			this.picBackground.Dock = System.Windows.Forms.DockStyle.Fill;
			this.picBackground.Location = new System.Drawing.Point(0, 0);
			this.picBackground.Name = "picBackground";
			this.picBackground.Size = new System.Drawing.Size(473, 441);
			this.picBackground.TabIndex = 11;
			this.picBackground.TabStop = false;
			// 
			// Registration
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(473, 441);
			this.Controls.Add(this.picBackground);
			this.picBackground.Controls.Add(this.nButton2);
			this.picBackground.Controls.Add(this.nButton1);
			this.picBackground.Controls.Add(this.nLabel18);
			this.picBackground.Controls.Add(this.txtRegistrationKey);
			this.picBackground.Controls.Add(this.nLabel16);
			this.picBackground.Controls.Add(this.nPanel1);
			this.picBackground.Controls.Add(this.imgLogo);
			this.picBackground.Controls.Add(this.lblInstructions);
			this.picBackground.Controls.Add(this.nPanel2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Registration";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Register Solsalio";
			this.ControlBox = false;
			((System.ComponentModel.ISupportInitialize)(this.imgLogo)).EndInit();
			this.nPanel1.ResumeLayout(false);
			this.nPanel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picBackground)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

        private Tortara.Framework.Controls.NPictureBox imgLogo;
        private NPanel nPanel1;
        private NPictureBox picBackground;
        private NLabel lblLastUpdatedText;
        private NLabel lblLastUpdate;
        private NLabel lblValidationKeyText;
        private NLabel lblDatabaseText;
        private NLabel nLabel2;
        private NLabel lblDBName;
        private NLabel lblServerText;
        private NLabel lblAppVersionText;
        private NLabel lblVersionText;
        private NLabel lblServer;
        private NLabel lblAppVersion;
        private NLabel lblVersion;
        private NLabel nLabel20;
        private NLabel lblSQLServerName;
        private NLabel lblInstructions;
        private NPanel nPanel2;
        private NLabel nLabel5;
        private NLabel nLabel8;
        private NLabel nLabel9;
        private NLabel nLabel17;
        private NLabel nLabel13;
        private NLabel nLabel14;
        private NLabel nLabel15;
        private NLabel nLabel16;
        private NSimpleTextBox txtRegistrationKey;
        private NLabel nLabel18;
        private NButton nButton1;
        private NButton nButton2;
    }
}
