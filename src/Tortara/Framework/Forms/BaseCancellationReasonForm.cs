/*
 * A dialog that asks for a cancellation reason and optional comments. The reason combo is filled
 * from the cancellation_reasons_t table. The constructor builds the controls, sets the caption and
 * the comments prompt, and loads the combo. Save validates the input, stores the selected reason
 * id in ReasonId, inserts any typed comments through a remote stored procedure, keeps the returned
 * id in CommentsId, and closes with OK. Cancel closes with DialogResult.Cancel without setting
 * either id. Errors are wrapped in TortaraException or tagged with this class and method; Save
 * displays them instead of rethrowing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

using Microsoft.Data.SqlClient;

using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;


namespace Tortara.Framework.Forms
{
	public class BaseCancellationReasonForm : System.Windows.Forms.Form
	{
		private static string CLASS_NAME = "BaseCancellationReasonForm";
		private System.ComponentModel.IContainer components;
		private Tortara.Framework.Controls.NLabel lblRequired;
		private Tortara.Framework.Controls.NLabel nLabel1;
		private Tortara.Framework.Controls.NButton btnSave;
		private Tortara.Framework.Controls.NButton btnCancel;
		private Tortara.Framework.Controls.NLabel lblAdditionalComments;
		private Tortara.Framework.Controls.NSimpleTextBox txtAdditionalComments;
		private Tortara.Framework.Controls.NStandardCombo cboReason;
		private Tortara.Framework.Controls.NLabel lblReason;

		private System.Nullable<int> reasonId;
		private System.Nullable<int> commentsId;
		private bool commentsRequired;
		private int currentPatientId;
		private int userId;

		/// <summary>
		/// Stays null until Save passes validation, then holds the id value of the selected combo
		/// item.
		/// </summary>
		public System.Nullable<int> ReasonId { get => reasonId; set => reasonId = value; }
		/// <summary>
		/// Stays null when the comments box is empty on Save, because nothing is inserted then.
		/// </summary>
		public System.Nullable<int> CommentsId { get => commentsId; set => commentsId = value; }

		public BaseCancellationReasonForm(string server, string sCaption, string sNameOfObject, int CurrentPatientID, int UserID)
		{
			string methodName = "BaseCancellationReasonForm";

			try
			{
				InitializeComponent();
				// Must follow InitializeComponent, since InitForm writes to the controls it
				// creates and fills the combo.
				InitForm(server, sCaption, sNameOfObject);

				// Hidden at start; Validate shows it again when a required value is missing.
				lblRequired.Visible = false;

				currentPatientId = CurrentPatientID;
				userId = UserID;
			}
			catch (TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME, methodName);
				throw nex;
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, methodName, ex);
			}
		}

		public void InitForm(string server, string sCaption, string sNameOfObject)
		{
			string methodName = "InitForm";

			try
			{
				this.Text = sCaption;

				// The caller's object name is embedded in the prompt, so passing "order" shows
				// "Any additional comments for cancelling this order:".
				lblAdditionalComments.Text = "Any additional comments for cancelling this " + sNameOfObject + ":";

				LoadListsAndCombos(server);

				lblReason.Focus();
			}
			catch (TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME, methodName);
				throw nex;
			}
			catch (SqlException sqlEx)
			{
				throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, methodName, ex);
			}
		}

		private void LoadListsAndCombos(string server) { 
			string methodName = "LoadListsAndCombos";
			try {
				// Binds the id column as each item's value and description as its display text;
				// btnSave_Click later casts that value to int.
				CommonMethods.FillBoundCombo(server, "id", "description", "cancellation_reasons_t", cboReason, null, false, false);
			}
			catch (TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME, methodName);
				throw nex;
			}
			catch (SqlException sqlEx)
			{
				throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, methodName, ex);
			}
		}

		/// <summary>
		/// Clears the flag and label colours first so an earlier failed attempt leaves no stale
		/// highlight. Both checks always run, so a missing reason and missing comments are marked
		/// together before false is returned.
		/// </summary>
		private bool Validate()
		{
			string methodName = "Validate";

			try
			{
				bool bResult = true;

				lblRequired.Visible = false;
				lblReason.ForeColor = Color.Empty;
				lblAdditionalComments.ForeColor = Color.Empty;

				// Validate the combo box.  Must have an item being display selected.

				if (cboReason.SelectedIndex < 0)
				{
					// Must have an item selection

					lblRequired.Visible = true;
					lblReason.ForeColor = Color.Firebrick;
					bResult = false;
				}

				if (commentsRequired && txtAdditionalComments.Text.Length <= 0)
				{
					// Must have some comments

					lblRequired.Visible = true;
					lblAdditionalComments.ForeColor = Color.Firebrick;
					bResult = false;
				}

				return bResult;
			}
			catch (TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME, methodName);
				throw nex;
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, methodName, ex);
			}
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			string methodName = "btnSave_Click";

			try
			{
				if (Validate())
				{
					// The cast relies on Validate having ensured a selection, so SelectedValue
					// carries an id from the bound column.
					ReasonId = (int)cboReason.SelectedValue;

					// The insert runs on a pool thread, and .Result blocks this handler until it
					// returns. The @comment_id output parameter is then converted to int.
					if (txtAdditionalComments.Text.Length > 0)
					{
						// Save the comments
						int commentId =
		System.Convert.ToInt32(
			Task.Run<NetSqlParameterCollection>(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("common_insert_comment_p", 13, currentPatientId, txtAdditionalComments.Text, userId, DateTime.Now, 0, userId))
				.Result["@comment_id"].Value);
						CommentsId = commentId;
					}
					// Setting OK before closing lets a ShowDialog caller tell a save from a cancel
					// and then read ReasonId and CommentsId.
					DialogResult = DialogResult.OK;
					Close();
				}
			}
			catch (TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME, methodName);
				// Errors are shown rather than rethrown, so a failed insert leaves the dialog open
				// for another try.
				Common.Error.Show(nex);
			}
			catch (Exception ex)
			{
				Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			string methodName = "btnCancel_Click";

			try
			{
				DialogResult = DialogResult.Cancel;
				this.Close();
			}
			catch (TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME, methodName);
				throw nex;
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, methodName, ex);
			}
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.lblRequired = new Tortara.Framework.Controls.NLabel();
			this.nLabel1 = new Tortara.Framework.Controls.NLabel();
			this.btnSave = new Tortara.Framework.Controls.NButton();
			this.btnCancel = new Tortara.Framework.Controls.NButton();
			this.lblAdditionalComments = new Tortara.Framework.Controls.NLabel();
			this.txtAdditionalComments = new Tortara.Framework.Controls.NSimpleTextBox();
			this.cboReason = new Tortara.Framework.Controls.NStandardCombo();
			this.lblReason = new Tortara.Framework.Controls.NLabel();
			this.SuspendLayout();
			// 
			// lblRequired
			// 
			this.lblRequired.AssociatedLabel = null;
			this.lblRequired.AutoSize = true;
			this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
			this.lblRequired.IsDataLabel = false;
			this.lblRequired.Location = new System.Drawing.Point(15, 163);
			this.lblRequired.Name = "lblRequired";
			this.lblRequired.Required = false;
			this.lblRequired.Size = new System.Drawing.Size(80, 13);
			this.lblRequired.TabIndex = 11;
			this.lblRequired.Text = "Required Fields";
			// 
			// nLabel1
			// 
			this.nLabel1.AssociatedLabel = null;
			this.nLabel1.AutoSize = true;
			this.nLabel1.IsDataLabel = false;
			this.nLabel1.Location = new System.Drawing.Point(12, 7);
			this.nLabel1.Name = "nLabel1";
			this.nLabel1.Required = false;
			this.nLabel1.Size = new System.Drawing.Size(103, 13);
			this.nLabel1.TabIndex = 10;
			this.nLabel1.Text = "Confirm Cancellation";
			// 
			// btnSave
			// 
			this.btnSave.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.btnSave.AssociatedLabel = null;
			this.btnSave.AssociatedMenuName = null;
			this.btnSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.StandardButton;
			this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnSave.Location = new System.Drawing.Point(151, 163);
			this.btnSave.Name = "btnSave";
			this.btnSave.Required = false;
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnSave.TabIndex = 9;
			this.btnSave.Text = "Save";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.btnCancel.AssociatedLabel = null;
			this.btnCancel.AssociatedMenuName = null;
			this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.StandardButton;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(232, 163);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Required = false;
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 8;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// lblAdditionalComments
			// 
			this.lblAdditionalComments.AssociatedLabel = null;
			this.lblAdditionalComments.IsDataLabel = false;
			this.lblAdditionalComments.Location = new System.Drawing.Point(12, 51);
			this.lblAdditionalComments.Name = "lblAdditionalComments";
			this.lblAdditionalComments.Required = false;
			this.lblAdditionalComments.Size = new System.Drawing.Size(292, 19);
			this.lblAdditionalComments.TabIndex = 7;
			this.lblAdditionalComments.Text = "Additional Comments:";
			// 
			// txtAdditionalComments
			// 
			this.txtAdditionalComments.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.txtAdditionalComments.AssociatedLabel = null;
			this.txtAdditionalComments.HiddenText = "";
			this.txtAdditionalComments.IsDirty = false;
			this.txtAdditionalComments.Location = new System.Drawing.Point(12, 72);
			this.txtAdditionalComments.Multiline = true;
			this.txtAdditionalComments.Name = "txtAdditionalComments";
			this.txtAdditionalComments.Required = false;
			this.txtAdditionalComments.ShowCutCopyPasteContextMenu = false;
			this.txtAdditionalComments.Size = new System.Drawing.Size(295, 85);
			this.txtAdditionalComments.TabIndex = 6;
			this.txtAdditionalComments.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Description;
			this.txtAdditionalComments.UnderlineYOffset = 0;
			// 
			// cboReason
			// 
			this.cboReason.AssociatedLabel = null;
			this.cboReason.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboReason.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboReason.FormattingEnabled = true;
			this.cboReason.IsDirty = false;
			this.cboReason.Location = new System.Drawing.Point(102, 26);
			this.cboReason.Name = "cboReason";
			this.cboReason.Required = false;
			this.cboReason.Size = new System.Drawing.Size(205, 21);
			this.cboReason.TabIndex = 12;
			// 
			// lblReason
			// 
			this.lblReason.AssociatedLabel = null;
			this.lblReason.AutoSize = true;
			this.lblReason.IsDataLabel = false;
			this.lblReason.Location = new System.Drawing.Point(12, 29);
			this.lblReason.Name = "lblReason";
			this.lblReason.Required = false;
			this.lblReason.Size = new System.Drawing.Size(84, 13);
			this.lblReason.TabIndex = 13;
			this.lblReason.Text = "Default Reason:";
			// 
			// BaseCancellationReasonForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(316, 195);
			this.Controls.Add(this.lblReason);
			this.Controls.Add(this.cboReason);
			this.Controls.Add(this.lblRequired);
			this.Controls.Add(this.nLabel1);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.lblAdditionalComments);
			this.Controls.Add(this.txtAdditionalComments);
			this.Name = "BaseCancellationReasonForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "BaseCancellationReasonForm";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
