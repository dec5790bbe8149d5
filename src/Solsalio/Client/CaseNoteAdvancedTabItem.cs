/*
 * Builds a tab page holding one multiline, vertically scrolling note box, which is public so
 * callers can read or fill its text.
 */
using System.Windows.Forms;
using Tortara.Framework.Controls;

namespace Solsalio.Client {
	public class CaseNoteAdvancedTabItem: TabPage {
		public NSimpleTextBox txtNote1 = new NSimpleTextBox();
		public CaseNoteAdvancedTabItem(string pageName) {
			// Without a right anchor the box stretches vertically as the page resizes but keeps
			// its 725-pixel width.
			txtNote1.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left);
			txtNote1.AssociatedLabel = null;
			txtNote1.HiddenText = string.Empty;
			txtNote1.IsDirty = false;
			txtNote1.Location = new System.Drawing.Point(6, 6);
			txtNote1.Multiline = true;
			txtNote1.Name = "txtNote1";
			txtNote1.Required = false;
			txtNote1.ShowCutCopyPasteContextMenu = false;
			txtNote1.Size = new System.Drawing.Size(725, 65);
			txtNote1.TabIndex = 1;
			txtNote1.TextBoxType = NSimpleTextBox.Type.ALPHANUMERIC;
			txtNote1.UnderlineYOffset = 0;
			txtNote1.HideSelection = false;
			// Enter inserts a line break in the note rather than triggering the form's accept
			// button.
			txtNote1.AcceptsReturn = true;
			txtNote1.ScrollBars = ScrollBars.Vertical;
			Text = pageName;
			Location = new System.Drawing.Point(4, 22);
			Name = "pageName";
			Padding = new System.Windows.Forms.Padding(3);
			Size = new System.Drawing.Size(737, 111);
			TabIndex = 0;
			UseVisualStyleBackColor = true;
			Controls.Add(txtNote1);
		}
	}
}
