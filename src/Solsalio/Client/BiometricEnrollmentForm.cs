    /*
     * Collects a biometric ID for the patient shown in the main form and saves it through a remote
     * stored-procedure call. The constructor builds the controls, then fills the read-only patient
     * ID from main and picks an image by biometric type. Clicking Enroll validates both text
     * boxes, blocks while the save procedure runs, and reports its return code in a message box.
     * Setup failures are rethrown to whoever constructs the form, while Enroll failures are shown
     * through Error.Show.
     */
    using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

using Microsoft.Data.SqlClient;

using Tortara.Framework.App.Resource;
using Tortara.Framework.Common;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Shared;

namespace Solsalio.Client {
	/// <summary>
	/// This is a modal dialog. Enroll returns DialogResult.OK once the entry passes validation,
	/// whatever the save outcome, and Cancel returns DialogResult.Cancel.
	/// </summary>
	public class BiometricEnrollmentForm : Form {

		#region Properties and objects

		private const string CLASS_NAME = "BiometricEnrollmentForm";
		/// <summary>
		/// Used only to choose the picture. The save call does not pass it, so both types are
		/// stored the same way.
		/// </summary>
		private CommonEnumerators.BiometricTypes biometricType;
		/// <summary>
		/// main must be non-null. The constructor reads CurrentDisplayID from it, and the save
		/// reads CurrentPatientID.
		/// </summary>
		private MainForm _main;  //for excecuting COMMON PROCS (currentPatientID)

		#endregion

		#region Constructors
		/// <summary>
		/// main is dereferenced inside initForm, so a null main surfaces as a TortaraException
		/// thrown from this constructor.
		/// </summary>
		public BiometricEnrollmentForm(CommonEnumerators.BiometricTypes BiometricType, MainForm main) {
			//required call for the Windows Forms Designer
			InitializeComponent();

			_main = main;
			biometricType = BiometricType;

			// This must run after InitializeComponent, because it writes to the controls that
			// method creates.
			initForm();
		}		

