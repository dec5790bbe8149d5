/*
 * Copies values from a PDF form, or from a stored document's element rows, into the matching
 * controls of a Windows Forms control tree. Each data-loading constructor fills one name-to-value
 * lookup, with keys lowercased and spaces removed. ImportToFields then walks the controls,
 * normalizes each control's PDFMappingName the same way and, on a match, converts the value to
 * suit that control type. Controls of any other type are searched recursively as containers.
 * Errors leave the walk as TortaraException, with this class and method recorded.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using O2S.Components.PDFView4NET;
using O2S.Components.PDFView4NET.Forms;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;

namespace Tortara.Framework.Common
{
	public class PDFFileImport
	{
		public static string CLASS_NAME = "PDFFileImport";
		private int _documentId;
		private string _server;
		public PDFDocument PdfDocument { get; set; }
		public string FilePath { get; set; }
		public Control ParentControl { get; set; }
		private List<PDFField> pdfFields = new List<PDFField>();
		/// <summary>
		/// Keys are normalized by removing spaces and lowercasing, and every lookup applies the
		/// same rule, so a PDF field named First Name matches a mapping name of firstname.
		/// </summary>
		private Dictionary<string, string> _fields = new Dictionary<string, string>();


		/// <summary>
		/// Leaves _fields empty and PdfDocument null, so ImportToFields changes no control.
		/// </summary>
		public PDFFileImport()
		{
		}
		/// <summary>
		/// Loads and indexes the PDF during construction, before any import.
		/// </summary>
		public PDFFileImport(string filePath)
		{
			FilePath = filePath;
			PdfDocument = new PDFDocument();
			LoadPdfData();
		}

		/// <summary>
		/// Fetches the element rows synchronously during construction; PdfDocument stays null on
		/// this path.
		/// </summary>
		public PDFFileImport(int documentId, string server)
		{
			_documentId = documentId;
			LoadDocumentData();
			_server = server;
		}
		/// <summary>
		/// The walk starts at the given control's children, not at the control itself.
		/// </summary>
		public void ImportToFields(Control parentControl)
		{
			ParentControl = parentControl;
			ParsePdfDataToFields(parentControl);
		}
		private void LoadPdfData()
		{
			PdfDocument.Load(FilePath);
			pdfFields = PdfDocument.Form.Fields.ToList();
			foreach (PDFField field in PdfDocument.Form.Fields)
			{
				// Two field names that normalize to the same key make Dictionary.Add throw an
				// ArgumentException.
				_fields.Add(field.Name.Replace(" ", "").ToLower(), field.Value.ToString());
			}
		}

		private void LoadDocumentData()
		{
			// Task.Run followed by .Result blocks the calling thread until the service returns. A
			// failure surfaces from the constructor as an AggregateException.
			DataSet ds = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("documents_get_element_data_p", false, _documentId)).Result;
			// Only the first table is read, and an empty table leaves _fields empty. Element names
			// that repeat after normalization throw on Add.
			if (ds.Tables[0].Rows.Count != 0)
			{
				foreach (DataRow row in ds.Tables[0].Rows)
				{
					_fields.Add(row["element_name"].ToString().Replace(" ", "").ToLower(), row["element_value"].ToString());
				}
			}
		}

		private void ParsePdfDataToFields(Control parent)
		{
			string meth = "ParsePdfData";
			try
			{
				// Each child is matched by its exact runtime type. A subclass of a handled control
				// therefore falls through to the recursive else branch.
				foreach (Control control in parent.Controls)
				{
					control.Focus();
					if (control.GetType() == typeof(NSimpleTextBox))
					{
						NSimpleTextBox textBox = (NSimpleTextBox)control;
						string s = "";
						// Controls without a PDFMappingName are left untouched.
						if (textBox.PDFMappingName != null)
						{
							if (_fields.TryGetValue(textBox.PDFMappingName.Replace(" ", "").ToLower(), out s))
							{
								s = _fields[textBox.PDFMappingName.Replace(" ", "").ToLower()];
								control.Text = s;
							}
						}

					}
					else if (control.GetType() == typeof(NMaskedTextBox))
					{
						NMaskedTextBox textBox = (NMaskedTextBox)control;
						string s = "";
						if (textBox.PDFMappingName != null)
						{
							if (_fields.TryGetValue(textBox.PDFMappingName.Replace(" ", "").ToLower(), out s))
							{
								string field = textBox.PDFMappingName.Replace(" ", "").ToLower();
								switch (field)
								{
									case "ssn":
										// Accepts an SSN that already has dashes, whose first
										// group is not 000, 666 or 9xx, middle group is not 00 and
										// last group is not 0000.
										Regex regex = new Regex(@"^(?!(000|666|9))\d{3}-(?!00)\d{2}-(?!0000)\d{4}$");
										if (regex.IsMatch(s))
										{
											textBox.Text = s;
											break;
										}
										int res;
										// A nine-character numeric value such as 123456789 becomes
										// 123-456789 and then 123-45-6789. Other integer strings
										// are copied as they are, and non-numeric text that failed
										// the pattern sets nothing.
										if (int.TryParse(s, out res))
										{
											if (s.Length == 9)
											{
												s = s.Insert(3, "-");
												s = s.Insert(6, "-");
												textBox.Text = s;
												break;
											}
											textBox.Text = s;
										}
										break;
									case "phone":
										if (s.Length == 10)
										{
											// For example, "5551234567" becomes "555-1234567",
											// then "555-123-4567", then "(555-123-4567", and
											// finally "(555)123-4567".
											s = s.Insert(3, "-");
											s = s.Insert(7, "-");
											s = s.Insert(0, "(");
											s = s.Remove(4, 1).Insert(4, ")");
											textBox.Text = s;
											break;
										}
										// Any length other than ten is copied without formatting.
										textBox.Text = s;
										break;
									case "zip":
										// Only five digits, optionally followed by a dash or
										// whitespace and four more digits, are copied. Anything
										// else leaves the box unchanged.
										Regex zipRegex = new Regex(@"^\d{5}(?:[-\s]\d{4})?$");
										if (zipRegex.IsMatch(s))
										{
											textBox.Text = s;
										}
										break;
									default:
										{
											textBox.Text = s;
										}
										break;

								}
							}
						}

					}
					else if (control.GetType() == typeof(NStandardCombo))
					{
						NStandardCombo combo = (NStandardCombo)control;
						string s;
						if (combo.PDFMappingName != null)
						{
							if (_fields.TryGetValue(combo.PDFMappingName.Replace(" ", "").ToLower(), out s))
							{
								if (combo.DataSource != null)
								{
									// Rows are compared on their second column after the same
									// space and case normalization. The selection uses Items at
									// the matching row's index, and when several rows match, the
									// last one stays selected.
									if (combo.DataSource.GetType() == typeof(DataTable))
									{
										DataTable dataTable = (DataTable)combo.DataSource;
										if (dataTable != null)
											for (int i = 0; i < dataTable.Rows.Count; i++)
											{
												if (dataTable.Rows[i][1].ToString().Replace(" ", "").ToLower() == s.Replace(" ", "").ToLower())
													combo.SelectedItem = combo.Items[i];
											}
									}
									else if (combo.DataSource.GetType() == typeof(CodeTableItemCollection))
									{
										CodeTableItemCollection ds = (CodeTableItemCollection)combo.DataSource;
										if (ds != null)
											for (int i = 0; i < ds.Count; i++)
											{
												// Matches on each item's ToString text rather than
												// on a column.
												if (ds[i].ToString().Replace(" ", "").ToLower() == s.Replace(" ", "").ToLower())
													combo.SelectedItem = combo.Items[i];
											}
									}
								}

							}
						}

					}
					else if (control.GetType() == typeof(NCheckBox))
					{
						NCheckBox chk = (NCheckBox)control;
						string s;
						if (chk.PDFMappingName != null)
						{
							if (_fields.TryGetValue(chk.PDFMappingName.Replace(" ", "").ToLower(), out s))
							{
								// yes and true match in any letter case, and 1 matches only
								// exactly. Every other value, including an empty one, clears the
								// box.
								if (s.ToLower() == "yes" || s == "1" || s.ToLower() == "true")
								{
									chk.Checked = true;
								}
								else
								{
									chk.Checked = false;
								}

							}
						}

					}
					else if (control.GetType() == typeof(NJanusCalendar))
					{
						NJanusCalendar calendar = (NJanusCalendar)control;
						string s;
						if (calendar.PDFMappingName != null)
						{
							if (_fields.TryGetValue(calendar.PDFMappingName.Replace(" ", "").ToLower(), out s))
							{
								DateTime res = new DateTime();
								// Text that DateTime.TryParse rejects under the current culture
								// leaves the calendar as it was.
								if (DateTime.TryParse(s, out res))
								{
									calendar.ResetValue();
									calendar.Value = res;
								}
							}

						}

					}
					else if (control.GetType() == typeof(NNumericTextBox))
					{
						NNumericTextBox textBox = (NNumericTextBox)control;
						string s;
						if (textBox.PDFMappingName != null)
						{
							if (_fields.TryGetValue(textBox.PDFMappingName.Replace(" ", "").ToLower(), out s))
							{
								int res = 0;
								// Only values that parse as an int are set, and they are written
								// back in canonical form. So 007 shows as 7, while 1.5 or values
								// outside the int range are skipped.
								if (int.TryParse(s, out res))
								{
									textBox.Text = res.ToString();
								}
							}
						}
					}
					else if (control.GetType() == typeof(NCheckedListBox))
					{
						NCheckedListBox textBox = (NCheckedListBox)control;
						string s;
						if (textBox.PDFMappingName != null)
						{
							if (_fields.TryGetValue(textBox.PDFMappingName.Replace(" ", "").ToLower(), out s))
							{
								// Checks every item whose second-column text occurs anywhere in
								// the value, ignoring case, so Red also matches in Reddish. Items
								// are never unchecked, and any item that is not a DataRowView
								// makes the cast throw.
								for (int i = 0; i < textBox.Items.Count; i++)
								{
									string st = ((DataRowView)textBox.Items[i]).Row.ItemArray[1].ToString();
									if (s.ToLower().Contains(st.ToLower()))
									{
										textBox.SetItemChecked(i, true);
									}
								}
							}
						}
					}
					else
					{
						// Any other control is treated as a container and walked the same way, so
						// fields inside nested panels are filled too.
						ParsePdfDataToFields(control);
					}

					if (PdfDocument != null)
					{
						PdfDocument.Close();
					}
				}
			}
			catch (TortaraException ex)
			{
				// A TortaraException from a nested call gets this class and method pushed onto its
				// call stack and is thrown again. The two catches below wrap any other exception
				// in a new TortaraException.
				ex.CallStack.Push(CLASS_NAME, meth);
				throw ex;
			}
			catch (SqlException ex)
			{
				throw new TortaraException("", CLASS_NAME, meth, ex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, meth, ex);
			}
		}
	}
}
