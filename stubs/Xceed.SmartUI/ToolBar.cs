// Stand-in for the Xceed.SmartUI library (no registry serves it), written from the project's
// callers: the tool bar and its tools (buttons with an image and text, separators, and combo box
// tools that drop down their items to pick one).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Xceed.SmartUI.Controls.ToolBar
{
    public class SmartToolBar : SmartControl
    {
        private const int Gap = 3;

        public SmartToolBar(IContainer container) : base(container)
        {
            Dock = DockStyle.Top;
            Height = 27;
        }

        protected override void LayoutItems(Graphics graphics)
        {
            int x = Gap;
            int height = ClientSize.Height - 2 * Gap;
            foreach (var item in ShownItems())
            {
                int width;
                if (item is SeparatorTool)
                {
                    width = 6;
                }
                else if (item is ComboBoxTool combo)
                {
                    width = combo.Width;
                }
                else
                {
                    width = 6;
                    if (item.DisplayImage != null)
                    {
                        width += item.DisplayImage.Width + 2;
                    }
                    if (item.Text.Length > 0)
                    {
                        width += TextRenderer.MeasureText(graphics, item.Text, Font).Width;
                    }
                    width = Math.Max(width, height);
                }
                item.Bounds = new Rectangle(x, Gap, width, height);
                x += width + 2;
            }
        }

        protected override void PaintItem(Graphics graphics, SmartItem item)
        {
            var bounds = item.Bounds;
            if (item is SeparatorTool)
            {
                int middle = bounds.Left + bounds.Width / 2;
                graphics.DrawLine(SystemPens.ControlDark, middle, bounds.Top + 2, middle, bounds.Bottom - 2);
                return;
            }

            if (item is ComboBoxTool combo)
            {
                graphics.FillRectangle(SystemBrushes.Window, bounds);
                graphics.DrawRectangle(SystemPens.ControlDark, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
                var textBounds = new Rectangle(bounds.X + 2, bounds.Y, bounds.Width - 18, bounds.Height);
                string shown = combo.SelectedItem != null ? combo.SelectedItem.Text : combo.Text;
                TextRenderer.DrawText(graphics, shown, Font, textBounds, combo.SelectedItem != null ? SystemColors.WindowText : SystemColors.GrayText,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
                ControlPaint.DrawComboButton(graphics, new Rectangle(bounds.Right - 16, bounds.Y + 1, 15, bounds.Height - 2),
                    combo.Enabled ? ButtonState.Flat : ButtonState.Inactive);
                return;
            }

            int x = bounds.X + 3;
            var image = item.DisplayImage;
            if (image != null)
            {
                int y = bounds.Y + (bounds.Height - image.Height) / 2;
                if (item.Enabled)
                {
                    graphics.DrawImage(image, x, y, image.Width, image.Height);
                }
                else
                {
                    ControlPaint.DrawImageDisabled(graphics, image, x, y, BackColor);
                }
                x += image.Width + 2;
            }
            if (item.Text.Length > 0)
            {
                DrawText(graphics, item, new Rectangle(x, bounds.Y, bounds.Right - x, bounds.Height), Font, ForeColor, TextFormatFlags.Left);
            }
        }

        protected override bool IsClickable(SmartItem item)
        {
            return !(item is SeparatorTool);
        }

        protected override void OnItemMouseClick(SmartItem item)
        {
            if (item is ComboBoxTool combo)
            {
                if (combo.Enabled)
                {
                    combo.DropDown(this);
                }
                return;
            }
            base.OnItemMouseClick(item);
        }
    }

    public class Tool : SmartItem
    {
        public Tool(int imageIndex)
        {
            ImageIndex = imageIndex;
        }

        public Tool(string text, int imageIndex) : base(text)
        {
            ImageIndex = imageIndex;
        }
    }

    public class SeparatorTool : SmartItem
    {
    }

    public class ComboBoxItem : SmartItem
    {
        public ComboBoxItem(string text) : base(text)
        {
        }

        // The item's place in its combo box tool's list, or -1.
        public int Index
        {
            get { return Owner != null ? Owner.Items.IndexOf(this) : -1; }
        }

        internal ComboBoxTool Owner { get; set; }
    }

    public class ComboBoxItemCollection : SmartItemCollection
    {
        private readonly ComboBoxTool owner;

        internal ComboBoxItemCollection(ComboBoxTool owner) : base(owner)
        {
            this.owner = owner;
        }

        public new ComboBoxItem this[int index]
        {
            get { return (ComboBoxItem)base[index]; }
        }

        public void Add(ComboBoxItem item)
        {
            base.Add(item);
            item.Owner = owner;
        }

        public new void Clear()
        {
            foreach (ComboBoxItem item in this)
            {
                item.Owner = null;
            }
            base.Clear();
            owner.SelectedItem = null;
        }
    }

    // A tool that shows the picked item and, when clicked, drops down its items to pick another.
    public class ComboBoxTool : SmartItem
    {
        private ComboBoxItem selectedItem;
        private int width = 120;

        public ComboBoxTool(string text) : base(text)
        {
            Items = new ComboBoxItemCollection(this);
        }

        public event EventHandler SelectedItemChanged;

        public new ComboBoxItemCollection Items { get; }

        public int Width
        {
            get { return width; }
            set { width = value; Control?.PerformLayout(); Control?.Invalidate(); }
        }

        public ComboBoxItem SelectedItem
        {
            get { return selectedItem; }
            set
            {
                if (value != null && value.Owner != this)
                {
                    throw new ArgumentException("The item is not in this combo box tool.", nameof(value));
                }
                if (selectedItem != value)
                {
                    selectedItem = value;
                    Control?.Invalidate();
                    SelectedItemChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        internal void DropDown(Control host)
        {
            var menu = new ContextMenuStrip();
            foreach (ComboBoxItem item in Items)
            {
                if (!item.Visible)
                {
                    continue;
                }
                var entry = new ToolStripMenuItem(item.Text) { Checked = item == selectedItem, Enabled = item.Enabled };
                var picked = item;
                entry.Click += (s, e) => SelectedItem = picked;
                menu.Items.Add(entry);
            }
            menu.Closed += (s, e) => host.BeginInvoke(new Action(menu.Dispose));
            menu.Show(host, new Point(Bounds.Left, Bounds.Bottom));
        }
    }
}
