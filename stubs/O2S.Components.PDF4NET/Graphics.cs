// Stand-in for the O2S PDF4NET library, written from the project's callers (Solsalio.Common.Forms DigitalSigning,
// Tortara.Framework.Common.Forms Document, Solsalio.Client DocumentViewerCtrl): fonts, brushes, images and a page canvas that draws
// text and images on a PDF page through PDFsharp. Positions are points from the page's top left.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using PdfSharp.Drawing;
using O2S.Components.PDF4NET.Graphics.Fonts;
using O2S.Components.PDF4NET.Graphics.Shapes;
using PdfSharp.Pdf;

namespace O2S.Components.PDF4NET.Graphics
{
    /// <summary>Where the given point lies on the drawn text: horizontal and vertical parts combined.</summary>
    [Flags]
    public enum PDFTextAlign
    {
        Left = 0x1,
        HCenter = 0x2,
        Top = 0x10,
        VCenter = 0x20,
        Bottom = 0x40,
        Baseline = 0x80,
        TopLeft = Top | Left,
        BottomLeft = Bottom | Left,
        LeftMiddle = VCenter | Left,
        BaseCenter = Baseline | HCenter,
        CenterTop = Top | HCenter,
        Center = VCenter | HCenter
    }

    public enum PDFStandardFontFace
    {
        Helvetica,
        TimesRoman
    }

    public class PDFStandardFont : PDFFont
    {
        public PDFStandardFont(PDFStandardFontFace face, double size)
            : base(face == PDFStandardFontFace.TimesRoman ? "Times New Roman" : "Helvetica", size)
        {
            Face = face;
        }

        public PDFStandardFontFace Face { get; }
    }

    public abstract class PDFColor
    {
        internal abstract XColor ToXColor();
    }

    /// <summary>An RGB colour; a new one is black.</summary>
    public class PDFRgbColor : PDFColor
    {
        public PDFRgbColor()
        {
        }

        public byte R { get; set; }

        public byte G { get; set; }

        public byte B { get; set; }

        internal override XColor ToXColor()
        {
            return XColor.FromArgb(R, G, B);
        }
    }

    public class PDFBrush
    {
        public PDFBrush(PDFColor color)
        {
            Color = color;
        }

        public PDFColor Color { get; }

        internal XBrush ToXBrush()
        {
            return new XSolidBrush(Color == null ? XColors.Black : Color.ToXColor());
        }
    }

    /// <summary>The outline of drawn text; the callers pass none.</summary>
    public class PDFPen
    {
    }

    /// <summary>An image to draw; its size is the bitmap's in pixels, taken as points.</summary>
    public class PDFImage
    {
        private readonly byte[] png;

        public PDFImage(Bitmap bitmap)
        {
            Width = bitmap.Width;
            Height = bitmap.Height;
            using (MemoryStream stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Png);
                png = stream.ToArray();
            }
        }

        public double Width { get; }

        public double Height { get; }

        internal XImage ToXImage()
        {
            return XImage.FromStream(new MemoryStream(png));
        }
    }

    /// <summary>Draws on one page; each call appends to the page's content.</summary>
    public class PDFCanvas
    {
        private readonly PdfPage page;

        internal PDFCanvas(PdfPage page)
        {
            this.page = page;
        }

        public void DrawText(string text, PDFFont font, PDFPen pen, PDFBrush brush, double x, double y, double rotation, PDFTextAlign align)
        {
            using (XGraphics graphics = XGraphics.FromPdfPage(page, XGraphicsPdfPageOptions.Append))
            {
                if (rotation != 0)
                    graphics.RotateAtTransform(-rotation, new XPoint(x, y));
                // The pen argument is ignored in this stub: the text is only filled with the
                // brush. PDF4NET instead strokes the outline of the glyphs with a pen that is not
                // null.
                graphics.DrawString(text ?? string.Empty, font.ToXFont(), brush.ToXBrush(), new XPoint(x, y), Format(align));
            }
        }

        public void DrawText(string text, PDFFont font, PDFBrush brush, double x, double y, double rotation, PDFTextAlign align)
        {
            DrawText(text, font, null, brush, x, y, rotation, align);
        }

        public void DrawImage(PDFImage image, double x, double y, double width, double height)
        {
            DrawImage(image, x, y, width, height, 0);
        }

        public void DrawImage(PDFImage image, double x, double y, double width, double height, double rotation)
        {
            using (XGraphics graphics = XGraphics.FromPdfPage(page, XGraphicsPdfPageOptions.Append))
            using (XImage picture = image.ToXImage())
            {
                if (rotation != 0)
                    graphics.RotateAtTransform(-rotation, new XPoint(x, y));
                graphics.DrawImage(picture, x, y, width, height);
            }
        }

        /// <summary>Draws the image over the box keeping its proportions: with KeepAspectAndCover it fills the box, cut at the box's edges.</summary>
        public void DrawImage(PDFImage image, double x, double y, double width, double height, double rotation, PDFKeepAspectRatio keepAspectRatio)
        {
            using (XGraphics graphics = XGraphics.FromPdfPage(page, XGraphicsPdfPageOptions.Append))
            using (XImage picture = image.ToXImage())
            {
                if (rotation != 0)
                    graphics.RotateAtTransform(-rotation, new XPoint(x, y));
                double scale = Math.Max(width / image.Width, height / image.Height);
                double drawnWidth = image.Width * scale;
                double drawnHeight = image.Height * scale;
                graphics.IntersectClip(new XRect(x, y, width, height));
                graphics.DrawImage(picture, x + (width - drawnWidth) / 2, y + (height - drawnHeight) / 2, drawnWidth, drawnHeight);
            }
        }

        private static XStringFormat Format(PDFTextAlign align)
        {
            XStringFormat format = new XStringFormat();
            format.Alignment = (align & PDFTextAlign.HCenter) != 0 ? XStringAlignment.Center : XStringAlignment.Near;
            if ((align & PDFTextAlign.Top) != 0)
                format.LineAlignment = XLineAlignment.Near;
            else if ((align & PDFTextAlign.VCenter) != 0)
                format.LineAlignment = XLineAlignment.Center;
            else if ((align & PDFTextAlign.Bottom) != 0)
                format.LineAlignment = XLineAlignment.Far;
            else
                format.LineAlignment = XLineAlignment.BaseLine;
            return format;
        }
    }
}

namespace O2S.Components.PDF4NET.Graphics.Fonts
{
    public enum PDFFontFace
    {
        Helvetica
    }

    /// <summary>A font to draw text with: face, size in points, bold and italic.</summary>
    public class PDFFont
    {
        private readonly string family;

        public PDFFont(PDFFontFace face, double size)
            : this("Helvetica", size)
        {
        }

        internal PDFFont(string family, double size)
        {
            this.family = family;
            Size = size;
        }

        public double Size { get; }

        public bool Bold { get; set; }

        public bool Italic { get; set; }

        internal XFont ToXFont()
        {
            O2S.Components.PDF4NET.FontSetup.Ensure();
            XFontStyleEx style = (Bold ? XFontStyleEx.Bold : XFontStyleEx.Regular) | (Italic ? XFontStyleEx.Italic : XFontStyleEx.Regular);
            return new XFont(family, Size, style);
        }
    }
}

namespace O2S.Components.PDF4NET.Graphics.Shapes
{
    public enum PDFKeepAspectRatio
    {
        KeepAspectAndCover
    }
}
