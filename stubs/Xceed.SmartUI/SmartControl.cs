// Stand-in for the Xceed.SmartUI library (no registry serves it), written from the project's
// callers: what the tool bar, the status bar and the explorer task pane share. Each is a WinForms
// control that lays out its items, paints them and turns a mouse click on an item into the item's
// Click and the control's ItemClick.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Xceed.SmartUI
{
    public abstract class SmartControl : Control, ISupportInitialize
    {
        private ImageList itemsImageList;
        private Xceed.SmartUI.UIStyle.UIStyle uiStyle;
        private readonly ToolTip toolTip = new ToolTip();
        private SmartItem hotItem;

        protected SmartControl()
        {
            Items = new SmartItemCollection(this);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        protected SmartControl(IContainer container) : this()
        {
            container?.Add(this);
        }

        public event SmartItemClickEventHandler ItemClick;

        public SmartItemCollection Items { get; }

        public ImageList ItemsImageList
        {
            get { return itemsImageList; }
            set { itemsImageList = value; Invalidate(); }
        }

        public Xceed.SmartUI.UIStyle.UIStyle UIStyle
        {
            get { return uiStyle; }
            set { uiStyle = value; Invalidate(); }
        }

        void ISupportInitialize.BeginInit()
        {
            SuspendLayout();
        }

        void ISupportInitialize.EndInit()
        {
            ResumeLayout(true);
        }

        internal void OnItemClick(SmartItemClickEventArgs e)
        {
            ItemClick?.Invoke(this, e);
        }

        // Sets each shown item's Bounds.
        protected abstract void LayoutItems(Graphics graphics);

        // Paints one item in its Bounds.
        protected abstract void PaintItem(Graphics graphics, SmartItem item);

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            LayoutItems(e.Graphics);
            foreach (var item in ShownItems())
            {
                PaintItem(e.Graphics, item);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            var item = ItemAt(e.Location);
            if (item != hotItem)
            {
                hotItem = item;
                toolTip.SetToolTip(this, item?.ToolTipText ?? string.Empty);
                Cursor = item != null && item.Enabled && IsClickable(item) ? Cursors.Hand : Cursors.Default;
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button == MouseButtons.Left)
            {
                var item = ItemAt(e.Location);
                if (item != null && IsClickable(item))
                {
                    OnItemMouseClick(item);
                }
            }
        }

        protected virtual bool IsClickable(SmartItem item)
        {
            return true;
        }

        protected virtual void OnItemMouseClick(SmartItem item)
        {
            item.PerformClick();
        }

        // The items painted, in order; a pane adds the tasks of its expanded groups.
        protected virtual System.Collections.Generic.IEnumerable<SmartItem> ShownItems()
        {
            foreach (SmartItem item in Items)
            {
                if (item.Visible)
                {
                    yield return item;
                }
            }
        }

        private SmartItem ItemAt(Point point)
        {
            SmartItem found = null;
            foreach (var item in ShownItems())
            {
                if (item.Bounds.Contains(point))
                {
                    found = item;
                }
            }
            return found;
        }

        internal static void DrawText(Graphics graphics, SmartItem item, Rectangle bounds, Font font, Color defaultColor, TextFormatFlags flags)
        {
            Color color = !item.Enabled ? SystemColors.GrayText : (item.ForeColor.IsEmpty ? defaultColor : item.ForeColor);
            TextRenderer.DrawText(graphics, item.Text, font, bounds, color, flags | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                toolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
