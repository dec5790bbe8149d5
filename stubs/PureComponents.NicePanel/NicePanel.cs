// Stand-in for the PureComponents NicePanel library (no registry serves it), written from the
// project's callers (the framework's NPanelBase / NNicePanel in Tortara.Framework.Controls, and the designer code of the
// screens that place them): a panel that paints its body, header and footer from its PanelStyle
// (colours, fill, outline, border), shows the captions and pictures, and collapses to its header
// when IsExpanded is cleared or the header's button is clicked.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace PureComponents.NicePanel
{
    /// <summary>
    /// A Windows Forms container that paints itself from its PanelStyle. OnPaintBackground fills
    /// the client area with the style's BackColor and then with the container's BaseColor. OnPaint
    /// then fills the outline built from the container's Shape, clips to that outline to draw the
    /// container picture, the header band with its buttons and the footer band, and restores the
    /// clip to draw the border last. Header and footer heights come from
    /// NicePanelPainter.HeaderHeight and count only while each is visible; DisplayRectangle leaves
    /// them out, so docked children sit between them. A left click on the header's collapse button
    /// toggles IsExpanded, which saves the height and footer visibility before shrinking to the
    /// header and restores them on expanding, while the maximize button switches Dock to Fill and
    /// back to the saved dock. Style and visibility changes call PerformLayout before Invalidate,
    /// so children are laid out again against the new DisplayRectangle.
    /// </summary>
    public class NicePanel : Control
    {
        private const int ButtonSize = 14;

        private PanelStyle style = new PanelStyle();
        private ContainerImage containerImage = new ContainerImage();
        private HeaderImage headerImage = new HeaderImage();
        private HeaderImage footerImage = new HeaderImage();
        private string headerText = string.Empty;
        private string footerText = string.Empty;
        private bool headerVisible = true;
        private bool footerVisible;
        private bool isExpanded = true;
        private bool originalFooterVisible;
        private int originalHeight;
        private bool maximizeButton;
        private DockStyle? dockBeforeMaximize;

        public NicePanel()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw
                | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.ContainerControl, true);
        }

        /// <summary>The colours, fills, outline and header sizes the panel is painted with.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PanelStyle Style
        {
            get { return style; }
            set
            {
                style = value ?? new PanelStyle();
                PanelChanged();
            }
        }

        public ContainerImage ContainerImage
        {
            get { return containerImage; }
            set
            {
                containerImage = value ?? new ContainerImage();
                Invalidate();
            }
        }

        public HeaderImage HeaderImage
        {
            get { return headerImage; }
            set
            {
                headerImage = value ?? new HeaderImage();
                Invalidate();
            }
        }

        public HeaderImage FooterImage
        {
            get { return footerImage; }
            set
            {
                footerImage = value ?? new HeaderImage();
                Invalidate();
            }
        }

        public string HeaderText
        {
            get { return headerText; }
            set
            {
                headerText = value ?? string.Empty;
                Invalidate();
            }
        }

        public string FooterText
        {
            get { return footerText; }
            set
            {
                footerText = value ?? string.Empty;
                Invalidate();
            }
        }

        public bool HeaderVisible
        {
            get { return headerVisible; }
            set
            {
                headerVisible = value;
                PanelChanged();
            }
        }

        public bool FooterVisible
        {
            get { return footerVisible; }
            set
            {
                footerVisible = value;
                PanelChanged();
            }
        }

        /// <summary>Clearing it shrinks the panel to its header, keeping the height and the footer's
        /// visibility in OriginalHeight and OriginalFooterVisible; setting it again restores them.</summary>
        public bool IsExpanded
        {
            get { return isExpanded; }
            set
            {
                if (value == isExpanded)
                {
                    return;
                }
                isExpanded = value;
                if (!value)
                {
                    originalHeight = Height;
                    originalFooterVisible = footerVisible;
                    footerVisible = false;
                    Height = CollapsedHeight;
                }
                else
                {
                    footerVisible = originalFooterVisible;
                    if (originalHeight > 0)
                    {
                        Height = originalHeight;
                    }
                }
                PanelChanged();
            }
        }

        /// <summary>The footer's visibility to restore when the panel expands.</summary>
        public bool OriginalFooterVisible
        {
            get { return originalFooterVisible; }
            set { originalFooterVisible = value; }
        }

        /// <summary>The height to restore when the panel expands.</summary>
        public int OriginalHeight
        {
            get { return originalHeight; }
            set { originalHeight = value; }
        }

        /// <summary>Shows a second header button that makes the panel fill its parent and, clicked again,
        /// puts it back.</summary>
        public bool MaximizeButton
        {
            get { return maximizeButton; }
            set
            {
                maximizeButton = value;
                Invalidate();
            }
        }

        /// <summary>The area below the header and above the footer, where docked children go.</summary>
        public override Rectangle DisplayRectangle
        {
            get
            {
                Rectangle client = ClientRectangle;
                int top = HeaderHeightShown + 1;
                int bottom = FooterHeightShown + 1;
                return new Rectangle(client.X + 1, client.Y + top, Math.Max(0, client.Width - 2), Math.Max(0, client.Height - top - bottom));
            }
        }

        private int HeaderHeightShown
        {
            get { return headerVisible ? NicePanelPainter.HeaderHeight(style.HeaderStyle) : 0; }
        }

        private int FooterHeightShown
        {
            get { return footerVisible ? NicePanelPainter.HeaderHeight(style.FooterStyle) : 0; }
        }

        private int CollapsedHeight
        {
            get { return Math.Max(HeaderHeightShown + 2, 2); }
        }

        private Rectangle ButtonBounds
        {
            get
            {
                int h = HeaderHeightShown;
                int size = Math.Min(ButtonSize, Math.Max(0, h - 4));
                return new Rectangle(Width - size - 6, (h - size) / 2, size, size);
            }
        }

        private Rectangle MaximizeButtonBounds
        {
            get
            {
                Rectangle collapse = ButtonBounds;
                return new Rectangle(collapse.Left - collapse.Width - 4, collapse.Top, collapse.Width, collapse.Height);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button != MouseButtons.Left || !headerVisible)
            {
                return;
            }
            if (ButtonBounds.Contains(e.Location))
            {
                IsExpanded = !IsExpanded;
            }
            else if (maximizeButton && MaximizeButtonBounds.Contains(e.Location))
            {
                if (dockBeforeMaximize.HasValue)
                {
                    Dock = dockBeforeMaximize.Value;
                    dockBeforeMaximize = null;
                }
                else
                {
                    dockBeforeMaximize = Dock;
                    Dock = DockStyle.Fill;
                    BringToFront();
                }
                Invalidate();
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            if (style.BackColor.A > 0)
            {
                using (SolidBrush brush = new SolidBrush(style.BackColor))
                {
                    e.Graphics.FillRectangle(brush, ClientRectangle);
                }
            }
            ContainerStyle container = style.ContainerStyle;
            if (container.BaseColor.A > 0)
            {
                using (SolidBrush brush = new SolidBrush(container.BaseColor))
                {
                    e.Graphics.FillRectangle(brush, ClientRectangle);
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle bounds = new Rectangle(0, 0, Width - 1, Height - 1);
            if (bounds.Width <= 0 || bounds.Height <= 0)
            {
                return;
            }
            Graphics g = e.Graphics;
            ContainerStyle container = style.ContainerStyle;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (GraphicsPath outline = NicePanelPainter.CreateOutline(bounds, container.Shape))
            {
                NicePanelPainter.Fill(g, outline, bounds, container.BackColor, container.FadeColor, container.FillStyle);

                Region oldClip = g.Clip;
                g.SetClip(outline, CombineMode.Intersect);
                NicePanelPainter.DrawContainerImage(g, DisplayRectangle, containerImage);
                int headerHeight = HeaderHeightShown;
                if (headerHeight > 0)
                {
                    Rectangle header = new Rectangle(0, 0, Width, headerHeight);
                    int textRight = (maximizeButton ? MaximizeButtonBounds.Left : ButtonBounds.Left) - 2;
                    NicePanelPainter.DrawBand(g, header, style.HeaderStyle, headerImage, headerText, container.CaptionAlign, textRight);
                    NicePanelPainter.DrawButton(g, ButtonBounds, style.HeaderStyle.ButtonColor, isExpanded);
                    if (maximizeButton)
                    {
                        NicePanelPainter.DrawMaximizeButton(g, MaximizeButtonBounds, style.HeaderStyle.ButtonColor, dockBeforeMaximize.HasValue);
                    }
                }
                int footerHeight = FooterHeightShown;
                if (footerHeight > 0)
                {
                    Rectangle footer = new Rectangle(0, Height - footerHeight, Width, footerHeight);
                    NicePanelPainter.DrawBand(g, footer, style.FooterStyle, footerImage, footerText, container.CaptionAlign, Width);
                }
                g.Clip = oldClip;

                NicePanelPainter.DrawBorder(g, outline, bounds, container.BorderColor, container.BorderStyle);
            }
        }

        private void PanelChanged()
        {
            PerformLayout();
            Invalidate();
        }
    }
}
