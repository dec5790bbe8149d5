/*
 * A modal dialog collects a PIN twice, shows whether the two entries match, and on OK saves it
 * through a remote stored-procedure call. The constructor chooses which pair of boxes is shown,
 * masked text or numeric, and which ID is stored. ValidatePIN compares the visible pair and
 * updates the match label. It runs from both TextChanged handlers and again from OK. Every handler
 * wraps failures in TortaraException with the class and method names and shows them with
 * Error.Show, so no exception leaves the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Common;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;


namespace Tortara.Framework.Forms
{
	public class PinEntryForm : Form
	{
		#region Data Members
		private Tortara.Framework.Controls.NLabel 
			nLabel1;
		private Tortara.Framework.Controls.NLabel 
			nLabel2;
		private Tortara.Framework.Controls.NSimpleTextBox 
			txtPIN;
		private Tortara.Framework.Controls.NSimpleTextBox 
			txtConfirm;
		private Tortara.Framework.Controls.NButton 
			btnOK;
		private Tortara.Framework.Controls.NButton 
			btnCancel;
		private Tortara.Framework.Controls.NLabel 
			lblMatch;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private const string	CLASS_NAME = "PinEntryForm";
		/// <summary>
		/// Holds the client ID from the three-argument constructor. btnOK_Click treats a value
		/// above zero as the client case; otherwise it saves against _userID.
		/// </summary>
		private int				_clientOrUserID;
		//This field is set if this form is called for a user
		private int				_userID;
		private string			_server;
		/// <summary>
		/// Decides which textbox pair ValidatePIN compares and btnOK_Click sends; set once in the
		/// constructor, which also toggles visibility to match.
		/// </summary>
		private bool			_pinIsNumeric;
		/// <summary>
		/// The numeric boxes sit at the same locations as txtPIN and txtConfirm and share their
		/// TextChanged handlers. They accept integers from 0 up to int.MaxValue, masked with '*'.
		/// </summary>
		private Tortara.Framework.Controls.NNumericTextBox txtPinNumeric;
		private Tortara.Framework.Controls.NNumericTextBox txtConfirmNumeric;
		#endregion

		#region Properties
		/// <summary>
		/// Exposes _clientOrUserID; setting it above zero after using the four-argument constructor
		/// would route OK to the client procedure.
		/// </summary>
		public int PatientID
		{
			get
			{
				return _clientOrUserID;
			}
			set
			{
				_clientOrUserID = value;
			}
		}
		public int UserID
		{
			get
			{
				return _userID;
			}
			set
			{
				_userID = value;
			}
		}
		public string Server
		{
			get
			{
				return _server;
			}
			set
			{
				_server = value;
			}
		}
		public bool PinIsNumeric
		{
			get { return _pinIsNumeric; }
			set { _pinIsNumeric = value; }
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Constructor
		/// </summary>
		public PinEntryForm(int clientOrUserID, string server, bool pinIsNumeric)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.Server = server;
			PatientID = clientOrUserID;

			PinIsNumeric = pinIsNumeric;
			// Each numeric box overlaps its text counterpart, so exactly one of each overlapping
			// pair must be visible or they would draw on top of each other.
			if (pinIsNumeric)
			{
				txtConfirm.Visible = false;
				txtPIN.Visible = false;

				txtPinNumeric.Visible = true;
				txtConfirmNumeric.Visible = true;
			}
			else
			{
				txtConfirm.Visible = true;
				txtPIN.Visible = true;

				txtPinNumeric.Visible = false;
				txtConfirmNumeric.Visible = false;
			}

			
		}
		//Added for USER
		public PinEntryForm(int clientOrUserID, string server, bool pinIsNumeric, bool isUserPIN)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.Server = server;
			// Only UserID is set here, so PatientID keeps its default of 0 unless set later, and
			// btnOK_Click takes the user procedure branch.
			UserID = clientOrUserID;

			PinIsNumeric = pinIsNumeric;

			if (pinIsNumeric)
			{
				txtConfirm.Visible = false;
				txtPIN.Visible = false;

				txtPinNumeric.Visible = true;
				txtConfirmNumeric.Visible = true;
			}
			else
			{
				txtConfirm.Visible = true;
				txtPIN.Visible = true;

				txtPinNumeric.Visible = false;
				txtConfirmNumeric.Visible = false;
			}

		}
		#endregion
		#region Event Handlers
		private void txtPIN_TextChanged(object sender, System.EventArgs e)
		{
			const string METHOD_NAME = "txtPIN_TextChanged";

			try
			{
				// Runs on every keystroke in either PIN box; the returned bool is ignored here and
				// only the label changes.
				ValidatePIN();
			}
			catch (TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(nex);
			}
			catch (SqlException sqlex)
			{
				Error.Show(new TortaraException("",
					CLASS_NAME, METHOD_NAME, sqlex));
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("",
					CLASS_NAME, METHOD_NAME, ex));
			}
		}
		/// <summary>
		/// Returns true when the visible pair match after removing trailing spaces only. For
		/// example "1234 " matches "1234", but " 1234" does not. Two empty boxes also match, so OK
		/// accepts an empty PIN.
		/// </summary>
		private bool ValidatePIN()
		{
			const string METHOD_NAME = "ValidatePIN";

			try
			{
				if (!PinIsNumeric)
				{
					if (txtConfirm.Text.TrimEnd(' ') == txtPIN.Text.TrimEnd(' '))
					{
						lblMatch.ForeColor = Color.Green;
						lblMatch.Text = "Entries Match";
						return true;
					}
					else
					{
						lblMatch.ForeColor = Color.Firebrick;
						lblMatch.Text = "Entries Do NOT Match!";
						return false;
					}
				}
				else
				{
					if (txtConfirmNumeric.Text.TrimEnd(' ') == txtPinNumeric.Text.TrimEnd(' '))
					{
						lblMatch.ForeColor = Color.Green;
						lblMatch.Text = "Entries Match";
						return true;
					}
					else
					{
						lblMatch.ForeColor = Color.Firebrick;
						lblMatch.Text = "Entries Do NOT Match!";
						return false;
					}
				}
			}
			catch (TortaraException nex)
			{
				// Adds this frame to the exception's own call stack before rethrowing, so the
				// caller's Push records the next frame.
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw nex;
			}
			catch (SqlException sqlex)
			{
				throw new TortaraException("",
					CLASS_NAME, METHOD_NAME, sqlex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("",
					CLASS_NAME, METHOD_NAME, ex);
			}
		}

		private void txtConfirm_TextChanged(object sender, System.EventArgs e)
		{
			const string METHOD_NAME = "txtConfirm_TextChanged";

			try
			{
				ValidatePIN();
			}
			catch (TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(nex);
			}
			catch (SqlException sqlex)
			{
				Error.Show(new TortaraException("",
					CLASS_NAME, METHOD_NAME, sqlex));
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("",
					CLASS_NAME, METHOD_NAME, ex));
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			const string METHOD_NAME = "btnOK_Click";

			try
			{
				if (ValidatePIN())
				{
					// The ID, not the constructor used, picks the procedure: client when PatientID
					// > 0, user otherwise.
					if (PatientID > 0)
					{
						if (!PinIsNumeric)
						{
							// Task.Run(...).Result blocks the UI thread until the remote call
							// finishes. A failure arrives wrapped in an AggregateException and is
							// handled by the general catch below. The trimmed PIN text is sent as
							// passed.
							NetSqlParameterCollection outputParams = 
									Task.Run(async () => await RemoteDataAccessServiceWrapper.GetOutputParameterValues("update_client_pin_number_p", PatientID, txtPIN.Text.TrimEnd(' '))).Result;
						}
						else
						{
														NetSqlParameterCollection outputParams = 
									Task.Run(async () => await RemoteDataAccessServiceWrapper.GetOutputParameterValues("update_client_pin_number_p", PatientID, txtPinNumeric.Text.TrimEnd(' '))).Result;
						}
					}
					else
					{
						if (!PinIsNumeric)
						{
														NetSqlParameterCollection outputParams = 
									Task.Run(async () => await RemoteDataAccessServiceWrapper.GetOutputParameterValues("update_user_pin_number_p", UserID, txtPIN.Text.TrimEnd(' '))).Result;
						}
						else
						{
														NetSqlParameterCollection outputParams = 
									Task.Run(async () => await RemoteDataAccessServiceWrapper.GetOutputParameterValues("update_user_pin_number_p", UserID, txtPinNumeric.Text.TrimEnd(' '))).Result;
						}
					}

					// Reached only when the entries match and the save call returned without
					// throwing. On a mismatch or an error, the dialog stays open.
					this.DialogResult = DialogResult. OK;
					this.Close();
				}
			}
			catch (TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(nex);
			}
			catch (SqlException sqlex)
			{
				Error.Show(new TortaraException("",
					CLASS_NAME, METHOD_NAME, sqlex));
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("",
					CLASS_NAME, METHOD_NAME, ex));
			}
		}
		/// <summary>
		/// The designer also gives btnCancel DialogResult.Cancel and makes it the form's
		/// CancelButton, so Esc closes the dialog the same way.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			const string METHOD_NAME = "btnCancel_Click";

			try
			{
				this.Close();
			}
			catch (TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(nex);
			}
			catch (SqlException sqlex)
			{
				Error.Show(new TortaraException("",
					CLASS_NAME, METHOD_NAME, sqlex));
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("",
					CLASS_NAME, METHOD_NAME, ex));
			}
		}
		#endregion
		#region Override Methods
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is released only on an explicit Dispose, not from the finalizer path.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.txtConfirmNumeric = new Tortara.Framework.Controls.NNumericTextBox();
            this.txtPinNumeric = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblMatch = new Tortara.Framework.Controls.NLabel();
            this.btnCancel = new Tortara.Framework.Controls.NButton();
            this.btnOK = new Tortara.Framework.Controls.NButton();
            this.txtConfirm = new Tortara.Framework.Controls.NSimpleTextBox();
            this.txtPIN = new Tortara.Framework.Controls.NSimpleTextBox();
            this.nLabel2 = new Tortara.Framework.Controls.NLabel();
            this.nLabel1 = new Tortara.Framework.Controls.NLabel();
            this.SuspendLayout();
            // 
            // txtConfirmNumeric
            // 
            this.txtConfirmNumeric.AllowNegative = false;
            this.txtConfirmNumeric.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtConfirmNumeric.AssociatedLabel = null;
            this.txtConfirmNumeric.ForceDecimals = false;
            this.txtConfirmNumeric.HiddenText = "";
            this.txtConfirmNumeric.IsDirty = false;
            this.txtConfirmNumeric.Location = new System.Drawing.Point(92, 43);
            this.txtConfirmNumeric.MaxValue = 2147483647D;
            this.txtConfirmNumeric.MinValue = 0D;
            this.txtConfirmNumeric.Name = "txtConfirmNumeric";
            this.txtConfirmNumeric.NumberOfDecimalDigits = 2;
            this.txtConfirmNumeric.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Integer;
            this.txtConfirmNumeric.PasswordChar = '*';
            this.txtConfirmNumeric.Required = false;
            this.txtConfirmNumeric.ShowCutCopyPasteContextMenu = false;
            this.txtConfirmNumeric.Size = new System.Drawing.Size(180, 19);
            this.txtConfirmNumeric.TabIndex = 1;
            this.txtConfirmNumeric.UnderlineYOffset = 0;
            this.txtConfirmNumeric.Visible = false;
            this.txtConfirmNumeric.TextChanged += new System.EventHandler(this.txtConfirm_TextChanged);
            // 
            // txtPinNumeric
            // 
            this.txtPinNumeric.AllowNegative = false;
            this.txtPinNumeric.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPinNumeric.AssociatedLabel = null;
            this.txtPinNumeric.ForceDecimals = false;
            this.txtPinNumeric.HiddenText = "";
            this.txtPinNumeric.IsDirty = false;
            this.txtPinNumeric.Location = new System.Drawing.Point(92, 10);
            this.txtPinNumeric.MaxValue = 2147483647D;
            this.txtPinNumeric.MinValue = 0D;
            this.txtPinNumeric.Name = "txtPinNumeric";
            this.txtPinNumeric.NumberOfDecimalDigits = 2;
            this.txtPinNumeric.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Integer;
            this.txtPinNumeric.PasswordChar = '*';
            this.txtPinNumeric.Required = false;
            this.txtPinNumeric.ShowCutCopyPasteContextMenu = false;
            this.txtPinNumeric.Size = new System.Drawing.Size(180, 19);
            this.txtPinNumeric.TabIndex = 0;
            this.txtPinNumeric.UnderlineYOffset = 0;
            this.txtPinNumeric.Visible = false;
            this.txtPinNumeric.TextChanged += new System.EventHandler(this.txtPIN_TextChanged);
            // 
            // lblMatch
            // 
            this.lblMatch.AssociatedLabel = null;
            this.lblMatch.AutoSize = true;
            this.lblMatch.ForeColor = System.Drawing.Color.Firebrick;
            this.lblMatch.IsDataLabel = false;
            this.lblMatch.Location = new System.Drawing.Point(13, 73);
            this.lblMatch.Name = "lblMatch";
            this.lblMatch.Required = false;
            this.lblMatch.Size = new System.Drawing.Size(0, 13);
            this.lblMatch.TabIndex = 6;
            // 
            // btnCancel
            // 
            this.btnCancel.AssociatedLabel = null;
            this.btnCancel.AssociatedMenuName = null;
            this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.RegularButton;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(197, 94);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Required = false;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.AssociatedLabel = null;
            this.btnOK.AssociatedMenuName = null;
            this.btnOK.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.RegularButton;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOK.Location = new System.Drawing.Point(116, 94);
            this.btnOK.Name = "btnOK";
            this.btnOK.Required = false;
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // txtConfirm
            // 
            this.txtConfirm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtConfirm.AssociatedLabel = null;
            this.txtConfirm.HiddenText = "";
            this.txtConfirm.IsDirty = false;
            this.txtConfirm.Location = new System.Drawing.Point(92, 43);
            this.txtConfirm.Name = "txtConfirm";
            this.txtConfirm.PasswordChar = '*';
            this.txtConfirm.Required = false;
            this.txtConfirm.ShowCutCopyPasteContextMenu = false;
            this.txtConfirm.Size = new System.Drawing.Size(180, 19);
            this.txtConfirm.TabIndex = 3;
            this.txtConfirm.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Password_Text;
            this.txtConfirm.UnderlineYOffset = 0;
            this.txtConfirm.TextChanged += new System.EventHandler(this.txtConfirm_TextChanged);
            // 
            // txtPIN
            // 
            this.txtPIN.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPIN.AssociatedLabel = null;
            this.txtPIN.HiddenText = "";
            this.txtPIN.IsDirty = false;
            this.txtPIN.Location = new System.Drawing.Point(92, 10);
            this.txtPIN.Name = "txtPIN";
            this.txtPIN.PasswordChar = '*';
            this.txtPIN.Required = false;
            this.txtPIN.ShowCutCopyPasteContextMenu = false;
            this.txtPIN.Size = new System.Drawing.Size(180, 19);
            this.txtPIN.TabIndex = 2;
            this.txtPIN.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Password_Text;
            this.txtPIN.UnderlineYOffset = 0;
            this.txtPIN.TextChanged += new System.EventHandler(this.txtPIN_TextChanged);
            // 
            // nLabel2
            // 
            this.nLabel2.AssociatedLabel = null;
            this.nLabel2.AutoSize = true;
            this.nLabel2.IsDataLabel = false;
            this.nLabel2.Location = new System.Drawing.Point(13, 46);
            this.nLabel2.Name = "nLabel2";
            this.nLabel2.Required = false;
            this.nLabel2.Size = new System.Drawing.Size(66, 13);
            this.nLabel2.TabIndex = 1;
            this.nLabel2.Text = "Confirm PIN:";
            // 
            // nLabel1
            // 
            this.nLabel1.AssociatedLabel = null;
            this.nLabel1.AutoSize = true;
            this.nLabel1.IsDataLabel = false;
            this.nLabel1.Location = new System.Drawing.Point(13, 13);
            this.nLabel1.Name = "nLabel1";
            this.nLabel1.Required = false;
            this.nLabel1.Size = new System.Drawing.Size(28, 13);
            this.nLabel1.TabIndex = 0;
            this.nLabel1.Text = "PIN:";
            // 
            // PinEntryForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(284, 122);
            this.Controls.Add(this.txtConfirmNumeric);
            this.Controls.Add(this.txtPinNumeric);
            this.Controls.Add(this.lblMatch);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtConfirm);
            this.Controls.Add(this.txtPIN);
            this.Controls.Add(this.nLabel2);
            this.Controls.Add(this.nLabel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "PinEntryForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PIN Entry Form";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

	}
}
