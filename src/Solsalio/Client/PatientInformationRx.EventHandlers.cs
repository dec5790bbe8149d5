/*
 * Code-behind event handlers for the patient information form, covering save, new, edit, close,
 * addresses, photo, clinic and guest-dose actions. Button and control handlers are the outer
 * layer: they catch every exception and show it through Error.Show. Helpers such as NewClick,
 * Cancel, lockForm, unlockForm and LoadSiteCombo instead push their name onto the framework
 * exception's call stack, or wrap other errors, and rethrow so the calling handler reports them.
 * The shared formMode, isDirty and isLoading fields drive the flow: edits set isDirty only when
 * not loading, and Cancel and NewClick consult SavePrompt before discarding dirty data. lockForm
 * and unlockForm raise lock and unlock events on MainSDIForm for patient-aware documents.
 */
using Janus.Windows.CalendarCombo;
using Solsalio.Integration.Forms.DrFirst.Classes;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.Remote.Shared;
using Tortara.Framework.Remote.Shared.Enumerators;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Address;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Shared.PatientProfile;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;

namespace Solsalio.Client;

public partial class PatientInformationRx : MethCenteredSDIChildDoc, ISolsalioForm
{
    /// <summary>
    /// Reads the identifying fields from the form and asks the patient service for matching
    /// records; any failure is rethrown as a TortaraException with this method pushed onto its
    /// call stack.
    /// </summary>
    private String checkPatientDuplicate()
    {
        // The method name is pushed onto the exception call stack in the catch blocks, so it has
        // to match the method for traces to read correctly.
        string METHOD_NAME = "checkPatientDuplicate";

        // The TortaraException catch comes first so an already wrapped error is not wrapped twice.
        // SqlException and any other exception are each wrapped once, with this method's name.
        try
        {
            int SSN;
            if (string.IsNullOrEmpty(txtSSN.Text))
            {
                // A blank SSN is sent as 0, so the lookup gets a number even when that field is
                // empty.
                SSN = 0;
            }
            else
            {
                // Dashes are stripped before parsing, so "123-45-6789" becomes 123456789; any
                // other non-digit character makes Convert.ToInt32 throw, and the catch below wraps
                // that as a TortaraException.
                SSN = Convert.ToInt32(txtSSN.Text.Replace("-", string.Empty));
            }
            // DateTime.Parse throws on an empty or unparseable date box, so a duplicate check with
            // no birth date ends in the general catch.
            DateTime BirthDate = DateTime.Parse(dteBirthDate.Text);
            string LastName = txtLastName.Text;
            string FirstName = txtFirstName.Text;
            // Convert.ToInt32 on a null SelectedValue returns 0, so an unselected gender is sent
            // as 0 rather than throwing.
            int GenderID = Convert.ToInt32(cboGender.SelectedValue);
            string otherID = txtOtherID.Text;
            string insID = txtInsuranceID.Text;
            // The service call runs on the thread pool and .Result blocks the calling thread until
            // it completes. Any failure arrives as an AggregateException, which the general catch
            // wraps.
            return System.Threading.Tasks.Task.Run(() => PatientInfoServiceWrapper.GetPatientDuplicates(SSN, BirthDate, LastName, FirstName, GenderID, insID, otherID)).Result;
        }
        catch (TortaraException ne)
        {
            ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
            throw ne;
        }
        catch (Microsoft.Data.SqlClient.SqlException se)
        {
            throw new TortaraException("", CLASS_NAME, METHOD_NAME, se);
        }
        catch (Exception e)
        {
            throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
        }
    }

    /// <summary>
    /// Whole years between dob and today. For someone born on 15 June and checked on 1 March 24
    /// calendar years later, the year difference is 24. The birthday that year is still ahead, so
    /// the result is 23.
    /// </summary>
    private static int getAge(DateTime dob)
    {
        int age = 0;
        age = DateTime.Now.Year - dob.Year;
        // AddYears moves a 29 February birth date to 28 February in non-leap years, so such a
        // birthday counts as reached on 28 February.
        if (DateTime.Now.Date < dob.Date.AddYears(age))
            age = age - 1;
        return age;
    }

