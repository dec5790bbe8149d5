// Stand-in for the O2S PDFRender4NET library, written from the project's callers
// (Tortara.Framework.Report PrintReportAsPDF, Solsalio.Client PDFViewer): opens a PDF file (through the PDF4NET stand-in),
// renders its pages to bitmaps (handed on to Docnet.Core / PDFium) and prints them on a printer.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.InteropServices;
using Docnet.Core;
using Docnet.Core.Models;

namespace O2S.Components.PDFRender4NET
{
    /// <summary>The form data format the viewer's callers export: an FDF file.</summary>
    public enum PDFFormDataFormat
    {
        FDF
    }

    /// <summary>How a page is fitted to the paper.</summary>
    public enum PageScaling
    {
        /// <summary>Scaled to the printable area, keeping its proportions.</summary>
        FitPage,
        /// <summary>As FitPage, turned a quarter when the page and paper lie different ways, and centred.</summary>
        AutoRotateAndCenter
    }

    public class PDFPrintSettings
    {
        public PDFPrintSettings(PrinterSettings printerSettings)
        {
            PrinterSettings = printerSettings;
        }

        public PrinterSettings PrinterSettings { get; }

        public PageScaling PageScaling { get; set; }
    }

    public class PDFFile : IDisposable
    {
        private static readonly object Printing = new object();

        private byte[] data;

        private PDFFile(byte[] data)
        {
            this.data = data;
            PageCount = O2S.Components.PDF4NET.PdfEngine.OpenForImport(data).PageCount;
        }

        /// <summary>Opens the PDF file the stream holds (read from its start).</summary>
        public static PDFFile Open(Stream stream)
        {
            if (stream.CanSeek)
                stream.Position = 0;
            using (MemoryStream copy = new MemoryStream())
            {
                stream.CopyTo(copy);
                return new PDFFile(copy.ToArray());
            }
        }

        public int PageCount { get; }

        /// <summary>Prints every page (or the printer settings' page range) on the settings' printer.</summary>
        public void Print(PDFPrintSettings settings)
        {
            if (data == null)
                throw new ObjectDisposedException(nameof(PDFFile));
            PrinterSettings printer = settings.PrinterSettings ?? new PrinterSettings();
            int first = 0;
            int last = PageCount - 1;
            if (printer.PrintRange == PrintRange.SomePages)
            {
                first = Math.Max(0, printer.FromPage - 1);
                last = Math.Min(last, printer.ToPage - 1);
            }
            int next = first;
            using (PrintDocument document = new PrintDocument())
            {
                document.PrinterSettings = printer;
                document.DefaultPageSettings = printer.DefaultPageSettings;
                document.PrintController = new StandardPrintController();
                document.PrintPage += (sender, e) =>
                {
                    if (next > last)
                    {
                        e.HasMorePages = false;
                        return;
                    }
                    using (Bitmap page = PageRenderer.Render(data, next, printer.DefaultPageSettings.PrinterResolution.X > 0 ? Math.Min(300, printer.DefaultPageSettings.PrinterResolution.X) : 150))
                        DrawOnPaper(e.Graphics, page, e.MarginBounds, settings.PageScaling);
                    next++;
                    e.HasMorePages = next <= last;
                };
                // one job at a time: Mono's print service spools a job to one temporary file of the process (a static
                // field), so jobs printed at once from several threads (Print All Orders' background prints) mixed up: one
                // was sent twice, another empty
                if (first <= last)
                    lock (Printing)
                        document.Print();
            }
        }

        private static void DrawOnPaper(System.Drawing.Graphics graphics, Bitmap page, Rectangle area, PageScaling scaling)
        {
            bool pageLandscape = page.Width > page.Height;
            bool paperLandscape = area.Width > area.Height;
            if (scaling == PageScaling.AutoRotateAndCenter && pageLandscape != paperLandscape)
                page.RotateFlip(RotateFlipType.Rotate90FlipNone);
            double scale = Math.Min((double)area.Width / page.Width, (double)area.Height / page.Height);
            int width = (int)(page.Width * scale);
            int height = (int)(page.Height * scale);
            int left = area.Left;
            int top = area.Top;
            if (scaling == PageScaling.AutoRotateAndCenter)
            {
                left += (area.Width - width) / 2;
                top += (area.Height - height) / 2;
            }
            graphics.DrawImage(page, new Rectangle(left, top, width, height));
        }

        public void Dispose()
        {
            data = null;
        }
    }

    /// <summary>Renders PDF pages to bitmaps through PDFium (Docnet.Core), on white.</summary>
    internal static class PageRenderer
    {
        private static readonly object Sync = new object();

        /// <summary>The page (0-based) at the given resolution (72 = one pixel a point).</summary>
        internal static Bitmap Render(byte[] pdf, int pageIndex, double dpi)
        {
            byte[] pixels;
            int width;
            int height;
            lock (Sync)
            {
                using (var reader = DocLib.Instance.GetDocReader(pdf, new PageDimensions(dpi / 72.0)))
                using (var page = reader.GetPageReader(pageIndex))
                {
                    pixels = page.GetImage(RenderFlags.RenderAnnotations);
                    width = page.GetPageWidth();
                    height = page.GetPageHeight();
                }
            }
            Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            BitmapData bits = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            try
            {
                for (int row = 0; row < height; row++)
                    Marshal.Copy(pixels, row * width * 4, IntPtr.Add(bits.Scan0, row * bits.Stride), width * 4);
            }
            finally
            {
                bitmap.UnlockBits(bits);
            }
            Bitmap onWhite = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(onWhite))
            {
                graphics.Clear(Color.White);
                graphics.DrawImage(bitmap, 0, 0, width, height);
            }
            bitmap.Dispose();
            return onWhite;
        }
    }
}

namespace O2S.Components.PDFRender4NET.Printing
{
    // Imported by Tortara.Framework.Report PrintReportAsPDF and Solsalio.Client PDFViewer without using a type from it.
    internal static class NamespaceMarker { }
}
