// Stand-in for the O2S PDFView4NET library, written from the project's callers (Solsalio.Common/Solsalio.Common.Forms
// DigitalSigning, Tortara.Framework.Common PDFFileImport, Tortara.Framework.Common.Forms Document, Solsalio.Client PDFViewer, DocumentViewerCtrl,
// DigitalSigning): the viewer's document component. It loads a PDF file, gives its form
// fields and pages, imports/exports FDF form data and saves, through the PDF4NET stand-in.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using O2S.Components.PDF4NET;
using O2S.Components.PDFView4NET.Forms;
using PdfSharp.Pdf;

namespace O2S.Components.PDFView4NET
{
    public enum PDFPageLayout
    {
        None,
        Default
    }

    public enum PDFPageMode
    {
        None,
        Default
    }

    public class PDFDocument : Component
    {
        private PdfDocument document;
        private PDFDocumentForm form;
        private byte[] fileContent;

        public PDFDocument()
        {
        }

        public PDFDocument(IContainer container)
        {
            container?.Add(this);
        }

        /// <summary>Raised when a file is loaded or the document closed.</summary>
        internal event EventHandler DocumentChanged;

        /// <summary>Raised when a field's value or state is set through the document.</summary>
        internal event EventHandler FieldsChanged;

        public string SerialNumber { get; set; }

        public object Metadata { get; set; }

        public PDFPageLayout PageLayout { get; set; }

        public PDFPageMode PageMode { get; set; }

        internal PdfDocument Document
        {
            get { return document; }
        }

        public void Load(string fileName)
        {
            SetDocument(File.ReadAllBytes(fileName));
        }

        /// <summary>Loads the PDF file the stream holds (read from its start).</summary>
        public void Load(Stream stream)
        {
            SetDocument(PdfEngine.ReadAll(stream));
        }

        /// <summary>Loads from a file name, a stream or the bytes of a PDF file.</summary>
        public void Load(object source)
        {
            if (source is string)
                Load((string)source);
            else if (source is Stream)
                Load((Stream)source);
            else if (source is byte[])
                SetDocument((byte[])source);
            else
                throw new ArgumentException("A PDF file name, stream or bytes are expected.", nameof(source));
        }

        private void SetDocument(byte[] content)
        {
            document = PdfEngine.Open(content);
            fileContent = content;
            form = null;
            DocumentChanged?.Invoke(this, EventArgs.Empty);
        }

        public void Save(string fileName)
        {
            Loaded();
            fileContent = PdfEngine.ToBytes(ref document);
            File.WriteAllBytes(fileName, fileContent);
        }

        public void Save(Stream stream)
        {
            Loaded();
            fileContent = PdfEngine.ToBytes(ref document);
            stream.Write(fileContent, 0, fileContent.Length);
        }

        public void Close()
        {
            if (document == null)
                return;
            document = null;
            fileContent = null;
            form = null;
            DocumentChanged?.Invoke(this, EventArgs.Empty);
        }

        internal PdfDocument Loaded()
        {
            if (document == null)
                throw new InvalidOperationException("No PDF document is loaded.");
            return document;
        }

        public PDFDocumentForm Form
        {
            get { return form ?? (form = new PDFDocumentForm(this)); }
        }

        public PDFDocumentPageCollection Pages
        {
            get { return new PDFDocumentPageCollection(this); }
        }

        /// <summary>The PDF file last loaded or saved (for drawing its pages; the fields' values are shown apart).</summary>
        internal byte[] FileContent
        {
            get { return fileContent; }
        }

        internal void OnFieldsChanged()
        {
            FieldsChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Close();
            base.Dispose(disposing);
        }
    }

    public class PDFDocumentPageCollection : IEnumerable<PDFDocumentPage>
    {
        private readonly PDFDocument owner;

        internal PDFDocumentPageCollection(PDFDocument owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return owner.Document == null ? 0 : owner.Document.PageCount; }
        }

        public PDFDocumentPage this[int index]
        {
            get { return new PDFDocumentPage(owner, owner.Loaded().Pages[index]); }
        }

        public IEnumerator<PDFDocumentPage> GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
                yield return this[i];
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>A page of a PDFDocument: the form fields that have a widget on it.</summary>
    public class PDFDocumentPage
    {
        private readonly PDFDocument owner;
        internal readonly PdfPage Page;

        internal PDFDocumentPage(PDFDocument owner, PdfPage page)
        {
            this.owner = owner;
            Page = page;
        }

        public PDFFieldCollection Fields
        {
            get { return new PDFFieldCollection(owner, AcroFormEngine.FieldsOfPage(owner.Loaded(), Page)); }
        }
    }
}
