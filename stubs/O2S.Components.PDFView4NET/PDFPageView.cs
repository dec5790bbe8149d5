// Stand-in for the O2S PDFView4NET library, written from the project's callers (Solsalio.Client PDFViewer,
// DocumentViewerCtrl): the page view control. It shows the pages of its PDFDocument (drawn by
// the PDFRender4NET stand-in; a blank page where no page picture can be drawn) in the chosen
// layout and zoom, and, with UseWinFormsControlsForFormFields, the form fields as WinForms
// controls over the pages that read and write the fields' values.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using O2S.Components.PDF4NET;
using O2S.Components.PDFView4NET.Forms;
using PdfSharp.Pdf;

namespace O2S.Components.PDFView4NET
{
    /// <summary>
    /// The view rebuilds all its child controls in BuildPages. This happens when the document,
    /// layout, zoom, zoom mode or field-control option changes, on a resize in a fit mode, and on a
    /// page number change in single-page layout. Each shown page becomes a PictureBox sized by one
    /// scale taken from the first shown page. With UseWinFormsControlsForFormFields, each widget of
    /// a text, check box or list field gets a control placed over it. Values move both ways through
    /// fieldControls, and the updatingControls flag stops a control's change handler and the
    /// document's FieldsChanged handler from feeding each other. Pages are drawn through
    /// PDFRender4NET from the bytes last loaded or saved, so unsaved field edits do not appear in
    /// the picture. A failed render leaves the page blank.
    /// </summary>
    public enum PDFPageDisplayLayout
    {
        SinglePage,
        OneColumn,
        TwoColumn
    }

    public enum PDFZoomMode
    {
        /// <summary>The Zoom percentage is used as set.</summary>
        Custom,
        FitWidth,
        FitHeight,
        FitVisible
    }

    public enum UserInteractiveWorkMode
    {
        None,
        SelectObjects
    }

    public enum PDFRenderingProgressDisplayMode
    {
        None
    }

    public class PDFPageView : Panel
    {
        private const int PageGap = 8;
        private const double ScreenDpi = 96;

        private PDFDocument document;
        private PDFPageDisplayLayout pageDisplayLayout = PDFPageDisplayLayout.OneColumn;
        private PDFZoomMode zoomMode = PDFZoomMode.Custom;
        private int zoom = 100;
        private int pageNumber;
        private bool highlightFormFields;
        private bool useWinFormsControlsForFormFields;
        private Color formFieldHighlightColor = Color.FromArgb(96, 255, 255, 0);
        private Color requiredFormFieldHighlightColor = Color.Empty;
        private readonly List<KeyValuePair<Control, PDFField>> fieldControls = new List<KeyValuePair<Control, PDFField>>();
        private bool updatingControls;

        public PDFPageView()
        {
            AutoScroll = true;
            BackColor = Color.Gray;
        }

        public PDFDocument Document
        {
            get { return document; }
            set
            {
                if (document != null)
                {
                    document.DocumentChanged -= Document_DocumentChanged;
                    document.FieldsChanged -= Document_FieldsChanged;
                }
                document = value;
                if (document != null)
                {
                    document.DocumentChanged += Document_DocumentChanged;
                    document.FieldsChanged += Document_FieldsChanged;
                }
                BuildPages();
            }
        }

        public PDFPageDisplayLayout PageDisplayLayout
        {
            get { return pageDisplayLayout; }
            set { pageDisplayLayout = value; BuildPages(); }
        }

        public PDFZoomMode ZoomMode
        {
            get { return zoomMode; }
            set { zoomMode = value; BuildPages(); }
        }

        /// <summary>Zoom in percent; setting it leaves the fit modes.</summary>
        public int Zoom
        {
            get { return zoom; }
            set
            {
                zoom = Math.Max(5, value);
                zoomMode = PDFZoomMode.Custom;
                BuildPages();
            }
        }

        /// <summary>The page shown (0-based) in the single page layout.</summary>
        public int PageNumber
        {
            get { return pageNumber; }
            set { pageNumber = Math.Max(0, value); if (pageDisplayLayout == PDFPageDisplayLayout.SinglePage) BuildPages(); }
        }

        public bool HighlightFormFields
        {
            get { return highlightFormFields; }
            set { highlightFormFields = value; UpdateFieldControls(); }
        }

        public bool UseWinFormsControlsForFormFields
        {
            get { return useWinFormsControlsForFormFields; }
            set { useWinFormsControlsForFormFields = value; BuildPages(); }
        }

