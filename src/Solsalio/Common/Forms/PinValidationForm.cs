using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;

namespace Solsalio.Common.Forms
{
	/// <summary>
	/// Dialog that asks the signer for the PIN saved for them (PinEntryForm saves it) before an
	/// object is signed. The signer is a patient when signeeType is 1 (signed_by_user_patient) and
	/// a user otherwise. When no PIN is on file the signer is told so, NoPinDefined is set and the
	/// caller does not show the dialog. After OK, PinIsValid tells whether the PIN matched.
	/// </summary>
	public class PinValidationForm : Form
	{
		private const string CLASS_NAME = "PinValidationForm";
		private Tortara.Framework.Controls.NLabel lblPin;
		private Tortara.Framework.Controls.NSimpleTextBox txtPIN;
		private Tortara.Framework.Controls.NButton btnOK;
		private Tortara.Framework.Controls.NButton btnCancel;
		private readonly string _procedureName;
		private readonly int _signerID;

		/// <summary>True when the signer has no PIN on file.</summary>
		public bool NoPinDefined { get; private set; }

		/// <summary>True when the PIN entered matched the one on file.</summary>
		public bool PinIsValid { get; private set; }

		public PinValidationForm(SdiForm mainSDIForm, int signeeType, int signerID)
		{
			const string METHOD_NAME = "PinValidationForm";
			try
			{
				InitializeComponent();
				_signerID = signerID;
				// The code names no procedure that reads a PIN back; these are named after the ones
				// PinEntryForm saves it with (update_client_pin_number_p, update_user_pin_number_p).
				_procedureName = signeeType == 1 ? "validate_client_pin_number_p" : "validate_user_pin_number_p";

				// Asked without a PIN, the procedure only tells whether one is on file.
				NoPinDefined = !Convert.ToBoolean(Validate(null)["@pin_defined"].Value);
				if (NoPinDefined)
				{
					MessageBox.Show("No PIN has been set up for the signer. A PIN must be entered in the profile before signing with a PIN.", "No PIN", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ne;
			}
			catch (SqlException se)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, se);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
		}

		private NetSqlParameterCollection Validate(string pin)
		{
			return Task.Run(async () => await RemoteDataAccessServiceWrapper.GetOutputParameterValues(_procedureName, _signerID, pin)).Result;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			const string METHOD_NAME = "btnOK_Click";
			try
			{
				// The PIN is compared as PinEntryForm saved it: trimmed at the end.
				PinIsValid = Convert.ToBoolean(Validate(txtPIN.Text.TrimEnd(' '))["@is_valid"].Value);
				DialogResult = DialogResult.OK;
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Tortara.Framework.Common.Error.Show(ne);
			}
			catch (Exception ex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}

		private void InitializeComponent()
		{
			this.lblPin = new Tortara.Framework.Controls.NLabel();
			this.txtPIN = new Tortara.Framework.Controls.NSimpleTextBox();
			this.btnOK = new Tortara.Framework.Controls.NButton();
			this.btnCancel = new Tortara.Framework.Controls.NButton();
			this.SuspendLayout();
			// 
			// lblPin
			// 
			this.lblPin.AutoSize = true;
			this.lblPin.Location = new System.Drawing.Point(13, 13);
			this.lblPin.Name = "lblPin";
			this.lblPin.Text = "PIN:";
			// 
			// txtPIN
			// 
			this.txtPIN.Location = new System.Drawing.Point(92, 10);
			this.txtPIN.Name = "txtPIN";
			this.txtPIN.PasswordChar = '*';
			this.txtPIN.Size = new System.Drawing.Size(180, 19);
			this.txtPIN.TabIndex = 0;
			// 
			// btnOK
			// 
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOK.Location = new System.Drawing.Point(116, 44);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(197, 44);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			// 
			// PinValidationForm
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(284, 79);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.txtPIN);
			this.Controls.Add(this.lblPin);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PinValidationForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Enter PIN";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
