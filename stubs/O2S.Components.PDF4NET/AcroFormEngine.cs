// Stand-in for the O2S PDF4NET library, written from the project's callers: the AcroForm work
// behind the stand-in's form objects (field list, values, read-only, FDF import/export, flatten),
// on top of PDFsharp's object model. Used by the PDFView4NET stand-in too.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Advanced;

namespace O2S.Components.PDF4NET
{
    internal enum AcroFieldKind { Text, CheckBox, RadioButton, Button, DropDownList, ListBox, Signature, Unknown }

    internal static class AcroFormEngine
    {
        private const int FlagReadOnly = 1;
        private const int FlagRequired = 2;
        private const int FlagRadio = 1 << 15;
        private const int FlagPushButton = 1 << 16;
        private const int FlagCombo = 1 << 17;

        private static PdfDictionary AcroForm(PdfDocument document)
        {
            return PdfEngine.Resolve(document.Internals.Catalog.Elements["/AcroForm"]) as PdfDictionary;
        }

        /// <summary>The terminal fields of the document's form, in the form's order.</summary>
        internal static List<PdfDictionary> TerminalFields(PdfDocument document)
        {
            List<PdfDictionary> result = new List<PdfDictionary>();
            PdfDictionary form = document == null ? null : AcroForm(document);
            PdfArray fields = form == null ? null : PdfEngine.Resolve(form.Elements["/Fields"]) as PdfArray;
            if (fields != null)
                Collect(fields, result);
            return result;
        }

        private static void Collect(PdfArray fields, List<PdfDictionary> result)
        {
            foreach (PdfItem item in fields.Elements)
            {
                PdfDictionary field = PdfEngine.Resolve(item) as PdfDictionary;
                if (field == null)
                    continue;
                PdfArray kids = PdfEngine.Resolve(field.Elements["/Kids"]) as PdfArray;
                bool hasFieldKids = kids != null && kids.Elements.Any(k => (PdfEngine.Resolve(k) as PdfDictionary)?.Elements.ContainsKey("/T") == true);
                if (hasFieldKids)
                    Collect(kids, result);
                else
                    result.Add(field);
            }
        }

        /// <summary>The terminal fields that have a widget on the given page.</summary>
        internal static List<PdfDictionary> FieldsOfPage(PdfDocument document, PdfPage page)
        {
            List<PdfDictionary> result = new List<PdfDictionary>();
            foreach (PdfDictionary widget in PageWidgets(page))
            {
                PdfDictionary field = FieldOfWidget(widget);
                if (field != null && !result.Contains(field))
                    result.Add(field);
            }
            return result;
        }

        internal static List<PdfDictionary> PageWidgets(PdfPage page)
        {
            List<PdfDictionary> result = new List<PdfDictionary>();
            PdfArray annots = PdfEngine.Resolve(page.Elements["/Annots"]) as PdfArray;
            if (annots == null)
                return result;
            foreach (PdfItem item in annots.Elements)
            {
                PdfDictionary annot = PdfEngine.Resolve(item) as PdfDictionary;
                if (annot != null && annot.Elements.GetName("/Subtype") == "/Widget")
                    result.Add(annot);
            }
            return result;
        }

        internal static PdfDictionary FieldOfWidget(PdfDictionary widget)
        {
            if (widget.Elements.ContainsKey("/T"))
                return widget;
            return PdfEngine.Resolve(widget.Elements["/Parent"]) as PdfDictionary;
        }

        internal static List<PdfDictionary> Widgets(PdfDictionary field)
        {
            List<PdfDictionary> result = new List<PdfDictionary>();
            PdfArray kids = PdfEngine.Resolve(field.Elements["/Kids"]) as PdfArray;
            if (kids != null)
            {
                foreach (PdfItem item in kids.Elements)
                {
                    PdfDictionary kid = PdfEngine.Resolve(item) as PdfDictionary;
                    if (kid != null)
                        result.Add(kid);
                }
            }
            else if (field.Elements.GetName("/Subtype") == "/Widget" || field.Elements.ContainsKey("/Rect"))
            {
                result.Add(field);
            }
            return result;
        }

