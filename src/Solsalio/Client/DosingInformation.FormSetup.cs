/*
 * Prepares the dosing-information form for the current patient. It applies clinic preferences to
 * the controls, loads the patient's dose record, today's prescription and the clinic doctor list
 * through remote service wrappers, and locks the form when the patient is inactive or invalid.
 * Display runs the first load, and RefreshScreen repeats it when a patient or dose refresh is
 * flagged. Both call PreferenceSetting and InitForm to shape controls, then RetrieveData,
 * RxRetrieveData, BindControls and the loadInitial helpers to fill them. The fields doseInfo,
 * prescriptionInfo, clinicDrInfoCollection, initialMaxDose, exists and isDirty are shared between
 * these steps, and every method wraps its failures as TortaraException.
 */
namespace Solsalio.Client
{
    using System;
    using System.Windows.Forms;

    using Tortara.Framework.Common;

    using Tortara.Framework.Controls;

    using Tortara.Framework.ExceptionManagement;
    using Tortara.Framework.Remote.Shared;
    using Tortara.Framework.Remote.Shared.Enumerators;

    using Tortara.Framework.WebAPI.Pharmacy.Shared;
    using Tortara.Framework.WebAPI.Pharmacy.Shared.DoseInformation;
    using Tortara.Framework.WebAPI.Pharmacy.Shared.Prescriptions;
    using Tortara.Framework.WebAPI.Client.ServiceWrappers.Pharmacy;
    using Tortara.Framework.WebAPI.Client.ServiceWrappers.Pharmacy.ClinicDrInfo;
    using Tortara.Framework.WebAPI.Shared;
    using DoseInfoServiceWrapper = Tortara.Framework.WebAPI.Client.ServiceWrappers.DoseInfoServiceWrapper;
    using Tortara.Framework.WebAPI.Client.ServiceWrappers.Pharmacy.Prescriptions;
    using Tortara.Framework.WebAPI.Inventory.Shared;
    using System.Threading.Tasks;
    using Tortara.Framework.WebAPI.Core.Shared;
    using Tortara.Framework.WebAPI.Client.ServiceWrappers;

    public partial class DosingInformation : MethCenteredSDIChildDoc, ISolsalioForm
    {
        private void DosingInformation_Resize(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Builds the form in a fixed order. Preferences come first, then control setup, then the
        /// data load chosen by patient state: inactive, invalid, or active. Save permission is set
        /// last. The base Display runs in finally, so it runs even when loading throws.
        /// </summary>
        public override void Display(params string[] arguments)
        {
            string CALL_NAME = "Display()";

            try
            {
                // Split-inventory data is keyed to the user's current active site location, so
                // switching sites changes what this form works against.
                splitInventory = new SplitInventory(MainSDIForm.appObject.SiteList.UserActiveSites.CurrentLocation.ID);

                // The main panel stays hidden while controls are reconfigured and filled, and the
                // finally block shows it again whether or not loading succeeded.
                this.pnlMain.Visible = false;

                PreferenceSetting();

                InitForm();

                // An inactive patient's dose and prescription records are still loaded so they can
                // be viewed, but the controls are then locked against editing.
                if (MainSDIForm.isInactive)
                {
                    doseInfo = RetrieveData();
                    prescriptionInfo = RxRetrieveData();

                    BindControls();
                    loadInitialValues();

                    LockControls();
                }
                else if (MainSDIForm.isInvalid)
                {
                    ClearControls();

                    LockControls();
                }
                else
                {
                    // For an active patient, Exists decides between loading the stored dose record
                    // and taking the no-record path in DoesNotExistOption.
                    exists = Exists();

                    if (exists)
                    {
                        doseInfo = RetrieveData();

                        BindControls();
                        loadInitialValues();
                    }
                    else
                    {
                        DoesNotExistOption();
                    }

                    // The prescription is fetched whether or not a dose record exists, because
                    // RxRetrieveData reads the drug type from doseInfo rather than from the form.
                    prescriptionInfo = RxRetrieveData();
                    loadInitialRxValues();
                }

                if (MainSDIForm.isInactive)
                {
                    LockControls();
                }

                // This runs after every load path, so it overrides any button state set by the
                // branches above.
                SetSaveBtnSecurity();
            }
            catch (TortaraException e)
            {
                // Framework exceptions pass up with this method added to their call stack. All
                // other exceptions are wrapped once, so callers only ever see TortaraException.
                e.CallStack.Push(CLASS_NAME, CALL_NAME);
                throw e;
            }
            catch (Microsoft.Data.SqlClient.SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, CALL_NAME, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, CALL_NAME, e);
            }
            finally
            {
                this.pnlMain.Visible = true;
                base.Display(arguments);
            }
        }

