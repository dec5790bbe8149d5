/*
 * Shows a static screen inside the SDI host: three picture boxes, two with images loaded from the
 * form's embedded resources, on a light steel-blue background.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Tortara.Framework.Forms;
using Solsalio.Common;
using static Solsalio.Common.MethEnumerators;

namespace Solsalio.Client
{
	internal class LockoutForm : SdiChildDoc
	{

		/// <summary>
		/// Overlaps pictureBoxTop but draws above it, because it is added to Controls first.
		/// </summary>
		private System.Windows.Forms.PictureBox pictureBoxLogo;
		private System.Windows.Forms.PictureBox pictureBoxLeft;
		private System.Windows.Forms.PictureBox pictureBoxTop;
		private MainForm _mainForm;

		#region Form/Control Specific Code

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LockoutForm));
            pictureBoxTop = new PictureBox();
            pictureBoxLogo = new PictureBox();
            pictureBoxLeft = new PictureBox();
            ((ISupportInitialize)pictureBoxTop).BeginInit();
            ((ISupportInitialize)pictureBoxLogo).BeginInit();
            ((ISupportInitialize)pictureBoxLeft).BeginInit();
            SuspendLayout();
            // 
            // pictureBoxTop
            // 
            pictureBoxTop.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            pictureBoxTop.BackColor = Color.WhiteSmoke;
            pictureBoxTop.Location = new Point(169, 0);
            pictureBoxTop.Name = "pictureBoxTop";
            pictureBoxTop.Size = new Size(672, 101);
            pictureBoxTop.TabIndex = 20;
            pictureBoxTop.TabStop = false;
            // 
            // pictureBoxLogo
            // 
            pictureBoxLogo.BackColor = Color.WhiteSmoke;
            pictureBoxLogo.Image = ((Image)(resources.GetObject("pictureBoxLogo.Image")));
            pictureBoxLogo.Location = new Point(247, 12);
            pictureBoxLogo.Name = "pictureBoxLogo";
            pictureBoxLogo.Size = new Size(300, 73);
            pictureBoxLogo.TabIndex = 22;
            pictureBoxLogo.TabStop = false;
            // 
            // pictureBoxLeft
            // 
            pictureBoxLeft.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            pictureBoxLeft.BackColor = Color.WhiteSmoke;
            pictureBoxLeft.Image = ((Image)(resources.GetObject("pictureBoxLeft.Image")));
            pictureBoxLeft.Location = new Point(0, 100);
            pictureBoxLeft.Name = "pictureBoxLeft";
            pictureBoxLeft.Size = new Size(170, 683);
            pictureBoxLeft.TabIndex = 23;
            pictureBoxLeft.TabStop = false;
            // 
            // LockoutForm
            // 
            BackColor = Color.LightSteelBlue;
            Controls.Add(pictureBoxLeft);
            Controls.Add(pictureBoxLogo);
            Controls.Add(pictureBoxTop);
            Name = "LockoutForm";
            Size = new Size(841, 783);
            ((ISupportInitialize)pictureBoxTop).EndInit();
            ((ISupportInitialize)pictureBoxLogo).EndInit();
            ((ISupportInitialize)pictureBoxLeft).EndInit();
            ResumeLayout(false);

        }
		#endregion

		public LockoutForm()
		{
			// Creates the picture boxes, so it must run before any use of them.
			InitializeComponent();
		}

		#endregion
		/// <summary>
		/// Ignores its arguments, so the screen shows only the designer-placed images whatever is
		/// passed.
		/// </summary>
		public override void Display(params object[] arguments)
		{
		}
	}
}
