/*
 * Handles the biometric enrollment part of the patient information form, along with a few small
 * form handlers. The enroll button locks the form and checks the client settings, then opens
 * either a DigitalPersona enrollment dialog or a general BiometricProcessingForm that is
 * configured from the app's preferences. The general dialog's result decides what happens next. A
 * fresh bio ID is stored on patientInfo and saved at once for patients that already exist. A
 * duplicate print lets the user load the patient who already owns it, or move the ID to the
 * current patient. Every method shares the form's patientInfo, formMode and isDirty state. Helpers
 * add their name to a TortaraException's CallStack and rethrow it, while event handlers end the
 * chain with Error.Show.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using System.Windows.Forms;
using Tortara.Framework.Remote.Shared;
using Tortara.Framework.Controls;
using Tortara.Framework.Remote.Shared.Enumerators;
using Tortara.Identity.Client;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Shared.PatientProfile;
using Tortara.Framework.Remote.Client;

namespace Solsalio.Client
{
	public partial class PatientInformation : MethCenteredSDIChildDoc, ISolsalioForm
	{
        #region Overrides

        /// <summary>
        /// Returns true to stop the close and false to let it go ahead. Only unsaved changes in
        /// Edit or New mode trigger a prompt. For example, if the user answers Yes and SaveData
        /// returns true, the method returns false and the form closes. If SaveData returns false,
        /// it returns true and the form stays open so the user can fix the data.
        /// </summary>
        public override bool CancelClosePrompt()
        {
            const string METHOD_NAME = "CancelClosePrompt";

            try
            {
                if (this.isDirty)
                {
                    if (this.formMode == FormModes.Edit || this.formMode == FormModes.New)
                    {
                        // Cancel means the user wants to keep the form open, so it maps to
                        // returning true. No throws the changes away and lets the close proceed.
                        DialogResult promptResult = MessageBox.Show("Changes have been made. Do you wish to save these changes?","Save Changes?",MessageBoxButtons.YesNoCancel,MessageBoxIcon.Question);
                        if (promptResult == DialogResult.Cancel)
                            return true;
                        else if (promptResult == DialogResult.No)
                            return false;
                        else if (promptResult == DialogResult.Yes)
                        {
                            // The close is cancelled only when the save reports failure, so
                            // unsaved data is never dropped silently.
                            bool result = SaveData();
                            return !result;
                        }
                        else
                            return false;
                    }
                    else
                        return false;
                }
                else
                    return false;
            }
            catch (TortaraException ex)
            {
                // Adds this method to the exception's call stack and rethrows it, so the caller
                // sees the path the exception took.
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                // SQL and other exceptions are wrapped in TortaraException so that callers only
                // need to catch one exception type.
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        #endregion

        #region Private Event Handlers

        /// <summary>
        /// Copies the checkbox straight into patientInfo. The pregnancy flag is held in the model
        /// as soon as it is clicked, not read back when the form is saved.
        /// </summary>
        private void chkPregnant_CheckedChanged(object sender, EventArgs e)
        {
            const string METHOD_NAME = "chkPregnant_CheckedChanged";

            try
            {
                this.patientInfo.Pregnant = this.chkPregnant.Checked;
            }
            catch (TortaraException ex)
            {
                // This is an event handler with no caller above it to catch errors, so failures
                // are shown to the user instead of being rethrown.
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }

        }

        private void btnPrintID_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// The button's sender is passed to lockForm, and unlockForm runs in a finally block.
        /// Because of that, the form is unlocked even when enrollment throws, and the error is then
        /// shown by the catch blocks below.
        /// </summary>
        private void btnBioEnroll_Click(object sender, System.EventArgs e)
		{
            const string METHOD_NAME = "btnBioEnroll_Click";

			try
			{
                this.lockForm(sender);
                try
                {
                    this.BioEnrollPatient();
                }
                finally
                {
                    this.unlockForm();
                }
			}
			catch(TortaraException ex)
			{
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ex);			
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlEx)
			{
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx));
			}
			catch(Exception ex)
			{
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
			}
		}


        #endregion

        #region Biometrics

        /// <summary>
        /// Does nothing unless biometrics are on in ClientSettings, the form is not in the middle
        /// of loading, and the form's own useBiometrics flag is set. The isLoading check keeps
        /// enrollment from starting while controls are being filled.
        /// </summary>
        private void BioEnrollPatient()
		{
            const string METHOD_NAME = "BioEnrollPatient";

			try
			{
                bool UsesBiometrics = ClientSettings.UsesBiometrics;
                int BiometricTypeID = ClientSettings.BiometricTypeID;

                if (UsesBiometrics && !this.isLoading && this.useBiometrics)
				{
					// The integer setting is cast to the BiometricTypes enum. Any value without a
					// case falls to the default branch and shows a warning. CrossMatch and
					// GreenBit share the general LaunchBiometrics path, while DigitalPersona has
					// its own dialog.
					switch ((CommonEnumerators.BiometricTypes) BiometricTypeID)
					{
						// enuNitgen breaks without launching anything, so picking it ends the
						// method with no message.
						case CommonEnumerators.BiometricTypes.enuNitgen:
							break;
						case CommonEnumerators.BiometricTypes.CrossMatchSCanFingerPrint:
							this.LaunchBiometrics();
							break;
                        case CommonEnumerators.BiometricTypes.GreenBit:
                            this.LaunchBiometrics();
                            break;
                        case CommonEnumerators.BiometricTypes.enuDigitalPersona:
                            this.LaunchDigitalPersonaBiometrics();
                            break;
                        default:
                            MessageBox.Show("No Biometric type is selected in preferences. Please select a type close the screen and try again.", "Warning");
							break;
					}
				}
			}
			catch(TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw(ex);
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				throw(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx));
			}
			catch(Exception ex)
			{
				throw(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
			}

		}

        private void LaunchDigitalPersonaBiometrics()
        {
            const string METHOD_NAME = "LaunchDigitalPersonaBiometrics";

            try
            {
                // Passes the server, the current PatientID and a literal 1 to the enrollment
                // dialog. The dialog is constructed before the patient is saved, so a new patient
                // passes whatever PatientID it holds at that moment.
                Tortara.Framework.Biometrics.DigitalPersonaFingerEnrollment dFingerPrintEnrollment = new Tortara.Framework.Biometrics.DigitalPersonaFingerEnrollment(MainSDIForm.Server, this.patientInfo.PatientID, 1);
                
                // ShowDialog blocks until the enrollment dialog closes. A form shown modally is
                // not disposed when it closes, so it is disposed explicitly afterwards.
                dFingerPrintEnrollment.ShowDialog();
                dFingerPrintEnrollment.Dispose();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw (ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw (new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                throw (new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }
        
        /// <summary>
        /// Runs the general enrollment dialog and reconciles its result with the patient record.
        /// There are three outcomes. A clean new bio ID is stored. Error code 305 or 315 means the
        /// print is already enrolled and needs a user decision. Any other error code changes
        /// nothing.
        /// </summary>
        private void LaunchBiometrics()
		{
            const string METHOD_NAME = "LaunchBiometrics";

			try
			{
                BiometricProcessingForm fpEnroll;
                CommonEnumerators.BiometricActionType actionType; 
                
                // A patient who already has a non-empty BioID is re-enrolled. A patient whose
                // BioID is null or empty is enrolled fresh.
                if (this.patientInfo.BioID != null && this.patientInfo.BioID != "")
					actionType = CommonEnumerators.BiometricActionType.enuReEnroll;				
				else
					actionType = CommonEnumerators.BiometricActionType.enuEnroll;
                
                // Every preference is read from the App object's Preferences at call time.
                // Convert.ToInt32 returns 0 for a null polling interval and throws a
                // FormatException for text that is not numeric, which the catch blocks below wrap.
                fpEnroll = new BiometricProcessingForm
                    (actionType,
                     ((App)MainSDIForm.appObject).Preferences.GetBoolPreference("BiometricFileIncludesMachineName"),
                     ((App)MainSDIForm.appObject).Preferences.GetPreference("BiometricPollingFolder"),
                     Convert.ToInt32(((App)MainSDIForm.appObject).Preferences.GetPreference("BiometricPollingInterval")),
                     ((App)MainSDIForm.appObject).Preferences.GetPreference("BiometricServerMachineName"),
                     ((App)MainSDIForm.appObject).Preferences.GetPreference("BiometricSpecFilePath"),
                     ((App)MainSDIForm.appObject).Preferences.GetPreference("BiometricClientApplicationName"),
                     this.patientInfo.BioID,
                     ((App)MainSDIForm.appObject).Preferences.GetBoolPreference("AuditBiometricTransactions"),
                     ((App)MainSDIForm.appObject).Preferences.GetPreference("BiometricAuditPath"));                

				// The code below reads bio_id and ErrorCode only after the modal dialog has
				// closed.
				fpEnroll.ShowDialog();
                {

                    // Success needs both a bio_id other than "-1" and an empty ErrorCode. A null
                    // ErrorCode fails this test and then fails the 305/315 test too, so nothing
                    // changes.
                    if(fpEnroll.bio_id != "-1" && fpEnroll.ErrorCode == "")
                    { 
                        //Everything went well.
                        this.patientInfo.BioID = fpEnroll.bio_id;
                        // Marking the form dirty makes CancelClosePrompt ask about saving if the
                        // user closes the form in Edit or New mode.
                        this.isDirty = true;

                       
                        
                        // The bio ID is saved right away only when the patient has a non-zero
                        // PatientID. A new patient's ID stays on patientInfo until the normal
                        // save.
                        if (this.patientInfo.PatientID != 0)
                        {
                            //** New Patients (With an ID of 0 will hit the create/save/load code with the biometric information as soon as the search is completed.
                            this.SaveBiometricIDForPatient(fpEnroll.bio_id);
                        }
                    }
                    else if (fpEnroll.ErrorCode == "305" || fpEnroll.ErrorCode == "315")
                    {
                        //The finger is already in the database.
                        int result;
                        // SelectOption offers the user two choices. OptionSelection then holds 1
                        // or 2 for the choice made, and any other value is ignored by the switches
                        // below.
                        SelectOption selectOption = new SelectOption();

                        // Only the New and View modes handle a duplicate print. In any other mode
                        // the error is ignored.
                        switch (this.formMode)
                        {
                            case FormModes.New:
                                #region New Patient
                                // GetPatientIDFromBioID returns -1 when no patient record owns the
                                // bio ID. Any other value is the ID of the existing owner.
                                result = MainSDIForm.GetPatientIDFromBioID(fpEnroll.bio_id);
                                if (result != -1)
                                {
                                    // This dialog's result is checked: OK acts on the chosen
                                    // option, and Cancel abandons the new patient through
                                    // this.Cancel().
                                    DialogResult selectOptionResult = selectOption.Display("This Biometric ID is already enrolled", "This person has already been enrolled in the Biometric Database and has an existing record in Solsalio.  Would you like to:", "Load the existing patient record.", "Continue creating a new patient record.");
                                    if(selectOptionResult == DialogResult.OK)
                                    { 
                                        switch (selectOption.OptionSelection)
                                        {
                                            // Option 1 first puts this form back to its state
                                            // before editing, then opens the existing owner's
                                            // record. The order matters because otherwise the
                                            // partly entered new patient would stay in New mode
                                            // alongside the loaded record.
                                            case 1:
                                                {
                                                    //Match the print up and let them load the patient. The edit frame will close, and the file will be loaded.
                                                    this.CancelNewOrEditFormBiometrics();
                                                    MainSDIForm.DisplayLoadedPatient(result);
                                                    this.patientInfo.BioID = fpEnroll.bio_id;
                                                }
                                                break;
                                            // Option 2 clears the bio ID from the previous owner.
                                            // It passes no prompt and asks for the main form
                                            // refresh, then gives the ID to the new patient, who
                                            // has not been saved yet.
                                            case 2:
                                                {
                                                    //Match the print up and the overwrite the previous owner of the BioID with the CURRENT patients information.
                                                    this.clearBioIDForPatient(result, false, true);                                                    
                                                    this.patientInfo.BioID = fpEnroll.bio_id;
                                                }
                                                break;
                                            default:
                                                break;
                                        }
                                    }
                                    else if (selectOptionResult == DialogResult.Cancel)
                                    {
                                        this.Cancel();
                                    }
                                }
                                else
                                {
                                    //No records match up this print. Use It.
                                    this.patientInfo.BioID = fpEnroll.bio_id;
                                    
                                    // This runs when the print is enrolled on the biometric side
                                    // but no patient owns it. The ID is taken without asking, and
                                    // the form is not marked dirty here.
                                    MessageBox.Show("Biometric Information Already Enrolled in the Biometric Database.", "Success");
                                }
                                #endregion //New Patient
                                break;
                            // The FormModes.View case handles an existing patient. Unlike the New
                            // case, this dialog's DialogResult is not checked, and the action
                            // depends only on OptionSelection.
                            case FormModes.View:
                                #region Edit Existing Patient
                                result = MainSDIForm.GetPatientIDFromBioID(fpEnroll.bio_id);
                                if (result != -1)
                                {
                                    DialogResult selectOptionResult = selectOption.Display("This Biometric ID is already enrolled", "This person has already been enrolled in the Biometric Database and has an existing record in Solsalio.  Would you like to:", "Load the existing patient record.", "Associate Biometrics with the CURRENT Patient.");
                                    switch (selectOption.OptionSelection)
                                    {
                                        case 1:
                                            {
                                                //Match the print up and let them load the patient. The edit frame will close, and the file will be loaded.
                                                this.unlockForm();

                                                // The form is unlocked first so the existing owner's
                                                // record can be displayed while this form stays in
                                                // View mode.
                                                MainSDIForm.DisplayLoadedPatient(result);
                                                this.patientInfo.BioID = fpEnroll.bio_id;
                                            }
                                            break;
                                        case 2:
                                            {
                                                //Match the print up and the overwrite the previous owner of the BioID with the CURRENT patients information.
                                            
                                                this.unlockForm();
                                            
                                                // Clears the previous owner's bio ID without a
                                                // prompt and without the main form refresh.
                                                // SaveBiometricIDForPatient then does that refresh
                                                // itself when the current patient has a non-zero
                                                // PatientID.
                                                this.clearBioIDForPatient(result, false, false);
                                                this.patientInfo.BioID = fpEnroll.bio_id;
                                                this.isDirty = true;

                                                if (this.patientInfo.PatientID != 0)
                                                    this.SaveBiometricIDForPatient(fpEnroll.bio_id);
                                                
                                            }
                                            break;
                                        default:
                                            break;
                                    }
                                }
                                else
                                {
                                    //No records match up this print. Use It.
                                    this.patientInfo.BioID = fpEnroll.bio_id;
                                    // The ID is claimed for the current patient and saved straight
                                    // away when the patient exists. The button caption changes to
                                    // ReEnroll because the patient now has a BioID, which matches
                                    // the action type chosen at the top of this method.
                                    this.isDirty = true;

                                    if (this.patientInfo.PatientID != 0)
                                    {
                                        this.SaveBiometricIDForPatient(fpEnroll.bio_id);
                                        MessageBox.Show("Biometric Information Already Enrolled in the Biometric Database.", "Success");
                                    }

                                    this.btnBioEnroll.Text = "ReEnroll Biometrics";
                                }
                                #endregion //Existing Patient
                                break;
                            default:
                                break;
                        }

                    }
				}
			}
			catch(TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw(ex);			
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				throw(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx));
			}
			catch(Exception ex)
			{
				throw(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
			}
		}

		/// <summary>
		/// Associates bio_id with the current PatientID through the common_save_bio_id_for_client_p
		/// procedure, then calls LoadPatientSearchCombo on the main form with (false, true, false).
		/// Callers make sure PatientID is non-zero first.
		/// </summary>
		private void SaveBiometricIDForPatient(string bio_id)
        {
            const string METHOD_NAME = "SaveBiometricIDForPatient";

            try
            {
                // The remote call is started inside Task.Run, and the overload that takes a
                // Task-returning lambda unwraps the inner task. Blocking on Result therefore waits
                // on a thread-pool task, not on a continuation that needs the UI thread.
                Task<DataSet> action = System.Threading.Tasks.Task.Run(() =>
                {
                    Task<DataSet> ds = Tortara.Framework.WebAPI.Client.ServiceWrappers.RemoteDataAccessServiceWrapper.GetData
                                ("common_save_bio_id_for_client_p",
                                 false,
                                 new object[]
                                    {
                                    this.patientInfo.PatientID,
                                    bio_id
                                    });
                    return ds;
                });
                // Result blocks the UI until the save finishes. A failure arrives as an
                // AggregateException, which the general Exception branch wraps. The returned
                // DataSet is not read.
                DataSet dsReturnData = action.Result;
                
                MainSDIForm.LoadPatientSearchCombo(false, true, false);
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                throw(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Removes the biometric link from patientID through
        /// common_clear_biometric_id_for_client_p. With prompt set, the user can confirm or back
        /// out, and backing out returns before anything changes. The refreshAndClearMainForm flag
        /// decides whether the main form's patient search combo is reloaded.
        /// </summary>
        private void clearBioIDForPatient(int patientID, bool prompt, bool refreshAndClearMainForm)
        {
            const string METHOD_NAME = "clearBioIDForPatient";

            try
            {
                if (prompt)
                {
                    if (MessageBox.Show("Are you sure you wish to clear this patients biometric enrollment?", "Clear Biometrics", MessageBoxButtons.OKCancel) != DialogResult.OK)
                        return;
                }
                Task<DataSet> action = System.Threading.Tasks.Task.Run(() =>
                {
                    Task<DataSet> ds = Tortara.Framework.WebAPI.Client.ServiceWrappers.RemoteDataAccessServiceWrapper.GetData
                                ("common_clear_biometric_id_for_client_p",
                                 false,
                                 new object[]
                                    {
                                    patientID
                                    });
                    return ds;
                });
                // Waits for the clear to finish before updating the buttons, so the UI never shows
                // the cleared state while the call might still fail.
                DataSet dsReturnData = action.Result;

                // The buttons are reset on this form even when patientID belongs to a different
                // patient, as in the duplicate-print paths.
                this.btnBioEnroll.Text = "Enroll Biometrics";
                this.btnClearBiometrics.Visible = false;

                if (refreshAndClearMainForm)
                {
                    MainSDIForm.LoadPatientSearchCombo(false, true, false);
                }                
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw (ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw (new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                throw (new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// This procedure is used when the fingerprint is recognized as an existing patient. 
        /// The form's edit need to be cancelled and the form needs to be reset to the previous
        /// state prior to the beginning of editing.
        /// </summary>
        private void CancelNewOrEditFormBiometrics()
        {
            const string METHOD_NAME = "CancelNewOrEditFormBiometrics";

            try
            {
                // New mode has no earlier data to restore, so the controls are cleared and Edit is
                // disabled. Edit mode rebuilds patientInfo from originalPatientInfo and rebinds
                // the controls. Both branches lock the controls, switch to View and clear isDirty,
                // so the later close raises no save prompt.
                switch (this.formMode)
                {
                    case FormModes.New:
                        this.LockControls(true);
                        this.btnClose.Text = "Close";
                        this.formMode = FormModes.View;
                        SetButtonState();
                        resetLabelColor();
                        this.unlockForm();
                        this.btnEdit.Enabled = false;
                        this.clearControls();
                        this.isDirty = false;

                        break;
                    case FormModes.Edit:
                        this.LockControls(true);
                        this.formMode = FormModes.View;
                        SetButtonState();
                        resetLabelColor();
                        this.unlockForm();

                        // A new PatientInfo is built from the original rather than reusing it,
                        // which leaves originalPatientInfo untouched for any later cancel.
                        this.patientInfo = new PatientInfo(this.originalPatientInfo);
                        BindControls();
                        this.isDirty = false;
                        break;
                }

                // bioCancelFlag is reset in every mode, including modes with no case here, where
                // this is the only change.
                this.bioCancelFlag = false;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw (ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw (new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                throw (new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }
        
        /// <summary>
        /// The clear runs only for a saved patient, one with a non-zero PatientID. It asks the user
        /// to confirm first and refreshes the main form's combo afterwards.
        /// </summary>
        private void btnClearBiometrics_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "btnClearBiometrics_Click";

            try
            {
                if(this.patientInfo.PatientID != 0)
                {
                    this.clearBioIDForPatient(this.patientInfo.PatientID, true, true);
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }


        #endregion

        private void btnUpdatePIN_Click(object sender, EventArgs e)
		{
            const string METHOD_NAME = "btnUpdatePIN_Click";

			try
			{
				// Opens the PIN entry dialog modally for the current patient on the main form's
				// server. The third argument is a literal true.
				PinEntryForm form = new PinEntryForm(this.PatientID, MainSDIForm.Server, true);
				form.ShowDialog();
			}
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
		}        

        /// <summary>
        /// Lets letters and control characters reach the middle initial box. For example, 'a' and
        /// Backspace get through, while '3' and '-' are marked handled and never appear.
        /// </summary>
        private void txtMiddleInitial_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsLetter(e.KeyChar) && !Char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }
        }


        #region "SystmOne"

        private void btnSystmOne_Click(object sender, System.EventArgs e)
        {
        }



        #endregion

        private enum mode
        {
            photoUpdateMode = 0,
            photoNewMode = 1
        }

    }
}
