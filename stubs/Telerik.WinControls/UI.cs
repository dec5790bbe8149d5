// Stand-in for the Telerik WinControls UI controls (no registry serves them), written from the
// project's callers: RadSplitButton with its RadMenuItem items (Solsalio.Client PatientInformationRx), and
// RadProgressBar with its indicator element (Solsalio.Client DocumentManager); the Windows8 theme is only named.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    /// <summary>A menu item of a drop-down (the split button's list).</summary>
    public class RadMenuItem : RadItem
    {
    }

    /// <summary>The items a split button holds, in order.</summary>
    public class RadItemOwnerCollection : Collection<RadItem>
    {
        private readonly Action changed;

        internal RadItemOwnerCollection(Action changed)
        {
            this.changed = changed;
        }

        public void AddRange(RadItem[] items)
        {
            foreach (RadItem item in items)
            {
                Add(item);
            }
        }

        protected override void InsertItem(int index, RadItem item)
        {
            base.InsertItem(index, item);
            changed();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            changed();
        }
    }

    /// <summary>A button whose click opens the list of its items; choosing an item raises its Click.
    /// Items that are collapsed are left out of the list; disabled ones are shown greyed.</summary>
    public class RadSplitButton : Control, ISupportInitialize
    {
        private readonly RadItemOwnerCollection items;
        private readonly RootRadElement rootElement;
        private readonly ContextMenuStrip menu = new ContextMenuStrip();
        private bool pressed;

        public RadSplitButton()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            items = new RadItemOwnerCollection(ItemsChanged);
            rootElement = new RootRadElement(this);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RadItemOwnerCollection Items
        {
            get { return items; }
        }

        public RootRadElement RootElement
        {
            get { return rootElement; }
        }

        public string ThemeName { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>Opens the list of visible items below the button.</summary>
        private void ShowDropDown()
        {
            menu.Items.Clear();
            foreach (RadItem item in items)
            {
                if (item.Visibility != ElementVisibility.Visible)
                {
                    continue;
                }
                RadItem source = item;
                ToolStripMenuItem entry = new ToolStripMenuItem(item.Text) { Enabled = item.Enabled, Name = item.Name };
                entry.Click += (s, e) => source.PerformClick();
                menu.Items.Add(entry);
            }
            if (menu.Items.Count > 0)
            {
                menu.Show(this, new Point(0, Height));
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                pressed = true;
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (pressed)
            {
                pressed = false;
                Invalidate();
                if (ClientRectangle.Contains(e.Location))
                {
                    ShowDropDown();
                }
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Space || e.KeyCode == Keys.Enter || e.KeyCode == Keys.Down)
            {
                ShowDropDown();
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle bounds = new Rectangle(0, 0, Width - 1, Height - 1);
            Color back = pressed ? SystemColors.ControlDark : (BackColor.IsEmpty ? SystemColors.Control : BackColor);
            using (SolidBrush brush = new SolidBrush(back))
            {
                e.Graphics.FillRectangle(brush, ClientRectangle);
            }
            using (Pen border = new Pen(SystemColors.ControlDarkDark))
            {
                e.Graphics.DrawRectangle(border, bounds);
                int split = Math.Max(0, Width - 16);
                e.Graphics.DrawLine(border, split, 2, split, Height - 3);
            }
            // The arrow of the drop-down part.
            int cx = Width - 8, cy = Height / 2;
            using (SolidBrush arrow = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText))
            {
                e.Graphics.FillPolygon(arrow, new[] { new Point(cx - 4, cy - 2), new Point(cx + 4, cy - 2), new Point(cx, cy + 2) });
            }
            Rectangle textBounds = new Rectangle(2, 0, Math.Max(0, Width - 20), Height);
            TextRenderer.DrawText(e.Graphics, Text, Font, textBounds, Enabled ? ForeColor : SystemColors.GrayText,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                menu.Dispose();
            }
            base.Dispose(disposing);
        }

        private void ItemsChanged()
        {
            Invalidate();
        }
    }

    /// <summary>The filled part of a progress bar: its colour and the gradient values the code sets.
    /// With NumberOfColors 1 it is painted in BackColor alone.</summary>
    public class ProgressIndicatorElement
    {
        private readonly Control owner;
        private Color backColor = Color.FromArgb(0, 120, 215);
        private int numberOfColors = 2;
        private int gradientAngle;
        private float gradientPercentage = 0.5f;
        private float gradientPercentage2 = 0.5f;

        internal ProgressIndicatorElement(Control owner)
        {
            this.owner = owner;
        }

        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; owner.Invalidate(); }
        }

        public int GradientAngle
        {
            get { return gradientAngle; }
            set { gradientAngle = value; owner.Invalidate(); }
        }

        public float GradientPercentage
        {
            get { return gradientPercentage; }
            set { gradientPercentage = value; owner.Invalidate(); }
        }

        public float GradientPercentage2
        {
            get { return gradientPercentage2; }
            set { gradientPercentage2 = value; owner.Invalidate(); }
        }

        public int NumberOfColors
        {
            get { return numberOfColors; }
            set { numberOfColors = value; owner.Invalidate(); }
        }

        /// <summary>The drawing order among the bar's elements; the bar has only this one to draw.</summary>
        public int ZIndex { get; set; }

        internal void Paint(Graphics g, Rectangle bounds)
        {
            if (bounds.Width <= 0 || bounds.Height <= 0)
            {
                return;
            }
            if (numberOfColors <= 1)
            {
                using (SolidBrush brush = new SolidBrush(backColor))
                {
                    g.FillRectangle(brush, bounds);
                }
                return;
            }
            // More than one colour: a blend from a lighter tone to BackColor and back, its
            // turning points at GradientPercentage and GradientPercentage2.
            Color light = ControlPaint.LightLight(backColor);
            using (LinearGradientBrush brush = new LinearGradientBrush(bounds, light, backColor, gradientAngle))
            {
                float p1 = Math.Max(0f, Math.Min(1f, gradientPercentage));
                float p2 = Math.Max(p1, Math.Min(1f, gradientPercentage2));
                ColorBlend blend = new ColorBlend
                {
                    Colors = new[] { light, backColor, backColor, light },
                    Positions = new[] { 0f, p1, p2, 1f },
                };
                brush.InterpolationColors = blend;
                g.FillRectangle(brush, bounds);
            }
        }
    }

    /// <summary>The element part of a progress bar (its indicator).</summary>
    public class RadProgressBarElement
    {
        private readonly ProgressIndicatorElement indicator;

        internal RadProgressBarElement(Control owner)
        {
            indicator = new ProgressIndicatorElement(owner);
        }

        public ProgressIndicatorElement IndicatorElement1
        {
            get { return indicator; }
        }
    }

    /// <summary>A bar that fills in proportion of Value1 between Minimum and Maximum.</summary>
    public class RadProgressBar : Control, ISupportInitialize
    {
        private readonly RadProgressBarElement element;
        private readonly RootRadElement rootElement;
        private int minimum;
        private int maximum = 100;
        private int value1;

        public RadProgressBar()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            element = new RadProgressBarElement(this);
            rootElement = new RootRadElement(this);
        }

        public RadProgressBarElement ProgressBarElement
        {
            get { return element; }
        }

        public RootRadElement RootElement
        {
            get { return rootElement; }
        }

        public int Minimum
        {
            get { return minimum; }
            set
            {
                minimum = value;
                if (maximum < minimum) maximum = minimum;
                value1 = Math.Max(minimum, Math.Min(maximum, value1));
                Invalidate();
            }
        }

        public int Maximum
        {
            get { return maximum; }
            set
            {
                maximum = value;
                if (minimum > maximum) minimum = maximum;
                value1 = Math.Max(minimum, Math.Min(maximum, value1));
                Invalidate();
            }
        }

        /// <summary>The progress, held within Minimum..Maximum.</summary>
        public int Value1
        {
            get { return value1; }
            set
            {
                value1 = Math.Max(minimum, Math.Min(maximum, value));
                Invalidate();
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (SolidBrush back = new SolidBrush(BackColor))
            {
                e.Graphics.FillRectangle(back, ClientRectangle);
            }
            int range = maximum - minimum;
            int inner = Math.Max(0, Width - 2);
            int filled = range > 0 ? (int)((long)inner * (value1 - minimum) / range) : 0;
            element.IndicatorElement1.Paint(e.Graphics, new Rectangle(1, 1, filled, Math.Max(0, Height - 2)));
            using (Pen border = new Pen(SystemColors.ControlDark))
            {
                e.Graphics.DrawRectangle(border, 0, 0, Width - 1, Height - 1);
            }
        }
    }
}

namespace Telerik.WinControls.Themes
{
    /// <summary>The Windows8 theme the split button names by ThemeName; the stand-in paints one look only.</summary>
    public class Windows8Theme : Component
    {
    }
}