        internal static string FullName(PdfDictionary field)
        {
            List<string> parts = new List<string>();
            for (PdfDictionary node = field; node != null; node = PdfEngine.Resolve(node.Elements["/Parent"]) as PdfDictionary)
            {
                PdfString part = PdfEngine.Resolve(node.Elements["/T"]) as PdfString;
                if (part != null)
                    parts.Insert(0, part.Value);
            }
            return string.Join(".", parts);
        }

        private static PdfItem Inherited(PdfDictionary field, string key)
        {
            for (PdfDictionary node = field; node != null; node = PdfEngine.Resolve(node.Elements["/Parent"]) as PdfDictionary)
            {
                if (node.Elements.ContainsKey(key))
                    return PdfEngine.Resolve(node.Elements[key]);
            }
            return null;
        }

        private static int Flags(PdfDictionary field)
        {
            PdfInteger flags = Inherited(field, "/Ff") as PdfInteger;
            return flags == null ? 0 : flags.Value;
        }

        internal static AcroFieldKind Kind(PdfDictionary field)
        {
            PdfName type = Inherited(field, "/FT") as PdfName;
            int flags = Flags(field);
            switch (type == null ? string.Empty : type.Value)
            {
                case "/Tx":
                    return AcroFieldKind.Text;
                case "/Btn":
                    if ((flags & FlagPushButton) != 0)
                        return AcroFieldKind.Button;
                    return (flags & FlagRadio) != 0 ? AcroFieldKind.RadioButton : AcroFieldKind.CheckBox;
                case "/Ch":
                    return (flags & FlagCombo) != 0 ? AcroFieldKind.DropDownList : AcroFieldKind.ListBox;
                case "/Sig":
                    return AcroFieldKind.Signature;
                default:
                    return AcroFieldKind.Unknown;
            }
        }

        internal static bool IsReadOnly(PdfDictionary field)
        {
            return (Flags(field) & FlagReadOnly) != 0;
        }

        internal static bool IsRequired(PdfDictionary field)
        {
            return (Flags(field) & FlagRequired) != 0;
        }

        internal static void SetReadOnly(PdfDictionary field, bool readOnly)
        {
            int flags = Flags(field);
            flags = readOnly ? flags | FlagReadOnly : flags & ~FlagReadOnly;
            field.Elements["/Ff"] = new PdfInteger(flags);
        }

        /// <summary>The field's value as text: "" when it has none, a check box's on-state name when checked.</summary>
        internal static string GetValue(PdfDictionary field)
        {
            string value = ItemText(Inherited(field, "/V"));
            AcroFieldKind kind = Kind(field);
            if ((kind == AcroFieldKind.CheckBox || kind == AcroFieldKind.RadioButton) && value == "Off")
                return string.Empty;
            return value;
        }

        private static string ItemText(PdfItem item)
        {
            item = PdfEngine.Resolve(item);
            if (item is PdfString)
                return ((PdfString)item).Value;
            if (item is PdfName)
                return ((PdfName)item).Value.TrimStart('/');
            PdfArray array = item as PdfArray;
            if (array != null)
                return array.Elements.Count > 0 ? ItemText(array.Elements[0]) : string.Empty;
            return item == null ? string.Empty : item.ToString();
        }

        /// <summary>The on-state names of a check box or radio button's widgets (their appearance names other than Off).</summary>
        private static string OnState(PdfDictionary widget)
        {
            PdfDictionary appearance = PdfEngine.Resolve(widget.Elements["/AP"]) as PdfDictionary;
            PdfDictionary normal = appearance == null ? null : PdfEngine.Resolve(appearance.Elements["/N"]) as PdfDictionary;
            if (normal != null)
            {
                foreach (string key in normal.Elements.Keys)
                {
                    if (key != "/Off")
                        return key.TrimStart('/');
                }
            }
            return "Yes";
        }

