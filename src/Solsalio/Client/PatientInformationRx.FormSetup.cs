/*
 * Sets up the patient information form and switches it between viewing, editing and creating a
 * patient. InitForm reads preferences, kiosk rules and security to set visibility, required flags
 * and the SSN input style, fills the lists through LoadListsAndCombos, and leaves the form locked
 * in view mode. LockControls turns the demographic panels on or off and then reapplies element
 * security. SetButtonState sets the toolbar from formMode, PatientID, the inactive flag and
 * permissions, and calls UpdateButtonStates for the integration sync buttons. NewPatient resets
 * patientInfo and patientAddress through service wrappers, applies defaults and rebinds. Every
 * method wraps its failures in TortaraException with its own name on the call stack.
 */
using System;
using System.Data;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.Remote.Shared;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Shared.Kiosk;
using Tortara.Framework.WebAPI.Shared.PatientProfile;
using Xceed.Grid;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;
using Tortara.Framework.Remote.Shared.Enumerators;

namespace Solsalio.Client
{
	public partial class PatientInformationRx : MethCenteredSDIChildDoc, ISolsalioForm
	{
		/// <summary>
		/// Runs the setup in a set order. Mapping names and the PIN button come first, then the
		/// preference-driven required flags and modes. ctCodeTables must be assigned before
		/// LoadListsAndCombos, and the form is locked only after its lists are filled.
		/// </summary>
		private void InitForm()
		{
			string methodName = "InitForm()";
			try
			{
				SetControlPDFMappingNames();
				// The caller waits on Result, so the form does not continue until the kiosk rules
				// come back. An exception thrown inside the task reaches the general catch as an
				// AggregateException.
				KioskIdentificationRuleCollection rules = Task.Run(() =>
				{
					return Tortara.Framework.WebAPI.Client.ServiceWrappers.Kiosk.KioskIdentificationRuleCollectionServiceWrapper.GetKioskIdentificationRules(true);
				}).Result;
				// The PIN button starts hidden. It is shown only when at least one kiosk rule has
				// the PIN validation type, and the loop stops at the first match.
				btnUpdatePIN.Visible = false;
				foreach (KioskIdentificationRule rule in rules)
				{
					if (rule.ValidationTypeId == ((short)CommonEnumerators.KioskValidationTypes.enuPIN))
					{
						btnUpdatePIN.Visible = true;
						break;
					}
				}
				// Each required flag comes straight from a boolean preference, so whether these
				// fields are required is set per clinic and not at design time.
				cboPatientStatus.Required = MainSDIForm.appObject.Preferences.GetBoolPreference("RequirePatientStatus");
				cboDrugScreenGroup.Required = MainSDIForm.appObject.Preferences.GetBoolPreference("RequireDrugScreenGroup");
				txtMRDrugScreens.Required = MainSDIForm.appObject.Preferences.GetBoolPreference("RequireDrugScreensMonthlyRequirements");
				txtMRGroup.Required = MainSDIForm.appObject.Preferences.GetBoolPreference("RequireGroupUnitsMonthlyRequirements");
				txtMRCounselingUnits.Required = MainSDIForm.appObject.Preferences.GetBoolPreference("RequireCounselingUnitsMonthlyRequirements");
				// The paperless preference can only turn the PIN button on. It overrides a hidden
				// result from the rule loop and never hides the button.
				if (MainSDIForm.appObject.Preferences.GetBoolPreference("ClinicUsesPaperless"))
				{
					this.btnUpdatePIN.Visible = true;
				}
				CheckInactive();
				// _RegionMode chooses the SSN input style below, and _SiteMode is kept for use
				// elsewhere in the class.
				this._RegionMode = MainSDIForm.appObject.Preferences.GetIntPreference("RegionVersion");
				this._SiteMode = MainSDIForm.appObject.Preferences.GetBoolPreference("MultiSiteMode");

				this.useBiometrics = MainSDIForm.appObject.Preferences.GetBoolPreference("UseBioMetricIDonDosing");
				// The biometric type preference is read as text and converted to an int. A
				// non-numeric value throws a FormatException, which the general catch wraps.
				typeOfBiometricsToUse = (CommonEnumerators.BiometricTypes)Convert.ToInt32(MainSDIForm.appObject.Preferences.GetPreference("TypeofBiometricBeingUsedonDosing"));

				// Without access permission 55 in the Client module, the clinic command stays
				// disabled for the life of the form.
				if (!MainSDIForm.appObject.SecurityAccessCollection.HasAccessPermission(SecurityModules.Client, 55))
				{
					this.cmdClinic.Enabled = false;
				}

				// When the address panel is hidden, its fields are made optional so required-field
				// checks cannot fail on inputs the user cannot see. Every control in the frame
				// must implement ITortaraControlBase, or the cast throws and the general catch
				// reports it.
				if (!this.pnlPatientAddress.Visible)
				{
					foreach (Control ctrl in this.fraPatientAddress.Controls)
						((ITortaraControlBase)ctrl).Required = false;
				}

				//SSN Validation mode
				if (_RegionMode == (int)Solsalio.Common.CommonApp.RegionVersion.EUROPEAN)
				{
					// The European version takes an uppercase alphanumeric identifier with no mask
					// in the SSN field. The Australian one uses the simple type with no mask. Every
					// other region keeps the mask set at design time.
					this.txtSSN.Type = NMaskedTextBox.MaskType.AlphaNumeric;
					this.txtSSN.MaskString = "";
					this.txtSSN.CharacterCasing = CharacterCasing.Upper;
				}
				else if (_RegionMode == (int)Solsalio.Common.CommonApp.RegionVersion.AUSTRALIAN)
				{
					this.txtSSN.Type = NMaskedTextBox.MaskType.Simple;
					this.txtSSN.MaskString = "";
					this.txtSSN.CharacterCasing = CharacterCasing.Upper;
				}

                // In lite mode, the lite required-field rules and layout are applied before the
                // lists are loaded and the controls are locked.
                if(MainSDIForm.appObject.Preferences.GetBoolPreference("UsePatientProfileLite"))
                {
                    SetLiteRequiredControls();
                    RelayoutIfControlsForLite();
                }

				IsPatientAware = true;

				//Needs to be defined as a member variable for the receive patient reminder info event
				this.ctCodeTables = MainSDIForm.appObject.CodeTables;

				// This must come after ctCodeTables is assigned, because LoadListsAndCombos binds
				// every code-table combo through that field.
				LoadListsAndCombos();

				// The birth date is cleared and the age set to "0" so that no patient values show
				// before one is loaded.
				this.dteBirthDate.BindableValue = null;
				this.dteBirthDate.Text = "";
				this.txtAge.Text = "0";

				LockControls(true);

				// formMode is set after LockControls, so the lock branch does not depend on it.
				// That branch never reads formMode.
				this.formMode = FormModes.ViewMode;
			}
			catch (TortaraException ne)
			{
				// A TortaraException from deeper code only gets this method pushed onto its call
				// stack. Any other exception becomes a new TortaraException with an empty message
				// that carries the original as its inner exception.
				ne.CallStack.Push(CLASS_NAME, methodName);
				throw ne;
			}
			catch (SqlException e)
			{
				throw new TortaraException("", CLASS_NAME, methodName, e);
			}
			catch (System.Exception e)
			{
				throw new TortaraException("", CLASS_NAME, methodName, e);
			}
		}

