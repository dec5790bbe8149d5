using System.ComponentModel;
using System.Windows.Forms;

namespace Tortara.Framework.Biometrics
{
    /// <summary>
    /// Base dialog for fingerprint lookups. It keeps the matched patient and the user's logical
    /// choice apart from the form's own DialogResult.
    /// </summary>
    public class BaseFingerIdentify : Form
    {
        /// <summary>
        /// Zero means no patient matched. The derived dialog keeps the window open when a lookup
        /// returns 0.
        /// </summary>
        protected int _identPatientID;
        /// <summary>
        /// Set to Cancel when the user skips the check.
        /// </summary>
        protected DialogResult logicalButtonResult;

        /// <summary>
        /// The patient ID that was identified as a match.
        /// </summary>
        public int IdentifiedPatientID
        {
            get { return _identPatientID; }
            set { _identPatientID = value; }
        }

        /// <summary>
        /// The logical dialog result chosen by end users.
        /// </summary>
        public DialogResult LogicalButtonResult
        {
            get { return logicalButtonResult; }
            set { logicalButtonResult = value; }
        }

        public BaseFingerIdentify()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            //
            // BaseFingerIdentify
            //
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 284, 264 );
            this.Name = "BaseFingerIdentify";
            this.Text = "Identify";
            this.ResumeLayout( false );
        }

        #endregion
    }
}
