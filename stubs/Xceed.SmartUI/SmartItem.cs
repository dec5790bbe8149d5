// Stand-in for the Xceed.SmartUI library (no registry serves it), written from the project's
// callers: the items that tool bars, status bars and task panes show, their collections, the click
// event they raise and the licence key (only stored).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace Xceed.SmartUI
{
    public delegate void SmartItemClickEventHandler(object sender, SmartItemClickEventArgs e);

    public class SmartItemClickEventArgs : EventArgs
    {
        public SmartItemClickEventArgs(SmartItem item)
        {
            Item = item;
        }

        public SmartItem Item { get; }
    }

    // One item of a bar or pane: the control that holds it lays it out, paints it and passes mouse
    // clicks on it to PerformClick.
    public class SmartItem
    {
        private string text = string.Empty;
        private bool visible = true;
        private bool enabled = true;
        private Image image;
        private int imageIndex = -1;
        private Color foreColor = Color.Empty;
        private string accessibleName;

        public SmartItem()
        {
            Items = new SmartItemCollection(this);
        }

        public SmartItem(string text) : this()
        {
            this.text = text ?? string.Empty;
        }

        public event SmartItemClickEventHandler Click;

        public string Name { get; set; }

        public string Key { get; set; } = string.Empty;

        public object Tag { get; set; }

        // An item not given one is named by its text (the menu handler reads the name of a task
        // pane's task to decide how to find its menu).
        public string AccessibleName
        {
            get { return accessibleName ?? text; }
            set { accessibleName = value; }
        }

        public string AccessibleDescription { get; set; }

        public string ToolTipText { get; set; }

        public string Text
        {
            get { return text; }
            set { text = value ?? string.Empty; Changed(); }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Changed(); }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; Changed(); }
        }

        public Image Image
        {
            get { return image; }
            set { image = value; Changed(); }
        }

        public int ImageIndex
        {
            get { return imageIndex; }
            set { imageIndex = value; Changed(); }
        }

        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; Changed(); }
        }

        // The child items (a task pane group's tasks).
        public SmartItemCollection Items { get; }

        internal SmartItem ParentItem { get; set; }

        internal SmartControl OwnerControl { get; set; }

        // The control the item is shown in, through its parents.
        internal SmartControl Control
        {
            get { return OwnerControl ?? ParentItem?.Control; }
        }

        // Where the control last painted the item, in client coordinates.
        internal Rectangle Bounds { get; set; }

        private void Changed()
        {
            Control?.Invalidate();
        }

        // Repaints the item's control now.
        public void Refresh()
        {
            Control?.Refresh();
        }

        // The click a control passes on: the item's own Click (sent by the item), then the
        // control's ItemClick.
        internal virtual void PerformClick()
        {
            if (!enabled)
            {
                return;
            }

            Click?.Invoke(this, new SmartItemClickEventArgs(this));
            Control?.OnItemClick(new SmartItemClickEventArgs(this));
        }

        // The image shown: the item's own, else the one at its index in the control's image list.
        internal Image DisplayImage
        {
            get
            {
                if (image != null)
                {
                    return image;
                }

                var list = Control?.ItemsImageList;
                if (list != null && imageIndex >= 0 && imageIndex < list.Images.Count)
                {
                    return list.Images[imageIndex];
                }

                return null;
            }
        }
    }

    public class SmartItemCollection : IEnumerable
    {
        private readonly List<SmartItem> items = new List<SmartItem>();
        private readonly SmartItem ownerItem;
        private readonly SmartControl ownerControl;

        internal SmartItemCollection(SmartItem owner)
        {
            ownerItem = owner;
        }

        internal SmartItemCollection(SmartControl owner)
        {
            ownerControl = owner;
        }

        public int Count
        {
            get { return items.Count; }
        }

        public SmartItem this[int index]
        {
            get { return items[index]; }
        }

        public void Add(SmartItem item)
        {
            if (item == null)
            {
                throw new ArgumentNullException(nameof(item));
            }

            item.ParentItem = ownerItem;
            item.OwnerControl = ownerControl;
            items.Add(item);
            Changed();
        }

        public void AddRange(SmartItem[] newItems)
        {
            foreach (var item in newItems)
            {
                Add(item);
            }
        }

        public void Clear()
        {
            foreach (var item in items)
            {
                item.ParentItem = null;
                item.OwnerControl = null;
            }

            items.Clear();
            Changed();
        }

        internal int IndexOf(SmartItem item)
        {
            return items.IndexOf(item);
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }

        private void Changed()
        {
            var control = ownerControl ?? ownerItem?.Control;
            if (control != null)
            {
                control.PerformLayout();
                control.Invalidate();
            }
        }
    }

    public static class Licenser
    {
        public static string LicenseKey { get; set; }
    }
}

namespace Xceed.SmartUI.UIStyle
{
    // The look a SmartUI control is drawn with; the stand-in keeps it and draws one plain style.
    public enum UIStyle
    {
        Office2007,
        XPExplorerBar,
    }
}
