/*
 * Collects barcode-scanner keystrokes into a buffer and resolves the scanned text to a client or
 * user ID, depending on the scan type given to the constructor. Each keystroke goes to
 * BarcodeScanForm_KeyPress, which edits the CurrentDisplayID buffer. Control character 3 triggers
 * LookupClientOrUser, which stores the resolved ID. A positive ID sets LogicalButtonResult to OK
 * and closes the form. The Cancel button sets LogicalButtonResult to Cancel instead, so callers
 * read LogicalButtonResult and ID after the form closes rather than the form's DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Error = Tortara.Framework.Common.Error;
using CommonMethods = Tortara.Framework.Common.CommonMethods;

namespace Tortara.Framework.Forms
{
	/// <summary>
	/// Summary description for BarcodeScanForm.
	/// </summary>
	public class BarcodeScanForm : System.Windows.Forms.Form
	{
		// Constants
		private const string CLASS_NAME = "BarcodeScanForm";
		
		private long id;
		/// <summary>
		/// Outcome exposed to callers. It is set only by a successful lookup (OK) or the Cancel
		/// button (Cancel).
		/// </summary>
		private System.Windows.Forms.DialogResult logicalButtonResult;
		private Tortara.Framework.Controls.NLabel lblText;
		private Tortara.Framework.Controls.NButton btnClose;
		private Tortara.Framework.Controls.NLabel lblID;
		private BarCodeScanTypes barCodeScanType;
		/// <summary>
		/// Scan buffer. It starts as null, and C# concatenation treats null as empty, so the first
		/// appended character works even if no reset character came first.
		/// </summary>
		private string _currentDisplayID;
		private string _server;
		private System.ComponentModel.IContainer components = null;

		public System.Windows.Forms.DialogResult LogicalButtonResult
		{
			set { logicalButtonResult = value;}
			get { return logicalButtonResult;}
		}

		
		public long ID
		{
			set { id = value;}
			get { return id;}
		}

		public BarCodeScanTypes BarCodeScanType
		{
			set { barCodeScanType = value;}
			get { return barCodeScanType;}
		}

		public string CurrentDisplayID
		{
			set { _currentDisplayID = value;}
			get { return _currentDisplayID;}
		}

		public string Server
		{
			set { _server = value;}
			get { return _server;}
		}


		public BarcodeScanForm(string server, BarCodeScanTypes scanType)
		{
			InitializeComponent();
			this.Server = server;
			this.barCodeScanType = scanType;
		}

		private void BarcodeScanForm_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			string METHOD_NAME = "BarcodeScanForm_KeyPress";
			try
			{
				// Control character 2 empties the buffer, so characters left over from an earlier
				// scan are dropped.
				if (e.KeyChar == 2)
				{
					this.CurrentDisplayID = "";
					e.Handled = true;

				}
				else if (e.KeyChar == 3)
				{
					e.Handled = true;
					LookupClientOrUser();

				}
				else
				{
					// Any other character, including ones typed on a keyboard, is appended. Every
					// branch marks the key handled.
					this.CurrentDisplayID = this.CurrentDisplayID + e.KeyChar.ToString();
					e.Handled = true;
				}
			}
			catch(Tortara.Framework.ExceptionManagement.TortaraException Ex)
			{
				Ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(Ex);
			}
			catch(Microsoft.Data.SqlClient.SqlException Ex)
			{
				Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, Ex));
			}
			catch(System.Exception Ex)
			{
				Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, Ex));
			}
		}

		private void LookupClientOrUser()
		{
			string METHOD_NAME = "LookupClientOrUser";
			try
			{
				long temp = 0;
				// For scan types other than the two cases, temp stays 0 and the lookup is reported
				// as unrecognized.
				switch (this.barCodeScanType)
				{
					case BarCodeScanTypes.enuClient:
						temp = CommonMethods.GetActiveClientIdActual(this.Server, this.CurrentDisplayID,true);
						break;

					case BarCodeScanTypes.enuUser:
						temp = CommonMethods.GetUserIdActual(this.Server, this.CurrentDisplayID);
						break;
				}
				this.id = temp;

				// A zero or negative ID counts as a failure. The buffer is not cleared here, so a
				// retry relies on the next scan starting with character 2.
				if (this.id > 0) 
				{
					this.logicalButtonResult = DialogResult.OK;
					this.Close();
				}
				else
				{
					MessageBox.Show("Unable to recognize id. Please try again.", "");
				}
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException Ex)
			{
				Ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				// Exceptions are rethrown rather than shown. They reach the KeyPress handler's
				// catch, which pushes its own frame and displays them.
				throw Ex;
			}
			catch (Microsoft.Data.SqlClient.SqlException Ex)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, Ex);
			}
			catch (System.Exception Ex)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, Ex);
			}
		}


		private void btnClose_Click(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "btnClose_Click";

			try
			{
				this.logicalButtonResult = System.Windows.Forms.DialogResult.Cancel;

				this.Close();

			}
			catch(Tortara.Framework.ExceptionManagement.TortaraException Ex)
			{
				Ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(Ex);
			}
			catch(Microsoft.Data.SqlClient.SqlException Ex)
			{
				Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, Ex));
			}
			catch(System.Exception Ex)
			{
				Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, Ex));
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// KeyPreview is true, so the form's KeyPress sees scanner input even while the Cancel
		/// button has focus.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblID = new Tortara.Framework.Controls.NLabel();
			this.btnClose = new Tortara.Framework.Controls.NButton();
			this.lblText = new Tortara.Framework.Controls.NLabel();
			this.SuspendLayout();
			// 
			// lblID
			// 
			this.lblID.AssociatedLabel = null;
			this.lblID.AutoSize = true;
			this.lblID.IsDataLabel = false;
			this.lblID.Location = new System.Drawing.Point(192, 60);
			this.lblID.Name = "lblID";
			this.lblID.Required = false;
			this.lblID.Size = new System.Drawing.Size(0, 13);
			this.lblID.TabIndex = 2;
			// 
			// btnClose
			// 
			this.btnClose.AssociatedLabel = null;
			this.btnClose.AssociatedMenuName = null;
			this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Other;
			this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnClose.Location = new System.Drawing.Point(155, 55);
			this.btnClose.Name = "btnClose";
			this.btnClose.Required = false;
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "Cancel";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// lblText
			// 
			this.lblText.AssociatedLabel = null;
			this.lblText.AutoSize = true;
			this.lblText.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F);
			this.lblText.IsDataLabel = false;
			this.lblText.Location = new System.Drawing.Point(15, 9);
			this.lblText.Name = "lblText";
			this.lblText.Required = false;
			this.lblText.Size = new System.Drawing.Size(354, 29);
			this.lblText.TabIndex = 0;
			this.lblText.Text = "Please Scan Your ID Card Now.";
			// 
			// BarcodeScanForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(384, 84);
			this.Controls.Add(this.lblID);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.lblText);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.KeyPreview = true;
			this.Name = "BarcodeScanForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "BarcodeScanForm";
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.BarcodeScanForm_KeyPress);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

	}
}
