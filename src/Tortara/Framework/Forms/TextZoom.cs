using System;
using System.Drawing;
using System.Windows.Forms;
using Tortara.Framework.ExceptionManagement;

namespace Tortara.Framework.Forms
{
	/// <summary>
	/// Shows a long text in its own window, read only with a Close button, or, with a prompt,
	/// as a note to write with OK and Cancel (the text written is NoteText).
	/// </summary>
	public class TextZoom : System.Windows.Forms.Form
	{
		private const string CLASS_NAME = "TextZoom";

		private Label lblPrompt;
		private TextBox txtText;
		private Button btnOk;
		private Button btnCancel;

		public string NoteText { get; private set; } = string.Empty;

		public TextZoom()
		{
			InitializeComponent();
		}

		public DialogResult Display(string text, string caption)
		{
			return Display(text, caption, null, false);
		}

		public DialogResult Display(string text, string caption, int width, int height)
		{
			this.Size = new Size(width, height);
			return Display(text, caption, null, false);
		}

		/// <summary>
		/// With editable the text can be changed and OK keeps it in NoteText; otherwise only Close
		/// is offered. The prompt, when given, shows above the text.
		/// </summary>
		public DialogResult Display(string text, string caption, string prompt, bool editable)
		{
			string methodName = "Display";
			try
			{
				this.Text = caption;
				this.txtText.Text = text ?? string.Empty;
				this.txtText.ReadOnly = !editable;
				this.txtText.SelectionStart = 0;
				this.lblPrompt.Text = prompt ?? string.Empty;
				this.lblPrompt.Visible = !string.IsNullOrEmpty(prompt);
				this.btnCancel.Visible = editable;
				this.btnOk.Text = editable ? "OK" : "Close";

				DialogResult result = this.ShowDialog();
				if (editable && result == DialogResult.OK)
					NoteText = this.txtText.Text.Trim();
				return result;
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, methodName);
				throw ne;
			}
			catch (Exception e)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, methodName, e);
			}
		}

		private void InitializeComponent()
		{
			this.lblPrompt = new Label();
			this.txtText = new TextBox();
			this.btnOk = new Button();
			this.btnCancel = new Button();
			FlowLayoutPanel buttons = new FlowLayoutPanel();
			this.SuspendLayout();
			// 
			// lblPrompt
			// 
			this.lblPrompt.Dock = DockStyle.Top;
			this.lblPrompt.Height = 24;
			this.lblPrompt.Name = "lblPrompt";
			// 
			// txtText
			// 
			this.txtText.Dock = DockStyle.Fill;
			this.txtText.Multiline = true;
			this.txtText.ScrollBars = ScrollBars.Both;
			this.txtText.WordWrap = true;
			this.txtText.Name = "txtText";
			// 
			// buttons
			// 
			buttons.Dock = DockStyle.Bottom;
			buttons.FlowDirection = FlowDirection.RightToLeft;
			buttons.Height = 36;
			buttons.Controls.Add(this.btnCancel);
			buttons.Controls.Add(this.btnOk);
			// 
			// btnOk
			// 
			this.btnOk.DialogResult = DialogResult.OK;
			this.btnOk.Name = "btnOk";
			this.btnOk.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Text = "Cancel";
			// 
			// TextZoom
			// 
			this.AcceptButton = this.btnOk;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(500, 400);
			this.Controls.Add(this.txtText);
			this.Controls.Add(this.lblPrompt);
			this.Controls.Add(buttons);
			this.MinimizeBox = false;
			this.Name = "TextZoom";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
	}
}
