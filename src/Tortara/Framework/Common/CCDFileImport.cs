/*
 * Fills a WinForms form from a CCD clinical document file. The constructor checks the path, loads
 * the document and builds a table of string values keyed by field name. Each value is read from
 * the patient record target or from XML embedded in the medications section text. ImportToFields
 * then walks the control tree recursively. Each supported control with a PDFMappingName
 * (checkboxes only when enabled) looks up its value by that name and converts it into text, a
 * combo selection, a checked state, a date, an integer or checked list items. The table is filled
 * once, so the document must be loaded before any lookup.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;
using HL7SDK;
using HL7SDK.Cda;
using Tortara.Framework.Controls;
using Janus.Windows.CalendarCombo;

namespace Tortara.Framework.Common
{
	public class CCDFileImport
	{
		public static string CLASS_NAME = "CCDFileImport";
		
		#region Properties

		public CCDClinicalDocument CcdDocument { get; set; }
		public string FilePath { get; set; }
		public Control ParentControl { get; set; }
		/// <summary>
		/// Maps field names to import values. It is built once in the constructor with the default
		/// case-sensitive comparer, so "firstName" and "firstname" are different keys.
		/// </summary>
		private Dictionary<string, string> LookupTable { get; set; } = new Dictionary<string, string>();

		#endregion

		#region Constructors and Destructors
		/// <summary>
		/// Leaves CcdDocument null and the lookup table empty, so ImportToFields on such an
		/// instance gets an empty string for every mapped field.
		/// </summary>
		public CCDFileImport() { }

		/// <summary>
		/// Validation, loading and table building must run in this order because InitLookupTable
		/// reads CcdDocument. Every failure surfaces as an InvalidOperationException, and a parse
		/// error is kept as the inner exception.
		/// </summary>
		public CCDFileImport(string filePath)
		{
			FilePath = filePath;

			// Check to make sure that file exists
			if (string.IsNullOrWhiteSpace(FilePath))
			{
				throw new InvalidOperationException("The path to the CCD was not supplied.");
			}

			if (!File.Exists(FilePath))
			{
				throw new InvalidOperationException("The Ccd file does not exist.  File path is invalid.");
			}

			// Initialize the CCD Document
			CcdDocument = new CCDClinicalDocument();
			// attempt to load the document
			try
			{
				CcdDocument.Load(filePath);
			}
			catch (Exception ex)
			{
				throw new InvalidOperationException("CCD is invalid.  Xml could not be parsed.", ex);
			}

			InitLookupTable();
		}

		#endregion

		#region Methods

		/// <summary>
		/// Keeps the root control in ParentControl and fills its whole tree. Values come from the
		/// table built at construction, so calling this again refills the form with the same
		/// values.
		/// </summary>
		public void ImportToFields(Control parentControl)
		{
			ParentControl = parentControl;
			ParseCcdDataToFields(parentControl);
		}

		/// <summary>
		/// Recursively iterates through the fields and fills each control that has a PDFMappingName with the matching value from the lookup table.
		/// </summary>
		private void ParseCcdDataToFields(Control parent)
		{
			string importValue;
			// Controls are matched by exact GetType, so a subclass of one of these control types
			// is not filled; it falls to the final else branch and is searched for children
			// instead.
			foreach (Control ctrl in parent.Controls)
			{
				ctrl.Focus();

				if (ctrl.GetType() == typeof(NSimpleTextBox))
				{
					NSimpleTextBox ctrlNSimpleTextBox = (NSimpleTextBox)ctrl;

					if (ctrlNSimpleTextBox.PDFMappingName != null)
					{
						importValue = GetLookupValue(ctrlNSimpleTextBox.PDFMappingName.Trim());
						ctrl.Text = importValue;
					}
				}
				else if (ctrl.GetType() == typeof(NMaskedTextBox))
				{
					NMaskedTextBox ctrlNMaskedTextBox = (NMaskedTextBox)ctrl;

					if (ctrlNMaskedTextBox.PDFMappingName != null)
					{
						// The name is lowercased with spaces removed and used both as the lookup
						// key and as the switch selector. It therefore finds only table keys
						// already in that form, such as "ssn", "phone" and "zip".
						var name = ctrlNMaskedTextBox.PDFMappingName.Replace(" ", "").ToLower();
						importValue = GetLookupValue(name);
						switch (name)
						{
							case "ssn":
								System.Text.RegularExpressions.Regex ssnchk = new System.Text.RegularExpressions.Regex("^(?!(000|666|9))\\d{3}-(?!00)\\d{2}-(?!0000)\\d{4}$");
								// An SSN that matches the dashed pattern is used as is. Otherwise
								// the break falls through to the digit handling below, and this is
								// the only case that reaches it.
								if (ssnchk.IsMatch(importValue))
								{
									ctrl.Text = importValue;
									continue;
								}
								break;
							case "phone":
								// Anything not exactly 10 characters long is written unformatted,
								// including an empty string or a prefixed value such as
								// "tel:5551234567".
								if (importValue.Length != 10)
								{
									ctrl.Text = importValue;
									continue;
								}
								// Insert positions account for the characters already added;
								// "5551234567" becomes "555-123-4567" and then "(555)123-4567".
								importValue = importValue.Insert(3, "-");
								importValue = importValue.Insert(7, "-");
								importValue = importValue.Insert(0, "(");
								importValue = importValue.Remove(4, 1).Insert(4, ")");
								ctrl.Text = importValue;
								continue;
							case "zip":
								System.Text.RegularExpressions.Regex zipchk = new System.Text.RegularExpressions.Regex("^\\d{5}(?:[-\\s]\\d{4})?$");
								// A value that is not five digits, optionally followed by a dash
								// or space and four more digits, leaves the control unchanged;
								// "1234", for example, is dropped.
								if (!zipchk.IsMatch(importValue))
								{
									continue;
								}
								ctrl.Text = importValue;
								continue;
							default:
								ctrl.Text = importValue;
								continue;
						}
						int test;
						// Reached only from the "ssn" case. Non-numeric text leaves the box
						// unchanged, and a 9-digit value always fits in an int.
						if (!int.TryParse(importValue, out test))
						{
							continue;
						}
						if (importValue.Length == 9)
						{
							// "123456789" becomes "123-456789" and then "123-45-6789"; the second
							// index counts the dash just added.
							importValue = importValue.Insert(3, "-");
							importValue = importValue.Insert(6, "-");
							ctrl.Text = importValue;
							continue;
						}
						ctrl.Text = importValue;
					}
				}
				else if (ctrl.GetType() == typeof(NStandardCombo))
				{
					NStandardCombo ctrlNStandardCombo = (NStandardCombo)ctrl;

					if (ctrlNStandardCombo.PDFMappingName != null)
					{
						// Query for field
						importValue = GetLookupValue(ctrlNStandardCombo.PDFMappingName.Trim());

						// A combo whose source is neither a DataTable nor a
						// CodeTableItemCollection is left unchanged.
						if (ctrlNStandardCombo.DataSource != null)
						{
							if (ctrlNStandardCombo.DataSource.GetType() == typeof(System.Data.DataTable))
							{
								System.Data.DataTable dtCacheData = (System.Data.DataTable)ctrlNStandardCombo.DataSource;

								if (dtCacheData != null)
								{
									for (int i = 0; i < dtCacheData.Rows.Count; i++)
									{
										// Compares column 1 of each row with the value, ignoring
										// case and spaces. The loop does not stop at a match, so
										// the last matching row wins, and Items[i] is taken to
										// line up with row i.
										if (dtCacheData.Rows[i][1].ToString().Replace(" ", "").ToLower() == importValue.Replace(" ", "").ToLower())
										{
											ctrlNStandardCombo.SelectedItem = ctrlNStandardCombo.Items[i];
										}
									}
								}
							}
							else if (ctrlNStandardCombo.DataSource.GetType() == typeof(CodeTableItemCollection))
							{
								CodeTableItemCollection ctr = (CodeTableItemCollection)ctrlNStandardCombo.DataSource;

								// Select Item in List
								// Loop for data source items
								if (ctr != null)
								{
									for (int i = 0; i < ctr.Count; i++)
									{
										// An item matches on its display text or on its CodeValue.
										// The CodeValue test is skipped for a blank value, so an
										// empty code cannot select an item on an empty import.
										if (ctr[i].ToString().Replace(" ", "").ToLower() == importValue.Replace(" ", "").ToLower())
										{
											ctrlNStandardCombo.SelectedItem = ctrlNStandardCombo.Items[i];
										}
										else if (ctr[i].CodeValue.Replace(" ", "").ToLower() == importValue.Replace(" ", "").ToLower() && !string.IsNullOrWhiteSpace(importValue))
										{
											ctrlNStandardCombo.SelectedItem = ctrlNStandardCombo.Items[i];
										}
									}
								}
							}
						}
					}
				}
				else if (ctrl.GetType() == typeof(NCheckBox))
				{
					NCheckBox ctrlNCheckBox = (NCheckBox)ctrl;

					// Disabled checkboxes keep their current state.
					if (ctrlNCheckBox.PDFMappingName != null && ctrlNCheckBox.Enabled)
					{
						// Query for field
						importValue = GetLookupValue(ctrlNCheckBox.PDFMappingName.Trim());

						// "yes" and "true" match in any case, so the "True" and "False" strings
						// produced for weekdays work here. Any other value, including an empty
						// one, unchecks the box.
						if (importValue.ToLower() == "yes" || importValue == "1" || importValue.ToLower() == "true")
						{
							ctrlNCheckBox.Checked = true;
						}
						else
						{
							ctrlNCheckBox.Checked = false;
						}
					}
				}
				else if (ctrl.GetType() == typeof(NJanusCalendar))
				{
					NJanusCalendar ctrlNJanusCalendar = (NJanusCalendar)ctrl;

					if (ctrlNJanusCalendar.PDFMappingName != null)
					{
						importValue = GetLookupValue(ctrlNJanusCalendar.PDFMappingName.Trim());

						DateTime dtNull = new DateTime();

						// Only a parsable date changes the calendar; empty or invalid text keeps
						// the current value. ResetValue runs before the new value is assigned.
						if (DateTime.TryParse(importValue, out dtNull))
						{
							ctrlNJanusCalendar.ResetValue();
							ctrlNJanusCalendar.Value = dtNull;
						}
					}
				}
				else if (ctrl.GetType() == typeof(NNumericTextBox))
				{
					NNumericTextBox ctrlNNumericTextBox = (NNumericTextBox)ctrl;

					if (ctrlNNumericTextBox.PDFMappingName != null)
					{
						// Query for field
						importValue = GetLookupValue(ctrlNNumericTextBox.PDFMappingName.Trim());
						int iVal = 0;
						// The parsed integer is written back, so "007" shows as "7". Decimals such
						// as "12.5" and empty values leave the box unchanged.
						if (int.TryParse(importValue, out iVal))
						{
							ctrlNNumericTextBox.Text = iVal.ToString();
						}
					}
				}
				else if (ctrl.GetType() == typeof(NCheckedListBox))
				{
					NCheckedListBox ctrlNCheckedListBox = (NCheckedListBox)ctrl;
					if (ctrlNCheckedListBox.PDFMappingName != null)
					{
						importValue = GetLookupValue(ctrlNCheckedListBox.PDFMappingName.Trim());

						for (int i = 0; i < ctrlNCheckedListBox.Items.Count; i++)
						{
							// Each item is taken to be a DataRowView whose column 1 holds the
							// display name.
							string itemName = ((System.Data.DataRowView)ctrlNCheckedListBox.Items[i]).Row.ItemArray[1].ToString();
							// A substring test that ignores case. An import of "Red, Blue" checks
							// items "Red" and "Blue", plus any other item whose name appears
							// inside it. Items are never unchecked here.
							if (importValue.ToLower().Contains(itemName.ToLower()))
							{
								ctrlNCheckedListBox.SetItemChecked(i, true);
							}
						}
					}
				}
				else
				{
					// Any other control is treated as a container, and its children are filled by
					// the same rules.
					ParseCcdDataToFields(ctrl);
				}
			}
		}


		/// <summary>
		/// Single point of truth for knowing where to get data in ccd.
		/// </summary>
		private void InitLookupTable()
		{
			// Each Add calls GetCCDValue, which reparses the medication XML for every key. Add
			// throws on a duplicate key, so each name may appear only once.
			LookupTable.Add("additionalInformation", GetCCDValue("additionalInformation"));
			LookupTable.Add("employment", GetCCDValue("employment"));
			LookupTable.Add("modality", GetCCDValue("modality"));
			LookupTable.Add("birthdate", GetCCDValue("birthdate"));
			LookupTable.Add("counselor", GetCCDValue("counselor"));
			LookupTable.Add("maritalStatus", GetCCDValue("maritalStatus"));
			LookupTable.Add("race", GetCCDValue("race"));
			LookupTable.Add("gender", GetCCDValue("gender"));
			LookupTable.Add("active", GetCCDValue("active"));
			LookupTable.Add("ssn", GetCCDValue("ssn"));
			LookupTable.Add("lastName", GetCCDValue("lastName"));
			LookupTable.Add("m.i.", GetCCDValue("m.i."));
			LookupTable.Add("firstName", GetCCDValue("firstName"));
			LookupTable.Add("pregnant", GetCCDValue("pregnant"));
			LookupTable.Add("patientStatus", GetCCDValue("patientStatus"));
			LookupTable.Add("siteGroups", GetCCDValue("siteGroups"));
			LookupTable.Add("counselingUnits", GetCCDValue("counselingUnits"));
			LookupTable.Add("drugScreens", GetCCDValue("drugScreens"));
			LookupTable.Add("groupUnits", GetCCDValue("groupUnits"));
			LookupTable.Add("dlState", GetCCDValue("dlState"));
			LookupTable.Add("drugScreenGroup", GetCCDValue("drugScreenGroup"));
			LookupTable.Add("dlNumber", GetCCDValue("dlNumber"));
			LookupTable.Add("PatientIsAGuestDoser", GetCCDValue("PatientIsAGuestDoser"));
			LookupTable.Add("homeSite", GetCCDValue("homeSite"));
			LookupTable.Add("otherId", GetCCDValue("otherId"));
			LookupTable.Add("insuranceId", GetCCDValue("insuranceId"));
			LookupTable.Add("patientId", GetCCDValue("patientId"));
			LookupTable.Add("stateid(cid)", GetCCDValue("stateid(cid)"));
			LookupTable.Add("eyeColor", GetCCDValue("eyeColor"));
			LookupTable.Add("hairColor", GetCCDValue("hairColor"));
			LookupTable.Add("weight", GetCCDValue("weight"));
			LookupTable.Add("height", GetCCDValue("height"));
			LookupTable.Add("otherDescriptiveInformation", GetCCDValue("otherDescriptiveInformation"));
			LookupTable.Add("episodeNo", GetCCDValue("episodeNo"));
			LookupTable.Add("zip", GetCCDValue("zip"));
			LookupTable.Add("country", GetCCDValue("country"));
			LookupTable.Add("city", GetCCDValue("city"));
			LookupTable.Add("county", GetCCDValue("county"));
			LookupTable.Add("state", GetCCDValue("state"));
			LookupTable.Add("street address", GetCCDValue("street address"));
			LookupTable.Add("fax", GetCCDValue("fax"));
			LookupTable.Add("relationship", GetCCDValue("relationship"));
			LookupTable.Add("email", GetCCDValue("email"));
			LookupTable.Add("phone", GetCCDValue("phone"));
			LookupTable.Add("maxDailyDose", GetCCDValue("maxDailyDose"));
			LookupTable.Add("primaryDailyDose", GetCCDValue("primaryDailyDose"));
			LookupTable.Add("doseType", GetCCDValue("doseType"));
			LookupTable.Add("drugType", GetCCDValue("drugType"));
			LookupTable.Add("dosingEnd", GetCCDValue("dosingEnd"));
			LookupTable.Add("dosingStart", GetCCDValue("dosingStart"));
			LookupTable.Add("dosesEveryXdays", GetCCDValue("dosesEveryXdays"));
			LookupTable.Add("saturday", GetCCDValue("saturday"));
			LookupTable.Add("friday", GetCCDValue("friday"));
			LookupTable.Add("thursday", GetCCDValue("thursday"));
			LookupTable.Add("wednesday", GetCCDValue("wednesday"));
			LookupTable.Add("tuesday", GetCCDValue("tuesday"));
			LookupTable.Add("monday", GetCCDValue("monday"));
			LookupTable.Add("sunday", GetCCDValue("sunday"));
			LookupTable.Add("scheduleType", GetCCDValue("scheduleType"));
			LookupTable.Add("rxNumber", GetCCDValue("rxNumber"));
			LookupTable.Add("doctorPin", GetCCDValue("doctorPin"));
			LookupTable.Add("doctor", GetCCDValue("doctor"));
		}


		private string GetCCDValue(string value)
		{
			// Keys with no matching case below return this empty string.
			var rtnVal = String.Empty;
			// Parses the medication XML again for every key. When the notes contain no XML, the
			// dosing values are left empty.
			XElement xml = null;
			// GetXml returns an empty string when there are no notes, and XElement.Parse rejects
			// that with an XmlException. The catch leaves xml null, so the null-guarded dosing
			// cases fall back to empty strings.
			try { xml = XElement.Parse(GetXml()); } catch (System.Xml.XmlException) { }
			// Holds the text of order/schedule, or an empty string when that element is absent.
			var schedules = xml?.GetDosingInfo("order/schedule");

			switch (value)
			{
				case ("additionalInformation"):
				{
					rtnVal = "";
					break;
				}
				case ("employment"):
				{
					rtnVal = "";
					break;
				}
				case ("modality"):
				{
					rtnVal = "";
					break;
				}
				case ("birthdate"):
				{
					// The ?. guards only a null RecordTarget. ToString("d") gives the short date
					// in the current culture.
					rtnVal = CcdDocument.RecordTarget?[0].PatientRole.Patient.BirthTime.AsDateTime.ToString("d") ?? "";
					break;
				}
				case ("counselor"):
				{
					rtnVal = "";
					break;
				}
				case ("maritalStatus"):
				{
					rtnVal = CcdDocument.RecordTarget?[0].PatientRole.Patient.MaritalStatusCode.Code ?? string.Empty;
					break;
				}
				case ("race"):
				{
					rtnVal = CcdDocument.RecordTarget?[0].PatientRole.Patient.RaceCode.Code ?? string.Empty;
					break;
				}
				case ("gender"):
				{
					rtnVal = CcdDocument.RecordTarget?[0].PatientRole.Patient.AdministrativeGenderCode.Code ?? string.Empty;
					break;
				}
				case ("active"):
				{
					// Always "true", so a checkbox mapped to "active" is checked on every import.
					rtnVal = "true";
					break;
				}
				case ("ssn"):
				{
					rtnVal = "";
					break;
				}
				case ("lastName"):
				{
					// Takes the family part of the first name of the first record target.
					rtnVal = CcdDocument.RecordTarget[0].PatientRole.Patient.Name[0].FindENFamily();
					break;
				}
				case ("m.i."):
				{
					rtnVal = "";
					break;
				}
				case ("firstName"):
				{
					rtnVal = CcdDocument.RecordTarget[0].PatientRole.Patient.Name[0].FindENGiven();
					break;
				}
				case ("pregnant"):
				{
					rtnVal = "";
					break;
				}
				case ("patientStatus"):
				{
					rtnVal = "";
					break;
				}
				case ("siteGroups"):
				{
					rtnVal = "";
					break;
				}
				case ("counselingUnits"):
				{
					rtnVal = "";
					break;
				}
				case ("drugScreens"):
				{
					rtnVal = "";
					break;
				}
				case ("groupUnits"):
				{
					rtnVal = "";
					break;
				}
				case ("dlState"):
				{
					rtnVal = "";
					break;
				}
				case ("drugScreenGroup"):
				{
					rtnVal = "";
					break;
				}
				case ("dlNumber"):
				{
					rtnVal = "";
					break;
				}
				case ("PatientIsAGuestDoser"):
				{
					rtnVal = "";
					break;
				}
				case ("homeSite"):
				{
					rtnVal = "";
					break;
				}
				case ("otherId"):
				{
					rtnVal = "";
					break;
				}
				case ("insuranceId"):
				{
					rtnVal = "";
					break;
				}
				case ("patientId"):
				{
					rtnVal = "";
					break;
				}
				case ("stateid(cid)"):
				{
					rtnVal = "";
					break;
				}
				case ("eyeColor"):
				{
					rtnVal = "";
					break;
				}
				case ("hairColor"):
				{
					rtnVal = "";
					break;
				}
				case ("weight"):
				{
					rtnVal = "";
					break;
				}
				case ("height"):
				{
					rtnVal = "";
					break;
				}
				case ("otherDescriptiveInformation"):
				{
					rtnVal = "";
					break;
				}
				case ("episodeNo"):
				{
					rtnVal = "";
					break;
				}
				case ("zip"):
				{
					// GetByType returns the first address part of the requested type, or null,
					// which becomes an empty string. The same pattern serves the other address
					// fields below.
					rtnVal = CcdDocument.RecordTarget[0].PatientRole.Addr[0].Items.GetByType<IadxppostalCode>()?.Text ?? string.Empty;
					break;
				}
				case ("country"):
				{
					rtnVal = CcdDocument.RecordTarget[0].PatientRole.Addr[0].Items.GetByType<Iadxpcountry>()?.Text ?? string.Empty;
					break;
				}
				case ("city"):
				{
					rtnVal = CcdDocument.RecordTarget[0].PatientRole.Addr[0].Items.GetByType<Iadxpcity>()?.Text ?? string.Empty;
					break;
				}
				case ("county"):
				{
					rtnVal = CcdDocument.RecordTarget[0].PatientRole.Addr[0].Items.GetByType<Iadxpcounty>()?.Text ?? string.Empty;
					break;
				}
				case ("state"):
				{
					rtnVal = CcdDocument.RecordTarget[0].PatientRole.Addr[0].Items.GetByType<Iadxpstate>()?.Text ?? string.Empty;
					break;
				}
				case ("street address"):
				{
					rtnVal = CcdDocument.RecordTarget[0].PatientRole.Addr[0].Items.GetByType<IadxpstreetAddressLine>()?.Text ?? string.Empty;
					break;
				}
				case ("fax"):
				{
					// Takes the first telecom whose Value contains "fax"; the test is
					// case-sensitive.
					rtnVal = CcdDocument.RecordTarget[0].PatientRole.Telecom.FirstOrDefault(t => t.Value != null && t.Value.Contains("fax"))?.Value ?? "";
					break;
				}
				case ("relationship"):
				{
					rtnVal = "";
					break;
				}
				case ("email"):
				{
					rtnVal = "";
					break;
				}
				case ("phone"):
				{
					// Takes the first telecom whose Use includes "HP" or "WP". The raw value goes
					// to the form, which formats it only when it is exactly 10 characters long.
					rtnVal = CcdDocument.RecordTarget[0].PatientRole.Telecom.FirstOrDefault(t => t.Use != null && (t.Use.Contains("HP") || t.Use.Contains("WP")))?.Value ?? "";
					break;
				}
				case ("intakeDose"):
				{
					rtnVal = xml.GetDosingInfo("doseAmount");
					break;
				}
				case ("maxDailyDose"):
				{
					// maxDailyDose and primaryDailyDose both read order/doseAmount, so they always
					// receive the same value.
					rtnVal = xml?.GetDosingInfo("doseAmount") ?? string.Empty;
					break;
				}
				case ("primaryDailyDose"):
				{
					rtnVal = xml?.GetDosingInfo("doseAmount") ?? string.Empty;
					break;
				}
				case ("doseType"):
				{
					rtnVal = xml?.GetDosingInfo("doseDescription") ?? string.Empty;
					break;
				}
				case ("drugType"):
				{
					rtnVal = xml?.GetDosingInfo("drugDescription") ?? string.Empty;
					break;
				}
				case ("dosingEnd"):
				{
					rtnVal = "";
					break;
				}
				case ("dosingStart"):
				{
					rtnVal = "";
					break;
				}
				case ("dosesEveryXdays"):
				{
					rtnVal = "";
					break;
				}
				case ("sunday"):
				{
					// The schedule text is read as a binary day mask in which Saturday is the
					// lowest bit and Sunday the seventh. For example, "1000001" is 65, which gives
					// True for Sunday (64) and Saturday (1) and False for Monday (32). Text
					// containing characters other than 0 and 1 counts as all days set. The result
					// is the string "True" or "False".
					rtnVal = xml == null ? "" : schedules.GetBitwiseBool(ItemGetter.Weekday.Sunday).ToString();
					break;
				}
				case ("monday"):
				{
					rtnVal = xml == null ? "" : schedules.GetBitwiseBool(ItemGetter.Weekday.Monday).ToString();
					break;
				}
				case ("tuesday"):
				{
					rtnVal = xml == null ? "" : schedules.GetBitwiseBool(ItemGetter.Weekday.Tuesday).ToString();
					break;
				}
				case ("wednesday"):
				{
					rtnVal = xml == null ? "" : schedules.GetBitwiseBool(ItemGetter.Weekday.Wednesday).ToString();
					break;
				}
				case ("thursday"):
				{
					rtnVal = xml == null ? "" : schedules.GetBitwiseBool(ItemGetter.Weekday.Thursday).ToString();
					break;
				}
				case ("friday"):
				{
					rtnVal = xml == null ? "" : schedules.GetBitwiseBool(ItemGetter.Weekday.Friday).ToString();
					break;
				}
				case ("saturday"):
				{
					rtnVal = xml == null ? "" : schedules.GetBitwiseBool(ItemGetter.Weekday.Saturday).ToString();
					break;
				}
				case ("scheduleType"):
				{
					// Falls back to "Multiple Days/Week" when the element is missing or blank, or
					// when no XML was found.
					rtnVal = xml?.GetDosingInfo("scheduleType");

					if (string.IsNullOrWhiteSpace(rtnVal))
						rtnVal = "Multiple Days/Week";

					break;
				}
				case ("rxNumber"):
				{
					rtnVal = "";
					break;
				}
				case ("doctorPin"):
				{
					rtnVal = "";
					break;
				}
				case ("doctor"):
				{
					rtnVal = "";
					break;
				}
			}
			return rtnVal;
		}

		/// <summary>
		/// grabs the xml from notes, if its there.
		/// </summary>
		private string GetXml()
		{
			string xml = string.Empty;
			// Looks for a Section among the medications' children and then for its text block; ?.
			// yields null when either is missing.
			var nodeXml = CcdDocument.Medications.ChildObjects.GetByType<Section>()?.ChildObjects.GetByType<StrucDocText>();
			if (nodeXml?.Items != null && nodeXml.Items.Count > 0)
			{
				// The first text item, trimmed, is the XML string that GetCCDValue parses.
				xml = nodeXml.Items[0].ToString().Trim();
			}
			return xml;
		}

		private string GetLookupValue(string value)
		{
			// Lookups are exact and case-sensitive. An unknown name gives an empty string rather
			// than null, so callers can safely call string methods on the result.
			if (LookupTable.ContainsKey(value))
			{
				return LookupTable[value];
			}
			return string.Empty;
		}

		#endregion
	}
}