        internal static bool IsChecked(PdfDictionary field)
        {
            return GetValue(field).Length > 0;
        }

        internal static void SetChecked(PdfDocument document, PdfDictionary field, bool isChecked)
        {
            List<PdfDictionary> widgets = Widgets(field);
            string on = widgets.Count > 0 ? OnState(widgets[0]) : "Yes";
            SetValue(document, field, isChecked ? on : "Off");
        }

        /// <summary>Sets a field's value from text, by the field's kind.</summary>
        internal static void SetValue(PdfDocument document, PdfDictionary field, string value)
        {
            value = value ?? string.Empty;
            switch (Kind(field))
            {
                case AcroFieldKind.CheckBox:
                case AcroFieldKind.RadioButton:
                    string chosen = "Off";
                    foreach (PdfDictionary widget in Widgets(field))
                    {
                        string on = OnState(widget);
                        bool isOn = string.Equals(value, on, StringComparison.OrdinalIgnoreCase)
                            || (Kind(field) == AcroFieldKind.CheckBox && IsYes(value));
                        if (isOn)
                            chosen = on;
                        widget.Elements["/AS"] = new PdfName("/" + (isOn ? on : "Off"));
                    }
                    field.Elements["/V"] = new PdfName("/" + chosen);
                    break;
                case AcroFieldKind.Button:
                case AcroFieldKind.Signature:
                    break;
                default:
                    field.Elements["/V"] = new PdfString(value, NeedsUnicode(value) ? PdfStringEncoding.Unicode : PdfStringEncoding.PDFDocEncoding);
                    // The old appearance no longer shows the value: viewers build a new one.
                    foreach (PdfDictionary widget in Widgets(field))
                        widget.Elements.Remove("/AP");
                    break;
            }
            PdfDictionary form = AcroForm(document);
            if (form != null)
                form.Elements["/NeedAppearances"] = new PdfBoolean(true);
        }

        private static bool IsYes(string value)
        {
            switch (value.Trim().ToLowerInvariant())
            {
                case "yes":
                case "on":
                case "true":
                case "1":
                case "x":
                    return true;
                default:
                    return false;
            }
        }

        private static bool NeedsUnicode(string value)
        {
            return value.Any(c => c > 255);
        }

        /// <summary>The options of a choice field: (shown name, export value).</summary>
        internal static List<KeyValuePair<string, string>> Options(PdfDictionary field)
        {
            List<KeyValuePair<string, string>> result = new List<KeyValuePair<string, string>>();
            PdfArray options = Inherited(field, "/Opt") as PdfArray;
            if (options == null)
                return result;
            foreach (PdfItem item in options.Elements)
            {
                PdfArray pair = PdfEngine.Resolve(item) as PdfArray;
                if (pair != null && pair.Elements.Count >= 2)
                    result.Add(new KeyValuePair<string, string>(ItemText(pair.Elements[1]), ItemText(pair.Elements[0])));
                else
                    result.Add(new KeyValuePair<string, string>(ItemText(item), ItemText(item)));
            }
            return result;
        }

        internal static int TabOrder(PdfDocument document, PdfDictionary widget)
        {
            int order = 0;
            foreach (PdfPage page in document.Pages)
            {
                foreach (PdfDictionary annot in PageWidgets(page))
                {
                    if (ReferenceEquals(annot, widget))
                        return order;
                    order++;
                }
            }
            return 0;
        }

        internal static XRect WidgetRect(PdfDictionary widget)
        {
            PdfArray rect = PdfEngine.Resolve(widget.Elements["/Rect"]) as PdfArray;
            if (rect == null || rect.Elements.Count < 4)
                return XRect.Empty;
            double[] v = rect.Elements.Select(e => Number(PdfEngine.Resolve(e))).ToArray();
            return new XRect(Math.Min(v[0], v[2]), Math.Min(v[1], v[3]), Math.Abs(v[2] - v[0]), Math.Abs(v[3] - v[1]));
        }

