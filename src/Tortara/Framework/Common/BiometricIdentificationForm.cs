/*
 * Shows a fixed-size tool window, centered on its parent, with a fingerprint ActiveX control
 * beside a picture box, both laid out in InitializeComponent. The constructor builds the controls,
 * then stores the caller's biometric type, then runs initForm, so initForm can rely on both being
 * in place.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.Controls;
using System.Data.SqlClient;

using Tortara.Framework.Common;
using Tortara.Framework.ExceptionManagement;

using Tortara.Framework.WebAPI.Shared;
using CommonEnumerators = Tortara.Framework.WebAPI.Shared.CommonEnumerators;

namespace Tortara.Framework.Common
{
    /// <summary>
    /// Hosts the fingerprint control next to a picture box; the biometric type is stored, and the
    /// form setup and lookup handlers do nothing yet.
    /// </summary>
    internal class BiometricIdentificationForm : System.Windows.Forms.Form
    {
        #region private fields
        /// <summary>
        /// Also assigned as the form's Name during layout.
        /// </summary>
        private const string CLASS_NAME = "BiometricIdentificationForm";
        private Tortara.Framework.Controls.NPictureBox nPictureBox1;

        /// <summary>
        /// The form never sets this field, so callers reading it get null unless something else
        /// assigns it.
        /// </summary>
        public String bio_id;
        /// <summary>
        /// Its saved ActiveX state is loaded from the form's resources while initialization is
        /// suspended between BeginInit and EndInit.
        /// </summary>
        AxGrFingerXLib.AxGrFingerXCtrl _fingerBox;
        private CommonEnumerators.BiometricTypes biometricType = new CommonEnumerators.BiometricTypes();
        #endregion

        #region constructors

        public BiometricIdentificationForm(CommonEnumerators.BiometricTypes BiometricType)
        {
            this.InitializeComponent();
            // Replaces the field initializer's default, and is set before initForm so that method
            // sees the caller's type.
            this.biometricType = BiometricType;

            this.initForm();
        }

        #endregion

        #region private methods
        /// <summary>
        /// initializes the form processing before allowing use.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BiometricIdentificationForm));
            this._fingerBox = new AxGrFingerXLib.AxGrFingerXCtrl();
            this.nPictureBox1 = new Tortara.Framework.Controls.NPictureBox();
            ((System.ComponentModel.ISupportInitialize)(this._fingerBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nPictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // _fingerBox
            // 
            this._fingerBox.Enabled = true;
            this._fingerBox.Location = new System.Drawing.Point(415, 12);
            this._fingerBox.Name = "_fingerBox";
            this._fingerBox.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("_fingerBox.OcxState")));
            this._fingerBox.Size = new System.Drawing.Size(32, 32);
            this._fingerBox.TabIndex = 2;
            // 
            // nPictureBox1
            // 
            this.nPictureBox1.Location = new System.Drawing.Point(13, 12);
            this.nPictureBox1.Name = "nPictureBox1";
            this.nPictureBox1.Size = new System.Drawing.Size(236, 199);
            this.nPictureBox1.TabIndex = 1;
            this.nPictureBox1.TabStop = false;
            // 
            // BiometricIdentificationForm
            // 
            this.ClientSize = new System.Drawing.Size(459, 224);
            this.Controls.Add(this.nPictureBox1);
            this.Controls.Add(this._fingerBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = CLASS_NAME;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Biometric Identification";
            ((System.ComponentModel.ISupportInitialize)(this._fingerBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nPictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        private void btnLookUp_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Initializes the form page.
        /// </summary>
        private void initForm()
        {
        }
        #endregion
    }
}
