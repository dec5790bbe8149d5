/*
 * Builds one tab page for entering a case note: a multiline text box above a "Required" check box,
 * with the tab caption taken from the constructor argument. All setup happens in the constructor,
 * and both controls are public fields, so owning code can read or set the note text and the flag
 * directly on each page instance.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Tortara.Framework.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Common;
using Tortara.Framework.WebAPI.Core.Shared;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using System.Diagnostics.CodeAnalysis;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.WebAPI.Authentication.Shared;
using System.Runtime.CompilerServices;
using static Solsalio.Client.CaseNoteTemplates;
using System.Drawing.Drawing2D;
using Solsalio.Integration;

namespace Solsalio.Client
{
    /// <summary>
    /// A TabPage subclass, so instances can be added straight to a tab control's page collection.
    /// </summary>
    public class CaseNoteTabItem : TabPage
    {
        /// <summary>
        /// Created with the page, so it is never null once the constructor has run.
        /// </summary>
        public NSimpleTextBox txtNote1 = new NSimpleTextBox();
        public NCheckBox chkRequired = new NCheckBox();

        /// <summary>
        /// pageName is used only as the visible tab caption.
        /// </summary>
        public CaseNoteTabItem(string pageName)
        {
            //
            // txtNote1
            //
            this.txtNote1.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtNote1.AssociatedLabel = null;
            this.txtNote1.HiddenText = "";
            this.txtNote1.IsDirty = false;
            // Layout fits the 737x67 page: the text box spans x 6 to 731 and y 6 to 39, and the
            // check box starts at y 45, leaving a 6-pixel gap.
            this.txtNote1.Location = new System.Drawing.Point(6, 6);
            this.txtNote1.Multiline = true;
            this.txtNote1.Name = "txtNote1";
            this.txtNote1.Required = false;
            this.txtNote1.ShowCutCopyPasteContextMenu = false;
            this.txtNote1.Size = new System.Drawing.Size(725, 33);
            this.txtNote1.TabIndex = 1;
            this.txtNote1.TextBoxType = NSimpleTextBox.Type.Text;
            this.txtNote1.UnderlineYOffset = 0;
            // Keeps the selected text highlighted after focus moves to another control.
            this.txtNote1.HideSelection = false;
            // With Multiline set, Enter inserts a line break instead of activating the form's
            // default button, and the vertical scroll bar lets longer notes scroll inside the
            // 33-pixel height.
            this.txtNote1.AcceptsReturn = true;
            this.txtNote1.ScrollBars = ScrollBars.Vertical;
            //
            // chkRequired
            //
            this.chkRequired.AssociatedLabel = null;
            this.chkRequired.AutoSize = true;
            this.chkRequired.IsDirty = false;
            this.chkRequired.Location = new System.Drawing.Point(6, 45);
            this.chkRequired.Name = "chkRequired";
            this.chkRequired.Required = false;
            this.chkRequired.Size = new System.Drawing.Size(69, 17);
            this.chkRequired.TabIndex = 68;
            this.chkRequired.Text = "Required";

            // 
            // CaseNoteTabItem
            //
            this.Text = pageName;
            this.Location = new System.Drawing.Point(4, 22);
            this.Name = "pageName";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(737, 67);
            this.TabIndex = 0;
            this.UseVisualStyleBackColor = true;
            // Controls are added only after their properties are set, so each one joins the page
            // fully configured.
            this.Controls.Add(this.txtNote1);
            this.Controls.Add(this.chkRequired);
        }
    }
}