		/// <summary>
		/// Initialize form
		/// </summary>
		private void initForm() {
			string CURRENT_METHOD = "initForm";

			try {
				txtpatientID.Text = _main.CurrentDisplayID;

				// Any other biometric type leaves the picture empty.
				switch (biometricType) {
					case CommonEnumerators.BiometricTypes.enuNEC:
						pic_image.Image = ResourceManagment.GetImage("Fingerprint");
						break;

					case CommonEnumerators.BiometricTypes.enuIris:
						pic_image.Image = ResourceManagment.GetImage("iris_recognition");
						break;
				}

			} catch (TortaraException nEx) {
				nEx.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
				// Errors are rethrown, so they reach the caller that constructs the form.
				throw nEx;
			} catch (SqlException sEx) {
				throw new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD, sEx);
			} catch (Exception ex) {
				throw new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD, ex);
			}
		}		

		/// <summary>
		/// btnEnroll and btnCancel carry DialogResult values, so clicking either closes the modal
		/// form. Only btnEnroll has a Click handler, which can keep the form open.
		/// </summary>
		private void InitializeComponent() {
			this.btnEnroll = new Tortara.Framework.Controls.NButton();
			this.lblPatientID = new Tortara.Framework.Controls.NLabel();
			this.txtpatientID = new Tortara.Framework.Controls.NSimpleTextBox();
			this.txtBioID = new Tortara.Framework.Controls.NSimpleTextBox();
			this.lblBioID = new Tortara.Framework.Controls.NLabel();
			this.grpImage = new Tortara.Framework.Controls.NGroupBox();
			this.pic_image = new Tortara.Framework.Controls.NPictureBox();
			this.btnCancel = new Tortara.Framework.Controls.NButton();
			this.grpImage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pic_image)).BeginInit();
			this.SuspendLayout();
			// 
			// btnEnroll
			// 
			this.btnEnroll.AssociatedLabel = null;
			this.btnEnroll.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Default;
			this.btnEnroll.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnEnroll.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnEnroll.Location = new System.Drawing.Point(5, 78);
			this.btnEnroll.Name = "btnEnroll";
			this.btnEnroll.Required = false;
			this.btnEnroll.Size = new System.Drawing.Size(131, 23);
			this.btnEnroll.TabIndex = 1;
			this.btnEnroll.Text = "Enroll Patient";
			this.btnEnroll.UseVisualStyleBackColor = true;
			this.btnEnroll.Click += new System.EventHandler(this.btnEnroll_Click);
			// 
			// lblPatientID
			// 
			this.lblPatientID.AssociatedLabel = null;
			this.lblPatientID.AutoSize = true;
			this.lblPatientID.Location = new System.Drawing.Point(2, 3);
			this.lblPatientID.Name = "lblPatientID";
			this.lblPatientID.Required = false;
			this.lblPatientID.Size = new System.Drawing.Size(57, 13);
			this.lblPatientID.TabIndex = 2;
			this.lblPatientID.Text = "Patient ID:";
			// 
			// txtpatientID
			// 
			this.txtpatientID.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtpatientID.AssociatedLabel = null;
			this.txtpatientID.HiddenText = "";
			this.txtpatientID.IsDirty = false;
			this.txtpatientID.Location = new System.Drawing.Point(5, 19);
			this.txtpatientID.Name = "txtpatientID";
			this.txtpatientID.ReadOnly = true;
			this.txtpatientID.Required = false;
			this.txtpatientID.ShowCutCopyPasteContextMenu = false;
			this.txtpatientID.Size = new System.Drawing.Size(131, 19);
			this.txtpatientID.TabIndex = 3;
			this.txtpatientID.TextBoxType = NSimpleTextBox.Type.Text;
			this.txtpatientID.UnderlineYOffset = 0;
			// 
			// txtBioID
			// 
			this.txtBioID.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtBioID.AssociatedLabel = null;
			this.txtBioID.HiddenText = "";
			this.txtBioID.IsDirty = false;
			this.txtBioID.Location = new System.Drawing.Point(5, 56);
			this.txtBioID.Name = "txtBioID";
			this.txtBioID.Required = false;
			this.txtBioID.ShowCutCopyPasteContextMenu = false;
			this.txtBioID.Size = new System.Drawing.Size(131, 19);
			this.txtBioID.TabIndex = 5;
			this.txtBioID.TextBoxType = NSimpleTextBox.Type.Text;
			this.txtBioID.UnderlineYOffset = 0;
			// 
			// lblBioID
			// 
			this.lblBioID.AssociatedLabel = null;
			this.lblBioID.AutoSize = true;
			this.lblBioID.Location = new System.Drawing.Point(2, 40);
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
			this.grpImage.Location = new System.Drawing.Point(142, 3);
			this.grpImage.Name = "grpImage";
			this.grpImage.Required = false;
			this.grpImage.Size = new System.Drawing.Size(121, 123);
			this.grpImage.TabIndex = 6;
			this.grpImage.TabStop = false;
			this.grpImage.WidthFactor = 1D;
			// 
			// pic_image
			// 
			this.pic_image.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.pic_image.Location = new System.Drawing.Point(4, 17);
			this.pic_image.Name = "pic_image";
			this.pic_image.Size = new System.Drawing.Size(113, 97);
			this.pic_image.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pic_image.TabIndex = 1;
			this.pic_image.TabStop = false;
			// 
			// btnCancel
			// 
			this.btnCancel.AssociatedLabel = null;
			this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Default;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(5, 103);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Required = false;
			this.btnCancel.Size = new System.Drawing.Size(131, 23);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// BiometricEnrollmentForm
			// 
			this.ClientSize = new System.Drawing.Size(268, 130);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.grpImage);
			this.Controls.Add(this.txtBioID);
			this.Controls.Add(this.lblBioID);
			this.Controls.Add(this.txtpatientID);
			this.Controls.Add(this.lblPatientID);
			this.Controls.Add(this.btnEnroll);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = CLASS_NAME;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Biometric Enrollment";
			this.grpImage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pic_image)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		#region Controls		

		private NButton btnEnroll;
		private NLabel lblPatientID;
		private NSimpleTextBox txtpatientID;
		private NSimpleTextBox txtBioID;
		private NGroupBox grpImage;
		private NPictureBox pic_image;
		private NLabel lblBioID;
		private NButton btnCancel;
		private void btnEnroll_Click(object sender, EventArgs e) {
			string CURRENT_METHOD = "btnEnroll_Click";
			string bioId;

			try {

				if (ValidateDetails()) {
					// The text is copied into a local so the lambda running on a pool thread never
					// touches the control itself.
					bioId = txtBioID.Text;
					// Task.Run(...).Result blocks the UI thread until the save returns. Any
					// failure arrives wrapped in an AggregateException and is handled by the
					// general catch.
					var outputs = Task.Run(() => 
						RemoteDataAccessServiceWrapper.GetOutputParameterValues("common_biometric_test_save_p", _main.CurrentPatientID, bioId, null)).Result;
					
					// Any value of zero or more means saved, and -2 means the ID belongs to
					// another patient. Every other negative value is reported as a generic error.
					int returnValue = Convert.ToInt32(outputs["@return"].Value);

					// For example, a return of 0 or 5 shows the saved message, -2 shows the in-use
					// message, and -1 or -3 shows the generic error.
					if (returnValue > -1) {
						MessageBox.Show("Biometric information saved.");
					} else if (returnValue == -2) { 
                        MessageBox.Show("This biometric id is allready in use by another patient.");
                    } else {
						MessageBox.Show("There was an error saving the biometric information.");
					}
				} else {
					// The button has already set the form's DialogResult to OK before this handler
					// runs. Setting None keeps the dialog open so the user can type an ID.
					this.DialogResult = DialogResult.None;
				}

			} catch (TortaraException nEx) {
				// A TortaraException keeps its own call stack and gains this frame, while any
				// other exception, including the AggregateException from Result, is wrapped. The
				// DialogResult stays OK, so the dialog still closes after the error is shown.
				nEx.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
				Error.Show(nEx);
			} catch (SqlException sEx) {
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD, sEx));
			} catch (Exception ex) {
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD, ex));
			}
		}
		/// <summary>
		/// Returns true only when both boxes are non-empty. Whitespace counts as content, so an ID
		/// of a single space passes and is sent to the save.
		/// </summary>
		private bool ValidateDetails() {
			string CURRENT_METHOD = "ValidateDetails";

			try {
				// The patient ID is read-only, so an empty value here comes from main. The message
				// still only asks for a biometric ID.
				if (txtpatientID.Text.Length > 0 && txtBioID.Text.Length > 0) {
					return true;
				} else {
					MessageBox.Show("Please enter a biometric id");
					return false;
				}
			} catch (TortaraException nEx) {
				nEx.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
				throw nEx;
			} catch (SqlException sEx) {
				throw new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD, sEx);
			} catch (Exception ex) {
				throw new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD, ex);
			}
		}		
		#endregion
	}
}
