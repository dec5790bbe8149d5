// Stand-in for the O2S PDF4NET library, written from the project's callers (Tortara.Framework.WebAPI.Shared/Tortara.Framework.Common.Forms Document,
// Solsalio.Common.Forms DigitalSigning, Tortara.Framework.Common.Forms PDFFileImport, Solsalio.Client DocumentViewerCtrl): a PDF document that is opened
// or created, drawn on, its form filled or flattened, merged and saved, through PDFsharp.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using O2S.Components.PDF4NET.Forms;
using PdfSharp.Pdf;

namespace O2S.Components.PDF4NET
{
    /// <summary>The formats of form data the callers import: all of them FDF files.</summary>
    public enum PDFFormDataFormat
    {
        FDF,
        FormData,
        FDFFormData
    }

    public class PDFFixedDocument
    {
        internal PdfDocument Document;

        public PDFFixedDocument()
        {
            Document = PdfEngine.Create();
        }

        public PDFFixedDocument(string fileName)
        {
            Document = PdfEngine.Open(fileName);
        }

        public PDFFixedDocument(Stream stream)
        {
            Document = PdfEngine.Open(PdfEngine.ReadAll(stream));
        }

        public PDFPageCollection Pages
        {
            get { return new PDFPageCollection(Document); }
        }

        public PDFForm Form
        {
            get { return new PDFForm(Document); }
        }

        public void Save(string fileName)
        {
            PdfEngine.Save(ref Document, fileName);
        }

        public void Save(Stream stream)
        {
            PdfEngine.Save(ref Document, stream);
        }
    }

    public class PDFPageCollection : IEnumerable<PDFPage>
    {
        private readonly PdfDocument document;

        internal PDFPageCollection(PdfDocument document)
        {
            this.document = document;
        }

        public int Count
        {
            get { return document.PageCount; }
        }

        public PDFPage this[int index]
        {
            get { return new PDFPage(document.Pages[index]); }
        }

        /// <summary>Adds an empty Letter page (612 x 792 points).</summary>
        public PDFPage Add()
        {
            PdfPage page = document.AddPage();
            page.Width = PdfSharp.Drawing.XUnit.FromPoint(612);
            page.Height = PdfSharp.Drawing.XUnit.FromPoint(792);
            return new PDFPage(page);
        }

        public IEnumerator<PDFPage> GetEnumerator()
        {
            for (int i = 0; i < document.PageCount; i++)
                yield return this[i];
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class PDFPage
    {
        internal readonly PdfPage Page;
        private Graphics.PDFCanvas canvas;

        internal PDFPage(PdfPage page)
        {
            Page = page;
        }

        /// <summary>Width in points.</summary>
        public double Width
        {
            get { return Page.Width.Point; }
        }

        /// <summary>Height in points.</summary>
        public double Height
        {
            get { return Page.Height.Point; }
        }

        public Graphics.PDFCanvas Canvas
        {
            get { return canvas ?? (canvas = new Graphics.PDFCanvas(Page)); }
        }
    }

    /// <summary>Joins PDF files page by page, in the order they are appended.</summary>
    public class PDFMerger
    {
        private readonly List<byte[]> files = new List<byte[]>();

        /// <summary>
        /// The password is ignored and the file is read as it is, whereas PDF4NET uses it to open
        /// an encrypted file.
        /// </summary>
        public void AppendFile(Stream stream, string password)
        {
            files.Add(PdfEngine.ReadAll(stream));
        }

        public void Save(Stream stream)
        {
            PdfDocument output = PdfEngine.Create();
            foreach (byte[] file in files)
            {
                PdfDocument input = PdfEngine.OpenForImport(file);
                foreach (PdfPage page in input.Pages)
                    output.AddPage(page);
            }
            PdfEngine.Save(ref output, stream);
        }
    }
}

namespace O2S.Components.PDF4NET.Forms
{
    /// <summary>The form of a PDFFixedDocument.</summary>
    public class PDFForm
    {
        private readonly PdfDocument document;

        internal PDFForm(PdfDocument document)
        {
            this.document = document;
        }

        public PDFFieldCollection Fields
        {
            get { return new PDFFieldCollection(document); }
        }

        public void ImportData(Stream stream, PDFFormDataFormat format)
        {
            // The format argument is ignored and every stream is read as FDF, whereas PDF4NET
            // reads the data in the format it is given.
            AcroFormEngine.ImportFdf(document, PdfEngine.ReadAll(stream));
        }

        /// <summary>Turns the fields into page content: the document keeps no form.</summary>
        public void FlattenFields()
        {
            AcroFormEngine.Flatten(document);
        }
    }

    public class PDFFieldCollection : IEnumerable<PDFField>
    {
        private readonly List<PDFField> fields = new List<PDFField>();

        internal PDFFieldCollection(PdfDocument document)
        {
            foreach (PdfDictionary field in AcroFormEngine.TerminalFields(document))
                fields.Add(new PDFField(document, field));
        }

        public int Count
        {
            get { return fields.Count; }
        }

        public PDFField this[int index]
        {
            get { return fields[index]; }
        }

        public IEnumerator<PDFField> GetEnumerator()
        {
            return fields.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class PDFField
    {
        private readonly PdfDocument document;
        internal readonly PdfDictionary Field;

        internal PDFField(PdfDocument document, PdfDictionary field)
        {
            this.document = document;
            Field = field;
        }

        /// <summary>The field's full name (parent names joined with dots).</summary>
        public string Name
        {
            get { return AcroFormEngine.FullName(Field); }
        }

        /// <summary>The value as text ("" when empty; a check box's on-state name when checked).</summary>
        public object Value
        {
            get { return AcroFormEngine.GetValue(Field); }
            set { AcroFormEngine.SetValue(document, Field, value == null ? string.Empty : Convert.ToString(value)); }
        }
    }
}