        private static double Number(PdfItem item)
        {
            if (item is PdfInteger)
                return ((PdfInteger)item).Value;
            if (item is PdfReal)
                return ((PdfReal)item).Value;
            if (item is PdfLongInteger)
                return ((PdfLongInteger)item).Value;
            return 0;
        }

        #region FDF

        /// <summary>Writes the form's values as an FDF file.</summary>
        internal static void ExportFdf(PdfDocument document, Stream stream, bool ignoreEmptyValues, string pdfFileName)
        {
            StringBuilder fdf = new StringBuilder();
            fdf.Append("%FDF-1.2\n1 0 obj\n<< /FDF << ");
            if (!string.IsNullOrEmpty(pdfFileName))
                fdf.Append("/F ").Append(LiteralString(pdfFileName)).Append(' ');
            fdf.Append("/Fields [\n");
            foreach (PdfDictionary field in TerminalFields(document))
            {
                AcroFieldKind kind = Kind(field);
                if (kind == AcroFieldKind.Button || kind == AcroFieldKind.Signature)
                    continue;
                string value = GetValue(field);
                if (ignoreEmptyValues && value.Length == 0)
                    continue;
                fdf.Append("<< /T ").Append(LiteralString(FullName(field))).Append(" /V ");
                if (kind == AcroFieldKind.CheckBox || kind == AcroFieldKind.RadioButton)
                    fdf.Append('/').Append(value.Length == 0 ? "Off" : NameText(value));
                else
                    fdf.Append(LiteralString(value));
                fdf.Append(" >>\n");
            }
            fdf.Append("] >> >>\nendobj\ntrailer\n<< /Root 1 0 R >>\n%%EOF\n");
            byte[] bytes = Encoding.GetEncoding(28591).GetBytes(fdf.ToString());
            stream.Write(bytes, 0, bytes.Length);
            stream.Flush();
        }

        private static string NameText(string value)
        {
            StringBuilder name = new StringBuilder();
            foreach (char c in value)
            {
                if (c > ' ' && c < 127 && "()<>[]{}/%#".IndexOf(c) < 0)
                    name.Append(c);
                else
                    name.Append('#').Append(((int)c & 0xFF).ToString("X2"));
            }
            return name.ToString();
        }

        private static string LiteralString(string value)
        {
            if (NeedsUnicode(value))
            {
                StringBuilder hex = new StringBuilder("<FEFF");
                foreach (byte b in Encoding.BigEndianUnicode.GetBytes(value))
                    hex.Append(b.ToString("X2"));
                return hex.Append('>').ToString();
            }
            StringBuilder text = new StringBuilder("(");
            foreach (char c in value)
            {
                switch (c)
                {
                    case '(':
                    case ')':
                    case '\\':
                        text.Append('\\').Append(c);
                        break;
                    case '\r':
                        text.Append("\\r");
                        break;
                    case '\n':
                        text.Append("\\n");
                        break;
                    default:
                        text.Append(c);
                        break;
                }
            }
            return text.Append(')').ToString();
        }

        /// <summary>Fills the form's fields from an FDF file's /Fields (full names matched, unknown names skipped).</summary>
        internal static void ImportFdf(PdfDocument document, byte[] fdf)
        {
            Dictionary<string, string> values = FdfReader.ReadFields(fdf);
            foreach (PdfDictionary field in TerminalFields(document))
            {
                string value;
                if (values.TryGetValue(FullName(field), out value))
                    SetValue(document, field, value);
            }
        }

        #endregion

        #region Flatten

