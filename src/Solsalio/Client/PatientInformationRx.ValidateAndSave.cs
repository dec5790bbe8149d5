/*
 * Validates and saves the patient profile shown on this form, then resets the form and the main
 * window around the saved patient. SaveData drives the flow: validateFields checks the on-screen
 * fields, the display ID and possible duplicates, and calls ValidatePatientMoreScreen to test
 * preference-driven extra properties against the stored row. The patient is then saved through the
 * service wrapper, and for a new patient the extra properties are checked again, followed by the
 * address, photo, trigger, DrFirst and PDF-link steps. A new patient who fails the forced
 * extra-property check or leaves required address types out is hard-deleted after being saved. The
 * methods share the form's patientInfo and formMode fields and report failures as TortaraException
 * with their own name pushed on the call stack. Service calls go through Task.Run(...).Result, so
 * the UI thread blocks until each call returns, and their faults arrive as AggregateException,
 * which the generic catch wraps again.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Solsalio.Integration;
using Solsalio.Integration.Forms.DrFirst.Classes;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.Forms.Extensions;
using Tortara.Framework.Remote.Shared.Enumerators;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.GenericScreens;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Core.Shared.Extensions;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Shared.DocumentManagement;
using Tortara.Framework.WebAPI.Shared.Extensions;
using Tortara.Framework.WebAPI.Shared.PatientProfile;

namespace Solsalio.Client
{
	public partial class PatientInformationRx : MethCenteredSDIChildDoc, ISolsalioForm
	{
		/// <summary>
		/// Extends the Patient Info UI with additional fields or criteria specified by an external requirement.<br />Validate input as necessary.
		/// </summary>
		/// <param name="ptInfo">Current patient information.</param>
		/// <param name="promptForEntry">Flag that indicates if the user should be prompted for entry of the field value in the Additional Patient Information window.</param>
		/// <param name="forceEntry">Flag that indicates if the value of the field is required and must be entered before the current patient is saved.</param>
		/// <returns><c>true</c> if the patient is considered valid, <c>false</c> otherwise.</returns>
		private bool ValidatePatientMoreScreen(PatientInfo ptInfo, bool promptForEntry = true, bool forceEntry = false)
		{
			if (ptInfo == null)
			{
				throw new ArgumentNullException("ptInfo");
			}
			DataSet dataSet = null;
			GenericPropertyTree genericPropertyTree = null;
			GenericRootType genericRootType = null;
			GenericProperty genericProperty = null;

			bool isValid = true;
			string columnName = string.Empty;
			try
			{
				// Only a saved patient has a row to read. With no row, dataSet stays null and
				// every enabled property below is treated as empty.
				if (ptInfo.PatientID > 0)
				{
					// The first table's first row is read below by the column name chosen for each
					// enabled property.
					dataSet = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("patient_profile_more_retrieve_p",false, new object[] { patientInfo.PatientID })).Result;
				}
				genericRootType = Task.Run(() => GenericPropertyServiceWrapper.GetRootType( GENERIC_SCREEN_ROOT_TYPE)).Result;
				genericPropertyTree = Task.Run(() => GenericPropertyServiceWrapper.GetPropertyTree( GENERIC_SCREEN_PATIENT_PROPERTY_TREE, GENERIC_SCREEN_ROOT_TYPE)).Result;
				// Without a property tree nothing is checked and the patient stays valid.
				if (genericPropertyTree != null)
				{
					GenericPropertyTreeArgs genericPropertyTreeArgs = new GenericPropertyTreeArgs(genericRootType, genericRootType.GetPropertyTreePreferences(GetType()), GetType());
					// Only nodes tied to a preference for this form type are examined, so a form
					// with no such preferences returns true.
					if (genericPropertyTreeArgs.Preferences != null && genericPropertyTreeArgs.Preferences.Any<GenericPropertyNodePreferenceKeyValue>())
					{
						foreach (GenericProperty genericProperty2 in genericPropertyTree.Nodes)
						{
							if (genericPropertyTreeArgs.ContainsPreference(genericProperty2))
							{
								// A node is required only when its preference is switched on in
								// the app's preferences.
								if (((App)MainSDIForm.appObject).Preferences.GetBoolPreference(genericPropertyTreeArgs.GetPreferenceID(genericProperty2).Value))
								{
									int preferenceID = genericPropertyTreeArgs.GetPreferenceID(genericProperty2).Value;
									// Each of the four recognised preference IDs maps to one
									// property ID and the column that holds its value. Any other
									// enabled preference clears both, so its node is skipped.
									if (preferenceID != PREF_GS_REQ_PRICELLPHONE)
									{
										if (preferenceID != PREF_GS_REQ_EMAILADDRESS)
										{
											if (preferenceID != PREF_GS_REQ_CHECKINGRP)
											{
												if (preferenceID != PREF_GS_REQ_CENTRALREG)
												{
													genericProperty = null;
													columnName = string.Empty;
												}
												else
												{
													genericProperty = GenericPropertyExtensions.GetProperty(genericProperty2, PatientInformationRx.PROP_ID_CENTRALREG);
													columnName = PatientInformationRx.PROP_COL_CENTRALREG;
												}
											}
											else
											{
												genericProperty = GenericPropertyExtensions.GetProperty(genericProperty2, PatientInformationRx.PROP_ID_CHECKINGRP);
												columnName = PatientInformationRx.PROP_COL_CHECKINGRP;
											}
										}
										else
										{
											genericProperty = GenericPropertyExtensions.GetProperty(genericProperty2, PatientInformationRx.PROP_ID_EMAILADDRESS);
											columnName = PatientInformationRx.PROP_COL_EMAILADDRESS;
										}
									}
									else
									{
										genericProperty = GenericPropertyExtensions.GetProperty(genericProperty2, PatientInformationRx.PROP_ID_PRICELLPHONE);
										columnName = PatientInformationRx.PROP_COL_PRICELLPHONE;
									}
								}
								else
								{
									// A disabled preference leaves columnName as it was but clears the
									// property, which is enough to skip the node.
									genericProperty = null;
								}
								// When no property was found or no column was chosen, the node is
								// skipped.
								if (genericProperty != null && !string.IsNullOrWhiteSpace(columnName))
								{
									// A value counts as missing when there is no data set, no
									// table, no row, or the column converts to a blank string. For
									// example, DBNull converts to "" and "   " is whitespace, so
									// both fail. The first missing property ends the loop.
									if (dataSet == null || !dataSet.Any() || !dataSet.FirstTable().Any() || (dataSet.Any() && dataSet.FirstTable().Any() && string.IsNullOrWhiteSpace(Convert.ToString(dataSet.FirstTable().FirstRow()[columnName]))))
									{
										// A saved patient can be sent to the popup to fill the
										// value in. An unsaved one, with ID 0, can at most get a
										// message.
										if (patientInfo.PatientID > 0)
										{
											isValid = false;
											// With prompting off, the method only reports the
											// first missing property. The recursive calls below
											// rely on this to recheck without reopening dialogs.
											if (!promptForEntry)
											{
												break;
											}
											// The two branches differ only in wording and buttons:
											// Yes or OK opens the popup, and No or Cancel leaves
											// the patient invalid.
											if (!forceEntry)
											{
												if (MessageBox.Show(string.Format("The patient property {0} under Additional Patient Information requires a value. Do you wish to apply a value now?", genericProperty.Label.TrimEnd(new char[]
												{
													':'
												})), "Error", MessageBoxButtons.YesNo) == DialogResult.Yes)
												{
													ShowAdditionalPatientInformationPopup();
													// The recursive call fetches the row again and
													// checks every node with prompting off. Its result
													// replaces this one and decides whether the values
													// stored after the popup are enough.
													isValid = ValidatePatientMoreScreen(ptInfo, false, false);
													break;
												}
												isValid = false;
												break;
											}
											else
											{
												if (MessageBox.Show(string.Format("The patient property {0} under Additional Patient Information requires a value before the patient record can be saved. Click OK to enter a value now or Cancel to discard this record.", genericProperty.Label.TrimEnd(new char[]
												{
													':'
												})), "Error", MessageBoxButtons.OKCancel) == DialogResult.OK)
												{
													ShowAdditionalPatientInformationPopup();
													isValid = ValidatePatientMoreScreen(ptInfo, false, false);
													break;
												}
												isValid = false;
												break;
											}
										}
										else
										{
											// An unsaved patient gets only an OK message, and only
											// when prompting is on. Either way the check fails at
											// the first missing property.
											if (promptForEntry)
											{
												MessageBox.Show("The patient property " + genericProperty.Label.TrimEnd(new char[]
												{
													':'
												}) + " under Additional Patient Information requires a value.", "Error", MessageBoxButtons.OK);
											}
											isValid = false;
											break;
										}
									}
								}
							}
						}
					}
				}
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push("PatientInformationRx", "ValidatePatientMoreScreen");
				throw ex;
			}
			catch (Exception ex2)
			{
				// Non-framework exceptions are wrapped so callers only ever see TortaraException
				// with this method on its call stack.
				ex2 = new TortaraException(string.Empty, "PatientInformationRx", "ValidatePatientMoreScreen", ex2);
				throw ex2;
			}
			finally
			{
				// The data set is cleared and disposed even when a dialog or a service call
				// throws.
				if (dataSet != null)
				{
					dataSet.Clear();
					dataSet.Dispose();
					dataSet = null;
				}
			}
			return isValid;
		}

		/// <summary>
		/// Runs the checks in a fixed order: required labels, birth date, name characters, guest
		/// dosing at a home site, display ID uniqueness and characters, then a duplicate prompt for
		/// new patients, and last the additional-property check. Each failure shows its own message
		/// and ends the method with false.
		/// </summary>
		private bool validateFields()
		{
			string methodName = "validateFields";
			bool isValid = true;
			try
			{
				// This comma-separated list of extra characters allowed in the display ID is read
				// up front so the character test below can use it.
				string allowedSpecialChars = ((App)MainSDIForm.appObject).Preferences.GetPreference(PREF_NAME_ALLOWED_SPECIAL_CHARS);
				CommonMethods.RestoreLabels(pnlMain, Color.Empty);
				isValid = CommonMethods.ResetLabel(pnlMain, Color.Firebrick);
				// ResetLabel's result is negated and stored in one step, so from here on isValid is
				// true only when no required label was marked missing.
				if (!(isValid = !isValid))
				{
					MessageBox.Show("Required Fields Missing", "Required Field");
				}
				else
				{
					// A missing birth date passes. A date of today or later fails, so today's date
					// is rejected while yesterday passes.
					if (dteBirthDate.BindableValue != DBNull.Value && Convert.ToDateTime(dteBirthDate.BindableValue) >= DateTime.Today)
					{
						MessageBox.Show("The Birth Date field may not be GREATER than or equal to today!", "Invalid Birth Date", MessageBoxButtons.OK);
						return false;
					}
					// Testing the joined first and last names catches a forbidden character in
					// either field with one check.
					string fullName = txtFirstName.Text + txtLastName.Text;
					if (fullName.Contains(",") || fullName.Contains(";") || fullName.Contains(":"))
					{
						MessageBox.Show("The First Name and Last Name fields cannot contain a comma, colon, or semicolon.", "Invalid Name", MessageBoxButtons.OK);
						return false;
					}
					// The selected site is looked up among the home sites. Finding it means the
					// site is a home site, which a guest doser may not use.
					int currentSiteID = Convert.ToInt32(cboHomeClinic.SelectedValue);
					Site site = ((App)MainSDIForm.appObject).SiteList.AllHomeSites.Where((Site s) => s.ID == currentSiteID).SingleOrDefault<Site>();
					if (site != null && site.ID == currentSiteID && chkGuestDoser.Checked)
					{
						MessageBox.Show("The site you have selected is a home site. Patients may not guest dose at their own home site. Please uncheck guest doser or change the site to the patients proper one.");
						return false;
					}
					// checkDisplayID asks the database about the text box value. A hit blocks the
					// save only when the patient's display ID differs from the one loaded with the
					// form, so an unchanged ID is not reported against its own patient.
					if (checkDisplayID() && patientInfo.DisplayID != originalDisplayID)
					{
						MessageBox.Show("The Patient ID you entered already exists.  Patient IDs must be unique in the system.  If you wish to reuse this Patient ID for this patient, you must first load the original patient  on the Patient ID Administration Screen and change their Patient ID.", "Unique Patient ID Needed");
						return false;
					}
					string[] allowedChars = null;
					if (!string.IsNullOrWhiteSpace(allowedSpecialChars))
					{
						// Entries are not trimmed. A preference of "-,_" allows '-' and '_', while
						// "-, _" yields " _", which never matches a single character.
						allowedChars = allowedSpecialChars.Split((new char[]
						{
							','
						}), StringSplitOptions.RemoveEmptyEntries);
					}
					// An ID made only of ASCII letters and digits passes here without consulting
					// the allowed list.
					if (!patientInfo.DisplayID.All(delegate (char c)
					{
						if (c < '0' || c > '9')
						{
							if (c >= 'A' && c <= 'Z')
							{
								return true;
							}
							if (c >= 'a' && c <= 'z')
							{
								return true;
							}
							return false;
						}
						return true;
					}))
					{
						// Every other character must appear in the allowed list, compared
						// case-insensitively as a one-character string, and the first one that
						// does not clears isValid. With the list "-,_", "AB-12" passes and "AB#12"
						// fails at '#'. An empty or missing list rejects any such character.
						int i = 0;
						while (i < patientInfo.DisplayID.Length)
						{
							char c2 = patientInfo.DisplayID[i];
							if (c2 < '0' || c2 > '9')
							{
								if (c2 < 'A' || c2 > 'Z')
								{
									if (c2 < 'a' || c2 > 'z')
									{
										if (allowedChars == null || !allowedChars.Any<string>())
										{
											isValid = false;
											break;
										}
										if (allowedChars.Contains(c2.ToString(), StringComparer.InvariantCultureIgnoreCase))
										{
											i++;
											continue;
										}
										isValid = false;
										break;
									}
								}
							}
							i++;
						}
					}
					if (!isValid)
					{
						MessageBox.Show("The Patient ID entered is invalid. Please remove the invalid special character(s) and try again.", "Invalid Patient Display ID");
						return false;
					}
					// The duplicate search runs only when creating a patient.
					// checkPatientDuplicate returns "Not Found" or the matches as text, and a
					// comma in that text is taken to mean several matches.
					if (formMode == FormModes.NewMode)
					{
						string possibleMatches = checkPatientDuplicate();
						if (possibleMatches != "Not Found")
						{
							DialogResult dialogResult = DialogResult.No;
							if (possibleMatches.Contains(','))
							{
								dialogResult = MessageBox.Show("More than one patient record has been found that may match the record you are trying to create. The potential matches are " + possibleMatches + ".\n\nDo you want to continue with saving this new patient record?", "Existing Patient Record Found", MessageBoxButtons.YesNo);
							}
							else
							{
								dialogResult = MessageBox.Show("A patient record has been found that may match the record you are trying to create. The potential match is " + possibleMatches + ".\n\nDo you want to continue with saving this new patient record?", "Existing Patient Record Found", MessageBoxButtons.YesNo);
							}
							// Answering No makes the patient invalid and skips the
							// additional-property check.
							isValid = (dialogResult == DialogResult.Yes);
						}
					}
					if (isValid)
					{
						// For a new patient the check runs only for its prompts, and isValid keeps
						// its value; SaveData repeats the check with forceEntry once the record
						// exists. For an existing patient, the check's result decides validity.
						if (formMode == FormModes.NewMode)
						{
							ValidatePatientMoreScreen(patientInfo, true, false);
						}
						else
						{
							isValid = ValidatePatientMoreScreen(patientInfo, true, false);
						}
					}
				}
				return isValid;
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, methodName);
				throw ex;
			}
			catch (SqlException ex2)
			{
				throw new TortaraException("", CLASS_NAME, methodName, ex2);
			}
			catch (Exception ex3)
			{
				throw new TortaraException("", CLASS_NAME, methodName, ex3);
			}
		}

		/// <summary>
		/// Unlocks the form, flags that the patient needs refreshing, and calls the main form's
		/// ClearPatient. SaveData calls it after each save that passed validation.
		/// </summary>
		private void ClearPatient()
		{
			string methodName = "ClearPatient";
			try
			{
				unlockForm();
				NeedsPatientRefresh = true;
				MainSDIForm.ClearPatient();
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, methodName);
				throw ex;
			}
			catch (SqlException ex2)
			{
				throw new TortaraException("", CLASS_NAME, methodName, ex2);
			}
			catch (Exception ex3)
			{
				throw new TortaraException("", CLASS_NAME, methodName, ex3);
			}
		}

		/// <summary>
		/// Attaches the PDF at _pdfFilePath to the given patient, stored in the document database
		/// and SQL instance named by the preferences. The service call blocks until it finishes,
		/// and its result is discarded.
		/// </summary>
		private void LinkImportDocument(int patientId)
		{
			string methodName = "LinkImportDocument";
			try
			{
				string sqlInstanceName = ((App)MainSDIForm.appObject).Preferences.GetPreference("DocumentSqlInstanceName");
				string documentDBName = ((App)MainSDIForm.appObject).Preferences.GetPreference("CurrentDocumentDBName");
				((App)MainSDIForm.appObject).Preferences.GetBoolPreference("StoreLinkDocumentsInDB");
				((App)MainSDIForm.appObject).Preferences.GetDoublePreference("LinkDocumentDatabaseSizeLimit");
				// The whole PDF is read into memory and sent as RawData. A missing file surfaces
				// as a wrapped TortaraException.
				byte[] fileBytes = File.ReadAllBytes(_pdfFilePath);

				Tortara.Framework.WebAPI.Shared.DocumentManagement.Document document;
				// The document type and subtype come from the form's link settings, and LinkedById
				// records the current user.
				document = new Tortara.Framework.WebAPI.Shared.DocumentManagement.Document
				{

					RawData = fileBytes,
					FileName = _linkPdfFileName,
					Active = true,
					PatientId = patientId,
					AssociationTypeId = 1,
					Name = _linkPdfFileName,
					MimeType = ".pdf",
					Description = "Linked From Import",
					Secure = false,
					LinkedById = ((App)MainSDIForm.appObject).UserID,
					TypeId = _linkPdfDocType,
					SubtypeId = _linkPdfDocSubtype,
					StorageDatabaseName = documentDBName,
					SQLInstanceName = sqlInstanceName,
					Deleted = false
				};
				_ = Task.Run(() => DocumentManagementServiceWrapper.LinkDocumentsToSolsalioAndSaveInDB(MainSDIForm.Server, document, null)).Result;

			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, methodName);
				throw ex;
			}
			catch (SqlException ex2)
			{
				throw new TortaraException("", CLASS_NAME, methodName, ex2);
			}
			catch (Exception ex3)
			{
				throw new TortaraException("", CLASS_NAME, methodName, ex3);
			}
		}

		/// <summary>
		/// Validates the form, saves the patient and runs the follow-up steps. The returned value
		/// is the validation result only, so it stays true even when a new patient is later deleted
		/// for missing extra properties or addresses. The finally block restores the cursor on
		/// every path.
		/// </summary>
		private bool SaveData()
		{
			string methodName = "SaveData";
			bool isValid = false;
			bool saveAccepted = true;
			int patientID = 0;
			int companyID;
			try
			{
				Cursor = Cursors.WaitCursor;
				isValid = validateFields();
				int currentClientID = ((App)MainSDIForm.appObject).currentClientID;
				if (isValid)
				{
					// A guest doser gets the selected site as both site ID and company ID. Any
					// other patient gets the selected site and the company of the first home site.
					if (patientInfo.IsGuestDoser)
					{
						patientInfo.SiteID = Convert.ToInt32(cboHomeClinic.SelectedValue);
						patientInfo.CompanyID = Convert.ToInt32(cboHomeClinic.SelectedValue);
					}
					else
					{
						companyID = ((App)MainSDIForm.appObject).SiteList.AllHomeSites[0].CompanyID;
						patientInfo.SiteID = Convert.ToInt32(cboHomeClinic.SelectedValue);
						patientInfo.CompanyID = companyID;
					}
					// A null selection is stored as an empty string rather than null.
					if (chklstSiteGroups.SelectedIndicesList == null)
					{
						chklstSiteGroups.SelectedIndicesList = "";
					}
					patientInfo.ClinicGroupSelection = chklstSiteGroups.SelectedIndicesList;
					// The three user-defined fields are overwritten only when their box has text,
					// so clearing a box keeps the stored value.
					if (txtMRGroup.Text != "")
					{
						patientInfo.UserDefined3 = txtMRGroup.Text;
					}
					if (txtMRDrugScreens.Text != "")
					{
						patientInfo.UserDefined1 = txtMRDrugScreens.Text;
					}
					if (txtMRCounselingUnits.Text != "")
					{
						patientInfo.UserDefined2 = txtMRCounselingUnits.Text;
					}
					patientInfo.ModifiedBy = ((App)MainSDIForm.appObject).UserID;
					patientInfo.FirstName = txtFirstName.Text.Trim();
					patientInfo.LastName = txtLastName.Text.Trim();
					patientInfo.EpisodeNumber = txtEpisodeNo.Text;
					patientInfo.DrFirstPatient = chkSyncDrFirst.Checked;

					// The service returns the saved patient, which replaces patientInfo. For a new
					// patient, this is where the ID used by every later step comes from.
					patientInfo = Task.Run(() => PatientInfoServiceWrapper.SavePatient(SdiParent.Server, patientInfo)).Result;

					((App)MainSDIForm.appObject).currentClientID = patientInfo.PatientID;
					// Only a new patient is rechecked here, now with forceEntry, so Cancel leads
					// to the hard delete below. An existing patient already passed this check in
					// validateFields.
					if (formMode == FormModes.NewMode)
					{
						saveAccepted = ValidatePatientMoreScreen(patientInfo, true, true);
					}
					if (saveAccepted)
					{
						if (photoChanged)
						{
							CommonMethods.SavePhoto(picPatientPhoto.Image, patientInfo.PatientID.ToString(), ImageFormat.JPEG, ImageTypes.PatientPhoto, MainSDIForm.Server, ((App)MainSDIForm.appObject).Preferences.GetPreference("ClientID"), ((App)MainSDIForm.appObject).Preferences.GetPreference("InstanceID"));
							MainSDIForm.CurrentPatientPhoto = picPatientPhoto.Image;
						}
						BindControls();
						if (formMode == FormModes.NewMode)
						{
							BioEnrollPatient();
						}
						saveAccepted = true;
						// When the address panel is on the form, the address is saved directly.
						// Otherwise launchAddress collects it, and it may delete the new patient
						// and return false.
						if (pnlPatientAddress.Visible)
						{
							patientAddress.OwnerID = patientInfo.PatientID;

							_ = Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Address.AddressServiceWrapper.SaveClientOrUserAddress(patientAddress)).Result;
						}
						else
						{
							saveAccepted = launchAddress();
						}
					}
					else
					{
						// The just-saved patient is removed because its required additional
						// properties were refused.
						_ = Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("patient_hard_delete_p", new object[] { patientInfo.PatientID})).Result;
					}
					isDirty = false;
					patientID = patientInfo.PatientID;
					if (saveAccepted)
					{
						// The creation trigger depends on guest dosing; an edit fires no trigger
						// here.
						if (formMode == FormModes.NewMode && !chkGuestDoser.Checked)
						{
							Solsalio.Common.Common.ProcessSolsalioTrigger((int)TriggerIDs.PatientProfileCreatePatientNO, patientID, ((App)MainSDIForm.appObject).UserID, MainSDIForm.Server);
						}
						else if (formMode == FormModes.NewMode && chkGuestDoser.Checked)
						{
							Solsalio.Common.Common.ProcessSolsalioTrigger((int)TriggerIDs.PatientProfileCreatePatientYES, patientID, ((App)MainSDIForm.appObject).UserID, MainSDIForm.Server);
						}
						// DrFirst sync runs only when the feature is on, the patient is marked for
						// it, and SystmOne is off. Otherwise the plain saved message is shown.
						if (_isDrFirstEnabled && patientInfo.DrFirstPatient && !_isSystmOneEnabled)
						{
							if (CommonMethods.CheckDrFirstUserMapped(MainSDIForm.Server, ((App)MainSDIForm.appObject).UserID, 3, false))
							{
								int drFirstResult = 0;
								// The DrFirst manager is created once and kept on the main form,
								// where later saves reuse it.
								if (MainSDIForm.drFirstMgr == null)
								{
									MainSDIForm.drFirstMgr = new DrFirstMgmt(MainSDIForm.Server, ((App)MainSDIForm.appObject).UserID, ((App)MainSDIForm.appObject).SiteName, ((App)MainSDIForm.appObject).MachineName, ((App)MainSDIForm.appObject).CodeTables, ((App)MainSDIForm.appObject).Preferences, null);
								}
								if (patientInfo.DrFirstPatient)
								{
									drFirstResult = MainSDIForm.drFirstMgr.SubmitPatient(patientInfo);
									// A result of 0 means synced and 1 means a connection problem;
									// any other result shows no message.
									if (drFirstResult == 0)
									{
										MessageBox.Show("The patient record for " + patientInfo.DisplayID + " has been saved. Also, this patient record has been successfully synchronized with DrFirst. ", "Patient Info Saved");
									}
									else if (drFirstResult == 1)
									{
										MessageBox.Show("The patient record for " + patientInfo.DisplayID + " Could not be synchronized with DrFirst. There was a problem connecting to the server.", "Patient Info Not Synced");
									}
								}
							}
							else
							{
								MessageBox.Show("The patient's profile for " + patientInfo.DisplayID + " has been saved, however we could not sync the profile " + Environment.NewLine + " with DrFirst because your user account does not have a DrFirst user id linked in Application Sync", "Profile saved with warning");
							}
						}
						else
						{
							MessageBox.Show("The patient record for " + patientInfo.DisplayID + " has been saved.", "Patient Info Saved");
						}

						// The import PDF is linked only after an accepted save, and only when
						// linking was requested and a path is set.
						if (_pdfFilePath != null && _linkPdfDocument)
						{
							LinkImportDocument(patientID);
						}

						// companyID holds the saved patient ID across ClearPatient so SetPatient
						// can load that patient again afterwards.
						companyID = patientInfo.PatientID;
						ClearPatient();
						MainSDIForm.LoadPatientSearchCombo(false, true, false);
						LockControls(true);
						btnClose.Text = "Close";
						MainSDIForm.SetPatient(companyID);
					}
					else
					{
						// A refused save still resets the form but loads no patient.
						ClearPatient();
						MainSDIForm.LoadPatientSearchCombo(false, true, false);
						LockControls(true);
						btnClose.Text = "Close";
					}
					// Form mode, buttons and the dirty flag are reset on both paths.
					formMode = FormModes.Empty;
					SetButtonState();
					isDirty = false;
				}
				return isValid;
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, methodName);
				throw ex;
			}
			catch (SqlException ex2)
			{
				throw new TortaraException("", CLASS_NAME, methodName, ex2);
			}
			catch (Exception ex3)
			{
				throw new TortaraException("", CLASS_NAME, methodName, ex3);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Acts only for a new patient: it opens the address popup and keeps asking until all
		/// required address types are entered or the user declines. If the user declines, the saved
		/// patient is hard-deleted and false is returned. In any other mode it returns true without
		/// showing a popup.
		/// </summary>
		private bool launchAddress()
		{
			string methodName = "launchAddress";
			try
			{
				bool isValid = true;
				if (formMode == FormModes.NewMode)
				{
					PopupDialog popupDialog = new PopupDialog();
					popupDialog.Display("Tortara.Framework.Forms.BaseAddress", "Patient Addresses-" + MainSDIForm.CurrentPatientDisplayName, MainSDIForm, (int)Entities.PatientAddress, false, 0, 0, new object[]
					{
						0,
						49,
						null,
						patientInfo.PatientID,
						MainSDIForm,
						_pdfFilePath,
						_ccdFilePath
					});
					// The popup returns an array whose element 0 says whether all required types
					// were entered and whose element 1 is a Stack of the missing type names.
					bool allTypesEntered = Convert.ToBoolean(((Array)popupDialog.FormReturnValue).GetValue(0));
					string missingTypes = "";
					Stack stack = (Stack)((Array)popupDialog.FormReturnValue).GetValue(1);
					// Count is read before the loop because each Pop shrinks the stack. Each name
					// becomes one line, so two missing types give two "... address" lines in pop
					// order.
					int count = stack.Count;
					for (int i = 0; i < count; i++)
					{
						missingTypes = missingTypes + stack.Pop().ToString() + " address\n";
					}
					if (!allTypesEntered)
					{
						if (MessageBox.Show("Warning, you did not enter all required address types for the patient.\nIf you do not enter the required address types the patient you just entered\nWILL be PERMANENTLY DELETED.\nThe following address types are required but have not been entered.\n----------\n" + missingTypes + "----------Do you want to enter the address types?", "Required address types missing", MessageBoxButtons.YesNo) == DialogResult.Yes)
						{
							// Yes reopens the popup through recursion, and that call's result
							// replaces this one.
							isValid = launchAddress();
						}
						else
						{
							_ = Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("patient_hard_delete_p", new object[] { patientInfo.PatientID })).Result;
							MessageBox.Show("Patient has been deleted");
							isValid = false;
						}
					}
				}
				return isValid;
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, methodName);
				throw ex;
			}
			catch (SqlException ex2)
			{
				throw new TortaraException("", CLASS_NAME, methodName, ex2);
			}
			catch (Exception ex3)
			{
				throw new TortaraException("", CLASS_NAME, methodName, ex3);
			}
		}

		private bool checkDisplayID()
		{
			string methodName = "checkDisplayID";
			try
			{
				string txtDisplayIDVal = txtDisplayID.Text;
				return Convert.ToBoolean(Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("patient_info_check_display_id_p", new object[] { txtDisplayIDVal, null })).Result["@returnValue"].Value);
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, methodName);
				throw ex;
			}
			catch (SqlException ex2)
			{
				throw new TortaraException("", CLASS_NAME, methodName, ex2);
			}
			catch (Exception ex3)
			{
				throw new TortaraException("", CLASS_NAME, methodName, ex3);
			}
		}
	}
}
