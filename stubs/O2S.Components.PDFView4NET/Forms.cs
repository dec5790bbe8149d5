// Stand-in for the O2S PDFView4NET library, written from the project's callers (Solsalio.Common/Solsalio.Common.Forms
// DigitalSigning, Tortara.Framework.Common PDFFileImport, Tortara.Framework.Common.Forms Document, Solsalio.Client PDFViewer, DocumentViewerCtrl): the
// form of a viewer document, its fields (text, check box, lists, buttons) and FDF import/export.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using O2S.Components.PDF4NET;
using PdfSharp.Pdf;

namespace O2S.Components.PDFView4NET.Forms
{
    /// <summary>
    /// Form fields are read live from the PdfSharp dictionaries through AcroFormEngine. Each access
    /// to Fields, Items or Widgets builds new wrapper objects, so the wrappers keep no state of
    /// their own. Setters write to the dictionary and then raise the owner's FieldsChanged. Create
    /// picks the wrapper class from the field kind, and radio buttons, buttons and signatures get a
    /// plain PDFField. Import and export need a loaded document, because Loaded throws otherwise.
    /// In this stub they read and write FDF whatever format is passed. An export writes every field
    /// unless IgnoreEmptyValues is given, so FlatNonHiddenReadonlyFields acts like All.
    /// </summary>
    public enum PDFFieldType
    {
        Text,
        TextField = Text,
        CheckBox,
        Checkbox = CheckBox,
        RadioButton,
        Button,
        DropDownList,
        ListBox,
        Signature
    }

    /// <summary>Which fields an export writes.</summary>
    public enum PDFExportDataOptions
    {
        All,
        IgnoreEmptyValues,
        FlatNonHiddenReadonlyFields
    }

    public class PDFDocumentForm
    {
        private readonly PDFDocument owner;

        internal PDFDocumentForm(PDFDocument owner)
        {
            this.owner = owner;
        }

        public PDFFieldCollection Fields
        {
            get { return new PDFFieldCollection(owner, owner.Document == null ? new List<PdfDictionary>() : AcroFormEngine.TerminalFields(owner.Document)); }
        }

        /// <summary>Fills the fields from an FDF file.</summary>
        public void ImportData(string fileName, PDFFormDataFormat format)
        {
            Import(File.ReadAllBytes(fileName));
        }

        /// <summary>Fills the fields from the FDF data the stream holds (read from its start).</summary>
        public void ImportData(Stream stream, PDFFormDataFormat format)
        {
            Import(PdfEngine.ReadAll(stream));
        }

        private void Import(byte[] fdf)
        {
            AcroFormEngine.ImportFdf(owner.Loaded(), fdf);
            owner.OnFieldsChanged();
        }

        /// <summary>Writes the fields' values to an FDF file; pdfFileName is the PDF file it names.</summary>
        public void ExportData(string fileName, PDFFormDataFormat format, PDFExportDataOptions options, string pdfFileName)
        {
            using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                ExportData(stream, format, options, pdfFileName);
        }

        public void ExportData(Stream stream, PDFFormDataFormat format, PDFExportDataOptions options, string pdfFileName)
        {
            AcroFormEngine.ExportFdf(owner.Loaded(), stream, options == PDFExportDataOptions.IgnoreEmptyValues, pdfFileName);
        }

        public void ExportData(Stream stream, O2S.Components.PDFRender4NET.PDFFormDataFormat format, PDFExportDataOptions options, string pdfFileName)
        {
            ExportData(stream, PDFFormDataFormat.FDF, options, pdfFileName);
        }
    }

    public class PDFFieldCollection : IEnumerable<PDFField>
    {
        private readonly List<PDFField> fields;

        internal PDFFieldCollection(PDFDocument owner, IEnumerable<PdfDictionary> fields)
        {
            this.fields = fields.Select(f => PDFField.Create(owner, f)).ToList();
        }

        public int Count
        {
            get { return fields.Count; }
        }

        public PDFField this[int index]
        {
            get { return fields[index]; }
        }

