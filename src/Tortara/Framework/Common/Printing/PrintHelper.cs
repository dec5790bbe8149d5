using System;
using System.IO;
using System.Text;

namespace Tortara.Framework.Common.Printing
{
    /// <summary>
    /// The paper the client lays PDF pages out on.
    /// </summary>
    public enum PdfPaperType
    {
        /// <summary>US Letter, 612 x 792 points.</summary>
        Letter
    }

    /// <summary>
    /// Helpers for the document files the signing code merges: a stored "PDF" document may be an
    /// HTML page (forms are kept as HTML until they are printed).
    /// </summary>
    public static class PrintHelper
    {
        /// <summary>
        /// True when the file holds an HTML page rather than a PDF: it does not start with the PDF
        /// header and its first non-blank character opens a tag.
        /// </summary>
        public static bool IsHtmlPDFDocument(string fullPath)
        {
            byte[] head = new byte[512];
            int read;
            using (FileStream stream = File.OpenRead(fullPath))
            {
                read = stream.Read(head, 0, head.Length);
            }
            string text = Encoding.UTF8.GetString(head, 0, read).TrimStart('\uFEFF', ' ', '\t', '\r', '\n');
            if (text.StartsWith("%PDF", StringComparison.Ordinal))
            {
                return false;
            }
            return text.StartsWith("<", StringComparison.Ordinal);
        }

        /// <summary>
        /// The paper PDF pages are made on.
        /// </summary>
        public static PdfPaperType GetDefaultPdfPaperType()
        {
            return PdfPaperType.Letter;
        }
    }
}
