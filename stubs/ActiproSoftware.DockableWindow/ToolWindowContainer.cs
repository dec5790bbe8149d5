// Stand-in for Actipro's DockableWindow library, written from the project's callers (the
// framework's SdiForm, Tortara.Framework.Forms, and the client's MainForm, Solsalio.Client): the container that docks tool
// windows to a side of the manager: a title bar (caption, pin and close buttons), a tab per tool
// window and a splitter to resize it. Unpinned, it folds into a strip of tabs at its side and
// slides out over the workspace when one of them is clicked.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace ActiproSoftware.DockableWindow
{
    internal class ToolWindowContainer : Panel
    {
        private readonly DWManager manager;
        private readonly DockStyle side;
        private readonly List<DWToolWindow> windows = new List<DWToolWindow>();
        private readonly TabControl tabs;
        private readonly Label title;
        private readonly Label pinButton;
        private readonly Label closeButton;
        private readonly ToolTip toolTip = new ToolTip();
        private Size dockedSize;

        internal readonly Splitter Splitter;
        internal readonly AutoHideStrip Strip;

        internal ToolWindowContainer(DWManager manager, DockStyle side, Size size, DWToolWindow first)
        {
            this.manager = manager;
            this.side = side == DockStyle.None || side == DockStyle.Fill ? DockStyle.Left : side;
            dockedSize = size;
            Dock = this.side;
            Size = size;

            tabs = new TabControl { Dock = DockStyle.Fill, Alignment = TabAlignment.Bottom, ImageList = manager.tabImages };
            tabs.SelectedIndexChanged += (s, e) => RefreshAppearance();

            Panel titleBar = new Panel { Dock = DockStyle.Top, Height = 20, BackColor = SystemColors.ActiveCaption };
            title = new Label
            {
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleLeft,
                AutoEllipsis = true,
                ForeColor = SystemColors.ActiveCaptionText
            };
            pinButton = TitleButton();
            pinButton.Click += (s, e) => SetState(State == DWToolWindowState.Docked ? DWToolWindowState.AutoHide : DWToolWindowState.Docked);
            closeButton = TitleButton();
            closeButton.Text = "x";
            toolTip.SetToolTip(closeButton, "Close");
            closeButton.Click += (s, e) => (tabs.SelectedTab?.Tag as DWToolWindow)?.Hide();
            titleBar.Controls.Add(title);
            titleBar.Controls.Add(pinButton);
            titleBar.Controls.Add(closeButton);

            Controls.Add(tabs);
            Controls.Add(titleBar);

            Splitter = new Splitter { Dock = this.side, MinSize = 40 };
            Strip = new AutoHideStrip(this, this.side) { Visible = false };

            first.container = this;
            windows.Add(first);
            if (!first.hidden)
                tabs.TabPages.Add(first.page);
            manager.AddContainer(this);
            UpdateView();
        }

        internal DWToolWindowState State { get; private set; } = DWToolWindowState.Docked;

        /// <summary>True while the unpinned container is slid out over the workspace.</summary>
        internal bool SlidOut { get; private set; }

        /// <summary>The windows whose tabs are shown (not hidden), in order.</summary>
        internal IEnumerable<DWToolWindow> ShownWindows
        {
            get
            {
                foreach (DWToolWindow window in windows)
                    if (tabs.TabPages.Contains(window.page))
                        yield return window;
            }
        }

        internal void Add(DWToolWindow window)
        {
            window.container = this;
            windows.Add(window);
            if (!window.hidden)
                tabs.TabPages.Add(window.page);
            UpdateView();
        }

        internal void Remove(DWToolWindow window)
        {
            tabs.TabPages.Remove(window.page);
            windows.Remove(window);
            window.container = null;
            if (windows.Count == 0)
            {
                SlidOut = false;
                manager.RemoveContainer(this);
                Strip.Dispose();
                Splitter.Dispose();
                Dispose();
            }
            else
            {
                UpdateView();
            }
        }

        internal void HideWindow(DWToolWindow window)
        {
            tabs.TabPages.Remove(window.page);
            UpdateView();
        }

        internal void ShowWindow(DWToolWindow window)
        {
            if (!tabs.TabPages.Contains(window.page))
            {
                int index = 0;
                foreach (DWToolWindow other in windows)
                {
                    if (other == window)
                        break;
                    if (tabs.TabPages.Contains(other.page))
                        index++;
                }
                tabs.TabPages.Insert(index, window.page);
            }
            tabs.SelectedTab = window.page;
            UpdateView();
            if (State == DWToolWindowState.AutoHide)
                SlideOut();
        }

        /// <summary>Pins (Docked) or unpins (AutoHide) the container with all its tabs.</summary>
        internal void SetState(DWToolWindowState state)
        {
            if (state == State)
                return;
            if (SlidOut)
                SlideIn(false);
            if (state == DWToolWindowState.AutoHide)
                dockedSize = Size;
            State = state;
            if (state == DWToolWindowState.Docked)
            {
                Dock = side;
                Size = dockedSize;
            }
            UpdateView();
            manager.ArrangeSides();
        }

        /// <summary>Shows the container, its splitter or its strip as its state and tabs call for.</summary>
        private void UpdateView()
        {
            bool any = tabs.TabCount > 0;
            if (State == DWToolWindowState.Docked)
            {
                Strip.Visible = false;
                Visible = any;
                Splitter.Visible = any;
            }
            else
            {
                if (!any && SlidOut)
                    SlideIn(false);
                Splitter.Visible = false;
                Strip.Visible = any;
                Visible = SlidOut;
            }
            RefreshAppearance();
        }

        /// <summary>Updates the title bar and strip after a tab, caption or image changed.</summary>
        internal void RefreshAppearance()
        {
            DWToolWindow selected = tabs.SelectedTab?.Tag as DWToolWindow;
            title.Text = selected != null ? selected.TitleBarText : "";
            bool pinned = State == DWToolWindowState.Docked;
            pinButton.Text = pinned ? "-" : "+";
            toolTip.SetToolTip(pinButton, pinned ? "Auto Hide" : "Dock");
            Strip.Invalidate();
        }

        /// <summary>Slides the unpinned container out from its strip, over the workspace.</summary>
        internal void SlideOut()
        {
            if (State != DWToolWindowState.AutoHide || SlidOut || tabs.TabCount == 0)
                return;
            SlidOut = true;
            Dock = DockStyle.None;
            Visible = true;
            BringToFront();
            Animate(manager.AutoHideShowSteps, true);
            manager.UpdateAutoHideTimer();
        }

        /// <summary>Slides the container back into its strip.</summary>
        internal void SlideIn(bool animate)
        {
            if (!SlidOut)
                return;
            if (animate)
                Animate(manager.AutoHideHideSteps, false);
            Visible = false;
            SlidOut = false;
            manager.UpdateAutoHideTimer();
        }

        private void Animate(int steps, bool opening)
        {
            steps = Math.Max(steps, 1);
            for (int step = 1; step <= steps; step++)
            {
                int done = opening ? step : steps - step;
                Bounds = SlidBounds(done, steps);
                if (step < steps)
                {
                    Update();
                    Thread.Sleep(10);
                }
            }
        }

        /// <summary>The bounds of the slid-out container next to its strip, done/steps of the way out.</summary>
        private Rectangle SlidBounds(int done, int steps)
        {
            Rectangle strip = Strip.Bounds;
            int width = Math.Max(dockedSize.Width * done / steps, 1);
            int height = Math.Max(dockedSize.Height * done / steps, 1);
            switch (side)
            {
                case DockStyle.Right:
                    return new Rectangle(strip.Left - width, strip.Top, width, strip.Height);
                case DockStyle.Top:
                    return new Rectangle(strip.Left, strip.Bottom, strip.Width, height);
                case DockStyle.Bottom:
                    return new Rectangle(strip.Left, strip.Top - height, strip.Width, height);
                default:
                    return new Rectangle(strip.Right, strip.Top, width, strip.Height);
            }
        }

        private static Label TitleButton()
        {
            return new Label
            {
                Dock = DockStyle.Right,
                Width = 20,
                TextAlign = ContentAlignment.MiddleCenter,
                Cursor = Cursors.Hand,
                ForeColor = SystemColors.ActiveCaptionText
            };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                toolTip.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>The strip an unpinned container folds into: a tab per shown tool window;
    /// clicking one slides the container out with that window selected.</summary>
    internal class AutoHideStrip : Control
    {
        private const int Thickness = 24;
        private readonly ToolWindowContainer container;
        private readonly bool vertical;
        private readonly List<KeyValuePair<Rectangle, DWToolWindow>> tabRects = new List<KeyValuePair<Rectangle, DWToolWindow>>();

        internal AutoHideStrip(ToolWindowContainer container, DockStyle side)
        {
            this.container = container;
            vertical = side == DockStyle.Left || side == DockStyle.Right;
            Dock = side;
            if (vertical)
                Width = Thickness;
            else
                Height = Thickness;
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            BackColor = SystemColors.Control;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            tabRects.Clear();
            int offset = 2;
            using (Brush brush = new SolidBrush(ForeColor))
            {
                foreach (DWToolWindow window in container.ShownWindows)
                {
                    Size text = TextRenderer.MeasureText(window.Text, Font);
                    int length = text.Width + 8 + (window.Image != null ? 20 : 0);
                    Rectangle rect = vertical
                        ? new Rectangle(2, offset, Thickness - 4, length)
                        : new Rectangle(offset, 2, length, Thickness - 4);
                    e.Graphics.FillRectangle(SystemBrushes.ControlLightLight, rect);
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, rect);
                    int textStart = 4;
                    if (window.Image != null)
                    {
                        Rectangle imageRect = vertical
                            ? new Rectangle(rect.X + 2, rect.Y + 3, 16, 16)
                            : new Rectangle(rect.X + 3, rect.Y + 2, 16, 16);
                        e.Graphics.DrawImage(window.Image, imageRect);
                        textStart += 20;
                    }
                    if (vertical)
                    {
                        // Text runs down the strip: drawn turned a quarter to the right.
                        System.Drawing.Drawing2D.GraphicsState state = e.Graphics.Save();
                        e.Graphics.TranslateTransform(rect.Right - 3, rect.Y + textStart);
                        e.Graphics.RotateTransform(90);
                        e.Graphics.DrawString(window.Text, Font, brush, 0, 0);
                        e.Graphics.Restore(state);
                    }
                    else
                    {
                        e.Graphics.DrawString(window.Text, Font, brush, rect.X + textStart, rect.Y + 3);
                    }
                    tabRects.Add(new KeyValuePair<Rectangle, DWToolWindow>(rect, window));
                    offset += length + 4;
                }
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            foreach (KeyValuePair<Rectangle, DWToolWindow> tab in tabRects)
            {
                if (tab.Key.Contains(e.Location))
                {
                    tab.Value.Activate();
                    break;
                }
            }
        }
    }
}
