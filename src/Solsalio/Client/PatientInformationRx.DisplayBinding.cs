/*
 * Loads one patient's profile and address from the web services, binds them to the screen's
 * controls, and keeps the screen's buttons and flags in step with that record. Both Display
 * overloads and RefreshScreen set PatientID, call RetrieveData to fill the patientInfo and
 * patientAddress fields, take originalPatientInfo and originalPatientAddress from them, then call
 * BindControls, which removes all bindings before re-adding them and goes on to BindPatientAddress
 * and checkPregnant. A PatientID of 0 means an empty record: Display calls NewPatient, and
 * RetrieveData builds a cleared address instead of fetching one. The shared flags isLoading,
 * isRefreshing and isDirty are set around these steps, and each method's try block wraps failures
 * into TortaraException with its own name on the call stack. The lite helpers relax required
 * flags, default some combos to "Unknown" and move a few controls.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Threading.Tasks;

using Tortara.Framework.Controls;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Scanning;
using Tortara.Framework.WebAPI.Shared.PatientProfile;
using Tortara.Framework.Remote.Shared.Enumerators;
using Tortara.Framework.Remote.Shared;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Address;
using Tortara.Framework.Report;

//Added to support new components
using Janus.Windows.Schedule;
using Janus.Windows.CalendarCombo;
using PureComponents.NicePanel;
using Janus.Windows.GridEX;
using Tortara.Framework.Forms;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;

namespace Solsalio.Client
{
    /// <summary>
    /// Session Administration / Patient Information
    /// </summary>
    public partial class PatientInformationRx : MethCenteredSDIChildDoc, ISolsalioForm 
    {
        #region Event Handlers
        /// <summary>
        /// Event Handler for when the screen is refreshed
        /// Bind the patient data to the text boxes, clear and rebind the patinet address
        /// </summary>
        public override void RefreshScreen()
        {
            // The name is pushed onto a TortaraException's call stack, or passed in when wrapping
            // any other failure, so the error trail shows which method of CLASS_NAME failed.
            string strMethodName = "RefreshScreen()" ;

            try
            {
                // The finally block restores the cursor, but isRefreshing and bioCancelFlag are
                // only reset when the whole try body completes.
                this.Cursor = Cursors.WaitCursor;
                isRefreshing = true;

                // should not call display at the time of locked     
                if (!IsLocked)
                {           
                    // need to refresh the screen
                    if (NeedsPatientRefresh)
                    {
                        // A nonzero current patient on the main form is loaded in Load mode; 0
                        // means no patient is selected, so the screen is reset to an empty record
                        // instead.
                        if (MainSDIForm.CurrentPatientID !=0)
                        {
                            // PatientID must be set before RetrieveData, which reads it to choose
                            // the patient to fetch.
                            PatientID = MainSDIForm.CurrentPatientID;
                            // Load is one of the two modes for which BindControls loads the
                            // patient's photo instead of the placeholder image.
                            formMode = FormModes.Load;
                            // isDirty is cleared before retrieval and again in the finally block,
                            // after binding has run.
                            isDirty= false;
                            
                            // retrieve the patient related information
                            patientInfo = RetrieveData();
                            
                            // These are taken after RetrieveData because it replaces both
                            // patientInfo and patientAddress; taken earlier they would hold the
                            // previous patient's objects.
                            originalPatientInfo = new PatientInfo(patientInfo);
                            originalPatientAddress = new Tortara.Framework.WebAPI.Shared.Address(patientAddress);                            
                                
                            SetButtonState();
                            LockControls(true);
                        }
                        else
                        {
                            PatientID = 0;
                            LockControls(true); 
                            // With PatientID 0, RetrieveData asks the service for patient 0 and,
                            // when that comes back with PatientID 0, builds a cleared address
                            // rather than looking one up.
                            patientInfo = RetrieveData();
                            // The site-group list is cleared here and set again by BindControls
                            // from ClinicGroupSelection.
                            chklstSiteGroups.SelectedIndicesList = "";
                            originalPatientInfo = new PatientInfo(patientInfo);
                            originalPatientAddress = new Tortara.Framework.WebAPI.Shared.Address(patientAddress);
                                
                            SetButtonState();
                        }			
						
                        // Binding, the pregnancy check, the base refresh and the label reset run
                        // for both branches, once patientInfo and patientAddress hold the objects
                        // the controls must bind to.
                        BindControls();
                        checkPregnant();
                        base.RefreshScreen();

                        //for both new and edit, change the label color into black
                        resetLabelColor();
                    } 

                    //need to check the inactive
                    CheckInactive();
                }
                
                // Reached whether or not the screen was locked or reloaded, so both flags are
                // cleared on any refresh that does not throw.
                bioCancelFlag=false;
                isRefreshing = false;
            }
            catch(TortaraException netEx)
            {
                // A TortaraException already carries the framework's error data, so only this
                // method is added to its call stack before rethrowing; SQL errors are wrapped with
                // an empty message and anything else with the session load message.
                netEx.CallStack.Push(CLASS_NAME, strMethodName);
                throw netEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, strMethodName, sqlEx);
            }
            catch( Exception ex)
            {
                throw new TortaraException(Tortara.Framework.Remote.Shared.UIErrorMessages.SESSION_LOAD_ERROR_MSG, CLASS_NAME, strMethodName, ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
                // Clearing isDirty in finally means a refresh never leaves pending changes
                // flagged, even after an exception.
                isDirty = false;
            }
        }

        /// <summary>
        /// Sets the pregnancy checkbox straight from patientInfo.Pregnant; BindControls calls it
        /// after binding that checkbox, and RefreshScreen calls it once more after BindControls.
        /// </summary>
        private void checkPregnant()
        {
            string strMethodName = "checkPregnant";

            try
            {
                /**
                 * Check the patient, see if they are pregnant
                 **/
                if (patientInfo.Pregnant)
                    chkPregnant.Checked = true;
                else
                    chkPregnant.Checked = false;
            }
            catch(TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, strMethodName);
                throw netEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, strMethodName, sqlEx);
            }
            catch(Exception ex)
            {
                throw new TortaraException(Tortara.Framework.Remote.Shared.UIErrorMessages.SESSION_LOAD_ERROR_MSG, CLASS_NAME, strMethodName, ex);
            }
        }

        /// <summary>
        /// Sets a fixed group of field labels back to black; RefreshScreen calls it after every
        /// patient reload, for an existing patient or an empty record alike.
        /// </summary>
        private void resetLabelColor()
        {
            string strMethodName = "resetLabelColor";

            try
            {
                /**
                 * mkae sure the font is black
                 **/

                lblEmploymentStatus.ForeColor = System.Drawing.Color.Black;
                lblModality.ForeColor = System.Drawing.Color.Black;
                lblHomeClinic.ForeColor = System.Drawing.Color.Black;
                lblCounselor.ForeColor = System.Drawing.Color.Black;
                lblBirthDate.ForeColor = System.Drawing.Color.Black;
                lblMaritalStatus.ForeColor = System.Drawing.Color.Black;
                lblRace.ForeColor = System.Drawing.Color.Black;
                lblGender.ForeColor = System.Drawing.Color.Black;
                lblLastName.ForeColor = System.Drawing.Color.Black;
                lblFirstName.ForeColor = System.Drawing.Color.Black;
                lblSSN.ForeColor = System.Drawing.Color.Black;
                lblPatientStatus.ForeColor = System.Drawing.Color.Black;
                lblDrugScreenGroup.ForeColor = System.Drawing.Color.Black;
                lblMRDrugScreens.ForeColor = System.Drawing.Color.Black;
                lblMRCounselingUnits.ForeColor = System.Drawing.Color.Black;
                lblMRGroup.ForeColor = System.Drawing.Color.Black;
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, strMethodName);
                throw netEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, strMethodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(Tortara.Framework.Remote.Shared.UIErrorMessages.SESSION_LOAD_ERROR_MSG, CLASS_NAME, strMethodName, ex);
            }
        }

        /// <summary>
        /// Event Handler for when the screen is displayed
        /// </summary>
        /// <param name="arguments"></param>
        public override void Display(params string[] arguments)
        {
            string strMethodName = "Display()";
            // The three feature flags are read before the try block, so a failure reading them
            // propagates unwrapped and the finally block that shows the screen again does not run.
            // ASAM needs both the UseASAMContinuum preference and the EHR AccessASAM permission.
            _isDrFirstEnabled = MainSDIForm.appObject.Preferences.GetBoolPreference("DrFirstEnabled");
            _isSystmOneEnabled = MainSDIForm.appObject.Preferences.GetBoolPreference("UseSystmOne");
            _isASAMEnabled = MainSDIForm.appObject.Preferences.GetBoolPreference("UseASAMContinuum") && MainSDIForm.appObject.SecurityAccessCollection.HasAccessPermission((short)PermissionsModule.EHR, (int)PermissionsFunction.AccessASAM);             

            try
            {
                pnlMainRight.MinimumSize = new System.Drawing.Size(245, 240);
                string strCurrentThreadUI = System.Threading.Thread.CurrentThread.CurrentUICulture.ToString();
                // The screen and main panel stay hidden while InitForm and binding run; the
                // finally block makes them visible again even if loading throws.
                this.Visible = false;
                pnlMain.Visible = false;
                
                // isLoading is true only across InitForm and the load or new-patient path, and is
                // set back to false before SetButtonState.
                isLoading = true;
                InitForm();
                
                // arguments[0] holds the patient ID as text: nonzero loads that patient, while 0
                // or a null string (which Convert.ToInt32 turns into 0) starts a new patient. An
                // empty array or non-numeric text throws and is wrapped with the session load
                // message.
                if (Convert.ToInt32(arguments[0]) != 0)
                {
                    PatientID = Convert.ToInt32(arguments[0]);
                    patientInfo = RetrieveData();
                    originalPatientInfo = new PatientInfo(patientInfo);
                    originalPatientAddress = new Tortara.Framework.WebAPI.Shared.Address(patientAddress);
                    
                    BindControls();
                }
                else
                {
                    // For a new patient NewPatient prepares the record, and Edit and More are
                    // disabled both before and after BindControls.
                    PatientID = 0;
                    NewPatient();
                    btnEdit.Enabled = false;
                    btnMore.Enabled = false;
                    BindControls();
                    btnEdit.Enabled = false;
                    btnMore.Enabled = false;  
                }

                isLoading = false;

                SetButtonState();
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, strMethodName);
                throw netEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, strMethodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException( UIErrorMessages.SESSION_LOAD_ERROR_MSG, CLASS_NAME, strMethodName, ex);
            }
            finally
            {
                this.Visible = true;
                pnlMain.Visible = true;
                this.Cursor = Cursors.Default;
                // base.Display sits in finally, so the base display logic runs even when loading
                // threw; isDirty is cleared after it, and the first address line is made required
                // only when that text box is visible.
                base.Display(arguments);
                isDirty = false;
                // Should the patient address required 
                 if (txtFirstLinePatientAddress.Visible)
                            txtFirstLinePatientAddress.Required = true;
            }
        }

        /// <summary>
        /// Event Handler for when the screen is displayed
        /// </summary>
        /// <param name="arguments"></param>
        public override void Display(params object[] arguments)
        {
            // Same flow as the string overload, except the screen is also disabled while loading,
            // the feature flags are read inside the try block, and Edit and More are disabled only
            // before BindControls.
            string strMethodName = "Display()";

            try
            {
                pnlMainRight.MinimumSize = new System.Drawing.Size(245, 240);
                this.Visible = false;
                pnlMain.Visible = false;
                this.Enabled = false; // hack to first give focus to the session searchscreen when opening this window 

                isLoading = true;
                _isDrFirstEnabled = MainSDIForm.appObject.Preferences.GetBoolPreference("DrFirstEnabled");
                _isSystmOneEnabled = MainSDIForm.appObject.Preferences.GetBoolPreference("UseSystmOne");
                _isASAMEnabled = MainSDIForm.appObject.Preferences.GetBoolPreference("UseASAMContinuum") && MainSDIForm.appObject.SecurityAccessCollection.HasAccessPermission((short)PermissionsModule.EHR, (int)PermissionsFunction.AccessASAM);               

                InitForm();

                // Convert.ToInt32 on an object accepts a boxed number or a numeric string; a null
                // first element gives 0 and so a new patient.
                if (Convert.ToInt32(arguments[0]) != 0)
                {
                    PatientID = Convert.ToInt32(arguments[0]);
                    patientInfo = RetrieveData();
                    originalPatientInfo = new PatientInfo(patientInfo);
                    originalPatientAddress = new Tortara.Framework.WebAPI.Shared.Address(patientAddress);

                    BindControls();

                }
                else
                {
                    PatientID = 0;
                    NewPatient();
                    btnEdit.Enabled = false;
                    btnMore.Enabled = false;
                    BindControls();
                }

                isLoading = false;

                SetButtonState();
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, strMethodName);
                throw netEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, strMethodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(UIErrorMessages.SESSION_LOAD_ERROR_MSG, CLASS_NAME, strMethodName, ex);
            }
            finally
            {
                this.Visible = true;
                pnlMain.Visible = true;
                this.Enabled = true; // hack to first give focus to the session searchscreen when opening this window 
                base.Display(arguments);
                isDirty = false;
                if (txtFirstLinePatientAddress.Visible)
                    txtFirstLinePatientAddress.Required = true;
            }
        }
        #endregion

        /// <summary>
        /// Retrieve the patient data to fill the controls
        /// </summary>
        /// <returns></returns>
        public PatientInfo RetrieveData()
        {
            string strMethodName = "RetrieveData()";

            try
            {
                this.Cursor = Cursors.WaitCursor;

                //load the patient info
                patientInfo = Task.Run(() => PatientInfoServiceWrapper.GetPatient(MainSDIForm.Server, PatientID)).Result;

                //load the address
                if (patientInfo.PatientID == 0)
                {
                    patientAddress = new Tortara.Framework.WebAPI.Shared.Address();
                    patientAddress = Task.Run(() => AddressServiceWrapper.ClearAddress(patientAddress)).Result;
                }
                else
                {
                    // Existing patients get their stored address, looked up by the client address
                    // type and the patient's ID.
                    patientAddress = Task.Run(() => AddressServiceWrapper.GetClientOrUserAddress((short)Solsalio.Common.MethEnumerators.CodeTableTypes.ctClientAddressTypes, patientInfo.PatientID, (short)2)).Result;
                }

                // Any GenderID other than 2 disables the pregnancy checkbox; this method never
                // enables it.
                if (patientInfo.GenderID != 2)
                {
                    chkPregnant.Enabled = false;
                }
                SetButtonState();
                // originalDisplayID holds the loaded DisplayID apart from the snapshots the
                // callers take.
                originalDisplayID = patientInfo.DisplayID;

                //need to enrol
                if ( patientInfo.BioID == "" || patientInfo.BioID == null )
                {
                    btnBioEnroll.Text = "Enroll Biometrics";
                    btnClearBiometrics.Visible =false;
                }
                else
                {
                    btnBioEnroll.Text = "ReEnroll Biometrics";
                    btnClearBiometrics.Visible =true;
                }
                // The object returned is the one just stored in the patientInfo field, so callers
                // that assign the result to patientInfo get the same reference back.
                return patientInfo;
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, strMethodName);
                throw netEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, strMethodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException( UIErrorMessages.PATIENT_INFORMATION_RETRIEVE_ERROR_MSG, CLASS_NAME, strMethodName, ex);
            }
            finally
            {
                 this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Method to check whether the record needs to be saved
        /// </summary>
        /// <returns></returns>
        bool SavePrompt()
        {
            string strMethodName = "SavePrompt" ;

            try
            {
                // Returns true when nothing is pending or the user answers No (which also clears
                // isDirty); on Yes it returns SaveData's result, so false only ever comes from
                // SaveData.
                bool bReturn = true;

                if (isDirty)
                {
                    if( MessageBox.Show("You have pending changes to this Patient Profile, do you wish to save?", "Save Changes", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        bReturn= SaveData();
                    else
                        isDirty = false;
                }

                return bReturn;
            }
            catch ( TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, strMethodName);
                throw netEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, strMethodName, sqlEx);
            }
            catch(Exception ex)
            {
                throw new TortaraException( UIErrorMessages.SESSION_SAVE_FLOW_ERROR_MSG, CLASS_NAME, strMethodName, ex);
            }
        }

        /// <summary>
        /// Bind the patient information to the controls
        /// </summary>
        private void BindControls()
        {
            string strMethodName = "BindControls()";

            try
            {
                // Every binding is removed first because WinForms throws when a second binding is
                // added for the same control property; this lets RefreshScreen rebind after each
                // reload.
                CommonMethods.UnbindControls(this);
                bool bIsGD = patientInfo.IsGuestDoser;
                // The guest doser schedule button stays off for an unsaved patient (PatientID 0)
                // and otherwise follows Client permission 19.
                if (patientInfo.PatientID == 0)
                    btnGDSchedule.Enabled = false;
                else if(MainSDIForm.appObject.SecurityAccessCollection.HasAccessPermission(SecurityModules.Client, 19))
                {
                    btnGDSchedule.Enabled = true;
                }
                else
                    btnGDSchedule.Enabled = false;

                chkGuestDoser.DataBindings.Add("Checked", patientInfo, "IsGuestDoser");
                // A non-empty ClinicGroupSelection is applied as the list's selected indices; an
                // empty one clears the selection.
                if (patientInfo.ClinicGroupSelection != "")
                {
                    chklstSiteGroups.SelectedIndicesList = patientInfo.ClinicGroupSelection;
                }
                else
                {
                    chklstSiteGroups.SelectedIndicesList = "";
                }

                /**
                 * Information about the patient
                 * **/
                txtDisplayID.DataBindings.Add("Text", patientInfo, "DisplayID");
                txtInsuranceID.DataBindings.Add( "Text", patientInfo, "InsuranceID");
                txtCID.DataBindings.Add( "Text", patientInfo, "CID");
                txtOtherID.DataBindings.Add( "Text", patientInfo, "OtherID");
                cboHomeClinic.DataBindings.Add( "SelectedValue", patientInfo, "HomeClinicID");
                txtFirstName.DataBindings.Add( "Text", patientInfo, "FirstName");
                txtMiddleInitial.DataBindings.Add( "Text", patientInfo, "MiddleInitial");
                txtLastName.DataBindings.Add( "Text", patientInfo, "LastName");
                txtSSN.DataBindings.Add( "Text", patientInfo, "SSN");
                chkActive.DataBindings.Add( "Checked", patientInfo, "Active");
                cboGender.DataBindings.Add( "SelectedValue", patientInfo, "GenderID");
                chkPregnant.DataBindings.Add( "Checked", patientInfo, "Pregnant");
                cboRace.DataBindings.Add( "SelectedValue", patientInfo, "RaceID");
                cboMaritalStatus.DataBindings.Add( "SelectedValue", patientInfo, "MaritalStatusID");
                txtMRCounselingUnits.DataBindings.Add("Text", patientInfo, "UserDefined2");
                txtMRDrugScreens.DataBindings.Add("Text", patientInfo, "UserDefined1");
                txtMRGroup.DataBindings.Add("Text", patientInfo, "UserDefined3");

                // BirthDate is a string: a non-empty value is parsed with Convert.ToDateTime under
                // the current culture, while null or empty clears the date picker.
                if (patientInfo.BirthDate != "" && patientInfo.BirthDate != null)
                {
                    dteBirthDate.BindableValue = Convert.ToDateTime(patientInfo.BirthDate);
                }
                else
                {
                    dteBirthDate.BindableValue = null;
                }

                // Age is read back from dteBirthDate.Value, so the picker must be set first. The
                // string "1/1/1900 12:00:00 AM" is treated as no date here: the picker still
                // receives that date, but txtAge shows 0.
                if (patientInfo.BirthDate != "1/1/1900 12:00:00 AM" && patientInfo.BirthDate != null && patientInfo.BirthDate != "")
                {
                    this.txtAge.Text = getAge(this.dteBirthDate.Value).ToString();  
                }
                else
                {
                    this.txtAge.Text = "0";
                }
           
                cboCounselor.DataBindings.Add( "SelectedValue", patientInfo, "CounselorID");
                cboModality.DataBindings.Add( "SelectedValue", patientInfo, "ModalityID");
                cboEmploymentStatus.DataBindings.Add( "SelectedValue", patientInfo, "EmploymentStatusID");
                cboDrugScreenGroup.DataBindings.Add("SelectedValue", patientInfo, "DrugScreenGroupID");
                txtDLNumber.DataBindings.Add("Text", patientInfo, "DLNumber");
                cboDLState.DataBindings.Add("SelectedValue", patientInfo, "DLStateCode");
                cboPatientStatus.DataBindings.Add("SelectedValue", patientInfo, "PatientStatusID");
                // CheckRequiredCombos runs only for a new patient (PatientID 0), and only after
                // the combo bindings above have been added.
                if (patientInfo.PatientID == 0)
                    CheckRequiredCombos();
                txtHeight.DataBindings.Add("Text", patientInfo, "Height");
                txtWeight.DataBindings.Add("Text", patientInfo, "Weight");
                cboEyeColor.DataBindings.Add("SelectedValue", patientInfo, "EyeColorID");
                cboHairColor.DataBindings.Add("SelectedValue", patientInfo, "HairColorID");
                txtPhysicalDescription.DataBindings.Add("Text", patientInfo, "OtherInformation");
                txtAdditionalInformation.DataBindings.Add("Text", patientInfo, "AdditionalInformation");

                // bind the patient address
                BindPatientAddress();
                
                // The patient's JPG photo is loaded only in NewMode or Load mode, using the
                // ClientID, InstanceID and OverridePhotosFolder preferences; any other mode shows
                // the NoPhoto resource image.
                if (formMode == FormModes.NewMode || formMode == FormModes.Load)
                    picPatientPhoto.Image = CommonMethods.LoadPhoto(patientInfo.PatientID.ToString(), (ImageFormat)ImageFormat.JPG, ImageTypes.Patient, MainSDIForm.Server, MainSDIForm.appObject.Preferences.GetPreference("ClientID"), MainSDIForm.appObject.Preferences.GetPreference("InstanceID"), MainSDIForm.appObject.Preferences.GetBoolPreference("OverridePhotosFolder"));
                else
                    picPatientPhoto.Image = Tortara.Framework.App.Resource.ResourceManagment.GetImage("NoPhoto");
                
                txtEpisodeNo.DataBindings.Add("Text", patientInfo, "EpisodeNumber");
                // The DrFirst sync checkbox is bound to DrFirstPatient whatever _isDrFirstEnabled
                // holds.
                chkSyncDrFirst.DataBindings.Add("Checked", patientInfo, "DrFirstPatient");

                checkPregnant();
                               
                // Whatever the bindings above did to isDirty, a freshly bound screen starts with
                // no pending changes.
                isDirty = false;
            }
            catch(TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, strMethodName);
                throw netEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, strMethodName, sqlEx);
            }
            catch(Exception ex)
            {
                throw new TortaraException(Tortara.Framework.Remote.Shared.UIErrorMessages.PATIENT_INFORMATION_BIND_ERROR_MSG, CLASS_NAME, strMethodName, ex);
            }
        }

        /// <summary>
        /// Bind the patiennt address information, called real time to account for changes of the patiennt address
        /// </summary>
        private void BindPatientAddress()
        {
            // Binds the address fields to whatever object patientAddress holds now; it only adds
            // bindings, so it relies on BindControls having removed the old ones first.
            string strMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            
            try
            {
            
                /**
                 * Patient Address
                 **/
                txtFirstLinePatientAddress.DataBindings.Add("Text", patientAddress, "Street_address1");
                txtSecondLinePatientAddress.DataBindings.Add("Text", patientAddress, "Street_address2");
                txtCityPatientAddress.DataBindings.Add("Text", patientAddress, "City");
                txtContactNumberPatientAddress.DataBindings.Add("Text", patientAddress, "Phone");
                // The address's State property drives the county combo's SelectedValue.
                cboCountyPatientAddress.DataBindings.Add("SelectedValue", patientAddress, "State");
                txtPostCodePatientAddress.DataBindings.Add("Text", patientAddress, "Zip");
             }
            catch(TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, strMethodName);
                throw netEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, strMethodName, sqlEx);
            }
            catch(Exception ex)
            {
                throw new TortaraException(Tortara.Framework.Remote.Shared.UIErrorMessages.PATIENT_ADRRESS_INFORMATION_BIND_ERROR_MSG, CLASS_NAME, strMethodName, ex);
            }
        }
      
        /// <summary>
        /// Set the lite patient attributes that are hidden as not required
        /// </summary>
        private void SetLitePatientAttributeDefaults()
        {
            string strMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;

            try
            {
                // Each of the four combos is handled alike: only when it is not required and has
                // more than one item does it try to select "Unknown"; on success the selected
                // value is written into patientInfo, otherwise the combo is made required so the
                // user must choose. Example: a non-required race combo that lists "Unknown" ends
                // with RaceID set to that item's value; one without it becomes required.
                if (!cboRace.Required && cboRace.Items.Count > 1) //Label required attribute is true                   
                {
                    if (SetComboToUnknownIfAvailable(cboRace))
                    {
                        // The ID is copied into patientInfo straight from the combo's new
                        // SelectedValue, which must convert to an integer.
                        patientInfo.RaceID = Convert.ToInt32(cboRace.SelectedValue);
                    }
                    else
                    {
                        cboRace.Required = true;
                    }
                }

                if (!cboEmploymentStatus.Required && cboEmploymentStatus.Items.Count > 1) //Label required attribute is true
                {
                    if (SetComboToUnknownIfAvailable(cboEmploymentStatus))
                    {
                        patientInfo.EmploymentStatusID = Convert.ToInt32(cboEmploymentStatus.SelectedValue);
                    }
                    else
                    {
                        cboEmploymentStatus.Required = true;
                    }
                }

                if (!cboMaritalStatus.Required && cboMaritalStatus.Items.Count > 1) //Label required attribute is true
                {
                    if (SetComboToUnknownIfAvailable(cboMaritalStatus))
                    {
                        patientInfo.MaritalStatusID = Convert.ToInt32(cboMaritalStatus.SelectedValue);
                    }
                    else
                    {
                        cboMaritalStatus.Required = true;
                    }
                }

                if (!cboModality.Required && cboModality.Items.Count > 1) //Label required attribute is true
                {
                    if (SetComboToUnknownIfAvailable(cboModality))
                    {
                        patientInfo.ModalityID = Convert.ToInt32(cboModality.SelectedValue);
                    }
                    else
                    {
                        cboModality.Required = true;
                    }                      
                }
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, strMethodName);
                throw netEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, strMethodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException( Tortara.Framework.Remote.Shared.UIErrorMessages.PATIENT_INFORMATION_BIND_ERROR_MSG, CLASS_NAME, strMethodName, ex);
            }
        }

        /// <summary>
        /// Choice is set to the unknown description "Unknown" when the combo offers it
        /// </summary>
        /// <param name="control"></param>
        private bool SetComboToUnknownIfAvailable(NStandardCombo control)
        {
            string strMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            bool unKnownFound = false;

            try
            {
                // Returns true only when the combo is not required and an item's Description
                // equals "Unknown" exactly, case included; the first such item is selected and the
                // loop stops. A required combo, or one without that item, is left as it was and
                // returns false. The foreach casts each item to CodeTableItem, so any other item
                // type throws and is wrapped.
                if (!control.Required)
                {
                    foreach (CodeTableItem item in control.Items)
                    {
                        if (item.Description == "Unknown")
                        {
                            control.SelectedItem = item;
                            unKnownFound = true;
                            break;
                        }
                    }
                }
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, strMethodName);
                throw netEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, strMethodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException( Tortara.Framework.Remote.Shared.UIErrorMessages.PATIENT_INFORMATION_BIND_ERROR_MSG, CLASS_NAME, strMethodName, ex);
            }
            return unKnownFound;
        }

        /// <summary>
        /// Set the lite required controls to false when necessary
        /// </summary>
        private void SetLiteRequiredControls()
        {
            string strMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            
            try
            {
                // SSN, modality, marital status and employment status become optional and the
                // first address line becomes required. SetLitePatientAttributeDefaults only
                // touches combos whose Required is false, so these flags decide which combos it
                // can default to "Unknown".
                txtSSN.Required = false;
                //Financial Text Box is excluded as it is deemed required in the design still
                cboModality.Required = false;
                cboMaritalStatus.Required = false;
                cboEmploymentStatus.Required = false;
                txtFirstLinePatientAddress.Required = true;
                // Race becomes optional only when the RequireRace preference is false; otherwise
                // its current Required value is left as it is.
                if (!MainSDIForm.appObject.Preferences.GetBoolPreference("RequireRace"))
                {
                    //Label required attribute is adhered to over the CLIENT preference
                    cboRace.Required = false;
                }
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, strMethodName);
                throw netEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, strMethodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException( Tortara.Framework.Remote.Shared.UIErrorMessages.PATIENT_INFORMATION_BIND_ERROR_MSG, CLASS_NAME, strMethodName, ex);
            }
        }

        private void RelayoutIfControlsForLite()
        {
            string strMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            
            try
            {
                #region SetUpBirthDateControl
                // The birth date picker and its label move onto the SSN row, and the picker takes
                // SSN's tab index.
                dteBirthDate.Top = txtSSN.Top;
                lblBirthDate.Top = lblSSN.Top;
                dteBirthDate.TabIndex = txtSSN.TabIndex;
                #endregion

                #region SetUpOtherIDControl
                //relocate the "Other ID" so it sits next to StateID  
                pnlPatientIDsLeft.Controls.Add(txtOtherID);
                // Adding a control to pnlPatientIDsLeft's Controls moves it out of its previous
                // parent, since a WinForms control has one parent; the Other ID box and label are
                // then lined up with the CID box and StateID label and sized like the DisplayID
                // box.
                pnlPatientIDsLeft.Controls.Add(lblOtherID);
                txtOtherID.Left = txtCID.Left;
                lblOtherID.Left = lblStateID.Left;
                txtOtherID.Size = txtDisplayID.Size;
                #endregion
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, strMethodName);
                throw netEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, strMethodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException( Tortara.Framework.Remote.Shared.UIErrorMessages.PATIENT_INFORMATION_BIND_ERROR_MSG, CLASS_NAME, strMethodName, ex);
            }
        }

        private void CheckInactive()
        {
            string strMethodName = "CheckInactive";

            try
            {
                // When the main form marks the patient inactive, Activate is shown and Edit and
                // More are disabled, overriding what SetButtonState set during the refresh;
                // otherwise Activate is hidden and Edit and More keep their state.
                if (MainSDIForm.isInactive)
                {
                    btnActivate.Visible = true;
                    btnEdit.Enabled = false;
                    btnMore.Enabled = false;
                }
                else
                {
                    btnActivate.Visible = false;
                }
                // Activate's Enabled follows edit permission on the Client module for this
                // screen's SecurityObjectID, whether or not the button is visible.
                if (MainSDIForm.appObject.SecurityAccessCollection.HasEditPermission(SecurityModules.Client, this.SecurityObjectID)) //Security
                {
                    btnActivate.Enabled = true;
                }
                else
                {
                    btnActivate.Enabled = false;
                }
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, strMethodName);
                throw netEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, strMethodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(UIErrorMessages.SESSION_LOAD_ERROR_MSG, CLASS_NAME, strMethodName, ex);
            }
        }
    }
}
