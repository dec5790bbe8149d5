/*
 * Shows a patient's pharmacy prescriptions in a grid and edits the selected one, together with its
 * dispensing schedule and its dispensing options. Display passes the patient ID, and an optional
 * SystmOne bypass flag, to InitForm. InitForm loads the combos, wires up the grid and the details
 * panel, refreshes, binds the controls to the grid's BindingSource and may run a SystmOne sync.
 * The field currentMode (Browse, Insert or Update) is shared state: SetFormState and
 * SetButtonState read it to lock controls and enable buttons, and New, Edit, Save and Cancel move
 * it between modes. A save goes through ValidateDetails, then a service call, then a copy of the
 * returned record back into the bound object. Private methods push their step name onto a
 * TortaraException call stack and rethrow, while the event handlers show the error instead.
 */
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Pharmacy.Prescriptions.UK;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Pharmacy.Shared.DoseInformation;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Orders;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Prescriptions;
using Tortara.Framework.WebAPI.Shared.PatientProfile;
using System;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;

using Solsalio.Integration.SystmOne;
using Tortara.Framework.WebAPI.Client;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Pharmacy;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using System.Collections.Generic;
using Solsalio.Common;
using Maintain = Solsalio.Client.Maintain;
using Tortara.Framework.Remote.Shared.Enumerators;
using Solsalio.Integration.SystmOne.Classes;
using System.Linq;
using Microsoft.Data.SqlClient;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;

namespace Solsalio.Client
{
    public partial class Pharmacy_Prescription_Panel : MethCenteredSDIChildDoc, ISolsalioForm
    {
        /// <summary>
        /// Read by whatever opened this panel. The suspend and sign-off click handlers set it to
        /// enuUpdatedScript once their action has run.
        /// </summary>
        public RxScreenResult Result;

        /// <summary>
        /// Full name of the runtime declaring type, found by reflection once per instance. It is
        /// pushed with each step name onto exception call stacks.
        /// </summary>
        private readonly string CLASS_NAME = MethodBase.GetCurrentMethod().DeclaringType.ToString();
        /// <summary>
        /// Set from arguments[1] in InitForm. When true, InitForm skips the SystmOne sync,
        /// InitSystmOne creates no sync manager and SaveData does not raise OnDoseInfoChanged.
        /// </summary>
        private bool bypassSystemOneForDosingCheckedMode;
        /// <summary>
        /// Holds Browse, Insert or Update. SetFormState, SetButtonState, SetEditButton and the
        /// cancel, close and schedule handlers all branch on it, so it must be set before any of
        /// them is called.
        /// </summary>
        private FormModes currentMode = FormModes.Browse;

        /// <summary>
        /// Taken from the grid in BindControls and replaced on every rebind. Its Current is the
        /// PharmacyPrescription being shown or edited, and most methods here cast Current straight
        /// to that type.
        /// </summary>
        private BindingSource bindingSource;

        #region Structures and Variables
        /// <summary>
        /// Assigned in InitForm from the application object. LoadListsAndCombos does nothing while
        /// it is null.
        /// </summary>
        private CodeTable ctCodeTables;
        /// <summary>
        /// True while controls are being filled or cleared, so that chkDays_CheckedChanged ignores
        /// the CheckedChanged events that binding and clearing raise.
        /// </summary>
        private bool bIsLoading;
        /// <summary>
        /// Set by RefreshScreen from the patient record when UseSystmOne is on, and read by
        /// SetEditButton.
        /// </summary>
        private bool bIsSystemOnePatient = false;
        /// <summary>
        /// Recursion guard for RefreshScreen. The sync path clears it before calling RefreshScreen
        /// again, so the nested call skips the sync and only sets the flag back. InitForm also
        /// clears it after its own sync, so that the refresh that follows does not sync a second
        /// time.
        /// </summary>
        private bool DoSystmOneOnRefresh = true;

        /// <summary>
        /// Loaded once in InitForm from the shared list of dispensing rules.
        /// </summary>
        List<InventoryDispenseListView> DispensingRules;

        #endregion
        /// <summary>
        /// Created by InitSystmOne for the current PatientID. InitForm and RefreshScreen call
        /// SystmOneSync on it, so InitSystmOne must run before either sync.
        /// </summary>
        SystmOneSyncMgmt _s1SyncMgmt;

        #region constructors

        /// <summary>
        /// This constructor is used by the program loader
        /// </summary>
        public Pharmacy_Prescription_Panel()
        {
            // Stays true until the finally block of InitForm, so the day-box CheckedChanged events
            // hooked up by the designer code are ignored during construction.
            bIsLoading = true;
            InitializeComponent();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Builds the panel for the patient that Display has set. Order matters here. The grid must
        /// be initialised before RefreshScreen and BindControls read its binding source.
        /// ctCodeTables must be set before ClearControls reloads the combos. The details-panel
        /// events are hooked only after the first bind. Exceptions are wrapped and rethrown to
        /// Display, and bIsLoading is cleared in finally whatever happens.
        /// </summary>
        private void InitForm(object[] arguments)
        {
            string stepID = MethodBase.GetCurrentMethod().Name;
            try
            {
                // A second argument is a flag that bypasses SystmOne, and passing it also makes
                // the grid include suspended prescriptions. With a single argument the flag is
                // false and the grid is not told to include them.
                if (arguments.Length > 1)
                {
                    this.bypassSystemOneForDosingCheckedMode = Convert.ToBoolean(arguments[1]);
                    this.prescription_grid.ChangeIncludeSuspended(true);
                }
                else
                {
                    this.bypassSystemOneForDosingCheckedMode = false;
                }
                bIsLoading = true;
                IsPatientAware = true;

                IsDoseInfoAware = true;

                // With no Tag the dosing-screen button is hidden. btnCancel_Click also uses Tag to
                // decide how the panel closes.
                if (Tag == null)
                {
                    btnDispense.Visible = false;
                }
                this.DispensingRules = Solsalio.Common.Common.GetDispensingRulesForListView();

                // On the first display ctCodeTables is still null, so this call binds nothing. The
                // combos are filled when ClearControls calls this method again below.
                LoadListsAndCombos();

                this.prescriptionDetailsPanel.InitComponent(MainSDIForm);

                ctCodeTables = ((App)MainSDIForm.appObject).CodeTables;
                this.prescription_grid.InitComponent(MainSDIForm);
                this.prescription_grid.BindingSourceChanged += new EventHandler(prescription_grid_BindingSourceChanged);

                // Loads the grid, and runs the refresh-time SystmOne sync when NeedsPatientRefresh
                // is set. ClearControls then unbinds everything before BindControls binds it
                // again.
                this.RefreshScreen();

                ClearControls();
                BindControls();
                SetFormState();
                SetButtonState();

                this.prescriptionDetailsPanel.DoseChangePanelVisibleChangeEvent += new EventHandler(prescriptionDetailsPanel_DoseChangePanelVisibleChangeEvent);
                this.prescriptionDetailsPanel.SplitsCheckedChangeEvent += new EventHandler(prescriptionDetailsPanel_SplitsCheckedChangeEvent);
                // Besides returning the result, this stores MainSDIForm.CurrentPatientID in
                // PatientID when a patient is active, and disables the grid and the action buttons
                // when none is.
                bool inactiveOrInvalid = CheckInactiveOrInvalid();
                // The conditions are checked left to right. The patient lookup, whose
                // Task.Run(...).Result waits on the UI thread, therefore runs only when a patient
                // is set, UseSystmOne is on and no bypass was requested.
                if ((PatientID > 0) && ((App)MainSDIForm.appObject).Preferences.GetBoolPreference("UseSystmOne") && !bypassSystemOneForDosingCheckedMode && Task.Run(() => PatientInfoServiceWrapper.GetPatient(MainSDIForm.Server, PatientID)).Result.DrFirstPatient)
                {
                    this.InitSystmOne();
                    // A sync here needs an active patient and add permission. Afterwards the
                    // screen is refreshed with DoSystmOneOnRefresh cleared, so that RefreshScreen
                    // does not sync a second time.
                    if (inactiveOrInvalid && ((App)MainSDIForm.appObject).SecurityAccessCollection.HasAddPermission(1, SecurityObjectID))
                    {
                        Solsalio.Integration.SystmOne.Classes.Enumerators.RXSyncResult syncResult = this._s1SyncMgmt.SystmOneSync(PatientID);
                        if (syncResult != Solsalio.Integration.SystmOne.Classes.Enumerators.RXSyncResult.WaitForSystmOne || syncResult != Solsalio.Integration.SystmOne.Classes.Enumerators.RXSyncResult.None)
                        {
                            DoSystmOneOnRefresh = false;
                            NeedsPatientRefresh = true;
                            RefreshScreen();
                        }
                    }
                }
            }
            catch (TortaraException er)
            {
                er.CallStack.Push(CLASS_NAME, stepID);
                throw er;
            }
            catch (SqlException sqlEX)
            {
                throw new TortaraException("", CLASS_NAME, stepID, sqlEX);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, stepID, ex);
            }
            finally
            {
                // Clears the loading flag even when an exception escapes, so that later clicks on
                // the day boxes are handled.
                bIsLoading = false;
            }
        }

        /// <summary>
        /// Creates the sync manager only when SystmOne is not bypassed. Otherwise _s1SyncMgmt keeps
        /// whatever it held before, which is null on first use.
        /// </summary>
        private void InitSystmOne()
        {
            string stepID = "InitSystmOne";
            try
            {
                if (!this.bypassSystemOneForDosingCheckedMode)
                {
                    this._s1SyncMgmt = new SystmOneSyncMgmt((SdiForm)MainSDIForm, (App)MainSDIForm.appObject, PatientID, false);
                }
            }
            catch (TortaraException er)
            {
                er.CallStack.Push(CLASS_NAME, stepID);
                throw er;
            }
            catch (SqlException sqlEX)
            {
                throw new TortaraException("", CLASS_NAME, stepID, sqlEX);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, stepID, ex);
            }
        }