        public PDFField this[string name]
        {
            get { return fields.FirstOrDefault(f => f.Name == name); }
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
        internal readonly PDFDocument Owner;
        internal readonly PdfDictionary Field;

        internal PDFField(PDFDocument owner, PdfDictionary field)
        {
            Owner = owner;
            Field = field;
        }

        internal static PDFField Create(PDFDocument owner, PdfDictionary field)
        {
            switch (AcroFormEngine.Kind(field))
            {
                case AcroFieldKind.CheckBox:
                    return new PDFCheckBoxField(owner, field);
                case AcroFieldKind.DropDownList:
                    return new PDFDropDownListField(owner, field);
                case AcroFieldKind.ListBox:
                    return new PDFListBoxField(owner, field);
                default:
                    return new PDFField(owner, field);
            }
        }

        /// <summary>The field's full name (parent names joined with dots).</summary>
        public string Name
        {
            get { return AcroFormEngine.FullName(Field); }
        }

        public PDFFieldType Type
        {
            get
            {
                switch (AcroFormEngine.Kind(Field))
                {
                    case AcroFieldKind.CheckBox: return PDFFieldType.CheckBox;
                    case AcroFieldKind.RadioButton: return PDFFieldType.RadioButton;
                    case AcroFieldKind.Button: return PDFFieldType.Button;
                    case AcroFieldKind.DropDownList: return PDFFieldType.DropDownList;
                    case AcroFieldKind.ListBox: return PDFFieldType.ListBox;
                    case AcroFieldKind.Signature: return PDFFieldType.Signature;
                    default: return PDFFieldType.Text;
                }
            }
        }

        /// <summary>The value as text ("" when empty; a check box's on-state name when checked).</summary>
        public object Value
        {
            get { return AcroFormEngine.GetValue(Field); }
            set
            {
                AcroFormEngine.SetValue(Owner.Loaded(), Field, value == null || value is DBNull ? string.Empty : Convert.ToString(value));
                Owner.OnFieldsChanged();
            }
        }

        public bool ReadOnly
        {
            get { return AcroFormEngine.IsReadOnly(Field); }
            set
            {
                AcroFormEngine.SetReadOnly(Field, value);
                Owner.OnFieldsChanged();
            }
        }

        public bool Required
        {
            get { return AcroFormEngine.IsRequired(Field); }
        }

        public PDFWidgetCollection Widgets
        {
            get { return new PDFWidgetCollection(AcroFormEngine.Widgets(Field).Select(w => new PDFWidget(Owner, w)).ToList()); }
        }
    }

    public class PDFCheckBoxField : PDFField
    {
        internal PDFCheckBoxField(PDFDocument owner, PdfDictionary field)
            : base(owner, field)
        {
        }

        public bool Checked
        {
            get { return AcroFormEngine.IsChecked(Field); }
            set
            {
                AcroFormEngine.SetChecked(Owner.Loaded(), Field, value);
                Owner.OnFieldsChanged();
            }
        }
    }

    /// <summary>An entry of a list field: the text shown and the value exported.</summary>
    public class PDFListItem
    {
        internal PDFListItem(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }

        public string Value { get; }
    }

    public abstract class PDFChoiceField : PDFField
    {
        internal PDFChoiceField(PDFDocument owner, PdfDictionary field)
            : base(owner, field)
        {
        }

        public List<PDFListItem> Items
        {
            get { return AcroFormEngine.Options(Field).Select(o => new PDFListItem(o.Key, o.Value)).ToList(); }
        }

        /// <summary>The export value of the chosen entry, "" when none is chosen.</summary>
        public object SelectedValue
        {
            get
            {
                string value = AcroFormEngine.GetValue(Field);
                return Items.Any(i => i.Value == value) ? value : string.Empty;
            }
        }
    }

    public class PDFDropDownListField : PDFChoiceField
    {
        internal PDFDropDownListField(PDFDocument owner, PdfDictionary field)
            : base(owner, field)
        {
        }
    }

    public class PDFListBoxField : PDFChoiceField
    {
        internal PDFListBoxField(PDFDocument owner, PdfDictionary field)
            : base(owner, field)
        {
        }
    }

    /// <summary>One appearance of a field on a page.</summary>
    public class PDFWidget
    {
        private readonly PDFDocument owner;
        internal readonly PdfDictionary Widget;

        internal PDFWidget(PDFDocument owner, PdfDictionary widget)
        {
            this.owner = owner;
            Widget = widget;
        }

        /// <summary>The widget's place among all the document's widgets, page by page.</summary>
        public int TabOrder
        {
            get { return AcroFormEngine.TabOrder(owner.Loaded(), Widget); }
        }
    }

    public class PDFWidgetCollection : IEnumerable<PDFWidget>
    {
        private readonly List<PDFWidget> widgets;

        internal PDFWidgetCollection(List<PDFWidget> widgets)
        {
            this.widgets = widgets;
        }

        public int Count
        {
            get { return widgets.Count; }
        }

        public PDFWidget this[int index]
        {
            get { return widgets[index]; }
        }

        public IEnumerator<PDFWidget> GetEnumerator()
        {
            return widgets.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
