/*
 * A modal dialog that gets an action confirmed, either by the logged-in user or by someone else,
 * using a user ID and password or a DigitalPersona fingerprint. When confirmation succeeds it
 * writes an audit record. The constructor stores the caller's settings and may add a fingerprint
 * reader, and Load prepares the user ID box. The OK path runs ValidateDetails, then ValidateUser,
 * then CheckCredentials. The fingerprint path runs Identify, then CheckCredentialsForBiometrics.
 * Both paths set validationResult, ValidatedUserID, secCol and _canClose, and FormClosing cancels
 * every close while _canClose is false.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Remote.Shared.Enumerators;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Biometrics;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Core.Shared.Security;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Security;
using Tortara.Framework.Biometrics;
using Preference = Tortara.Framework.WebAPI.Core.Shared.Preferences.Preference;


namespace Solsalio.Common.Forms
{
	public class BaseValidationForm : Form
	{
		/// <summary>
		/// Paired with each method's METHOD_NAME: a caught TortaraException gets both pushed onto
		/// its CallStack, and other exceptions are wrapped with them.
		/// </summary>
		private const string CLASS_NAME = "BaseValidationForm";
		private UserGroupSecurityAccessCollection _securityCol; // the list of users eligible for validation
		/// <summary>
		/// When true, only the current user may validate; when false, a different user must. Both
		/// credential checks compare their doIdsMatch against this flag.
		/// </summary>
		private bool _requireCurrentUserID;
		/// <summary>
		/// Written to the audit record as the acting user, and compared with the user ID the
		/// fingerprint identifies.
		/// </summary>
		private int _currentUserID;
		/// <summary>
		/// Compared case-insensitively with the typed user ID, and used to prefill that box in Load
		/// when the current user is required.
		/// </summary>
		private string _currentDisplayID;
		/// <summary>
		/// Security permission the validator must hold in the Security module; 0 means no
		/// permission is checked.
		/// </summary>
		private int _otherSecurityID;
		private Tortara.Framework.Common.Forms.App _appObject;
		private string _displayNote = "";
		/// <summary>
		/// Gate read by FormClosing. It is set true only on a successful check or on Cancel, so
		/// every other close attempt is vetoed.
		/// </summary>
		private bool _canClose;
		/// <summary>
		/// Set in Load to true when the domain name preference is non-empty. It switches the labels
		/// and the user ID comparison to the network name.
		/// </summary>
		private bool _useDomainAuthentication;
		private string _currentDomainUserName;
		private bool _allowFallbackAuthentication;
        private String _server = "";
        /// <summary>
        /// When true, the password box is disabled so the password cannot be typed.
        /// </summary>
        private bool _requireBiometricValidation;
		/// <summary>
		/// Set by ValidateUser from the credentials lookup row, or by the fingerprint path once
		/// that user passes the permission check.
		/// </summary>
		public Int32 ValidatedUserID;
		/// <summary>
		/// Security collection of the user under check. It is loaded by ValidateUser or
		/// CheckCredentialsForBiometrics and read by the permission test that follows in the same
		/// path.
		/// </summary>
		UserGroupSecurityAccessCollection secCol;
	
		/// <summary>Indicates the outcome of the validation</summary>
		public Tortara.Framework.Remote.Shared.Enumerators.ValidationResults validationResult;
        /// <summary>
        /// Written, together with _itemKeyID, into the validation audit record to say what was
        /// validated; itemKeyID defaults to 0.
        /// </summary>
        private int _auditProgramAreaID;
        private long _itemKeyID;

		public BaseValidationForm(string formTitle, bool RequireCurrentUserID, int CurrentUserID, 
			string CurrentDisplayID,int OtherSecurityID, string DisplayNote, string server, Tortara.Framework.Common.Forms.App app, int auditProgramAreaID, long itemKeyID = 0)
		{
			// InitializeComponent must run first, because initForm writes label text and
			// SetupBiometrics adds a control to nPanel1.
			InitializeComponent();
			initForm(formTitle, RequireCurrentUserID, CurrentUserID, CurrentDisplayID, OtherSecurityID, DisplayNote, server, app, auditProgramAreaID, itemKeyID);
		}


		private void initForm(string formTitle, bool RequireCurrentUserID, int CurrentUserID, string CurrentDisplayID, int OtherSecurityID, string DisplayNote, string server, Tortara.Framework.Common.Forms.App app, int auditProgramAreaID, long itemKeyID = 0)
		{
			const String METHOD_NAME = "initForm";

			try
			{
				this.Text = formTitle;
				this._requireCurrentUserID = RequireCurrentUserID;
				this._appObject = app;
				this._currentDisplayID = CurrentDisplayID;
				this._currentUserID = CurrentUserID;
				this._otherSecurityID = OtherSecurityID;

                this._securityCol = app.SecurityAccessCollection;

				_displayNote = DisplayNote;
                _server = server;
				this.lblCurrentDisplayIDVal.Text = CurrentDisplayID;
				lblErrorMessage.Text = _displayNote;
                _auditProgramAreaID = auditProgramAreaID;
                _itemKeyID = itemKeyID;
				// Runs last, once _appObject and _server are stored, since it reads preferences
				// from _appObject.
				SetupBiometrics();
                
			}
			catch (TortaraException ex)
			{
				// Framework exceptions keep their identity and gain this frame. SQL and other
				// exceptions become a TortaraException wrapping the original.
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		private void SetupBiometrics()
		{
			const String METHOD_NAME = "SetupBiometrics";

			try
			{
				// The reader is added only when the client uses biometrics, the biometric type is
				// DigitalPersona and the AllowBiometricValidation preference is on. Otherwise the
				// form stays password-only and the reader field stays null.
				if (ClientSettings.UsesBiometrics && ClientSettings.BiometricTypeID == (short)Tortara.Framework.WebAPI.Shared.CommonEnumerators.BiometricTypes.enuDigitalPersona && _appObject.Preferences.GetBoolPreference("AllowBiometricValidation"))
				{
					// Enlarges the window beyond the designer's 233-wide client area so the
					// reader, placed at x 186 with width 119, fits inside it.
					this.Width = 331;
					this.Height = 202;
					_requireBiometricValidation = _appObject.Preferences.GetBoolPreference("RequireBiometricValidation");
					digitalPersonaFingerprintUserControl1 = new DigitalPersonaFingerprintUserControl();
					
					if (_requireBiometricValidation)
					{
						this.txtPassword.Enabled = false;
					}

					this.nPanel1.Controls.Add(this.digitalPersonaFingerprintUserControl1);
					this.digitalPersonaFingerprintUserControl1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
					this.digitalPersonaFingerprintUserControl1.ClientTypeID = 0;
					this.digitalPersonaFingerprintUserControl1.Location = new System.Drawing.Point(186, 9);
					this.digitalPersonaFingerprintUserControl1.Name = "digitalPersonaFingerprintUserControl1";
					this.digitalPersonaFingerprintUserControl1.Server = null;
					this.digitalPersonaFingerprintUserControl1.Size = new System.Drawing.Size(119, 107);
					this.digitalPersonaFingerprintUserControl1.TabIndex = 15;
					// Both handlers are attached before BeginCapture, so no status change or
					// identify result can arrive unhandled.
					this.digitalPersonaFingerprintUserControl1.StatusChanged += new DigitalPersonaFingerprintUserControl.StatusChangedEventHandler(dpFinger1_StatusChanged);
					this.digitalPersonaFingerprintUserControl1.BioIdentifyComplete += new DigitalPersonaFingerprintUserControl.BioIdentifyCompleteEventHandler(dpFinger1_BioIdentifyComplete);
					this.digitalPersonaFingerprintUserControl1.BeginCapture();
					
				}								
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		private void dpFinger1_StatusChanged(object sender, StatusChangedEventArgs e)
		{
			const String METHOD_NAME = "dpFinger1_StatusChanged";
			try
			{
				// Reader status replaces whatever is in the error label, including the display
				// note set in initForm.
				this.lblErrorMessage.Text = e.Status;
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Tortara.Framework.Common.Error.Show(ex);
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
			}
			catch (Exception ex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}

		private void dpFinger1_BioIdentifyComplete(object sender, BioIdentityCompleteEventArgs e)
		{
			const String METHOD_NAME = "dpFinger1_BioIdentifyComplete";

			try
			{
				Tortara.Framework.Common.Forms.CommonMethods.RestoreLabels(this, Color.Empty);
                //clear any existing error messages                              

				int userId = Task.Run(() => DigitalPersonaBiometricsServiceWrapper.Identify(_server, e.FingerArray, 2)).Result; 
				// Only an editable user ID box can be empty here. When the current user is
				// required, Load has prefilled and locked it. No credential check runs until an ID
				// is entered.
				if (!_requireCurrentUserID && String.IsNullOrWhiteSpace(txtUserID.Text))
				{
					this.txtUserID.AssociatedLabel.ForeColor = System.Drawing.Color.Firebrick;
					MessageBox.Show("Please enter your user id.", "Required field missing");
				}
				else
				{
					// doIdsMatch is true when the fingerprint belongs to the logged-in user; for
					// example, current 17 and identified 17 pass the identity rule only when
					// _requireCurrentUserID is true.
					if (CheckCredentialsForBiometrics(userId == this._currentUserID, userId))
					{
						this.digitalPersonaFingerprintUserControl1.EndCapture();

						// Invoke runs the close on the form's thread. _canClose is already true,
						// so FormClosing lets it through, and setting DialogResult here fixes the
						// outcome.
						this.Invoke(new Action(() =>
							{
								this.DialogResult = DialogResult.OK;
								this.Close();
							}));
					}
				}
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Tortara.Framework.Common.Error.Show(ex);
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
			}
			catch (Exception ex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}

		

		/// <summary>
		/// The &amp;&amp; chain short-circuits: no lookup runs when required fields are missing,
		/// and CheckCredentials relies on secCol that ValidateUser has just loaded.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{           
			const String METHOD_NAME = "btnOK_Click";             

			try
			{
				// validate form details
				if (this.ValidateDetails() && CheckCredentials(this.ValidateUser()))
				{                    
					// The reader exists only when SetupBiometrics created it.
					if (digitalPersonaFingerprintUserControl1 != null)
					{                        
						digitalPersonaFingerprintUserControl1.EndCapture();                        
					}

					// The button's OK, set as the click began, was dropped by the closing veto on
					// Mono, as no check had passed yet; it is set again now that one has.
					this.DialogResult = DialogResult.OK;
					this.Close();
				}
               
			}
			catch (TortaraException ex)
			{
				// The exact text thrown by ValidateUser for an unknown user gets a plain message
				// box; ValidateUser's catch pushes a frame but keeps the message, so the match
				// holds.
				if (ex.Message == "Specified user does not exist.")
				{
					MessageBox.Show(ex.Message);
				}
				else
				{
					ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
					Tortara.Framework.Common.Error.Show(ex);
				}
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
			}
			catch (Exception ex)
			{
				// Unlike the other handlers, unexpected exceptions here leave the click handler
				// wrapped instead of being shown.
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

        /// <summary>
        /// Cancel sets _canClose, so FormClosing lets the close through. btnCancel's
        /// DialogResult.Cancel, set as the click began, was dropped by the closing veto on Mono (as
        /// OK's is), so it is set again here.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
		{
			const String METHOD_NAME = "btnCancel_Click";
			
			try
			{
				// Setting _canClose before the button's close reaches FormClosing is what lets the
				// dialog close unverified.
				this._canClose = true;
				this.validationResult = ValidationResults.Cancelled; 
				this.DialogResult = DialogResult.Cancel;
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Tortara.Framework.Common.Error.Show(ex);
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
			}
			catch (Exception ex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}
		
		
		/// <summary>
		/// Returns false and vetoes closing when ResetLabel, run after all labels are restored,
		/// returns true; otherwise it returns true.
		/// </summary>
		private bool ValidateDetails()
		{
			const String METHOD_NAME = "ValidateDetails";
			
			try
			{
				//restore the labels before we begin the validation process.
				Tortara.Framework.Common.Forms.CommonMethods.RestoreLabels(this, Color.Empty);

				bool canSave = true;

				// Check that the controls have been filled in
				if ((Tortara.Framework.Common.Forms.CommonMethods.ResetLabel(this, System.Drawing.Color.Firebrick)) == false)
				{
					canSave = true;
				}
				else
				{		
					this._canClose = false;
					canSave = false;
				}
				return canSave;
			}
			catch (TortaraException netEx)
			{
				netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw netEx;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		/// <summary>
		/// Looks up the typed ID through one of two stored procedures, chosen by whether Active
		/// Directory is online. It stores the row's id and loads that user's security collection,
		/// then reports whether the typed ID names the current user. An empty result throws the
		/// message btnOK_Click matches.
		/// </summary>
		private bool ValidateUser()
		{
			const String METHOD_NAME = "ValidateUser";

			try
			{
				DataSet ds = new DataSet();
				string userIDText = this.txtUserID.Text;

                if (Tortara.Framework.Common.AuthenticationCheckerWithActiveDirectory.IsActiveDirectoryOnline(this._appObject.Preferences))
                {
                    ds = Task.Run(()=>RemoteDataAccessServiceWrapper.GetData("framework_active_directory_user_credentials_p", true, userIDText)).Result;                    
                }
                else
                {
                     ds = Task.Run(()=>RemoteDataAccessServiceWrapper.GetData("framework_user_credentials_p", true, userIDText)).Result;                    
                }                          

                if (ds.Tables[0].Rows.Count == 0)
				{
					throw new TortaraException("Specified user does not exist.");
				}
                
                

				this.ValidatedUserID = Convert.ToInt32(ds.Tables[0].Rows[0]["id"]);
				// Compares the looked-up ID with 3 and passes the result as the security
				// collection's system argument.
				bool system = (ValidatedUserID == 3);
				secCol = Task.Run(() => UserGroupSecurityAccessCollectionServiceWrapper.GetFullUserSecurityAccessCollectionBySecurityType((Int16)MethEnumerators.RemoteClientType.WindowsClient,
					this.ValidatedUserID, (Int16)MethEnumerators.ModuleType.Security, system)).Result;
				bool par;

				// Under domain authentication, the typed ID may be either the network name or the
				// display ID; for example, current display "abc" and typed "ABC" gives true.
				if (_useDomainAuthentication)
				{
					par = _currentDomainUserName.ToLower() == this.txtUserID.Text.ToLower() || _currentDisplayID.ToLower() == this.txtUserID.Text.ToLower();
				}
				else
				{
					par = (_currentDisplayID.ToLower() == this.txtUserID.Text.ToLower());
				}

                // The DataSet is disposed only when no exception occurs.
                ds.Dispose();
                
                return par;
               
			}
			catch (TortaraException netEx)
			{
				netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw netEx;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		/// <summary>
		/// First applies the identity rule: doIdsMatch must equal _requireCurrentUserID. For
		/// example, if the current user is required and another ID was typed, false != true rejects
		/// with "Only ... may validate". If a different user is required and the current ID was
		/// typed, true != false rejects the other way. Then it checks the password and the
		/// permission.
		/// </summary>
		private bool CheckCredentials(bool doIdsMatch)
		{
			string cantSaveMessage = "";
			bool passwordIsValid = false;

			if (doIdsMatch != _requireCurrentUserID)
			{
				cantSaveMessage = _requireCurrentUserID ? ("Only " + this.lblCurrentDisplayIDVal.Text + " may validate this action.") :
				"This action must be validated by a different user than the currently logged in user.";
				MessageBox.Show(cantSaveMessage, "Warning");

				this.validationResult = Tortara.Framework.Remote.Shared.Enumerators.ValidationResults.Rejected;
				this._canClose = false;
				return false;
			}

			try
			{
                // Exceptions from the credential check are sorted by message text below. Only the
                // two Active Directory cases are absorbed, and both leave passwordIsValid false.
                passwordIsValid = AuthenticationCheckerWithActiveDirectory.CheckUserCredentials(
						this.txtUserID.Text, this.txtPassword.Text, _server, _appObject.Preferences);
			}
			catch (TortaraException nE)
			{
				// The "Solsalio credentials" case unlocks the user ID box and turns on fallback, so
				// the user can retry with application credentials. An unreachable LDAP server only
				// sets the message. Any other exception goes back up to btnOK_Click.
				if (nE.Message.Contains("Solsalio credentials"))
				{
					this.txtUserID.ReadOnly = false;
					this._allowFallbackAuthentication = true;
					cantSaveMessage = "The Active Directory Server could not be reached. Please log in using your Solsalio credentials";					
				}
				else if (nE.Message.Contains("LDAP server is unavailable"))
				{
					cantSaveMessage = "The Active Directory Server could not be reached.";
				}
				else
				{
					throw nE;
				}

			}			

			// Success needs a valid password and either the permission in secCol or
			// _otherSecurityID 0. validationResult becomes Verified before the audit insert, so if
			// the insert throws, the method never reaches the _canClose or return lines.
			if (passwordIsValid && (secCol.HasAccessPermission((short)MethEnumerators.ModuleType.Security, _otherSecurityID) || (_otherSecurityID == 0)))
			{
				this.validationResult = Tortara.Framework.Remote.Shared.Enumerators.ValidationResults.Verified;

                InsertAuditRecord(this.ValidatedUserID, MethEnumerators.CommonValidationType.userID_password);
				this._canClose = true;
				return true;
			}
			else
			{
				// Keeps an Active Directory message set above; otherwise it shows the general
				// wording.
				if (cantSaveMessage.Length == 0)
				{
					cantSaveMessage = "The specified user does not have permission to validate this action or" +
										  " the password supplied is incorrect.";										  
				}

				MessageBox.Show(cantSaveMessage, "Warning");
				this.validationResult = Tortara.Framework.Remote.Shared.Enumerators.ValidationResults.Rejected;
				this._canClose = false;
				return false;
			}
		}


		/// <summary>
		/// After the identity rule, the typed ID is resolved to a user ID, which must be above 0
		/// and equal the fingerprint's user. For example, typed ID resolving to 42 with fingerprint
		/// 42 proceeds to the permission check, while fingerprint 43 gets the mismatch message.
		/// </summary>
		private bool CheckCredentialsForBiometrics(bool doIdsMatch, int identifiedUserID)
		{
			string cantSaveMessage = "";

			if (doIdsMatch != _requireCurrentUserID)
			{
				cantSaveMessage = _requireCurrentUserID ? ("Only " + this.lblCurrentDisplayIDVal.Text + " may validate this action.") :
				"This action must be validated by a different user than the currently logged in user.";
				MessageBox.Show(cantSaveMessage, "Warning");

				this.validationResult = Tortara.Framework.Remote.Shared.Enumerators.ValidationResults.Rejected;
				this._canClose = false;
				return false;
			}

			bool system = (identifiedUserID == 3);
			long tUserId = Solsalio.Common.Common.GetUserIdActual(_server, this.txtUserID.Text);
			if (tUserId > 0)
			{
				if (identifiedUserID == tUserId)
				{
					// The collection is loaded for the fingerprint's user, replacing any
					// collection left from an earlier password attempt.
					secCol = Task.Run(() => UserGroupSecurityAccessCollectionServiceWrapper.GetFullUserSecurityAccessCollectionBySecurityType((Int16)MethEnumerators.RemoteClientType.WindowsClient,
						identifiedUserID, (Int16)MethEnumerators.ModuleType.Security, system)).Result;

					if (secCol.HasAccessPermission((short)MethEnumerators.ModuleType.Security, _otherSecurityID) || (_otherSecurityID == 0))
					{
						this.validationResult = Tortara.Framework.Remote.Shared.Enumerators.ValidationResults.Verified;
						this.ValidatedUserID = identifiedUserID;
                        InsertAuditRecord(this.ValidatedUserID, MethEnumerators.CommonValidationType.fingerprint);
						this._canClose = true;
						return true;
					}
					else
					{  
						if (cantSaveMessage.Length == 0)
						{
							cantSaveMessage = "The specified user does not have permission to validate this action or" +
												  " the password supplied is incorrect.";
						}

						MessageBox.Show(cantSaveMessage, "Warning");
						this.validationResult = Tortara.Framework.Remote.Shared.Enumerators.ValidationResults.Rejected;
						this._canClose = false;
						return false;
					}
				}
				else
				{
					// These two rejections leave validationResult unchanged, while the identity
					// and permission rejections set it to Rejected.
					MessageBox.Show("The fingerprint provided does not match the entered user id", "");
					this._canClose = false;
					return false;
				}
			}
			else
			{
				MessageBox.Show("The user id entered is invalid", "Invalid user id");
				this._canClose = false;
				return false;
			}
		}

		/// <summary>
		/// Vetoes every close, including the one started by a button's DialogResult, until a check
		/// or Cancel has set _canClose; the form has no control box to close it another way.
		/// </summary>
		private void BaseValidationForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			const String METHOD_NAME = "BaseValidationForm_FormClosing";

			try
			{
				if (!this._canClose)
				{
					e.Cancel = true;
				}
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Tortara.Framework.Common.Error.Show(ex);
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
			}
			catch (Exception ex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}


        /// <summary>
        /// Calls the audit stored procedure with the acting user, the validating user, the program
        /// area, the item key and the validation type as an int. The returned set is disposed at
        /// once, and exceptions go back to the credential check that called it.
        /// </summary>
        private void InsertAuditRecord(Int32 validatingUserID, MethEnumerators.CommonValidationType type)
        {
            const String METHOD_NAME = "InsertAuditRecord";
             
            try
            {
				using (Task.Run(() => RemoteDataAccessServiceWrapper.GetData(
					@"dbo.common_insert_validation_audit_record_p"
					, false, this._currentUserID, validatingUserID, this._auditProgramAreaID, this._itemKeyID, (int)type)).Result)
				{
				}
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

		private void BaseValidationForm_Load(object sender, EventArgs e)
		{
			const String METHOD_NAME = "BaseValidationForm_Load";

			try
			{
				// Runs on each Load, so fallback starts off and the domain name is read fresh from
				// _appObject.
				this._allowFallbackAuthentication = false;
				this._currentDomainUserName = this._appObject.UserActiveDirectoryName;

				_useDomainAuthentication = (_appObject.Preferences.GetPreference((int)Preference.ActiveDirectoryPreferences.DomainName).Length > 0);

				if (_useDomainAuthentication)
				{
					lblCurrentUser.Text = "Solsalio User:";
					lblUserID.Text = "Network ID:";
				}

				if (_requireCurrentUserID)
				{
					this.txtUserID.TabStop = false;
					// The prefilled value is what ValidateUser compares against, so a required
					// current user passes the identity rule; ReadOnly keeps it from being edited,
					// until CheckCredentials' fallback branch unlocks the box.
					this.txtUserID.Text = _useDomainAuthentication ? this._currentDomainUserName : this._currentDisplayID;
					this.txtUserID.ReadOnly = true;
					this.txtUserID.SelectionStart = 0;
					this.txtPassword.Focus();
					this.txtPassword.Focus();
				}
				else
				{
					this.txtUserID.Focus();
					this.txtUserID.Focus();
				}
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Tortara.Framework.Common.Error.Show(ex);
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
			}
			catch (Exception ex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}

		/// <summary>
		/// Capture is ended here as well, so a dialog closed by Cancel does not leave the reader
		/// running. This happens whenever the form is disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (digitalPersonaFingerprintUserControl1 != null)
				{
					digitalPersonaFingerprintUserControl1.EndCapture();					
				}

				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private IContainer components;
		private NLabel lblCurrentDisplayIDVal;
		private NLabel lblErrorMessage;
		private NPanel nPanel1;
		/// <summary>
		/// Not created in InitializeComponent; only SetupBiometrics creates it, so the OK handler
		/// and Dispose check it for null.
		/// </summary>
		private Tortara.Framework.Biometrics.DigitalPersonaFingerprintUserControl digitalPersonaFingerprintUserControl1;
		private NSimpleTextBox txtPassword;
		private NLabel lblPassword;
		private NLabel lblUserID;
		private NSimpleTextBox txtUserID;
		private NLabel lblCurrentUser;
		private NPanel nPanel2;
		private NButton btnCancel;
		private NButton btnOK;        

		/// <summary>
		/// Both buttons carry a DialogResult, so a click starts a close right after its Click
		/// handler runs, and FormClosing decides whether the close goes through.
		/// </summary>
		private void InitializeComponent()
		{
            this.lblCurrentDisplayIDVal = new Tortara.Framework.Controls.NLabel();
            this.lblErrorMessage = new Tortara.Framework.Controls.NLabel();
            this.nPanel1 = new Tortara.Framework.Controls.NPanel();
            this.txtPassword = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblPassword = new Tortara.Framework.Controls.NLabel();
            this.lblUserID = new Tortara.Framework.Controls.NLabel();
            this.txtUserID = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblCurrentUser = new Tortara.Framework.Controls.NLabel();
            this.nPanel2 = new Tortara.Framework.Controls.NPanel();
            this.btnCancel = new Tortara.Framework.Controls.NButton();
            this.btnOK = new Tortara.Framework.Controls.NButton();
            this.nPanel1.SuspendLayout();
            this.nPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblCurrentDisplayIDVal
            // 
            this.lblCurrentDisplayIDVal.AssociatedLabel = null;
            this.lblCurrentDisplayIDVal.IsDataLabel = false;
            this.lblCurrentDisplayIDVal.Location = new System.Drawing.Point(93, 9);
            this.lblCurrentDisplayIDVal.Name = "lblCurrentDisplayIDVal";
            this.lblCurrentDisplayIDVal.Required = false;
            this.lblCurrentDisplayIDVal.Size = new System.Drawing.Size(113, 13);
            this.lblCurrentDisplayIDVal.TabIndex = 1;
            // 
            // lblErrorMessage
            // 
            this.lblErrorMessage.AssociatedLabel = null;
            this.lblErrorMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblErrorMessage.ForeColor = System.Drawing.Color.Red;
            this.lblErrorMessage.IsDataLabel = false;
            this.lblErrorMessage.Location = new System.Drawing.Point(5, 78);
            this.lblErrorMessage.Name = "lblErrorMessage";
            this.lblErrorMessage.Required = false;
            this.lblErrorMessage.Size = new System.Drawing.Size(175, 38);
            this.lblErrorMessage.TabIndex = 6;
            // 
            // nPanel1
            // 
            this.nPanel1.AssociatedLabel = null;
            this.nPanel1.BackColor = System.Drawing.Color.Transparent;
            this.nPanel1.CanGrowHorizontally = false;
            this.nPanel1.CanGrowVertically = false;
            this.nPanel1.Controls.Add(this.lblErrorMessage);
            this.nPanel1.Controls.Add(this.txtPassword);
            this.nPanel1.Controls.Add(this.lblPassword);
            this.nPanel1.Controls.Add(this.lblUserID);
            this.nPanel1.Controls.Add(this.txtUserID);
            this.nPanel1.Controls.Add(this.lblCurrentUser);
            this.nPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.nPanel1.FixedHeight = 0D;
            this.nPanel1.FixedWidth = 0D;
            this.nPanel1.HeightFactor = 1D;
            this.nPanel1.Location = new System.Drawing.Point(0, 0);
            this.nPanel1.Name = "nPanel1";
            this.nPanel1.Required = false;
            this.nPanel1.Size = new System.Drawing.Size(233, 125);
            this.nPanel1.TabIndex = 9;
            this.nPanel1.WidthFactor = 1D;
            // 
            // txtPassword
            // 
            this.txtPassword.AssociatedLabel = this.lblPassword;
            this.txtPassword.HiddenText = "";
            this.txtPassword.IsDirty = false;
            this.txtPassword.Location = new System.Drawing.Point(67, 56);
            this.txtPassword.MaximumSize = new System.Drawing.Size(113, 19);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Required = true;
            this.txtPassword.ShowCutCopyPasteContextMenu = false;
            this.txtPassword.Size = new System.Drawing.Size(113, 19);
            this.txtPassword.TabIndex = 14;
            this.txtPassword.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Normal;
            this.txtPassword.UnderlineYOffset = 0;
            // 
            // lblPassword
            // 
            this.lblPassword.AssociatedLabel = null;
            this.lblPassword.AutoSize = true;
            this.lblPassword.IsDataLabel = false;
            this.lblPassword.Location = new System.Drawing.Point(5, 59);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Required = false;
            this.lblPassword.Size = new System.Drawing.Size(56, 13);
            this.lblPassword.TabIndex = 13;
            this.lblPassword.Text = "Password:";
            // 
            // lblUserID
            // 
            this.lblUserID.AssociatedLabel = null;
            this.lblUserID.AutoSize = true;
            this.lblUserID.IsDataLabel = false;
            this.lblUserID.Location = new System.Drawing.Point(5, 31);
            this.lblUserID.Name = "lblUserID";
            this.lblUserID.Required = false;
            this.lblUserID.Size = new System.Drawing.Size(46, 13);
            this.lblUserID.TabIndex = 11;
            this.lblUserID.Text = "User ID:";
            // 
            // txtUserID
            // 
            this.txtUserID.AssociatedLabel = this.lblUserID;
            this.txtUserID.HiddenText = "";
            this.txtUserID.IsDirty = false;
            this.txtUserID.Location = new System.Drawing.Point(67, 28);
            this.txtUserID.MaximumSize = new System.Drawing.Size(113, 19);
            this.txtUserID.MaxLength = 25;
            this.txtUserID.Name = "txtUserID";
            this.txtUserID.Required = true;
            this.txtUserID.ShowCutCopyPasteContextMenu = false;
            this.txtUserID.Size = new System.Drawing.Size(113, 19);
            this.txtUserID.TabIndex = 12;
            this.txtUserID.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Normal;
            this.txtUserID.UnderlineYOffset = 0;
            // 
            // lblCurrentUser
            // 
            this.lblCurrentUser.AssociatedLabel = null;
            this.lblCurrentUser.AutoSize = true;
            this.lblCurrentUser.IsDataLabel = false;
            this.lblCurrentUser.Location = new System.Drawing.Point(5, 6);
            this.lblCurrentUser.Name = "lblCurrentUser";
            this.lblCurrentUser.Required = false;
            this.lblCurrentUser.Size = new System.Drawing.Size(69, 13);
            this.lblCurrentUser.TabIndex = 10;
            this.lblCurrentUser.Text = "Current User:";
            // 
            // nPanel2
            // 
            this.nPanel2.AssociatedLabel = null;
            this.nPanel2.BackColor = System.Drawing.Color.Transparent;
            this.nPanel2.CanGrowHorizontally = false;
            this.nPanel2.CanGrowVertically = false;
            this.nPanel2.Controls.Add(this.btnCancel);
            this.nPanel2.Controls.Add(this.btnOK);
            this.nPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nPanel2.FixedHeight = 0D;
            this.nPanel2.FixedWidth = 0D;
            this.nPanel2.HeightFactor = 1D;
            this.nPanel2.Location = new System.Drawing.Point(0, 125);
            this.nPanel2.Name = "nPanel2";
            this.nPanel2.Required = false;
            this.nPanel2.Size = new System.Drawing.Size(233, 38);
            this.nPanel2.TabIndex = 10;
            this.nPanel2.WidthFactor = 1D;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.AssociatedLabel = null;
            this.btnCancel.AssociatedMenuName = null;
            this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(146, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Required = false;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.AssociatedLabel = null;
            this.btnOK.AssociatedMenuName = null;
            this.btnOK.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOK.Location = new System.Drawing.Point(64, 6);
            this.btnOK.Name = "btnOK";
            this.btnOK.Required = false;
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 9;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // BaseValidationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(233, 163);
            this.Controls.Add(this.nPanel2);
            this.Controls.Add(this.nPanel1);
            this.Controls.Add(this.lblCurrentDisplayIDVal);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BaseValidationForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "BaseValidationForm";
            this.ControlBox = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BaseValidationForm_FormClosing);
            this.Load += new System.EventHandler(this.BaseValidationForm_Load);
            this.nPanel1.ResumeLayout(false);
            this.nPanel1.PerformLayout();
            this.nPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

	}
}