    /// <summary>
    /// Only ever raises the dirty flag. Clearing it is left to Cancel and the save path, and
    /// changes made while isLoading is true are ignored.
    /// </summary>
    private void setIsDirty()
    {
        string METHOD_NAME = "setIsDirty";
        try
        {
            if (!this.isLoading)
            {
                this.isDirty = true;
            }
        }
        catch (TortaraException ne)
        {
            ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
            Error.Show(ne);
        }
        catch (Microsoft.Data.SqlClient.SqlException se)
        {
            Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, se));
        }
        catch (Exception e)
        {
            Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, e));
        }
    }

    /// <summary>
    /// Click handlers like this one are the top of the error chain: they show errors instead of
    /// rethrowing, so a failed save leaves the form open.
    /// </summary>
    private void btnSave_Click(object sender, EventArgs e)
    {
        string METHOD_NAME = "btnSave_Click()";
        try
        {
            SaveData();
        }
        catch (TortaraException ne)
        {
            ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
            Error.Show(ne);
        }
        catch (Microsoft.Data.SqlClient.SqlException se)
        {
            Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, se));
        }
        catch (Exception exc)
        {
            Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
        }
    }

    private void btnAddresses_Click(object sender, EventArgs e)
    {
        string METHOD_NAME = "btnAddresses_Click()";

        try
        {
            // Argument array handed to the address dialog, carrying PatientID and MainSDIForm with
            // the form's other arguments.
            object[] addressFormArgs = new object[5] { 0, 49, null, PatientID, MainSDIForm };
            // zip and street stay empty for patients that do not need sync; they are only compared
            // inside the matching block after the dialog.
            string zip = "";
            string street = "";

            //Check if patient is a DrFirst patient when closing the address form
            if (patientInfo.DrFirstPatient)
            {
                //Keep the original patient address zip code and street address so we can compare after closing the form
                Tortara.Framework.WebAPI.Shared.Address originalPatAddress = System.Threading.Tasks.Task.Run(() => AddressServiceWrapper.GetClientOrUserAddress(49, patientInfo.PatientID, 2)).Result;
                // The address is read before the dialog opens, so there is a baseline to tell
                // whether the user changed it.
                zip = originalPatAddress.Zip;
                street = originalPatAddress.Street_address1;
            }
            // ShowDialogDoc is modal, so the code below runs only after the address form closes.
            base.SdiParent.ShowDialogDoc("Tortara.Framework.Forms.BaseAddress", "Patient Addresses-" + MainSDIForm.CurrentPatientDisplayName, (int)Entities.PatientAddress, false, 0, 0, addressFormArgs);

            if (patientInfo.DrFirstPatient)
            {
                //Retain the new address (if address was updated) after returning from the address form and compare both zip and street to determine if changes where made to the address that require DrFirst update
                int ret = 0;
                // The address is read again with the same arguments as the baseline. Only Zip and
                // Street_address1 are compared, so edits to other address fields do not trigger a
                // resubmission.
                Tortara.Framework.WebAPI.Shared.Address patAddress = System.Threading.Tasks.Task.Run(() => AddressServiceWrapper.GetClientOrUserAddress(49, patientInfo.PatientID, 2)).Result;
                if (patAddress.Zip != zip || patAddress.Street_address1 != street)
                {
                    // The current user must be mapped to an external account before the patient is
                    // resubmitted. Otherwise the else branch only tells the user the address was
                    // saved without syncing.
                    if (CommonMethods.CheckDrFirstUserMapped(MainSDIForm.Server, ((App)MainSDIForm.appObject).UserID, 3, false))
                    {
                        // The sync manager is created lazily on first use and kept on MainSDIForm,
                        // so later submissions from any form reuse it.
                        if (MainSDIForm.drFirstMgr == null)
                        {
                            MainSDIForm.drFirstMgr = new Solsalio.Integration.DrFirstMgmt(MainSDIForm.Server, ((App)MainSDIForm.appObject).UserID, ((App)MainSDIForm.appObject).SiteName, ((App)MainSDIForm.appObject).MachineName, ((App)MainSDIForm.appObject).CodeTables, ((App)MainSDIForm.appObject).Preferences, null);
                        }
                        // SubmitPatient sends the in-memory patientInfo, not the address just read
                        // back. The return code picks the message: 0 reports success, 1 a
                        // connection problem, and any other value shows nothing.
                        ret = MainSDIForm.drFirstMgr.SubmitPatient(this.patientInfo);
                        
                        if (ret == 0)
                        {
                            System.Windows.Forms.MessageBox.Show("The patient address record for " + patientInfo.DisplayID + " has been saved. Also, this patient record has been successfully synchronized with DrFirst. ", "Patient Address Info Saved", System.Windows.Forms.MessageBoxButtons.OK);
                        }
                        else if (ret == 1)
                        {
                            System.Windows.Forms.MessageBox.Show("The patient record for " + patientInfo.DisplayID + " could not be synchronized with DrFirst. There was a problem connecting to the server.", "Patient Info Not Synced", System.Windows.Forms.MessageBoxButtons.OK);
                        }
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("The patient address record for " + patientInfo.DisplayID + " has been saved " + Environment.NewLine + " however we were unable to sync the profile with DrFirst because your user account " + Environment.NewLine + " does not have a DrFirst user id linked in Application Sync ", "Patient Address Info Saved");
                    }
                }
            }

        }
        catch (TortaraException ne)
        {
            ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
            Error.Show(ne);
        }
        catch (Microsoft.Data.SqlClient.SqlException se)
        {
            Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, se));
        }
        catch (Exception exc)
        {
            Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
        }
    }

    private void PatientInformationRx_Resize(object sender, EventArgs e)
    {
        string METHOD_NAME = "PatientInformationRx_Resize()";
        try
        {
            // Layout of the form and all four panels is suspended while they are resized, so they
            // lay out once. The finally block resumes them even if a resize throws.
            base.SuspendLayout();
            pnlPatientIDsLeft.SuspendLayout();
            pnlPatientIDsRight.SuspendLayout();
            pnlMainLeft.SuspendLayout();
            pnlMainRight.SuspendLayout();
            // Each panel width is its frame's current width times the panel's WidthFactor,
            // truncated to an int. A frame 801 pixels wide with factor 0.5 gives 400. Panel
            // heights are kept.
            pnlPatientIDsRight.Size = new Size((int)(fraPatientIDs.Size.Width * pnlPatientIDsRight.WidthFactor), pnlPatientIDsRight.Height);
            pnlPatientIDsLeft.Size = new Size((int)(fraPatientIDs.Size.Width * pnlPatientIDsLeft.WidthFactor), pnlPatientIDsLeft.Height);
            pnlMainRight.Size = new Size((int)(fraMainDemographics.Size.Width * pnlMainRight.WidthFactor), pnlMainRight.Height);
            pnlMainLeft.Size = new Size((int)(fraMainDemographics.Size.Width * pnlMainLeft.WidthFactor), pnlMainLeft.Height);
        }
        catch (TortaraException ne)
        {
            ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
            Error.Show(ne);
        }
        catch (Microsoft.Data.SqlClient.SqlException se)
        {
            Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, se));
        }
        catch (Exception exc)
        {
            Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
        }
        finally
        {
            // Layout is resumed in the reverse order of suspension, inner panels first and the
            // form last.
            pnlMainRight.ResumeLayout();
            pnlMainLeft.ResumeLayout();
            pnlPatientIDsRight.ResumeLayout();
            pnlPatientIDsLeft.ResumeLayout();
            base.ResumeLayout();
        }
    }

    private void btnNew_Click(object sender, EventArgs e)
    {
        string METHOD_NAME = "btnNew_Click()";
        try
        {
            // Passing true makes NewClick check isDirty and prompt before discarding unsaved
            // changes.
            NewClick(true, sender);
        }
        catch (TortaraException ne)
        {
            ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
            Error.Show(ne);
        }
        catch (Microsoft.Data.SqlClient.SqlException se)
        {
            Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, se));
        }
        catch (Exception exc)
        {
            Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
        }
    }

    /// <summary>
    /// Switches the form to a blank new patient. With useIsDirty false, or when nothing is dirty,
    /// it clears, unlocks and locks the document straight away. When dirty, it first asks
    /// SavePrompt.
    /// </summary>
    private void NewClick(bool useIsDirty, object sender)
    {
        string METHOD_NAME = "NewClick";
        try
        {
            if (useIsDirty)
            {
                if (!this.isDirty)
                {
                    ClearPatient();
                    LockControls(false);
                    // LockControls(false) runs first, so this preference can then turn the height
                    // and weight inputs back off.
                    if (((App)MainSDIForm.appObject).Preferences.GetBoolPreference("HeightWeightBMIDisabled"))
                    {
                        lblHeight.Enabled = false;
                        txtHeight.Enabled = false;
                        lblWeight.Enabled = false;
                        txtWeight.Enabled = false;
                    }

                    // Access to the guest-dose schedule button depends on the security permission
                    // checked here, re-evaluated on each new patient.
                    if (((App)MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission(SecurityModules.Client, 19))
                    {
                        btnGDSchedule.Enabled = true;
                    }
                    else
                    {
                        btnGDSchedule.Enabled = false;
                    }
                    // The document is locked before formMode becomes NewMode and NewPatient runs.
                    lockForm(sender);
                    this.formMode = FormModes.NewMode;
                    NewPatient();
                }
                else
                {
                    // The form is cleared only when SavePrompt returns true. Unlike the other
                    // branch, the height and weight preference is not applied here.
                    if (!SavePrompt())
                        return;
                    ClearPatient();
                    this.formMode = FormModes.NewMode;
                    NewPatient();
                    LockControls(false);
                    if (((App)MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission(SecurityModules.Client, 19))
                    {
                        btnGDSchedule.Enabled = true;
                    }
                    else
                    {
                        btnGDSchedule.Enabled = false;
                    }
                    LockDocEventArgs lockArgs = null;
                    if (IsPatientAware)
                    {
                        // Same lock as lockForm performs, done inline. Split('-')[0] keeps the
                        // display name's text before the first dash, so "ABC-123" becomes "ABC".
                        lockArgs = new LockDocEventArgs(MainSDIForm.CurrentPatientDisplayName.Split('-')[0], PatientID);
                        MainSDIForm.OnSystemLockDoc(sender, lockArgs);
                    }
                }
            }
            else
            {
                // Path used when the caller skips the dirty check. It unlocks, sets permissions
                // and locks like the clean branch, but does not apply the height and weight
                // preference.
                ClearPatient();
                LockControls(false);
                if (((App)MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission(SecurityModules.Client, 19))
                {
                    btnGDSchedule.Enabled = true;
                }
                else
                {
                    btnGDSchedule.Enabled = false;
                }
                lockForm(sender);
                this.formMode = FormModes.NewMode;
                NewPatient();
            }
        }
        catch (TortaraException ne)
        {
            ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
            throw ne;
        }
        catch (Microsoft.Data.SqlClient.SqlException se)
        {
            throw new TortaraException("", CLASS_NAME, METHOD_NAME, se);
        }
        catch (Exception exc)
        {
            throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
        }
    }

    private void btnSelectPhoto_Click(object sender, EventArgs e)
    {
        string METHOD_NAME = "btnSelectPhoto_Click()";
        try
        {
            // The filter limits the dialog to .JPG files, and the starting folder comes from the
            // PhotosLocation preference.
            this.dlgOpenFile.Filter = "Image Files(*.JPG)|*.JPG";
            this.dlgOpenFile.InitialDirectory = ((App)MainSDIForm.appObject).Preferences.GetPreference("PhotosLocation");
            if (this.dlgOpenFile.ShowDialog() == DialogResult.OK)
            {
                // Any file the Bitmap constructor cannot read as an image throws here and is shown
                // through the general catch. photoChanged tells the save path a new photo exists.
                Image image = new Bitmap(this.dlgOpenFile.FileName);
                this.picPatientPhoto.Image = image;
                this.photoChanged = true;
            }
            // Runs whether or not a file was chosen; setIsDirty itself only sets the flag when the
            // form is not loading.
            setIsDirty();
        }
        catch (TortaraException ne)
        {
            ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
            Error.Show(ne);
        }
        catch (Microsoft.Data.SqlClient.SqlException se)
        {
            Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, se));
        }
        catch (Exception exc)
        {
            Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
        }
    }

    private void cmdClinic_Click(object sender, EventArgs e)
    {
        string METHOD_NAME = "cmdClinic_Click";
        try
        {
            // The site editor is modal, so the combo is reloaded only after it closes, to pick up
            // added or edited sites.
            this.MainSDIForm.ShowDialogDoc("Solsalio.Client.ClinicInformation", "Add/Edit Sites", 55, false, 0, 0, (string[])null);
            // The negated guest checkbox matches chkGuestDoser_CheckedChanged: unchecked lists
            // home sites only, checked lists all clinics.
            LoadSiteCombo(!this.chkGuestDoser.Checked);
        }
        catch (TortaraException ne)
        {
            ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
            Error.Show(ne);
        }
        catch (Microsoft.Data.SqlClient.SqlException se)
        {
            Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, se));
        }
        catch (Exception exc)
        {
            Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
        }
    }

    private void btnClose_Click(object sender, EventArgs e)
    {
        string METHOD_NAME = "btnClose_Click";
        try
        {
            // bioCancelFlag is set before the mode switch, even when Cancel later keeps the form
            // in its current mode.
            this.bioCancelFlag = true;
            switch (this.formMode)
            {
                // Edit and new modes both go through Cancel, which may prompt and reverts the form
                // instead of closing it. Only view mode closes the document.
                case FormModes.EditMode:
                    Cancel();
                    break;
                case FormModes.NewMode:
                    Cancel();
                    break;
                case FormModes.ViewMode:
                    // Closing passes the form's Tag as a string. A null Tag throws here and is
                    // reported by the general catch.
                    this.Close(this.Tag.ToString());
                    break;
            }
        }
        catch (TortaraException ne)
        {
            ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
            Error.Show(ne);
        }
        catch (Microsoft.Data.SqlClient.SqlException se)
        {
            Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, se));
        }
        catch (Exception exc)
        {
            Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
        }
    }

    /// <summary>
    /// Returns SavePrompt's answer for edit and new mode and false for view mode. The form is
    /// reverted to view mode only when that answer is true.
    /// </summary>
    private bool Cancel()
    {
        string METHOD_NAME = "Cancel";
        try
        {
            bool cancelled = false;
            switch (this.formMode)
            {
                case FormModes.EditMode:
                    cancelled = SavePrompt();
                    if (cancelled)
                    {
                        // Controls are locked and the mode is set to view before SetButtonState,
                        // so the buttons reflect view mode.
                        LockControls(true);
                        this.formMode = FormModes.ViewMode;
                        SetButtonState();
                        resetLabelColor();
                        unlockForm();
                        // Fresh copies are made from the original snapshots, so the restored
                        // records and the snapshots stay separate objects and a later edit cannot
                        // change the snapshots.
                        patientInfo = new PatientInfo(originalPatientInfo);
                        patientAddress = new Tortara.Framework.WebAPI.Shared.Address(originalPatientAddress);
                        BindControls();
                        // isDirty is cleared after BindControls, so any flag set while rebinding
                        // the restored data is reset.
                        isDirty = false;
                    }
                    break;
                case FormModes.NewMode:
                    cancelled = SavePrompt();
                    if (cancelled)
                    {
                        LockControls(true);
                        // After a new patient is abandoned there is no record to edit, so Edit and
                        // More are disabled and the fields are emptied with clearControls.
                        btnClose.Text = "Close";
                        this.formMode = FormModes.ViewMode;
                        SetButtonState();
                        resetLabelColor();
                        unlockForm();
                        btnEdit.Enabled = false;
                        btnMore.Enabled = false;
                        clearControls();
                        isDirty = false;
                    }
                    break;
                case FormModes.ViewMode:
                    break;
            }
            return cancelled;
        }
        catch (TortaraException ne)
        {
            ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
            throw ne;
        }
        catch (Microsoft.Data.SqlClient.SqlException se)
        {
            throw new TortaraException("", CLASS_NAME, METHOD_NAME, se);
        }
        catch (Exception exc)
        {
            throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
        }
    }

    private void lockForm(object sender)
    {
        string METHOD_NAME = "lockForm";
        try
        {
            LockDocEventArgs lockArgs = null;
            // The lock event is raised only for patient-aware documents. Otherwise this method
            // does nothing.
            if (IsPatientAware)
            {
                lockArgs = new LockDocEventArgs(MainSDIForm.CurrentPatientDisplayName.Split('-')[0], PatientID);
                MainSDIForm.OnSystemLockDoc(sender, lockArgs);
            }
        }
        catch (TortaraException ne)
        {
            ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
            throw ne;
        }
        catch (Microsoft.Data.SqlClient.SqlException se)
        {
            throw new TortaraException("", CLASS_NAME, METHOD_NAME, se);
        }
        catch (Exception exc)
        {
            throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
        }
    }

    private void unlockForm()
    {
        string METHOD_NAME = "unlockForm";
        try
        {
            // Unlock is raised only when the document is locked. The key is taken from the active
            // document's title up to the first dash, not from the current patient display name
            // used when locking.
            if (this.IsLocked)
            {
                UnlockDocEventArgs args = new UnlockDocEventArgs(MainSDIForm.dwManager.ActiveDocument.Text.Split('-')[0]);
                MainSDIForm.OnUnlockDoc(this, args);
            }
        }
        catch (TortaraException ne)
        {
            ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
            throw ne;
        }
        catch (Microsoft.Data.SqlClient.SqlException se)
        {
            throw new TortaraException("", CLASS_NAME, METHOD_NAME, se);
        }
        catch (Exception exc)
        {
            throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
        }
    }

    private void chkGuestDoser_CheckedChanged(object sender, EventArgs e)
    {
        string METHOD_NAME = "chkGuestDoser_CheckedChanged";
        try
        {
            // Checked lists every clinic from the stored procedure; unchecked lists only the
            // user's home sites.
            if (this.chkGuestDoser.Checked)
            {
                LoadSiteCombo(false);
            }
            else
            {
                LoadSiteCombo(true);
            }
            // The combo is enabled after reloading, which overrides the disabling LoadSiteCombo
            // applies when the home-site list has one entry or fewer.
            this.cboHomeClinic.Enabled = true;
        }
        catch (TortaraException ne)
        {
            ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
            Error.Show(ne);
        }
        catch (Microsoft.Data.SqlClient.SqlException se)
        {
            Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, se));
        }
        catch (Exception exc)
        {
            Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
        }
    }

    private void LoadSiteCombo(bool home_sites_only)
    {
        string METHOD_NAME = "LoadSiteCombo";
        try
        {
            // Bindings, data source and member names are reset first, so the fill below starts
            // from an empty combo.
            this.cboHomeClinic.DataBindings.Clear();
            this.cboHomeClinic.DataSource = null;
            this.cboHomeClinic.DisplayMember = "";
            this.cboHomeClinic.ValueMember = "";
            if (home_sites_only)
            {
                ((App)MainSDIForm.appObject).SiteList.FillBoundCombo(this.cboHomeClinic, ((App)MainSDIForm.appObject).UserDefaultSiteID, ((App)MainSDIForm.appObject).SiteList.AllHomeSitesAfterSecurity);
                // SingleOrDefault throws if more than one active site has the default ID. If none
                // matches, UserActiveSites[0] is used, which throws when the list is empty; either
                // error reaches the caller wrapped.
                var target = ((App)MainSDIForm.appObject).SiteList.UserActiveSites.Where(s => s.ID == ((App)MainSDIForm.appObject).UserDefaultSiteID).SingleOrDefault();
                int id;
                if (target != null)
                    id = target.ID;
                else
                    id = ((App)MainSDIForm.appObject).SiteList.UserActiveSites[0].ID;
                // With one item or fewer there is nothing to choose, so the combo is disabled.
                if (this.cboHomeClinic.Items.Count <= 1)
                {
                    this.cboHomeClinic.Enabled = false;
                }
                else
                {
                    this.cboHomeClinic.Enabled = true;
                }
            }
            else
            {
                // All clinics come from the stored procedure, showing site_name and using id as
                // the value.
                CommonMethods.FillBoundCombo(this.cboHomeClinic, this.MainSDIForm.Server, "clinics_retrieve_for_combos_p", "site_name", "id");
            }
        }
        catch (TortaraException ne)
        {
            ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
            throw ne;
        }
        catch (Microsoft.Data.SqlClient.SqlException se)
        {
            throw new TortaraException("", CLASS_NAME, METHOD_NAME, se);
        }
        catch (Exception exc)
        {
            throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
        }
    }

    private void btnGDSchedule_Click(object sender, EventArgs e)
    {
        string METHOD_NAME = "btnGDSchedule_Click";
        try
        {
            // Opens the guest-dose schedule for the current patient's ID, so the schedule is tied
            // to patientInfo as currently loaded.
            MainSDIForm.ShowDialogDoc("Solsalio.Client.GuestDoseSchedule", "Guest Dose Schedule", 19, false, 0, 0, patientInfo.PatientID);
        }
        catch (TortaraException ne)
        {
            ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
            Error.Show(ne);
        }
        catch (Microsoft.Data.SqlClient.SqlException se)
        {
            Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, se));
        }
        catch (Exception exc)
        {
            Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
        }
    }

    private void txtDisplayID_TextChanged(object sender, EventArgs e)
    {
        string METHOD_NAME = "txtDisplayID_TextChanged";
        try
        {
            // setIsDirty checks isLoading again, so this outer check only skips the call during
            // loading.
            if (!this.isLoading)
            {
                setIsDirty();
            }

        }
        catch (TortaraException ne)
        {
            ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
            Error.Show(ne);
        }
        catch (Microsoft.Data.SqlClient.SqlException se)
        {
            Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, se));
        }
        catch (Exception exc)
        {
            Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
        }
    }

    private void cboGender_SelectedIndexChanged(object sender, EventArgs e)
    {
        string METHOD_NAME = "cboGender_SelectedIndexChanged";
        try
        {
            // Gender changes made while loading or refreshing are ignored, so binding saved data
            // does not reset the pregnancy flag.
            if (!isLoading && !isRefreshing)
            {
                // The pregnancy checkbox is enabled only for gender value 2 while in edit or new
                // mode. Any other value or mode clears Pregnant in both the model and the
                // checkbox, and disables it.
                if (Convert.ToInt32(this.cboGender.SelectedValue) == 2 && formMode == FormModes.EditMode || Convert.ToInt32(this.cboGender.SelectedValue) == 2 && formMode == FormModes.NewMode)
                {
                    chkPregnant.Enabled = true;
                }
                else
                {
                    patientInfo.Pregnant = false;
                    chkPregnant.Checked = false;
                    chkPregnant.Enabled = false;
                }
            }
        }
        catch (TortaraException ne)
        {
            ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
            Error.Show(ne);
        }
        catch (Microsoft.Data.SqlClient.SqlException se)
        {
            Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, se));
        }
        catch (Exception exc)
        {
            Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
        }
    }

    private void btnEdit_Click(object sender, EventArgs e)
    {
        string METHOD_NAME = "btnEdit_Click";
        try
        {
                // LockControls(false) runs before the height and weight preference, so that
                // preference can turn those inputs back off.
                LockControls(false);
                if (((App)MainSDIForm.appObject).Preferences.GetBoolPreference("HeightWeightBMIDisabled"))
                {
                    lblHeight.Enabled = false;
                    txtHeight.Enabled = false;
                    lblWeight.Enabled = false;
                    txtWeight.Enabled = false;
                }
                // The document is locked before the mode changes to edit. If locking throws, the
                // form stays in its previous mode.
                lockForm(sender);
                this.formMode = FormModes.EditMode;
                // SetButtonState runs after formMode is set, so the buttons match edit mode.
                SetButtonState();

        }
        catch (TortaraException ne)
        {
            ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
            Error.Show(ne);
        }
        catch (Microsoft.Data.SqlClient.SqlException se)
        {
            Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, se));
        }
        catch (Exception exc)
        {
            Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
        }
    }
}