        /// <summary>
        /// Sets the Save button from the user's permission for this form's security object,
        /// according to the current mode. View mode needs edit permission and Add mode needs add
        /// permission. Update mode and any other mode leave btnSave.Enabled as it already was.
        /// </summary>
        private void SetSaveBtnSecurity()
        {
            string CALL_NAME = "SetSaveBtnSecurity";
            try
            {
                switch (this.currentMode)
                {
                    case FormModes.View:
                        if (MainSDIForm.appObject.SecurityAccessCollection.HasEditPermission(1, this.SecurityObjectID))
                            btnSave.Enabled = true;
                        else
                            btnSave.Enabled = false;
                        break;

                    case FormModes.Add:
                        if (MainSDIForm.appObject.SecurityAccessCollection.HasAddPermission(1, this.SecurityObjectID))
                            btnSave.Enabled = true;
                        else
                            btnSave.Enabled = false;

                        break;

                    case FormModes.Update:

                        break;
                }
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, CALL_NAME);
                throw e;
            }
            catch (Microsoft.Data.SqlClient.SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, CALL_NAME, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, CALL_NAME, e);
            }
        }
        /// <summary>
        /// Fetches the current patient's dose record and stores it in doseInfo as well as returning
        /// it. It also sets initialMaxDose to the sum of the four dose amounts, which becomes the
        /// baseline for later comparison.
        /// </summary>
        public DoseInfo RetrieveData()
        {
            string CALL_NAME = "RetrieveData()";

            try
            {
                this.Cursor = Cursors.WaitCursor;

                // The service call runs on a pool thread, but reading Result blocks the UI thread
                // until it finishes. A failure inside the task surfaces as an AggregateException,
                // so it reaches the general Exception handler rather than the TortaraException
                // one.
                Task<DoseInfo> task = Task.Run(() => DoseInfoServiceWrapper.GetDoseInfo(MainSDIForm.CurrentPatientID));
                doseInfo = task.Result;

                this.Cursor = Cursors.Default;

                // For example, doses of 60, 20, 0 and 0 give an initialMaxDose of 80.
                initialMaxDose = doseInfo.dblDose1 + doseInfo.dblDose2 + doseInfo.dblDose3 + doseInfo.dblDose4;

                return doseInfo;
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, CALL_NAME);
                throw e;
            }
            catch (Microsoft.Data.SqlClient.SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, CALL_NAME, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, CALL_NAME, e);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

        }
        /// <summary>
        /// Fetches the patient's prescription for today's date and the drug type in doseInfo,
        /// storing it in prescriptionInfo as well as returning it. doseInfo must already be set,
        /// because iDrugType is read inside the task.
        /// </summary>
        public PrescriptionInfo RxRetrieveData()
        {
            string CALL_NAME = "RxRetrieveData()";

            try
            {
                this.Cursor = Cursors.WaitCursor;

                Task<PrescriptionInfo> task = Task.Run(() => PrescriptionInfoServiceWrapper.GetPrescriptionInfo(MainSDIForm.CurrentPatientID, System.DateTime.Today, doseInfo.iDrugType));
                prescriptionInfo = task.Result;

                this.Cursor = Cursors.Default;


                return prescriptionInfo;
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, CALL_NAME);
                throw e;
            }
            catch (Microsoft.Data.SqlClient.SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, CALL_NAME, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, CALL_NAME, e);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Loads the clinic's doctor list into clinicDrInfoCollection. This call takes no patient
        /// argument, so the result is the same whichever patient is shown.
        /// </summary>
        public ClinicDrInfoCollection RxDrRetrieveData()
        {
            string CALL_NAME = "RxDrRetrieveData()";

            try
            {
                this.Cursor = Cursors.WaitCursor;

                Task<ClinicDrInfoCollection> task = Task.Run(() => ClinicDrInfoCollectionServiceWrapper.GetClinicDrInfoCollection());
                clinicDrInfoCollection = task.Result;

                this.Cursor = Cursors.Default;

                return clinicDrInfoCollection;
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, CALL_NAME);
                throw e;
            }
            catch (Microsoft.Data.SqlClient.SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, CALL_NAME, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, CALL_NAME, e);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void NextRxNumber()
        {
            string CALL_NAME = "NextRxNumber()";

            try
            {
                string strReturnValue = "";
                // The procedure name and a one-element argument array are passed, and the call
                // returns the output parameters as a collection indexed by parameter name.
                Task<NetSqlParameterCollection> task = Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("next_rx_number_p", new object[] { 0 }));

                // A null value here would throw, and the general handler reports it as a
                // TortaraException.
                strReturnValue = (task.Result["@next_rx_number"].Value).ToString();

                this.txtRxNum.Text = strReturnValue;
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, CALL_NAME);
                throw e;
            }
            catch (Microsoft.Data.SqlClient.SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, CALL_NAME, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, CALL_NAME, e);
            }
        }


        /// <summary>
        /// Shapes the controls from application preferences: clinic open days, how many split doses
        /// are shown, other-medication tracking, and holiday takeout eligibility. Day checkboxes
        /// are only ever disabled here, never re-enabled, so a control disabled elsewhere stays
        /// disabled.
        /// </summary>
        private void PreferenceSetting()
        {

            string CALL_NAME = "PreferenceSetting()";

            try
            {
                // Each closed day disables its checkbox. The single letters follow the PDF mapping
                // names below: S Sunday, M Monday, T Tuesday, W Wednesday, R Thursday, F Friday, A
                // Saturday.
                if (!MainSDIForm.appObject.Preferences.GetBoolPreference("ClinicOpenSunday"))
                {
                    chkDaysS.Enabled = false;
                }

                if (!MainSDIForm.appObject.Preferences.GetBoolPreference("ClinicOpenMonday"))
                {
                    chkDaysM.Enabled = false;
                }

                if (!MainSDIForm.appObject.Preferences.GetBoolPreference("ClinicOpenTuesday"))
                {
                    chkDaysT.Enabled = false;
                }

                if (!MainSDIForm.appObject.Preferences.GetBoolPreference("ClinicOpenWednesday"))
                {
                    chkDaysW.Enabled = false;
                }

                if (!MainSDIForm.appObject.Preferences.GetBoolPreference("ClinicOpenThursday"))
                {
                    chkDaysR.Enabled = false;
                }

                if (!MainSDIForm.appObject.Preferences.GetBoolPreference("ClinicOpenFriday"))
                {
                    chkDaysF.Enabled = false;
                }

                if (!MainSDIForm.appObject.Preferences.GetBoolPreference("ClinicOpenSaturday"))
                {
                    chkDaysA.Enabled = false;
                }

                // Without split dosing allowed, the count stays 1 even if MaxSplitDoses is set.
                // For example, AllowSplitDosing true with MaxSplitDoses 3 gives 3, which shows
                // dose fields two and three and hides dose four.
                int maxSplitDose = 1;

                if (MainSDIForm.appObject.Preferences.GetBoolPreference("AllowSplitDosing"))
                {
                    maxSplitDose = MainSDIForm.appObject.Preferences.GetIntPreference("MaxSplitDoses");
                }

                // There is no case for 4 or any other value, so with those counts every dose
                // control keeps the visibility and text it already had.
                switch (maxSplitDose)
                {
                    case 1:
                        chkSplitDose.Enabled = false;
                        lblDose2.Text = "No Split Dosing Allowed";
                        txtDose2.Visible = false;
                        lblDose2Mgs.Visible = false;
                        lblDose3.Visible = false;
                        txtDose3.Visible = false;
                        lblDose3Mgs.Visible = false;
                        lblDose4.Visible = false;
                        txtDose4.Visible = false;
                        lblDose4Mgs.Visible = false;
                        chkDoseInClinic.Visible = false;
                        chkSplitClinicOnly.Visible = false;
                        break;
                    case 2:
                        chkSplitDose.Enabled = true;
                        lblDose2.Text = "Second Split Dose Amount:";
                        txtDose2.Visible = true;
                        lblDose2Mgs.Visible = true;
                        lblDose3.Visible = false;
                        txtDose3.Visible = false;
                        lblDose3Mgs.Visible = false;
                        lblDose4.Visible = false;
                        txtDose4.Visible = false;
                        lblDose4Mgs.Visible = false;
                        chkDoseInClinic.Visible = true;
                        chkSplitClinicOnly.Visible = true;
                        break;
                    case 3:
                        chkSplitDose.Enabled = true;
                        lblDose2.Text = "Second Split Dose Amount:";
                        txtDose2.Visible = true;
                        lblDose2Mgs.Visible = true;
                        lblDose3.Visible = true;
                        txtDose3.Visible = true;
                        lblDose3Mgs.Visible = true;
                        lblDose4.Visible = false;
                        txtDose4.Visible = false;
                        lblDose4Mgs.Visible = false;
                        chkDoseInClinic.Visible = true;
                        chkSplitClinicOnly.Visible = true;
                        break;
                }

                if (MainSDIForm.appObject.Preferences.GetBoolPreference("TrackOtherMeds"))
                    grpTrackOtherMeds.Visible = true;
                else
                    grpTrackOtherMeds.Visible = false;

                if (MainSDIForm.appObject.Preferences.GetBoolPreference("TrackHolidayTakeoutEligible"))
                {
                    chkHolidayTakeoutEligible.Visible = true;
                }
                else
                {
                    chkHolidayTakeoutEligible.Visible = false;
                }
                // This runs inside Display before data is loaded, so it only clears the checkbox
                // at that point.
                if (MainSDIForm.appObject.Preferences.GetBoolPreference("DisableAutoCheckedHolidayEligibility"))
                {
                    chkHolidayTakeoutEligible.Checked = false;
                }
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, CALL_NAME);
                throw e;
            }
            catch (Microsoft.Data.SqlClient.SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, CALL_NAME, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, CALL_NAME, e);
            }
        }

        /// <summary>
        /// Reloads the form when it is not locked and a patient or dose refresh is flagged. If
        /// there are unsaved edits, the form was active at refresh and saving is allowed, the user
        /// is first asked whether to save. The lock state is then reapplied after the base refresh,
        /// and ApplyFormElementStatuses runs in finally even when an error escapes.
        /// </summary>
        public override void RefreshScreen()
        {
            string CALL_NAME = "RefreshScreen()";

            try
            {
                if (!IsLocked)
                {

                    if (NeedsPatientRefresh || NeedsDoseInfoRefresh)
                    {
                        if (isDirty && WasActiveAtRefresh && btnSave.Enabled)
                        {
                            if (MessageBox.Show("You have pending changes to this patient, do you wish to save them?", "Save Changes?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                // isDirty is cleared before saving so the recursive RefreshScreen
                                // call takes the branch without a prompt instead of asking again.
                                // After that call returns, this call still continues to the
                                // max-dose total, base.RefreshScreen and locking below, so those
                                // steps run twice.
                                isDirty = false;
                                SaveClick();
                                RefreshScreen();
                            }
                            else
                            {
                                // Declining the save discards the edits. These branches mirror
                                // Display but also reload the doctor list and reset isDirty after
                                // a successful reload.
                                if (MainSDIForm.isInactive)
                                {
                                    exists = Exists();

                                    if (exists)
                                    {
                                        // Controls are cleared before binding so values left from
                                        // the previous patient do not remain in fields the new
                                        // record leaves empty.
                                        ClearControls();
                                        doseInfo = RetrieveData();
                                        BindControls();
                                        loadInitialValues();
                                        isDirty = false;
                                    }
                                    else
                                    {
                                        DoesNotExistOption();
                                    }

                                    prescriptionInfo = RxRetrieveData();
                                    clinicDrInfoCollection = RxDrRetrieveData();
                                    loadInitialRxValues();

                                    LockControls();
                                }
                                else if (MainSDIForm.isInvalid)
                                {
                                    ClearControls();
                                    LockControls();
                                }
                                else
                                {

                                    exists = Exists();

                                    if (exists)
                                    {
                                        ClearControls();
                                        doseInfo = RetrieveData();
                                        BindControls();
                                        loadInitialValues();
                                        isDirty = false;
                                    }
                                    else
                                    {
                                        DoesNotExistOption();
                                    }

                                    prescriptionInfo = RxRetrieveData();
                                    clinicDrInfoCollection = RxDrRetrieveData();
                                    loadInitialRxValues();
                                }
                            }

                        }
                        else
                        {
                            // This path has no pending edits to protect. It reloads the same way
                            // but leaves isDirty as it was.
                            if (MainSDIForm.isInactive)
                            {
                                exists = Exists();

                                if (exists)
                                {
                                    ClearControls();
                                    doseInfo = RetrieveData();
                                    BindControls();
                                    loadInitialValues();
                                }
                                else
                                {
                                    DoesNotExistOption();
                                }

                                prescriptionInfo = RxRetrieveData();
                                clinicDrInfoCollection = RxDrRetrieveData();
                                loadInitialRxValues();

                                LockControls();
                            }
                            else if (MainSDIForm.isInvalid)
                            {
                                ClearControls();
                                LockControls();
                            }
                            else
                            {
                                exists = Exists();

                                if (exists)
                                {
                                    ClearControls();
                                    doseInfo = RetrieveData();
                                    BindControls();
                                    loadInitialValues();
                                }
                                else
                                {
                                    DoesNotExistOption();
                                }

                                prescriptionInfo = RxRetrieveData();
                                clinicDrInfoCollection = RxDrRetrieveData();
                                loadInitialRxValues();
                            }
                        }
                    }

                    // This is recomputed whenever the form is unlocked, even when no reload
                    // happened, so doseInfo must be non-null by this point.
                    initialMaxDose = doseInfo.dblDose1 + doseInfo.dblDose2 + doseInfo.dblDose3 + doseInfo.dblDose4;

                }

                base.RefreshScreen();

                // The lock and clear are applied again after base.RefreshScreen, so an inactive or
                // invalid patient ends locked whatever the base refresh changed.
                if (MainSDIForm.isInactive)
                {
                    LockControls();
                }
                else if (MainSDIForm.isInvalid)
                {
                    ClearControls();
                    LockControls();
                }
                btnSave.Focus();
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, CALL_NAME);
                throw e;
            }
            catch (Microsoft.Data.SqlClient.SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, CALL_NAME, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, CALL_NAME, e);
            }
            finally
            {
                ApplyFormElementStatuses();
            }
        }


        /// <summary>
        /// The only thing this does is clear the isLoading flag. Control values are filled by
        /// loadInitialValues, which Display and RefreshScreen call straight after it.
        /// </summary>
        private void BindControls()
        {
            string CALL_NAME = "BindControls()";

            try
            {
                this.isLoading = false;
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, CALL_NAME);
                throw e;
            }
            catch (Microsoft.Data.SqlClient.SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, CALL_NAME, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, CALL_NAME, e);
            }
        }

        /// <summary>
        /// One-time control setup run from Display before any patient data is loaded. The order
        /// matters: the doctor list is fetched before LoadListsAndCombos, and bIsLoading brackets
        /// the change handlers.
        /// </summary>
        private void InitForm()
        {
            string CALL_NAME = "InitForm()";

            try
            {

                SetControlPDFMappingNames();

                // These two flags mark the form as one that responds to patient and
                // dose-information changes.
                this.IsPatientAware = true;
                this.IsDoseInfoAware = true;

                ctCodeTables = MainSDIForm.appObject.CodeTables;

                // bIsLoading stays true while the change handlers below run for the initial
                // control states, and is cleared before the import button and blind-dosing setup.
                bIsLoading = true;

                // Convert.ToDateTime(null) yields DateTime.MinValue, so all three date pickers
                // start at that value rather than at today.
                dteTimeInTreatmentDate.Value = Convert.ToDateTime(null);
                dteRxStartDt.Value = Convert.ToDateTime(null);
                dteRxEndDt.Value = Convert.ToDateTime(null);

                clinicDrInfoCollection = RxDrRetrieveData();
                LoadListsAndCombos();

                // Each change handler runs once so that dependent controls match the starting
                // state. Each of the seven day checkboxes is run through DaysChange in turn.
                SplitDoseChange();
                this.ReturningPatientChange();
                ScheduleTypeChange();
                DaysChange(chkDaysS);
                DaysChange(chkDaysM);
                DaysChange(chkDaysT);
                DaysChange(chkDaysW);
                DaysChange(chkDaysR);
                DaysChange(chkDaysF);
                DaysChange(chkDaysA);

                bIsLoading = false;

                btnImport.Visible = false;

                CheckPreferenceForBlindDosing();
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, CALL_NAME);
                throw e;
            }
            catch (Microsoft.Data.SqlClient.SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, CALL_NAME, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, CALL_NAME, e);
            }
        }

        /// <summary>
        /// Blind dosing is disabled only when the DisableBlindDosing preference exists and is true.
        /// A missing preference leaves the checkbox enabled.
        /// </summary>
        private void CheckPreferenceForBlindDosing()
        {
            string CALL_NAME = "CheckPreferenceForBlindDosing";

            try
            {
                if (MainSDIForm.appObject.Preferences.HasPreference("DisableBlindDosing") && MainSDIForm.appObject.Preferences.GetBoolPreference("DisableBlindDosing"))
                {
                    chkBlindDose.Enabled = false;
                }
                else
                {
                    chkBlindDose.Enabled = true;
                }
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, CALL_NAME);
                throw e;
            }
            catch (Microsoft.Data.SqlClient.SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, CALL_NAME, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, CALL_NAME, e);
            }
        }

        /// <summary>
        /// Gives each listed control the key stored in its PDFMappingName property. Controls not
        /// listed here, such as the second to fourth dose fields, get no key from this method.
        /// </summary>
        private void SetControlPDFMappingNames()
        {
            string CALL_NAME = "SetControlPDFMappingNames";

            try
            {
                this.txtDose1.PDFMappingName = "primaryDailyDose";
                this.txtMaxDose.PDFMappingName = "maxDailyDose";
                this.cboDosageType.PDFMappingName = "doseType";
                this.cboDrugType.PDFMappingName = "drugType";
                this.nTimeEnd.PDFMappingName = "dosingEnd";
                this.nTimeStart.PDFMappingName = "dosingStart";
                this.txtXXDays.PDFMappingName = "dosesEveryXdays";
                this.chkDaysA.PDFMappingName = "saturday";
                this.chkDaysF.PDFMappingName = "friday";
                this.chkDaysR.PDFMappingName = "thursday";
                this.chkDaysT.PDFMappingName = "tuesday";
                this.chkDaysW.PDFMappingName = "wednesday";
                this.chkDaysM.PDFMappingName = "monday";
                this.chkDaysS.PDFMappingName = "sunday";
                this.cboScheduleType.PDFMappingName = "scheduleType";
                this.txtIntakeDosage.PDFMappingName = "intakeDose";
                this.txtRxNum.PDFMappingName = "rxNumber";
                this.txtRxDrPIN.PDFMappingName = "doctorPin";
                this.cboRxDoctor.PDFMappingName = "doctor";
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, CALL_NAME);
                throw e;
            }
            catch (Microsoft.Data.SqlClient.SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, CALL_NAME, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, CALL_NAME, e);
            }

        }
    }
}
