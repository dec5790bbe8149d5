/*
 * A small prompt that asks for one date and shows a caption, a label with the caller's text, a
 * calendar, and an OK button. Each constructor builds the controls and then calls InitForm.
 * InitForm sets the label and caption, can preload the date, and widens the form by the label's
 * width. OK accepts only a non-empty date: it stores the date in InputDateTime and closes.
 * Otherwise it shows a message and the form stays open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Tortara.Framework.Controls;
using Microsoft.Data.SqlClient;
using Tortara.Framework.ExceptionManagement;

namespace Tortara.Framework.Forms
{
	public class BaseDateSelectionForm:System.Windows.Forms.Form
	{
		private const string CLASS_NAME="BaseDateSelectionForm";

		private System.DateTime	_inputDateTime;

		/// <summary>
		/// Holds default(DateTime) until OK accepts a date, so callers should read it only after a
		/// successful OK.
		/// </summary>
		public System.DateTime InputDateTime
		{
			get
			{
				return _inputDateTime;
			}

			set
			{
				_inputDateTime = value;
			}
		}

		public BaseDateSelectionForm(string sNameOfInput, string sCaption, System.DateTime dteDateToSet)
		{
			InitializeComponent();
			InitForm(sNameOfInput, sCaption, dteDateToSet);
		}

		/// <summary>
		/// Without a date argument, the calendar keeps the value assigned in InitializeComponent.
		/// </summary>
		public BaseDateSelectionForm(string sNameOfInput, string sCaption)
		{
			InitializeComponent();
			InitForm(sNameOfInput, sCaption);
		}

		// Helper for initializing form
		public void InitForm(string sNameOfInput, string sCaption, System.DateTime dteDateToSet)
		{
			string methodName = "InitForm()";

			try
			{
				// The label is AutoSize, so it resizes to this text before the width is added
				// below. A label that becomes 150 pixels wide makes the form 150 pixels wider.
				lblDisplayText.Text		= sNameOfInput;
				dteCalendar.BindableValue	= dteDateToSet;
				this.Text			= sCaption;

				// Re-adjust the width to accommodate the label width
				this.Width	+= lblDisplayText.Width;

				// Focus goes to the calendar so the user can type the date straight away.
				dteCalendar.Focus();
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

		public void InitForm(string sNameOfInput, string sCaption)
		{
			string methodName = "InitForm()";

			try
			{
				lblDisplayText.Text		= sNameOfInput;
				this.Text			= sCaption;

				// Re-adjust the width to accommodate the label width
				this.Width	+= lblDisplayText.Width;

				dteCalendar.Focus();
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

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			string methodName = "btnOK_Click()";

			try
			{
				// The calendar is Nullable, so it can be cleared; an empty value must not reach
				// Convert.ToDateTime.
				if(!dteCalendar.IsNullDate)
				{
					InputDateTime	= System.Convert.ToDateTime(dteCalendar.BindableValue);	
					// No DialogResult is set here; the caller gets the chosen date from
					// InputDateTime.
					Close();
				}
				else
				{
					MessageBox.Show("Please select a date first.",
						"Select A Date",
						MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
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
		/// Disposes the components container only when it exists, then lets the base form release
		/// its controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.lblDisplayText = new Tortara.Framework.Controls.NLabel();
			this.dteCalendar = new Tortara.Framework.Controls.NJanusCalendar();
			this.btnOK = new Tortara.Framework.Controls.NButton();
			this.SuspendLayout();
			// 
			// lblDisplayText
			// 
			this.lblDisplayText.AssociatedLabel = null;
			this.lblDisplayText.AutoSize = true;
			this.lblDisplayText.Location = new System.Drawing.Point(12, 9);
			this.lblDisplayText.Name = "lblDisplayText";
			this.lblDisplayText.Required = false;
			this.lblDisplayText.Size = new System.Drawing.Size(0, 13);
			this.lblDisplayText.TabIndex = 0;
			// 
			// dteCalendar
			// 
			this.dteCalendar.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.dteCalendar.AssociatedLabel = null;
			this.dteCalendar.BindableValue = new System.DateTime(2006, 10, 28, 0, 0, 0, 0);
			this.dteCalendar.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
			this.dteCalendar.DropDownCalendar.Name = "";
			this.dteCalendar.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
			this.dteCalendar.DropDownCalendar.TabIndex = 0;
			this.dteCalendar.EditStyle = Janus.Windows.CalendarCombo.EditStyle.NoDropDown;
			this.dteCalendar.IsDirty = false;
			this.dteCalendar.Location = new System.Drawing.Point(18, 4);
			this.dteCalendar.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
			this.dteCalendar.Name = "dteCalendar";
			this.dteCalendar.Nullable = true;
			this.dteCalendar.Required = false;
			this.dteCalendar.Size = new System.Drawing.Size(84, 20);
			this.dteCalendar.TabIndex = 1;
			this.dteCalendar.Value = new System.DateTime(2006, 10, 28, 0, 0, 0, 0);
			// 
			// btnOK
			// 
			this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.btnOK.AssociatedLabel = null;
			this.btnOK.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.StandardButton;
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOK.Location = new System.Drawing.Point(186, 4);
			this.btnOK.Name = "btnOK";
			this.btnOK.Required = false;
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// BaseDateSelectionForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(273, 35);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.dteCalendar);
			this.Controls.Add(this.lblDisplayText);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = CLASS_NAME;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = CLASS_NAME;
			this.ControlBox = false;
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private System.ComponentModel.IContainer components;
		private Tortara.Framework.Controls.NLabel lblDisplayText;
		private Tortara.Framework.Controls.NJanusCalendar dteCalendar;
		private Tortara.Framework.Controls.NButton btnOK;
	}
}
