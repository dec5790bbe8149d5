/*
 * Renders a ZXing bit matrix into a 24-bit RGB bitmap, scaling each module by whole pixels and
 * filling any leftover area with the background colour. A static constructor loads one shared
 * default font; each instance starts with it in TextFont, and Render falls back to it when
 * TextFont is null. Render builds the whole pixel buffer in memory and copies it into the locked
 * bitmap in one call. For linear formats with content, it then blanks a strip at the bottom and
 * draws the readable text there.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

using ZXing.Common;
using ZXing;
using ZXing.Rendering;
using ZXing.OneD;

namespace Tortara.Framework.WebAPI.Shared.Classes.BarCode
{
    public class BitmapRenderer : IBarcodeRenderer<Bitmap>
    {
        /// <summary>
        /// Shared by all instances; stays null if the font cannot be created, and then labels are
        /// drawn only when TextFont is set.
        /// </summary>
        private static readonly Font DefaultTextFont;

        public Color Foreground { get; set; }
        public Color Background { get; set; }
        /// <summary>
        /// Optional resolution; if only one of DpiX and DpiY is set, Render uses it for both axes.
        /// </summary>
        public float? DpiX { get; set; }
        public float? DpiY { get; set; }

        /// <summary>
        /// No text will be drawn if font is null
        /// </summary>
        public Font TextFont { get; set; }

        static BitmapRenderer()
        {
            // Any exception while creating the font is swallowed so the type still loads.
            try
            {
                DefaultTextFont = new Font("Arial", 10, FontStyle.Regular);
            }
            catch (Exception)
            {
                // if font is not available, ignore text rendering
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BitmapRenderer"/> class.
        /// </summary>
        public BitmapRenderer()
        {
            Foreground = Color.Black;
            Background = Color.White;
            TextFont = DefaultTextFont;
        }

        public Bitmap Render(BitMatrix matrix, BarcodeFormat format, string content)
        {
            return Render(matrix, format, content, new EncodingOptions());
        }

        public Bitmap Render(BitMatrix matrix, BarcodeFormat format, string content, EncodingOptions options)
        {
            int width = matrix.Width;
            int height = matrix.Height;

            // calculating the scaling factor
            Font font = TextFont ?? DefaultTextFont;
            int additionalHeigth = 0;
            // Labels apply only to linear formats with non-empty content, a usable font, and
            // either no options or PureBarcode off.
            bool includeLabel = (font != null)
                                && (options == null || !options.PureBarcode)
                                && !String.IsNullOrEmpty(content)
                                && (format == BarcodeFormat.CODE_128
                                 || format == BarcodeFormat.CODE_39
                                 || format == BarcodeFormat.CODABAR
                                 || format == BarcodeFormat.CODE_93
                                 || format == BarcodeFormat.EAN_13
                                 || format == BarcodeFormat.EAN_8
                                 || format == BarcodeFormat.ITF
                                 || format == BarcodeFormat.UPC_E
                                 || format == BarcodeFormat.MSI
                                 || format == BarcodeFormat.PLESSEY
                                 || format == BarcodeFormat.UPC_A);
            // Options can enlarge the image but never shrink it below the matrix size.
            if (options != null)
            {
                if (options.Width > width)
                {
                    width = options.Width;
                }
                if (options.Height > height)
                {
                    height = options.Height;
                }
            }
            // Integer division: width 250 over a 95-module matrix gives scale 2, so columns 0 to
            // 189 hold bars and columns 190 to 249 get background. Scale is at least 1 because
            // width is never below the matrix width.
            int scale = width / matrix.Width;
            int scaleY = height / matrix.Height;

            // creating bitmap of the converted bit matrix
            Bitmap bmp = new Bitmap(width, height, PixelFormat.Format24bppRgb);
            // Each axis falls back to the other, so when X has a value, Y has one too.
            float? bitmapResolutionX = DpiX ?? DpiY;
            float? bitmapResolutionY = DpiY ?? DpiX;
            if (bitmapResolutionX != null)
            {
                bmp.SetResolution(bitmapResolutionX.Value, bitmapResolutionY.Value);
            }

            // Text is drawn with this Graphics only after the raw pixel copy, so that the copy
            // does not overwrite the text.
            using (Graphics graphics = Graphics.FromImage(bmp))
            {
                // creating bitmap data from the image
                BitmapData barcodeImage = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height),
                                                ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
                try
                {


                    // create an array containing the barcode pixels and fill it
                    byte[] pixels = new byte[barcodeImage.Stride * height];
                    // Stride rounds each row up to a multiple of four bytes. For width 250 a row
                    // needs 750 bytes and the stride is 752, so 2 padding bytes are skipped per
                    // row.
                    int padding = barcodeImage.Stride - (3 * width);
                    int index = 0;
                    Color pixelSetColor = this.Background;
                    // Each matrix row is written scaleY times and each module scale times, in B,
                    // G, R order, which is how Format24bppRgb lays out bytes in memory.
                    for (int y = 0; y < matrix.Height; y++)
                    {
                        for (int i = 0; i < scaleY; i++)
                        {
                            for (int x = 0; x < matrix.Width; x++)
                            {
                                pixelSetColor = matrix[x, y] ? this.Foreground : this.Background;
                                for (int s = 0; s < scale; s++)
                                {
                                    pixels[index++] = pixelSetColor.B;
                                    pixels[index++] = pixelSetColor.G;
                                    pixels[index++] = pixelSetColor.R;
                                }
                            }
                            for (int x = scale * matrix.Width; x < width; x++)
                            {
                                pixels[index++] = this.Background.B;
                                pixels[index++] = this.Background.G;
                                pixels[index++] = this.Background.R;
                            }
                            index += padding;
                        }
                    }
                    // Rows below the scaled matrix get background; index continues from where the
                    // bar rows stopped.
                    for (int y = scaleY * matrix.Height; y < height; y++)
                    {
                        for (int x = 0; x < width; x++)
                        {
                            pixels[index++] = this.Background.B;
                            pixels[index++] = this.Background.G;
                            pixels[index++] = this.Background.R;
                        }
                        index += padding;
                    }
                    if (includeLabel)
                    {
                        var labelAreaHeight = font.Height;

                        // When the height exceeds the font height, a band one font height tall is
                        // blanked over the bottom of the bars. For example, height 100 and font 16
                        // blank rows 84 to 99. The bitmap size never grows.
                        additionalHeigth = height > labelAreaHeight ? labelAreaHeight : 0;
                        if (additionalHeigth > 0)
                        {
                            // Offset is recomputed from scratch; 3 * width + padding equals the
                            // stride, so this points at the first row of the label band.
                            index = (width * 3 + padding) * (height - additionalHeigth);
                            for (int y = height - additionalHeigth; y < height; y++)
                            {
                                for (int x = 0; x < width; x++)
                                {
                                    pixels[index++] = this.Background.B;
                                    pixels[index++] = this.Background.G;
                                    pixels[index++] = this.Background.R;

                                }
                                index += padding;
                            }
                        }
                    }

                    // copy pixel data to bitmap
                    Marshal.Copy(pixels, 0, barcodeImage.Scan0, pixels.Length);
                }
                finally
                {
                    // Runs even when filling or copying throws, so the bitmap is not left locked.
                    bmp.UnlockBits(barcodeImage);
                }

                // Stays 0 when no label applies or the image is no taller than the font; then no
                // text is drawn.
                if (additionalHeigth > 0)
                {
                    if ((format == BarcodeFormat.EAN_8)
                        || (format == BarcodeFormat.UPC_E))
                    {
                        // Content shorter than the full code length is passed through ZXing's
                        // modulo-10 checksum helper before display.
                        if (content.Length < 8)
                        {
                            content = OneDimensionalCodeWriter.CalculateChecksumDigitModulo10(content);
                        }
                        if (content.Length > 4)
                        {
                            // Three spaces split the digits into two groups: '12345670' becomes
                            // '1234   5670'.
                            content = content.Insert(4, "   ");
                        }
                    }
                    else if (format == BarcodeFormat.EAN_13)
                    {
                        if (content.Length < 13)
                        {
                            content = OneDimensionalCodeWriter.CalculateChecksumDigitModulo10(content);
                        }
                        // Insert at 7 first, then at 1, so the first insert doesn't shift the
                        // second position: '5901234123457' becomes '5   901234   123457'.
                        if (content.Length > 7)
                        {
                            content = content.Insert(7, "   ");
                        }
                        if (content.Length > 1)
                        {
                            content = content.Insert(1, "   ");
                        }
                    }
                    else if (format == BarcodeFormat.UPC_A)
                    {
                        if (content.Length < 12)
                        {
                            content = OneDimensionalCodeWriter.CalculateChecksumDigitModulo10(content);
                        }
                        // Inserts run right to left for the same reason: '036000291452' becomes '0
                        // 36000   29145   2'.
                        if (content.Length > 11)
                        {
                            content = content.Insert(11, "   ");
                        }
                        if (content.Length > 6)
                        {
                            content = content.Insert(6, "   ");
                        }
                        if (content.Length > 1)
                        {
                            content = content.Insert(1, "   ");
                        }
                    }
                    SolidBrush FontBrush = new SolidBrush(Foreground);
                    var stringFormat = new StringFormat() { Alignment = StringAlignment.Center };
                    // Text is centred over the bar area rather than the full width, with its top
                    // at the start of the blanked band.
                    graphics.DrawString(content, font, FontBrush, scale * matrix.Width / 2, height - additionalHeigth, stringFormat);
                }
            }

            return bmp;
        }
    }
}
