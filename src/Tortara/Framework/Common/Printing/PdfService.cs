using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using O2S.Components.PDF4NET;
using O2S.Components.PDF4NET.Graphics;

namespace Tortara.Framework.Common.Printing
{
    /// <summary>
    /// Makes one PDF file out of PDF files and HTML pages. An HTML page is laid out as its text,
    /// line by line (block tags and line breaks start new lines), on pages of the paper given.
    /// </summary>
    public class PdfService
    {
        private const double Margin = 36;
        private const double FontSize = 10;

        /// <summary>Joins the PDF files, in order, into outputPath.</summary>
        public void Merge(string[] pdfFiles, string outputPath)
        {
            PDFMerger merger = new PDFMerger();
            foreach (string file in pdfFiles)
            {
                using (FileStream input = File.OpenRead(file))
                {
                    merger.AppendFile(input, null);
                }
            }
            using (FileStream output = File.Create(outputPath))
            {
                merger.Save(output);
            }
        }

        /// <summary>
        /// Lays the HTML pages out one after the other, at the zoom given (1 is full size), into
        /// outputPath. Each page after the first starts on a new sheet.
        /// </summary>
        public void MergeHtmlFilesToFile(double zoom, string[] htmlPages, string outputPath, PdfPaperType paperType)
        {
            PDFFixedDocument document = new PDFFixedDocument();
            foreach (string html in htmlPages)
            {
                WriteText(document, HtmlToLines(html), zoom);
            }
            document.Save(outputPath);
        }

        /// <summary>
        /// Lays the HTML file out and puts the pages of the PDF file after it, into outputPath.
        /// </summary>
        public void MergeHtmlFileAndPDFToFile(string htmlPath, string pdfPath, string outputPath, PdfPaperType paperType)
        {
            string htmlPdf = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".pdf");
            try
            {
                MergeHtmlFilesToFile(1, new[] { File.ReadAllText(htmlPath) }, htmlPdf, paperType);
                Merge(new[] { htmlPdf, pdfPath }, outputPath);
            }
            finally
            {
                File.Delete(htmlPdf);
            }
        }

        private static List<string> HtmlToLines(string html)
        {
            string text = Regex.Replace(html, @"<(script|style|head)[^>]*>.*?</\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"<br\s*/?>|</(p|div|tr|li|h[1-6]|table|header|footer)>", "\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"</t[dh]>", " ", RegexOptions.IgnoreCase);
            text = WebUtility.HtmlDecode(Regex.Replace(text, @"<[^>]+>", ""));
            List<string> lines = new List<string>();
            foreach (string raw in text.Replace("\r", "").Split('\n'))
            {
                string line = Regex.Replace(raw, @"\s+", " ").Trim();
                if (line.Length > 0)
                {
                    lines.Add(line);
                }
            }
            return lines;
        }

        private static void WriteText(PDFFixedDocument document, List<string> lines, double zoom)
        {
            double size = FontSize * (zoom > 0 ? zoom : 1);
            PDFStandardFont font = new PDFStandardFont(PDFStandardFontFace.Helvetica, size);
            PDFBrush brush = new PDFBrush(new PDFRgbColor());
            PDFPage page = null;
            double y = 0;
            foreach (string line in Wrap(lines, size))
            {
                if (page == null || y + size > page.Height - Margin)
                {
                    page = document.Pages.Add();
                    y = Margin;
                }
                page.Canvas.DrawText(line, font, brush, Margin, y, 0, PDFTextAlign.TopLeft);
                y += size * 1.2;
            }
        }

        // Lines longer than the text width (at about half an em per character) are broken at a space.
        private static IEnumerable<string> Wrap(List<string> lines, double size)
        {
            int width = (int)((612 - 2 * Margin) / (size * 0.5));
            foreach (string line in lines)
            {
                string rest = line;
                while (rest.Length > width)
                {
                    int cut = rest.LastIndexOf(' ', width);
                    if (cut <= 0) cut = width;
                    yield return rest.Substring(0, cut);
                    rest = rest.Substring(cut).TrimStart();
                }
                yield return rest;
            }
        }
    }
}
