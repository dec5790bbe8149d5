// Stand-in for Keyoti's RapidSpell library, written from the project's callers (the framework's
// TextBoxBase, Tortara.Framework.Controls, derives from AYTTextBox; BaseNewEmailForm, Tortara.Framework.Forms, uses AYTRichTextBox): the
// text boxes the as-you-type checker works in. A box attached to a RapidSpellAsYouType underlines
// its misspelt words and offers suggestions, Ignore All and Add on a right click on one.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Keyoti.RapidSpell
{
    /// <summary>A text box the as-you-type checker can check.</summary>
    public interface IAYTTextBox
    {
    }

    public class AYTTextBox : TextBox, IAYTTextBox
    {
        internal readonly AytBox ayt;

        public AYTTextBox()
        {
            ayt = new AytBox(this);
        }

        /// <summary>True: a right click (off a misspelt word) shows a Cut/Copy/Paste menu.</summary>
        [DefaultValue(false)]
        public bool ShowCutCopyPasteContextMenu
        {
            get { return ayt.ShowCutCopyPaste; }
            set { ayt.ShowCutCopyPaste = value; }
        }

        /// <summary>Pixels the underline of misspelt words is moved down by.</summary>
        public long UnderlineYOffset
        {
            get { return ayt.UnderlineYOffset; }
            set { ayt.UnderlineYOffset = value; }
        }

        protected override void WndProc(ref Message m)
        {
            if (ayt.BeforeMessage(ref m))
                return;
            base.WndProc(ref m);
            ayt.AfterMessage(ref m);
        }
    }

    public class AYTRichTextBox : RichTextBox, IAYTTextBox
    {
        internal readonly AytBox ayt;

        public AYTRichTextBox()
        {
            ayt = new AytBox(this);
        }

        [DefaultValue(false)]
        public bool ShowCutCopyPasteContextMenu
        {
            get { return ayt.ShowCutCopyPaste; }
            set { ayt.ShowCutCopyPaste = value; }
        }

        public long UnderlineYOffset
        {
            get { return ayt.UnderlineYOffset; }
            set { ayt.UnderlineYOffset = value; }
        }

        /// <summary>Kept; corrections always replace the word through the selection, which the
        /// box can undo.</summary>
        public bool UseUndoCompatibleTextAccess { get; set; }

        protected override void WndProc(ref Message m)
        {
            if (ayt.BeforeMessage(ref m))
                return;
            base.WndProc(ref m);
            ayt.AfterMessage(ref m);
        }
    }

    /// <summary>What both boxes share: the checker attached, the misspelt words found, their
    /// underlines and the right-click menus.</summary>
    internal class AytBox
    {
        private const int WM_PAINT = 0x000F;
        private const int WM_HSCROLL = 0x0114;
        private const int WM_VSCROLL = 0x0115;
        private const int WM_MOUSEWHEEL = 0x020A;
        private const int WM_CONTEXTMENU = 0x007B;

        internal readonly TextBoxBase Box;
        internal RapidSpellAsYouType Owner;
        internal List<SpellError> Errors = new List<SpellError>();
        internal bool ShowCutCopyPaste;
        internal long UnderlineYOffset;

        internal AytBox(TextBoxBase box)
        {
            Box = box;
        }

        /// <summary>Handles a message before the box does; true when it is done with.</summary>
        internal bool BeforeMessage(ref Message m)
        {
            if (m.Msg != WM_CONTEXTMENU)
                return false;
            int lParam = unchecked((int)(long)m.LParam);
            Point screen = new Point((short)(lParam & 0xFFFF), (short)((lParam >> 16) & 0xFFFF));
            Point client = screen.X == -1 && screen.Y == -1
                ? Box.GetPositionFromCharIndex(Math.Max(Box.SelectionStart, 0))
                : Box.PointToClient(screen);
            SpellError error = ErrorAt(client);
            if (error != null && Owner != null && Owner.ShowSuggestionsContextMenu
                && (Box.SelectionLength == 0 || Owner.ShowSuggestionsWhenTextIsSelected))
            {
                SuggestionsMenu(error).Show(Box, client);
                return true;
            }
            if (ShowCutCopyPaste)
            {
                CutCopyPasteMenu().Show(Box, client);
                return true;
            }
            return false;
        }

        internal void AfterMessage(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_PAINT:
                    DrawUnderlines();
                    break;
                case WM_HSCROLL:
                case WM_VSCROLL:
                case WM_MOUSEWHEEL:
                    Box.Invalidate();
                    break;
            }
        }

        private SpellError ErrorAt(Point client)
        {
            if (Errors.Count == 0 || Box.TextLength == 0)
                return null;
            int index = Box.GetCharIndexFromPosition(client);
            return Errors.Find(e => index >= e.Start && index < e.Start + e.Length);
        }

        private void DrawUnderlines()
        {
            if (Errors.Count == 0 || Owner == null || !Box.IsHandleCreated)
                return;
            using (Graphics g = Box.CreateGraphics())
            using (Pen pen = new Pen(Owner.UnderlineColor))
            {
                if (Owner.UnderlineStyle == UnderlineStyle.Dash)
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                int lineHeight = Box.Font.Height;
                foreach (SpellError error in Errors)
                {
                    if (error.Start + error.Length > Box.TextLength)
                        continue;
                    Point start = Box.GetPositionFromCharIndex(error.Start);
                    if (start.Y < -lineHeight || start.Y > Box.ClientSize.Height)
                        continue;
                    int width = TextRenderer.MeasureText(g, error.Word, Box.Font, Size.Empty, TextFormatFlags.NoPadding).Width;
                    int y = start.Y + lineHeight - 1 + (int)UnderlineYOffset;
                    if (Owner.UnderlineStyle == UnderlineStyle.Squiggle)
                    {
                        List<Point> points = new List<Point>();
                        for (int x = 0; x <= width; x += 2)
                            points.Add(new Point(start.X + x, y + ((x / 2) % 2 == 0 ? 0 : -2)));
                        if (points.Count > 1)
                            g.DrawLines(pen, points.ToArray());
                    }
                    else
                    {
                        g.DrawLine(pen, start.X, y, start.X + width, y);
                    }
                }
            }
        }

        private ContextMenuStrip SuggestionsMenu(SpellError error)
        {
            ContextMenuStrip menu = new ContextMenuStrip();
            List<string> suggestions = Owner.Checker.Suggest(error.Word, Owner.Settings);
            foreach (string suggestion in suggestions)
            {
                string replacement = suggestion;
                menu.Items.Add(suggestion, null, (s, e) => Replace(error, replacement));
            }
            if (suggestions.Count == 0)
                menu.Items.Add("(no suggestions)").Enabled = false;
            menu.Items.Add(new ToolStripSeparator());
            menu.Items.Add(Owner.IgnoreAllMenuText, null, (s, e) =>
            {
                Owner.Checker.IgnoreAll(error.Word);
                Owner.Recheck(this);
            });
            if (Owner.ShowAddMenuOption)
                menu.Items.Add(Owner.AddMenuText, null, (s, e) =>
                {
                    Owner.Checker.AddWord(error.Word);
                    Owner.Recheck(this);
                });
            menu.Closed += (s, e) => Box.BeginInvoke(new MethodInvoker(menu.Dispose));
            return menu;
        }

        private ContextMenuStrip CutCopyPasteMenu()
        {
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Items.Add("Cut", null, (s, e) => Box.Cut()).Enabled = Box.SelectionLength > 0 && !Box.ReadOnly;
            menu.Items.Add("Copy", null, (s, e) => Box.Copy()).Enabled = Box.SelectionLength > 0;
            menu.Items.Add("Paste", null, (s, e) => Box.Paste()).Enabled = !Box.ReadOnly && Clipboard.ContainsText();
            menu.Closed += (s, e) => Box.BeginInvoke(new MethodInvoker(menu.Dispose));
            return menu;
        }

        /// <summary>Puts replacement in place of the misspelt word, through the selection.</summary>
        internal void Replace(SpellError error, string replacement)
        {
            if (error.Start + error.Length > Box.TextLength || Box.Text.Substring(error.Start, error.Length) != error.Word)
                return;
            Box.Select(error.Start, error.Length);
            Box.SelectedText = replacement;
        }
    }
}