		/// <summary>
		/// Gives each control the key it is matched by in PDF mapping. The strings must stay
		/// exactly as written, punctuation and case included, for example "m.i." and
		/// "stateid(cid)".
		/// </summary>
		private void SetControlPDFMappingNames()
		{
			string methodName = "SetControlPDFMappingNames";
			try
			{
				this.cboEmploymentStatus.PDFMappingName = "employment";
				this.cboModality.PDFMappingName = "modality";
				this.txtAdditionalInformation.PDFMappingName = "additionalInformation";
				this.dteBirthDate.PDFMappingName = "birthdate";
				this.cboCounselor.PDFMappingName = "counselor";
				this.cboMaritalStatus.PDFMappingName = "maritalStatus";
				this.cboRace.PDFMappingName = "race";
				this.cboGender.PDFMappingName = "gender";
				this.chkActive.PDFMappingName = "active";
				this.txtSSN.PDFMappingName = "ssn";
				this.txtLastName.PDFMappingName = "lastName";
				this.txtMiddleInitial.PDFMappingName = "m.i.";
				this.txtFirstName.PDFMappingName = "firstName";
				this.chkPregnant.PDFMappingName = "pregnant";
				this.cboPatientStatus.PDFMappingName = "patientStatus";
				this.chklstSiteGroups.PDFMappingName = "siteGroups";
				this.txtMRCounselingUnits.PDFMappingName = "counselingUnits";
				this.txtMRDrugScreens.PDFMappingName = "drugScreens";
				this.txtMRGroup.PDFMappingName = "groupUnits";
				this.cboDLState.PDFMappingName = "dlState";
				this.cboDrugScreenGroup.PDFMappingName = "drugScreenGroup";
				this.txtDLNumber.PDFMappingName = "dlNumber";
				this.chkGuestDoser.PDFMappingName = "PatientIsAGuestDoser";
				this.cboHomeClinic.PDFMappingName = "homeSite";
				this.txtOtherID.PDFMappingName = "otherId";
				this.txtInsuranceID.PDFMappingName = "insuranceId";
				this.txtDisplayID.PDFMappingName = "patientId";
				this.txtCID.PDFMappingName = "stateid(cid)";
				this.cboEyeColor.PDFMappingName = "eyeColor";
				this.cboHairColor.PDFMappingName = "hairColor";
				this.txtWeight.PDFMappingName = "weight";
				this.txtHeight.PDFMappingName = "height";
				this.txtPhysicalDescription.PDFMappingName = "otherDescriptiveInformation";
				this.txtEpisodeNo.PDFMappingName = "episodeNo";
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, methodName);
				throw ne;
			}
			catch (SqlException e)
			{
				throw new TortaraException("", CLASS_NAME, methodName, e);
			}
			catch (System.Exception e)
			{
				throw new TortaraException("", CLASS_NAME, methodName, e);
			}
		}

