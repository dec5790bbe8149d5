/*
 * Handles part of the patient information form: resetting the entry controls, syncing a few field
 * edits into the shared patientInfo object, filling fields from imported PDF or CCD files,
 * activating a patient, prompting on close, printing an ID report and enrolling biometrics. The
 * methods share form state: patientInfo holds the patient being edited, isDirty marks unsaved
 * changes, isLoading suppresses change handling, and formMode selects the new-patient or edit
 * path. Button and control event handlers call private helpers. The helpers let errors propagate
 * as TortaraException with their class and method pushed on its call stack, and the handlers show
 * those errors with Error.Show. Remote calls run through Task.Run and block on Result, so the UI
 * thread waits for each stored procedure to finish.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Threading.Tasks;

using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Remote.Shared;
using Solsalio.Client;
using Microsoft.AspNetCore.Http;
using Solsalio.Integration;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.Controls;
using Tortara.Framework.WebAPI.Shared.PatientProfile;
using Tortara.Framework.WebAPI.Core.Shared;
using System.IO.Ports;
using System.Security.Cryptography;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.Report.Rendering;
using Solsalio.Common.Forms;
using Microsoft.Data.SqlClient;
using FormModes = Tortara.Framework.Remote.Shared.Enumerators.FormModes;
using App = Tortara.Framework.Common.Forms.App;
using CommonEnumerators = Tortara.Framework.WebAPI.Shared.CommonEnumerators;


namespace Solsalio.Client
{
    public partial class PatientInformationRx : MethCenteredSDIChildDoc, ISolsalioForm
    {

        #region Private Methods
        /// <summary>
        /// Resets every entry control to a blank patient. Text boxes are emptied, the home clinic
        /// goes to homeClinicId, and the lookup combos are resolved by CheckRequiredCombos. Active
        /// is checked while Pregnant and Guest Doser are cleared. Site group selections and the
        /// birth date are emptied, and the photo box shows MainSDIForm.CurrentPatientPhoto. Change
        /// handlers fired by these assignments follow their own isLoading checks.
        /// </summary>
        private void clearControls()
        {
            // Pushed onto the exception call stack, or passed to the wrapping TortaraException, so
            // a reported error names the method where it occurred.
            string METHOD_NAME = "clearControls";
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

                // The home clinic is set to the form's homeClinicId rather than cleared, so a
                // blank patient starts at that clinic.
                cboHomeClinic.SelectedValue = homeClinicId;
                // The lookup combos are not simply blanked. CheckRequiredCombos may pick a sole
                // required option or a preference default, and it writes those IDs into
                // patientInfo when one exists.
                CheckRequiredCombos();
                chkActive.Checked = true;
                chkPregnant.Checked = false;
                chkGuestDoser.Checked = false;
                // The site group list is cleared in three ways: its SelectedItems collection, the
                // ClearSelected call and its SelectedIndicesList string are each reset.
                chklstSiteGroups.SelectedItems.Clear();
                chklstSiteGroups.ClearSelected();
                chklstSiteGroups.SelectedIndicesList = "";
                // DBNull.Value leaves the birth date empty instead of holding a date. If the birth
                // date handler runs while isLoading is false, it stores DBNull's ToString result,
                // an empty string, in patientInfo.BirthDate and sets isDirty.
                dteBirthDate.BindableValue = DBNull.Value;
                // The photo is reset to whatever image MainSDIForm holds as the current patient
                // photo, not to null.
                picPatientPhoto.Image = MainSDIForm.CurrentPatientPhoto;
                txtCityPatientAddress.Text = string.Empty;
                txtContactNumberPatientAddress.Text = string.Empty;
                txtFirstLinePatientAddress.Text = string.Empty;
                txtSecondLinePatientAddress.Text = string.Empty;
                txtPostCodePatientAddress.Text = string.Empty;
                // The county combo is cleared by its selected text, then its index is set to -1 to
                // drop the selection, then its Text is emptied.
                cboCountyPatientAddress.SelectedText = "";
                cboCountyPatientAddress.SelectedIndex = -1;
                cboCountyPatientAddress.Text = "";
                txtEpisodeNo.Text = "";
            }
            catch (TortaraException tortaraException)
            {
                // Framework errors gain this method on their call stack and are rethrown.
                // SqlException and any other exception are wrapped in a new TortaraException
                // carrying the class and method name, so callers only ever see TortaraException
                // from here.
                tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw tortaraException;
            }
            catch (SqlException SqlException)
            {
                throw new TortaraException(Error.BuildErrorMessage(),
                                              CLASS_NAME,
                                              METHOD_NAME,
                                              SqlException);
            }
            catch (Exception Exception)
            {
                throw new TortaraException(Error.BuildErrorMessage(),
                                               CLASS_NAME,
                                               METHOD_NAME,
                                               Exception);
            }
        }
        /// <summary>
        /// Applies one rule to each lookup combo. With more than one item, the selection is cleared
        /// to index -1. With exactly one item on a Required combo, that item is selected and its
        /// value copied into the matching patientInfo field. With zero items, or one item on an
        /// optional combo, the combo is left untouched. Example: cboGender holding one item with
        /// Required true ends at index 0, and GenderID gets Convert.ToInt32 of that item's value.
        /// </summary>
        private void CheckRequiredCombos()
        {
            string METHOD_NAME = "CheckCombos";
            // Any failure, such as a SelectedValue that Convert.ToInt32 cannot turn into a number,
            // surfaces to the caller as TortaraException.
            try
            {
                //if they are required and only 1 item - select it.
                //if more than 1, select none, leaving none selected if not required.
                if (cboRace.Items.Count > 1)
                    cboRace.SelectedIndex = -1;
                else if (cboRace.Items.Count == 1 && cboRace.Required)
                {
                    // Selecting index 0 makes SelectedValue the single item's value, which is then
                    // converted for RaceID.
                    cboRace.SelectedIndex = 0;
                    // The null check lets this run while no patientInfo object is held. In that
                    // case only the control changes and no model field is written.
                    if (patientInfo != null)
                        patientInfo.RaceID = Convert.ToInt32(cboRace.SelectedValue);
                }

                // Marital status follows the same rule: several items clears the selection, and a
                // single required item is chosen and stored as MaritalStatusID.
                if (cboMaritalStatus.Items.Count > 1)
                    cboMaritalStatus.SelectedIndex = -1;
                else if (cboMaritalStatus.Items.Count == 1 && cboMaritalStatus.Required)
                {
                    cboMaritalStatus.SelectedIndex = 0;
                    if (patientInfo != null)
                        patientInfo.MaritalStatusID = Convert.ToInt32(cboMaritalStatus.SelectedValue);
                }

                // Counselor follows the same rule, storing CounselorID only when patientInfo
                // exists.
                if (cboCounselor.Items.Count > 1)
                    cboCounselor.SelectedIndex = -1;
                else if (cboCounselor.Items.Count == 1 && cboCounselor.Required)
                {
                    cboCounselor.SelectedIndex = 0;
                    if (patientInfo != null)
                        patientInfo.CounselorID = Convert.ToInt32(cboCounselor.SelectedValue);
                }

                // Modality follows the same rule, storing ModalityID only when patientInfo exists.
                if (cboModality.Items.Count > 1)
                    cboModality.SelectedIndex = -1;
                else if (cboModality.Items.Count == 1 && cboModality.Required)
                {
                    cboModality.SelectedIndex = 0;
                    if (patientInfo != null)
                        patientInfo.ModalityID = Convert.ToInt32(cboModality.SelectedValue);
                }

                // Employment status follows the same rule, storing EmploymentStatusID only when
                // patientInfo exists.
                if (cboEmploymentStatus.Items.Count > 1)
                    cboEmploymentStatus.SelectedIndex = -1;
                else if (cboEmploymentStatus.Items.Count == 1 && cboEmploymentStatus.Required)
                {
                    cboEmploymentStatus.SelectedIndex = 0;
                    if (patientInfo != null)
                        patientInfo.EmploymentStatusID = Convert.ToInt32(cboEmploymentStatus.SelectedValue);
                }

                //can't select a blank here, so we default it as is best for the system
                int defaultDrugScreenGroupID = ((App)MainSDIForm.appObject).Preferences.GetIntPreference("DefaultDrugScreenGroup");
                // Drug screen group breaks the pattern for several items. It takes the
                // DefaultDrugScreenGroup preference instead of clearing, and it falls back to no
                // selection only when that preference reads as zero.
                if (cboDrugScreenGroup.Items.Count > 1)
                {
                    // A zero from GetIntPreference is treated as no default configured, so the
                    // else branch clears the selection.
                    if (defaultDrugScreenGroupID != 0)
                    {
                        // The preferred group is chosen by value, not by index, and the resulting
                        // SelectedValue is copied into DrugScreenGroupID when patientInfo exists.
                        cboDrugScreenGroup.SelectedValue = defaultDrugScreenGroupID;
                        if (patientInfo != null)
                            patientInfo.DrugScreenGroupID = Convert.ToInt32(cboDrugScreenGroup.SelectedValue);
                    }
                    else
                        cboDrugScreenGroup.SelectedIndex = -1;
                }
                else if (cboDrugScreenGroup.Items.Count == 1 && cboDrugScreenGroup.Required)
                {
                    // With a single item on a required combo, the drug screen group is chosen
                    // regardless of the preference value.
                    cboDrugScreenGroup.SelectedIndex = 0;
                    if (patientInfo != null)
                        patientInfo.DrugScreenGroupID = Convert.ToInt32(cboDrugScreenGroup.SelectedValue);
                }

                // Driver's licence state follows the pattern, but its value is stored as a string
                // code.
                if (cboDLState.Items.Count > 1)
                    cboDLState.SelectedIndex = -1;
                else if (cboDLState.Items.Count == 1 && cboDLState.Required)
                {
                    // Unlike the other combos, the value is kept through ToString rather than
                    // converted to an int, so DLStateCode holds the item's value as text.
                    cboDLState.SelectedIndex = 0;
                    if (patientInfo != null)
                        patientInfo.DLStateCode = cboDLState.SelectedValue.ToString();
                }

                // Hair colour follows the same rule, storing HairColorID only when patientInfo
                // exists.
                if (cboHairColor.Items.Count > 1)
                    cboHairColor.SelectedIndex = -1;
                else if (cboHairColor.Items.Count == 1 && cboHairColor.Required)
                {
                    cboHairColor.SelectedIndex = 0;
                    if (patientInfo != null)
                        patientInfo.HairColorID = Convert.ToInt32(cboHairColor.SelectedValue);
                }

                // Eye colour follows the same rule, storing EyeColorID only when patientInfo
                // exists.
                if (cboEyeColor.Items.Count > 1)
                    cboEyeColor.SelectedIndex = -1;
                else if (cboEyeColor.Items.Count == 1 && cboEyeColor.Required)
                {
                    cboEyeColor.SelectedIndex = 0;
                    if (patientInfo != null)
                        patientInfo.EyeColorID = Convert.ToInt32(cboEyeColor.SelectedValue);
                }

                // Gender is handled last with the same rule, storing GenderID only when
                // patientInfo exists.
                if (cboGender.Items.Count > 1)
                    cboGender.SelectedIndex = -1;
                else if (cboGender.Items.Count == 1 && cboGender.Required)
                {
                    cboGender.SelectedIndex = 0;
                    if (patientInfo != null)
                        patientInfo.GenderID = Convert.ToInt32(cboGender.SelectedValue);
                }
            }

            catch (TortaraException dbException)
            {
                // The framework error gains this method name on its call stack before being
                // rethrown to clearControls or any other caller.
                dbException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw dbException;
            }
            catch (SqlException SqlException)
            {
                throw new TortaraException(Error.BuildErrorMessage(),
                                              CLASS_NAME,
                                              METHOD_NAME,
                                              SqlException);
            }
            catch (Exception Exception)
            {
                throw new TortaraException(Error.BuildErrorMessage(),
                                               CLASS_NAME,
                                               METHOD_NAME,
                                               Exception);
            }
        }
        #endregion

        #region Field Events
        /// <summary>
        /// Reacts to each change of the birth date control. Nothing happens while isLoading is
        /// true, so setting the date during a load neither marks the form dirty nor rewrites
        /// patientInfo.
        /// </summary>
        private void dteBirthDate_BindableValueChanged(object sender, EventArgs e)
        {
            string METHOD_NAME = "dteBirthDate_BindableValueChanged";
            try
            {
                if (!isLoading)
                {
                    // BirthDate is stored as the string form of BindableValue, not as a DateTime.
                    patientInfo.BirthDate = dteBirthDate.BindableValue.ToString();
                    isDirty = true;
                    // Age is recomputed by getAge from the control's Value, a DateTime, not from
                    // the BindableValue just stored.
                    txtAge.Text = getAge(dteBirthDate.Value).ToString();
                }
            }
            catch (TortaraException tortaraException)
            {
                // In event handlers, errors are shown to the user with Error.Show instead of
                // rethrown, so the event ends normally after the message.
                tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(tortaraException);
            }
            catch (SqlException SqlException)
            {
                Error.Show(new TortaraException(Error.BuildErrorMessage(),
                                              CLASS_NAME,
                                              METHOD_NAME,
                                              SqlException));
            }
            catch (Exception Exception)
            {
                Error.Show(new TortaraException(Error.BuildErrorMessage(),
                                               CLASS_NAME,
                                               METHOD_NAME,
                                               Exception));
            }

        }
        #endregion

        #region New Patient -  PDF loading
        /// <summary>
        /// Fills the controls inside pnlMain from the document stored under documentId, which
        /// PDFFileImport reaches through MainSDIForm.Server. This method has no catch blocks, so
        /// any exception reaches the caller unwrapped, and unlike LoadPdfData it records no file
        /// path.
        /// </summary>
        private void LoadLinkedDocumentData(int documentId)
        {
            var pdfImporter = new PDFFileImport(documentId, MainSDIForm.Server);
            pdfImporter.ImportToFields(pnlMain);
        }
        
        /// <summary>
        /// Fills the controls inside pnlMain from a CCD file on disk. It has no catch blocks, so
        /// import failures reach the caller unwrapped.
        /// </summary>
        private void LoadCcdData(string filePath)
        {
            var ccdImporter = new CCDFileImport(filePath);
            // kept as the PDF's path is, for the address screen the new patient goes on to
            _ccdFilePath = filePath;
            ccdImporter.ImportToFields(pnlMain);
        }

        /// <summary>
        /// Fills the controls inside pnlMain from a PDF file on disk and remembers its path in
        /// _pdfFilePath. Errors are wrapped or tagged as TortaraException for the caller.
        /// </summary>
        private void LoadPdfData(string filePath)
        {
            string METHOD_NAME = "LoadPdfData";

            try
            {
                var pdfImporter = new PDFFileImport(filePath);
                // The path is recorded before the import runs, so a later step can still find the
                // file if filling the fields fails part way.
                _pdfFilePath = filePath;
                pdfImporter.ImportToFields(pnlMain);
            }
            catch (TortaraException tortaraException)
            {
                tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw tortaraException;
            }
            catch (SqlException SqlException)
            {
                throw new TortaraException(Error.BuildErrorMessage(),
                                              CLASS_NAME,
                                              METHOD_NAME,
                                              SqlException);
            }
            catch (Exception Exception)
            {
                throw new TortaraException(Error.BuildErrorMessage(),
                                               CLASS_NAME,
                                               METHOD_NAME,
                                               Exception);
            }
        }
        #endregion

        #region Button Events
        #region Activation
        /// <summary>
        /// Activates the current patient through ActivatePatient and shows any error, so a failed
        /// activation leaves the form open with a message.
        /// </summary>
        private void btnActivate_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnActivate_Click";

            try
            {
                ActivatePatient();
            }
            catch (TortaraException tortaraException)
            {
                tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(tortaraException);
            }
            catch (SqlException SqlException)
            {
                Error.Show(new TortaraException(Error.BuildErrorMessage(),
                                              CLASS_NAME,
                                              METHOD_NAME,
                                              SqlException));
            }
            catch (Exception Exception)
            {
                Error.Show(new TortaraException(Error.BuildErrorMessage(),
                                               CLASS_NAME,
                                               METHOD_NAME,
                                               Exception));
            }
        }
        /// <summary>
        /// Calls the stored procedure common_client_profile_activate_p with the patient ID, true,
        /// patientInfo.ChangeCounter, the current user ID and 0. It then clears the form and
        /// reloads the same patient through MainSDIForm. The returned output parameter values are
        /// held in outputParams.
        /// </summary>
        private void ActivatePatient()
        {
            string METHOD_NAME = "ActivatePatient";
            try
            {
                // Task.Run followed by Result blocks the UI thread until the remote call finishes.
                // A failure inside the task arrives as an AggregateException, which the general
                // catch below wraps.
                var outputParams = Task.Run(() =>
                //run the thread passing it the task to call back
                //that is run first within the thread
                 RemoteDataAccessServiceWrapper.GetOutputParameterValues("common_client_profile_activate_p", new object[] {
                    PatientID,
                    true,
                    patientInfo.ChangeCounter,
                    ((App)(MainSDIForm.appObject)).UserID,
                    0})
                //when the thread is completed, continue by running the last method
                ).Result;
                // The ID is captured before ClearPatient, so it is still available when the
                // patient is set again afterwards.
                int patID = patientInfo.PatientID;
                ClearPatient();
                // The patient search combo is reloaded before SetPatient selects the patient again
                // by the saved ID.
                MainSDIForm.LoadPatientSearchCombo(false, true, false);
                MainSDIForm.SetPatient(patID);



            }
            catch (TortaraException tortaraException)
            {
                tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw tortaraException;
            }
            catch (SqlException SqlException)
            {
                throw new TortaraException(Error.BuildErrorMessage(),
                                                CLASS_NAME,
                                                METHOD_NAME,
                                                SqlException);
            }
            catch (Exception Exception)
            {
                throw new TortaraException(Error.BuildErrorMessage(),
                                                CLASS_NAME,
                                                METHOD_NAME,
                                                Exception);
            }
        }
        #endregion
        #endregion

        #region Override Methods
        /// <summary>
        /// Returns true to cancel closing the form. A prompt appears only when isDirty is set and
        /// formMode is NewMode or NewChangeModality. Unsaved edits in any other mode close without
        /// asking.
        /// </summary>
        public override bool CancelClosePrompt()
        {
            string METHOD_NAME = "CancelClosePrompt";

            try
            {
                if (isDirty)
                {
                    if (formMode == FormModes.NewChangeModality || formMode == FormModes.NewMode)
                    {
                        DialogResult saveDialogResults = MessageBox.Show("Changes have been made. Do you wish to save these changes?",
                                "Save Changes?", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                        // Cancel keeps the form open, and No discards the changes and lets it
                        // close.
                        if (saveDialogResults == DialogResult.Cancel)
                            return true;
                        else if (saveDialogResults == DialogResult.No)
                            return false;
                        else if (saveDialogResults == DialogResult.Yes)
                            return !SaveData();
                        // Any other dialog result lets the form close.
                        return false;
                    }
                }
                return false;
            }
            catch (TortaraException tortaraException)
            {
                tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw tortaraException;
            }
            catch (SqlException SqlException)
            {
                throw new TortaraException(Error.BuildErrorMessage(),
                                              CLASS_NAME,
                                              METHOD_NAME,
                                              SqlException);
            }
            catch (Exception Exception)
            {
                throw new TortaraException(Error.BuildErrorMessage(),
                                               CLASS_NAME,
                                               METHOD_NAME,
                                               Exception);
            }
        }
        #endregion

        #region CheckedChanged Event
        /// <summary>
        /// Copies the checkbox state straight into patientInfo.Pregnant, with no isLoading check.
        /// If patientInfo is null, the resulting exception is wrapped and shown instead of stopping
        /// the form.
        /// </summary>
        private void chkPregnant_CheckedChanged(object sender, EventArgs e)
        {
            string METHOD_NAME = "chkPregnant_CheckedChanged";
            try
            {
                patientInfo.Pregnant = chkPregnant.Checked;
            }
            catch (TortaraException tortaraException)
            {
                tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(tortaraException);
            }
            catch (SqlException SqlException)
            {
                Error.Show(new TortaraException(Error.BuildErrorMessage(),
                                              CLASS_NAME,
                                              METHOD_NAME,
                                              SqlException));
            }
            catch (Exception Exception)
            {
                Error.Show(new TortaraException(Error.BuildErrorMessage(),
                                               CLASS_NAME,
                                               METHOD_NAME,
                                               Exception));
            }
        }
        #endregion

        #region PrintID
        /// <summary>
        /// Prints the patient ID report through PrintReport and shows any error raised while
        /// printing.
        /// </summary>
        private void btnPrintID_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnPrintID_Click";

            try
            {
                PrintReport();
            }
            catch (TortaraException tortaraException)
            {
                tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(tortaraException);
            }
            catch (SqlException SqlException)
            {
                Error.Show(new TortaraException(Error.BuildErrorMessage(),
                                              CLASS_NAME,
                                              METHOD_NAME,
                                              SqlException));
            }
            catch (Exception Exception)
            {
                Error.Show(new TortaraException(Error.BuildErrorMessage(),
                                               CLASS_NAME,
                                               METHOD_NAME,
                                               Exception));
            }
        }
        /// <summary>
        /// Picks the report ID from preference 173 read as a boolean: true gives 177, false gives
        /// 178. It gathers the site's global report parameters, adds the current display ID and
        /// sends the report straight to the printer.
        /// </summary>
        private void PrintReport()
        {
            string METHOD_NAME = "PrintReport";

            try
            {
                int reportID = 0;
                // Convert.ToBoolean on the preference text throws if the text is not a boolean
                // literal, and that error is wrapped by the general catch below.
                if (Convert.ToBoolean(((App)MainSDIForm.appObject).Preferences.GetPreference(173)))
                    reportID = 177;
                else
                    reportID = 178;

                //override default behavior and go straight to printing
                List<ReportParameterInfo> ReportParams = ReportRenderingHelperMethods.GetGlobalReportParameters(MainSDIForm.Server, ((App)MainSDIForm.appObject).SiteID, reportID, "", null);
                // The interpolation inserts the constant 1, so the parameter is always named
                // dynamicParam1. Its position is one past the existing parameters: with three
                // global parameters it is placed at position 4.
                ReportParams.Add(new ReportParameterInfo($"dynamicParam{1}", MainSDIForm.CurrentDisplayID, ReportParams.Count + 1));


                // The using block disposes the selector once Print returns. The
                // UsePDFPrintForReports preference is passed as its flag, along with the report
                // ID, the value 5 and the parameter list.
                using (Tortara.Framework.Report.PrintReportSelector printReportSelector = new Tortara.Framework.Report.PrintReportSelector(
                                                                                            MainSDIForm,
                                                                                            ((App)MainSDIForm.appObject).Preferences.GetBoolPreference("UsePDFPrintForReports"),
                                                                                            reportID,
                                                                                            5, ReportParams))
                    printReportSelector.Print();



            }
            catch (TortaraException tortaraException)
            {
                tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw tortaraException;
            }
            catch (SqlException SqlException)
            {
                throw new TortaraException(Error.BuildErrorMessage(),
                                              CLASS_NAME,
                                              METHOD_NAME,
                                              SqlException);
            }
            catch (Exception Exception)
            {
                throw new TortaraException(Error.BuildErrorMessage(),
                                               CLASS_NAME,
                                               METHOD_NAME,
                                               Exception);
            }
        }
        #endregion

        #region BioEnroll - Biometrics
        /// <summary>
        /// Runs biometric enrollment with the form locked through lockForm, and shows any error
        /// after the form is unlocked.
        /// </summary>
        private void btnBioEnroll_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnBioEnroll_Click";

            try
            {
                // The form is locked while enrolling and unlocked even if BioEnrollPatient throws.
                lockForm(sender);
                try
                {
                    BioEnrollPatient();
                }
                finally
                {
                    // The finally block unlocks the form even when enrollment throws, so the
                    // screen never stays locked after an error.
                    unlockForm();
                }
            }
            catch (TortaraException tortaraException)
            {
                tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(tortaraException);
            }
            catch (SqlException SqlException)
            {
                Error.Show(new TortaraException(Error.BuildErrorMessage(),
                                              CLASS_NAME,
                                              METHOD_NAME,
                                              SqlException));
            }
            catch (Exception Exception)
            {
                Error.Show(new TortaraException(Error.BuildErrorMessage(),
                                               CLASS_NAME,
                                               METHOD_NAME,
                                               Exception));
            }
        }
        #region Launch Biometrics
        /// <summary>
        /// Enrollment proceeds only when client settings enable biometrics, the form is not
        /// loading, and the form's useBiometrics field is true. Otherwise the method returns
        /// without doing anything.
        /// </summary>
        private void BioEnrollPatient()
        {
            string METHOD_NAME = "BioEnrollPatient";
            try
            {
                bool UsesBiometrics = ClientSettings.UsesBiometrics;
                int BiometricTypeID = ClientSettings.BiometricTypeID;
                if (UsesBiometrics && !isLoading && useBiometrics)
                {
                    // Casting the stored int to the enum accepts any value. IDs with no named case
                    // fall to the default warning.
                    switch ((CommonEnumerators.BiometricTypes)BiometricTypeID)
                    {
                        // The BioAPI type performs no action here.
                        case CommonEnumerators.BiometricTypes.BioAPI:
                            break;
                        // BioSmart and BioSmartPC1300D share the same enrollment path through
                        // LaunchBiometrics.
                        case CommonEnumerators.BiometricTypes.BioSmart:
                            LaunchBiometrics();
                            break;
                        case CommonEnumerators.BiometricTypes.BioSmartPC1300D:
                            LaunchBiometrics();
                            break;
                        // HIDEomniKey uses the DigitalPersona enrollment dialog instead.
                        case CommonEnumerators.BiometricTypes.HIDEomniKey:
                            LaunchDigitalPersonaBiometrics();
                            break;
                        default:
                            MessageBox.Show("No Biometric type is selected in preferences. Please select a type close the screen and try again.", "Warning");
                            break;
                    }

                }

            }
            catch (TortaraException tortaraException)
            {
                tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw tortaraException;
            }
            catch (SqlException SqlException)
            {
                throw new TortaraException(Error.BuildErrorMessage(),
                                              CLASS_NAME,
                                              METHOD_NAME,
                                              SqlException);
            }
            catch (Exception Exception)
            {
                throw new TortaraException(Error.BuildErrorMessage(),
                                               CLASS_NAME,
                                               METHOD_NAME,
                                               Exception);
            }
        }
        /// <summary>
        /// Opens the DigitalPersona finger enrollment dialog for patientInfo.PatientID, passing 1
        /// as its third argument. It waits until the dialog closes.
        /// </summary>
        private void LaunchDigitalPersonaBiometrics()
        {
            string METHOD_NAME = "LaunchDigitalPersonaBiometrics";
            try
            {
                Tortara.Framework.Biometrics.DigitalPersonaFingerEnrollment Enrollment = new Tortara.Framework.Biometrics.DigitalPersonaFingerEnrollment(MainSDIForm.Server, patientInfo.PatientID, 1);
                Enrollment.ShowDialog();
                // Dispose is called explicitly because a WinForms form shown with ShowDialog is
                // not disposed when it closes.
                Enrollment.Dispose();
            }
            catch (TortaraException tortaraException)
            {
                tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw tortaraException;
            }
            catch (SqlException SqlException)
            {
                throw new TortaraException(Error.BuildErrorMessage(),
                                              CLASS_NAME,
                                              METHOD_NAME,
                                              SqlException);
            }
            catch (Exception Exception)
            {
                throw new TortaraException(Error.BuildErrorMessage(),
                                               CLASS_NAME,
                                               METHOD_NAME,
                                               Exception);
            }
        }
        /// <summary>
        /// Runs a biometric capture in BiometricProcessingForm and applies the result to the
        /// patient. A clean result stores the bio ID. ErrorCode 305 or 315 leads to choices about
        /// an existing patient record, depending on formMode. Any other error code changes nothing.
        /// </summary>
        private void LaunchBiometrics()
        {
            string METHOD_NAME = "LaunchBiometrics";
            try
            {
                // This section captures the user's fingerprint and saves the fingerprint class as a return value.
                BiometricProcessingForm myBioForm;
                CommonEnumerators.BiometricActionType ActType;
                // A patient who already has a non-empty BioID is verified against it. A null or
                // empty BioID runs an identify action instead.
                if (patientInfo.BioID != null && patientInfo.BioID != "")
                    ActType = CommonEnumerators.BiometricActionType.enuVerify;
                else
                    ActType = CommonEnumerators.BiometricActionType.enuIdentify;

                // Every setting for the capture form comes from application preferences. The
                // polling interval goes through Convert.ToInt32, so a non-numeric preference
                // throws, and the catch below wraps that error.
                myBioForm = new BiometricProcessingForm(ActType, ((App)MainSDIForm.appObject).Preferences.GetBoolPreference("BiometricFileIncludesMachineName"), ((App)MainSDIForm.appObject).Preferences.GetPreference("BiometricPollingFolder"), Convert.ToInt32(((App)MainSDIForm.appObject).Preferences.GetPreference("BiometricPollingInterval")), ((App)MainSDIForm.appObject).Preferences.GetPreference("BiometricServerMachineName"), ((App)MainSDIForm.appObject).Preferences.GetPreference("BiometricSpecFilePath"), ((App)MainSDIForm.appObject).Preferences.GetPreference("BiometricClientApplicationName"), patientInfo.BioID, ((App)MainSDIForm.appObject).Preferences.GetBoolPreference("AuditBiometricTransactions"), ((App)MainSDIForm.appObject).Preferences.GetPreference("BiometricAuditPath"));
                myBioForm.ShowDialog();

                // The bio ID is written to the database at once only when the patient already has
                // a nonzero ID. For a patient not yet saved, it stays in patientInfo and the dirty
                // flag marks the form for saving.
                if (myBioForm.bio_id != "-1" && myBioForm.ErrorCode == "") // No error, prints, and No PatientID already in system
                {
                    patientInfo.BioID = myBioForm.bio_id;
                    isDirty = true;
                    if (patientInfo.PatientID != 0) SaveBiometricIDForPatient(myBioForm.bio_id);
                }
                //enrollment error or already enrolled bio id
                else if (myBioForm.ErrorCode == "305" || myBioForm.ErrorCode == "315")
                {

                    // This fingerprint has already been used and there is a patient logged into the system.
                    Tortara.Framework.Forms.SelectOption newWin = new Tortara.Framework.Forms.SelectOption();
                    // Only NewMode and EditMode are handled, so in any other form mode these error
                    // codes leave the patient unchanged.
                    switch (formMode)
                    {
                        case FormModes.NewMode:
                            // A return of -1 is treated as no Solsalio patient holding this bio
                            // ID.
                            int pID = MainSDIForm.GetPatientIDFromBioID(myBioForm.bio_id);
                            if (pID != -1)
                            {
                                // With OK, option 1 abandons the new patient and loads the
                                // existing one, and option 2 keeps the ID for the new patient.
                                // Cancel abandons the new patient entirely. Any other dialog
                                // result changes nothing.
                                DialogResult result = newWin.Display("This Biometric ID is already enrolled", "This person has already been enrolled in the Biometric Database and has an existing record in Solsalio.  Would you like to:", "Load the existing patient record.", "Continue creating a new patient record.");
                                if (result == DialogResult.OK)
                                    switch (newWin.OptionSelection)
                                    {
                                        case 1:
                                            // The new-patient form is cancelled before the
                                            // existing patient is displayed.
                                            CancelNewOrEditFormBiometrics();
                                            MainSDIForm.DisplayLoadedPatient(pID);
                                            // BioID is assigned after DisplayLoadedPatient, so it
                                            // lands on whatever patientInfo holds once that call
                                            // returns.
                                            patientInfo.BioID = myBioForm.bio_id;
                                            break;
                                        case 2:
                                            // The bio ID is first cleared from the other patient,
                                            // so the new patient can take it over.
                                            clearBioIDForPatient(pID, false, true);
                                            patientInfo.BioID = myBioForm.bio_id;
                                            if (patientInfo.PatientID != 0) SaveBiometricIDForPatient(myBioForm.bio_id);
                                            break;
                                    }
                                else if (result == DialogResult.Cancel)
                                    Cancel();
                            }
                            else
                            {
                                // The fingerprint exists in the biometric database but no Solsalio
                                // patient matches it, so the current patient simply adopts the bio
                                // ID. The dirty flag is not set on this path.
                                patientInfo.BioID = myBioForm.bio_id;
                                MessageBox.Show("Biometric Information Already Enrolled in the Biometric Database.", "Success");
                            }
                            break;

                        case FormModes.EditMode:
                            // pID is the variable declared in the NewMode section, reused here
                            // because all sections of a C# switch share one scope.
                            pID = MainSDIForm.GetPatientIDFromBioID(myBioForm.bio_id);
                            if (pID != -1)
                            {
                                // The dialog's return value is not read here, so the branch taken
                                // follows only OptionSelection.
                                newWin.Display("This Biometric ID is already enrolled", "This person has already been enrolled in the Biometric Database and has an existing record in Solsalio.  Would you like to:", "Load the existing patient record.", "Associate Biometrics with the CURRENT Patient.");
                                switch (newWin.OptionSelection)
                                {
                                    case 1:
                                        // The form is unlocked before switching to the existing
                                        // patient's record.
                                        unlockForm();
                                        MainSDIForm.DisplayLoadedPatient(pID);
                                        patientInfo.BioID = myBioForm.bio_id;
                                        break;
                                    case 2://clear the existing patient from biometrics, and fill in with the current patient
                                        unlockForm();
                                        // The other patient loses the bio ID before the current
                                        // patient takes it, so the ID is not left on both records.
                                        clearBioIDForPatient(pID, false, false);
                                        patientInfo.BioID = myBioForm.bio_id;
                                        isDirty = true;
                                        if (patientInfo.PatientID != 0) SaveBiometricIDForPatient(myBioForm.bio_id);
                                        break;
                                }
                            }
                            else // Associate this fingerprint with this person.
                            {
                                // No Solsalio patient holds this bio ID, so it is attached to the
                                // current patient. It is saved at once only when the patient
                                // already has an ID.
                                patientInfo.BioID = myBioForm.bio_id;
                                isDirty = true;
                                if (patientInfo.PatientID != 0)
                                {
                                    SaveBiometricIDForPatient(myBioForm.bio_id);
                                    MessageBox.Show("Biometric Information Already Enrolled in the Biometric Database.", "Success");
                                }
                                //change the enroll button name
                                btnBioEnroll.Text = "ReEnroll Biometrics";
                            }
                            break;
                    }
                }
            }
            catch (TortaraException tortaraException)
            {
                tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw tortaraException;
            }
            catch (SqlException SqlException)
            {
                throw new TortaraException(Error.BuildErrorMessage(),
                                              CLASS_NAME,
                                              METHOD_NAME,
                                              SqlException);
            }
            catch (Exception Exception)
            {
                throw new TortaraException(Error.BuildErrorMessage(),
                                               CLASS_NAME,
                                               METHOD_NAME,
                                               Exception);
            }
        }

        /// <summary>
        /// Stores bio_id against patientInfo.PatientID through common_save_bio_id_for_client_p,
        /// blocking until the call finishes. The returned data is disposed at once by the empty
        /// using block. The patient search combo is then reloaded.
        /// </summary>
        private void SaveBiometricIDForPatient(string bio_id)
        {
            string METHOD_NAME = "SaveBiometricIDForPatient";
            try
            {
                using (var returnData = Task.Run(() =>
                        //run the thread passing it the task to call back
                        //that is run first within the thread - needed because this is an asynch call and we need to pause
                        //until the task is completed
                         RemoteDataAccessServiceWrapper.GetData("common_save_bio_id_for_client_p", false, new object[] { patientInfo.PatientID, bio_id})
                        //when the thread is completed, continue by running the last method
                        ).Result)
                { }


                // The reload runs only after the save has returned, because Result above waits for
                // the task to finish.
                MainSDIForm.LoadPatientSearchCombo(false, true, false);
            }
            catch (TortaraException tortaraException)
            {
                tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw tortaraException;
            }
            catch (SqlException SqlException)
            {
                // SQL errors and any other failure reach the caller as a TortaraException naming
                // this method.
                throw new TortaraException(Error.BuildErrorMessage(),
                                                  CLASS_NAME,
                                                  METHOD_NAME,
                                                  SqlException);
            }
            catch (Exception Exception)
            {
                throw new TortaraException(Error.BuildErrorMessage(),
                                                  CLASS_NAME,
                                                  METHOD_NAME,
                                                  Exception);
            }
        }
        #endregion

        #endregion
    }
}