        public Color FormFieldHighlightColor
        {
            get { return formFieldHighlightColor; }
            set { formFieldHighlightColor = value; UpdateFieldControls(); }
        }

        public Color RequiredFormFieldHighlightColor
        {
            get { return requiredFormFieldHighlightColor; }
            set { requiredFormFieldHighlightColor = value; UpdateFieldControls(); }
        }

        public double DefaultEllipseAnnotationBorderWidth { get; set; }

        public double DefaultInkAnnotationWidth { get; set; }

        public double DefaultRectangleAnnotationBorderWidth { get; set; }

        public bool DownscaleLargeImages { get; set; }

        public bool EnableRepeatedKeys { get; set; }

        public Color RenderingProgressColor { get; set; }

        public PDFRenderingProgressDisplayMode RenderingProgressDisplay { get; set; }

        public Point ScrollPosition
        {
            get { return new Point(-AutoScrollPosition.X, -AutoScrollPosition.Y); }
            set { AutoScrollPosition = value; }
        }

        public object SubstituteFonts { get; set; }

        public UserInteractiveWorkMode WorkMode { get; set; }

        public override void Refresh()
        {
            UpdateFieldControls();
            base.Refresh();
        }

        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            if (zoomMode != PDFZoomMode.Custom)
                BuildPages();
        }

        private void Document_DocumentChanged(object sender, EventArgs e)
        {
            BuildPages();
        }

        private void Document_FieldsChanged(object sender, EventArgs e)
        {
            if (!updatingControls)
                UpdateFieldControls();
        }

        /// <summary>Lays the pages out again and draws them.</summary>
        private void BuildPages()
        {
            SuspendLayout();
            foreach (Control old in Controls.Cast<Control>().ToList())
            {
                Controls.Remove(old);
                old.Dispose();
            }
            fieldControls.Clear();
            PdfDocument pdf = document?.Document;
            if (pdf == null || pdf.PageCount == 0)
            {
                ResumeLayout();
                return;
            }
            List<int> shown = new List<int>();
            if (pageDisplayLayout == PDFPageDisplayLayout.SinglePage)
                shown.Add(Math.Min(pageNumber, pdf.PageCount - 1));
            else
                shown.AddRange(Enumerable.Range(0, pdf.PageCount));
            int columns = pageDisplayLayout == PDFPageDisplayLayout.TwoColumn ? 2 : 1;
            double scale = Scale(pdf.Pages[shown[0]], columns);
            byte[] content = document.FileContent;
            Point scroll = AutoScrollPosition;
            int top = PageGap;
            int rowHeight = 0;
            for (int i = 0; i < shown.Count; i++)
            {
                PdfPage page = pdf.Pages[shown[i]];
                int width = (int)(page.Width.Point * scale);
                int height = (int)(page.Height.Point * scale);
                int column = i % columns;
                if (column == 0 && i > 0)
                {
                    top += rowHeight + PageGap;
                    rowHeight = 0;
                }
                PictureBox picture = new PictureBox
                {
                    BackColor = Color.White,
                    BorderStyle = BorderStyle.FixedSingle,
                    SizeMode = PictureBoxSizeMode.StretchImage,
                    Size = new Size(width, height),
                    Location = new Point(PageGap + column * (width + PageGap) + scroll.X, top + scroll.Y),
                    Image = PagePicture(content, shown[i], scale)
                };
                picture.MouseClick += (sender, e) => OnMouseClick(e);
                Controls.Add(picture);
                if (useWinFormsControlsForFormFields)
                    AddFieldControls(picture, pdf, page, scale);
                rowHeight = Math.Max(rowHeight, height);
            }
            ResumeLayout();
            UpdateFieldControls();
        }

        private double Scale(PdfPage page, int columns)
        {
            double widthScale = (ClientSize.Width - PageGap * (columns + 1) - SystemInformation.VerticalScrollBarWidth) / (page.Width.Point * columns);
            double heightScale = (ClientSize.Height - PageGap * 2) / page.Height.Point;
            double scale;
            switch (zoomMode)
            {
                case PDFZoomMode.FitWidth:
                    scale = widthScale;
                    break;
                case PDFZoomMode.FitHeight:
                    scale = heightScale;
                    break;
                case PDFZoomMode.FitVisible:
                    scale = Math.Min(widthScale, heightScale);
                    break;
                default:
                    scale = zoom / 100.0 * ScreenDpi / 72.0;
                    break;
            }
            return scale > 0.05 ? scale : 0.05;
        }