		/// <summary>
		/// Fills the site combo, both state lists and the code-table combos, then runs the
		/// required-combo check. NewPatient reloads the site list again with every site.
		/// </summary>
		private void LoadListsAndCombos()
		{
			string methodName = "LoadListsAndCombos()";
			try
			{
				//Site.  So we fill all the sites.
				LoadSiteCombo(MainSDIForm.appObject.SiteList.AllHomeSites.Count > 0 ? true : false);

				//Load State Combos
				CommonMethods.FillBoundCombo(this.cboDLState, MainSDIForm.Server, "common_retrieve_states_p", "state_description", "state_code", false);
				// The address combo is filled from the same states procedure as the licence state
				// combo, so it lists state descriptions keyed by state code.
				CommonMethods.FillBoundCombo(this.cboCountyPatientAddress, MainSDIForm.Server, "common_retrieve_states_p", "state_description", "state_code", false);
				// Each code-table bind gets a new empty collection and the numeric code-table type
				// that picks which table fills the combo.
				ctCodeTables.BindComboBox(new CodeTableItemCollection(), this.cboCounselor, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctCounselors, false, false);
				// The site groups list is bound through a DataView. generateSelectedIndicesString
				// depends on this, because it casts each checked item to DataRowView.
				ctCodeTables.BindListControl(new DataView(), this.chklstSiteGroups, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctClinicGroups);
				ctCodeTables.BindComboBox(new CodeTableItemCollection(), this.cboModality, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctModalityTypes, false, false);
				ctCodeTables.BindComboBox(new CodeTableItemCollection(), this.cboEmploymentStatus, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctEmploymentStatuses, false, false);
				ctCodeTables.BindComboBox(new CodeTableItemCollection(), this.cboHairColor, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctHairColor, false, false);
				ctCodeTables.BindComboBox(new CodeTableItemCollection(), this.cboEyeColor, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctEyeColor, false, false);
				ctCodeTables.BindComboBox(new CodeTableItemCollection(), this.cboGender, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctGenderTypes, false, false);
				ctCodeTables.BindComboBox(new CodeTableItemCollection(), this.cboRace, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctRaceTypes, false, false);
				ctCodeTables.BindComboBox(new CodeTableItemCollection(), this.cboMaritalStatus, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctMaritalStatuses, false, false);
				ctCodeTables.BindComboBox(new CodeTableItemCollection(), this.cboDrugScreenGroup, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctDrugScreenGroups, false, false);
				ctCodeTables.BindComboBox(new CodeTableItemCollection(), this.cboPatientStatus, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctPatientStatuses, false, false);

				//It's OK for the page to load even if thre are required empty drop downs, because we DONT' have any data loaded yet.
				//In any event, the above calls prefill the comboboxes with empty list items so "bounding" validation works correctly.
				//So the chek is here because we call this whenever we need it.
				CheckRequiredCombos();
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, methodName);
				throw ne;
			}
			catch (SqlException e)
			{
				throw new TortaraException("", CLASS_NAME, methodName, e);
			}
			catch (System.Exception e)
			{
				throw new TortaraException("", CLASS_NAME, methodName, e);
			}
		}

		/// <summary>
		/// The base class calls this per-control hook, and here it does nothing. Button state is
		/// set only by the parameterless SetButtonState.
		/// </summary>
		protected override void SetButtonState(Control control)
		{
		}

		/// <summary>
		/// true disables the editing panels and fields and false enables them. The branches differ:
		/// the guest doser frame is enabled in both, and the pregnancy box is handled only when
		/// locking. txtDisplayID and cboHomeClinic are set only when unlocking.
		/// </summary>
		private void LockControls(bool dolock)
		{
			string methodName = "LockControls";
			try
			{
				if (dolock)
				{
					// photo
					this.fraPatientPhoto.Enabled = false;
					//eprescribing
					this.grpEprescribe.Enabled = false;

					//demographics
					this.fraMainDemographics.Enabled = false;
					this.pnlMainLeft.Enabled = false;
					this.fraPatientIDs.Enabled = false;
					// This is the one frame that stays enabled while everything else is locked.
					this.fraGuestDoser.Enabled = true;
					this.pnlMainRight.Enabled = false;
					this.fraAdditionalInfo.Enabled = false;
					this.pnlPhysicalDescription.Enabled = false;
					this.pnlHomeClinicArea.Enabled = false;

					this.txtFirstName.Enabled = false;
					this.txtMiddleInitial.Enabled = false;
					this.txtLastName.Enabled = false;
					this.txtSSN.Enabled = false;
					this.cboGender.Enabled = false;
					this.cboRace.Enabled = false;
					this.dteBirthDate.Enabled = false;
					this.cboCounselor.Enabled = false;
					this.chkActive.Enabled = false;
					this.cboMaritalStatus.Enabled = false;
					//Pregnant is in a state by itself except with Male is changed.
					this.chkPregnant.Enabled = false;
					this.cboModality.Enabled = false;
					this.cboEmploymentStatus.Enabled = false;
					this.pnlPatientAddress.Enabled = false;
					this.txtEpisodeNo.Enabled = false;
					//Buttons
					UpdateButtonStates();
				}
				else
				{
					//Photo
					this.fraPatientPhoto.Enabled = true;
					//eprescribing
					this.grpEprescribe.Enabled = true;

					//demographics
					this.fraMainDemographics.Enabled = true;
					this.pnlMainLeft.Enabled = true;
					this.pnlPatientAddress.Enabled = true;
					this.fraPatientIDs.Enabled = true;
					this.fraGuestDoser.Enabled = true;
					this.pnlMainRight.Enabled = true;
					this.fraAdditionalInfo.Enabled = true;
					this.pnlPhysicalDescription.Enabled = true;
					this.pnlHomeClinicArea.Enabled = true;

					this.txtFirstName.Enabled = true;
					this.txtMiddleInitial.Enabled = true;
					this.txtLastName.Enabled = true;
					this.txtSSN.Enabled = true;
					this.cboGender.Enabled = true;
					this.cboRace.Enabled = true;
					this.dteBirthDate.Enabled = true;
					this.cboCounselor.Enabled = true;
					this.chkActive.Enabled = true;
					this.cboMaritalStatus.Enabled = true;
					this.cboModality.Enabled = true;
					this.cboEmploymentStatus.Enabled = true;
					this.txtEpisodeNo.Enabled = true;

					// In edit mode the display ID is not re-enabled. SetButtonState also disables
					// it in that mode, so an existing patient's ID cannot be changed.
					if (formMode != FormModes.EditMode)
					{
						this.txtDisplayID.Enabled = true;
					}
					// The sync button visibility is refreshed in both branches before element
					// security runs last.
					UpdateButtonStates();
					//homeclinic
					this.cboHomeClinic.Enabled = true;
				}
				//apply patient element security.  We can override the above, but we can't make more visible.
				//So if there is ever an embedded element with our lock controls all items it contains, denying might not always work
				ApplyFormElementStatuses();
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, methodName);
				throw ne;
			}
			catch (SqlException e)
			{
				throw new TortaraException("", CLASS_NAME, methodName, e);
			}
			catch (System.Exception e)
			{
				throw new TortaraException("", CLASS_NAME, methodName, e);
			}
		}

		/// <summary>
		/// Shows or hides the SystmOne, ASAM and e-prescribing sync entries according to the
		/// _is...Enabled flags, and sets the text of the shared sync checkbox.
		/// </summary>
		private void UpdateButtonStates()
		{
			string methodName = "UpdateButtonStates";
			// The checkbox is hidden and its text cleared first, outside the try. It only
			// reappears if an enabled integration below turns it on.
			chkSyncDrFirst.Visible = false;
			chkSyncDrFirst.Text = "";
			try
			{
				if (_isASAMEnabled || _isDrFirstEnabled || _isSystmOneEnabled)
				{
					if (_isSystmOneEnabled)
					{
						btnSystmOneSync.Visibility = Telerik.WinControls.ElementVisibility.Visible;
						chkSyncDrFirst.Visible = true;
						chkSyncDrFirst.Text = "Sync Patient with SystmOne";
					}
					else
					{
						btnSystmOneSync.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
						chkSyncDrFirst.Visible = false;
					}

					if (_isASAMEnabled)
					{
						btnASAMSync.Visibility = Telerik.WinControls.ElementVisibility.Visible;
					}
					else
					{
						btnASAMSync.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
					}

					// This check comes after SystmOne, so when both are enabled the checkbox reads
					// "Sync with E-Prescribing Partner". With only SystmOne enabled it reads "Sync
					// Patient with SystmOne".
					if (_isDrFirstEnabled)
					{
						btnDrFirstSync.Visibility = Telerik.WinControls.ElementVisibility.Visible;
						chkSyncDrFirst.Visible = true;
						chkSyncDrFirst.Text = "Sync with E-Prescribing Partner";
					}
					else
					{
						btnDrFirstSync.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
					}
				}
				else
				{
					// With no integration enabled, the whole split button is hidden and the
					// individual entries are left untouched. Nothing in this method makes the
					// split button visible again.
					radSplitButtonSync.Visible = false;
				}
			}
			catch (TortaraException e)
			{
				e.CallStack.Push(CLASS_NAME, methodName);
				throw e;
			}
			catch (SqlException e)
			{
				throw new TortaraException("", CLASS_NAME, methodName, e);
			}
			catch (System.Exception e)
			{
				throw new TortaraException("", CLASS_NAME, methodName, e);
			}
		}

		/// <summary>
		/// Sets the toolbar for three cases: NewMode, EditMode, and any other mode treated as view.
		/// The final block sets the e-prescribing sync button in every mode.
		/// </summary>
		private void SetButtonState()
		{
			string methodName = "SetButtonState()";
			try
			{
				// In new mode the patient cannot be navigated away from. New, Edit, More,
				// Addresses and Print are off, and Save depends only on save permission.
				if (this.formMode == FormModes.NewMode)
				{
					this.btnClose.Text = "&Cancel";
					this.btnClose.Enabled = true;
					this.btnSelectPhoto.Enabled = true;
					this.btnUpdatePIN.Enabled = true;
					this.btnBioEnroll.Enabled = false;
					this.btnClearBiometrics.Enabled = false;

					UpdateButtonStates();

					this.btnNew.Enabled = false;
					this.btnEdit.Enabled = false;
					this.btnMore.Enabled = false;
					this.btnAddresses.Enabled = false;
					this.btnPrintID.Enabled = false;
					this.btnSave.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasSavePermission(
						SecurityModules.Client, 
						SecurityObjectID);
					// Import is visible only while creating a patient. Both other branches hide
					// it.
					this.btnImport.Visible = true;
					
				}
				else if (this.formMode == FormModes.EditMode)
				{
					this.btnClose.Text = "&Cancel";
					this.btnClose.Enabled = true;
					this.btnBioEnroll.Enabled = false;
					this.btnClearBiometrics.Enabled = false;
					this.btnSelectPhoto.Enabled = true;
					this.btnUpdatePIN.Enabled = true;
					this.btnNew.Enabled = false;
					this.btnEdit.Enabled = false;
					this.btnMore.Enabled = false;
					// Unlike new mode, the addresses button stays available in edit mode because
					// the patient already exists.
					this.btnAddresses.Enabled = true;
					UpdateButtonStates();

					if (MainSDIForm.appObject.SecurityAccessCollection.HasPrintPermission(
						SecurityModules.Client, 
						SecurityObjectID))
					{
						this.btnPrintID.Enabled = true;
					}
					else
					{
						this.btnPrintID.Enabled = false;
					}
					this.btnSave.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasSavePermission(
						SecurityModules.Client, 
						SecurityObjectID);

					//Controls
					this.txtDisplayID.Enabled = false;

					//Pregnant only applies to women
					if (patientInfo.GenderID == 2)  //Female
					{
						this.chkPregnant.Enabled = true;
					}
					else
					{
						this.chkPregnant.Enabled = false;
					}
					this.btnImport.Visible = false;
				}
				else
				{
					this.btnClose.Text = "&Close";
					this.btnClose.Enabled = true;
					// In view mode the addresses button needs a positive PatientID. The edit, more
					// and biometric buttons below check only PatientID != 0 together with the
					// inactive flag.
					if (this.PatientID > 0)
					{
						this.btnAddresses.Enabled = true;
					}
					else
					{
						this.btnAddresses.Enabled = false;
					}
					this.btnSave.Enabled = false;
					this.btnImport.Visible = false;
					this.btnPrintID.Enabled = false;
					this.btnSelectPhoto.Enabled = false;
					this.btnUpdatePIN.Enabled = false;
					UpdateButtonStates();
					if (MainSDIForm.appObject.SecurityAccessCollection.HasAddPermission(
						SecurityModules.Client, 
						SecurityObjectID))
					{
						this.btnNew.Enabled = true;
					}
					else
					{
						this.btnNew.Enabled = false;
					}

					if (PatientID != 0 && !MainSDIForm.isInactive)
					{
						if (MainSDIForm.appObject.SecurityAccessCollection.HasEditPermission(
							SecurityModules.Client, 
							SecurityObjectID))
						{
							this.btnEdit.Enabled = true;
							this.btnMore.Enabled = true;
						}
						else
						{
							this.btnEdit.Enabled = false;
							this.btnMore.Enabled = false;
						}

						// Each biometric button needs both its own PeopleBiometrics permission and
						// the useBiometrics preference read in InitForm. If either is false the
						// button stays disabled.
						this.btnBioEnroll.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasAccessPermission((short)SecurableEntities.PeopleBiometrics, (short)PeopleBiometricsOptions.BioEnroll) && useBiometrics;
						this.btnClearBiometrics.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasAccessPermission((short)SecurableEntities.PeopleBiometrics, (short)PeopleBiometricsOptions.ClearBiometrics) && useBiometrics;
					}
					else
					{
						this.btnEdit.Enabled = false;
						this.btnMore.Enabled = false;
						this.btnBioEnroll.Enabled = false;
						this.btnClearBiometrics.Enabled = false;
					}
				}
				// This applies after every mode. For example, a saved patient (PatientID 12) on an
				// active main form with the e-prescribing flag on gets the sync button enabled,
				// even in edit mode.
				if (PatientID != 0 && !MainSDIForm.isInactive)
				{
					if (this._isDrFirstEnabled)
					{
						this.btnDrFirstSync.Enabled = true;
					}
					else
					{
						this.btnDrFirstSync.Enabled = false;
					}
				}
				else
				{
					this.btnDrFirstSync.Enabled = false;
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, methodName);
				throw ne;
			}
			catch (SqlException e)
			{
				throw new TortaraException("", CLASS_NAME, methodName, e);
			}
			catch (System.Exception e)
			{
				throw new TortaraException("", CLASS_NAME, methodName, e);
			}
		}

		/// <summary>
		/// Resets the form for a new patient. The caller must set formMode to NewMode first,
		/// because the address auto-fill and SetButtonState both read it. A home clinic combo with
		/// no selected value throws when cast to int, and the general catch wraps it.
		/// </summary>
		private void NewPatient()
		{
			string methodName = "NewPatient()";
			try
			{
				//Reload all potential sites, since it's probably hidden
				LoadSiteCombo(true);
				// The home clinic combo is enabled here directly, because LockControls(true) left
				// its panel disabled.
				this.cboHomeClinic.Enabled = true;
				
				this.patientInfo = new PatientInfo();

				// Set default values.
				//We have to destruct her because the binding stays if I do a "new".  So the old address would keep displaying
				patientAddress = new Tortara.Framework.WebAPI.Shared.Address();
				//Clear all properties.  Our mediator has a function that returns a cleared object now!
				patientAddress = Task.Run(()=>
				{
					// The cleared address comes back from the service and replaces the field, so
					// later assignments apply to the returned object.
					return Tortara.Framework.WebAPI.Client.ServiceWrappers.Address.AddressServiceWrapper.ClearAddress(this.patientAddress);
				}).Result;

				//Auto-Fill Patient Address of Same Address as Clinic.
				bool autoFillPatientAddress = MainSDIForm.appObject.Preferences.GetBoolPreference("AutoFillPatientAddress");
				// Every new address gets the client address code table and address type id 2,
				// whether or not it is auto-filled.
				this.patientAddress.Code_Table_Type = (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctClientAddressTypes;
				this.patientAddress.Address_type_id = 2;
				// The clinic address is copied only when the preference is on and the form is
				// already in NewMode. In any other mode the address stays cleared.
				if (autoFillPatientAddress && this.formMode == FormModes.NewMode)
				{
					this.patientAddress.Street_address1 = this.SdiParent.appObject.SiteStreet1;
					this.patientAddress.Street_address2 = this.SdiParent.appObject.SiteStreet2;
					this.patientAddress.City = this.SdiParent.appObject.SiteCity;
					this.patientAddress.State = this.SdiParent.appObject.SiteState;
					this.patientAddress.Zip = this.SdiParent.appObject.SiteZip;
					this.patientAddress.Phone = this.SdiParent.appObject.SitePhone;
				}

				//Ckeck if patient can have Dr First Settings.
				if (this._isDrFirstEnabled)
				{
					// The checkbox is ticked for the user. The flag set on the object passed to
					// ClearProperties is set again after the call, on the object that comes back.
					this.chkSyncDrFirst.Checked = true;
					this.patientInfo.DrFirstPatient = true;
				}

                patientInfo = Task.Run(() =>
                {
                    return Tortara.Framework.WebAPI.Client.ServiceWrappers.PatientInfoServiceWrapper.ClearProperties(MainSDIForm.Server, this.patientInfo);
                }).Result;

				// This sets the flag on the object ClearProperties returned, so it holds whatever
				// that call reset.
				if (this._isDrFirstEnabled)
					this.patientInfo.DrFirstPatient = true;

				//for the version control checker.
				this.patientInfo.ChangeCounter = 0;
				// These defaults are written after the clear so it cannot overwrite them. The new
				// patient is active, not deleted and not a guest doser, and is stamped with the
				// current user.
				this.patientInfo.Deleted = false;
				this.patientInfo.IsGuestDoser = false;
				patientInfo.ModifiedBy = MainSDIForm.appObject.UserID;
				patientInfo.Active = true;

				//Use this to autosetup the home clinic value if we are in New Mode
				patientInfo.HomeClinicID = (int)cboHomeClinic.SelectedValue;

				this.txtAge.Text = "0";
				//Set the groups checklist
				this.chklstSiteGroups.SelectedIndicesList = "";
				// Binding runs after all defaults are set, so the controls show the reset patient
				// and address and not the previous patient's values.
				BindControls();

				//Set Current Control
				this.txtDisplayID.Focus();
				// With formMode in NewMode, this switches the toolbar to Save and Cancel.
				SetButtonState();

				//Hide the clearbiometricsbutton
				this.btnClearBiometrics.Visible = false;
				CheckRequiredCombos();

				// Lite defaults run last so they take precedence over the general defaults set
				// above.
				if (MainSDIForm.appObject.Preferences.GetBoolPreference("UsePatientProfileLite")) SetLitePatientAttributeDefaults();
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, methodName);
				throw ne;
			}
			catch (SqlException e)
			{
				throw new TortaraException("", CLASS_NAME, methodName, e);
			}
			catch (System.Exception e)
			{
				throw new TortaraException("", CLASS_NAME, methodName, e);
			}
		}

		/// <summary>
		/// This stores the checked groups as SelectedIndicesList reads them back: the id of each
		/// checked group followed by the delimiter. For example, ids 1, 3 and 12 become "1,3,12,",
		/// and an empty selection stores "".
		/// </summary>
		private void generateSelectedIndicesString()
		{
			string methodName = "generateSelectedIndicesString";
			try
			{
				String SelectedIndicesString = "";

				// Each checked item's value is read from the ValueMember column, and the delimiter
				// is appended after every id, including the last.
				for (int c = 0; c < this.chklstSiteGroups.CheckedItems.Count; c++)
				{
					SelectedIndicesString += ((DataRowView)chklstSiteGroups.CheckedItems[c])[chklstSiteGroups.ValueMember] + chklstSiteGroups.Delimiter;
				}
				// This replaces any previous selection on patientInfo and does not merge with it.
				this.patientInfo.ClinicGroupSelection = SelectedIndicesString;
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, methodName);
				throw ne;
			}
			catch (SqlException e)
			{
				throw new TortaraException("", CLASS_NAME, methodName, e);
			}
			catch (System.Exception e)
			{
				throw new TortaraException("", CLASS_NAME, methodName, e);
			}
		}

	}
}
