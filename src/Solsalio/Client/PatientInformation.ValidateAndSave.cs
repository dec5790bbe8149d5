/*
 * Drives the patient profile form's add, edit and view modes by enabling inputs, setting buttons
 * from the form mode and the user's permissions, and starting a blank record. Saving runs through
 * SaveData: it validates, checks that the display ID is unique, copies control values onto
 * patientInfo and saves it through the service wrapper. It then stores the photo, runs biometric
 * enrollment and, for new patients, a required-address dialog that can hard-delete the patient. It
 * finally fires a creation trigger and returns the form to view mode. Private helpers add their
 * name to a TortaraException's call stack and rethrow it, or wrap other exceptions, while event
 * handlers show errors through Error.Show.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.Forms;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Microsoft.Data.SqlClient;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.Remote.Shared;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;
using Enumerators = Tortara.Framework.Remote.Shared.Enumerators;

namespace Solsalio.Client
{
    public partial class PatientInformation : MethCenteredSDIChildDoc, ISolsalioForm
    {
        private void LockControls(Boolean dolock)
        {
            const string METHOD_NAME = "LockControls";
            try
            {
                // Both branches toggle the same panels and inputs, with two exceptions:
                // chkPregnant is only ever disabled here, because SetButtonState enables it in
                // Edit mode, and txtDisplayID is only ever enabled here.
                if (dolock)
                {
                    fraPatientIDs.Enabled = false;
                    fraGuestDoser.Enabled = false;
                    pnlMainRight.Enabled = false;
                    fraAdditionalInfo.Enabled = false;
                    pnlPhysicalDescription.Enabled = false;
                    pnlHomeClinicArea.Enabled = false;
                    txtFirstName.Enabled = false;
                    txtMiddleInitial.Enabled = false;
                    txtLastName.Enabled = false;
                    txtSSN.Enabled = false;
                    cboGender.Enabled = false;
                    cboRace.Enabled = false;
                    dteBirthDate.Enabled = false;
                    cboCounselor.Enabled = false;
                    chkActive.Enabled = false;
                    cboMaritalStatus.Enabled = false;
                    chkPregnant.Enabled = false;
                    this.cboModality.Enabled = false;
                    this.cboEmploymentStatus.Enabled = false;
                    this.txtDatmID.Enabled = false;
                    this.txtEpisodeNo.Enabled = false;
                    // GuestDoserCheck is skipped while the form is loading, so locking or
                    // unlocking during a load leaves the guest doser state alone.
                    if (!this.isLoading)
                    {
                        this.GuestDoserCheck();
                    }
                }
                else
                {
                    fraPatientIDs.Enabled = true;
                    fraGuestDoser.Enabled = true;
                    pnlMainRight.Enabled = true;
                    fraAdditionalInfo.Enabled = true;
                    pnlPhysicalDescription.Enabled = true;
                    pnlHomeClinicArea.Enabled = true;
                    txtFirstName.Enabled = true;
                    txtMiddleInitial.Enabled = true;
                    txtLastName.Enabled = true;
                    txtSSN.Enabled = true;
                    cboGender.Enabled = true;
                    cboRace.Enabled = true;
                    dteBirthDate.Enabled = true;
                    cboCounselor.Enabled = true;
                    chkActive.Enabled = true;
                    cboMaritalStatus.Enabled = true;
                    cboModality.Enabled = true;
                    cboEmploymentStatus.Enabled = true;
                    this.txtDatmID.Enabled = true;
                    this.txtEpisodeNo.Enabled = true;
                    // In Edit mode the display ID stays disabled, so an existing patient's ID
                    // cannot be retyped from this form.
                    if (formMode != Enumerators.FormModes.Edit)
                    {
                        txtDisplayID.Enabled = true;
                    }
                    if (!this.isLoading)
                    {
                        this.GuestDoserCheck();
                    }
                }
                // ApplyFormElementStatuses runs after the toggles in both branches, so whatever it
                // sets is applied last.
                ApplyFormElementStatuses();
            }
            catch (TortaraException TortaraException)
            {
                TortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw TortaraException;
            }
            catch (SqlException Sex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, Sex);
            }
            catch (Exception Ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, Ex);
            }
        }

        private void SetButtonState()
        {
            string METHOD_NAME = "SetButtonState()";
            try
            {
                // There are three cases: Add, Edit, and any other mode, which is treated as view
                // mode. In Add and Edit the close button reads Cancel, and Save follows the user's
                // save permission for the Client module.
                if (formMode == Enumerators.FormModes.Add)
                {
                    btnClose.Text = "&Cancel";
                    btnClose.Enabled = true;
                    btnSelectPhoto.Enabled = true;
                    btnUpdatePIN.Enabled = true;
                    // A new patient has no saved ID yet, so biometric enrollment, addresses and ID
                    // printing stay off until the record exists.
                    btnBioEnroll.Enabled = false;
                    btnClearBiometrics.Enabled = false;
                    btnNew.Enabled = false;
                    btnEdit.Enabled = false;
                    btnAddresses.Enabled = false;
                    btnPrintID.Enabled = false;
                    btnSave.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasSavePermission(SecurityModules.Client, this.SecurityObjectID);
                }
                else if (formMode == Enumerators.FormModes.Edit)
                {
                    btnClose.Text = "&Cancel";
                    btnClose.Enabled = true;
                    btnBioEnroll.Enabled = false;
                    btnClearBiometrics.Enabled = false;
                    btnSelectPhoto.Enabled = true;
                    btnUpdatePIN.Enabled = true;
                    btnNew.Enabled = false;
                    btnEdit.Enabled = false;
                    btnAddresses.Enabled = true;
                    if (((App)MainSDIForm.appObject).SecurityAccessCollection.HasPrintPermission(SecurityModules.Client, this.SecurityObjectID))
                    {
                        btnPrintID.Enabled = true;
                    }
                    else
                    {
                        btnPrintID.Enabled = false;
                    }
                    btnSave.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasSavePermission(SecurityModules.Client, this.SecurityObjectID);
                    txtDisplayID.Enabled = false;

                    // The pregnancy box is editable only when the bound record's GenderID equals
                    // 2, and it is disabled for every other value.
                    if ((patientInfo.GenderID == 2))
                    {
                        chkPregnant.Enabled = true;
                    }
                    else
                    {
                        chkPregnant.Enabled = false;
                    }
                }
                else
                {
                    btnClose.Text = "&Close";
                    btnClose.Enabled = true;
                    // Addresses can still be opened in view mode once a patient is loaded, because
                    // PatientID is positive.
                    if (PatientID > 0)
                        btnAddresses.Enabled = true;
                    else
                        btnAddresses.Enabled = false;
                    btnSave.Enabled = false;
                    btnPrintID.Enabled = false;
                    btnSelectPhoto.Enabled = false;
                    btnUpdatePIN.Enabled = false;

                    if (((App)MainSDIForm.appObject).SecurityAccessCollection.HasAddPermission(SecurityModules.Client, this.SecurityObjectID))
                    {
                        btnNew.Enabled = true;
                    }
                    else
                    {
                        btnNew.Enabled = false;
                    }
                    // The single & evaluates both operands. Edit and the biometric buttons need a
                    // loaded patient and an active main form. For example, PatientID 0 disables
                    // all three whatever the permissions are.
                    if (PatientID != 0 & MainSDIForm.isInactive == false)
                    {
                        if (((App)MainSDIForm.appObject).SecurityAccessCollection.HasEditPermission(SecurityModules.Client, this.SecurityObjectID))
                        {
                            btnEdit.Enabled = true;
                        }
                        else
                        {
                            btnEdit.Enabled = false;
                        }
                        // Each biometric button needs its own PeopleBiometrics permission and
                        // useBiometrics to be true. If either is false, the button is disabled.
                        btnBioEnroll.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission((short)SecurableEntities.PeopleBiometrics, (short)PeopleBiometricsOptions.BioEnroll) && useBiometrics;
                        btnClearBiometrics.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission((short)SecurableEntities.PeopleBiometrics, (short)PeopleBiometricsOptions.ClearBiometrics) && useBiometrics;
                    }
                    else
                    {
                        btnEdit.Enabled = false;
                        btnBioEnroll.Enabled = false;
                        btnClearBiometrics.Enabled = false;
                    }
                }
            }
            catch (TortaraException TortaraException)
            {
                TortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw TortaraException;
            }
            catch (SqlException Sex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, Sex);
            }
            catch (Exception Ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, Ex);
            }
        }

        private void  NewPatient()
        {
            const string METHOD_NAME = "NewPatient()";
            try
            {
                // The freshly built object is passed to ClearProperties, and the object the
                // service returns replaces it. .Result blocks the UI thread until the call ends
                // and raises failures as AggregateException, which reaches the generic catch.
                patientInfo = new Tortara.Framework.WebAPI.Shared.PatientProfile.PatientInfo();
                patientInfo = Task.Run(() => PatientInfoServiceWrapper.ClearProperties(MainSDIForm.Server, patientInfo)).Result;
                // Defaults are written before BindControls, so the controls show a new, active,
                // non-guest record owned by the current user.
                patientInfo.ChangeCounter = 0;
                patientInfo.Deleted = false;
                patientInfo.IsGuestDoser = false;
                patientInfo.ModifiedBy = ((App)MainSDIForm.appObject).UserID;
                patientInfo.Active = true;
                // The cast unboxes SelectedValue directly, so a home clinic combo with no
                // selection throws here, and the exception is wrapped by the catch below.
                this.patientInfo.HomeClinicID = (int)this.cboHomeClinic.SelectedValue;
                // Clears every checked site group so that nothing from the previous patient
                // carries into the new record.
                this.chklstSiteGroups.SelectedIndicesList = "";
                this.BindControls();
                selectSite();
                txtDisplayID.Focus();
                SetButtonState();
                btnClearBiometrics.Visible = false;
                // The button state is set before the required combos are checked, and Clear
                // Biometrics is hidden, not just disabled, for a new record.
                CheckRequiredCombos();
            }
            catch (TortaraException TortaraException)
            {
                TortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw TortaraException;
            }
            catch (SqlException Sex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, Sex);
            }
            catch (Exception Ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, Ex);
            }
        }

        /// <summary>
        /// Joins the ids of the checked groups, each followed by the delimiter, as SelectedIndicesList
        /// reads them back. For example, ids 1 and 12 give "1,12,".
        /// </summary>
        private void generateSelectedIndicesString()
        {
            string funcName = "generateSelectedIndicesString";
            try
            {
                string indices = "";
                // Each checked item is cast to DataRowView, so the list must be bound to rows of a
                // data view. With nothing checked, ClinicGroupSelection becomes an empty string.
                for (int j = 0; j < this.chklstSiteGroups.CheckedItems.Count; j++)
                {
                    indices = indices + ((System.Data.DataRowView)this.chklstSiteGroups.CheckedItems[j])[this.chklstSiteGroups.ValueMember] + this.chklstSiteGroups.Delimiter;
                }
                this.patientInfo.ClinicGroupSelection = indices;
            }
            catch (TortaraException TortaraException)
            {
                TortaraException.CallStack.Push(CLASS_NAME, funcName);
                throw TortaraException;
            }
            catch (SqlException Sex)
            {
                throw new TortaraException("", CLASS_NAME, funcName, Sex);
            }
            catch (Exception Ex)
            {
                throw new TortaraException("", CLASS_NAME, funcName, Ex);
            }
        }

        private bool validateFields()
        {
            const string METHOD_NAME = "validateFields";
            try
            {
                // Labels on pnlMain are restored first. The method returns the negation of
                // ResetLabel with Firebrick, so a true result from ResetLabel fails validation.
                CommonMethods.RestoreLabels(pnlMain, System.Drawing.Color.Empty);
                return !CommonMethods.ResetLabel(pnlMain, Color.Firebrick);
            }
            catch (TortaraException TortaraException)
            {
                TortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw TortaraException;
            }
            catch (SqlException Sex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, Sex);
            }
            catch (Exception Ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, Ex);
            }
        }

        private void ClearPatient()
        {
            string METHOD_NAME = "ClearPatient";
            try
            {
                // The form is unlocked and NeedsPatientRefresh is set before the main form clears
                // its current patient.
                unlockForm();
                this.NeedsPatientRefresh = true;
                MainSDIForm.ClearPatient();
            }
            catch (TortaraException TortaraException)
            {
                TortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw TortaraException;
            }
            catch (SqlException Sex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, Sex);
            }
            catch (Exception Ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, Ex);
            }

        }

        private bool SaveData()
        {
            string METHOD_NAME = "SaveData";
            try
            {
                // The wait cursor is reset in finally, so it is restored on the early birth date
                // return and on exceptions.
                Cursor = Cursors.WaitCursor;
                bool retVal = validateFields();
                if (retVal == true)
                {
                    // A missing birth date (DBNull) skips this check. Otherwise the date must be
                    // before today, so a birth date equal to today's date is rejected.
                    if (dteBirthDate.BindableValue != System.DBNull.Value && Convert.ToDateTime(dteBirthDate.BindableValue) >= DateTime.Now.Date)
                    {
                        MessageBox.Show("The Birth Date field may not be GREATER than or equal to today!", "Invalid Birth Date", MessageBoxButtons.OK);
                        return false;
                    }
                    else if (!checkDisplayID() || this.patientInfo.DisplayID == originalDisplayID)
                    {
                        // Guest dosers and site mode take both SiteID and CompanyID from the home
                        // clinic combo. Otherwise both come from the application's SiteID.
                        if (this.patientInfo.IsGuestDoser || this._SiteMode)
                        {
                            this.patientInfo.SiteID = Convert.ToInt32(this.cboHomeClinic.SelectedValue);
                            this.patientInfo.CompanyID = Convert.ToInt32(this.cboHomeClinic.SelectedValue);
                        }
                        else
                        {
                            this.patientInfo.SiteID = ((App)MainSDIForm.appObject).SiteID;
                            this.patientInfo.CompanyID = ((App)MainSDIForm.appObject).SiteID;
                        }

                        // A null selection list is replaced with an empty string so that
                        // ClinicGroupSelection is never null.
                        if (this.chklstSiteGroups.SelectedIndicesList == null)
                        {
                            this.chklstSiteGroups.SelectedIndicesList = "";
                        }
                        this.patientInfo.ClinicGroupSelection = this.chklstSiteGroups.SelectedIndicesList;
                        // These fields, and DATMID and EpisodeNumber below, are copied only when
                        // their box has text. An empty box leaves the value already on patientInfo
                        // unchanged.
                        if (txtMRGroup.Text != "")
                        {
                            this.patientInfo.UserDefined3 = txtMRGroup.Text;
                        }
                        if (txtMRDrugScreens.Text != "")
                        {
                            this.patientInfo.UserDefined1 = txtMRDrugScreens.Text;
                        }
                        if (txtMRCounselingUnits.Text != "")
                        {
                            this.patientInfo.UserDefined2 = txtMRCounselingUnits.Text;
                        }
                        this.patientInfo.ModifiedBy = ((App)MainSDIForm.appObject).UserID;
                        this.patientInfo.FirstName = txtFirstName.Text.Trim();
                        this.patientInfo.LastName = txtLastName.Text.Trim();
                        if (txtDatmID.Text.Length > 0)
                        {
                            this.patientInfo.DATMID = txtDatmID.Text;
                        }

                        if (txtEpisodeNo.Text.Length > 0)
                        {
                            this.patientInfo.EpisodeNumber = txtEpisodeNo.Text;
                        }
                        // patientInfo is replaced by the record the service returns. The photo,
                        // bindings, enrollment and triggers that follow read their PatientID from
                        // this returned record.
                        this.patientInfo = Task.Run(() => PatientInfoServiceWrapper.SavePatient(MainSDIForm.Server, patientInfo)).Result;

                        //  Save Photo
                        if (this.photoChanged == true)
                        {
                            // The photo is stored under the saved PatientID as text and also
                            // becomes the main form's current patient photo.
                            CommonMethods.SavePhoto(picPatientPhoto.Image,
                                this.patientInfo.PatientID.ToString(),
                                        Enumerators.ImageFormat.Bmp,
                                        Enumerators.ImageTypes.PatientPhoto, MainSDIForm.Server,
                                        ((App)MainSDIForm.appObject).Preferences.GetPreference("ClientID"),
                                        ((App)MainSDIForm.appObject).Preferences.GetPreference("InstanceID"));
                            MainSDIForm.CurrentPatientPhoto = picPatientPhoto.Image;
                        }

                        //  Now database has been hit, one more time
                        this.BindControls();

                        //  Must occur after new patient is saved.
                        if (formMode == Enumerators.FormModes.Add)
                        {
                            BioEnrollPatient();
                        }

                        // launchAddress acts only while formMode is still Add, which is why the
                        // mode is reset only after this call. It returns false when the new
                        // patient was deleted for missing addresses.
                        bool addressComplete = this.launchAddress();

                        isDirty = false;

                        // The ID is read after the address step, and it is used only when the
                        // patient was kept.
                        int patientIDForTrigger = this.patientInfo.PatientID;
                        // A creation trigger fires only in Add mode, and which one depends on the
                        // guest doser box. Whichever branch is taken, the form is cleared, the
                        // search combo reloaded and the controls locked.
                        if (addressComplete)
                        {
                            if ((formMode == Enumerators.FormModes.Add) && (chkGuestDoser.Checked == false))
                            {
                                Solsalio.Common.Common.ProcessSolsalioTrigger((int)Enumerators.TriggerIDs.PatientProfileCreatePatientNO, patientIDForTrigger, ((App)MainSDIForm.appObject).UserID, MainSDIForm.Server);
                            }
                            else if ((formMode == Enumerators.FormModes.Add) && (chkGuestDoser.Checked == true))
                            {
                                Solsalio.Common.Common.ProcessSolsalioTrigger((int)Enumerators.TriggerIDs.PatientProfileCreatePatientYES, patientIDForTrigger, ((App)MainSDIForm.appObject).UserID, MainSDIForm.Server);
                            }

                            MessageBox.Show("The patient record for " + this.patientInfo.DisplayID + " has been saved.", "Patient Info Saved");
                            ClearPatient();
                            MainSDIForm.LoadPatientSearchCombo(false, true, false);
                            LockControls(true);
                            btnClose.Text = "Close";
                        }
                        else
                        {
                            ClearPatient();
                            MainSDIForm.LoadPatientSearchCombo(false, true, false);
                            LockControls(true);
                            btnClose.Text = "Close";
                        }
                        // After a save, the form always ends in view mode with view-mode buttons.
                        // SaveData still returns true when the address step deleted the new
                        // patient.
                        formMode = Enumerators.FormModes.None;
                        this.SetButtonState();
                        isDirty = false;
                    }
                    else
                    {
                        MessageBox.Show("The Patient ID you entered already exists.  Patient IDs must be unique in the system.  If you wish to reuse this Patient ID for this patient, you must first load the original patient  on the Patient ID Administration Screen and change their Patient ID.", "Unique Patient ID Needed");
                        retVal = false;
                    }
                }
                else
                {
                    // retVal is already false here, so only the message is needed.
                    MessageBox.Show("Required Fields Missing", "Required Field");
                }

                return retVal;
            }
            catch (TortaraException TortaraException)
            {
                TortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw TortaraException;
            }
            catch (SqlException Sex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, Sex);
            }
            catch (Exception Ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, Ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private bool launchAddress()
        {
            string funcName = "launchAddress";
            try
            {
                bool retVal = true;

                // Outside Add mode the method returns true without opening the dialog.
                if (this.formMode == Enumerators.FormModes.Add)
                {
                    PopupDialog popup = new PopupDialog();
                    popup.Display(
                        "Tortara.Framework.Forms.BaseAddress",
                        "Patient Addresses-" + MainSDIForm.CurrentPatientDisplayName,
                        MainSDIForm,
                        (int)Enumerators.Entities.PatientAddress,
                        false,
                        0,
                        0,
                        new object[] { 0, 49, null, this.patientInfo.PatientID, MainSDIForm });

                    // FormReturnValue is read as an object array: element 0 converts to the
                    // has-enough-data flag, and element 1 is a Stack of missing address types.
                    object[] entAddressType = (object[])popup.FormReturnValue;
                    bool hasEnoughData = Convert.ToBoolean(((object[])entAddressType)[0]);

                    string missingAddressTypes = "";
                    Stack missingType = (Stack)((object[])entAddressType)[1];
                    int typeCount = missingType.Count;
                    // The count is taken before popping because Pop shrinks the stack. Each type
                    // becomes one line; for example, a stack holding Home gives "Home address\n".
                    for (int i = 0; i < typeCount; i++)
                    {
                        missingAddressTypes += missingType.Pop().ToString() + " address\n";
                    }

                    if (!hasEnoughData)
                    {
                        if (MessageBox.Show("Warning, you did not enter all required address types for the patient.\nIf you do not enter the required address types the patient you just entered\nWILL be PERMANENTLY DELETED.\nThe following address types are required but have not been entered.\n----------\n"
                            + missingAddressTypes
                            + "----------Do you want to enter the address types?",
                            "Required address types missing", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                        {
                            // Answering Yes reopens the dialog by recursion, and the result of the
                            // final attempt is returned. Each further refusal to complete adds
                            // another level of nesting.
                            retVal = this.launchAddress();
                        }
                        else
                        {
                            // Answering No hard-deletes the newly saved patient through
                            // patient_hard_delete_p. The returned parameters are not read.
                            NetSqlParameterCollection NPC = Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("patient_hard_delete_p", this.patientInfo.PatientID)).Result;
                            MessageBox.Show("Patient has been deleted");
                            retVal = false;
                        }
                    }
                }

                return retVal;
            }
            catch (TortaraException TortaraException)
            {
                TortaraException.CallStack.Push(CLASS_NAME, funcName);
                throw TortaraException;
            }
            catch (SqlException Sex)
            {
                throw new TortaraException("", CLASS_NAME, funcName, Sex);
            }
            catch (Exception Ex)
            {
                throw new TortaraException("", CLASS_NAME, funcName, Ex);
            }
        }

        private bool checkDisplayID()
        {
            string funcName = "checkDisplayID";
            try
            {
                string displayID = this.txtDisplayID.Text;
                // The typed display ID and a null second argument go to
                // patient_info_check_display_id_p, and the @returnValue output is converted to
                // bool. True sends SaveData to its duplicate-ID branch.
                NetSqlParameterCollection Output = Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("patient_info_check_display_id_p", displayID, null)).Result;
                return Convert.ToBoolean(Output["@returnValue"].Value);
            }
            catch (TortaraException TortaraException)
            {
                TortaraException.CallStack.Push(CLASS_NAME, funcName);
                throw TortaraException;
            }
            catch (SqlException Sex)
            {
                throw new TortaraException("", CLASS_NAME, funcName, Sex);
            }
            catch (Exception Ex)
            {
                throw new TortaraException("", CLASS_NAME, funcName, Ex);
            }
        }

        private void setIsDirty()
        {
            string funcName = "setIsDirty";
            try
            {
                // Changes raised while isLoading is true do not mark the form dirty, so binding a
                // record does not count as an edit.
                if (!this.isLoading)
                {
                    isDirty = true;
                }
            }
            catch (TortaraException TortaraException)
            {
                // Errors are shown rather than rethrown, the same as in the event handlers below.
                TortaraException.CallStack.Push(CLASS_NAME, funcName);
                Error.Show(TortaraException);
            }
            catch (SqlException Sex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, funcName, Sex));
            }
            catch (Exception Ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, funcName, Ex));
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string funcName = "btnSave_Click()";
            try
            {
                // The boolean result is ignored, because SaveData shows its own messages and
                // resets the form state.
                this.SaveData();
            }
            catch (TortaraException TortaraException)
            {
                TortaraException.CallStack.Push(CLASS_NAME, funcName);
                Error.Show(TortaraException);
            }
            catch (SqlException Sex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, funcName, Sex));
            }
            catch (Exception Ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, funcName, Ex));
            }
        }

        private void btnAddresses_Click(object sender, EventArgs e)
        {
            string funcName = "btnAddresses_Click()";
            try
            {
                // Opens the same address form as launchAddress for this.PatientID, but the
                // dialog's return value is not checked and nothing is deleted.
                SdiParent.ShowDialogDoc("Tortara.Framework.Forms.BaseAddress", "Patient Addresses-" + MainSDIForm.CurrentPatientDisplayName, (int)Enumerators.Entities.PatientAddress, false, 0, 0, new object[] { 0, 49, null, this.PatientID, MainSDIForm });
            }
            catch (TortaraException TortaraException)
            {
                TortaraException.CallStack.Push(CLASS_NAME, funcName);
                Error.Show(TortaraException);
            }
            catch (SqlException Sex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, funcName, Sex));
            }
            catch (Exception Ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, funcName, Ex));
            }
        }

        private void PatientInformation_Resize(object sender, EventArgs e)
        {
            string funcName = "PatientInformation_Resize()";
            try
            {
                this.SuspendLayout();
                pnlPatientIDsLeft.SuspendLayout();
                pnlPatientIDsRight.SuspendLayout();
                pnlMainLeft.SuspendLayout();
                pnlMainRight.SuspendLayout();
                // Each panel keeps its height, and its width becomes its frame's width times its
                // WidthFactor, truncated to an int. For example, an 800-pixel frame with factor
                // 0.333 gives 266.
                pnlPatientIDsRight.Size = new System.Drawing.Size((int)(this.fraPatientIDs.Size.Width * pnlPatientIDsRight.WidthFactor), pnlPatientIDsRight.Height);
                pnlPatientIDsLeft.Size = new System.Drawing.Size((int)(this.fraPatientIDs.Size.Width * pnlPatientIDsLeft.WidthFactor), pnlPatientIDsLeft.Height);
                pnlMainRight.Size = new System.Drawing.Size((int)(this.fraMainDemographics.Size.Width * pnlMainRight.WidthFactor), pnlMainRight.Height);
                pnlMainLeft.Size = new System.Drawing.Size((int)(this.fraMainDemographics.Size.Width * pnlMainLeft.WidthFactor), pnlMainLeft.Height);
            }
            catch (TortaraException TortaraException)
            {
                TortaraException.CallStack.Push(CLASS_NAME, funcName);
                Error.Show(TortaraException);
            }
            catch (SqlException Sex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, funcName, Sex));
            }
            catch (Exception Ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, funcName, Ex));
            }
            finally
            {
                // Layout is resumed in finally so an exception cannot leave the panels suspended.
                // The panels resume in reverse order and the form itself resumes last.
                pnlMainRight.ResumeLayout();
                pnlMainLeft.ResumeLayout();
                pnlPatientIDsRight.ResumeLayout();
                pnlPatientIDsLeft.ResumeLayout();
                ResumeLayout();
            }

        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            string funcName = "btnNew_Click()";
            try
            {
                // The true argument and the sender are passed to NewClick, which starts the
                // new-patient flow.
                NewClick(true, sender);
            }
            catch (TortaraException TortaraException)
            {
                TortaraException.CallStack.Push(CLASS_NAME, funcName);
                Error.Show(TortaraException);
            }
            catch (SqlException Sex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, funcName, Sex));
            }
            catch (Exception Ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, funcName, Ex));
            }
        }
    }
}