        /// <summary>
        /// Draws each field's value into its page where its widgets stand, then drops the widgets
        /// and the form, so the values are plain page content that can no longer be edited.
        /// </summary>
        internal static void Flatten(PdfDocument document)
        {
            foreach (PdfPage page in document.Pages)
            {
                List<PdfDictionary> widgets = PageWidgets(page);
                if (widgets.Count == 0)
                    continue;
                using (XGraphics graphics = XGraphics.FromPdfPage(page, XGraphicsPdfPageOptions.Append))
                {
                    foreach (PdfDictionary widget in widgets)
                    {
                        PdfDictionary field = FieldOfWidget(widget);
                        if (field == null)
                            continue;
                        XRect rect = WidgetRect(widget);
                        if (rect.IsEmpty || rect.Width <= 0 || rect.Height <= 0)
                            continue;
                        // Page space has its origin at the bottom; the graphics at the top.
                        XRect box = new XRect(rect.X, page.Height.Point - rect.Y - rect.Height, rect.Width, rect.Height);
                        DrawFieldValue(graphics, field, widget, box);
                    }
                }
                PdfArray annots = PdfEngine.Resolve(page.Elements["/Annots"]) as PdfArray;
                if (annots != null)
                {
                    PdfArray kept = new PdfArray(document);
                    foreach (PdfItem item in annots.Elements)
                    {
                        PdfDictionary annot = PdfEngine.Resolve(item) as PdfDictionary;
                        if (annot == null || annot.Elements.GetName("/Subtype") != "/Widget")
                            kept.Elements.Add(item);
                    }
                    if (kept.Elements.Count == 0)
                        page.Elements.Remove("/Annots");
                    else
                        page.Elements["/Annots"] = kept;
                }
            }
            document.Internals.Catalog.Elements.Remove("/AcroForm");
        }

        /// <summary>
        /// Flattening here draws each value as plain black Helvetica text, with an X for a checked
        /// box or radio button and only the first line of a multi-line value, and does not use the
        /// widgets' appearance streams, which PDF4NET merges into the page when it flattens a form.
        /// </summary>
        private static void DrawFieldValue(XGraphics graphics, PdfDictionary field, PdfDictionary widget, XRect box)
        {
            AcroFieldKind kind = Kind(field);
            string text;
            if (kind == AcroFieldKind.CheckBox || kind == AcroFieldKind.RadioButton)
            {
                PdfName state = PdfEngine.Resolve(widget.Elements["/AS"]) as PdfName;
                bool on = state != null ? state.Value != "/Off" : IsChecked(field);
                text = on ? "X" : string.Empty;
            }
            else if (kind == AcroFieldKind.Text || kind == AcroFieldKind.DropDownList || kind == AcroFieldKind.ListBox)
            {
                text = GetValue(field);
                if (kind != AcroFieldKind.Text)
                {
                    KeyValuePair<string, string> option = Options(field).FirstOrDefault(o => o.Value == text);
                    if (option.Key != null)
                        text = option.Key;
                }
            }
            else
            {
                return;
            }
            if (string.IsNullOrEmpty(text))
                return;
            double size = FontSize(field);
            if (size <= 0)
                size = Math.Max(4, Math.Min(12, box.Height * 0.7));
            XFont font = new XFont("Helvetica", size);
            XStringFormat format = kind == AcroFieldKind.CheckBox || kind == AcroFieldKind.RadioButton ? XStringFormats.Center : XStringFormats.CenterLeft;
            XRect inner = new XRect(box.X + 2, box.Y, Math.Max(0, box.Width - 4), box.Height);
            foreach (string line in text.Replace("\r\n", "\n").Split('\n').Take(1))
                graphics.DrawString(line, font, XBrushes.Black, inner, format);
        }

        /// <summary>The font size from the field's default appearance (/DA "... 10 Tf"), 0 for automatic.</summary>
        private static double FontSize(PdfDictionary field)
        {
            PdfString appearance = Inherited(field, "/DA") as PdfString;
            if (appearance == null)
                return 0;
            string[] tokens = appearance.Value.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            int at = Array.LastIndexOf(tokens, "Tf");
            double size;
            if (at > 0 && double.TryParse(tokens[at - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out size))
                return size;
            return 0;
        }

        #endregion
    }
}
