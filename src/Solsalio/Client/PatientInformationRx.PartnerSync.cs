/*
 * Handles the patient form's actions that reach outside the form: clearing a biometric enrollment,
 * updating a PIN, opening the additional information dialog, and pushing patient data to or
 * pulling it from three external systems through their integration helpers. Button handlers start
 * each flow and catch every exception, showing it through Error.Show. The private workers they
 * call either push their own name onto a TortaraException's call stack or wrap any other exception
 * in one, then rethrow. Remote calls go through Task.Run and are then blocked on with Result, so
 * the UI thread waits for each round trip. The flows read and write shared form state:
 * patientInfo, formMode, isDirty and the bound controls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Solsalio.Common;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using System.Windows.Forms;
using System.Threading.Tasks;
using Microsoft.Data.SqlClient;
using Tortara.Framework.WebAPI.Shared.Patient;
using Tortara.Framework.Remote.Shared;
using Tortara.Framework.Remote.Shared.Enumerators;
using Tortara.Framework.WebAPI.Client;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Users;
using Solsalio.Integration.SystmOne;
using Solsalio.Integration.SystmOne.Classes;
using Solsalio.Integration.SystmOne.Classes.Core;

using Solsalio.Integration;
using Solsalio.Integration.Forms.DrFirst;
using Solsalio.Integration.Forms.DrFirst.Classes;

using Solsalio.Integration.ASAM_Continuum;
using Solsalio.Integration.ASAM_Continuum.Models;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.Shared.PatientProfile;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;

namespace Solsalio.Client
    {
    public partial class PatientInformationRx : MethCenteredSDIChildDoc, ISolsalioForm
        {
        /// <summary>
        /// Clears the stored biometric ID for patientID through the
        /// common_clear_biometric_id_for_client_p procedure, then resets the enrollment buttons.
        /// With prompt true the user must confirm with OK; Cancel leaves both the data and the
        /// buttons untouched. With refreshAndClearMainForm true, the main window's patient search
        /// combo is reloaded afterwards.
        /// </summary>
        private void clearBioIDForPatient(int patientID, bool prompt, bool refreshAndClearMainForm)
            {
            // This local name is what gets pushed onto the exception call stack, so it has to
            // follow the method if the method is renamed.
            string METHOD_NAME = "clearBioIDForPatient";

            try
                {
                if (prompt)
                    {
                    if (MessageBox.Show("Are you sure you wish to clear this patients biometric enrollment?", "Clear Biometrics", MessageBoxButtons.OKCancel) == DialogResult.OK)
                        {
                        // The procedure runs on a thread pool thread, but Result blocks straight
                        // after, so the UI waits for it. A failure inside arrives wrapped in an
                        // AggregateException, so it falls to the generic catch rather than the
                        // SqlException one.
                        Task<DataSet> taskData = Task.Run<DataSet>(() =>
                            RemoteDataAccessServiceWrapper.GetData("common_clear_biometric_id_for_client_p", false, new object[]
                            {
                                patientID
                            }));

                        // The returned DataSet is never read; the empty using block only waits for
                        // the call and then disposes the result.
                        using (taskData.Result)
                            {
                            }

                        // Button state changes only after the call has returned, so a failed clear
                        // leaves the Enroll and Clear buttons as they were.
                        btnBioEnroll.Text = "Enroll Biometrics";
                        btnClearBiometrics.Visible = false;
                        if (refreshAndClearMainForm)
                            MainSDIForm.LoadPatientSearchCombo(false, true, false);
                        }
                    }
                else
                    {
                        // Same call as in the confirmed branch, but run without asking, so a
                        // caller passing prompt false clears the enrollment immediately.
                        Task<DataSet> taskData = Task.Run<DataSet>(() =>
                           RemoteDataAccessServiceWrapper.GetData("common_clear_biometric_id_for_client_p", false, new object[]
                           {
                                patientID
                           }));

                        using (taskData.Result)
                        {
                        }

                    btnBioEnroll.Text = "Enroll Biometrics";
                    btnClearBiometrics.Visible = false;
                    if (refreshAndClearMainForm)
                        MainSDIForm.LoadPatientSearchCombo(false, true, false);
                    }

                }
            catch (TortaraException e)
                {
                // A TortaraException already carries its call stack, so this method only adds its
                // own frame and rethrows it. That keeps one chain from the first thrower up to the
                // handler that displays it.
                e.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw e;
                }
            catch (SqlException e)
                {
                // SQL and other failures are wrapped into TortaraException so callers only need
                // one catch shape. The message is left empty and the inner exception carries the
                // detail.
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, e);
                }
            catch (Exception e)
                {
                // Anything else, including the AggregateException from the blocked task, is
                // wrapped with this class and method name. The calling button handler then shows
                // it through its TortaraException path.
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, e);
                }
            }

        /// <summary>
        /// Backs the form out of a new or edit session, returns it to view mode, then clears
        /// bioCancelFlag. In NewMode the controls are emptied and Edit and More are disabled. In
        /// EditMode patientInfo is rebuilt from originalPatientInfo and rebound, discarding the
        /// edits. Any other mode only clears the flag.
        /// </summary>
        private void CancelNewOrEditFormBiometrics()
            {
            string METHOD_NAME = "CancelNewOrEditFormBiometrics";

            try
                {
                switch (formMode)
                    {
                    case FormModes.NewMode:
                        LockControls(true);
                        btnClose.Text = "Close";
                        formMode = FormModes.ViewMode;
                        SetButtonState();
                        resetLabelColor();
                        unlockForm();
                        btnEdit.Enabled = false;
                        btnMore.Enabled = false;
                        // clearControls runs before isDirty is cleared, so any dirty flag raised
                        // while the controls are being emptied is dropped too.
                        clearControls();
                        isDirty = false;
                        break;
                    case FormModes.EditMode:
                        LockControls(true);
                        formMode = FormModes.ViewMode;
                        SetButtonState();
                        resetLabelColor();
                        unlockForm();
                        // Edits were made against patientInfo, so a new PatientInfo is built from
                        // originalPatientInfo and BindControls pushes it back onto the controls.
                        // isDirty is cleared last, as in the new-mode branch.
                        patientInfo = new Tortara.Framework.WebAPI.Shared.PatientProfile.PatientInfo(originalPatientInfo);
                        BindControls();
                        isDirty = false;
                        break;
                    default:
                        break;
                    }
                // Reset in every mode, including the default branch where nothing else changes.
                bioCancelFlag = false;
                }
            catch (TortaraException e)
                {
                e.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw e;
                }
            catch (SqlException e)
                {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, e);
                }
            catch (Exception e)
                {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, e);
                }
            }

        /// <summary>
        /// Entry point for the Clear Biometrics button: it always asks for confirmation and
        /// refreshes the main window's patient combo after a confirmed clear.
        /// </summary>
        private void btnClearBiometrics_Click(object sender, EventArgs e)
            {
            string METHOD_NAME = "btnClearBiometrics_Click";
            try
                {
                // A PatientID of 0 skips the call entirely, with no message to the user.
                if (patientInfo.PatientID != 0)
                    clearBioIDForPatient(patientInfo.PatientID, true, true);
                }
            catch (TortaraException nEx)
                {
                nEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(nEx);
                }
            catch (SqlException sqlex)
                {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlex));
                }
            catch (Exception ex)
                {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
                }
            }

        /// <summary>
        /// Opens the PIN entry dialog modally for the form's PatientID against the main window's
        /// server. Any error is shown here rather than rethrown.
        /// </summary>
        private void btnUpdatePIN_Click(object sender, EventArgs e)
            {
            string METHOD_NAME = "btnUpdatePIN_Click";
            try
                {
                var pinForm = new PinEntryForm(PatientID, MainSDIForm.Server, true);
                pinForm.ShowDialog();
                }
            catch (TortaraException nEx)
                {
                nEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(nEx);
                }
            catch (SqlException sqlex)
                {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlex));
                }
            catch (Exception ex)
                {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
                }
            }

        /// <summary>
        /// Restricts the middle initial box to letters. A typed digit, space or punctuation mark is
        /// marked Handled and dropped, while control keys such as Backspace still pass so the user
        /// can delete.
        /// </summary>
        private void txtMiddleInitial_KeyPress(object sender, KeyPressEventArgs e)
            {
            if (!char.IsLetter(e.KeyChar) && !char.IsControl(e.KeyChar))
                e.Handled = true;
            }

        /// <summary>
        /// Goes through the virtual method below, so a derived form's override is what runs when
        /// More is clicked.
        /// </summary>
        private void btnMore_Click(object sender, EventArgs e)
            {
            string METHOD_NAME = "btnMore_Click";
            try
                {
                ShowAdditionalPatientInformationPopup();
                }
            catch (TortaraException nEx)
                {
                nEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(nEx);
                }
            catch (SqlException sqlex)
                {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlex));
                }
            catch (Exception ex)
                {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
                }
            }

        /// <summary>
        /// Opens the generic screen modally, passing a fixed first value, the patient ID as text
        /// and this form's runtime type name. Because the method is protected virtual, a derived
        /// form can replace the dialog.
        /// </summary>
        protected virtual void ShowAdditionalPatientInformationPopup()
            {
            MainSDIForm.ShowDialogDoc("Solsalio.Client.GenericScreenNoGrid", "Additional Patient Information", SecurityObjectID, false, 0, 0, new string[] { "12", patientInfo.PatientID.ToString(), GetType().FullName });
            }

        private void cboHomeClinic_SelectedIndexChanged(object sender, EventArgs e)
            {

            }

        /// <summary>
        /// Submits patientInfo through the manager held on MainSDIForm, but only after
        /// CheckDrFirstUserMapped passes for the current user; otherwise nothing is submitted here.
        /// The manager is created on first use from the main window's server, user, site, machine,
        /// code tables and preferences, then reused. SubmitPatient returning 0 or 1 each shows a
        /// message; any other value shows nothing.
        /// </summary>
        private void btnDrFirstSync_Click(object sender, EventArgs e)
            {
            string METHOD_NAME = "btnDrFirstSync_Click";
            try
                {

                //First Verify the User is Mapped Correctly
                if (CommonMethods.CheckDrFirstUserMapped(MainSDIForm.Server, MainSDIForm.appObject.UserID, 3, true))
                {
                    //Ensure the DrFirstMgr object has been created/passed around throughout this application
                    //so it can remain logged in and that we don't have to thrash the API with multiple
                    //logins and logouts.
                    if (MainSDIForm.drFirstMgr == null)
                        MainSDIForm.drFirstMgr = new Solsalio.Integration.DrFirstMgmt(MainSDIForm.Server, MainSDIForm.appObject.UserID, MainSDIForm.appObject.SiteName, MainSDIForm.appObject.MachineName, MainSDIForm.appObject.CodeTables, MainSDIForm.appObject.Preferences, null);

                    // Called directly on the UI thread, so the form stays unresponsive until the
                    // submit returns.
                    int patientSubmitResult = MainSDIForm.drFirstMgr.SubmitPatient(patientInfo);
                    if (patientSubmitResult == 0)
                        {
                        MessageBox.Show($"The patient record for {patientInfo.DisplayID} has been saved. Also, this patient record has been successfully synchronized with DrFirst. ", "Patient Info Saved");
                        }
                    else if (patientSubmitResult == 1)
                        {
                        MessageBox.Show($"The patient record for {patientInfo.DisplayID} Could not be synchronized with DrFirst. There was a problem connecting to the server.", "Patient Info Not Synced");
                        }
                    else
                        {
                        //Unknown failure case
                        }
                    }
                 }
            catch (TortaraException nEx)
                {
                nEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(nEx);
                }
            catch (SqlException sqlex)
                {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlex));
                }
            catch (Exception ex)
                {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
                }
            }

        /// <summary>
        /// Creates or updates this patient in the remote system reached through ASAMHelper. The
        /// lookup runs first and the unsaved-change check second, so a remote call happens even
        /// when the user is then told to save. A non-empty Json on the lookup result counts as an
        /// existing patient: that Json is shown and the user is asked whether to push an update.
        /// Otherwise a new record is created, but only for a saved, selected patient.
        /// </summary>
        private void btnASAMSync_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnASAMSync_Click";

            try
            {

                    // The lookup keys on MainSDIForm.CurrentPatientID, not on this form's
                    // PatientID. A null result would make the Json check below throw, and the
                    // generic catch would show that as an error.
                    Solsalio.Integration.ASAM_Continuum.Models.PatientDto existingPatient = ASAMGetPatient();
              
                    // GetPatientDTO reads straight from the controls, so without this check
                    // unsaved edits would be sent.
                    if (isDirty)
                    {
                        MessageBox.Show("Please click the save button before pushing patient data to ASAM", "ASAM Warning");
                        return;
                    }

                    if (!String.IsNullOrEmpty(existingPatient.Json))
                    {
                        DialogResult dlgResult = MessageBox.Show($"This patient already exist in ASAM. Would you like to push update?\nPatient Data:\n{existingPatient.Json}", "Patient Already Exist", MessageBoxButtons.YesNo);
                        switch (dlgResult)
                        {
                            case DialogResult.Yes:
                                // The update targets the remote record by the Key from the lookup.
                                // Choosing No changes nothing and shows nothing.
                                Guid asamId = ASAMUpdatePatient(existingPatient.Key);
                                if (asamId == Guid.Empty)
                                {
                                    MessageBox.Show("No ID was returned from ASAM. Please check user has valid email. If issue persists contact your supervisor about this site's configuration settings.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return;
                                }
                                MessageBox.Show($"This patient (ID:{asamId}) has successfully been updated in the ASAM system.", "Patient Updated");
                                break;
                            case DialogResult.No:
                                break;
                        }
                    }
                    else
                    {
                        // These guards apply only when no remote record was found; the update path
                        // above runs in any form mode.
                        if (formMode == FormModes.NewMode)
                        {
                            MessageBox.Show("Please complete and save new patient record before attempting to sync with ASAM!", "ASAM Warning!");
                            return;
                        }
                        // In view mode with PatientID 0, creation is refused with a prompt to
                        // select a patient; in EditMode the create goes ahead.
                        if (formMode == FormModes.ViewMode && PatientID == 0)
                        {
                            MessageBox.Show("Please select a patient before attempting to sync with ASAM!", "ASAM Warning!");
                            return;
                        }
                        Guid asamId = ASAMCreatePatient();

                        if (asamId == Guid.Empty)
                            {
                                MessageBox.Show("No ID was returned from ASAM. Please check user has valid email. If issue persists contact your supervisor about this site's configuration settings.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                        MessageBox.Show($"This patient has successfully been created in the ASAM system under ID: {asamId}", "Patient Created");
                       }
                return;
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(nEx);
            }
            catch (SqlException sqlex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Pulls demographics from SystmOne into the form. It acts only when SystmOne is enabled
        /// and ASAM is not; with both enabled it shows a conflict warning, and with SystmOne
        /// disabled it does nothing at all. The pull also requires chkSyncDrFirst to be checked;
        /// otherwise a warning is shown and the form is left as it is.
        /// </summary>
        private void btnSystmOneSync_Click(object sender, EventArgs e)
            {
            string METHOD_NAME = "btnSystmOneSync_Click";
            // The two enablement fields are read once into locals before the branch checks.
            bool isSystmOneEnabled = _isSystmOneEnabled;
            bool isASAMEnabled = _isASAMEnabled;

            try
                {
                if (isSystmOneEnabled == true && isASAMEnabled == false)
                    {
                    //if we are linked to the patient then we can update the basic demographic information of the patient
                    if (chkSyncDrFirst.Checked)
                        {
                        // The lookup is keyed on a new PatientInfo holding only the display and
                        // insurance IDs currently in the text boxes. Edits in those boxes
                        // therefore take effect without saving.
                        var patientDemoInfo = SolsalioSystmOneIntegrationCore.GetPatientDemographicInformation(MainSDIForm.appObject.Preferences, MainSDIForm.appObject.MachineName, MainSDIForm.Server, MainSDIForm.appObject.UserID, new Tortara.Framework.WebAPI.Shared.PatientProfile.PatientInfo
                            {
                            DisplayID = txtDisplayID.Text,
                            InsuranceID = txtInsuranceID.Text
                            });

                        // A null result skips both the mapping and the success message, so the
                        // user gets no feedback in that case.
                        if (patientDemoInfo != null)
                            {
                            MapSystmOneFieldsToPatient(patientDemoInfo.DemographicsItems);
                            MessageBox.Show("Patient profile has been synced with SystmOne data", "Sync Complete");
                            }
                        }
                    else
                        {
                        MessageBox.Show("Unable to sync data with SystmOne because this patient is not marked as a system one patient.", "SystmOne Warning.");
                        }
                    }
                else if (isASAMEnabled && isSystmOneEnabled)
                    {
                    MessageBox.Show("SystmOne and ASAM may not be simultaneously enabled in this system", "SystmOne/ASAM conflict");
                    }
                }
            catch (TortaraException nEx)
                {
                nEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(nEx);
                }
            catch (SqlException sqlex)
                {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlex));
                }
            catch (Exception ex)
                {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
                }
            }


      
        /// <summary>
        /// Creates the patient remotely from the on-screen values and returns the Guid the helper
        /// gives back. All three ASAM methods build the same UserModel: EHR ID, organization ID,
        /// API key and base URL come from preferences, and the user name and email come from the
        /// current user's profile. A change to how the credentials are built has to be made in all
        /// three.
        /// </summary>
        private Guid ASAMCreatePatient()
        {
            string METHOD_NAME = "ASAMCreatePatient";

            try
            {
                PatientDto asamPatient = GetPatientDTO();
                // The profile fetch runs on the thread pool and is blocked on at once. Its
                // DisplayID and EmailAddress become the remote user name and email.
                Tortara.Framework.WebAPI.Shared.Classes.Users.SolsalioUserProfile userProfile = Task.Run(() => UserProfileServiceWrapper.GetSolsalioUserProfile(MainSDIForm.appObject.UserID)).Result;
                UserModel asamUser = new UserModel
                {
                    EhrId = MainSDIForm.appObject.Preferences.GetPreference("ASAMEhrId"),
                    OrganizationId = MainSDIForm.appObject.Preferences.GetPreference("OrganizationID"),
                    ApiKey = MainSDIForm.appObject.Preferences.GetPreference("ASAMApiKey"),
                    UserId = MainSDIForm.appObject.UserID.ToString(),
                    Username = userProfile.DisplayID,
                    Email = userProfile.EmailAddress
                };

                string baseUrl = MainSDIForm.appObject.Preferences.GetPreference("ASAMUrl");

                // The helper starts on a thread pool thread, so its continuations don't need the
                // UI thread that Result is blocking.
                Guid asamID = Task.Run(() => ASAMHelper.ASAMCreatePatient(asamUser, asamPatient, baseUrl)).Result;
                
                return asamID;
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw e;
            }
            catch (SqlException e)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, e);
            }
            catch (Exception e)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// Looks up the main window's current patient remotely and returns the helper's PatientDto
        /// unchanged. btnASAMSync_Click treats a non-empty Json on it as an existing record.
        /// </summary>
        private PatientDto ASAMGetPatient()
        {
            string METHOD_NAME = "ASAMGetPatient";

            try
            {
               
              PatientDto asamPatient = new PatientDto();

                Tortara.Framework.WebAPI.Shared.Classes.Users.SolsalioUserProfile userProfile = Task.Run(() => UserProfileServiceWrapper.GetSolsalioUserProfile(MainSDIForm.appObject.UserID)).Result;
                UserModel asamUser = new UserModel
                {
                    EhrId = MainSDIForm.appObject.Preferences.GetPreference("ASAMEhrId"),
                    OrganizationId = MainSDIForm.appObject.Preferences.GetPreference("OrganizationID"),
                    ApiKey = MainSDIForm.appObject.Preferences.GetPreference("ASAMApiKey"),
                    UserId = MainSDIForm.appObject.UserID.ToString(),
                    Username = userProfile.DisplayID,
                    Email = userProfile.EmailAddress
                };

                string baseUrl = MainSDIForm.appObject.Preferences.GetPreference("ASAMUrl");

               asamPatient  = Task.Run(() => ASAMHelper.ASAMGetPatient(asamUser, MainSDIForm.CurrentPatientID, baseUrl)).Result;
            
                return asamPatient;
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw e;
            }
            catch (SqlException e)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, e);
            }
            catch (Exception e)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// Updates the remote record identified by asamGuid with the on-screen values. It returns
        /// the Guid the helper reports, which overwrites the parameter's value.
        /// </summary>
        private Guid ASAMUpdatePatient(Guid asamGuid)
        {
            string METHOD_NAME = "ASAMUpdatePatient";

            try
            {
                PatientDto asamPatient = GetPatientDTO();
                // Setting Key is what ties the update to the existing record; GetPatientDTO leaves
                // Key unset.
                asamPatient.Key = asamGuid;

                Tortara.Framework.WebAPI.Shared.Classes.Users.SolsalioUserProfile userProfile = Task.Run(() => UserProfileServiceWrapper.GetSolsalioUserProfile(MainSDIForm.appObject.UserID)).Result;
                UserModel asamUser = new UserModel
                {
                    EhrId = MainSDIForm.appObject.Preferences.GetPreference("ASAMEhrId"),
                    OrganizationId = MainSDIForm.appObject.Preferences.GetPreference("OrganizationID"),
                    ApiKey = MainSDIForm.appObject.Preferences.GetPreference("ASAMApiKey"),
                    UserId = MainSDIForm.appObject.UserID.ToString(),
                    Username = userProfile.DisplayID,
                    Email = userProfile.EmailAddress
                };

                string baseUrl = MainSDIForm.appObject.Preferences.GetPreference("ASAMUrl");

                asamGuid = Task.Run(() => ASAMHelper.ASAMUpdatePatient(asamUser, asamPatient, baseUrl)).Result;

                return asamGuid;
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw e;
            }
            catch (SqlException e)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, e);
            }
            catch (Exception e)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// Builds the outgoing PatientDto from the controls, not from patientInfo. It takes the
        /// first and last name, uses the gender and race combo boxes' display text as their codes,
        /// maps the display ID to ProviderPatientId, and reads the birth date picker and
        /// MainSDIForm.CurrentPatientID. Key is not set here; only the update path sets it.
        /// </summary>
        private PatientDto GetPatientDTO()
        {
            string METHOD_NAME = "ASAMUpdatePatient";

            try
            {
                return new PatientDto()
                {
                    Name = new PersonName(txtFirstName.Text, txtLastName.Text),
                    Gender = new LookupDto() { Code = cboGender.Text },
                    Race = new LookupDto() { Code = cboRace.Text },
                    Religion = new LookupDto() { Code = "" }, //not found in fndb, leaving it hardcode
                    ProviderPatientId = txtDisplayID.Text,
                    DateOfBirth = dteBirthDate.Value,
                    PatientID = MainSDIForm.CurrentPatientID
                };
               
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw e;
            }
            catch (SqlException e)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, e);
            }
            catch (Exception e)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// Copies a SystmOne demographics list onto patientInfo and the form. Fields are pulled out
        /// first, then come the insurance ID, the text fields and the race, sex and marital status
        /// combos; the address is mapped last from the same list. A combo loader result of -1 sends
        /// its combo to the unknown entry if one exists and applies the lite attribute defaults.
        /// With two unrecognized codes, SetLitePatientAttributeDefaults therefore runs twice.
        /// </summary>
        private void MapSystmOneFieldsToPatient(List<SystmOneCodeItem> systmOneFields)
            {
            string METHOD_NAME = "MapSystmOneFieldsToPatient";
            try
                {
                // Filled by PullSystmOneFields as out parameters before anything is written to the
                // form.
                string dob;
                string email;
                string firstName;
                string sex;
                string sexDescription;
                string maritalStatus;
                string maritalStatusDescription;
                string race;
                string raceDescription;
                DateTime parsedDob;
                string policyNumber;

                //Tease out the relevant system one fields from the collection provided.
                PullSystmOneFields(systmOneFields, out dob, out email, out firstName, out parsedDob, out sex, out sexDescription, out maritalStatus, out maritalStatusDescription, out race, out raceDescription, out policyNumber);


                //Update Insurance ID with policy number.
                patientInfo.InsuranceID = policyNumber;
                // The policy number goes into both patientInfo and the text box, so the stored
                // value and the display agree without a rebind.
                txtInsuranceID.Text = policyNumber;

                //First set the controls that get loaded directly based on their underlying codes.
                SetSystmOneLinkedTextFields(dob, email, firstName, parsedDob);

                //Now lets try to load up the combo boxes related to the values from SystmOne
                patientInfo.RaceID = LoadSystmOneLinkedComboFiled(race, "Race", raceDescription, MethEnumerators.CodeTableTypes.Race, cboRace);
                // RaceID is assigned -1 on this path; the combo is then pointed at its unknown
                // entry when one exists.
                if (patientInfo.RaceID == -1)
                    {
                    //We did not recognize the raceCode.  Set the control to unknown value so the user has to make a selection before saving.                    
                    SetComboToUnknownIfAvailable(cboRace);
                    //Suppress race defaults in case we don't recognize it in our code tables
                    //Force provider to make a selection.
                    SetLitePatientAttributeDefaults();
                    }

                // Same fallback for sex, with the result written to GenderID and cboGender used as
                // the control.
                patientInfo.GenderID = LoadSystmOneLinkedComboFiled(sex, "Sex", sexDescription, MethEnumerators.CodeTableTypes.Sex, cboGender);
                if (patientInfo.GenderID == -1)
                    {
                    //Defualt to unknown if not recognized.
                    SetComboToUnknownIfAvailable(cboGender);

                    //Suppress gender based lite attribute values if they do exist in local table.
                    //This will force the provider to complete these fields.
                    SetLitePatientAttributeDefaults();
                    }

                // Marital status follows the same -1 fallback. The address step after it reads the
                // full list again rather than the pulled locals.
                patientInfo.MaritalStatusID = LoadSystmOneLinkedComboFiled(maritalStatus, "Marital Status", maritalStatusDescription, MethEnumerators.CodeTableTypes.MaritalStatus, cboMaritalStatus);
                if (patientInfo.MaritalStatusID == -1)
                    {
                    SetComboToUnknownIfAvailable(cboMaritalStatus);
                    SetLitePatientAttributeDefaults();
                    }

                //Now lets take care of address.
                MapSystmOneAddressInfo(systmOneFields);

                }
            catch (TortaraException e)
                {
                // Errors go back to btnSystmOneSync_Click, which shows them. Fields already
                // written before the failure stay changed.
                e.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw e;
                }
            catch (SqlException e)
                {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, e);
                }
            catch (Exception e)
                {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, e);
                }
            }
    
        }
    }
