/*
 * Handles the patient profile form's button, checkbox, combo and date events and moves the form
 * between View, Edit and AddRecord modes. Entering Edit or AddRecord unlocks the controls and, for
 * a patient-aware form, raises a document lock event through MainSDIForm. Cancel reverses this: it
 * asks SavePrompt, relocks the controls, returns to View and raises the unlock event. Field-change
 * handlers mark the form dirty only while isLoading is false, so filling controls from a record is
 * not taken as an edit. The helper methods push their name onto a TortaraException's call stack
 * and rethrow, while the event handlers show the error with Error.Show instead.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Remote.Shared;
using Tortara.Framework.WebAPI.Client;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.Controls.UIControls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Shared.PatientProfile;
using Tortara.Framework.WebAPI.Shared.Inventory;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Tortara.Framework.Biometrics;
using Enumerators = Tortara.Framework.Remote.Shared.Enumerators;

#endregion

namespace Solsalio.Client
{
    public partial class PatientInformation : MethCenteredSDIChildDoc, ISolsalioForm
    {
        #region EVENT HANDLERS

        /// <summary>
        /// Puts the form into AddRecord for a new patient. With useIsDirty false, or with it true
        /// and no unsaved changes, it clears, unlocks the controls, sets the schedule button,
        /// raises the lock event, then sets formMode and calls NewPatient. With unsaved changes it
        /// asks SavePrompt first and does nothing if that returns false. Only the clean-form path
        /// under useIsDirty calls selectSite to preset the home clinic.
        /// </summary>
        private void NewClick(bool useIsDirty, object sender)
        {
            string METHOD_NAME = "NewClick";

            try
            {
                if (useIsDirty)
                {
                    if (!isDirty)
                    {
                        this.ClearPatient();
                        this.LockControls(false);
                        // Preset the home clinic combo from the user's active sites before the new
                        // record is built.
                        selectSite();
                        // The schedule button is enabled exactly when the user holds permission 19
                        // in the Client security module; each of the three paths repeats this
                        // check.
                        if (((App)MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission(SecurityModules.Client, 19))
                        {
                            btnGDSchedule.Enabled = true;
                        }
                        else
                        {
                            btnGDSchedule.Enabled = false;
                        }
                        // Raises the lock event before formMode changes; sender is passed through
                        // to MainSDIForm unchanged.
                        this.lockForm(sender);
                        formMode = Tortara.Framework.Remote.Shared.Enumerators.FormModes.AddRecord;
                        this.NewPatient();
                    }
                    else
                    {
                        // Clearing and the switch to AddRecord happen only when SavePrompt
                        // returns true.
                        if (!this.SavePrompt())
                        {
                            return;
                        }
                        ClearPatient();
                        formMode = Tortara.Framework.Remote.Shared.Enumerators.FormModes.AddRecord;
                        this.NewPatient();
                        this.LockControls(false);
                        if (((App)MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission(SecurityModules.Client, 19))
                        {
                            btnGDSchedule.Enabled = true;
                        }
                        else
                        {
                            btnGDSchedule.Enabled = false;
                        }

                        // Here the lock event is raised inline, after NewPatient, with the same
                        // arguments lockForm would build.
                        LockDocEventArgs evArgs = null;
                        if (this.IsPatientAware)
                        {
                            // Split('-')[0] keeps the display name up to its first hyphen, so
                            // "ABC-123" gives "ABC"; a name with no hyphen is passed whole.
                            evArgs = new LockDocEventArgs(MainSDIForm.CurrentPatientDisplayName.Split('-')[0], PatientID);
                            MainSDIForm.OnSystemLockDoc(sender, evArgs);
                        }
                    }
                }
                else
                {
                    ClearPatient();
                    this.LockControls(false);
                    if (((App)MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission(SecurityModules.Client, 19))
                    {
                        btnGDSchedule.Enabled = true;
                    }
                    else
                    {
                        btnGDSchedule.Enabled = false;
                    }
                    this.lockForm(sender);
                    formMode = Tortara.Framework.Remote.Shared.Enumerators.FormModes.AddRecord;
                    this.NewPatient();
                }

            }
            catch (TortaraException ex)

            {
                // A TortaraException is caught first so it gets this method added to its call
                // stack and is rethrown as is, rather than being wrapped again by the general
                // catch.
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException sqlEx)
            {
                // SqlException and any other exception are wrapped in a new TortaraException
                // naming this class and method, with the original as the inner exception.
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Chooses the home clinic for a new record. With one active site, that site is chosen;
        /// with several, the user's default site is chosen if it is among them, else the first. For
        /// sites 3 and 7 with default 7 the result is 7; with default 9 it is 3. With no active
        /// sites the combo is left as it was.
        /// </summary>
        private void selectSite()
        {
            string METHOD_NAME = "(string)";
            try
            {
                if (((App)MainSDIForm.appObject).SiteList.UserActiveSites.Count == 1)
                {
                    cboHomeClinic.SelectedValue = ((App)MainSDIForm.appObject).SiteList.UserActiveSites[0].ID;
                }
                else if (((App)MainSDIForm.appObject).SiteList.UserActiveSites.Count > 0)
                {
                    bool found = false;
                    // Linear search of the active sites for the user's default site ID; the loop
                    // stops at the first match.
                    foreach (var site in ((App)MainSDIForm.appObject).SiteList.UserActiveSites)
                    {
                        if (site.ID == ((App)MainSDIForm.appObject).UserDefaultSiteID)
                        {
                            found = true;
                            break;
                        }
                    }
                    if (found)
                    {
                        cboHomeClinic.SelectedValue = ((App)MainSDIForm.appObject).UserDefaultSiteID;
                    }
                    else
                    {
                        cboHomeClinic.SelectedValue = ((App)MainSDIForm.appObject).SiteList.UserActiveSites[0].ID;
                    }
                }

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Browse for a photo
        /// </summary>
        /// <param name="sender">Originating object</param>
        /// <param name="e">EventArgs</param>
        private void btnSelectPhoto_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnSelectPhoto_Click()";

            try
            {
                // Limits the picker to files matching *.JPG.
                this.dlgOpenFile.Filter = "Image Files(*.JPG)|*.JPG";
                // The dialog starts in the folder held in the PhotosLocation preference.
                this.dlgOpenFile.InitialDirectory = ((App)MainSDIForm.appObject).Preferences.GetPreference("PhotosLocation");

                if (this.dlgOpenFile.ShowDialog() == DialogResult.OK)
                {
                    // The chosen file is loaded into a new Bitmap and shown in the picture box.
                    Image i = new Bitmap(dlgOpenFile.FileName);

                    //Bind the image to the Image property of the PictureControl
                    this.picPatientPhoto.Image = i;
                    // Records that the picture now holds a file picked through this dialog.
                    this.photoChanged = true;
                }
                // If the dialog is cancelled, photoChanged keeps the value an earlier pick in
                // this session gave it. setIsDirty still runs either way.
                this.setIsDirty();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Opens the ClinicInformation document through MainSDIForm, reloads clinic data unless the
        /// form is in View, and then rebinds the home clinic combo to patientInfo.
        /// </summary>
        private void cmdClinic_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "cmdClinic_Click";

            try
            {
                MainSDIForm.ShowDialogDoc("Solsalio.Client.ClinicInformation", "Add/Edit Sites", 55, false, 0, 0, null);
                if (this.formMode != Enumerators.FormModes.View)
                {
                    // In View the clinic lists are not refreshed, so sites added in the dialog
                    // show up only after a later reload.
                    GetClinicData();
                }

                // Existing bindings are removed first, because WinForms throws ArgumentException
                // when a second binding is added for the same SelectedValue property.
                this.cboHomeClinic.DataBindings.Clear();
                // Binds the combo's SelectedValue to patientInfo.HomeClinicID, so picking a clinic
                // writes the ID into the current patientInfo object.
                this.cboHomeClinic.DataBindings.Add("SelectedValue", this.patientInfo, "HomeClinicID");
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }


        /// <summary>
        /// Close the Patient Screen
        /// </summary>
        /// <param name="sender">Originating object</param>
        /// <param name="e">EventArgs</param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Closes or cancels according to formMode: Edit and AddRecord go through Cancel, which
            // may keep the form open, and View closes the document.
            string METHOD_NAME = "btnClose_Click";

            try
            {
                // Set whatever the mode and whatever the user answers in the save prompt.
                bioCancelFlag = true;
                switch (this.formMode)
                {
                    case Enumerators.FormModes.Edit:
                        this.Cancel();
                        break;

                    case Enumerators.FormModes.AddRecord:
                        this.Cancel();
                        break;

                    case Enumerators.FormModes.View:
                        // Tag must be non-null here; otherwise ToString throws and the general
                        // catch shows the error.
                        this.Close((Tag.ToString()));
                        break;
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }

        }


        /// <summary>
        /// Leaves Edit or AddRecord and returns SavePrompt's answer; on false nothing changes and
        /// the form stays in its mode. In View it returns false without prompting.
        /// </summary>
        private bool Cancel()
        {
            const string METHOD_NAME = "Cancel";

            try
            {
                bool cancel = false;
                switch (this.formMode)
                {
                    case Enumerators.FormModes.Edit:
                        // In Edit, a true answer discards the edits by rebuilding patientInfo from
                        // originalPatientInfo and rebinding the controls to it.
                        cancel = this.SavePrompt();
                        if (cancel)
                        {
                            this.LockControls(true);
                            // SetButtonState runs right after formMode becomes View, so the
                            // buttons match the new mode.
                            this.formMode = Enumerators.FormModes.View; SetButtonState();

                            resetLabelColor();
                            this.unlockForm();
                            // A new PatientInfo is built from originalPatientInfo and replaces the
                            // edited object before BindControls binds to it.
                            this.patientInfo = new Tortara.Framework.WebAPI.Shared.PatientProfile.PatientInfo(originalPatientInfo);
                            this.BindControls();
                            // isDirty is cleared last, after BindControls, since refilling
                            // controls may fire change handlers that call setIsDirty.
                            isDirty = false;
                        }

                        break;

                    case Enumerators.FormModes.AddRecord:
                        // In AddRecord, a true answer drops the new record: the form goes back to
                        // View with blank controls and Edit disabled, as there is no saved record
                        // to edit.
                        cancel = this.SavePrompt();
                        if (cancel)
                        {
                            this.LockControls(true);
                            this.btnClose.Text = "Close";
                            this.formMode = Enumerators.FormModes.View; SetButtonState();
                            resetLabelColor();
                            this.unlockForm();
                            this.btnEdit.Enabled = false;
                            this.clearControls();
                            // Cleared after clearControls, whose text and checkbox resets may fire
                            // change handlers that mark the form dirty.
                            isDirty = false;
                        }
                        break;

                    case Enumerators.FormModes.View:
                        break;
                }
                return cancel;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Raises the document lock event only for a patient-aware form. The event carries the
        /// current patient display name up to its first hyphen and PatientID.
        /// </summary>
        private void lockForm(object sender)
        {
            const string METHOD_NAME = "lockForm";

            try
            {
                LockDocEventArgs evArgs = null;
                if (this.IsPatientAware)
                {
                    evArgs = new LockDocEventArgs(MainSDIForm.CurrentPatientDisplayName.Split('-')[0], PatientID);
                    MainSDIForm.OnSystemLockDoc(sender, evArgs);
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Raises the unlock event only when IsLocked is true. Its name comes from the active
        /// document's window text up to the first hyphen, not from the patient display name, and
        /// the form itself is the sender.
        /// </summary>
        private void unlockForm()
        {
            const string METHOD_NAME = "unlockForm";
            try
            {
                if (this.IsLocked)
                {
                    UnlockDocEventArgs evArgs = new UnlockDocEventArgs(MainSDIForm.dwManager.ActiveDocument.Text.Split('-')[0]);
                    MainSDIForm.OnUnlockDoc(this, evArgs);
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// The home clinic combo can be edited only while Guest Doser is checked.
        /// </summary>
        private void chkGuestDoser_CheckedChanged(object sender, EventArgs e)
        {
            string METHOD_NAME = "chkGuestDoser_CheckedChanged";

            try
            {
                if (this.chkGuestDoser.Checked)
                {
                    this.cboHomeClinic.Enabled = true;
                }
                else
                {
                    this.cboHomeClinic.Enabled = false;
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        private void btnGDSchedule_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnGDSchedule_Click";
            try
            {
                // Opens the guest dose schedule with the current PatientID as its only argument;
                // patientInfo must be non-null.
                this.MainSDIForm.ShowDialogDoc("Solsalio.Client.GuestDoseSchedule", "Guest Dose Schedule", 19, false, 0, 0, new object[] { this.patientInfo.PatientID });
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Dirty Flag is set
        /// </summary>
        /// <param name="sender">Originating object</param>
        /// <param name="e">EventArgs</param>
        private void txtDisplayID_TextChanged(object sender, EventArgs e)
        {
            string METHOD_NAME = "txtDisplayID_TextChanged";

            try
            {
                // Changes made while the form is loading a record do not mark it dirty.
                if (!isLoading)
                {
                    this.setIsDirty();
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        private void cboGender_SelectedIndexChanged(object sender, EventArgs e)
        {
            string METHOD_NAME = "cboGender_SelectedIndexChanged";

            try
            {
                // Skipped while loading or refreshing, so binding a record leaves the Pregnant
                // state as stored.
                if (!isLoading && !isRefreshing)
                {
                    // A gender value of 2 in AddRecord or Edit enables Pregnant. Any other value,
                    // or View mode, clears Pregnant on both patientInfo and the checkbox and
                    // disables it. A null SelectedValue converts to 0 and so takes that clearing
                    // branch.
                    if (Convert.ToInt32(cboGender.SelectedValue) == 2 && this.formMode == Enumerators.FormModes.AddRecord)
                    {
                        chkPregnant.Enabled = true;
                    }
                    else if (Convert.ToInt32(cboGender.SelectedValue) == 2 && this.formMode == Enumerators.FormModes.Edit)
                    {
                        chkPregnant.Enabled = true;
                    }
                    else
                    {
                        this.patientInfo.Pregnant = false;
                        chkPregnant.Checked = false;
                        chkPregnant.Enabled = false;
                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Change Mode to Edit
        /// </summary>
        /// <param name="sender">Originating object</param>
        /// <param name="e">EventArgs</param>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            // Order: unlock the controls, raise the lock event, then switch to Edit and refresh
            // the buttons. It neither prompts nor touches isDirty.
            string METHOD_NAME = "btnEdit_Click";

            try
            {
                this.LockControls(false);
                this.lockForm(sender);
                this.formMode = Enumerators.FormModes.Edit; SetButtonState();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        #endregion

        #region METHODS

        /// <summary>
        /// Sets the home clinic combo from the stored guest doser flag rather than from the
        /// checkbox; in site mode the combo's state is left unchanged.
        /// </summary>
        private void GuestDoserCheck()
        {
            const string METHOD_NAME = "GuestDoserCheck";

            try
            {
                if (!_SiteMode)
                {
                    if (this.patientInfo.IsGuestDoser)
                    {
                        this.cboHomeClinic.Enabled = true;
                    }
                    else
                    {
                        this.cboHomeClinic.Enabled = false;
                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Resets the controls to a blank new-record state. Text boxes are emptied, the home clinic
        /// goes back to homeClinicId, and the lookup combos are reset by CheckRequiredCombos.
        /// Active is checked, Pregnant and Guest Doser are unchecked, the birth date becomes DBNull
        /// and the photo is taken from MainSDIForm.CurrentPatientPhoto.
        /// </summary>
        private void clearControls()
        {
            const string METHOD_NAME = "clearControls";

            try
            {
                txtDisplayID.Text = "";
                txtCID.Text = "";
                txtInsuranceID.Text = "";
                txtOtherID.Text = "";
                txtHeight.Text = "";
                txtWeight.Text = "";
                txtPhysicalDescription.Text = "";
                txtFirstName.Text = "";
                txtMiddleInitial.Text = "";
                txtLastName.Text = "";
                txtSSN.Text = "";
                txtAdditionalInformation.Text = "";
                txtDLNumber.Text = "";

                this.cboHomeClinic.SelectedValue = homeClinicId;
                this.CheckRequiredCombos();

                chkActive.Checked = true;
                chkPregnant.Checked = false;
                chkGuestDoser.Checked = false;

                // Site group selection is cleared through SelectedItems, ClearSelected and the
                // SelectedIndicesList string.
                chklstSiteGroups.SelectedItems.Clear();
                this.chklstSiteGroups.ClearSelected();
                this.chklstSiteGroups.SelectedIndicesList = "";
                this.dteBirthDate.BindableValue = DBNull.Value;

                this.picPatientPhoto.Image = this.MainSDIForm.CurrentPatientPhoto;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// For each lookup combo: with more than one item the selection is cleared, so the user
        /// must pick. With exactly one item on a Required combo, that item is selected and its
        /// value copied into patientInfo when patientInfo exists. With one optional item or no
        /// items the combo is left alone. For example, a required race list holding one entry gets
        /// index 0, and its value is stored in RaceID.
        /// </summary>
        private void CheckRequiredCombos()
        {
            const string METHOD_NAME = "CheckCombos";

            try
            {
                // Race
                if (this.cboRace.Items.Count > 1)
                { this.cboRace.SelectedIndex = -1; }
                else if (this.cboRace.Items.Count == 1 && this.cboRace.Required)
                {
                    // Setting SelectedIndex alone may not reach patientInfo, so the value is also
                    // written to it directly.
                    this.cboRace.SelectedIndex = 0;
                    if (this.patientInfo != null)
                    {
                        patientInfo.RaceID = Convert.ToInt32(this.cboRace.SelectedValue);
                    }
                }

                // MaritalStatus
                if (this.cboMaritalStatus.Items.Count > 1)
                { this.cboMaritalStatus.SelectedIndex = -1; }
                else if (this.cboMaritalStatus.Items.Count == 1 && this.cboMaritalStatus.Required)
                {
                    this.cboMaritalStatus.SelectedIndex = 0;
                    if (this.patientInfo != null)
                    {
                        patientInfo.MaritalStatusID = Convert.ToInt32(this.cboMaritalStatus.SelectedValue);
                    }
                }

                // Counsellor
                if (this.cboCounselor.Items.Count > 1)
                { this.cboCounselor.SelectedIndex = -1; }
                else if (this.cboCounselor.Items.Count == 1 && this.cboCounselor.Required)
                {
                    this.cboCounselor.SelectedIndex = 0;
                    if (this.patientInfo != null)
                    {
                        patientInfo.CounselorID = Convert.ToInt32(this.cboCounselor.SelectedValue);
                    }
                }

                // Modality
                if (this.cboModality.Items.Count > 1)
                { this.cboModality.SelectedIndex = -1; }
                else if (this.cboModality.Items.Count == 1 && this.cboModality.Required)
                {
                    this.cboModality.SelectedIndex = 0;
                    if (this.patientInfo != null)
                    {
                        patientInfo.ModalityID = Convert.ToInt32(this.cboModality.SelectedValue);
                    }
                }

                // EmploymentStatus
                if (this.cboEmploymentStatus.Items.Count > 1)
                { this.cboEmploymentStatus.SelectedIndex = -1; }
                else if (this.cboEmploymentStatus.Items.Count == 1 && this.cboEmploymentStatus.Required)
                {
                    this.cboEmploymentStatus.SelectedIndex = 0;
                    if (this.patientInfo != null)
                    {
                        patientInfo.EmploymentStatusID = Convert.ToInt32(this.cboEmploymentStatus.SelectedValue);
                    }
                }

                // DrugScreenGroup
                if (this.cboDrugScreenGroup.Items.Count > 1)
                { this.cboDrugScreenGroup.SelectedIndex = -1; }
                else if (this.cboDrugScreenGroup.Items.Count == 1 && this.cboDrugScreenGroup.Required)
                {
                    this.cboDrugScreenGroup.SelectedIndex = 0;
                    if (this.patientInfo != null)
                    {
                        patientInfo.DrugScreenGroupID = Convert.ToInt32(this.cboDrugScreenGroup.SelectedValue);
                    }
                }

                // State
                if (this.cboDLState.Items.Count > 1)
                { this.cboDLState.SelectedIndex = -1; }
                else if (this.cboDLState.Items.Count == 1 && this.cboDLState.Required)
                {
                    this.cboDLState.SelectedIndex = 0;
                    if (this.patientInfo != null)
                    {
                        // The driver's licence state is stored as a string code, unlike the other
                        // lookups, which convert to int.
                        patientInfo.DLStateCode = this.cboDLState.SelectedValue.ToString();
                    }
                }

                // Hair Color
                if (this.cboHairColor.Items.Count > 1)
                { this.cboHairColor.SelectedIndex = -1; }
                else if (this.cboHairColor.Items.Count == 1 && this.cboHairColor.Required)
                {
                    this.cboHairColor.SelectedIndex = 0;
                    if (this.patientInfo != null)
                    {
                        patientInfo.HairColorID = Convert.ToInt32(this.cboHairColor.SelectedValue);
                    }
                }

                // Eye Color
                if (this.cboEyeColor.Items.Count > 1)
                { this.cboEyeColor.SelectedIndex = -1; }
                else if (this.cboEyeColor.Items.Count == 1 && this.cboEyeColor.Required)
                {
                    this.cboEyeColor.SelectedIndex = 0;
                    if (this.patientInfo != null)
                    {
                        patientInfo.EyeColorID = Convert.ToInt32(this.cboEyeColor.SelectedValue);
                    }
                }

                // Gender
                if (this.cboGender.Items.Count > 1)
                { this.cboGender.SelectedIndex = -1; }
                else if (this.cboGender.Items.Count == 1 && this.cboGender.Required)
                {
                    this.cboGender.SelectedIndex = 0;
                    if (this.patientInfo != null)
                    {
                        patientInfo.GenderID = Convert.ToInt32(this.cboGender.SelectedValue);
                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        #endregion

        /// <summary>
        /// Copies the picker's value into patientInfo.BirthDate as text and marks the form dirty
        /// while not loading. DBNull.Value turns into an empty string here.
        /// </summary>
        private void dteBirthDate_BindableValueChanged(object sender, EventArgs e)
        {
            string METHOD_NAME = "dteBirthDate_BindableValueChanged";

            try
            {
                if (!isLoading)
                {
                    this.patientInfo.BirthDate = this.dteBirthDate.BindableValue.ToString();
                    // isDirty is set directly here rather than through setIsDirty.
                    isDirty = true;
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        private void btnActivate_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnActivate_Click";
            try
            {
                // Activation errors come back as a TortaraException and are shown here rather than
                // passed further up.
                this.ActivatePatient();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Reactivates the current patient through the common_client_profile_activate_p procedure.
        /// The arguments are PatientID, true, patientInfo.ChangeCounter, the user ID and 0. The
        /// form is then cleared and the main patient search combo reloaded.
        /// </summary>
        private void ActivatePatient()
        {
            const string METHOD_NAME = "ActivatePatient";
            try
            {
                var cmdText = "common_client_profile_activate_p";
                // Result blocks until the remote call finishes, so clearing and reloading happen
                // only after activation returns. A failure surfaces as an AggregateException and
                // is wrapped by the general catch.
                var param = Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues(cmdText, new object[] { PatientID, true, patientInfo.ChangeCounter, ((App)MainSDIForm.appObject).UserID, 0 })).Result;
                this.ClearPatient();
                // Reloads the main window's patient search list with the flags false, true, false.
                this.MainSDIForm.LoadPatientSearchCombo(false, true, false);
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }
    }
}
