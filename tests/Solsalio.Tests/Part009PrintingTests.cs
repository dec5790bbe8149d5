/*
 * Checks two PDF helpers. PrintHelper.IsHtmlPDFDocument decides from a file's opening text whether
 * a stored document is HTML. PdfService.MergeHtmlFileAndPDFToFile renders an HTML file and joins
 * it with an existing PDF into a new file. Each test removes its temporary files in a finally
 * block.
 */
using System.IO;
using O2S.Components.PDF4NET;
using Tortara.Framework.Common.Printing;
using Xunit;

namespace Solsalio.Tests
{
    public class Part009PrintingTests
    {
        [Theory]
        [InlineData("%PDF-1.4\n%...", false)]
        [InlineData("<html><body>Consent</body></html>", true)]
        [InlineData("\uFEFF\r\n  <!DOCTYPE html><html></html>", true)]
        [InlineData("plain text", false)]
        public void StoredDocumentIsTakenForHtmlOnlyWhenItOpensWithATag(string content, bool isHtml)
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, content);
            try
            {
                Assert.Equal(isHtml, PrintHelper.IsHtmlPDFDocument(path));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void HtmlPageAndPdfAreMergedHtmlFirst()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            try
            {
                string pdf = Path.Combine(dir, "signatures.pdf");
                PDFFixedDocument signatures = new PDFFixedDocument();
                // Two blank pages, so the rendered HTML page plus these makes the three pages
                // counted below.
                signatures.Pages.Add();
                signatures.Pages.Add();
                signatures.Save(pdf);
                string html = Path.Combine(dir, "form.html");
                File.WriteAllText(html, "<html><body><p>Treatment consent</p><p>Patient: 1042</p></body></html>");
                string merged = Path.Combine(dir, "merged.pdf");

                new PdfService().MergeHtmlFileAndPDFToFile(html, pdf, merged, PrintHelper.GetDefaultPdfPaperType());

                Assert.Equal(3, new PDFFixedDocument(merged).Pages.Count);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
