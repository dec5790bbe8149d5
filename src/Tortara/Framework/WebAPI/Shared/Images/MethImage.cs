/*
 * Wraps a System.Drawing image and produces either a cropped, scaled tile or an encoded byte
 * array. getCroppedImage drives the main path: cropWhiteSpace splits the bitmap into per-pixel
 * channel arrays with GetRGB, scans them for the box around non-white content, cuts that box out,
 * and resizes it with ResizeImage to fit the requested size. It then paints the result onto a
 * white canvas of exactly that size. The result is kept in croppedImage while Image stays
 * unchanged, and GetImageByteArray always encodes Image, not the cropped copy.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace Tortara.Framework.WebAPI.Shared.Images
{
    public class MethImage
    {
        //*******Variables************************
        #region Properties
        public int ImageId { get; set; }
        public string KeyId { get; set; }
        public MethImageType Type { get; set; }
        public MethImageFormat Format { get; set; }
        public int ImageHeight { get; set; }
        public int ImageWidth { get; set; }
        public int ImageSize { get; set; }
        public bool Crop { set; get; }
        /// <summary>
        /// Source for cropping and encoding; the image and ID constructors set it, while the
        /// parameterless constructor leaves it null.
        /// </summary>
        public Image Image { get; set; }
        #endregion
        //*******Class-Level Variables************
        private String connString;
        private DataSet dsImageData;
        /// <summary>
        /// Encoded image bytes that RenderImage decodes into Image.
        /// </summary>
        public byte[] imageData;
        private Image croppedImage;

        //*******Methods**************************
        public MethImage()
        {
        }

        public MethImage(Image image)
        {
            this.Image = image;
        }
        /// <summary>
        /// Stores the ID and connection string, then decodes imageData at once through Initialize,
        /// so Image, ImageHeight and ImageWidth are filled before the constructor returns.
        /// </summary>
        public MethImage(int imageId, String connectionString)
        {
            this.ImageId = imageId;
            this.connString = connectionString;
            this.Initialize();
        }

        //*******Private Methods******************
        private void Initialize()
        {
            this.RenderImage();
        }

        public Image getImage()
        {
            return this.Image;
        }

        /// <summary>
        /// Crops and scales on every call, overwriting the previous croppedImage; the bitmap
        /// returned is exactly width by height unless no content box was found, in which case Image
        /// itself comes back.
        /// </summary>
        public Image getCroppedImage(int height, int width, CropHPosition hPos, CropVPosition vPos)
        {
            this.cropWhiteSpace(height, width, hPos, vPos);
            return this.croppedImage;
        }

        private void RenderImage()
        {
            // Image.FromStream needs its stream for the image's whole lifetime, so the
            // MemoryStream is left open rather than disposed.
            MemoryStream imageStream = new MemoryStream(this.imageData);
            this.Image = Image.FromStream(imageStream);
            this.ImageHeight = this.Image.Height;
            this.ImageWidth = this.Image.Width;
        }

        /// <summary>
        /// Locks the bitmap as 24-bit RGB, copies the raw rows out and splits them into three
        /// arrays in row-major pixel order, so pixel px sits at row px / Width and column px %
        /// Width.
        /// </summary>
        private byte[][] GetRGB(Bitmap bmp)
        {
            BitmapData rgbData = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
            IntPtr ptr = rgbData.Scan0;
            int numPixels = bmp.Width * bmp.Height;
            int numBytes = rgbData.Stride * bmp.Height;
            // Stride rounds each row up to a multiple of four bytes, and padding is the unused
            // tail; for example, width 5 gives 15 data bytes, stride 16 and padding 1.
            int padding = rgbData.Stride - (bmp.Width * 3);
            int pixels = 0;
            int lines = 1;
            byte[] red = new byte[numPixels];
            byte[] green = new byte[numPixels];
            byte[] blue = new byte[numPixels];
            byte[] rgbValues = new byte[numBytes];
            //copy the RGB values into an array
            Marshal.Copy(ptr, rgbValues, 0, numBytes);
            //seperate the values into red green blue
            for (int i = 0; pixels < numPixels; i += 3)
            {
                // When i reaches the end of the current row's pixel data it skips the padding;
                // with stride 16 and padding 1, i reaches 15 and jumps to 16, the start of the
                // second row.
                if (i == (rgbData.Stride * lines) - padding)
                {
                    i += padding; lines++;
                }
                red[pixels] = rgbValues[i]; green[pixels] = rgbValues[i + 1]; blue[pixels] = rgbValues[i + 2]; pixels++;
            }

            // LockBits must be paired with UnlockBits before the bitmap is cloned and drawn in the
            // crop code.
            bmp.UnlockBits(rgbData);

            return new byte[][] { red, green, blue };
        }

        private void cropWhiteSpace(int height, int width, CropHPosition hPos, CropVPosition vPos)
        {
            // Requires Image to be a Bitmap; the cast throws for any other Image subtype.
            Bitmap bmp = (Bitmap)this.Image;
            byte[][] rgb = GetRGB((Bitmap)this.Image);

            int lastRow = bmp.Height - 1;
            // lastCol holds the width, not the last column index; the last column is lastCol - 1
            // throughout.
            int lastCol = bmp.Width;
            int topMargin = 0;
            int bottomMargin = lastRow;
            // leftMargin starts past the right edge and rightMargin at 0, so values the scan never
            // touched can be recognized afterwards and replaced.
            int leftMargin = bmp.Width;
            int rightMargin = 0;
            // whiteCount is the current run of white pixels in the row; it resets on any non-white
            // pixel and at each row end, so it equals lastCol only for an entirely white row.
            int whiteCount = 0;
            bool lastPixelAddedToMargin = false;
            int colors = 95; //percent of 255 to consider pixles white

            for (int px = 0; px < rgb[0].Length; px++)
            {
                int col = px % lastCol;
                int row = (int)Math.Floor((decimal)((double)px / (double)lastCol));
                // Integer math gives 255 * 95 / 100 = 242, so a pixel counts as white only when
                // all three channel bytes are at least 242.
                int cutOff = ((255 * colors) / 100);
                if (rgb[0][px] >= cutOff && rgb[1][px] >= cutOff && rgb[2][px] >= cutOff)
                {
                    //Is white
                    whiteCount++;
                    // rightMargin takes the column of the first white pixel after content, keeping
                    // the largest across rows; content in columns 10 to 40 puts it at 41.
                    rightMargin = (col > rightMargin && whiteCount == 1) ? col : rightMargin;
                }
                else
                {
                    //Not White
                    leftMargin = (col < leftMargin && whiteCount >= 1) ? col : leftMargin;
                    // Content running right up to the last column sets rightMargin to that column.
                    rightMargin = (col == (lastCol - 1) && whiteCount == 0) ? (lastCol - 1) : rightMargin;
                    whiteCount = 0;
                }

                if (whiteCount == lastCol)
                {
                    // A fully white row moves topMargin down only while it lies within two rows of
                    // the current topMargin; blank rows 0, 1 and 2 carry it to 2, but a blank row
                    // 5 after content in rows 3 and 4 leaves it at 2.
                    topMargin = ((row - topMargin) < 3) ? row : topMargin;
                    // bottomMargin moves to a blank row that directly follows a content row,
                    // provided that row is more than one row below topMargin.
                    bottomMargin = (lastPixelAddedToMargin && col == (lastCol - 1) && row > (topMargin + 1)) ? row : bottomMargin;
                }

                leftMargin = (col == 0 && whiteCount == 0) ? 0 : leftMargin;
                // If the last row still has content and the row above it did too, bottomMargin
                // becomes the full height so the crop keeps the bottom row.
                bottomMargin = (row == lastRow && col == (lastCol - 1) && whiteCount != lastCol) && lastPixelAddedToMargin ? lastRow + 1 : bottomMargin;

                if (col == (lastCol - 1))
                {
                    // Records whether this row had any non-white pixel before whiteCount resets
                    // for the next row.
                    lastPixelAddedToMargin = whiteCount < lastCol;
                    whiteCount = 0;
                }
            }

            // Untouched margins fall back to the full width: rightMargin 0 becomes the width, and
            // leftMargin still at the width becomes 0.
            rightMargin = (rightMargin == 0) ? lastCol : rightMargin;
            leftMargin = (leftMargin == lastCol) ? 0 : leftMargin;

            // A height of zero or less means no content box was found, so croppedImage is the
            // original bitmap, neither scaled nor padded.
            if (bottomMargin - topMargin > 0)
            {
                //apply crop and or scale
                Bitmap croppedBmp = (Bitmap)bmp.Clone(new Rectangle(leftMargin, topMargin, (rightMargin - leftMargin + 1), (bottomMargin - topMargin)), bmp.PixelFormat);
                // Aspect ratios of the crop are compared with the target's to choose the fitting
                // side.
                Double ratioW = (Double)(float)croppedBmp.Width / (Double)croppedBmp.Height;
                Double ratioH = (Double)(float)croppedBmp.Height / (Double)croppedBmp.Width;
                Double scale = (Double)((double)(width) / (double)(height));
                int adjWidth;
                int adjHeight;

                // A crop narrower than the target fits by height: a 50x100 crop into 100x100
                // becomes 50 wide and 100 high, while a 200x100 crop fits by width and becomes 100
                // wide and 100 * 0.5 = 50 high.
                if (ratioW < scale)
                {
                    //scale height, then straight width
                    adjHeight = height;
                    adjWidth = Convert.ToInt32(height * ratioW);
                }
                else
                {
                    //scale width, then straight height
                    adjHeight = Convert.ToInt32(width * ratioH);
                    adjWidth = width;
                }


                // The crop is resized to the fitted size, which is at most width by height, so it
                // fits inside the canvas.
                croppedBmp = ResizeImage(croppedBmp, adjWidth, adjHeight);

                //center scaled pic
                Bitmap maskedBmp = new Bitmap(width, height);
                int vOffset = 0, hOffset = 0;

                // Positions other than center and bottom leave vOffset at 0, the top; a 50-high
                // image centered in a 100-high canvas gets (100 - 50) / 2 = 25.
                if (vPos == CropVPosition.center)
                {
                    vOffset = (maskedBmp.Height - croppedBmp.Height) / 2;
                }
                if (vPos == CropVPosition.bottom)
                {
                    vOffset = maskedBmp.Height - croppedBmp.Height;
                }

                // Horizontal placement works the same way: positions other than center and right
                // leave hOffset at 0, the left edge.
                if (hPos == CropHPosition.center)
                {
                    hOffset = (maskedBmp.Width - croppedBmp.Width) / 2;
                }
                if (hPos == CropHPosition.right)
                {
                    hOffset = (maskedBmp.Width - croppedBmp.Width);
                }

                // The white fill makes the uncovered canvas match the white that was trimmed away.
                using (Graphics g = Graphics.FromImage(maskedBmp))
                {
                    //start with white background, then layer on image
                    g.FillRectangle(new System.Drawing.SolidBrush(System.Drawing.Color.White), new System.Drawing.Rectangle(0, 0, width, height));
                    g.DrawImage(croppedBmp, new System.Drawing.Rectangle(hOffset, vOffset, croppedBmp.Width, croppedBmp.Height));
                }


                bmp = maskedBmp;
            }
            this.croppedImage = bmp;
        }

        /// <summary>
        /// Draws the whole source into a new width-by-height bitmap with high-quality bicubic
        /// settings and carries over the source DPI; it does not keep the aspect ratio, so callers
        /// choose a fitting size.
        /// </summary>
        public static Bitmap ResizeImage(Image image, int width, int height)
        {
            var destRect = new Rectangle(0, 0, width, height);
            var destImage = new Bitmap(width, height);

            destImage.SetResolution(image.HorizontalResolution, image.VerticalResolution);

            using (var graphics = Graphics.FromImage(destImage))
            {
                // SourceCopy writes source pixels over the destination instead of blending with
                // it.
                graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
                graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

                using (var wrapMode = new ImageAttributes())
                {
                    // TileFlipXY mirrors the image at its edges, so the bicubic filter samples
                    // real pixels past the border instead of empty ones, avoiding a faint rim.
                    wrapMode.SetWrapMode(System.Drawing.Drawing2D.WrapMode.TileFlipXY);
                    graphics.DrawImage(image, destRect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, wrapMode);
                }
            }

            return destImage;
        }

        /// <summary>
        /// Encodes Image in the format chosen by Format, falling back to BMP for any value not
        /// listed, and returns the bytes.
        /// </summary>
        public byte[] GetImageByteArray()
        {
            MemoryStream ms = new MemoryStream();
            ImageFormat format;
            switch (Format)
            {
                case MethImageFormat.jpg:
                    format = ImageFormat.Jpeg;
                    break;
                case MethImageFormat.gif:
                    format = ImageFormat.Gif;
                    break;
                case MethImageFormat.tif:
                    format = ImageFormat.Tiff;
                    break;
                case MethImageFormat.bmp:
                    format = ImageFormat.Bmp;
                    break;
                case MethImageFormat.png:
                    format = ImageFormat.Png;
                    break;
                default:
                    format = ImageFormat.Bmp;
                    break;
            }
            this.Image.Save(ms, format);
            return ms.ToArray();
        }
    }
}
