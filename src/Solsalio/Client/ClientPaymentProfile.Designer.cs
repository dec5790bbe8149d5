namespace Solsalio.Client
{
    partial class ClientPaymentProfile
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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            nGroupBox1 = new Tortara.Framework.Controls.NGroupBox();
            pnlMain.SuspendLayout();
            SuspendLayout();
            // 
            // pnlMain
            // 
            pnlMain.Controls.Add(nGroupBox1);
            // 
            // nGroupBox1
            // 
            nGroupBox1.AssociatedLabel = null;
            nGroupBox1.CanGrowHorizontally = false;
            nGroupBox1.CanGrowVertically = false;
            nGroupBox1.FixedHeight = 0D;
            nGroupBox1.FixedWidth = 0D;
            nGroupBox1.HeightFactor = 1D;
            nGroupBox1.Location = new System.Drawing.Point(182, 291);
            nGroupBox1.Name = "nGroupBox1";
            nGroupBox1.Required = false;
            nGroupBox1.Size = new System.Drawing.Size(245, 179);
            nGroupBox1.TabIndex = 0;
            nGroupBox1.TabStop = false;
            nGroupBox1.Text = "nGroupBox1";
            nGroupBox1.WidthFactor = 1D;
            // 
            // ClientPaymentProfile
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Name = "ClientPaymentProfile";
            pnlMain.ResumeLayout(false);
            ResumeLayout(false);

        }

        #endregion

        private Tortara.Framework.Controls.NGroupBox nGroupBox1;
    }
}
