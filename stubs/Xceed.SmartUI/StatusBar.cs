// Stand-in for the Xceed.SmartUI library (no registry serves it), written from the project's
// callers: the status bar and its panels (text panels, a spring panel that takes the room left, the
// CAPS and NUM lock panels and a clock panel).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Xceed.SmartUI.Controls.StatusBar
{
    public class SmartStatusBar : SmartControl
    {
        private readonly Timer timer = new Timer { Interval = 1000 };

        public SmartStatusBar(IContainer container) : base(container)
        {
            Dock = DockStyle.Bottom;
            Height = 23;
            // The lock-key and clock panels follow the keyboard and the time.
            timer.Tick += (s, e) => Invalidate();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            timer.Start();
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            timer.Stop();
            base.OnHandleDestroyed(e);
        }

        protected override bool IsClickable(SmartItem item)
        {
            return false;
        }

        protected override void LayoutItems(Graphics graphics)
        {
            int fixedWidth = 0;
            int springs = 0;
            foreach (var item in ShownItems())
            {
                if (item is SpringPanel)
                {
                    springs++;
                }
                else
                {
                    fixedWidth += PanelWidth(graphics, item) + 2;
                }
            }

            int springWidth = springs > 0 ? Math.Max(0, (ClientSize.Width - 4 - fixedWidth) / springs) : 0;
            int x = 2;
            foreach (var item in ShownItems())
            {
                int width = item is SpringPanel ? springWidth : PanelWidth(graphics, item);
                item.Bounds = new Rectangle(x, 2, width, ClientSize.Height - 4);
                x += width + 2;
            }
        }

        protected override void PaintItem(Graphics graphics, SmartItem item)
        {
            ControlPaint.DrawBorder3D(graphics, item.Bounds, Border3DStyle.SunkenOuter);
            var panel = item as Panel;
            bool lit = panel == null || panel.IsLit;
            var textBounds = Rectangle.Inflate(item.Bounds, -3, 0);
            Color color = lit ? (item.ForeColor.IsEmpty ? ForeColor : item.ForeColor) : SystemColors.GrayText;
            TextRenderer.DrawText(graphics, panel != null ? panel.DisplayText : item.Text, Font, textBounds, color,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
        }

        private int PanelWidth(Graphics graphics, SmartItem item)
        {
            var panel = item as Panel;
            string text = panel != null ? panel.DisplayText : item.Text;
            return Math.Max(40, TextRenderer.MeasureText(graphics, text, Font).Width + 8);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    public class Panel : SmartItem
    {
        public Panel()
        {
        }

        public Panel(string text) : base(text)
        {
        }

        internal virtual string DisplayText
        {
            get { return Text; }
        }

        // Whether the panel's text shows as active (a lock panel shows grey while its key is off).
        internal virtual bool IsLit
        {
            get { return true; }
        }
    }

    public class SpringPanel : Panel
    {
        public SpringPanel(string text) : base(text)
        {
        }
    }

    public class CapsStatePanel : Panel
    {
        public CapsStatePanel(string text) : base(text)
        {
        }

        internal override bool IsLit
        {
            get { return System.Windows.Forms.Control.IsKeyLocked(Keys.CapsLock); }
        }
    }

    public class NumStatePanel : Panel
    {
        public NumStatePanel(string text) : base(text)
        {
        }

        internal override bool IsLit
        {
            get { return System.Windows.Forms.Control.IsKeyLocked(Keys.NumLock); }
        }
    }

    // Shows the current date and time in the given format string.
    public class DateTimePanel : Panel
    {
        public string Format { get; set; } = "G";

        internal override string DisplayText
        {
            get { return DateTime.Now.ToString(Format); }
        }
    }
}
