/*
 * Shows a borderless, always-on-top window centred on screen with a logo, an "is Loading" label
 * and a progress bar that fills and restarts in a loop. Loading the form swaps in the logo and
 * starts the timer, and each tick advances the bar.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Tortara.Framework.App.Resource;
using Tortara.Framework.Controls;

namespace Solsalio.Client
{
	/// <summary>
	/// Summary description for SplashScreen.
	/// </summary>
	public class SplashScreen : System.Windows.Forms.Form
	{
		private Tortara.Framework.Controls.NPictureBox imgLogo;
		private Tortara.Framework.Controls.NLabel lblSplashText;
		private System.Windows.Forms.ProgressBar prgBar;
		private System.Windows.Forms.Timer tmrProgressBar;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Next value written to the bar; kept within 0 to 100 between ticks.
		/// </summary>
		private int iTickCount = 0;
        public SplashScreen()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashScreen));
			this.imgLogo = new Tortara.Framework.Controls.NPictureBox();
			this.lblSplashText = new Tortara.Framework.Controls.NLabel();
			this.prgBar = new System.Windows.Forms.ProgressBar();
			this.tmrProgressBar = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.imgLogo)).BeginInit();
			this.SuspendLayout();
			// 
			// imgLogo
			// 
			this.imgLogo.Image = ((System.Drawing.Image)(resources.GetObject("imgLogo.Image")));
			this.imgLogo.Location = new System.Drawing.Point(16, 24);
			this.imgLogo.Name = "imgLogo";
			this.imgLogo.Size = new System.Drawing.Size(64, 64);
			this.imgLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.imgLogo.TabIndex = 0;
			this.imgLogo.TabStop = false;
			// 
			// lblSplashText
			// 
			this.lblSplashText.AssociatedLabel = null;
			this.lblSplashText.Location = new System.Drawing.Point(128, 44);
			this.lblSplashText.Name = "lblSplashText";
			this.lblSplashText.Required = false;
			this.lblSplashText.Size = new System.Drawing.Size(56, 16);
			this.lblSplashText.TabIndex = 1;
			this.lblSplashText.Text = "is Loading";
			// 
			// prgBar
			// 
			this.prgBar.Location = new System.Drawing.Point(192, 48);
			this.prgBar.Name = "prgBar";
			this.prgBar.Size = new System.Drawing.Size(80, 8);
			this.prgBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			this.prgBar.TabIndex = 2;
			// 
			// tmrProgressBar
			// 
			this.tmrProgressBar.Tick += new System.EventHandler(this.tmrProgressBar_Tick);
			// 
			// SplashScreen
			// 
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(377, 107);
			this.ControlBox = false;
			this.Controls.Add(this.imgLogo);
			this.Controls.Add(this.lblSplashText);
			this.Controls.Add(this.prgBar);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SplashScreen";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.TopMost = true;
			this.Load += new System.EventHandler(this.SplashScreen_Load);
			((System.ComponentModel.ISupportInitialize)(this.imgLogo)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Replaces the designer image with the "solsalio" icon, then starts the timer so the bar
		/// moves only once the form has loaded.
		/// </summary>
		private void SplashScreen_Load(object sender, System.EventArgs e)
		{
			//load the images that we need	
			imgLogo.Image = ResourceManagment.GetIcon("solsalio").ToBitmap();
			tmrProgressBar.Start();
		}

		private void tmrProgressBar_Tick(object sender, System.EventArgs e)
		{
			// Assigning before incrementing makes the first tick show 0; the bar keeps its default
			// Maximum of 100, so 101 would throw.
			prgBar.Value = iTickCount;
			iTickCount++;

			//If the progress bar has reached it default max then we restart it. In other words out Loop
			if (iTickCount == 101)
			{
				// A tick that writes 100 leaves the count at 101, which resets here, so the next
				// tick empties the bar.
				iTickCount = 0;
			}
		}

	}
}
