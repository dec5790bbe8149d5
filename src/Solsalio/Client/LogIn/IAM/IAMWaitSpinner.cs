/*
 * Shows a borderless loading window with a background picture, a progress bar and a "please wait"
 * label. Display records the main form, fills the bar, centres the window above other windows and
 * shows it without blocking the caller.
 */
using System.Windows.Forms;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;


namespace Solsalio.Client.LogIn.IAM
{
	public class IAMWaitSpinner : Form
	{
		private System.ComponentModel.IContainer components;
		private Tortara.Framework.Controls.NPictureBox nPictureBox1;
		private System.Windows.Forms.ProgressBar progressBar1;
		private Tortara.Framework.Controls.NLabel lblLoading;
		public MainForm MainSdiForm { get; set; }

		public IAMWaitSpinner()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();			
		}

		public void Display(MainForm main)
		{
			try
			{				
				MainSdiForm = main;
				progressBar1.Style = ProgressBarStyle.Blocks;
				// With the bar's default Maximum of 100, this draws it full instead of stepping
				// through progress.
				progressBar1.Value = 100;
				this.StartPosition = FormStartPosition.CenterScreen;
				this.TopMost = true;
				// Replaces the icon loaded from resources in InitializeComponent.
				this.Icon = ClientSettings.OEMApplicationIcon;
				this.Show();
			} 
			catch
			{
				throw;
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IAMWaitSpinner));
			this.nPictureBox1 = new Tortara.Framework.Controls.NPictureBox();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.lblLoading = new Tortara.Framework.Controls.NLabel();
			((System.ComponentModel.ISupportInitialize)(this.nPictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// nPictureBox1
			// 
			this.nPictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.nPictureBox1.Image = global::Solsalio.Client.Properties.Resources.SolsalioRegistrationBackground;
			this.nPictureBox1.Location = new System.Drawing.Point(0, 0);
			this.nPictureBox1.Name = "nPictureBox1";
			this.nPictureBox1.Size = new System.Drawing.Size(478, 171);
			this.nPictureBox1.TabIndex = 1;
			this.nPictureBox1.TabStop = false;
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(72, 136);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(334, 23);
			this.progressBar1.TabIndex = 2;
			// 
			// lblLoading
			// 
			this.lblLoading.AssociatedLabel = null;
			this.lblLoading.AutoSize = true;
			this.lblLoading.IsDataLabel = false;
			this.lblLoading.Location = new System.Drawing.Point(181, 109);
			this.lblLoading.Name = "lblLoading";
			this.lblLoading.Required = false;
			this.lblLoading.Size = new System.Drawing.Size(116, 13);
			this.lblLoading.TabIndex = 3;
			this.lblLoading.Text = "Loading, please wait....";
			// 
			// IAMWaitSpinner
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(478, 171);
			this.Controls.Add(this.lblLoading);
			this.Controls.Add(this.progressBar1);
			this.Controls.Add(this.nPictureBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "IAMWaitSpinner";
			this.Text = "Loading.....";
			((System.ComponentModel.ISupportInitialize)(this.nPictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
