/*
 * Runs a modal dialog that lets one user change their password, either by proving the current
 * password or by entering a reset token; the mode is fixed at construction. Pressing OK runs
 * FieldsArePopulated, then ProcessPasswordChange, which checks the current password or takes the
 * token, calls validatePasswordChangeRequirments for the match, difference, complexity and reuse
 * rules, and then sends the encrypted new password to a service wrapper. The complexity minimums
 * come from constructor arguments held in fields, and GetComplexityDetails counts the characters
 * they are checked against. Each private method adds its name to a TortaraException call stack and
 * rethrows, while the click handler shows the error instead, so the dialog stays open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading.Tasks;

using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Common;
using Tortara.Framework.Cryptography;
using Tortara.Framework.Remote.Client;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Authentication.Shared.ResetPassword;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.PasswordMgmt;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Authentication;

namespace Tortara.Framework.Forms {
	/// <summary>
	/// Summary description for BasePasswordChangeForm.
	/// </summary>
	public class BasePasswordChangeForm : System.Windows.Forms.Form {

		#region Declarations

		private const string CLASS_NAME = "BasePasswordChangeForm";
		/// <summary>
		/// The same list both counts special characters in GetComplexityDetails and is shown to the
		/// user in the complexity message, so any edit here changes both.
		/// </summary>
		private const string SPECIAL_CHARACTERS = "`~!@#$%^&*()_-+={}[]\\|:;'<>,.?/";
		/// <summary>
		/// Set once in the constructor and never changed; it picks the label text, how the
		/// current-password box is used, and which service path and reuse check run.
		/// </summary>
		private Mode currentMode;
		private string _server;
		private string _displayID;
		private int _currentUserID;
		/// <summary>
		/// A value of zero or less turns off the password reuse check entirely.
		/// </summary>
		private int _daysForPasswordReuse;
		/// <summary>
		/// The length rule applies only when this is above zero. The three count minimums below are
		/// compared directly, so zero or negative values can never fail.
		/// </summary>
		private int _minPasswordLength;
		private int _minCapitalsInPassword;
		private int _minNumericsInPassword;
		private int _minSpecialCharsInPassword;

		private System.ComponentModel.IContainer components;
		private Tortara.Framework.Controls.NGroupBox grpPassword;
		private Tortara.Framework.Controls.NLabel lblCurrentPassword;
		private Tortara.Framework.Controls.NLabel lblCurrentUser;
		private Tortara.Framework.Controls.NSimpleTextBox txtPasswordConfirm;
		private Tortara.Framework.Controls.NSimpleTextBox txtPasswordNew;
		private Tortara.Framework.Controls.NSimpleTextBox txtPasswordCurrent;
		private Tortara.Framework.Controls.NLabel lblCurrentUserValue;
		private Tortara.Framework.Controls.NLabel lblConfirm;
		private Tortara.Framework.Controls.NLabel lblNewPassword;
		private Tortara.Framework.Controls.NButton btnOk;
		private Tortara.Framework.Controls.NButton btnCancel;
		#endregion

		#region Constructors

		/// <summary>
		/// resetTokenMode selects token mode, where the first text box holds a reset token instead
		/// of the current password.
		/// </summary>
		public BasePasswordChangeForm(int userID, string displayID, string server, 
			int daysForReuse, int minPasswordLength, int minCapitalsInPassword, 
			int minNumericsInPassword, int minSpecialCharsInPassword, bool resetTokenMode) {
			// Must run first: the field assignments and setMode below write to controls that
			// InitializeComponent creates.
			InitializeComponent();

			if (resetTokenMode) {
				this.currentMode = Mode.enuTokenReset;
				}
			else {
				this.currentMode = Mode.enuNormalReset;
				}
			this._currentUserID = userID;
			this._displayID = displayID;
			lblCurrentUserValue.Text = this._displayID;
			this._daysForPasswordReuse = daysForReuse;
			this._server = server;
			this._minPasswordLength = minPasswordLength;
			this._minCapitalsInPassword = minCapitalsInPassword;
			this._minNumericsInPassword = minNumericsInPassword;
			this._minSpecialCharsInPassword = minSpecialCharsInPassword;
			// Starts as Cancel so any close other than a successful OK reports Cancel; only
			// btnOk_Click sets OK.
			this.DialogResult = DialogResult.Cancel;
			this.setMode();
			}

		#endregion

		#region Private Methods

		/// <summary>
		/// Changes the first text box's label and masking to suit the mode. Enum values outside the
		/// two cases leave the designer defaults.
		/// </summary>
		private void setMode() {
			string procedureName = "setMode";

			try {
				switch (this.currentMode) {
					case Mode.enuNormalReset:
						lblCurrentPassword.Text = "Current Password:";
						this.txtPasswordCurrent.UseSystemPasswordChar = true;
						break;

					case Mode.enuTokenReset:
						lblCurrentPassword.Text = "Reset Token:";
						// The token is shown in plain text so the user can check what they typed.
						this.txtPasswordCurrent.UseSystemPasswordChar = false;
						break;

					default:
						break;
					}
				}
			catch (TortaraException ex0) {
				// Adds this method to the call stack, so a caller's report shows the chain of
				// methods the exception passed through.
				ex0.CallStack.Push(CLASS_NAME, procedureName);
				throw ex0;
				}
			catch (Microsoft.Data.SqlClient.SqlException ex1) {
				throw new TortaraException(String.Empty, CLASS_NAME,
					procedureName, ex1);
				}
			catch (Exception ex2) {
				throw new TortaraException(String.Empty, CLASS_NAME,
					procedureName, ex2);
				}
			}

		/// <summary>
		/// Top of the error chain: exceptions are shown with Error.Show and not rethrown, so the
		/// dialog stays open for another try.
		/// </summary>
		private void btnOk_Click(object sender, System.EventArgs e) {
			string procedureName = "btnOk_Click";

			try {
				if (this.FieldsArePopulated()) {
					if (this.ProcessPasswordChange()) {
						this.DialogResult = DialogResult.OK;
						// The form closes only after the whole change succeeds; any validation
						// failure returns false and leaves the entered values for correction.
						Close();
						}
					}
				}
			catch (TortaraException ex0) {
				ex0.CallStack.Push(CLASS_NAME, procedureName);
				Error.Show(ex0);
				}
			catch (Microsoft.Data.SqlClient.SqlException ex1) {
				Error.Show(new TortaraException(String.Empty, CLASS_NAME,
					procedureName, ex1));
				}
			catch (Exception ex2) {
				Error.Show(new TortaraException(String.Empty, CLASS_NAME,
					procedureName, ex2));
				}
			}

		/// <summary>
		/// Returns true only when the change was accepted. Every false return has already shown its
		/// own message box, so the caller only needs to decide whether to close.
		/// </summary>
		private bool ProcessPasswordChange() {
			string procedureName = "ProcessPasswordChange";

			try {
				Password pw = null;
				// Both values are encrypted with the key fetched from _server. The current
				// password is encrypted even in token mode, where that text is the token and the
				// result is not used.
				var encryptedCurrentPassword = CryptoService.Encrypt(
					RemoteServices.GetEncryptionKey(_server), 
					this.txtPasswordCurrent.Text);
				var encryptedNewPassword = CryptoService.Encrypt(
					RemoteServices.GetEncryptionKey(_server), 
					this.txtPasswordNew.Text);
				// Stays empty in normal mode; it gets the raw token text only in token mode.
				var tokenPassword = String.Empty;

				// Normal mode; user requires existing password
				if (this.currentMode == Mode.enuNormalReset) {
					pw = Task.Run(() =>
					{
						return PasswordServiceWrapper.GetCurrentPassword(this._currentUserID);
					}).Result;
					// The current password is judged correct only when the stored encrypted value
					// exactly equals this freshly encrypted text.
					if (pw.EncryptedPassword != encryptedCurrentPassword) {
						MessageBox.Show("The current password is not correct.  " +
							"Please try again.", "Warning");
						this.txtPasswordCurrent.Focus();
						return false;
						}
					}
				else {
					// In token mode pw stays null, and that null is what the validation step
					// receives.
					tokenPassword = this.txtPasswordCurrent.Text;
					}

				// The update is sent only after every rule has passed, so a failed rule never
				// reaches the service.
				if (this.validatePasswordChangeRequirments(pw, encryptedNewPassword)) {
					if (this.currentMode == Mode.enuNormalReset) {
						// Update password after all validations have passed
						int success = Task.Run(() =>
						{
							return PasswordServiceWrapper.UpdateUserPassword(
								_currentUserID, pw.ID, encryptedNewPassword);
						}).Result;

						MessageBox.Show("Your password has been successfully changed.", "Password Changed");
					}
					else {
						// Use secure token to reset the password
						var resetCode = Task.Run(() =>
						{
							// The token is encrypted separately with EncryptStringAES, which takes
							// no server key, unlike the passwords above.
							return AuthenticatorServiceWrapper.ResetPasswordUsingSecureToken(this._server,
							new ResetPasswordDTO {
								UserID = _currentUserID,
								NewPassword = encryptedNewPassword,
								ResetToken = CryptoService.EncryptStringAES(tokenPassword)
							});
						}).Result;

						switch (resetCode) {
							case PasswordResetResultStatusCodes.enuSuccess:
								MessageBox.Show("Your password has been successfully changed.", 
									"Password Changed");
								// Token success returns here, so the shared return true below is
								// reached only in normal mode.
								return true;

							case PasswordResetResultStatusCodes.enuINVALIDTOKEN:
								MessageBox.Show("The reset token you have provided is ether " +
									"expired or invalid. Please try again.", "Invalid Token");
								return false;

							default:
								MessageBox.Show("Your password could not be reset.  " +
									"Please try again.", "Error");
								return false;
							}
						}
					// Reached only after the normal-mode update has run and its success message
					// has been shown.
					return true;
					}
				return false;
				}
			catch (TortaraException ex0) {
				ex0.CallStack.Push(CLASS_NAME, procedureName);
				throw ex0;
				}
			catch (Microsoft.Data.SqlClient.SqlException ex1) {
				throw new TortaraException(String.Empty, CLASS_NAME,
					procedureName, ex1);
				}
			catch (Exception ex2) {
				throw new TortaraException(String.Empty, CLASS_NAME,
					procedureName, ex2);
				}
			}

		/// <summary>
		/// Checks run in a fixed order and stop at the first failure. A mismatch or a reuse failure
		/// clears both new-password boxes; a same-as-current or complexity failure keeps them so
		/// the user can edit.
		/// </summary>
		private bool validatePasswordChangeRequirments(Password pw, string encryptedNewPassword) {
			string procedureName = "validatePasswordChangeRequirments";

			try {
				// Password and confirmation do not match
				if (this.txtPasswordConfirm.Text != this.txtPasswordNew.Text) {
					MessageBox.Show("The new password and confirmation password " +
						"do not match.\nPlease try again.", "Warning");
					this.txtPasswordNew.Text = String.Empty;
					this.txtPasswordConfirm.Text = String.Empty;
					this.txtPasswordNew.Focus();
					return false;
					}

				// Verify that the old and new passwords are different
				if (this.txtPasswordNew.Text == this.txtPasswordCurrent.Text) {
					MessageBox.Show("The new password cannot be the same as " +
						"the current password.", "Warning");
					this.txtPasswordNew.Focus();
					return false;
					}

				string message;

				// Verify complexity
				if (!this.VerifyPasswordComplexity(this.txtPasswordNew.Text,
						out message)) {
					MessageBox.Show(String.Format("The password does not meet all " +
						"complexity requirements.  Please correct the following issues " +
						"and try again:\n\n{0}", message), "Warning");
					this.txtPasswordNew.Focus();
					return false;
					}

				// Check reuse option to verify that this password hasn't been 
				// reused prior to the elapsed time.
				if (this.currentMode == Mode.enuTokenReset) { // Using token
					// Token mode checks reuse through the authentication wrapper, which is also
					// given the server; normal mode uses the password wrapper without it. In both,
					// a false result means reuse is blocked.
					if (_daysForPasswordReuse > 0 &&
						!Task.Run(() =>
						{
							return AuthenticatorServiceWrapper.CheckForPWReuse(
								_server, pw, encryptedNewPassword, _daysForPasswordReuse);
						}).Result) {
						MessageBox.Show("You have previously used this password " +
							"and not enough time has elapsed to allow its reuse.  " +
							"Please try again.", "Warning");
						this.txtPasswordNew.Text = String.Empty;
						this.txtPasswordConfirm.Text = String.Empty;
						this.txtPasswordNew.Focus();
						return false;
						}
					}
				else { // Normal mode
					if (_daysForPasswordReuse > 0 &&
						!Task.Run(() =>
						{
							return PasswordServiceWrapper.CheckForPWReuse(
								pw, encryptedNewPassword, _daysForPasswordReuse);
						}).Result) {
						MessageBox.Show("You have previously used this password " +
							"and not enough time has elapsed to allow its reuse.  " +
							"Please try again.", "Warning");
						this.txtPasswordNew.Text = String.Empty;
						this.txtPasswordConfirm.Text = String.Empty;
						this.txtPasswordNew.Focus();
						return false;
						}
					}

				return true;
				}
			catch (TortaraException ex0) {
				ex0.CallStack.Push(CLASS_NAME, procedureName);
				throw ex0;
				}
			catch (Microsoft.Data.SqlClient.SqlException ex1) {
				throw new TortaraException(String.Empty, CLASS_NAME,
					procedureName, ex1);
				}
			catch (Exception ex2) {
				throw new TortaraException(String.Empty, CLASS_NAME,
					procedureName, ex2);
				}
			}

		/// <summary>
		/// Builds one tab-indented line per broken rule, joined by newlines, and returns true only
		/// when no line was added. For example, "abc1" with a minimum length of 8 and one capital
		/// gives two lines: one for length and one for uppercase.
		/// </summary>
		public bool VerifyPasswordComplexity(string password, out string result) {
			string procedureName = "VerifyPasswordComplexity";

			try {
				result = String.Empty;
				PasswordComplexityDetails details = this.GetComplexityDetails(
					password);

				if (this._minPasswordLength > 0 && 
						password.Length < this._minPasswordLength) {
					result += String.Format("\tThe password must be at least " +
						"{0} characters in length.", this._minPasswordLength);
					}

				if (details.UppercaseCount < this._minCapitalsInPassword) {
					// The first placeholder adds a newline only when an earlier message exists,
					// and the last one adds "s" for minimums above one.
					result += String.Format("{0}\tThe password must contain at " +
						"least {1} uppercase character{2}.", 
							result.Length > 0 ? "\n" : String.Empty,
							this._minCapitalsInPassword,
							this._minCapitalsInPassword > 1 ? "s" : "");
					}

				if (details.NumericCount < this._minNumericsInPassword) {
					result += String.Format("{0}\tThe password must contain at " +
						"least {1} numeric character{2}.",
							result.Length > 0 ? "\n" : String.Empty,
							this._minNumericsInPassword,
							this._minNumericsInPassword > 1 ? "s" : "");
					}

				if (details.SpecialCharCount < this._minSpecialCharsInPassword) {
					// The placeholders are out of order on purpose: {2} is the special-character
					// list and {3} is the plural suffix.
					result += String.Format("{0}\tThe password must contain at " +
						"least {1} special character{3} from this list:" +
						"\n\t\t{2}",
							result.Length > 0 ? "\n" : String.Empty,
							this._minSpecialCharsInPassword,
							BasePasswordChangeForm.SPECIAL_CHARACTERS,
							this._minSpecialCharsInPassword > 1 ? "s" : ""
							);
					}

				return result == String.Empty ? true : false;
				}
			catch (TortaraException ex0) {
				ex0.CallStack.Push(CLASS_NAME, procedureName);
				throw ex0;
				}
			catch (Microsoft.Data.SqlClient.SqlException ex1) {
				throw new TortaraException(String.Empty, CLASS_NAME,
					procedureName, ex1);
				}
			catch (Exception ex2) {
				throw new TortaraException(String.Empty, CLASS_NAME,
					procedureName, ex2);
				}
			}

		private PasswordComplexityDetails GetComplexityDetails(
			string password) {
			string procedureName = "GetComplexityDetails";

			try {
				PasswordComplexityDetails results = new 
					PasswordComplexityDetails();

				// Char.IsUpper and Char.IsNumber follow Unicode categories, so letters and digits
				// outside ASCII count too. A character can count toward only one of the three
				// totals, since none in the special list is upper case or numeric.
				for (int index = 0; index < password.Length; index++) {
					char c = (char)password[index];

					results.UppercaseCount += Char.IsUpper(c) ? 1 : 0;
					results.NumericCount += Char.IsNumber(c) ? 1 : 0;
					results.SpecialCharCount += BasePasswordChangeForm.SPECIAL_CHARACTERS.Contains(
						c.ToString()) ? 1 : 0;
					}

				return results;
				}
			catch (TortaraException ex0) {
				ex0.CallStack.Push(CLASS_NAME, procedureName);
				throw ex0;
				}
			catch (Microsoft.Data.SqlClient.SqlException ex1) {
				throw new TortaraException(String.Empty, CLASS_NAME,
					procedureName, ex1);
				}
			catch (Exception ex2) {
				throw new TortaraException(String.Empty, CLASS_NAME,
					procedureName, ex2);
				}
			}

		/// <summary>
		/// Requires all three boxes to hold text. On failure, focus goes to the first box whichever
		/// one was empty.
		/// </summary>
		private bool FieldsArePopulated() {
			string procedureName = "FieldsArePopulated";

			try {
				bool isReady = true;

				if (this.txtPasswordCurrent.TextLength == 0
						|| this.txtPasswordNew.TextLength == 0
						|| this.txtPasswordConfirm.TextLength == 0)	{
					MessageBox.Show("All fields must be completed.  " +
						"Please try again.", "Error");
					isReady = false;
					this.txtPasswordCurrent.Focus();
					}

				return isReady;
				}
			catch (TortaraException ex0) {
				ex0.CallStack.Push(CLASS_NAME, procedureName);
				throw ex0;
				}
			catch (Microsoft.Data.SqlClient.SqlException ex1) {
				throw new TortaraException(String.Empty, CLASS_NAME,
					procedureName, ex1);
				}
			catch (Exception ex2) {
				throw new TortaraException(String.Empty, CLASS_NAME,
					procedureName, ex2);
				}
			}

		#endregion

		#region Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// Disposing components releases the designer-created non-control components; the child
			// controls are disposed through base.Dispose.
			if( disposing ) {
				if (this.components != null) {
					this.components.Dispose();
					}
				}

			base.Dispose( disposing );
			}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			btnCancel = new Tortara.Framework.Controls.NButton();
			btnOk = new Tortara.Framework.Controls.NButton();
			grpPassword = new Tortara.Framework.Controls.NGroupBox();
			txtPasswordConfirm = new Tortara.Framework.Controls.NSimpleTextBox();
			lblConfirm = new Tortara.Framework.Controls.NLabel();
			txtPasswordNew = new Tortara.Framework.Controls.NSimpleTextBox();
			lblNewPassword = new Tortara.Framework.Controls.NLabel();
			txtPasswordCurrent = new Tortara.Framework.Controls.NSimpleTextBox();
			lblCurrentPassword = new Tortara.Framework.Controls.NLabel();
			lblCurrentUserValue = new Tortara.Framework.Controls.NLabel();
			lblCurrentUser = new Tortara.Framework.Controls.NLabel();
			this.grpPassword.SuspendLayout();
			SuspendLayout();
			// 
			// btnCancel
			// 
			btnCancel.AssociatedLabel = null;
			btnCancel.AssociatedMenuName = null;
			btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Generic;
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.FlatStyle = FlatStyle.System;
			btnCancel.Location = new Point(303, 158);
			btnCancel.Name = "btnCancel";
			btnCancel.Required = false;
			btnCancel.Size = new Size(75, 23);
			btnCancel.TabIndex = 2;
			btnCancel.Text = "&Cancel";
			btnCancel.UseVisualStyleBackColor = true;
			// 
			// btnOk
			// 
			btnOk.AssociatedLabel = null;
			btnOk.AssociatedMenuName = null;
			btnOk.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Generic;
			btnOk.FlatStyle = FlatStyle.System;
			btnOk.Location = new Point(219, 158);
			btnOk.Name = "btnOk";
			btnOk.Required = false;
			btnOk.Size = new Size(75, 23);
			btnOk.TabIndex = 1;
			btnOk.Text = "&OK";
			btnOk.UseVisualStyleBackColor = true;
			btnOk.Click += new EventHandler(btnOk_Click);
			// 
			// grpPassword
			// 
			grpPassword.AssociatedLabel = null;
			grpPassword.CanGrowHorizontally = false;
			grpPassword.CanGrowVertically = false;
			grpPassword.Controls.Add(txtPasswordConfirm);
			grpPassword.Controls.Add(txtPasswordNew);
			grpPassword.Controls.Add(txtPasswordCurrent);
			grpPassword.Controls.Add(lblCurrentUserValue);
			grpPassword.Controls.Add(lblConfirm);
			grpPassword.Controls.Add(lblNewPassword);
			grpPassword.Controls.Add(lblCurrentPassword);
			grpPassword.Controls.Add(lblCurrentUser);
			grpPassword.FixedHeight = 0D;
			grpPassword.FixedWidth = 0D;
			grpPassword.HeightFactor = 1D;
			grpPassword.Location = new Point(12, 12);
			grpPassword.Name = "grpPassword";
			grpPassword.Required = false;
			grpPassword.Size = new Size(366, 137);
			grpPassword.TabIndex = 0;
			grpPassword.TabStop = false;
			grpPassword.Text = "Enter New Password Information:";
			grpPassword.WidthFactor = 1D;
			// 
			// txtPasswordConfirm
			// 
			txtPasswordConfirm.Anchor = ((AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right));
			txtPasswordConfirm.AssociatedLabel = lblConfirm;
			txtPasswordConfirm.HiddenText = "";
			txtPasswordConfirm.IsDirty = false;
			txtPasswordConfirm.Location = new Point(152, 108);
			txtPasswordConfirm.MaxLength = 50;
			txtPasswordConfirm.Name = "txtPasswordConfirm";
			txtPasswordConfirm.Required = true;
			txtPasswordConfirm.ShowCutCopyPasteContextMenu = false;
			txtPasswordConfirm.Size = new Size(208, 19);
			txtPasswordConfirm.TabIndex = 7;
			txtPasswordConfirm.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.General;
			txtPasswordConfirm.UnderlineYOffset = 0;
			txtPasswordConfirm.UseSystemPasswordChar = true;
			// 
			// lblConfirm
			// 
			lblConfirm.AssociatedLabel = null;
			lblConfirm.AutoSize = true;
			lblConfirm.IsDataLabel = false;
			lblConfirm.Location = new Point(7, 111);
			lblConfirm.Name = "lblConfirm";
			lblConfirm.Required = false;
			lblConfirm.Size = new Size(119, 13);
			lblConfirm.TabIndex = 3;
			lblConfirm.Text = "Confirm New Password:";
			// 
			// txtPasswordNew
			// 
			txtPasswordNew.Anchor = ((AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right));
			txtPasswordNew.AssociatedLabel = lblNewPassword;
			txtPasswordNew.HiddenText = "";
			txtPasswordNew.IsDirty = false;
			txtPasswordNew.Location = new Point(152, 81);
			txtPasswordNew.MaxLength = 50;
			txtPasswordNew.Name = "txtPasswordNew";
			txtPasswordNew.Required = true;
			txtPasswordNew.ShowCutCopyPasteContextMenu = false;
			txtPasswordNew.Size = new Size(208, 19);
			txtPasswordNew.TabIndex = 6;
			txtPasswordNew.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.General;
			txtPasswordNew.UnderlineYOffset = 0;
			txtPasswordNew.UseSystemPasswordChar = true;
			// 
			// lblNewPassword
			// 
			lblNewPassword.AssociatedLabel = null;
			lblNewPassword.AutoSize = true;
			lblNewPassword.IsDataLabel = false;
			lblNewPassword.Location = new Point(7, 84);
			lblNewPassword.Name = "lblNewPassword";
			lblNewPassword.Required = false;
			lblNewPassword.Size = new Size(109, 13);
			lblNewPassword.TabIndex = 2;
			lblNewPassword.Text = "Enter New Password:";
			// 
			// txtPasswordCurrent
			// 
			txtPasswordCurrent.Anchor = ((AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right));
			txtPasswordCurrent.AssociatedLabel = lblCurrentPassword;
			txtPasswordCurrent.HiddenText = "";
			txtPasswordCurrent.IsDirty = false;
			txtPasswordCurrent.Location = new Point(152, 54);
			txtPasswordCurrent.MaxLength = 50;
			txtPasswordCurrent.Name = "txtPasswordCurrent";
			txtPasswordCurrent.Required = true;
			txtPasswordCurrent.ShowCutCopyPasteContextMenu = false;
			txtPasswordCurrent.Size = new Size(208, 19);
			txtPasswordCurrent.TabIndex = 5;
			txtPasswordCurrent.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.General;
			txtPasswordCurrent.UnderlineYOffset = 0;
			txtPasswordCurrent.UseSystemPasswordChar = true;
			// 
			// lblCurrentPassword
			// 
			lblCurrentPassword.AssociatedLabel = null;
			lblCurrentPassword.AutoSize = true;
			lblCurrentPassword.IsDataLabel = false;
			lblCurrentPassword.Location = new Point(7, 57);
			lblCurrentPassword.Name = "lblCurrentPassword";
			lblCurrentPassword.Required = false;
			lblCurrentPassword.Size = new Size(93, 13);
			lblCurrentPassword.TabIndex = 1;
			lblCurrentPassword.Text = "Current Password:";
			// 
			// lblCurrentUserValue
			// 
			lblCurrentUserValue.AssociatedLabel = null;
			lblCurrentUserValue.AutoSize = true;
			lblCurrentUserValue.IsDataLabel = false;
			lblCurrentUserValue.Location = new Point(149, 30);
			lblCurrentUserValue.Name = "lblCurrentUserValue";
			lblCurrentUserValue.Required = false;
			lblCurrentUserValue.Size = new Size(59, 13);
			lblCurrentUserValue.TabIndex = 4;
			lblCurrentUserValue.Text = " user value";
			// 
			// lblCurrentUser
			// 
			lblCurrentUser.AssociatedLabel = null;
			lblCurrentUser.AutoSize = true;
			lblCurrentUser.IsDataLabel = false;
			lblCurrentUser.Location = new Point(7, 30);
			lblCurrentUser.Name = "lblCurrentUser";
			lblCurrentUser.Required = false;
			lblCurrentUser.Size = new Size(83, 13);
			lblCurrentUser.TabIndex = 0;
			lblCurrentUser.Text = "Current User ID:";
			// 
			// BasePasswordChangeForm
			// 
			AcceptButton = btnOk;
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.WhiteSmoke;
			CancelButton = btnCancel;
			ClientSize = new Size(391, 186);
			Controls.Add(btnCancel);
			Controls.Add(btnOk);
			Controls.Add(grpPassword);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			Name = "BasePasswordChangeForm";
			StartPosition = FormStartPosition.CenterParent;
			Text = "Change Password";
			ControlBox = false;
			this.grpPassword.ResumeLayout(false);
			this.grpPassword.PerformLayout();
			ResumeLayout(false);

			}
		#endregion

		/// <summary>
		/// Password selection
		/// </summary>
		private enum Mode {
			/// <summary>
			/// The default for a new field of this type; the constructor always sets one of the two
			/// values explicitly.
			/// </summary>
			enuNormalReset = 0,
			enuTokenReset = 1
			}

		/// <summary>
		/// A value type that starts with all three counts at zero, so GetComplexityDetails only
		/// adds to them.
		/// </summary>
		private struct PasswordComplexityDetails {
			public int UppercaseCount;
			public int NumericCount;
			public int SpecialCharCount;
			}
		}
	}
