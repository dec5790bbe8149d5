using System;
using System.Windows.Forms;
using Tortara.Framework.Controls;

namespace Solsalio.Client
{
    internal class BiometricIdentificationForm : System.Windows.Forms.Form
    {

        #region Vars

        private NButton btnLookUp;
        private NLabel lblPatientID;
        private NSimpleTextBox txtBioId;
        private NGroupBox grpImage;
        private NPictureBox pic_image;
        private NLabel lblPatientIDVal;
        private NLabel lblBioID;

        private const string CLASS_NAME = "BiometricIdentificationForm";
        public string bio_id;

        private Tortara.Framework.WebAPI.Shared.CommonEnumerators.BiometricTypes biometricType;    

        #endregion

        #region Init

        public BiometricIdentificationForm(Tortara.Framework.WebAPI.Shared.CommonEnumerators.BiometricTypes BiometricType)
        {

            InitializeComponent();

            this.biometricType = BiometricType;

            initForm();

        }

        private void InitializeComponent()
        {
            this.btnLookUp = new Tortara.Framework.Controls.NButton();
            this.lblPatientID = new Tortara.Framework.Controls.NLabel();
            this.txtBioId = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblBioID = new Tortara.Framework.Controls.NLabel();
            this.grpImage = new Tortara.Framework.Controls.NGroupBox();
            this.pic_image = new Tortara.Framework.Controls.NPictureBox();
            this.lblPatientIDVal = new Tortara.Framework.Controls.NLabel();
            this.grpImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_image)).BeginInit();
            this.SuspendLayout();
            // 
            // btnLookUp
            // 
            this.btnLookUp.AssociatedLabel = null;
            this.btnLookUp.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
            this.btnLookUp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnLookUp.Location = new System.Drawing.Point(5, 105);
            this.btnLookUp.Name = "btnLookUp";
            this.btnLookUp.Required = false;
            this.btnLookUp.Size = new System.Drawing.Size(131, 23);
            this.btnLookUp.TabIndex = 1;
            this.btnLookUp.Text = "Look Up";
            this.btnLookUp.UseVisualStyleBackColor = true;
            this.btnLookUp.Click += new System.EventHandler(this.btnLookUp_Click);
            // 
            // lblPatientID
            // 
            this.lblPatientID.AssociatedLabel = null;
            this.lblPatientID.AutoSize = true;
            this.lblPatientID.Location = new System.Drawing.Point(2, 65);
            this.lblPatientID.Name = "lblPatientID";
            this.lblPatientID.Required = false;
            this.lblPatientID.Size = new System.Drawing.Size(57, 13);
            this.lblPatientID.TabIndex = 2;
            this.lblPatientID.Text = "Patient ID:";
            // 
            // txtBioId
            // 
            this.txtBioId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBioId.AssociatedLabel = null;
            this.txtBioId.HiddenText = "";
            this.txtBioId.IsDirty = false;
            this.txtBioId.Location = new System.Drawing.Point(5, 28);
            this.txtBioId.Name = "txtBioId";
            this.txtBioId.Required = false;
            this.txtBioId.ShowCutCopyPasteContextMenu = false;
            this.txtBioId.Size = new System.Drawing.Size(131, 19);
            this.txtBioId.TabIndex = 3;
            this.txtBioId.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Numeric;
            this.txtBioId.UnderlineYOffset = 0;
            // 
            // lblBioID
            // 
            this.lblBioID.AssociatedLabel = null;
            this.lblBioID.AutoSize = true;
            this.lblBioID.Location = new System.Drawing.Point(2, 11);
            this.lblBioID.Name = "lblBioID";
            this.lblBioID.Required = false;
            this.lblBioID.Size = new System.Drawing.Size(67, 13);
            this.lblBioID.TabIndex = 4;
            this.lblBioID.Text = "Biometric ID:";
            // 
            // grpImage
            // 
            this.grpImage.AssociatedLabel = null;
            this.grpImage.CanGrowHorizontally = false;
            this.grpImage.CanGrowVertically = false;
            this.grpImage.Controls.Add(this.pic_image);
            this.grpImage.FixedHeight = 0D;
            this.grpImage.FixedWidth = 0D;
            this.grpImage.HeightFactor = 1D;
            this.grpImage.Location = new System.Drawing.Point(142, 11);
            this.grpImage.Name = "grpImage";
            this.grpImage.Required = false;
            this.grpImage.Size = new System.Drawing.Size(121, 123);
            this.grpImage.TabIndex = 6;
            this.grpImage.TabStop = false;
            this.grpImage.WidthFactor = 1D;
            // 
            // pic_image
            // 
            this.pic_image.Location = new System.Drawing.Point(4, 17);
            this.pic_image.Name = "pic_image";
            this.pic_image.Size = new System.Drawing.Size(113, 97);
            this.pic_image.TabIndex = 1;
            this.pic_image.TabStop = false;
            // 
            // lblPatientIDVal
            // 
            this.lblPatientIDVal.AssociatedLabel = null;
            this.lblPatientIDVal.AutoSize = true;
            this.lblPatientIDVal.Location = new System.Drawing.Point(65, 65);
            this.lblPatientIDVal.Name = "lblPatientIDVal";
            this.lblPatientIDVal.Required = false;
            this.lblPatientIDVal.Size = new System.Drawing.Size(0, 13);
            this.lblPatientIDVal.TabIndex = 7;
            // 
            // BiometricIdentificationForm
            // 
            this.ClientSize = new System.Drawing.Size(268, 137);
            this.Controls.Add(this.lblPatientIDVal);
            this.Controls.Add(this.grpImage);
            this.Controls.Add(this.lblBioID);
            this.Controls.Add(this.txtBioId);
            this.Controls.Add(this.lblPatientID);
            this.Controls.Add(this.btnLookUp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = CLASS_NAME;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Biometric Identification";
            this.grpImage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pic_image)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region Button Click Events

        private void btnLookUp_Click(object sender, EventArgs e)
        {

            string METHOD_NAME = "btnLookUp_Click";

            try
            {

                if (txtBioId.Text.Length > 0)
                {
                    bio_id = txtBioId.Text;
                }
                else
                {
                    MessageBox.Show("Please enter a biometric id value");
                }
                
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException netex)
            {
                netex.CallStack.Push(CLASS_NAME, METHOD_NAME);

                Tortara.Framework.Common.Error.Show(netex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, sqlex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        #endregion

        #region Form Methods

        private void initForm()
        {

            string METHOD_NAME = "initForm";

            try
            {
                switch (this.biometricType)
                {
                    case Tortara.Framework.WebAPI.Shared.CommonEnumerators.BiometricTypes.enuNEC:

                        this.pic_image.Image = Tortara.Framework.App.Resource.ResourceManagment.GetImage("Fingerprint");

                        break;
                    case Tortara.Framework.WebAPI.Shared.CommonEnumerators.BiometricTypes.enuIris:

                        this.pic_image.Image = Tortara.Framework.App.Resource.ResourceManagment.GetImage("iris_recognition");

                        break;
                    default:
                        break;
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {

                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);

                throw nex;

            }
            catch (Microsoft.Data.SqlClient.SqlException sem_ex)
            {

                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, sem_ex);

            }
            catch (Exception ex)
            {

                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);

            }

        }


        #endregion

    }
}
