/*
 * Builds a resizable modal error window in code, with the message on top, a row of buttons at the
 * bottom and a monospaced read-only detail box filling the rest. Display fills in the title,
 * message and detail text, keeps the full text for Copy, sets whether the details show and then
 * blocks in ShowDialog. The Details button toggles the detail box, and ShowDetails grows or
 * shrinks the window to match.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Tortara.Framework.ExceptionManagement.Forms
{
	/// <summary>
	/// The detailed fault window of Error.Show: the message on top, and below it the source, type,
	/// SQL fields and call stack of the TortaraException. "Copy" puts the full text (exception and
	/// remote stack trace) on the clipboard for support.
	/// </summary>
	public class ErrorDisplay : Form
	{
		private Label lblMessage;
		private TextBox txtDetails;
		private Button btnOK;
		private Button btnDetails;
		private Button btnCopy;
		/// <summary>
		/// This is the text Copy puts on the clipboard; when it is empty, Copy uses the message
		/// instead.
		/// </summary>
		private string fullText = "";

		public ErrorDisplay()
		{
			lblMessage = new Label { Dock = DockStyle.Top, Height = 60, Padding = new Padding(8), AutoEllipsis = true };
			txtDetails = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Font = new Font(FontFamily.GenericMonospace, 8.25f) };
			btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Anchor = AnchorStyles.Right | AnchorStyles.Top };
			btnDetails = new Button { Text = "Details", Anchor = AnchorStyles.Left | AnchorStyles.Top };
			btnCopy = new Button { Text = "Copy", Anchor = AnchorStyles.Left | AnchorStyles.Top };
			btnDetails.Click += (s, e) => ShowDetails(!txtDetails.Visible);
			btnCopy.Click += (s, e) => Clipboard.SetText(fullText.Length > 0 ? fullText : lblMessage.Text);

			// A RightToLeft flow puts the first control added on the right, so OK sits rightmost,
			// then Copy, then Details.
			FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
			buttons.Controls.AddRange(new Control[] { btnOK, btnCopy, btnDetails });

			// Docking runs from the last control added to the first, so the label takes the top
			// and the buttons the bottom before the detail box fills what remains; adding them in
			// another order changes the layout.
			Controls.Add(txtDetails);
			Controls.Add(buttons);
			Controls.Add(lblMessage);

			AcceptButton = btnOK;
			FormBorderStyle = FormBorderStyle.Sizable;
			StartPosition = FormStartPosition.CenterScreen;
			MinimizeBox = false;
			MaximizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(560, 140);
		}

		/// <summary>
		/// Fills the window and shows it modally. showDetails opens it with the detail text visible.
		/// </summary>
		public void Display(string title, string message, string source, string type, string storedProcedure,
			int sqlErrorNumber, int sqlErrorSeverity, int sqlErrorState, int sqlErrorLineNumber,
			string callStack, bool showDetails, string fullText)
		{
			Text = title;
			lblMessage.Text = message;
			this.fullText = fullText ?? "";

			StringBuilder details = new StringBuilder();
			details.AppendLine("Error Source: \t" + source);
			details.AppendLine("Exception Type: \t" + type);
			// The SQL lines appear only when a stored procedure is named.
			if (!string.IsNullOrEmpty(storedProcedure))
			{
				details.AppendLine("Stored Procedure: \t" + storedProcedure);
				details.AppendLine("SQL Error Number: \t" + sqlErrorNumber);
				details.AppendLine("SQL Error Severity: \t" + sqlErrorSeverity);
				details.AppendLine("SQL Error State: \t" + sqlErrorState);
				details.AppendLine("SQL Line Number: \t" + sqlErrorLineNumber);
			}
			details.Append("Call Stack:" + callStack);
			txtDetails.Text = details.ToString();

			ShowDetails(showDetails);
			ShowDialog();
		}

		private void ShowDetails(bool show)
		{
			txtDetails.Visible = show;
			// Only the height changes (380 with details, 140 without), so a width the user dragged
			// is kept.
			ClientSize = new Size(ClientSize.Width, show ? 380 : 140);
		}
	}
}