        private static Image PagePicture(byte[] content, int pageIndex, double scale)
        {
            if (content == null)
                return null;
            try
            {
                return O2S.Components.PDFRender4NET.PageRenderer.Render(content, pageIndex, scale * 72.0);
            }
            catch (Exception)
            {
                // No page renderer on this machine: the page is shown blank.
                return null;
            }
        }

        private void AddFieldControls(PictureBox picture, PdfDocument pdf, PdfPage page, double scale)
        {
            foreach (PdfDictionary widget in AcroFormEngine.PageWidgets(page))
            {
                PdfDictionary dictionary = AcroFormEngine.FieldOfWidget(widget);
                if (dictionary == null)
                    continue;
                PDFField field = PDFField.Create(document, dictionary);
                PdfSharp.Drawing.XRect rect = AcroFormEngine.WidgetRect(widget);
                if (rect.Width <= 0 || rect.Height <= 0)
                    continue;
                Rectangle bounds = new Rectangle((int)(rect.X * scale), (int)((page.Height.Point - rect.Y - rect.Height) * scale),
                    Math.Max(8, (int)(rect.Width * scale)), Math.Max(8, (int)(rect.Height * scale)));
                Control control = FieldControl(field);
                if (control == null)
                    continue;
                control.Bounds = bounds;
                picture.Controls.Add(control);
                fieldControls.Add(new KeyValuePair<Control, PDFField>(control, field));
            }
        }

        private Control FieldControl(PDFField field)
        {
            switch (field.Type)
            {
                case PDFFieldType.Text:
                    TextBox text = new TextBox { BorderStyle = BorderStyle.None, Multiline = true };
                    text.TextChanged += (sender, e) => WriteBack(() => field.Value = text.Text);
                    return text;
                case PDFFieldType.CheckBox:
                    CheckBox check = new CheckBox { BackColor = Color.White };
                    check.CheckedChanged += (sender, e) => WriteBack(() => ((PDFCheckBoxField)field).Checked = check.Checked);
                    return check;
                case PDFFieldType.DropDownList:
                case PDFFieldType.ListBox:
                    PDFChoiceField choice = (PDFChoiceField)field;
                    ListControl list = field.Type == PDFFieldType.DropDownList
                        ? (ListControl)new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, FlatStyle = FlatStyle.Flat }
                        : new ListBox { BorderStyle = BorderStyle.None };
                    list.DisplayMember = "Name";
                    list.ValueMember = "Value";
                    list.DataSource = choice.Items;
                    list.SelectedValueChanged += (sender, e) => WriteBack(() => field.Value = list.SelectedValue as string ?? string.Empty);
                    return list;
                default:
                    return null;
            }
        }

        private void WriteBack(Action write)
        {
            if (updatingControls)
                return;
            updatingControls = true;
            try
            {
                write();
            }
            finally
            {
                updatingControls = false;
            }
        }

        /// <summary>Shows the fields' current values, read-only states and highlight colours.</summary>
        private void UpdateFieldControls()
        {
            if (updatingControls)
                return;
            updatingControls = true;
            try
            {
                foreach (KeyValuePair<Control, PDFField> pair in fieldControls)
                {
                    Control control = pair.Key;
                    PDFField field = pair.Value;
                    string value = Convert.ToString(field.Value);
                    if (control is TextBox)
                    {
                        ((TextBox)control).Text = value;
                        ((TextBox)control).ReadOnly = field.ReadOnly;
                    }
                    else if (control is CheckBox)
                    {
                        ((CheckBox)control).Checked = value.Length > 0;
                        control.Enabled = !field.ReadOnly;
                    }
                    else if (control is ListControl)
                    {
                        ((ListControl)control).SelectedValue = value;
                        control.Enabled = !field.ReadOnly;
                    }
                    control.BackColor = FieldColor(field);
                }
            }
            finally
            {
                updatingControls = false;
            }
        }

        private Color FieldColor(PDFField field)
        {
            Color color = Color.White;
            if (field.Required && !requiredFormFieldHighlightColor.IsEmpty)
                color = requiredFormFieldHighlightColor;
            else if (highlightFormFields && !formFieldHighlightColor.IsEmpty)
                color = formFieldHighlightColor;
            // Controls take no see-through colours: the colour is laid over the white page.
            int alpha = color.A;
            return Color.FromArgb(255, (color.R * alpha + 255 * (255 - alpha)) / 255, (color.G * alpha + 255 * (255 - alpha)) / 255, (color.B * alpha + 255 * (255 - alpha)) / 255);
        }
    }
}