        /// <summary>
        /// Signs off the selected prescription by stamping the time and the user and clearing any
        /// suspension. With no overlap it saves straight away. With exactly one overlapping script
        /// it saves and then shows a warning. With two or more it shows an error and saves nothing.
        /// Example: two other checked, active scripts of the same drug type that overlap the
        /// selected one give a count of 2, so the script stays unsigned.
        /// </summary>
        private void SignOffSelectedRx()
        {            
            string stepID = "SignOffSelectedRx";
            try
            {
               // Current is null when the grid holds no rows or nothing is selected, and that case
               // only shows a prompt.
               if (bindingSource.Current != null)
               {
                    // Returns 0 when EnableEnhancedSaftyRules is off, so sign-off then goes ahead
                    // without any overlap message.
                    int numOverlappingScripts = CheckForOverlappingScripts();

                    if (numOverlappingScripts == 0)
                    {
                        PharmacyPrescription rx = (PharmacyPrescription)bindingSource.Current;
                        rx.Signed_Off = DateTime.Now;
                        rx.Signed_Off_User_ID = ((App)MainSDIForm.appObject).UserID;
                        rx.Suspended = null;
                        rx.Suspended_By_User_ID = null;

                        SaveData();
                    }
                    else
                    {
                        string ovlpMsg = "";

                        if (numOverlappingScripts > 1)
                        {
                            ovlpMsg = "Error:: The selected patient has overlapping prescriptions." + Environment.NewLine +
                                      "You will need to correct this in SystmOne before dosing this patient!";

                        }
                        else
                        {
                            ovlpMsg = "Warning:: The selected patient has a prescription that overlaps with another." + Environment.NewLine +
                                      "Please check the patients dose amount before dispensing!";

                            // The single-overlap case repeats the sign-off above, so the
                            // prescription is already saved before the warning box appears.
                            PharmacyPrescription rx = (PharmacyPrescription)bindingSource.Current;
                            rx.Signed_Off = DateTime.Now;
                            rx.Signed_Off_User_ID = ((App)MainSDIForm.appObject).UserID;
                            rx.Suspended = null;
                            rx.Suspended_By_User_ID = null;

                            SaveData();
                        }

                        // Both overlap cases use this caption, whichever message text was chosen.
                        MessageBox.Show(ovlpMsg, "Error: Overlapping Prescriptions");

                    }
               }
               else
               {
                   MessageBox.Show("You must first select a prescription to sign off on.", "Select a prescription");
               }
            }
            catch (TortaraException er)
            {
                er.CallStack.Push(CLASS_NAME, stepID);
                throw er;
            }
            catch (SqlException sqlEX)
            {
                throw new TortaraException("", CLASS_NAME, stepID, sqlEX);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, stepID, ex);
            }
        }

        /// <summary>
        /// Counts the other prescriptions in the grid's list that clash with the selected one. A
        /// script counts only when it has a different Id, is neither suspended nor cancelled, has
        /// Checked set, shares the DrugTypeID and has an overlapping date range. The check runs
        /// only when the EnableEnhancedSaftyRules preference is on.
        /// </summary>
        private int CheckForOverlappingScripts()
        {
            string stepID = "ValidateNoScriptOverlap";
            try
            {
                int NumOverlappingScripts = 0;

                if (((App)MainSDIForm.appObject).Preferences.GetBoolPreference("EnableEnhancedSaftyRules"))
                {
                    PharmacyPrescription rx = (PharmacyPrescription)bindingSource.Current;
                    // Enumerates the whole binding source, so the count covers every prescription
                    // the grid holds. The selected one is among them and is skipped by the Id
                    // test.
                    foreach (PharmacyPrescription existingRx in bindingSource)
                    {
                        if (existingRx.Id != rx.Id && !existingRx.IsSuspended && !existingRx.Cancelled && existingRx.Checked)
                        {
                            if (existingRx.DrugTypeID == rx.DrugTypeID)
                            {
                                if (DoRxDateRangesOverlap(existingRx, rx))
                                {
                                    NumOverlappingScripts++;
                                }
                            }
                        }
                    }
                }
                return NumOverlappingScripts;
            }
            catch (TortaraException er)
            {
                er.CallStack.Push(CLASS_NAME, stepID);
                throw er;
            }
            catch (SqlException sqlEX)
            {
                throw new TortaraException("", CLASS_NAME, stepID, sqlEX);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, stepID, ex);
            }
        }

        /// <summary>
        /// Two ranges overlap when each starts before the other ends. Ranges that only touch count
        /// in one direction only: rx1 ending on the day rx2 starts is an overlap. Example: rx1 1–10
        /// and rx2 10–20 give 1&lt;20 true and 10&lt;10 false, but End 10 equals Start 10, so the
        /// result is true. Swapped, rx1 10–20 and rx2 1–10 give 10&lt;10 false and 20==1 false, so
        /// the result is false.
        /// </summary>
        private bool DoRxDateRangesOverlap(PharmacyPrescription rx1, PharmacyPrescription rx2)
        {
            string stepID = "DoRxDateRangesOverlap";
            try
            {
                return (rx1.Start_date < rx2.End_date && rx2.Start_date < rx1.End_date) || rx1.End_date == rx2.Start_date;
            }
            catch (TortaraException er)
            {
                er.CallStack.Push(CLASS_NAME, stepID);
                throw er;
            }
            catch (SqlException sqlEX)
            {
                throw new TortaraException("", CLASS_NAME, stepID, sqlEX);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, stepID, ex);
            }
        }

        /// <summary>
        /// Fills the schedule-type and phase-type combos through the code tables and then clears
        /// their selection.
        /// </summary>
        private void LoadListsAndCombos()
        {
            string stepID = MethodBase.GetCurrentMethod().Name;

            try
            {
                if (ctCodeTables != null)
                {
                    //Schedule Type Combo
                    ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboScheduleType, 41);
                    //Phase Type Combo
                    ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboPhaseType, 30);

                    // Resetting to -1 leaves both combos blank. The SelectedValue bindings or the
                    // user then choose the value.
                    cboScheduleType.SelectedIndex = -1;
                    cboPhaseType.SelectedIndex = -1;
                }
            }
            catch (TortaraException er)
            {
                er.CallStack.Push(CLASS_NAME, stepID);
                throw er;
            }
            catch (SqlException sqlEX)
            {
                throw new TortaraException("", CLASS_NAME, stepID, sqlEX);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, stepID, ex);
            }
        }

        /// <summary>
        /// Disables each weekday box whose ClinicOpen preference is off. It never enables a box, so
        /// ScheduleTypeChange enables boxes first and calls this afterwards to take the closed days
        /// back out.
        /// </summary>
        private void SetDaysPharmacyIsOpen()
        {
            string stepID = MethodBase.GetCurrentMethod().Name;

            try
            {
                if (!((App)MainSDIForm.appObject).Preferences.GetBoolPreference("ClinicOpenSunday"))
                {
                    this.chkDaysSunday.Enabled = false;
                }
                if (!((App)MainSDIForm.appObject).Preferences.GetBoolPreference("ClinicOpenMonday"))
                {
                    this.chkDaysMonday.Enabled = false;
                }
                if (!((App)MainSDIForm.appObject).Preferences.GetBoolPreference("ClinicOpenTuesday"))
                {
                    this.chkDaysTuesday.Enabled = false;
                }
                if (!((App)MainSDIForm.appObject).Preferences.GetBoolPreference("ClinicOpenWednesday"))
                {
                    this.chkDaysWednesday.Enabled = false;
                }
                if (!((App)MainSDIForm.appObject).Preferences.GetBoolPreference("ClinicOpenThursday"))
                {
                    this.chkDaysThursday.Enabled = false;
                }
                if (!((App)MainSDIForm.appObject).Preferences.GetBoolPreference("ClinicOpenFriday"))
                {
                    this.chkDaysFriday.Enabled = false;
                }
                if (!((App)MainSDIForm.appObject).Preferences.GetBoolPreference("ClinicOpenSaturday"))
                {
                    this.chkDaysSaturday.Enabled = false;
                }

            }
            catch (TortaraException er)
            {
                er.CallStack.Push(CLASS_NAME, stepID);
                throw er;
            }
            catch (SqlException sqlEX)
            {
                throw new TortaraException("", CLASS_NAME, stepID, sqlEX);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, stepID, ex);
            }
        }

        /// <summary>
        /// Binds the details panel, the four dispensing check boxes and the schedule controls to
        /// the grid's current binding source. Existing bindings are removed first, because WinForms
        /// throws when a second binding is added for the same property. Binding is suspended while
        /// they are added and resumed at the end. This runs again after every mode change and every
        /// save.
        /// </summary>
        private void BindControls()
        {
            string stepID = MethodBase.GetCurrentMethod().Name;
            try
            {
                // The grid can replace its binding source (see
                // prescription_grid_BindingSourceChanged), so the field is refreshed on each bind.
                bindingSource = prescription_grid.GetBindingSource();

                CommonMethods.UnbindControls(this);
                bindingSource.SuspendBinding();

                this.prescriptionDetailsPanel.BindControls(bindingSource);
                // These four flags are bound to properties of the prescription itself rather than
                // to its schedule detail. SaveData copies three of them to every row after a save.
                this.chk_Supervised.DataBindings.Add("Checked", bindingSource, "Supervised");
                this.chkMultiDoseBottle.DataBindings.Add("Checked", bindingSource, "Multiple_dose_bottle");
                this.chkDoseInClinic.DataBindings.Add("Checked", bindingSource, "Dose_In_Clinic");
                this.chkSplitClinicOnly.DataBindings.Add("Checked", bindingSource, "Split_clinic_only");

                BindScheduleControls();

                // bs_CurrentChanged recomputes the edit, suspend and sign-off buttons when the
                // grid selection moves.
                bindingSource.CurrentChanged += new EventHandler(bs_CurrentChanged);
                bindingSource.ResumeBinding();
            }
            catch (TortaraException er)
            {
                er.CallStack.Push(CLASS_NAME, stepID);
                throw er;
            }
            catch (SqlException sqlEX)
            {
                throw new TortaraException("", CLASS_NAME, stepID, sqlEX);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, stepID, ex);
            }
        }

        /// <summary>
        /// Uses dotted data members, so each control follows the PrescriptionSchedulePhaseChangeDtl
        /// object of whichever prescription is current. chkDays_CheckedChanged also writes the same
        /// day flags directly.
        /// </summary>
        private void BindScheduleControls()
        {
            string stepID = MethodBase.GetCurrentMethod().Name;
            try
            {
                
                cboScheduleType.DataBindings.Add("SelectedValue", bindingSource,
                                        "PrescriptionSchedulePhaseChangeDtl.iScheduleTypeID");

                cboPhaseType.DataBindings.Add("SelectedValue", bindingSource,
                                        "PrescriptionSchedulePhaseChangeDtl.iNewPhaseTypeID");                

                this.chkDaysSunday.DataBindings.Add("Checked", bindingSource,
                    "PrescriptionSchedulePhaseChangeDtl.bDDSunday");
                this.chkDaysMonday.DataBindings.Add("Checked", bindingSource,
                    "PrescriptionSchedulePhaseChangeDtl.bDDMonday");
                this.chkDaysTuesday.DataBindings.Add("Checked", bindingSource,
                    "PrescriptionSchedulePhaseChangeDtl.bDDTuesday");
                this.chkDaysWednesday.DataBindings.Add("Checked", bindingSource,
                    "PrescriptionSchedulePhaseChangeDtl.bDDWednesday");
                this.chkDaysThursday.DataBindings.Add("Checked", bindingSource,
                    "PrescriptionSchedulePhaseChangeDtl.bDDThursday");
                this.chkDaysFriday.DataBindings.Add("Checked", bindingSource,
                    "PrescriptionSchedulePhaseChangeDtl.bDDFriday");
                this.chkDaysSaturday.DataBindings.Add("Checked", bindingSource,
                    "PrescriptionSchedulePhaseChangeDtl.bDDSaturday");
                // The day count is bound as text. ScheduleTypeChange empties the box whenever the
                // schedule is not Every XX Days.
                this.txtXXDays.DataBindings.Add("Text", bindingSource,
                    "PrescriptionSchedulePhaseChangeDtl.iXXDays");
            }
            catch (TortaraException er)
            {
                er.CallStack.Push(CLASS_NAME, stepID);
                throw er;
            }
            catch (SqlException sqlEX)
            {
                throw new TortaraException("", CLASS_NAME, stepID, sqlEX);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, stepID, ex);
            }
        }

        /// <summary>
        /// Starts Insert mode. It rebinds, switches the mode before the grid adds a row so that
        /// SetFormState and SetButtonState see Insert, and then fills defaults on the new row. The
        /// clinic, bottle and split flags are copied from the patient's dose information when it
        /// exists, and ResetCurrentItem pushes them to the bound check boxes. The form is locked
        /// last, and redraw of pnlDetails is restored in finally even on failure.
        /// </summary>
        private void NewPrescription()
        {
            string stepID = MethodBase.GetCurrentMethod().Name;

            try
            {
                DisableRedraw(this.pnlDetails);
                CommonMethods.UnbindControls(this);
                BindControls();

                currentMode = FormModes.Insert;

                // Adds the blank row that becomes bindingSource.Current, which the cast below
                // relies on.
                prescription_grid.NewRow();

                SetFormState();
                SetButtonState(); // Disables both NEW and EDIT button

                prescriptionDetailsPanel.SetEnabledComponents();

                PharmacyPrescription rx = (PharmacyPrescription)bindingSource.Current;
                rx.Prescription_type_id = 1;

                // Makes two blocking service calls. The existence check comes first, so
                // GetDoseInfo is called only for patients who have dose information.
                if (Task.Run(() => DoseInfoServiceWrapper.ExistsDoseInformation(MainSDIForm.CurrentPatientID)).Result)
                {
                    DoseInfo doseInfo = Task.Run(() => DoseInfoServiceWrapper.GetDoseInfo(MainSDIForm.CurrentPatientID)).Result;

                    rx.Dose_in_clinic = doseInfo.bDoseInClinic;
                    rx.Multiple_dose_bottle = doseInfo.bMultiDoseBottle;
                    rx.Split_clinic_only = doseInfo.bSplitClinicOnly;

                    bindingSource.ResetCurrentItem();
                }

                // Called directly with null arguments, so that the clinic check boxes follow the
                // details panel's split state for the new row.
                prescriptionDetailsPanel_SplitsCheckedChangeEvent(this, null);
                // When the phase combo offers exactly one choice, that choice is selected for the
                // user.
                if (this.cboPhaseType.Items.Count == 1)
                {
                    this.cboPhaseType.SelectedIndex = 0;
                }

                
                // Takes the document lock and disables patient search, refresh and search-by on
                // the main form while the insert is open.
                LockForm();
            }
            catch (TortaraException er)
            {
                er.CallStack.Push(CLASS_NAME, stepID);
                throw er;
            }
            catch (SqlException sqlEX)
            {
                throw new TortaraException("", CLASS_NAME, stepID, sqlEX);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, stepID, ex);
            }
            finally
            {
                EnableRedraw(this.pnlDetails);
            }
        }

        /// <summary>
        /// Leaves Insert or Update mode. The current prescription is captured before the grid
        /// cancels, so that its Id can be selected again afterwards. The mode is set to Browse
        /// before SetFormState, SetButtonState and BindControls, so they lock the panel and show
        /// Close. The finally block re-expands the dose changes of whatever row is current, and
        /// restores redraw only when a current row exists.
        /// </summary>
        private void CancelAddorEdit()
        {
            string stepID = MethodBase.GetCurrentMethod().Name;
            try
            {
                DisableRedraw(this.pnlDetails);

                PharmacyPrescription rx = (PharmacyPrescription)bindingSource.Current;
                CommonMethods.RestoreLabels(this.pnlDetails, Color.Empty);
                lblRequired.Visible = false;

                // The grid receives the mode being left, so this call must come before currentMode
                // is reset.
                prescription_grid.CancelAddorEdit(currentMode);

                // You need to reset back to "Browse" before doing the Bind
                currentMode = FormModes.Browse;
                SetFormState();
                SetButtonState();

                currentMode = FormModes.Browse;
                BindControls();

                // Selects again the row captured before cancelling, then tells the details panel
                // that the current item changed.
                prescription_grid.SelectPrescription(rx.Id);

                this.prescriptionDetailsPanel.BindingSourceCurrentChanged();

                UnlockForm();
            }
            catch (TortaraException er)
            {
                er.CallStack.Push(CLASS_NAME, stepID);
                throw er;
            }
            catch (SqlException sqlEX)
            {
                throw new TortaraException("", CLASS_NAME, stepID, sqlEX);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, stepID, ex);
            }
            finally
            {
                if (bindingSource != null && bindingSource.Current != null)
                {
                    ((PharmacyPrescription)bindingSource.Current).EnlargeDoseChanges();

                    EnableRedraw(this.pnlDetails);
                }
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Returns false, clears the controls and disables the grid and the action buttons when the
        /// main form is inactive or no patient is chosen (ID 0). Otherwise it enables them, copies
        /// the current patient ID into PatientID and returns true.
        /// </summary>
        private bool CheckInactiveOrInvalid()
        {
            string stepID = MethodBase.GetCurrentMethod().Name;
            try
            {
                // If its inactive or no patient is selected, then 
                if ((MainSDIForm.isInactive) || (MainSDIForm.CurrentPatientID == 0))
                {
                    ClearControls();
                    this.pnlNewEditDelete.Enabled = false;
                    this.prescription_grid.Enabled = false;                    
                    return false;                    
                }
                else
                {
                    this.pnlNewEditDelete.Enabled = true;
                    this.prescription_grid.Enabled = true;
                }
                // Get the Patient ID
                PatientID = MainSDIForm.CurrentPatientID;
                return true;
            }
            catch (TortaraException er)
            {
                er.CallStack.Push(CLASS_NAME, stepID);
                throw er;
            }
            catch (SqlException sqlEX)
            {
                throw new TortaraException("", CLASS_NAME, stepID, sqlEX);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, stepID, ex);
            }
        }

        /// <summary>
        /// Unbinds everything, reapplies the closed-day rule and reloads the combos, then blanks
        /// every control under pnlDetails and nRightPanel. Controls are matched with an exact
        /// GetType comparison, so controls of a derived type are skipped. bIsLoading is held true
        /// during the loop so that the cleared day boxes don't write back to a prescription.
        /// </summary>
        public void ClearControls()
        {
            string stepID = MethodBase.GetCurrentMethod().Name;

            try
            {
                bIsLoading = true;

                CommonMethods.UnbindControls(this);
                SetDaysPharmacyIsOpen();
                LoadListsAndCombos();
                List<Control> cList = new List<Control>();

                // Both panels are walked. nRightPanel sits inside pnlDetails, so its controls are
                // collected twice and simply cleared twice.
                GetAllControls(ref cList, this.pnlDetails);
                GetAllControls(ref cList, this.nRightPanel);


                foreach (Control ctl in cList)
                {

                    if (ctl.GetType() == typeof(NSimpleTextBox))
                    {
                        ((NSimpleTextBox)ctl).Text = string.Empty;
                    }
                    if (ctl.GetType() == typeof(NJanusCalendar))
                    {
                        ((NJanusCalendar)ctl).BindableValue = DBNull.Value;
                    }
                    if (ctl.GetType() == typeof(NNumericTextBox))
                    {
                        ((NNumericTextBox)ctl).Text = string.Empty;
                    }

                    // A SelectedValue of -1 matches no item, which leaves the combo blank.
                    if (ctl.GetType() == typeof(NStandardCombo))
                    {
                        ((NStandardCombo)ctl).SelectedValue = -1;
                    }
                    if (ctl.GetType() == typeof(NCheckBox))
                    {
                        ((NCheckBox)ctl).Checked = false;
                    }
                    if (ctl.GetType() == typeof(NGrid))
                    {
                        
                        OrderDoseChangeDtlCollection doseChanges = new OrderDoseChangeDtlCollection();
                        ((NGrid)ctl).DataBindings.Clear();
                        ((NGrid)ctl).DataSource = null;
                        ((NGrid)ctl).Refresh();
                    }
                }

                bIsLoading = false;
            }
            catch (TortaraException er)
            {
                er.CallStack.Push(CLASS_NAME, stepID);
                throw er;
            }
            catch (SqlException sqlEX)
            {
                throw new TortaraException("", CLASS_NAME, stepID, sqlEX);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, stepID, ex);
            }
        }

        /// <summary>
        /// Appends every descendant of initialControl depth-first, each parent before its own
        /// children; initialControl itself is not added. Example: a panel holding a group box with
        /// two check boxes yields the group box, then one check box, then the other.
        /// </summary>
        public void GetAllControls(ref List<Control> controlCollection, Control initialControl)
        {
            string stepID = MethodBase.GetCurrentMethod().Name;
            try
            {

                //Recursive function - loops through all sub controls, and then all sub sub controls, until all controls are found
                foreach (Control childCtl in initialControl.Controls)
                {
                    controlCollection.Add(childCtl);

                    if (childCtl.Controls.Count > 0)
                    {
                        GetAllControls(ref controlCollection, childCtl);
                    }
                }
            }
            catch (TortaraException er)
            {
                er.CallStack.Push(CLASS_NAME, stepID);
                throw er;
            }
            catch (SqlException sqlEX)
            {
                throw new TortaraException("", CLASS_NAME, stepID, sqlEX);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, stepID, ex);
            }
        }

        /// <summary>
        /// Validates, then saves the current prescription through the service and folds the result
        /// back into the bound object. The drug type and dose type change details are copied into
        /// DrugTypeID and DoseTypeID. The first dose change entry supplies the current primary and
        /// secondary amounts, so at least one entry must exist. Dose changes are reduced before the
        /// call and enlarged again afterwards and in finally. When validation fails it returns
        /// false without saving, and the mode and the lock stay as they were.
        /// </summary>
        private bool SaveData()
        {
            string stepID = MethodBase.GetCurrentMethod().Name;
            try
            {
                DisableRedraw(this.pnlDetails);

                // The wait cursor is reset to the default cursor in finally.
                this.Cursor = Cursors.WaitCursor;
                bool passedValidation = ValidateDetails();

                if (passedValidation == true) //passed validation, save
                {
                    PharmacyPrescription currentPrescription = ((PharmacyPrescription)bindingSource.Current);

                    //Convert any Rx.PrecriptionDrugChangeDtl values to Rx.DrugTypeID

                    currentPrescription.DrugTypeID = currentPrescription.PrescriptionDrugTypeChangeDtl.iNewDrugTypeID;
                    currentPrescription.DoseTypeID = currentPrescription.PrescriptionDrugTypeChangeDtl.iNewDoseTypeID;

                    currentPrescription.CurrentUser = ((App)MainSDIForm.appObject).UserID;
                    currentPrescription.Entered_by = ((App)MainSDIForm.appObject).UserID;
                    // Entry 0 is read as the current dose, and its double amounts are cast to
                    // decimal for the prescription fields.
                    currentPrescription.Current_primary_dose_amount = (decimal)currentPrescription.PrescriptionDoseChangeDtl[0].dblDose1Amount;
                    currentPrescription.Current_secondary_dose_amount = (decimal)currentPrescription.PrescriptionDoseChangeDtl[0].dblDose2Amount;

                    // ReduceDoseChanges runs just before the service call and EnlargeDoseChanges
                    // just after it.
                    currentPrescription.ReduceDoseChanges();

                    currentPrescription.CurrentUser = ((App)MainSDIForm.appObject).UserID;
                    // Blocks the UI thread until the service returns the saved prescription.
                    PharmacyPrescription result = Task.Run(() => PharmacyPrescriptionServiceWrapper.SavePharmacyPrescription(currentPrescription)).Result;

                    // Copies into the existing object rather than replacing it, so the binding
                    // source keeps the same item and the grid row stays bound to it.
                    CopyRxProperties(currentPrescription, result);

                    currentPrescription.EnlargeDoseChanges();
                    this.prescription_grid.CompleteSave();

                    // Clinic, bottle and split flags are treated as patient-wide here. Every
                    // prescription in the list gets the values just saved, although only the
                    // current one was sent to the service.
                    foreach (PharmacyPrescription rx in bindingSource.List)
                    {
                        rx.Dose_in_clinic = currentPrescription.Dose_in_clinic;
                        rx.Multiple_dose_bottle = currentPrescription.Multiple_dose_bottle;
                        rx.Split_clinic_only = currentPrescription.Split_clinic_only;
                    }

                    // The mode returns to Browse before rebinding, so the rebind and the selection
                    // by Id run in browse state.
                    currentMode = FormModes.Browse;
                    BindControls();
                    prescription_grid.SelectPrescription(currentPrescription.Id);

                    this.prescriptionDetailsPanel.BindingSourceCurrentChanged();
                }
                // Validation is tested again here, so a failed save skips the notification and
                // keeps the lock.
                if (passedValidation == true)
                {
                    // Dose-info listeners are told of the change unless SystmOne was bypassed.
                    if (!this.bypassSystemOneForDosingCheckedMode)
                    {
                        MainSDIForm.OnDoseInfoChanged(); 
                    }

                    UnlockForm();
                }
                
                return passedValidation;
            }
            catch (TortaraException er)
            {
                er.CallStack.Push(CLASS_NAME, stepID);
                throw er;
            }
            catch (SqlException sqlEX)
            {
                throw new TortaraException("", CLASS_NAME, stepID, sqlEX);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, stepID, ex);
            }
            finally
            {
                if (bindingSource != null && bindingSource.Current != null)
                {
                    ((PharmacyPrescription)bindingSource.Current).EnlargeDoseChanges();
                    EnableRedraw(this.pnlDetails);
                }
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Copies every public writable property of PharmacyPrescription from copyFrom to copyTo by
        /// reflection. Properties of reference type end up shared between the two objects rather
        /// than duplicated. Read-only properties keep the value copyTo already had.
        /// </summary>
        private void CopyRxProperties(PharmacyPrescription copyTo, PharmacyPrescription copyFrom)
        {
            string stepID = "CopyRxProperties";
            try
            {

                foreach (PropertyInfo prop in typeof(PharmacyPrescription).GetProperties())
                {
                    if (prop.CanWrite)
                    {
                        prop.SetValue(copyTo, prop.GetValue(copyFrom, null), null);
                    }
                }
            }
            catch (TortaraException er)
            {
                er.CallStack.Push(CLASS_NAME, stepID);
                throw er;
            }
            catch (SqlException sqlEX)
            {
                throw new TortaraException("", CLASS_NAME, stepID, sqlEX);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, stepID, ex);
            }

        }

        /// <summary>
        /// Builds a WM_SETREDRAW message with wParam 0 and the given control's handle, and passes
        /// it to this control's WndProc to stop repainting. Each call is paired with EnableRedraw,
        /// usually in a finally block. Reading Handle creates the window handle if it does not
        /// exist yet.
        /// </summary>
        private void DisableRedraw(Control windowsControl)
        {
            string stepID = MethodBase.GetCurrentMethod().Name;

            try
            {
                Message m = default(Message);
                m.HWnd = windowsControl.Handle;
                m.WParam = IntPtr.Zero;
                m.LParam = IntPtr.Zero;
                m.Msg = (int)TortaraMessages.WM_SETREDRAW;

                this.WndProc(ref m);
            }
            catch (TortaraException er)
            {
                er.CallStack.Push(CLASS_NAME, stepID);
                throw er;
            }
            catch (SqlException sqlEX)
            {
                throw new TortaraException("", CLASS_NAME, stepID, sqlEX);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, stepID, ex);
            }
        }

        /// <summary>
        /// Sends the same message with wParam 1 to turn painting back on, then calls Refresh so
        /// that changes made while painting was off are drawn at once.
        /// </summary>
        private void EnableRedraw(Control windowsControl)
        {
            string stepID = MethodBase.GetCurrentMethod().Name;
            try
            {
                Message m = default(Message);
                m.HWnd = windowsControl.Handle;
                m.WParam = new IntPtr(1);
                m.LParam = IntPtr.Zero;
                m.Msg = (int)TortaraMessages.WM_SETREDRAW;

                this.WndProc(ref m);

                windowsControl.Refresh();
            }
            catch (TortaraException er)
            {
                er.CallStack.Push(CLASS_NAME, stepID);
                throw er;
            }
            catch (SqlException sqlEX)
            {
                throw new TortaraException("", CLASS_NAME, stepID, sqlEX);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, stepID, ex);
            }
        }
        
        /// <summary>
        /// Warns when the longest gap between pickups is as long as the prescription or longer, and
        /// returns false if the user chooses Cancel. Schedule ids 2 to 5 use fixed gaps. Id 1
        /// counts the unticked weekday boxes, and id 6 uses iXXDays minus one. Any other id leaves
        /// the gap at 0.
        /// </summary>
        private bool CheckValidTakeOuts()
        {
            string stepID = MethodBase.GetCurrentMethod().Name;
            try
            {
                bool proceed = true;

                PharmacyPrescription rx = (PharmacyPrescription)bindingSource.Current;

                TimeSpan duration = ((PharmacyPrescription)bindingSource.Current).End_date - ((PharmacyPrescription)bindingSource.Current).Start_date;
                // Days drops any time of day. Adding one counts both the start and the end date,
                // so a script running from the 1st to the 7th gives 7 days.
                int DaysInPrescription = duration.Days + 1;
                int MaxDaysBetweenPickUps;

                MaxDaysBetweenPickUps = 0;

                switch ( rx.PrescriptionSchedulePhaseChangeDtl.iScheduleTypeID  )
                {
                    case 1:  //"Daily"
                        // Counts the unticked days. Example: pickups on Monday, Wednesday and
                        // Friday leave 4 days unticked. A 3-day script then gives 4 >= 3 and shows
                        // the warning, while a 14-day script passes.
                        foreach (NCheckBox cb in new NCheckBox[] { this.chkDaysSunday, this.chkDaysMonday, this.chkDaysTuesday, this.chkDaysWednesday, this.chkDaysThursday, this.chkDaysFriday, this.chkDaysSaturday })
                        {
                            if (!cb.Checked)
                            {
                                MaxDaysBetweenPickUps++;
                            }
                        }
                        break;
                    case 2: //"Weekly"
                        MaxDaysBetweenPickUps = 6;
                        break;
                    case 3: //"Fortnightly"
                        MaxDaysBetweenPickUps = 13;
                        break;
                    case 4: //"Three-Weekly"
                        MaxDaysBetweenPickUps = 20;
                        break;
                    case 5: //"Monthly"
                        MaxDaysBetweenPickUps = 27;
                        break;
                    case 6: //"Every XX Days"
                        // Example: pickups every 10 days give a gap of 9, so a script of 9 days or
                        // fewer brings up the prompt.
                        MaxDaysBetweenPickUps = rx.PrescriptionSchedulePhaseChangeDtl.iXXDays-1;
                        break;
                }

                if (MaxDaysBetweenPickUps >= DaysInPrescription)
                {
                    if (MessageBox.Show("This pickup schedule could result in an incorrect number of take outs units being generated in Prepare Daily Pour, or make it impossible to dispense the dose.  It is recommended that you change the schedule such that days not included in this script are marked as present.  If you wish to continue Press OK, to edit the schedule press Cancel", 
                                "Confirm Take Out Schedule", MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        proceed = true;
                    }
                    else 
                    {
                        proceed = false;
                    }
                }
                return proceed;
            }
            catch (TortaraException er)
            {
                er.CallStack.Push(CLASS_NAME, stepID);
                throw er;
            }
            catch (SqlException sqlEX)
            {
                throw new TortaraException("", CLASS_NAME, stepID, sqlEX);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, stepID, ex);
            }
        }

        /// <summary>
        /// Enters Update mode when the user has edit permission and the Edit button is enabled, so
        /// a call made while the button is disabled does nothing. The mode is set first, so that
        /// SetFormState unlocks the panels and SetButtonState disables the other actions. Then the
        /// clinic boxes follow the split state and the document is locked. txtXXDays is required
        /// only for an Every XX schedule. With UseSystmOne on, the prescription number is made
        /// read-only.
        /// </summary>
        void EditRow()
        {
            string stepID = MethodBase.GetCurrentMethod().Name;

            try
            {
                if (((App)MainSDIForm.appObject).SecurityAccessCollection.HasEditPermission(1, SecurityObjectID) && btnEdit.Enabled)
                {
                    this.currentMode = FormModes.Update;

                    var rx = (PharmacyPrescription)bindingSource.Current;

                    SetFormState();
                    SetButtonState();

                    prescriptionDetailsPanel_SplitsCheckedChangeEvent(this, null);
                    prescriptionDetailsPanel.SetEnabledComponents();

                    LockForm();

                    string scheduleString = cboScheduleType.Text;
                    // Matches on the text rather than the value, so any schedule whose name starts
                    // with Every and contains XX counts.
                    if (scheduleString.StartsWith("Every") && scheduleString.Contains("XX"))
                    {
                        this.txtXXDays.Required = true;
                    }
                    else
                    {
                        this.txtXXDays.Required = false;
                    }
                        if (((App)MainSDIForm.appObject).Preferences.GetBoolPreference("UseSystmOne"))
                    {
                        this.prescriptionDetailsPanel.txtRxNum.ReadOnly = true;


                    }
                }
            }
            catch (TortaraException er)
            {
                er.CallStack.Push(CLASS_NAME, stepID);
                throw er;
            }
            catch (SqlException sqlEX)
            {
                throw new TortaraException("", CLASS_NAME, stepID, sqlEX);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, stepID, ex);
            }
        }

        /// <summary>
        /// Copies the phase, the schedule type and the pickup days of rx straight into the
        /// controls, and has the details panel fill its own fields from rx.
        /// </summary>
        private void FillControlsForSystmOne(PharmacyPrescription rx)
        {
            string stepID = "FillControlsForSystmOne";
            try
            {

                PharmacyPrescription currentPrescription = ((PharmacyPrescription)bindingSource.Current);

                prescriptionDetailsPanel.FillInControlsForSystmOne(rx);

                this.cboPhaseType.SelectedValue = rx.PrescriptionSchedulePhaseChangeDtl.iNewPhaseTypeID;
                this.cboScheduleType.SelectedValue = rx.PrescriptionSchedulePhaseChangeDtl.iScheduleTypeID;
                this.chkDaysMonday.Checked = rx.PrescriptionSchedulePhaseChangeDtl.bDDMonday;
                this.chkDaysTuesday.Checked = rx.PrescriptionSchedulePhaseChangeDtl.bDDTuesday;
                this.chkDaysWednesday.Checked = rx.PrescriptionSchedulePhaseChangeDtl.bDDWednesday;
                this.chkDaysThursday.Checked = rx.PrescriptionSchedulePhaseChangeDtl.bDDThursday;
                this.chkDaysFriday.Checked = rx.PrescriptionSchedulePhaseChangeDtl.bDDFriday;
                this.chkDaysSaturday.Checked = rx.PrescriptionSchedulePhaseChangeDtl.bDDSaturday;
                this.chkDaysSunday.Checked = rx.PrescriptionSchedulePhaseChangeDtl.bDDSunday;
            }
            catch (TortaraException er)
            {
                er.CallStack.Push(CLASS_NAME, stepID);
                throw er;
            }
            catch (SqlException sqlEX)
            {
                throw new TortaraException("", CLASS_NAME, stepID, sqlEX);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, stepID, ex);
            }
        }

        /// <summary>
        /// Asks for confirmation, then suspends the current prescription: it stamps the suspension
        /// time and user, clears the sign-off fields, saves and updates the Suspend button. A
        /// terminated (cancelled) script is refused with a message, and a script that is already
        /// suspended is left alone. Errors are shown here rather than rethrown, and the grid is
        /// refreshed in finally whichever path ran.
        /// </summary>
        private void SuspendPrescription()
        {
            string stepID = MethodBase.GetCurrentMethod().Name;

            try
            {
                if (bindingSource.Current != null)
                {
                    // The confirmation comes before the state checks, so a terminated script is
                    // refused only after the user has said Yes.
                    if (MessageBox.Show("Are you sure you would like to suspend this prescription?", "Confirm Suspension", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        PharmacyPrescription rx = (PharmacyPrescription)bindingSource.Current;
                        if (rx.Cancelled == false)
                        {
                            if (rx.Suspended == null)
                            {
                                rx.Suspended = DateTime.Now;
                                rx.Suspended_By_User_ID = ((App)MainSDIForm.appObject).UserID;
                                rx.Signed_Off = null;
                                rx.Signed_Off_User_ID = null;
                                rx.Signed_Off_User_Display_ID = "";

                                SaveData();

                                // In Browse mode the button now ends up disabled, because
                                // Suspended has a value.
                                SetSuspendButton();
                            }
                        }
                        else
                        {
                            MessageBox.Show("You may not suspend a terminated prescription.");
                        }
                    }
                }
                else
                {
                    MessageBox.Show("You must first select a prescription.", "Select a prescription");
                }
                return;
            }
            catch (TortaraException er)
            {
                er.CallStack.Push(CLASS_NAME, stepID);

                Error.Show(er);
            }
            catch (SqlException sqlEX)
            {
                Error.Show(new TortaraException("", CLASS_NAME, stepID, sqlEX));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, stepID, ex));
            }
            finally
            {
                prescription_grid.RefreshComponent();
            }
        }

        /// <summary>
        /// Enables Suspend only in Browse mode, with a current prescription that has no suspension
        /// date. Every other case disables it.
        /// </summary>
        public void SetSuspendButton()
        {
            string stepID = "SetSuspendButton";

            try
            {
                if (bindingSource != null && bindingSource.Current != null && currentMode == FormModes.Browse)
                {
                    PharmacyPrescription rx = (PharmacyPrescription)bindingSource.Current;
                    if ((rx != null))
                    {
                        if (!rx.Suspended.HasValue)
                        {
                            this.btnSuspend.Enabled = true;
                        }
                        else
                        {
                            this.btnSuspend.Enabled = false;
                        }
                    }
                    else
                    {
                        this.btnSuspend.Enabled = false;
                    }
                }
                else
                {
                    this.btnSuspend.Enabled = false;
                }
            }
            catch (TortaraException er)
            {
                er.CallStack.Push(CLASS_NAME, stepID);
                throw er;
            }
            catch (SqlException sqlEX)
            {
                throw new TortaraException("", CLASS_NAME, stepID, sqlEX);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, stepID, ex);
            }
        }

        // Controls button state and the status of the Home/Patient Record.
        void SetButtonState()
        {
            // Sets the buttons for the current mode. Update disables every action and shows Save.
            // Insert disables New, lets SetEditButton decide Edit and shows Save and Cancel.
            // Browse enables New and Edit by permission, sets Dispense, hides Save and renames
            // Cancel to Close. After the switch, a SystmOne patient with UseSystmOne on has New
            // disabled in every mode.
            string stepID = MethodBase.GetCurrentMethod().Name;
            try
            {
                switch (currentMode)
                {
                    case FormModes.Update:// If we are in Edit Mode, Disable Edit Button
                        this.btnEdit.Enabled = false;
                        this.btnNew.Enabled = false;
                        this.btnSuspend.Enabled = false;
                        this.btnSignOff.Enabled = false;
                        this.btnDispense.Enabled = false;

                        this.btnSave.Enabled = true;
                        this.btnSave.Visible = true;
                        this.btnCancel.Text = "&Cancel";
                        break;

                    case FormModes.Insert: //If we are in Insert mode, and there is no active Patient, Disable Edit Buttons
                        this.btnNew.Enabled = false;
                        // currentMode is Insert at this point, so SetEditButton disables Edit.
                        SetEditButton();
                        this.btnSave.Enabled = true;
                        this.btnSave.Visible = true;
                        this.btnCancel.Enabled = true;
                        this.btnCancel.Text = "&Cancel";
                        this.btnDispense.Enabled = false;
                        break;

                    case FormModes.Browse:

                        if (((App)MainSDIForm.appObject).SecurityAccessCollection.HasAddPermission(1, SecurityObjectID))
                        {
                            this.btnNew.Enabled = true;
                        }
                        else
                        {
                            this.btnNew.Enabled = false;
                        }

                        // Without edit permission SetEditButton is not called, and Edit keeps its
                        // previous state.
                        if (((App)MainSDIForm.appObject).SecurityAccessCollection.HasEditPermission(1, SecurityObjectID))
                        {
                            SetEditButton();
                        }

                        ((App)MainSDIForm.appObject).SecurityAccessCollection.HasDeletePermission(1, SecurityObjectID); 


                        SetDispenseButton();

                        // We aren't Editing, so disable Save and show Close;
                        this.btnSave.Enabled = false;
                        this.btnSave.Visible = false;
                        this.btnCancel.Text = "&Close";
                        break;
                }

                // The patient record is fetched with a blocking call before the UseSystmOne
                // preference is checked.
                PatientInfo patientInfo = Task.Run(() => PatientInfoServiceWrapper.GetPatient(MainSDIForm.Server, PatientID)).Result;
                if (((App)MainSDIForm.appObject).Preferences.GetBoolPreference("UseSystmOne") && patientInfo.DrFirstPatient)
                {
                    btnNew.Enabled = false;
                }
            }
            catch (TortaraException er)
            {
                er.CallStack.Push(CLASS_NAME, stepID);
                throw er;
            }
            catch (SqlException sqlEX)
            {
                throw new TortaraException("", CLASS_NAME, stepID, sqlEX);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, stepID, ex);
            }
        }

        /// <summary>
        /// Edit is disabled in Insert mode and when the grid has no prescriptions. With access
        /// permission and an active form, &amp;&amp; binds tighter than ||. Edit is therefore
        /// enabled when the mode is not Update and the script is not suspended, past its end date
        /// or cancelled. It is also enabled in any case when UseSystmOne is off or the patient is
        /// not a SystmOne patient. Example: a suspended script of a patient who is not a SystmOne
        /// patient still has Edit enabled.
        /// </summary>
        protected void SetEditButton()
        {
            string stepID = MethodBase.GetCurrentMethod().Name;

            try
            {
                // Starts true, so with no current row only the mode, count and permission checks
                // apply.
                bool suspandConditionMet = true;
                if (bindingSource != null && bindingSource.Current != null)
                {
                    PharmacyPrescription rx = (PharmacyPrescription)bindingSource.Current;
                    if (rx.Suspended.HasValue || rx.End_date < DateTime.Today || rx.Cancelled)
                    {
                        suspandConditionMet = false;
                    }
                }

                if (currentMode != FormModes.Insert)
                {
                    if (prescription_grid.NumberOfPrescriptionsAvailable > 0)
                    {
                        if (!MainSDIForm.isInactive)
                        {
                            if ((((App)MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission(1, SecurityObjectID)))
                            {
                                if (!(currentMode == FormModes.Update) && suspandConditionMet || !((App)MainSDIForm.appObject).Preferences.GetBoolPreference("UseSystmOne") || !bIsSystemOnePatient)
                                {
                                    this.btnEdit.Enabled = true;
                                }
                                else
                                {
                                    this.btnEdit.Enabled = false;
                                }
                            }
                            else
                            {
                                // Without access permission, Edit is turned off only when edit
                                // permission is also missing and the script is otherwise editable.
                                // In other cases it keeps its previous state.
                                if (!((App)MainSDIForm.appObject).SecurityAccessCollection.HasEditPermission(1, SecurityObjectID) && suspandConditionMet)
                                {
                                    this.btnEdit.Enabled = false;
                                }
                            }
                        }
                    }
                    else
                    {
                        this.btnEdit.Enabled = false;
                    }

                }
                else
                {
                    this.btnEdit.Enabled = false;
                }
            }
            catch (TortaraException er)
            {
                er.CallStack.Push(CLASS_NAME, stepID);
                throw er;
            }
            catch (SqlException sqlEX)
            {
                throw new TortaraException("", CLASS_NAME, stepID, sqlEX);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, stepID, ex);
            }
        }

        /// <summary>
        /// Enables the dosing-screen button in Browse when the grid has prescriptions and the main
        /// form is active, and disables it in Update.
        /// </summary>
        protected void SetDispenseButton()
        {
            string stepID = MethodBase.GetCurrentMethod().Name;

            try
            {
                if (currentMode != FormModes.Insert)
                {
                    if (prescription_grid.NumberOfPrescriptionsAvailable > 0)
                    {
                        if (!MainSDIForm.isInactive)
                        {
                            if (currentMode != FormModes.Update)
                            {
                                this.btnDispense.Enabled = true;
                            }
                            else
                            {
                                this.btnDispense.Enabled = false;
                            }
                        }
                    }
                    else
                    {
                        this.btnEdit.Enabled = false;
                    }

                }
                else
                {
                    this.btnEdit.Enabled = false;
                }
            }
            catch (TortaraException er)
            {
                er.CallStack.Push(CLASS_NAME, stepID);
                throw er;
            }
            catch (SqlException sqlEX)
            {
                throw new TortaraException("", CLASS_NAME, stepID, sqlEX);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, stepID, ex);
            }
        }

        /// <summary>
        /// Locks or unlocks the editing panels to match currentMode, with redraw suspended while it
        /// works. Insert and Update unlock the details panel and the right panel, and disable the
        /// grid so the selection can't move during an edit. They also enable the two split options
        /// only when the current script is dosed in clinic. Browse does the reverse.
        /// ApplyFormElementStatuses runs after the mode-specific settings.
        /// </summary>
        private void SetFormState()
        {
            string stepID = MethodBase.GetCurrentMethod().Name;

            try
            {
                DisableRedraw(this.pnlDetails);
                switch (currentMode)
                {
                    case FormModes.Update:
                        prescription_grid.Enabled = false;
                        prescriptionDetailsPanel.LockPanel = false;
                        CommonMethods.LockControls(this.nRightPanel, false);
                        if (bindingSource != null && bindingSource.Current != null)
                        {
                            PharmacyPrescription rx = (PharmacyPrescription)bindingSource.Current;
                            this.chkDoseInClinic.Enabled = rx.Dose_in_clinic;
                            this.chkSplitClinicOnly.Enabled = rx.Dose_in_clinic;
                        }
                        break;

                    case FormModes.Insert:
                        prescription_grid.Enabled = false;
                        prescriptionDetailsPanel.LockPanel = false;
                        CommonMethods.LockControls(this.nRightPanel, false);
                        if (bindingSource != null && bindingSource.Current != null)
                        {
                            PharmacyPrescription rx = (PharmacyPrescription)bindingSource.Current;
                            this.chkDoseInClinic.Enabled = rx.Dose_in_clinic;
                            this.chkSplitClinicOnly.Enabled = rx.Dose_in_clinic;
                        }
                        break;

                    case FormModes.Browse:
                        prescription_grid.Enabled = true;
                        prescriptionDetailsPanel.LockPanel = true;
                        CommonMethods.LockControls(this.nRightPanel, true);
                        break;
                }
                ApplyFormElementStatuses();
            }
            catch (TortaraException er)
            {
                er.CallStack.Push(CLASS_NAME, stepID);
                throw er;
            }
            catch (SqlException sqlEX)
            {
                throw new TortaraException("", CLASS_NAME, stepID, sqlEX);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, stepID, ex);
            }
            finally
            {
                // Runs in finally, so a failure above does not leave the panel frozen.
                EnableRedraw(this.pnlDetails);
            }
        }

        /// <summary>
        /// This function places a lock on the current screen, and doc.
        /// </summary>
        private void LockForm()
        {
            // Names the lock from the patient display name up to its first hyphen, and disables
            // patient search, refresh and search-by on the main form.
            string stepID = MethodBase.GetCurrentMethod().Name;

            try
            {
                // Now we need to do the OnSystemLock Doc call
                LockDocEventArgs lockDocEventArgs = null;
                lockDocEventArgs = new LockDocEventArgs(MainSDIForm.CurrentPatientDisplayName.Split('-')[0], MainSDIForm.CurrentPatientID);

                MainSDIForm.toolPatientSearch.Enabled = false;
                MainSDIForm.toolRefreshList.Enabled = false;
                MainSDIForm.toolSearchBy.Enabled = false;

                // When the panel is hosted in a PopupDialog the document lock event is not raised,
                // though the toolbar tools above are still disabled.
                if (this.ParentForm.GetType() != typeof(PopupDialog)) MainSDIForm.OnSystemLockDoc(btnEdit, lockDocEventArgs);
            }
            catch (TortaraException er)
            {
                er.CallStack.Push(CLASS_NAME, stepID);
                throw er;
            }
            catch  (SqlException sqlEX)
            {
                throw new TortaraException("", CLASS_NAME, stepID, sqlEX);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, stepID, ex);
            }
        }

        /// <summary>
        /// Releases the lock only when this document holds one. The lock is named from the text
        /// before the first hyphen of the active document's title.
        /// </summary>
        private void UnlockForm()
        {
            string stepID = MethodBase.GetCurrentMethod().Name;

            try
            {
                if (this.IsLocked == true)
                {
                    UnlockDocEventArgs unlockDocEventArgs = new UnlockDocEventArgs(MainSDIForm.dwManager.ActiveDocument.Text.Split('-')[0]);

                    MainSDIForm.OnUnlockDoc(this, unlockDocEventArgs);
                }
            }
            catch (TortaraException er)
            {
                er.CallStack.Push(CLASS_NAME, stepID);
                throw er;
            }
            catch (SqlException sqlEX)
            {
                throw new TortaraException("", CLASS_NAME, stepID, sqlEX);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, stepID, ex);
            }
        }

        /// <summary>
        /// For schedules whose name contains XX after its first character, rejects a typed day
        /// count of zero or less; an empty box passes this check. For every other schedule, at
        /// least one pickup day must be ticked. Each failure shows its own message box and returns
        /// false.
        /// </summary>
        private bool ValidateScheduleType()
        {
            string stepID = "ValidateScheduleType()";
            bool retValue;
            try
            {

                // IndexOf returns 0 when the text starts with XX and -1 when XX is absent, and
                // only a positive index takes this branch.
                if (((NStandardCombo)cboScheduleType).Text.IndexOf("XX", 0) > 0)
                {
                    // Convert.ToInt32 throws on non-numeric text, and the catch below wraps that
                    // into a TortaraException.
                    if (txtXXDays.Text.Length > 0 && Convert.ToInt32(txtXXDays.Text) <= 0)
                    {
                        MessageBox.Show("Every XX Days requires a number greater than 0", "Invalid Number of Days",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        retValue = false;
                    }
                    else
                    {
                        retValue = true;
                    }
                }
                else
                {
                    Boolean checkedOne = false;
                    // Stops at the first ticked box, so one pickup day is enough.
                    foreach (NCheckBox cb in new NCheckBox[] { this.chkDaysSunday, this.chkDaysMonday, this.chkDaysTuesday, this.chkDaysWednesday, this.chkDaysThursday, this.chkDaysFriday, this.chkDaysSaturday })
                    {
                        if (cb.Checked)
                        {
                            checkedOne = true;
                            break;
                        }
                    }

                    if (!checkedOne)
                    {
                        MessageBox.Show(
                            "You must choose a day for the patient to return on and a valid dose type for that day",
                            "Dose Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        retValue = false;
                    }
                    else
                    {
                        retValue = true;
                    }
                }

            }
            catch (TortaraException er)
            {
                er.CallStack.Push(CLASS_NAME, stepID);
                throw er;
            }
            catch (SqlException sqlEX)
            {
                throw new TortaraException("", CLASS_NAME, stepID, sqlEX);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, stepID, ex);
            }
            return retValue; 
        }

        /// <summary>
        /// Returns false only when the user presses Cancel on the overlap warning.
        /// </summary>
        private bool ValidatePrescriptionOverlap()
        {
            string stepID = MethodBase.GetCurrentMethod().Name;
            try
            {
                if (MessageBox.Show("This prescription overlaps with another.  The doses will be combined where possible for dispensing. If the other prescription(s) are no longer required they should be terminated. Press OK to Confirm", "Confirm Overlapping Prescription", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (TortaraException er)
            {
                er.CallStack.Push(CLASS_NAME, stepID);
                throw er;
            }
            catch (SqlException sqlEX)
            {
                throw new TortaraException("", CLASS_NAME, stepID, sqlEX);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, stepID, ex);
            }
        }
        private bool ValidateDelete()
        {
            string stepID = MethodBase.GetCurrentMethod().Name;

            try
            {
                if (MessageBox.Show("Are you sure you want to terminate this prescription?" + Environment.NewLine +
                    "This cannot be un-done!", "Confirm Prescription Termination", 
                        MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (TortaraException er)
            {
                er.CallStack.Push(CLASS_NAME, stepID);
                throw er;
            }
            catch (SqlException sqlEX)
            {
                throw new TortaraException("", CLASS_NAME, stepID, sqlEX);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, stepID, ex);
            }
        }

        /// <summary>
        /// Clears earlier marks, then runs the required-field check on pnlDetails. When that check
        /// fails, lblRequired is shown and ValidateData is skipped, so no dose or schedule message
        /// boxes appear. Returns true only when both checks pass.
        /// </summary>
        private bool ValidateDetails()
        {
            string stepID = MethodBase.GetCurrentMethod().Name;

            try
            {
                CommonMethods.RestoreLabels(this.pnlDetails, Color.Empty);
                lblRequired.Visible = false;

                bool isValid = false;
                bool resetState = !CommonMethods.ResetLabel(this.pnlDetails, Color.Firebrick);

                if (resetState == false)
                {
                    lblRequired.Visible = true;
                }

                if (resetState == true)
                {
                    isValid = ValidateData();
                }

                return (resetState && isValid);
            }
            catch (TortaraException er)
            {
                er.CallStack.Push(CLASS_NAME, stepID);
                throw er;
            }
            catch (SqlException sqlEX)
            {
                throw new TortaraException("", CLASS_NAME, stepID, sqlEX);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, stepID, ex);
            }
        }

        /// <summary>
        /// Dose amounts are checked first. Because &amp;&amp; short-circuits, the schedule check
        /// and its message box run only when the doses are valid.
        /// </summary>
        private bool ValidateData()
        {
            string stepID = MethodBase.GetCurrentMethod().Name;

            try
            {
                if (this.prescriptionDetailsPanel.ValidateDoseAmounts() && ValidateScheduleType())
                {
                    return true;
                }
                return false;
            }
            catch (TortaraException er)
            {
                er.CallStack.Push(CLASS_NAME, stepID);
                throw er;
            }
            catch (SqlException sqlEX)
            {
                throw new TortaraException("", CLASS_NAME, stepID, sqlEX);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, stepID, ex);
            }
        }

        /// <summary>
        /// Releases the lock, marks the screen for a patient reload and clears the patient on the
        /// main form.
        /// </summary>
        private void ClearPrescription()
        {
            string stepID = MethodBase.GetCurrentMethod().Name;
            try
            {
                UnlockForm();
                NeedsPatientRefresh = true;
                MainSDIForm.ClearPatient();
            }
            catch (TortaraException er)
            {
                er.CallStack.Push(CLASS_NAME, stepID);
                throw er;
            }
            catch (SqlException sqlEX)
            {
                throw new TortaraException("", CLASS_NAME, stepID, sqlEX);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, stepID, ex);
            }
        }

        /// <summary>
        /// When the selection moves to a row, the edit, suspend and sign-off buttons are recomputed
        /// for it. When nothing is current, the controls are cleared.
        /// </summary>
        private void BSCurrentChanged()
        {
            string stepID = MethodBase.GetCurrentMethod().Name;

            try
            {
                if (bindingSource.Current != null)
                {
                    int prescriptionId = ((PharmacyPrescription)bindingSource.Current).Id;
                    SetEditButton();
                    SetSuspendButton();
                    SetSignOffButton();
                }
                else
                {
                    ClearControls();
                }
            }
            catch (TortaraException er)
            {
                er.CallStack.Push(CLASS_NAME, stepID);
                throw er;
            }
            catch (SqlException sqlEX)
            {
                throw new TortaraException("", CLASS_NAME, stepID, sqlEX);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, stepID, ex);
            }
        }
        
        /// <summary>
        /// Sign Off is enabled only in Browse mode, for a current script that is not cancelled and
        /// has no sign-off date.
        /// </summary>
        public void SetSignOffButton()
        {
            string stepID = "SetSignOffButton";

            try
            {
                if (bindingSource != null && bindingSource.Current != null && currentMode == FormModes.Browse)
                {
                    PharmacyPrescription rx = (PharmacyPrescription)bindingSource.Current;
                    if ((rx != null))
                    {
                        if (rx.Cancelled)
                        {
                            this.btnSignOff.Enabled = false;
                        }
                        else if (!rx.Signed_Off.HasValue)
                        {
                            this.btnSignOff.Enabled = true;
                        }
                        else
                        {
                            this.btnSignOff.Enabled = false;
                        }
                    }
                    else
                    {
                        this.btnSignOff.Enabled = false;
                    }
                }
                else
                {
                    this.btnSignOff.Enabled = false;
                }
            }
            catch (TortaraException er)
            {
                er.CallStack.Push(CLASS_NAME, stepID);
                throw er;
            }
            catch (SqlException sqlEX)
            {
                throw new TortaraException("", CLASS_NAME, stepID, sqlEX);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, stepID, ex);
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// This method is called when the form is docked or un hidden. This can re-assign ne control sources
        /// </summary>
        public override void RefreshScreen()
        {
            // Makes Save the main form's Accept button. It then reloads the patient's
            // prescriptions when the screen isn't locked and NeedsPatientRefresh is set, returning
            // to Browse and rebinding. For a SystmOne patient, with add permission, it runs one
            // sync and then calls itself once more with DoSystmOneOnRefresh false, so the nested
            // call reloads the synced data without syncing again. The flag is set back to true
            // afterwards.
            string stepID = MethodBase.GetCurrentMethod().Name;
            try
            {
                bIsLoading = true;
                this.Cursor = Cursors.WaitCursor;

                this.MainSDIForm.AcceptButton = btnSave;

                // A locked screen, as during an insert or an edit, is not reloaded, so the rows
                // being edited are not replaced by a refresh.
                if (!this.IsLocked && NeedsPatientRefresh)
                {
                    PatientID = MainSDIForm.CurrentPatientID;
                    base.RefreshScreen();
                    currentMode = FormModes.Browse;
                    prescription_grid.RefreshComponent();

                    BindControls();

                    // CheckInactiveOrInvalid also copies the current patient ID into PatientID.
                    if (CheckInactiveOrInvalid() && PatientID > 0)
                    {
                        if (((App)MainSDIForm.appObject).Preferences.GetBoolPreference("UseSystmOne"))
                        {
                            PatientInfo patientInfo = Task.Run(() => PatientInfoServiceWrapper.GetPatient(MainSDIForm.Server, PatientID)).Result;
                            if (patientInfo.DrFirstPatient)
                            {
                                bIsSystemOnePatient = true;
                                if (((App)MainSDIForm.appObject).SecurityAccessCollection.HasAddPermission(1, SecurityObjectID))
                                {
                                    if (DoSystmOneOnRefresh)
                                    {
                                        this.InitSystmOne();
                                        this._s1SyncMgmt.SystmOneSync(PatientID);
                                        // The nested call reloads only when NeedsPatientRefresh is
                                        // set, so it is set again here.
                                        NeedsPatientRefresh = true;
                                        DoSystmOneOnRefresh = false;
                                        RefreshScreen();
                                        DoSystmOneOnRefresh = true;
                                    }
                                    else
                                    {
                                        DoSystmOneOnRefresh = true;
                                    }
                                }
                            }
                            else
                            {
                                bIsSystemOnePatient = false;
                            }
                        }
                    }
                }
            }
            catch (TortaraException er)
            {
                er.CallStack.Push(CLASS_NAME, stepID);
                throw er;
            }
            catch (SqlException sqlEX)
            {
                throw new TortaraException("", CLASS_NAME, stepID, sqlEX);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, stepID, ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
                bIsLoading = false;
            }
        }

        /// <summary>
        /// This method is called when the form is opened. This is also where you assign the secuirty object ID to the form so that it is affected by the ApplySecurityAccess mehtod.
        /// </summary>
        /// <param name="arguments"></param>
        public override void Display(params object[] arguments)
        {
            // Entry point for object arguments. arguments[0] is the patient ID, and an optional
            // arguments[1] is the SystmOne bypass flag that InitForm reads. Errors are wrapped and
            // rethrown, but the finally block still shows pnlMain and calls the base Display.
            string stepID = MethodBase.GetCurrentMethod().Name;

            try
            {
                PatientID = Convert.ToInt32(arguments[0]);
                InitForm(arguments);
            }
            catch (TortaraException er)
            {
                er.CallStack.Push(CLASS_NAME, stepID);
                throw er;
            }
            catch (SqlException sqlEX)
            {
                throw new TortaraException("", CLASS_NAME, stepID, sqlEX);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, stepID, ex);
            }
            finally
            {
                pnlMain.Visible = true;
                base.Display(arguments);
            }
        }

        /// <summary>
        /// String overload. The string array is passed on as object[] through array covariance, so
        /// InitForm's Convert.ToBoolean parses a text flag such as "true". Unlike the object
        /// overload, it shows errors itself and does not call the base Display.
        /// </summary>
        public override void Display(params string[] arguments)
        {
            string stepID = MethodBase.GetCurrentMethod().Name;

            try
            {
                PatientID = Convert.ToInt32(arguments[0]);
                object[] convert = arguments;
                InitForm(convert);
            }
            catch (TortaraException er)
            {
                er.CallStack.Push(CLASS_NAME, stepID);

                Error.Show(er);
            }
            catch (SqlException sqlEX)
            {
                Error.Show(new TortaraException("", CLASS_NAME, stepID, sqlEX));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, stepID, ex));
            }
        }

        /// <summary>
        /// For schedules whose name starts with Every, ticking a day unticks all the others,
        /// leaving a single pickup day. Boxes are told apart by their Text. Unticking a box here
        /// raises CheckedChanged, which calls back in with an unticked box, and an unticked
        /// passedcheckbox makes this method do nothing.
        /// </summary>
        private void DaysChange(NCheckBox passedcheckbox)
        {
            string stepID = MethodBase.GetCurrentMethod().Name;
            try
            {
                if (((NStandardCombo)cboScheduleType).Text.StartsWith("Every") && passedcheckbox.Checked)
                {
                    foreach (NCheckBox cb in new NCheckBox[] { this.chkDaysSunday, this.chkDaysMonday, this.chkDaysTuesday, this.chkDaysWednesday, this.chkDaysThursday, this.chkDaysFriday, this.chkDaysSaturday })
                    {
                        if (cb.Checked && cb.Text != passedcheckbox.Text)
                        {
                            cb.Checked = false;
                        }
                    }
                    passedcheckbox.Checked = true;
                }
            }
            catch (TortaraException er)
            {
                er.CallStack.Push(CLASS_NAME, stepID);
                throw er;
            }
            catch (SqlException sqlEX)
            {
                throw new TortaraException("", CLASS_NAME, stepID, sqlEX);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, stepID, ex);
            }

        }

        /// <summary>
        ///This method controls what to do if the form is closed before saving any changes
        /// </summary>
        public override bool CancelClosePrompt()
        {
            // Returns true to keep the form open. In Insert or Update the user is asked whether to
            // save. Cancel keeps the form open, No lets it close without saving, and Yes saves and
            // keeps it open only if the save fails validation. In Browse it returns false at once.
            string stepID = MethodBase.GetCurrentMethod().Name;
            try
            {

                if (currentMode == FormModes.Update || currentMode == FormModes.Insert)
                {
                    DialogResult dialogButtons = MessageBox.Show("Changes have been made. Do you wish to save these changes?", "Save Changes?", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (dialogButtons == DialogResult.Cancel)
                    {
                        return true;
                    }
                    else if (dialogButtons == DialogResult.No)
                    {
                        return false;
                    }
                    else if (dialogButtons == DialogResult.Yes)
                    {
                        // SaveData returns true on success, so the negation keeps the form open
                        // only when the save did not pass validation.
                        return !SaveData();
                    }
                       
                    
                    return false;
                }
                return false;
            }
            catch (TortaraException er)
            {
                er.CallStack.Push(CLASS_NAME, stepID);
                throw er;
            }
            catch (SqlException sqlEX)
            {
                throw new TortaraException("", CLASS_NAME, stepID, sqlEX);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, stepID, ex);
            }
}


        #endregion

        #region Events

        /// <summary>
        /// While the dose change panel is open, Save, Cancel and the right panel are disabled, so
        /// the prescription can't be saved or left in the middle of a dose change.
        /// </summary>
        private void prescriptionDetailsPanel_DoseChangePanelVisibleChangeEvent(object sender, EventArgs e)
        {
            var stepID = MethodBase.GetCurrentMethod().Name;
            try
            {
                btnSave.Enabled = !prescriptionDetailsPanel.DoseChangePanelVisible;
                btnCancel.Enabled = !prescriptionDetailsPanel.DoseChangePanelVisible;
                nRightPanel.Enabled = !prescriptionDetailsPanel.DoseChangePanelVisible;
            }
            catch (TortaraException er)
            {
                er.CallStack.Push(CLASS_NAME, stepID);
                Error.Show(er);
            }
            catch (SqlException sqlEX)
            {
                Error.Show(new TortaraException("", CLASS_NAME, stepID, sqlEX));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, stepID, ex));
            }
        }
        /// <summary>
        /// In Insert and Update the two split options follow the details panel's split dosing
        /// setting. In Browse they are left as SetFormState set them.
        /// </summary>
        private void prescriptionDetailsPanel_SplitsCheckedChangeEvent(object sender, EventArgs e)
        {
            var stepID = MethodBase.GetCurrentMethod().Name;
            try
            {    
                PharmacyPrescription rx = (PharmacyPrescription)bindingSource.Current;
                if (currentMode != FormModes.Browse)
                {
                    chkDoseInClinic.Enabled = prescriptionDetailsPanel.SplitDosingEnabled;
                    chkSplitClinicOnly.Enabled = prescriptionDetailsPanel.SplitDosingEnabled;
                }
                    
            }
            catch (TortaraException er)
            {
                er.CallStack.Push(CLASS_NAME, stepID);
                Error.Show(er);
            }
            catch (SqlException sqlEX)
            {
                Error.Show(new TortaraException("", CLASS_NAME, stepID, sqlEX));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, stepID, ex));
            }
        }
        /// <summary>
        /// Raised when the grid swaps its binding source. The controls are rebound and their states
        /// recomputed, and an empty list also clears the controls.
        /// </summary>
        private void prescription_grid_BindingSourceChanged(object sender, EventArgs e)
        {
            var stepID = MethodBase.GetCurrentMethod().Name;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                BindControls();
                SetFormState();
                SetButtonState();
                if (prescription_grid.NumberOfPrescriptionsAvailable == 0)
                {
                    ClearControls();
                }
            }
            catch (TortaraException er)
            {
                er.CallStack.Push(CLASS_NAME, stepID);
                Error.Show(er);
            }
            catch (SqlException sqlEX)
            {
                Error.Show(new TortaraException("", CLASS_NAME, stepID, sqlEX));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, stepID, ex));
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        private void btnEdit_Click(object sender, EventArgs e)
        {
            var stepID = MethodBase.GetCurrentMethod().Name;

            try
            {
                EditRow();
            }
            catch (TortaraException er)
            {
                er.CallStack.Push(CLASS_NAME, stepID);
                Error.Show(er);
            }
            catch (SqlException sqlEX)
            {
                Error.Show(new TortaraException("", CLASS_NAME, stepID, sqlEX));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, stepID, ex));
            }
        }

        /// <summary>
        /// Makes this panel's patient current on the main form, then opens the dose-patient
        /// document for that patient by its type name.
        /// </summary>
        private void btnDispense_Click(object sender, EventArgs e)
        {
            var stepID = MethodBase.GetCurrentMethod().Name;

            try
            {
               MainSDIForm.SetPatient(PatientID);
                string itemName = "Solsalio.Client.DosePatientRx";
                string itemText = "Dose Patient";
                string itemKey = "20";
                bool setDocIcon = false;

                this.SdiParent.ShowDoc(itemName, itemText, PatientID.ToString(), itemKey, setDocIcon, null);

            }
            catch (TortaraException er)
            {
                er.CallStack.Push(CLASS_NAME, stepID);
                Error.Show(er);
            }
            catch (SqlException sqlEX)
            {
                Error.Show(new TortaraException("", CLASS_NAME, stepID, sqlEX));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, stepID, ex));
            }
        }

        /// <summary>
        /// Add permission is checked again here, although SetButtonState already uses it to enable
        /// the New button.
        /// </summary>
        private void BtnNewPrescription_Click(object sender, EventArgs e)
        {
            var stepID = MethodBase.GetCurrentMethod().Name;

            try
            {

                if (((App)MainSDIForm.appObject).SecurityAccessCollection.HasAddPermission(1, SecurityObjectID))
                {
                    NewPrescription();
                }
            }
            catch (TortaraException er)
            {
                er.CallStack.Push(CLASS_NAME, stepID);
                Error.Show(er);
            }
            catch (SqlException sqlEX)
            {
                Error.Show(new TortaraException("", CLASS_NAME, stepID, sqlEX));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, stepID, ex));
            }
        }

        private void btnTerminate_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// In Browse mode the button reads Close. A Tag closes this document by that key.
        /// Otherwise, with UseSystmOne and UseCheckedPrescriptionDosing both on, the user is warned
        /// before closing if any script, cancelled ones included, is neither suspended nor checked.
        /// In Insert or Update the button cancels the edit instead.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            var stepID = MethodBase.GetCurrentMethod().Name;

            try
            {
                if (this.currentMode == FormModes.Browse)
                {
                    if (this.Tag != null)
                    {
                        this.Close(this.Tag.ToString());
                    }
                    else if (((App)MainSDIForm.appObject).Preferences.GetBoolPreference("UseSystmOne") && ((App)MainSDIForm.appObject).Preferences.GetBoolPreference("UseCheckedPrescriptionDosing"))
                    {
                        List<PharmacyPrescription> allPrescriptionsList = (PharmacyPrescriptionCollection)this.bindingSource.DataSource;
                        List<PharmacyPrescription> factiveScripts =  allPrescriptionsList.Where(p => p.Cancelled == false).ToList();
                        bool displayWarning = false;
                        foreach (PharmacyPrescription rx in allPrescriptionsList)
                        {
                            if((rx.IsSuspended == false) && (rx.Checked == false)) { displayWarning = true; }
                        }
                        if(displayWarning)
                        {
                            if (MessageBox.Show("This patient has scripts that remain unchecked or unsuspended." + Environment.NewLine +
                            " You will not be able to dose this patient until all scripts are addressed." + Environment.NewLine +
                            "Do you wish to close this screen?", "Please Select an action for all Scripts", MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                // Closes the hosting form only after the user confirms with Yes.
                                this.ParentForm.Close();
                            }
                        }
                        else
                        {
                            this.ParentForm.Close();
                        }
                    }
                    else
                    {
                        this.ParentForm.Close();
                    }
                }
                else
                {
                    DisableRedraw(this.pnlDetails);
                    CancelAddorEdit();

                    EnableRedraw(this.pnlDetails);
                }
            }
            catch (TortaraException er)
            {
                er.CallStack.Push(CLASS_NAME, stepID);
                Error.Show(er);
            }
            catch (SqlException sqlEX)
            {
                Error.Show(new TortaraException("", CLASS_NAME, stepID, sqlEX));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, stepID, ex));
            }
        }

       

        /// <summary>
        /// Runs the take-out check first. It then looks for any other prescription in the list
        /// whose dates overlap the current one, and asks for confirmation if it finds one. SaveData
        /// is last in the &amp;&amp; chain, so it isn't called when the user cancelled either
        /// prompt. The take-out prompt appears before the overlap prompt.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            var stepID = MethodBase.GetCurrentMethod().Name;
            
            try
            {
                DisableRedraw(this.pnlDetails);
                // The current row is captured once here and compared by reference in the loop
                // below.
                PharmacyPrescription rx = (PharmacyPrescription)bindingSource.Current;
                var overlap = false;
                var takeOutsOK = false;
                var Proceed = false;
                takeOutsOK = CheckValidTakeOuts();

                // Unlike CheckForOverlappingScripts, this loop ignores drug type, suspension and
                // cancellation, and compares against every other row.
                foreach (PharmacyPrescription prev_rx in bindingSource)
                {
                    if (prev_rx != rx)
                    {
                        // The first test asks whether the new start falls inside the other range.
                        // The second asks whether the new range ends on or after the other's start
                        // and starts on or before its end. Example: new 5–15 against other 10–20
                        // fails the first test (5 < 10) but passes the second (15 >= 10 and 5 <=
                        // 20).
                        if(((rx.Start_date >= prev_rx.Start_date) && (rx.Start_date <= prev_rx.End_date)))
                        {
                            overlap = true;
                            break;
                        }
                        if (((rx.End_date >= prev_rx.Start_date) && (rx.Start_date <= prev_rx.End_date)))
                        {
                            overlap = true;
                            break;
                        }
                        
                    }
                }

                if (overlap)
                {
                    Proceed = ValidatePrescriptionOverlap();

                }

                // Proceed is set only when there is an overlap, so the no-overlap case goes
                // through the !overlap test.
                if(((Proceed || (!overlap)) && takeOutsOK && SaveData()))
                {
                    DisableRedraw(this.pnlDetails);
                    SetFormState();
                    SetButtonState();

                    this.prescriptionDetailsPanel.Refresh();
                }
            }
            catch (TortaraException er)
            {
                er.CallStack.Push(CLASS_NAME, stepID);
                Error.Show(er);
            }
            catch (SqlException sqlEX)
            {
                Error.Show(new TortaraException("", CLASS_NAME, stepID, sqlEX));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, stepID, ex));
            }
            finally
            {
                EnableRedraw(this.pnlDetails);
            }
        }

        private void bs_CurrentChanged(object sender, EventArgs e)
        {
            var stepID = MethodBase.GetCurrentMethod().Name;

            try
            {
                this.Cursor = Cursors.WaitCursor;
                BSCurrentChanged();
            }
            catch (TortaraException er)
            {
                er.CallStack.Push(CLASS_NAME, stepID);
                Error.Show(er);
            }
            catch (SqlException sqlEX)
            {
                Error.Show(new TortaraException("", CLASS_NAME, stepID, sqlEX));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, stepID, ex));
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        
        /// <summary>
        /// SuspendPrescription handles its own errors and returns normally even when the user
        /// declines, so Result is set to enuUpdatedScript in either case.
        /// </summary>
        private void btnSuspend_Click(object sender, EventArgs e)
        {
            var stepID = "btnSuspend_Click";
            
            try
            {
                SuspendPrescription();

                // UPDATE PHARMACY TAB CHANGES
                this.Result = RxScreenResult.enuUpdatedScript;
            }
            catch (TortaraException er)
            {
                er.CallStack.Push(CLASS_NAME, stepID);
                Error.Show(er);
            }
            catch (SqlException sqlEX)
            {
                Error.Show(new TortaraException("", CLASS_NAME, stepID, sqlEX));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, stepID, ex));
            }
        }

        /// <summary>
        /// Result is set after SignOffSelectedRx returns, including the cases where it only showed
        /// a message.
        /// </summary>
        private void btnSignOff_Click(object sender, EventArgs e)
        {
            var stepID = "btnSignOff_Click";

            try
            {
                SignOffSelectedRx();
                // UPDATE PHARMACY TAB CHANGES
                this.Result = RxScreenResult.enuUpdatedScript;
            }
            catch (TortaraException er)
            {
                er.CallStack.Push(CLASS_NAME, stepID);
                Error.Show(er);
            }
            catch (SqlException sqlEX)
            {
                Error.Show(new TortaraException("", CLASS_NAME, stepID, sqlEX));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, stepID, ex));
            }
        }

        /// <summary>
        /// Shows either the weekly day boxes or the every-XX group to match the chosen schedule
        /// text. In Insert or Update it also lets ScheduleTypeChange reset the day boxes and the
        /// day count.
        /// </summary>
        private void cboScheduleType_SelectedIndexChanged(object sender, EventArgs e)
        {
            var stepID = MethodBase.GetCurrentMethod().Name;

            try
            {
                // When the combo reports selected text, all seven day boxes are enabled before any
                // later narrowing.
                if (((NStandardCombo)cboScheduleType).SelectedText.Length > 0)
                {
                    foreach (NCheckBox cb in new NCheckBox[] { this.chkDaysSunday, this.chkDaysMonday, this.chkDaysTuesday, this.chkDaysWednesday, this.chkDaysThursday, this.chkDaysFriday, this.chkDaysSaturday })
                    {
                        cb.Enabled = true;
                    }
                }

                if (((NStandardCombo)cboScheduleType).Text.Length > 0)
                {
                    // Exact text match, unlike the StartsWith and Contains tests in EditRow and
                    // ScheduleTypeChange.
                    bool isXX = ((NStandardCombo)cboScheduleType).Text == "Every XX Days";
                    this.nGroupBox_WeeklySchedule.Visible = !isXX;
                    this.nGroupBox_XXDaysSchedule.Visible = isXX;
                    txtXXDays.Required = isXX;
                }
                

                if (currentMode != FormModes.Browse)
                {
                    ScheduleTypeChange();
                }
            }
            catch (TortaraException er)
            {
                er.CallStack.Push(CLASS_NAME, stepID);
                Error.Show(er);
            }
            catch (SqlException sqlEX)
            {
                Error.Show(new TortaraException("", CLASS_NAME, stepID, sqlEX));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, stepID, ex));
            }
        }

        /// <summary>
        /// Resets the day boxes and the day-count box for the chosen schedule, and enables boxes
        /// only outside Browse. After the per-type branch, each box is passed through DaysChange
        /// and closed clinic days are disabled. A Daily choice (value 1) with
        /// DefaultScheduleIsDaily on then ticks every open day.
        /// </summary>
        private void ScheduleTypeChange()
        {
            var stepID = MethodBase.GetCurrentMethod().Name;
            try
            {
                Boolean isEnabled = !(this.currentMode == FormModes.Browse);
                NCheckBox[] allDays = new NCheckBox[] { this.chkDaysSunday, this.chkDaysMonday, this.chkDaysTuesday, this.chkDaysWednesday, this.chkDaysThursday, this.chkDaysFriday, this.chkDaysSaturday };
                int schDays;
                this.nGroupBox_XXDaysSchedule.Visible = false;
                this.nGroupBox_WeeklySchedule.Visible = true;
                string schType = ((NStandardCombo)cboScheduleType).Text;

                // Parses the second word as the day count, so a text such as "Every 14 Days" gives
                // 14. A non-numeric second word makes Convert.ToInt16 throw.
                if(schType.StartsWith("Every") && !schType.Contains("XX"))
                {
                    string[] schPeriodArray = new string[3];
                    schDays = Convert.ToInt16(schType.Split(' ')[1]);
                }
                else
                {
                    schDays = 0;
                    txtXXDays.Enabled = false;
                    txtXXDays.Required = false;
                    txtXXDays.Text = string.Empty;
                }

                // With no schedule chosen, every day box and the day count are cleared and
                // disabled.
                if(((NStandardCombo)cboScheduleType).SelectedValue == null)
                {
                    foreach(NCheckBox workingChkBox in allDays)
                    {
                        workingChkBox.Checked = false;
                        workingChkBox.Enabled = false;
                    }
                    txtXXDays.Enabled = false;
                    txtXXDays.Required = false;
                    txtXXDays.Text = string.Empty;
                }
                else if (((NStandardCombo)cboScheduleType).Text == "Every XX Days")
                {
                    foreach (NCheckBox workingChkBox in allDays)
                    {
                        workingChkBox.Checked = false;
                        workingChkBox.Enabled = false;
                    }
                    this.nGroupBox_WeeklySchedule.Visible = false;
                    this.nGroupBox_XXDaysSchedule.Visible = true;
                    txtXXDays.Enabled = isEnabled;
                    txtXXDays.Required = true;
                }
                    
                else if(schDays > 0)
                   {
                    // Whole weeks keep the weekday boxes usable, for example 14 % 7 == 0. A count
                    // such as 10 clears and disables all of them.
                    if (schDays % 7 == 0)
                        {
                            foreach (NCheckBox workingChkBox in allDays)
                            {
                                workingChkBox.Enabled = isEnabled;
                            }
                            txtXXDays.Enabled = false;
                            txtXXDays.Required = false;
                            txtXXDays.Text = string.Empty;
                        }
                        else
                        {
                            foreach (NCheckBox workingChkBox in allDays)
                            {
                                workingChkBox.Checked = false;
                                workingChkBox.Enabled = false;
                            }
                            txtXXDays.Enabled = false;
                            txtXXDays.Required = false;
                            txtXXDays.Text = string.Empty;
                        }
                    }
                else if(Convert.ToInt16(((NStandardCombo)cboScheduleType).SelectedValue) > 0)
                {
                    foreach (NCheckBox workingChkBox in allDays)
                    {
                        workingChkBox.Enabled = isEnabled;
                    }
                    txtXXDays.Enabled = false;
                    txtXXDays.Required = false;
                    txtXXDays.Text = string.Empty;
                }

                // For Every schedules this keeps only the earliest ticked day in
                // Sunday-to-Saturday order. For example, with Monday and Thursday ticked, only
                // Monday stays ticked.
                foreach (NCheckBox workingChkBox in allDays)
                {
                    DaysChange(workingChkBox);
                }

                // Applied after the branches above, so closed days end up disabled whatever those
                // branches chose.
                SetDaysPharmacyIsOpen();

                // Ticks only the boxes still enabled after the closed-day pass. isEnabled is true
                // here, because the only caller runs this outside Browse.
                if (Convert.ToInt16(((NStandardCombo)cboScheduleType).SelectedValue) == 1 && ((App)MainSDIForm.appObject).Preferences.GetBoolPreference("DefaultScheduleIsDaily"))
                {
                    foreach (NCheckBox workingChkBox in allDays)
                    {
                        if (workingChkBox.Enabled)
                        {
                            workingChkBox.Checked = isEnabled;
                        }
                    }
                }
            }
            catch (TortaraException er)
            {
                er.CallStack.Push(CLASS_NAME, stepID);
                throw er;
            }
            catch (SqlException sqlEX)
            {
                throw new TortaraException("", CLASS_NAME, stepID, sqlEX);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, stepID, ex);
            }
        }

        /// <summary>
        /// Ignored while loading. Otherwise it enforces the single-day rule, then writes the
        /// sender's day flag straight into the current prescription's schedule detail. If that
        /// detail is missing, the full prescription is fetched from the service, and its dose, drug
        /// type and schedule details are copied in first. ResetCurrentItem then refreshes the bound
        /// controls.
        /// </summary>
        private void chkDays_CheckedChanged(object sender, EventArgs e)
        {
            var stepID = MethodBase.GetCurrentMethod().Name;
            try
            {
                if (!bIsLoading)
                {
                    // Exact type match, as in ClearControls.
                    if (sender.GetType() == typeof(NCheckBox))
                    {
                        DaysChange((NCheckBox)sender);
                    }
                    // When nothing is current, the write is skipped.
                    if (bindingSource.Current != null)
                    {
                        PharmacyPrescription currentPrescription = (PharmacyPrescription)bindingSource.Current;

                        if (currentPrescription.PrescriptionSchedulePhaseChangeDtl == null)
                        {
                            // Blocking fetch of the prescription by the current Id.
                            PharmacyPrescription ppTemp = Task.Run(() => PharmacyPrescriptionServiceWrapper.GetPharmacyPrescription(currentPrescription.Id)).Result;

                            currentPrescription.PrescriptionDoseChangeDtl = ppTemp.PrescriptionDoseChangeDtl;
                            currentPrescription.PrescriptionDrugTypeChangeDtl = ppTemp.PrescriptionDrugTypeChangeDtl;
                            currentPrescription.PrescriptionSchedulePhaseChangeDtl = ppTemp.PrescriptionSchedulePhaseChangeDtl;
                            
                            bindingSource.ResetCurrentItem();

                        }
                        // Only the box that raised the event is written here. The other day flags
                        // stay as they are.
                        OrderSchedulePhaseChangeDtl workingScheduleType = currentPrescription.PrescriptionSchedulePhaseChangeDtl;

                        if (sender == chkDaysFriday)
                            workingScheduleType.bDDFriday = chkDaysFriday.Checked;

                        if (sender == chkDaysMonday)
                            workingScheduleType.bDDMonday = chkDaysMonday.Checked;

                        if (sender == chkDaysSaturday)
                        {
                            workingScheduleType.bDDSaturday = chkDaysSaturday.Checked;
                        }
                        if (sender == chkDaysSunday)
                            workingScheduleType.bDDSunday = chkDaysSunday.Checked;

                        if (sender == chkDaysThursday)
                            workingScheduleType.bDDThursday = chkDaysThursday.Checked;

                        if (sender == chkDaysTuesday)
                            workingScheduleType.bDDTuesday = chkDaysTuesday.Checked;

                        if (sender == chkDaysWednesday)
                            workingScheduleType.bDDWednesday = chkDaysWednesday.Checked;
                    }
                }
            }
            catch (TortaraException er)
            {
                er.CallStack.Push(CLASS_NAME, stepID);
                Error.Show(er);
            }
            catch (SqlException sqlEX)
            {
                Error.Show(new TortaraException("", CLASS_NAME, stepID, sqlEX));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, stepID, ex));
            }
        }
        #endregion
    }
}
