/*
 * Loads a patient's profile from the patient service and binds its fields to the controls of the
 * patient information form. Either Display overload first runs InitForm, which reads preferences
 * and fills the lists and combos through LoadListsAndCombos and GetClinicData. It then either
 * loads an existing patient with RetrieveData or starts a new one with NewPatient, and
 * BindControls attaches the controls to the shared patientInfo object. RefreshScreen repeats the
 * load and bind when the main form's current patient changes. patientInfo, originalPatientInfo,
 * formMode, isDirty and _SiteMode are shared across these steps, so InitForm must run before
 * BindControls, and patientInfo must be set before binding.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Threading.Tasks;

using Xceed.Grid;
using Xceed.Editors;

using Tortara;
using Tortara.Framework.App;
using Tortara.Framework.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.Controls;
using Tortara.Framework.Report;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Common.Forms;
using System.Collections.Generic;

using Solsalio.Common.Forms;
using Solsalio.Integration;
using Tortara.Framework.WebAPI.Shared.PatientProfile;
using Tortara.Framework.WebAPI.Shared.Kiosk;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Kiosk;
using Tortara.Framework.Remote.Shared.Enumerators;
using Tortara.Framework.WebAPI.Shared;
using App = Tortara.Framework.Common.Forms.App;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;

namespace Solsalio.Client
{
    public partial class PatientInformation : MethCenteredSDIChildDoc, ISolsalioForm
	{
        /// <summary>
        /// Displays Records on the screen based on the current patient
        /// </summary>
        public override void RefreshScreen()
        {
            // The method name is passed with CLASS_NAME to every TortaraException raised or tagged
            // here, so the error call stack names this method.
            const string METHOD_NAME = "RefreshScreen()";

            try
            {
                this.Cursor = Cursors.WaitCursor;
                // isRefreshing stays true for the whole reload, so other members of the form can
                // tell a reload from a user edit.
                isRefreshing = true;

                // A locked form is left as it is. NeedsPatientRefresh limits the reload to a
                // change of the current patient, but CheckInactive runs on every unlocked refresh.
                if (!IsLocked)
                {
                    if (NeedsPatientRefresh)
                    {
                        // A non-zero CurrentPatientID is loaded into view-only mode. Zero clears
                        // the screen by retrieving with PatientID 0 and emptying the site group
                        // checklist.
                        if (MainSDIForm.CurrentPatientID != 0)
                        {
                            PatientID = MainSDIForm.CurrentPatientID;
                            formMode = FormModes.None;
                            isDirty = false;
                            patientInfo = RetrieveData();
                            // Builds a separate PatientInfo from the loaded one, kept beside
                            // patientInfo, which the bindings below edit.
                            originalPatientInfo = new PatientInfo(patientInfo);
							SetButtonState();

							LockControls(true);
                        }
                        else
                        {
                            PatientID = 0;
                            LockControls(true);

                            patientInfo = RetrieveData();
                            chklstSiteGroups.SelectedIndicesList = "";
                            originalPatientInfo = new PatientInfo(patientInfo);
							SetButtonState();
						}

						// Binding must follow retrieval: BindControls unbinds every control and
						// rebinds it to the patientInfo object just assigned, so a stale object
						// would otherwise stay attached.
						BindControls();
                        checkPregnant();
						base.RefreshScreen();
						// Runs after base.RefreshScreen, so the eleven field labels end up black
						// whatever colour they had before.
						resetLabelColor();
					}

					CheckInactive();
                }
                // These resets sit inside the try block, so they take effect only when no
                // exception is thrown. The finally block clears isDirty in every case.
                bioCancelFlag = false;
                isRefreshing = false;
            }
            catch (TortaraException ex)
            {
                // A TortaraException already carries a call stack, so this method only adds its
                // own frame and rethrows. SQL and other exceptions are wrapped in a new
                // TortaraException, and the same three-way pattern repeats in each method below.
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
                isDirty = false;
            }
        }

        /// <summary>
        /// If patient is female and pregnant the checkbox is checked
        /// </summary>
        private void checkPregnant()
        {
            const string METHOD_NAME = "checkPregnant";

            try
            {
                // Copies the Pregnant flag onto the checkbox directly. It is called after
                // BindControls so the box matches patientInfo even when the binding has not yet
                // pushed a value.
                if (patientInfo.Pregnant)
                {
                    chkPregnant.Checked = true;
                }
                else
                {
                    chkPregnant.Checked = false;
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Sets the Label colors back to black
        /// </summary>
        private void resetLabelColor()
        {
            const string METHOD_NAME = "resetLabelColor";

            try
            {
                // Eleven labels are reset. A label added to the form that can change colour would
                // need a line here to be reset on refresh.
                lblEmploymentStatus.ForeColor = Color.Black;
                lblModality.ForeColor = Color.Black;
                lblHomeClinic.ForeColor = Color.Black;
                lblCounselor.ForeColor = Color.Black;
                lblBirthDate.ForeColor = Color.Black;
                lblMaritalStatus.ForeColor = Color.Black;
                lblRace.ForeColor = Color.Black;
                lblGender.ForeColor = Color.Black;
                lblLastName.ForeColor = Color.Black;
                lblFirstName.ForeColor = Color.Black;
                lblSSN.ForeColor = Color.Black;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        public override void Display(params string[] arguments)
        {
            const string METHOD_NAME = "Display()";

            try
            {
                // The form and main panel are hidden while InitForm and binding fill the controls.
                // The finally block shows them again, even when loading fails.
                this.Visible = false;
                this.pnlMain.Visible = false;

                // isLoading is true only while the form is being filled, and is cleared before
                // SetButtonState runs.
                isLoading = true;

                InitForm();

                // If 0 is passed in the patient constructor we know that it's a NEW record that needs to be 
                // set up so a new patient button with the data bindings is created
                if (Convert.ToInt32(arguments[0]) != 0)
                {
                    PatientID = Convert.ToInt32(arguments[0]);
                    patientInfo = RetrieveData();
                    originalPatientInfo = new PatientInfo(patientInfo);

                    BindControls();
                }
                else
                {
                    PatientID = 0;
                    // NewPatient must set patientInfo before BindControls, because BindControls
                    // reads patientInfo.IsGuestDoser and PatientID straight away.
                    NewPatient();
                    this.btnEdit.Enabled = false;
                    BindControls();
                    this.btnEdit.Enabled = false;
                }

                // Only this string overload hides the guest doser checkbox and schedule button in
                // multi-site mode. _SiteMode has already been read by InitForm.
                if (_SiteMode)
                {
                    chkGuestDoser.Visible = false;
                    btnGDSchedule.Visible = false;
                }

                isLoading = false;

                SetButtonState();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            finally
            {
                this.Visible = true;
                this.pnlMain.Visible = true;

                this.Cursor = Cursors.Default;

                // The finally block runs base.Display and clears isDirty even after an exception,
                // so the form is always shown and marked as unmodified.
                base.Display(arguments);
                isDirty = false;
            }
        }

        /// <summary>
        /// Displays the Patient Info Screen
        /// </summary>
        /// <param name="arguments">0 if new patient npn-zero if exisitng</param>
        public override void Display(params object[] arguments)
        {
            const string METHOD_NAME = "Display()";

            try
            {
                this.Visible = false;
                this.pnlMain.Visible = false;
                // Unlike the string overload, this one also disables the whole form during loading
                // and re-enables it in finally. It neither hides the guest doser controls in site
                // mode nor resets the cursor.
                this.Enabled = false;

                isLoading = true;

                InitForm();

                // If 0 is passed in the patient constructor we know that it's a NEW record that needs to be 
                // set up so a new patient button with the data bindings is created
                if (Convert.ToInt32(arguments[0]) != 0)
                {
                    PatientID = Convert.ToInt32(arguments[0]);
                    patientInfo = RetrieveData();
                    originalPatientInfo = new PatientInfo(patientInfo);

                    BindControls();
                }
                else
                {
                    PatientID = 0;
                    NewPatient();
                    this.btnEdit.Enabled = false;
                    BindControls();
                }
                isLoading = false;

                SetButtonState();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            finally
            {
                this.Visible = true;
                this.pnlMain.Visible = true;

                this.Enabled = true;

                base.Display(arguments);
                isDirty = false;
            }
        }

        /// <summary>
        /// Fetches the patient for the current PatientID and also stores it in the patientInfo
        /// field. Callers assign the returned value again, so both references point to the same
        /// object.
        /// </summary>
        public PatientInfo RetrieveData()
        {
            const string METHOD_NAME = "RetrieveData()";

            try
            {
                this.Cursor = Cursors.WaitCursor;

                // The service call runs on a thread-pool thread via Task.Run, and .Result blocks
                // the UI thread until it returns. A service failure surfaces as an
                // AggregateException, which the general catch below wraps in a TortaraException.
                patientInfo = Task.Run(() => PatientInfoServiceWrapper.GetPatient(MainSDIForm.Server, this.PatientID)).Result;

                // A GenderID other than 2 disables the pregnancy checkbox. Nothing in this method
                // enables it again, so a later patient with GenderID 2 keeps it disabled unless it
                // is re-enabled elsewhere.
                if (patientInfo.GenderID != 2)
                {
                    chkPregnant.Enabled = false;
                }

                // SetButtonState runs here before the caller assigns originalPatientInfo, and each
                // caller calls SetButtonState again after binding.
                SetButtonState();

                // The DisplayID as loaded is kept apart from the bound object, because the bound
                // DisplayID changes as the user types.
                originalDisplayID = patientInfo.DisplayID;

                // A null or empty BioID means no biometric enrolment: the enrol button reads
                // "Enroll Biometrics" and the clear button is hidden. Any other value switches to
                // re-enrol and shows the clear button.
                if (patientInfo.BioID == "" || patientInfo.BioID == null)
                {
                    btnBioEnroll.Text = "Enroll Biometrics";
                    btnClearBiometrics.Visible = false;
                }
                else
                {
                    btnBioEnroll.Text = "ReEnroll Biometrics";
                    btnClearBiometrics.Visible = true;
                }

                return patientInfo;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Returns true when nothing is pending or the user declines to save, and then also clears
        /// isDirty. Otherwise returns whatever SaveData reports, so a failed save returns false and
        /// the changes stay pending.
        /// </summary>
        private bool SavePrompt()
        {
            const string METHOD_NAME = "SavePrompt";

            try
            {
                bool isSuccessful = true;

                // if the form has been modified, then save it
                if (isDirty)
                {
                    if (MessageBox.Show("You have pending changes to this Patient Profile, do you wish to save?", "Save Changes", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        isSuccessful = SaveData();
                    }
                    else
                    {
                        isDirty = false;
                    }
                }

                return isSuccessful;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Attaches each control to the current patientInfo object. Some values are not bound but
        /// set directly: the site group checklist, the birth date and the photo.
        /// </summary>
        private void BindControls()
        {
            const string METHOD_NAME = "BindControls()";

            try
            {
                // Adding a second binding for the same control property throws in WinForms, so
                // every existing binding is removed before rebinding to a possibly new patientInfo
                // object.
                CommonMethods.UnbindControls(this);

                 // If patient is not a guest doser, home clinic cannot be edited.
                if (!patientInfo.IsGuestDoser && !_SiteMode)
                {
                    cboHomeClinic.Enabled = false;
                }

                // An unsaved patient (PatientID 0) cannot open the guest doser schedule. Saved
                // patients need access permission 19 in the Client security module.
                if (patientInfo.PatientID == 0)
                {
                    btnGDSchedule.Enabled = false;
                }
                else if (((App)MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission(SecurityModules.Client, 19))
                {
                    btnGDSchedule.Enabled = true;
                }
                else
                {
                    btnGDSchedule.Enabled = false;
                }

                chkGuestDoser.DataBindings.Add("Checked", patientInfo, "IsGuestDoser");

                // The selection string is assigned directly to the checklist rather than bound, so
                // checklist changes are not written back to patientInfo here.
                if (patientInfo.ClinicGroupSelection != ""
                    )
                {
                    chklstSiteGroups.SelectedIndicesList = patientInfo.ClinicGroupSelection;
                }
                else
                {
                    chklstSiteGroups.SelectedIndicesList = "";
                }

                txtDisplayID.DataBindings.Add("Text", patientInfo, "DisplayID");
                txtInsuranceID.DataBindings.Add("Text", patientInfo, "InsuranceID");
                txtCID.DataBindings.Add("Text", patientInfo, "CID");
                txtOtherID.DataBindings.Add("Text", patientInfo, "OtherID");

                // Outside site mode, a non-guest doser's HomeClinicID is replaced by the clinic
                // flagged home_clinic in LoadListsAndCombos. This happens before the combo is
                // bound, so the combo shows that clinic.
                if (!patientInfo.IsGuestDoser && !_SiteMode)
                {
                    patientInfo.HomeClinicID = homeClinicId;
                }

                cboHomeClinic.DataBindings.Add("SelectedValue", patientInfo, "HomeClinicID");

                txtFirstName.DataBindings.Add("Text", patientInfo, "FirstName");
                txtMiddleInitial.DataBindings.Add("Text", patientInfo, "MiddleInitial");
                txtLastName.DataBindings.Add("Text", patientInfo, "LastName");                

                txtSSN.DataBindings.Add("Text", patientInfo, "SSN");
                chkActive.DataBindings.Add("Checked", patientInfo, "Active");

                cboGender.DataBindings.Add("SelectedValue", patientInfo, "GenderID");                
                chkPregnant.DataBindings.Add("Checked", patientInfo, "Pregnant");

                cboRace.DataBindings.Add("SelectedValue", patientInfo, "RaceID");

                cboMaritalStatus.DataBindings.Add("SelectedValue", patientInfo, "MaritalStatusID");

                txtMRCounselingUnits.DataBindings.Add("Text", patientInfo, "UserDefined2");
                txtMRDrugScreens.DataBindings.Add("Text", patientInfo, "UserDefined1");
                txtMRGroup.DataBindings.Add("Text", patientInfo, "UserDefined3");

                // BirthDate is a string. A non-empty value is converted with Convert.ToDateTime,
                // so an unparsable date throws and is wrapped below. The date control is set
                // directly and not bound, so its edits do not flow back through a binding.
                if (patientInfo.BirthDate != "" && patientInfo.BirthDate != null)
                {
                    dteBirthDate.BindableValue = Convert.ToDateTime(patientInfo.BirthDate);
                }
                else
                {
                    dteBirthDate.BindableValue = null;
                }

                cboCounselor.DataBindings.Add("SelectedValue", patientInfo, "CounselorID");

                cboModality.DataBindings.Add("SelectedValue", patientInfo, "ModalityID");
                cboEmploymentStatus.DataBindings.Add("SelectedValue", patientInfo, "EmploymentStatusID");

                cboDrugScreenGroup.DataBindings.Add("SelectedValue", patientInfo, "DrugScreenGroupID");


                txtDLNumber.DataBindings.Add("Text", patientInfo, "DLNumber");
                cboDLState.DataBindings.Add("SelectedValue", patientInfo, "DLStateCode");

                cboPatientStatus.DataBindings.Add("SelectedValue", patientInfo, "PatientStatusID");
                // For a new patient, CheckRequiredCombos runs again after the patient status combo
                // has been bound, because binding can change the selected values it checks.
                if (patientInfo.PatientID == 0)
                {
                    CheckRequiredCombos();
                }

                txtHeight.DataBindings.Add("Text", patientInfo, "Height");
                txtWeight.DataBindings.Add("Text", patientInfo, "Weight");

                cboEyeColor.DataBindings.Add("SelectedValue", patientInfo, "EyeColorID");
                cboHairColor.DataBindings.Add("SelectedValue", patientInfo, "HairColorID");

                txtPhysicalDescription.DataBindings.Add("Text", patientInfo, "OtherInformation");
                txtAdditionalInformation.DataBindings.Add("Text", patientInfo, "AdditionalInformation");

                // The photo is loaded only in None or Edit mode, keyed by PatientID, using the
                // ClientID, InstanceID and OverridePhotosFolder preferences. Any other mode shows
                // the NoPhoto image.
                if (formMode == FormModes.None
                    || formMode == FormModes.Edit
                    )
                {
                    picPatientPhoto.Image = CommonMethods.LoadPhoto(this.patientInfo.PatientID.ToString(),
                                                    ImageFormat.Jpg,
                                                    ImageTypes.Patient,
                                                    MainSDIForm.Server,
                                                    (((App)(MainSDIForm.appObject)).Preferences.GetPreference("ClientID")),
                                                    (((App)(MainSDIForm.appObject)).Preferences.GetPreference("InstanceID")),
                                                    (((App)(MainSDIForm.appObject)).Preferences.GetBoolPreference("OverridePhotosFolder"))
                                                  );
                }
                else
                {
                    picPatientPhoto.Image = Tortara.Framework.App.Resource.ResourceManagment.GetImage("NoPhoto");
                }

                txtDatmID.DataBindings.Add("Text", patientInfo, "DATMID");

                txtEpisodeNo.DataBindings.Add("Text", patientInfo, "EpisodeNumber");

                // Binding the controls can raise change events that set isDirty. Clearing it last
                // keeps a fresh load from looking modified.
                checkPregnant();

                isDirty = false;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        private void CheckInactive()
        {
            const string METHOD_NAME = "CheckInactive";

            try
            {
                // An inactive patient shows the activate button and disables editing. Outside this
                // branch btnEdit is left as it was, not re-enabled.
                if (MainSDIForm.isInactive)
                {
                    btnActivate.Visible = true;
                    btnEdit.Enabled = false;
                }
                else
                {
                    btnActivate.Visible = false;
                }
                // The activate button's Enabled state follows edit permission 26 whether or not
                // the button is visible.
                if (((App)MainSDIForm.appObject).SecurityAccessCollection.HasEditPermission(SecurityModules.Client, 26))
                {
                    btnActivate.Enabled = true;
                }
                else
                {
                    btnActivate.Enabled = false;
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        private void InitForm()
        {
            const string METHOD_NAME = "InitForm()";

            try
            {
                // The kiosk identification rules are fetched on a pool thread and the UI thread
                // blocks on Result. The PIN button is shown as soon as any rule has
                // ValidationTypeId 1, and hidden when none does.
                KioskIdentificationRuleCollection optionalKioskRules = Task.Run(() => KioskIdentificationRuleCollectionServiceWrapper.GetKioskIdentificationRules(true)).Result;
                btnUpdatePIN.Visible = false;
                foreach (KioskIdentificationRule poi in optionalKioskRules)
                {
                    if (poi.ValidationTypeId == 1)
                    {
                        btnUpdatePIN.Visible = true;
                        break;
                    }
                }

                CheckInactive();

                _RegionMode = ((App)MainSDIForm.appObject).Preferences.GetIntPreference("RegionVersion");
                // These preferences must be read before LoadListsAndCombos and BindControls, which
                // branch on _SiteMode, and before Display checks it.
                _SiteMode = ((App)MainSDIForm.appObject).Preferences.GetBoolPreference("MultiSiteMode");

                useBiometrics = ((App)MainSDIForm.appObject).Preferences.GetBoolPreference("UseBioMetricIDonDosing");
                // The preference is stored as text, converted to an int and cast to
                // BiometricTypes. A non-numeric value throws here.
                typeOfBiometricsToUse = (Tortara.Framework.WebAPI.Shared.CommonEnumerators.BiometricTypes)Convert.ToInt32(((App)MainSDIForm.appObject).Preferences.GetPreference("TypeofBiometricBeingUsedonDosing"));

                if (!((App)MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission(SecurityModules.Client, 55))
                {
                    cmdClinic.Enabled = false;
                }

                /* Regions */
                if (_RegionMode == 2)
                {
                    this.txtSSN.Type = NMaskedTextBox.MaskType.AlphaNum;
                    txtSSN.MaskString = "";
                    this.txtSSN.CharacterCasing = CharacterCasing.Upper;
                }
                else if (_RegionMode == 3)
                {
                    this.txtSSN.Type = default(NMaskedTextBox.MaskType);
                    txtSSN.MaskString = "";
                    this.txtSSN.CharacterCasing = CharacterCasing.Upper;
                }

                this.IsPatientAware = true;

                // ctCodeTables must be assigned before LoadListsAndCombos, which binds most combos
                // through it.
                ctCodeTables = ((App)MainSDIForm.appObject).CodeTables;

                LoadListsAndCombos();
                
                // The date control is cleared so no date is left from a previous patient if
                // BindControls finds no birth date.
                dteBirthDate.BindableValue = null;
                dteBirthDate.Text = "";

                LockControls(true);

                // formMode None is what makes BindControls load the photo instead of the
                // placeholder.
                formMode = FormModes.None;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Loads clinic information into the clinicInfo field for LoadListsAndCombos, and fills the
        /// home clinic combo from the source that matches the site mode.
        /// </summary>
        private void GetClinicData()
        {
            const string METHOD_NAME = "GetClinicData";

            try
            {                
                // The service call runs on a pool thread and blocks until the DataSet returns. A
                // failure arrives as an AggregateException and is wrapped by the general catch.
                clinicInfo = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("clinic_information_retrieve_p", false)).Result; 

                //Site Mode Site List
                if (_SiteMode)
                {
                    ((App)MainSDIForm.appObject).SiteList.FillBoundCombo(this.cboHomeClinic, ((App)MainSDIForm.appObject).UserDefaultSiteID, ((App)MainSDIForm.appObject).SiteList.AllHomeSites);
                }
                else
                {
                    // Outside site mode, the combo is filled from the clinics procedure, showing
                    // site_name with id as the value that HomeClinicID binds to.
                    CommonMethods.FillBoundCombo(cboHomeClinic, MainSDIForm.Server, "clinics_retrieve_for_combos_p", "site_name", "id");
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Fills every lookup list before any control is bound, so each bound SelectedValue can
        /// find a matching item.
        /// </summary>
        private void LoadListsAndCombos()
        {
            const string METHOD_NAME = "LoadListsAndCombos()";

            try
            {
                GetClinicData();

                // In site mode, or when no rows come back, homeClinicId keeps its previous value.
                if (!_SiteMode && clinicInfo.Tables.Count > 0 && clinicInfo.Tables[0].Rows.Count > 0)
                {
                    // Every row is checked with no break, so if several rows are flagged
                    // home_clinic, the last one wins. For example, rows flagged false, true, true
                    // give the id of the third row.
                    for (int i = 0; i < clinicInfo.Tables[0].Rows.Count; i++)
                    {
                        if (Convert.ToBoolean(clinicInfo.Tables[0].Rows[i]["home_clinic"]) == true)
                        {
                            homeClinicId = Convert.ToInt32(clinicInfo.Tables[0].Rows[i]["id"]);
                        }
                    }
                }

                CommonMethods.FillBoundCombo(cboDLState, MainSDIForm.Server, "common_retrieve_states_p", "state_description", "state_code", false);

                // Each code-table combo is filled from the table number given in the third
                // argument. Only the patient status combo passes true as the fourth argument.
                ctCodeTables.BindComboBox(
                    new CodeTableItemCollection(),
                    cboCounselor,
                    68,
                    false,
                    false);

                // The site group checklist is filled here, so BindControls can later select items
                // through SelectedIndicesList.
                ctCodeTables.BindListControl(new System.Data.DataView(), chklstSiteGroups, 58);

                ctCodeTables.BindComboBox(
                    new CodeTableItemCollection(),
                    cboModality,
                    24,
                    false,
                    false);

                ctCodeTables.BindComboBox(
                    new CodeTableItemCollection(),
                    cboEmploymentStatus,
                    14, 
                    false, 
                    false);

                ctCodeTables.BindComboBox(
                    new CodeTableItemCollection(),
                    cboHairColor,
                    47,
                    false,
                    false);

                ctCodeTables.BindComboBox(
                    new CodeTableItemCollection(),
                    cboEyeColor,
                    46,
                    false,
                    false);

                ctCodeTables.BindComboBox(
                    new CodeTableItemCollection(),
                    cboGender,
                    16,
                    false,
                    false);

                ctCodeTables.BindComboBox(
                    new CodeTableItemCollection(),
                    cboRace,
                    37,
                    false,
                    false);

                ctCodeTables.BindComboBox(
                    new CodeTableItemCollection(),
                    cboMaritalStatus,
                    21,
                    false,
                    false);

                ctCodeTables.BindComboBox(
                    new CodeTableItemCollection(),
                    cboDrugScreenGroup,
                    92,
                    false,
                    false);

                ctCodeTables.BindComboBox(
                    new CodeTableItemCollection(),
                    cboPatientStatus,
                    122,
                    true,
                    false);

                // Runs once the combos are filled. BindControls runs it again for new patients
                // after binding.
                CheckRequiredCombos();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// The overload that takes a control does nothing for this form. Button state is set
        /// through the parameterless SetButtonState that the other methods call.
        /// </summary>
        protected override void SetButtonState(System.Windows.Forms.Control control)
        {
        }
    }
}
