// Stand-in for the Xceed.SmartUI library (no registry serves it), written from the project's
// callers: the explorer task pane, its groups (a header that expands or collapses the group) and
// the tasks listed in a group.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Xceed.SmartUI.Controls.ExplorerTaskPane
{
    public class SmartExplorerTaskPane : SmartControl
    {
        private const int Gap = 8;
        private const int HeaderHeight = 25;
        private const int TaskHeight = 20;

        public SmartExplorerTaskPane(IContainer container) : base(container)
        {
            BackColor = Color.FromArgb(214, 223, 247);
        }

        protected override IEnumerable<SmartItem> ShownItems()
        {
            foreach (SmartItem item in Items)
            {
                if (!item.Visible)
                {
                    continue;
                }
                yield return item;
                if (item is Group group && group.Expanded)
                {
                    foreach (SmartItem task in group.Items)
                    {
                        if (task.Visible)
                        {
                            yield return task;
                        }
                    }
                }
            }
        }

        protected override void LayoutItems(Graphics graphics)
        {
            int y = Gap;
            int width = ClientSize.Width - 2 * Gap;
            foreach (var item in ShownItems())
            {
                if (item is Group)
                {
                    if (y > Gap)
                    {
                        y += Gap;
                    }
                    item.Bounds = new Rectangle(Gap, y, width, HeaderHeight);
                    y += HeaderHeight;
                }
                else
                {
                    item.Bounds = new Rectangle(Gap, y, width, TaskHeight);
                    y += TaskHeight;
                }
            }
        }

        protected override void PaintItem(Graphics graphics, SmartItem item)
        {
            var bounds = item.Bounds;
            if (item is Group group)
            {
                using (var brush = new SolidBrush(Color.FromArgb(33, 93, 198)))
                {
                    graphics.FillRectangle(brush, bounds);
                }
                int x = bounds.X + 4;
                if (group.Image != null)
                {
                    graphics.DrawImage(group.Image, x, bounds.Y + (bounds.Height - 16) / 2, 16, 16);
                    x += 20;
                }
                TextRenderer.DrawText(graphics, group.Text, new Font(Font, FontStyle.Bold), new Rectangle(x, bounds.Y, bounds.Right - x - 16, bounds.Height),
                    Color.White, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
                TextRenderer.DrawText(graphics, group.Expanded ? "\u25B2" : "\u25BC", Font, new Rectangle(bounds.Right - 16, bounds.Y, 16, bounds.Height),
                    Color.White, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                return;
            }

            graphics.FillRectangle(Brushes.White, bounds);
            int textX = bounds.X + 6;
            var image = item.DisplayImage;
            if (image != null)
            {
                graphics.DrawImage(image, textX, bounds.Y + (bounds.Height - 16) / 2, 16, 16);
                textX += 20;
            }
            DrawText(graphics, item, new Rectangle(textX, bounds.Y, bounds.Right - textX, bounds.Height), Font, Color.FromArgb(33, 93, 198), TextFormatFlags.Left);
        }

        private Point lastClick;

        protected override void OnMouseClick(MouseEventArgs e)
        {
            lastClick = e.Location;
            base.OnMouseClick(e);
        }

        protected override void OnItemMouseClick(SmartItem item)
        {
            // The arrow at the right of a group's header opens or closes the group; a click
            // elsewhere on the header or on a task raises the clicks.
            if (item is Group group && lastClick.X >= group.Bounds.Right - 18)
            {
                if (group.Enabled)
                {
                    group.Expanded = !group.Expanded;
                }
                return;
            }
            base.OnItemMouseClick(item);
        }
    }

    public class Group : SmartItem
    {
        private bool expanded = true;

        public Group(string text) : base(text)
        {
        }

        public bool Expanded
        {
            get { return expanded; }
            set
            {
                expanded = value;
                Control?.PerformLayout();
                Control?.Invalidate();
            }
        }
    }

    public class Task : SmartItem
    {
        public Task(string text) : base(text)
        {
        }
    }
}
