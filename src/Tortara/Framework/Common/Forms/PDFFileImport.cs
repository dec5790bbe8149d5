/*
 * Fills the values of a PDF form, or of a stored document's element rows, into matching controls
 * of a WinForms control tree. Either loading constructor builds a dictionary of field name to text
 * value, with names stripped of spaces and lowercased. ImportToFields then walks the tree
 * recursively, and each supported control whose PDFMappingName normalizes to a key gets the value
 * converted for its own kind: text, masked text with SSN, phone and zip handling, combo selection,
 * check state, date, integer or checked list items. Controls of any other type are treated as
 * containers and searched in turn. Failures are raised as TortaraException with this class and
 * method added to its call stack.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using Janus.Windows.CalendarCombo;
using Tortara.Framework.App.Resource;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Microsoft.Data.SqlClient;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using O2S.Components.PDF4NET;

namespace Tortara.Framework.Common.Forms
{
    public class PDFFileImport
    {
        public static string CLASS_NAME = "PDFFileImport";

        public PDFFixedDocument PdfDocument { get; set; }
        public string FilePath { get; set; }
        public Control ParentControl { get; set; }
        /// <summary>
        /// Holds the PDF's form fields as loaded; the import itself reads values only from _fields.
        /// </summary>
        private List<O2S.Components.PDF4NET.Forms.PDFField> pdfFields = new List<O2S.Components.PDF4NET.Forms.PDFField>();

        /// <summary>
        /// Maps normalized field name to value. Keys are built by removing spaces and lowercasing,
        /// so "First Name" and "firstname" are the same key, and every lookup in
        /// ParsePdfDataToFields applies the same normalization to PDFMappingName.
        /// </summary>
        private Dictionary<string, string> _fields = new Dictionary<string, string>();

        private int _documentId;
        private string _server;

        /// <summary>
        /// Leaves _fields empty, so ImportToFields sets no control values after this constructor.
        /// </summary>
        public PDFFileImport() { }

        /// <summary>
        /// Opens the PDF at filePath and loads its form values at once, so errors from opening or
        /// reading the file surface from the constructor.
        /// </summary>
        public PDFFileImport(String filePath)
        {
            this.FilePath = filePath;
            LoadPdfData();
        }

        public PDFFileImport(int documentId, string server)
        {
            // _documentId is set before LoadDocumentData because that method passes it to the
            // stored procedure.
            _documentId = documentId;
            LoadDocumentData();
            _server = server;
        }

        /// <summary>
        /// Values are only written: controls whose key is absent keep what they had, so this can be
        /// called on several parents in turn.
        /// </summary>
        public void ImportToFields(Control parentControl)
        {
            this.ParentControl = parentControl;
            ParsePdfDataToFields(parentControl);
        }

        private void LoadPdfData()
        {
            PdfDocument = new PDFFixedDocument(FilePath);
            pdfFields = PdfDocument.Form.Fields.ToList();

            foreach (var field in PdfDocument.Form.Fields)
            {
                // Dictionary.Add throws ArgumentException when two field names normalize to the
                // same key, e.g. "Zip Code" and "zipcode", and that exception escapes the
                // constructor.
                _fields.Add(field.Name.Replace(" ", "").ToLower(), field.Value.ToString());
            }
        }

        private void LoadDocumentData()
        {
            // Runs the remote call on the thread pool and blocks on Result, so the constructor
            // returns only after the data arrives; a failure surfaces as an AggregateException
            // wrapping the original error.
            var data = Task<DataSet>.Run(() =>
                RemoteDataAccessServiceWrapper.GetData("documents_get_element_data_p", false, _documentId)).Result;

            // Only the first table is read; element_name becomes the normalized key and
            // element_value the text, with the same duplicate-key rule as LoadPdfData.
            if (data.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow row in data.Tables[0].Rows)
                {
                    _fields.Add(row["element_name"].ToString().Replace(" ", "").ToLower(), row["element_value"].ToString());
                }
            }
        }

        private void ParsePdfDataToFields(Control parent)
        {
            var ex_method = "ParsePdfData";

            try
            {
                string data;

                foreach (Control child in parent.Controls)
                {
                    // Focus is called on every child, containers included, before its type is
                    // checked.
                    child.Focus();

                    // Types are compared exactly, so a subclass of one of these controls does not
                    // match here and falls through to the container branch at the end.
                    if (child.GetType() == typeof(NSimpleTextBox))
                    {
                        var control = ((NSimpleTextBox)child);
                        // A control with no PDFMappingName, or whose normalized name is not a key,
                        // keeps its current value.
                        if (control.PDFMappingName != null &&
                            _fields.TryGetValue(control.PDFMappingName.Replace(" ", "").ToLower(), out data))
                        {
                            data = _fields[control.PDFMappingName.Replace(" ", "").ToLower()];
                            child.Text = data;
                        }
                    }
                    else if (child.GetType() == typeof(NMaskedTextBox))
                    {
                        var control = (NMaskedTextBox)child;
                        if (control.PDFMappingName != null &&
                            _fields.TryGetValue(control.PDFMappingName.Replace(" ", "").ToLower(), out data))
                        {
                            switch (control.PDFMappingName.Replace(" ", "").ToLower())
                            {
                                case "ssn":
                                {
                                    // A value already shaped as three, two and four digits joined
                                    // by dashes, with the first group not 000, 666 or starting
                                    // with 9, the middle not 00 and the last not 0000, is used as
                                    // is.
                                    Regex ssnFormat = new Regex("^(?!(000|666|9))\\d{3}-(?!00)\\d{2}-(?!0000)\\d{4}$");
                                    if (ssnFormat.IsMatch(data))
                                    {
                                        control.Text = data;
                                    }
                                    else
                                    {
                                        int formattedData;
                                        // Otherwise only values that parse as an int are used;
                                        // anything else, such as text with letters or dashes in
                                        // other places, leaves the control unchanged.
                                        if (int.TryParse(data, out formattedData))
                                        {
                                            if (data.Length == 9)
                                            {
                                                // Nine digits get a dash at index 3 and then at
                                                // index 6 of the lengthened string: "123456789"
                                                // becomes "123-456789" and then "123-45-6789". The
                                                // result is not checked against the pattern above.
                                                data = data.Insert(3, "-");
                                                data = data.Insert(6, "-");
                                                control.Text = data;
                                            }
                                            else
                                            {
                                                // Numeric values of any other length are assigned
                                                // without formatting.
                                                control.Text = data;
                                            }
                                        }
                                    }
                                    break;
                                }
                                case "phone":
                                {
                                    // Ten characters are turned into "(123)456-7890": dashes go in
                                    // first at 3 and 7, then the opening parenthesis shifts
                                    // everything right by one and the first dash becomes ")".
                                    if (data.Length == 10)
                                    {
                                        data = data.Insert(3, "-");
                                        data = data.Insert(7, "-");
                                        data = data.Insert(0, "(");
                                        // Traced for "1234567890": "123-4567890", "123-456-7890",
                                        // "(123-456-7890", then the dash now at index 4 is swapped
                                        // for the closing parenthesis.
                                        data = data.Remove(4, 1).Insert(4, ")");
                                        control.Text = data;
                                    }
                                    else
                                    {
                                        // Any other length, including an empty value, is assigned
                                        // unchanged.
                                        control.Text = data;
                                    }
                                    break;
                                }
                                case "zip":
                                {
                                    // Accepts five digits, optionally followed by a dash or
                                    // whitespace and four digits, e.g. "12345" or "12345-6789";
                                    // any other value, such as "123456789", leaves the control as
                                    // it was.
                                    Regex zipFormat = new Regex("^\\d{5}(?:[-\\s]\\d{4})?$");
                                    if (zipFormat.IsMatch(data))
                                    {
                                        control.Text = data;
                                    }
                                    break;
                                }
                                default:
                                {
                                    // Masked boxes mapped to any other name receive the raw value.
                                    control.Text = data;
                                    break;
                                }
                            }
                        }
                    }
                    else if (child.GetType() == typeof(NStandardCombo))
                    {
                        var control = (NStandardCombo)child;
                        if (control.PDFMappingName != null &&
                            _fields.TryGetValue(control.PDFMappingName.Replace(" ", "").ToLower(), out data))
                        {
                            // Only DataTable and CodeTableItemCollection sources are handled; a
                            // combo with any other source, or none, keeps its selection.
                            if (control.DataSource != null)
                            {
                                if (control.DataSource.GetType() == typeof(DataTable))
                                {
                                    var table = (DataTable)control.DataSource;
                                    if (table != null)
                                    {
                                        // Compares column 1 of each row with the value, ignoring
                                        // spaces and case, and selects the item at the same index,
                                        // which relies on Items being in row order. The loop does
                                        // not stop at a match, so the last matching row wins; with
                                        // no match the selection is unchanged.
                                        for (int i = 0; i < table.Rows.Count; i++)
                                        {
                                            if (table.Rows[i][1].ToString().Replace(" ", "").ToLower() ==
                                                data.Replace(" ", "").ToLower())
                                            {
                                                control.SelectedItem = control.Items[i];
                                            }
                                        }
                                    }
                                }
                                else if (control.DataSource.GetType() == typeof(CodeTableItemCollection))
                                {
                                    CodeTableItemCollection table = (CodeTableItemCollection)control.DataSource;
                                    if (table != null)
                                    {
                                        // Same matching as for a DataTable, using each item's
                                        // ToString text.
                                        for (int i = 0; i < table.Count; i++)
                                        {
                                            if (table[i].ToString().Replace(" ", "").ToLower() ==
                                                data.Replace(" ", "").ToLower())
                                            {
                                                control.SelectedItem = control.Items[i];
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (child.GetType() == typeof(NCheckBox))
                    {
                        var control = (NCheckBox)child;
                        if (control.PDFMappingName != null &&
                            _fields.TryGetValue(control.PDFMappingName.Replace(" ", "").ToLower(), out data))
                        {
                            // "yes" and "true" in any case, or exactly "1", check the box; every
                            // other value, including empty, unchecks it.
                            if (data.ToLower() == "yes" || data == "1" || data.ToLower() == "true")
                            {
                                control.Checked = true;
                            }
                            else
                            {
                                control.Checked = false;
                            }
                        }
                    }
                    else if (child.GetType() == typeof(NJanusCalendar))
                    {
                        var control = (NJanusCalendar)child;
                        if (control.PDFMappingName != null &&
                            _fields.TryGetValue(control.PDFMappingName.Replace(" ", "").ToLower(), out data))
                        {
                            DateTime date;
                            // Parsing uses the current culture, and an unparseable value leaves
                            // the calendar as it was; ResetValue runs before the new date is
                            // assigned.
                            if (DateTime.TryParse(data, out date))
                            {
                                control.ResetValue();
                                control.Value = date;
                            }
                        }
                    }
                    else if (child.GetType() == typeof(NNumericTextBox))
                    {
                        var control = ((NNumericTextBox)child);
                        if (control.PDFMappingName != null &&
                            _fields.TryGetValue(control.PDFMappingName.Replace(" ", "").ToLower(), out data))
                        {
                            int num = 0;
                            // Only whole numbers in Int32 range are accepted, and the text is
                            // rewritten from the parsed number, so " 42 " becomes "42" while
                            // "12.5" leaves the box unchanged.
                            if (Int32.TryParse(data, out num))
                            {
                                control.Text = num.ToString();
                            }
                        }
                    }
                    else if (child.GetType() == typeof(NCheckedListBox))
                    {
                        var control = (NCheckedListBox)child;
                        if (control.PDFMappingName != null &&
                            _fields.TryGetValue(control.PDFMappingName.Replace(" ", "").ToLower(), out data))
                        {
                            // Each item must be a DataRowView whose column 1 holds the
                            // description. An item is checked when its description occurs anywhere
                            // in the value, ignoring case, so "Asthma; Diabetes" checks both;
                            // items are never unchecked here.
                            for (int i = 0; i < control.Items.Count; i++)
                            {
                                var description = ((DataRowView)control.Items[i]).Row.ItemArray[1].ToString();
                                if (data.ToLower().Contains(description.ToLower()))
                                {
                                    control.SetItemChecked(i, true);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Any control not matched above is searched for mapped children, which
                        // extends the walk to nested containers at any depth.
                        ParsePdfDataToFields(child);
                    }
                }
            }
            catch (TortaraException nex)
            {
                // An exception from a nested call already arrives as TortaraException, so each
                // enclosing level of the recursion adds another entry for this method before
                // rethrowing.
                nex.CallStack.Push(CLASS_NAME, ex_method);
                throw nex;
            }
            catch (SqlException dx)
            {
                throw new TortaraException("", CLASS_NAME, ex_method, dx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, ex_method, ex);
            }
        }
    }
}
