// Stand-in for the PureComponents NicePanel library (no registry serves it), written from the
// project's callers: the style and image objects the designer code builds and hands to a NicePanel.
// Constructor parameters follow the order of the designer code that calls them.
using System.Drawing;

namespace PureComponents.NicePanel
{
    /// <summary>How a header or footer looks.</summary>
    public class PanelHeaderStyle
    {
        public PanelHeaderStyle()
        {
            BackColor = Color.FromArgb(102, 145, 215);
            FadeColor = Color.FromArgb(9, 42, 127);
            ButtonColor = Color.FromArgb(172, 191, 227);
            ForeColor = Color.White;
            FlashBackColor = Color.FromArgb(243, 122, 1);
            FlashFadeColor = Color.FromArgb(255, 215, 159);
            FlashForeColor = Color.White;
            FillStyle = FillStyle.Gradient;
            Font = System.Windows.Forms.Control.DefaultFont;
            Size = PanelHeaderSize.Medium;
        }

        public PanelHeaderStyle(Color backColor, Color buttonColor, Color fadeColor, FillStyle fillStyle, Color flashBackColor,
            Color flashFadeColor, Color flashForeColor, Font font, Color foreColor, PanelHeaderSize size)
        {
            BackColor = backColor;
            ButtonColor = buttonColor;
            FadeColor = fadeColor;
            FillStyle = fillStyle;
            FlashBackColor = flashBackColor;
            FlashFadeColor = flashFadeColor;
            FlashForeColor = flashForeColor;
            Font = font;
            ForeColor = foreColor;
            Size = size;
        }

        public Color BackColor { get; set; }

        /// <summary>The colour of the expand/collapse button drawn in the header.</summary>
        public Color ButtonColor { get; set; }

        public Color FadeColor { get; set; }

        public FillStyle FillStyle { get; set; }

        /// <summary>The colours a flashing header takes; kept for the panel, which does not flash.</summary>
        public Color FlashBackColor { get; set; }

        public Color FlashFadeColor { get; set; }

        public Color FlashForeColor { get; set; }

        public Font Font { get; set; }

        public Color ForeColor { get; set; }

        public PanelHeaderSize Size { get; set; }
    }

    /// <summary>How the panel's body looks.</summary>
    public class ContainerStyle
    {
        public ContainerStyle()
        {
            BackColor = Color.FromArgb(123, 162, 231);
            BaseColor = Color.Transparent;
            BorderColor = Color.FromArgb(1, 45, 150);
            BorderStyle = BorderStyle.Solid;
            CaptionAlign = CaptionAlign.Left;
            FadeColor = Color.FromArgb(99, 117, 214);
            FillStyle = FillStyle.Solid;
            FocusItemBackColor = Color.FromArgb(255, 255, 128);
            FlashItemBackColor = Color.Red;
            Font = System.Windows.Forms.Control.DefaultFont;
            ForeColor = Color.Black;
            Shape = Shape.Rounded;
        }

        public ContainerStyle(Color backColor, Color baseColor, Color borderColor, BorderStyle borderStyle, CaptionAlign captionAlign,
            Color fadeColor, FillStyle fillStyle, Color focusItemBackColor, Color flashItemBackColor, Font font, Color foreColor, Shape shape)
        {
            BackColor = backColor;
            BaseColor = baseColor;
            BorderColor = borderColor;
            BorderStyle = borderStyle;
            CaptionAlign = captionAlign;
            FadeColor = fadeColor;
            FillStyle = fillStyle;
            FocusItemBackColor = focusItemBackColor;
            FlashItemBackColor = flashItemBackColor;
            Font = font;
            ForeColor = foreColor;
            Shape = shape;
        }

        public Color BackColor { get; set; }

        /// <summary>The colour outside the container's outline (behind rounded corners).</summary>
        public Color BaseColor { get; set; }

        public Color BorderColor { get; set; }

        public BorderStyle BorderStyle { get; set; }

        /// <summary>Where the header and footer captions sit.</summary>
        public CaptionAlign CaptionAlign { get; set; }

        public Color FadeColor { get; set; }

        public FillStyle FillStyle { get; set; }

        /// <summary>The back colour meant for the child that has the focus; kept, children keep their own colours.</summary>
        public Color FocusItemBackColor { get; set; }

        /// <summary>Kept for the panel, which does not flash its items.</summary>
        public Color FlashItemBackColor { get; set; }

        public Font Font { get; set; }

        public Color ForeColor { get; set; }

        public Shape Shape { get; set; }
    }

    /// <summary>The container style with the header and footer styles.</summary>
    public class PanelStyle
    {
        private ContainerStyle containerStyle = new ContainerStyle();
        private PanelHeaderStyle footerStyle = new PanelHeaderStyle();
        private PanelHeaderStyle headerStyle = new PanelHeaderStyle();

        public PanelStyle()
        {
        }

        public PanelStyle(ContainerStyle containerStyle, PanelHeaderStyle footerStyle, PanelHeaderStyle headerStyle)
        {
            ContainerStyle = containerStyle;
            FooterStyle = footerStyle;
            HeaderStyle = headerStyle;
        }

        public ContainerStyle ContainerStyle
        {
            get { return containerStyle; }
            set { containerStyle = value ?? new ContainerStyle(); }
        }

        public PanelHeaderStyle FooterStyle
        {
            get { return footerStyle; }
            set { footerStyle = value ?? new PanelHeaderStyle(); }
        }

        public PanelHeaderStyle HeaderStyle
        {
            get { return headerStyle; }
            set { headerStyle = value ?? new PanelHeaderStyle(); }
        }

        /// <summary>The colour painted behind the whole panel (seen outside a rounded outline); empty paints nothing.</summary>
        public Color BackColor { get; set; }
    }

    /// <summary>The picture shown at the left of a header or footer.</summary>
    public class HeaderImage
    {
        public HeaderImage()
        {
            ClipArt = ImageClipArt.None;
        }

        public HeaderImage(Image image, ImageClipArt clipArt)
        {
            Image = image;
            ClipArt = clipArt;
        }

        public Image Image { get; set; }

        public ImageClipArt ClipArt { get; set; }
    }

    /// <summary>The picture drawn in the panel's body, faded by Transparency (0-100 %).</summary>
    public class ContainerImage
    {
        public ContainerImage()
        {
            Size = ContainerImageSize.Normal;
            ClipArt = ImageClipArt.None;
            Alignment = ContentAlignment.BottomRight;
            Transparency = 50;
        }

        public ContainerImage(ContainerImageSize size, ImageClipArt clipArt, Image image, ContentAlignment alignment, int transparency)
        {
            Size = size;
            ClipArt = clipArt;
            Image = image;
            Alignment = alignment;
            Transparency = transparency;
        }

        public ContentAlignment Alignment { get; set; }

        public ImageClipArt ClipArt { get; set; }

        public Image Image { get; set; }

        public ContainerImageSize Size { get; set; }

        public int Transparency { get; set; }
    }
}
