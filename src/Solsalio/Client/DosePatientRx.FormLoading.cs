/*
 * Loads and prepares the dose-patient form, and keeps an audit trail of changes made before
 * dosing. InitForm wires the breakdown handler and applies lists, preferences and permissions to
 * the controls. LoadPatientData then fetches the patient, may run a SystmOne sync and flag checks,
 * and retrieves the dose record into dose. It also handles guest schedules and locks controls when
 * dosing must not go ahead. AuditInitialInfo snapshots the starting values into _doseAudit, the
 * breakdown handler marks saved breakdown changes on it, and PerformOverrideAudit compares the
 * final values and may save an audit row, so the snapshot has to come first. Dispose and
 * UnregisterEvents release the collections and handlers these steps set up.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using AuthorizeNet.Application;
using Janus.Windows.EditControls;
using Janus.Windows.EditControls.RTEditor;
using Janus.Windows.EditControls.RTEditor.Dialogs;
using Janus.Windows.GridEX;
using Janus.Windows.Schedule;
using Solsalio.Client.Pump;
using Solsalio.Common;
using Solsalio.Common.Forms;
using Solsalio.Controls;
using Solsalio.Integration;
using Solsalio.Integration.Forms;
using Solsalio.Integration.SystmOne;
using Solsalio.Integration.SystmOne.Classes.Enumerators;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Orders;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Shared.PatientProfile;
using Tortara.Framework.WebAPI.Shared.Scheduler;
using Enumerators = Tortara.Framework.Remote.Shared.Enumerators;

namespace Solsalio.Client
{
    public partial class DosePatientRx : MethCenteredSDIChildDoc, ISolsalioForm
    {
        /// <summary>
        /// Captures the form's starting dose amounts, drug type, dose type and takeout count into a
        /// new DosingAudit, so PerformOverrideAudit can later compare them with the values at
        /// dosing time. Replacing _doseAudit also resets both audit flags. Calling this again
        /// therefore discards any breakdown change recorded earlier.
        /// </summary>
        private void AuditInitialInfo()
        {
            const string strProcName = "AuditInitialInfo";
            try
            {
                _doseAudit = new DosingAudit();
                _doseAudit.CurrentDoseBreakdownWasChanged = false;
                _doseAudit.IsDosingException = false;

                _doseAudit.InitialDose1 = (txtDose1.Text.Length > 0) ? Convert.ToDouble(txtDose1.Text) : 0;
                _doseAudit.InitialDose2 = (txtDose2.Text.Length > 0) ? Convert.ToDouble(txtDose2.Text) : 0;
                _doseAudit.InitialDose3 = (txtDose3.Text.Length > 0) ? Convert.ToDouble(txtDose3.Text) : 0;
                _doseAudit.InitialDose4 = (txtDose4.Text.Length > 0) ? Convert.ToDouble(txtDose4.Text) : 0;

                // Both the ID and the displayed text are stored, so the audit can report readable
                // before/after pairs; Convert.ToInt32 turns a null SelectedValue into 0.
                _doseAudit.InitialDrugTypeID = Convert.ToInt32(cboDrugType.SelectedValue);
                _doseAudit.InitialDrugTypeDesc = cboDrugType.Text;

                _doseAudit.InitialDoseTypeID = Convert.ToInt32(cboDoseType.SelectedValue);
                _doseAudit.InitialDoseTypeDesc = cboDoseType.Text;

                // nudTODays.Value is a decimal; Convert.ToInt32 rounds any fraction to the nearest
                // whole number, with ties going to the even one (2.5 becomes 2).
                _doseAudit.InitialNumberOfTakeouts = Convert.ToInt32(nudTODays.Value);
            }
            catch (TortaraException pEx)
            {
                // A TortaraException raised lower down only gets this procedure pushed onto its
                // call stack before it is rethrown, so the chain records each method it passed
                // through.
                pEx.CallStack.Push(CLASS_NAME, strProcName);
                throw pEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException pSQLEx)
            {
                // SQL errors and all other exceptions are wrapped in a new TortaraException that
                // names the class and procedure, so callers deal with a single exception type.
                throw new TortaraException("", CLASS_NAME, strProcName, pSQLEx);
            }
            catch (Exception pEx)
            {
                throw new TortaraException("", CLASS_NAME, strProcName, pEx);
            }
        }
        /// <summary>
        /// Fills the Final side of the audit from the current control values and records whether
        /// this dose is a dosing exception. GenerateOverrideAuditInfo then works out which values
        /// differ from the Initial ones. AuditInitialInfo must have run first, because _doseAudit
        /// is used directly and a null would end in the wrapped-exception catch.
        /// </summary>
        private void PerformOverrideAudit(bool isException)
        {
            const string strProcName = "PerformOverrideAudit";
            try
            {
                // Same parsing rules as the initial capture: an empty box is 0. Clearing a box
                // that started at 20 therefore registers as a change from 20 to 0.
                _doseAudit.FinalDose1 = (txtDose1.Text.Length > 0) ? Convert.ToDouble(txtDose1.Text) : 0;
                _doseAudit.FinalDose2 = (txtDose2.Text.Length > 0) ? Convert.ToDouble(txtDose2.Text) : 0;
                _doseAudit.FinalDose3 = (txtDose3.Text.Length > 0) ? Convert.ToDouble(txtDose3.Text) : 0;
                _doseAudit.FinalDose4 = (txtDose4.Text.Length > 0) ? Convert.ToDouble(txtDose4.Text) : 0;
                _doseAudit.FinalDrugTypeID = Convert.ToInt32(cboDrugType.SelectedValue);
                _doseAudit.FinalDrugTypeDesc = cboDrugType.Text;
                _doseAudit.FinalDoseTypeID = Convert.ToInt32(cboDoseType.SelectedValue);
                _doseAudit.FinalDoseTypeDesc = cboDoseType.Text;
                _doseAudit.FinalNumberOfTakeouts = Convert.ToInt32(nudTODays.Value);
                // The caller's exception flag is stored after all final values, so
                // GenerateOverrideAuditInfo sees the complete final state.
                _doseAudit.IsDosingException = isException;

                var doseAuditResult = _doseAudit.GenerateOverrideAuditInfo();

                // Nothing is written when no override is detected, so an unchanged dose leaves no
                // audit row.
                if (doseAuditResult.HasOverride)
                {
                    // The save runs on a thread-pool task, but .Result waits for it, so the form
                    // blocks until the stored procedure returns. A failure surfaces as an
                    // AggregateException, which the last catch wraps. Empty breakdown and
                    // exception strings are sent as "No" so those values are never blank. The
                    // discard ignores the returned output values.
                    var _ = Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("common_audit_save_p",
                                MainSDIForm.appObject.SiteID, 107, 2, "Dose Patient", MainSDIForm.CurrentPatientID, doseAuditResult.DoseAmtAuditString,
                                doseAuditResult.DrugTypeAuditString, doseAuditResult.DoseTypeAuditString,
                                doseAuditResult.NumTakeoutsAuditString,
                                doseAuditResult.CurrentDoseBreakdownAuditString.Length > 0 ? doseAuditResult.CurrentDoseBreakdownAuditString : "No",
                                doseAuditResult.DosingExceptionAuditString.Length > 0 ? doseAuditResult.DosingExceptionAuditString : "No",
                                null, MainSDIForm.appObject.UserID)).Result;
                }
            }
            catch (TortaraException pEx)
            {
                pEx.CallStack.Push(CLASS_NAME, strProcName);
                throw pEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException pSQLEx)
            {
                throw new TortaraException("", CLASS_NAME, strProcName, pSQLEx);
            }
            catch (Exception pEx)
            {
                throw new TortaraException("", CLASS_NAME, strProcName, pEx);
            }
        }
        /// <summary>
        /// Runs a SystmOne prescription sync only when the UseSystmOne preference is on and the
        /// patient's DrFirstPatient flag is set. Otherwise it returns IntegrationNotUsed without
        /// syncing. Each sync creates a new manager in _systmOneSyncMgmt, replacing any earlier
        /// one, and hands its result back for LoadPatientData's flag checks. The &amp;&amp;
        /// short-circuits, so pt is only read, and must be non-null, when the preference is on.
        /// </summary>
        private Solsalio.Integration.SystmOne.Classes.Enumerators.RXSyncResult InitSystmOne(Tortara.Framework.WebAPI.Shared.PatientProfile.PatientInfo pt)
        {
            const string strProcName = "InitSystmOne";

            try
            {
                if (MainSDIForm.appObject.Preferences.GetBoolPreference("UseSystmOne") && pt.DrFirstPatient)
                {
                    _systmOneSyncMgmt = new SystmOneSyncMgmt(MainSDIForm, MainSDIForm.appObject, MainSDIForm.CurrentPatientID, true);
                    return _systmOneSyncMgmt.SystmOneSync(MainSDIForm.CurrentPatientID);
                }
                return RXSyncResult.IntegrationNotUsed;
            }
            catch (TortaraException pEx)
            {
                pEx.CallStack.Push(CLASS_NAME, strProcName);
                throw pEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException pSQLEx)
            {
                throw new TortaraException("", CLASS_NAME, strProcName, pSQLEx);
            }
            catch (Exception pEx)
            {
                throw new TortaraException("", CLASS_NAME, strProcName, pEx);
            }
        }
        /// <summary>
        /// Turns a payment amount typed by the user into a whole number of doses it pays for and
        /// writes that into txtDosesCovered. A leading currency symbol is stripped first. The
        /// figure is only filled in for per-dose charging while the box is enabled, and blank input
        /// clears the box.
        /// </summary>
        public void CalculateDosesCovered(string newPayment)
        {
            const string strProcName = "CalculateDosesCovered";
            try
            {
                // Trim is called on newPayment directly, so it must not be null; whitespace-only
                // input counts as empty and clears the doses box.
                if (newPayment.Trim().Length > 0)
                {
                    if (newPayment.StartsWith(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol))
                    {
                        newPayment = newPayment.TrimStart(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol.ToCharArray());
                    }
                    double dblNewPayment = System.Convert.ToDouble(newPayment);

                    // While the doses box is disabled its text is left untouched, even for a valid
                    // payment.
                    if (txtDosesCovered.Enabled == true)
                    {
                        // Doses covered edit box should be enabled for Daily charging only.
                        if (this.dose.paymentInfo.charge_option_id == (int)Tortara.Framework.WebAPI.Accounting.Shared.ChargeOptions.PerDose)
                        {
                            // Worked example: a daily charge of 7.50 and a payment of 20 give 20 /
                            // 7.5 = 2.67, which the int cast truncates toward zero to 2 doses; -20
                            // would give -2. A zero daily charge skips the division and shows "0",
                            // which avoids an Infinity result.
                            double dblChargeAmt = dose.paymentInfo.charge_per_day;
                            if (dblChargeAmt != 0)
                            {
                                dblChargeAmt = (int)(dblNewPayment / dblChargeAmt);
                            }
                            this.txtDosesCovered.Text = dblChargeAmt.ToString();
                        }
                        else
                        {
                            // Any other charge option leaves the doses figure blank, because a
                            // dose count is only derived from the per-dose charge.
                            this.txtDosesCovered.Text = "";
                        }
                    }
                }
                else
                {
                    this.txtDosesCovered.Text = "";
                }
            }
            catch (TortaraException pEx)
            {
                pEx.CallStack.Push(CLASS_NAME, strProcName);
                throw pEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException pSQLEx)
            {
                throw new TortaraException("", CLASS_NAME, strProcName, pSQLEx);
            }
            catch (Exception pEx)
            {
                throw new TortaraException("", CLASS_NAME, strProcName, pEx);
            }
        }
        /// <summary>
        /// Puts keyboard focus on the payment amount when bAcceptPayments is set, and otherwise on
        /// the drug type combo.
        /// </summary>
        private void CheckPaymentFocus()
        {
            const string strProcName = "CheckPaymentFocus";
            try
            {
                if (bAcceptPayments == true)
                {
                    txtPaymentAmount.Focus();
                }
                else
                {
                    cboDrugType.Focus();
                }
            }
            catch (TortaraException pEx)
            {
                pEx.CallStack.Push(CLASS_NAME, strProcName);
                throw pEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException pSQLEx)
            {
                throw new TortaraException("", CLASS_NAME, strProcName, pSQLEx);
            }
            catch (Exception pEx)
            {
                throw new TortaraException("", CLASS_NAME, strProcName, pEx);
            }
        }
        /// <summary>
        /// When disposing managed resources, drops the code tables reference, disposes the designer
        /// components and detaches event handlers. It also clears and releases the dose's
        /// collections and the billing flags, then disposes the guest schedule and breakdown
        /// control. The base form is disposed last. The whole block is skipped when components is
        /// null, so in that case only the base class disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                ctCodeTables = null;
                components.Dispose();
                UnregisterEvents();
                if (dosingException != null)
                {
                    dosingException.Dispose();
                }
                // Clear empties the collection object itself, so any other holder of the same
                // instance also sees it empty; nulling the fields then drops this form's
                // references.
                if (dose != null)
                {
                    if (dose.flagCollection != null)
                    {
                        dose.flagCollection.Clear();
                        dose.flagCollection = null;
                    }
                    if (dose.futureOrderCollection != null)
                    {
                        dose.futureOrderCollection.Clear();
                        dose.futureOrderCollection = null;
                    }
                    if (dose.schedEventItemInfoCollectionFlagCollection != null)
                    {
                        dose.schedEventItemInfoCollectionFlagCollection.Clear();
                        dose.schedEventItemInfoCollectionFlagCollection = null;
                    }
                    dose = null;
                }

                if (billingEpisodeFlagCollection != null)
                {
                    billingEpisodeFlagCollection.Clear();
                    billingEpisodeFlagCollection = null;
                }

                // The guest schedule DataSet is disposed here but the field is not nulled;
                // LoadPatientData nulls it when a patient is not a guest.
                if (dsCurrentPtGuestDoseSchedule != null)
                {
                    dsCurrentPtGuestDoseSchedule.Dispose();
                }

                // The breakdown control is disposed with no null check, so it has to exist
                // whenever disposing reaches this point.
                ctrlCurrentDoseBreakdown.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Removes this form's handlers from toolbar buttons, dose boxes, combos, tab controls and
        /// the breakdown control, so none of them can call back into this form after disposal. For
        /// ordinary delegate-backed events, removing a handler that was never attached does
        /// nothing, so the list does not have to match what was actually subscribed.
        /// </summary>
        private void UnregisterEvents()
        {
            const string strProcName = "UnregisterEvents";
            try
            {
                TSbtnShowFlags.Click -= TSbtnShowFlags_Click;
                TSbtnAddEvent.Click -= TSbtnAddEvent_Click;
                TSbtnPrintLabels.Click -= TSbtnPrintLabels_Click;
                TSbtnUndoDose.Click -= TSbtnUndoDose_Click;
                TSbtnExceptions.Click -= TSbtnExceptions_Click;
                TSbtnAdditionalCharges.Click -= TSbtnAdditionalCharges_Click;
                TSbtnDSLabel.Click -= TSbtnDSLabel_Click;
                btnOrders.Click -= btnOrders_Click;
                TSbtnNextinQueue.Click -= TSbtnNextinQueue_Click;
                TSbtnReturntoQueue.Click -= TSbtnReturntoQueue_Click;
                TSBtnQuickNote.Click -= TSBtnQuickNote_Click;
                tsbtnQuickBAC.Click -= tsbtnQuickBAC_Click;
                TSbtnAddSpecialNotification.Click -= TSbtnAddSpecialNotification_Click;
                TSbtnRx.Click -= TSbtnRx_Click;
                chkDoseFromPump.CheckedChanged -= chkDoseFromPump_CheckedChanged;
                btnDose.Click -= btnDose_Click;
                btnDosePrint.Click -= btnDosePrint_Click;
                txtDosesCovered.TextChanged -= txtDosesCovered_TextChanged;
                txtPaymentAmount.TextChanged -= txtPaymentAmount_TextChanged;
                cboAdministeredBy.SelectedIndexChanged -= cboAdministeredBy_SelectedIndexChanged;
                txtDose4.TextChanged -= txtDose4_TextChanged;
                txtDose3.TextChanged -= txtDose3_TextChanged;
                txtDose2.TextChanged -= txtDose2_TextChanged;
                txtDose1.TextChanged -= txtDose1_TextChanged;
                dteReturnDate.BindableValueChanged -= dteReturnDate_BindableValueChanged;
                nudTODays.ValueChanged -= nudTODays_ValueChanged;
                nudTODays.EnabledChanged -= nudTODays_EnabledChanged;
                nudTODays.KeyPress -= nudTODays_KeyPress;
                nudTODays.KeyUp -= nudTODays_KeyUp;
                cboDoseType.SelectedIndexChanged -= cboDoseType_SelectedIndexChanged;
                cboDrugType.SelectedIndexChanged -= cboDrugType_SelectedIndexChanged;
                TCInfo.Selecting -= TCInfo_Selecting;
                cboCollectedBy.SelectedIndexChanged -= cboCollectedBy_SelectedIndexChanged;
                btnAddInfo.Click -= btnAddInfo_Click;
                cboIDType.SelectedIndexChanged -= cboIDType_SelectedIndexChanged_1;
                chkIDSeen.CheckedChanged -= chkIDSeen_CheckedChanged;
                TCDosePatient.Selecting -= TCDosePatient_Selecting;
                btnClose.Click -= btnClose_Click;

                // The breakdown control is the only one null-checked before its handler is
                // removed.
                if (ctrlCurrentDoseBreakdown != null)
                {
                    ctrlCurrentDoseBreakdown.CurrentDoseBreakdownChanged -= ctrlCurrentDoseBreakdown_CurrentDoseBreakdownChanged;
                }
            }
            catch (TortaraException pEx)
            {
                pEx.CallStack.Push(CLASS_NAME, strProcName);
                throw pEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException pSQLEx)
            {
                throw new TortaraException("", CLASS_NAME, strProcName, pSQLEx);
            }
            catch (Exception pEx)
            {
                throw new TortaraException("", CLASS_NAME, strProcName, pEx);
            }
        }
        /// <summary>
        /// Prepares the form before patient data arrives. It removes and then re-adds the breakdown
        /// handler, which keeps exactly one subscription even if InitForm runs more than once. It
        /// marks which change notifications the form listens to and sets up autocomplete on the
        /// comment combo. Finally it loads code tables and lists, then applies region and security
        /// settings to individual controls.
        /// </summary>
        private void InitForm()
        {
            const string strProcName = "InitForm()";

            try
            {
                // Unsubscribe from the event if already subscribed
                this.ctrlCurrentDoseBreakdown.CurrentDoseBreakdownChanged -= ctrlCurrentDoseBreakdown_CurrentDoseBreakdownChanged;

                // Then subscribe to the event
                this.ctrlCurrentDoseBreakdown.CurrentDoseBreakdownChanged += ctrlCurrentDoseBreakdown_CurrentDoseBreakdownChanged;

                this.IsPatientAware = true;
                this.IsDoseInfoAware = true;
                this.IsInventoryAware = true;
                this.IsPaymentInfoAware = true;

                // DropDown style with ListItems autocomplete lets the user type free text while
                // suggesting and completing from entries already in the list.
                cboDoseComment.DropDownStyle = ComboBoxStyle.DropDown;
                cboDoseComment.AutoCompleteSource = AutoCompleteSource.ListItems;
                cboDoseComment.AutoCompleteMode = AutoCompleteMode.SuggestAppend;

                // The code tables reference is taken before the lists load and is dropped again in
                // Dispose.
                ctCodeTables = MainSDIForm.appObject.CodeTables;
                isLoading = true;
                LoadListsAndCombos();

                // A region mode of 2 makes the collected-by combo required; any other value leaves
                // its designer setting unchanged.
                this._RegionMode = MainSDIForm.appObject.Preferences.GetIntPreference("RegionVersion");
                if (this._RegionMode == 2)
                {
                    cboCollectedBy.Required = true;
                }
                // The Orders button is enabled only when the user holds add permission on the
                // order-entry page object, and it is disabled otherwise.
                if (MainSDIForm.appObject.SecurityAccessCollection.HasAddPermission((short)Enumerators.SecurityObject.Pages, (short)Enumerators.ACCESS_APP_OBJECTS.ORDER_ENTRY) == true)
                {
                    btnOrders.Enabled = true;
                }
                else
                {
                    btnOrders.Enabled = false;
                }
                // The access level tested against the user's dispensing permissions is read from
                // preference 268, so changing that preference changes who can use quick notes.
                int nQuickNoteAccessLevel = MainSDIForm.appObject.Preferences.GetIntPreference(268);
                TSBtnQuickNote.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasAccessPermission(SecurityModules.MEDICATION_DISPENSING, nQuickNoteAccessLevel);
            }
            catch (TortaraException pEx)
            {
                pEx.CallStack.Push(CLASS_NAME, strProcName);
                throw pEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException pSQLEx)
            {
                throw new TortaraException("", CLASS_NAME, strProcName, pSQLEx);
            }
            catch (Exception pEx)
            {
                throw new TortaraException("", CLASS_NAME, strProcName, pEx);
            }
        }
        #region ctrlCurrentDoseBreakdown events
        /// <summary>
        /// Acts only when the breakdown control reports Saved, so unsaved edits neither flag the
        /// audit nor replace singleDoseCollection. Errors are shown to the user instead of being
        /// rethrown, because an event handler has no caller to pass them to. If _doseAudit has not
        /// been created yet, the resulting NullReferenceException ends up in the error dialog.
        /// </summary>
        private void ctrlCurrentDoseBreakdown_CurrentDoseBreakdownChanged(object sender, EventArgs e)
        {
            const string strProcName = "ctrlCurrentDoseBreakdown_CurrentDoseBreakdownChanged";
            try
            {
                if (ctrlCurrentDoseBreakdown.Saved == true)
                {
                    _doseAudit.CurrentDoseBreakdownWasChanged = true;

                    singleDoseCollection = ctrlCurrentDoseBreakdown.singleDoseCollection.Clone();
                }
            }
            catch (TortaraException pEx)
            {
                pEx.CallStack.Push(CLASS_NAME, strProcName);
                Error.Show(pEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException pSQLEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, strProcName, pSQLEx));
            }
            catch (Exception pEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, strProcName, pEx));
            }
        }

        /// <summary>
        /// Both counters query GetGuiResources for the running process and differ only in the flag
        /// passed: 0 here and 1 in the user count. They are static and use no form state.
        /// </summary>
        public static int GetGuiResourcesGDICount()
        {
            return GetGuiResources(Process.GetCurrentProcess().Handle, 0);
        }

        public static int GetGuiResourcesUserCount()
        {
            return GetGuiResources(Process.GetCurrentProcess().Handle, 1);
        }
        #endregion
        /// <summary>
        /// Loads the current patient and their dose record into the form and returns true only when
        /// the patient can be dosed. The steps are: fetch the patient, optionally sync SystmOne,
        /// check flags, retrieve the dose, handle inbound guest dosing, bind controls and apply
        /// takeout locks. With no dose record it offers to create one. If the user agrees, it opens
        /// the entry dialog and calls itself once more, guarded by iDosingInfoLoop.
        /// </summary>
        private bool LoadPatientData()
        {
            const string strProcName = "LoadPatientData()";
            try
            {
                // The special notification text is reset first, so no value from an earlier load
                // survives into this one.
                sInventoryUnitSpecialNotification = "";
                // syncCheck stays IntegrationNotUsed unless the sync below runs; that default is
                // what the flag checks receive when checkOrdersInRefresh is false.
                Solsalio.Integration.SystmOne.Classes.Enumerators.RXSyncResult syncCheck = Solsalio.Integration.SystmOne.Classes.Enumerators.RXSyncResult.IntegrationNotUsed;

                // Waits synchronously for the patient record; a failure arrives as an
                // AggregateException and is wrapped by the last catch.
                Tortara.Framework.WebAPI.Shared.PatientProfile.PatientInfo patientInfo =
                        Task.Run(() => PatientInfoServiceWrapper.GetPatient(MainSDIForm.Server, MainSDIForm.CurrentPatientID)).Result;

                // The sync only runs when checkOrdersInRefresh is set, and InitSystmOne still
                // applies its own preference and patient tests.
                if(checkOrdersInRefresh == true)
                {
                    syncCheck = InitSystmOne(patientInfo);
                }

                if (DoseInfoExists() == true)
                {
                    // The same preference-and-patient test as InitSystmOne picks the flag check. A
                    // false result from the SystmOne check stops the load before any dose data is
                    // retrieved.
                    if (MainSDIForm.appObject.Preferences.GetBoolPreference("UseSystmOne") && patientInfo.DrFirstPatient)
                    {
                        if (CheckFLagsForSystmOne(syncCheck) == false)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        CheckFlagsForNonSystmOneCheckedRxMode();
                    }

                    // dose is replaced with freshly retrieved data on each pass through this
                    // branch, and every step below reads from it.
                    dose = RetrieveDoseData();
                    // An inbound guest must have a current guest schedule. If the first table of
                    // the loaded schedule has no rows, the load stops and the form is cleared and
                    // locked.
                    if (dose.bGuestDosingHere == true)
                    {
                        LoadCurrentPtGuestDoseSchedule();

                        if (dsCurrentPtGuestDoseSchedule.Tables[0].Rows.Count == 0)
                        {
                            DialogResult result = MessageBox.Show("This patient is currently marked as an inbound guest doser, " + Environment.NewLine
                            + "however no current guest dosing schedule exists." + Environment.NewLine
                            + "You will need to enter a current guest dosing schedule to dose this patient.", "No Current Guest Dose Schedule");

                            this.ClearControls();
                            this.LockControls();
                            return false;
                        }
                    }
                    else
                    {
                        // For a non-guest, any schedule kept from an earlier load is disposed and
                        // nulled, so it cannot be read again later.
                        if (dsCurrentPtGuestDoseSchedule != null)
                        {
                            dsCurrentPtGuestDoseSchedule.Dispose();
                            dsCurrentPtGuestDoseSchedule = null;
                        }
                    }

                    // The maximum balance allowed is copied from the payment info before binding,
                    // so the form's override limit follows the newly loaded dose.
                    this.dblMaxBalanceOverride = dose.paymentInfo.MaxBalanceAllowed;

                    BindControls();
                    LoadInitialValues();

                    // With SystmOne enabled, a zero current dosage disables the dose buttons, the
                    // four dose boxes and the takeout spinner, then locks the form. The method
                    // still continues and can return true.
                    if (MainSDIForm.appObject.Preferences.GetBoolPreference("UseSystmOne"))
                    {
                        if (dose.doseInfo.dblCurrentDosage == 0)
                        {
                            // Have to ensure that this patient cant be dosed - no current dose info.
                            this.btnDose.Enabled = false;
                            this.btnDosePrint.Enabled = false;
                            this.txtDose1.Enabled = false;
                            this.txtDose2.Enabled = false;
                            this.txtDose3.Enabled = false;
                            this.txtDose4.Enabled = false;
                            this.nudTODays.Enabled = false;

                            LockControls();
                        }
                    }

                    // A null inventoryDispense after loading stops dosing. The message names the
                    // current drug type and dose type pair so the user knows which combination to
                    // fix.
                    if (this.inventoryDispense == null)
                    {
                        MessageBox.Show("No inventory dispense collection currently exists for this Drug type/Dose type (" + this.cboDrugType.Text + " / " + this.cboDoseType.Text + "). Please check the Inventory Dispensing Rules or change the Drug Type/Dose Type Combination to dose this patient.", "Missing Inventory Dispensing Rules",
                              MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.ClearControls();
                        this.LockControls();
                        return false;
                    }

                    // The loaded takeout value becomes the bound. With value 3,
                    // LockDPTakeoutIncreases sets Maximum to 3, so the spinner can only go down,
                    // and LockDPTakeoutDecreases sets Minimum to 3, so it can only go up. With
                    // both set it stays fixed at 3.
                    if (MainSDIForm.appObject.Preferences.GetBoolPreference("LockDPTakeoutIncreases"))
                    {
                        this.nudTODays.Maximum = this.nudTODays.Value;
                    }
                    if (MainSDIForm.appObject.Preferences.GetBoolPreference("LockDPTakeoutDecreases"))
                    {
                        this.nudTODays.Minimum = this.nudTODays.Value;
                    }
                    return true;
                }
                else
                {
                    // With no dose info for a SystmOne patient, the flags are shown and the form
                    // locked, and false is returned without offering to create a record. The
                    // zero-dosage check here reads whatever dose an earlier load left, because
                    // this branch retrieves none.
                    if (MainSDIForm.appObject.Preferences.GetBoolPreference("UseSystmOne") && patientInfo.DrFirstPatient)
                    {
                        ShowFlagsAndLockForSystmOne(syncCheck);

                        if (dose != null && dose.doseInfo != null)
                        {
                            if (dose.doseInfo.dblCurrentDosage == 0)
                            {
                                // Have to ensure that this patient cant be dosed - no current dose info.
                                this.btnDose.Enabled = false;
                                this.btnDosePrint.Enabled = false;
                                this.txtDose1.Enabled = false;
                                this.txtDose2.Enabled = false;
                                this.txtDose3.Enabled = false;
                                this.txtDose4.Enabled = false;
                                this.nudTODays.Enabled = false;

                                LockControls();
                            }
                        }

                        return false;
                    }

                    // An iDosingInfoLoop of 0 marks the first attempt. The prompt wording depends
                    // on prescription-based dosing, and a Yes answer opens the matching entry
                    // dialog and then reloads.
                    if (iDosingInfoLoop == 0)
                    {
                        DialogResult result = DialogResult.None;
                        if (MainSDIForm.appObject.Preferences.GetBoolPreference("UsePrescriptionBasedDosing") == true)
                        {
                            result = MessageBox.Show("This patient does not have an initial Prescription on file.  Would you like to enter a Prescription now? ", "No Initial Prescription",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                        }
                        else
                        {
                            result = MessageBox.Show("This patient does not currently have any Dose Information stored. Would you like to create a record now?", "No Dose Information",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                        }
                        if (result == DialogResult.Yes)
                        {
                            if (MainSDIForm.appObject.Preferences.GetBoolPreference("UsePrescriptionBasedDosing"))
                            {
                                bool useCheckedPrescriptionPreference = MainSDIForm.appObject.Preferences.GetBoolPreference("UseCheckedPrescriptionDosing");
                                this.MainSDIForm.ShowDialogDoc("Solsalio.Client.Pharmacy_Prescription_Panel", "Prescriptions", 18, false, 0, 0, new object[] { this.MainSDIForm.CurrentPatientID, useCheckedPrescriptionPreference });
                            }
                            else
                            {
                                this.MainSDIForm.ShowDialogDoc("Solsalio.Client.DosingInformation", "Dosing Information", 21, false, 0, 0, new string[] { "" });
                            }

                            // The counter is set to 1 before recursing. If the record still does
                            // not exist, the inner call takes the else branch below, resets the
                            // counter and returns false instead of prompting again, so only one
                            // retry happens.
                            this.iDosingInfoLoop = 1;
                            if (LoadPatientData())
                            {
                                if (this.inventoryDispense == null)
                                {
                                    MessageBox.Show("No inventory dispense collection currently exists for this Drug type/Dose type (" + this.cboDrugType.Text + " / " + this.cboDoseType.Text + "). Please check the Inventory Dispensing Rules or change the Drug Type/Dose Type Combination to dose this patient.", "Missing Inventory Dispensing Rules",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    this.ClearControls();
                                    this.LockControls();
                                    return false;
                                }
                                // The counter goes back to 0 after a successful retry, so a later
                                // load can prompt again.
                                this.iDosingInfoLoop = 0;
                                return true;
                            }
                            else
                            {
                                // The inner call failed, so the form is cleared and locked here
                                // rather than left showing partial data.
                                this.ClearControls();
                                this.LockControls();
                                return false;
                            }
                        }
                        else
                        {
                            // Answering No leaves the patient undosable, so the form is cleared
                            // and locked.
                            this.ClearControls();
                            this.LockControls();
                            return false;
                        }
                    }
                    else
                    {
                        // On the retry pass, still having no dose info resets the counter and
                        // returns false without a prompt; the outer call then clears and locks the
                        // form.
                        iDosingInfoLoop = 0;
                        return false;
                    }
                }
            }
            catch (TortaraException pEx)
            {
                pEx.CallStack.Push(CLASS_NAME, strProcName);
                throw pEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException pSQLEx)
            {
                throw new TortaraException("", CLASS_NAME, strProcName, pSQLEx);
            }
            catch (Exception pEx)
            {
                throw new TortaraException("", CLASS_NAME, strProcName, pEx);
            }
        }
        /// <summary>
        /// Fetches the patient's current guest dose schedule into dsCurrentPtGuestDoseSchedule and
        /// waits for the call to finish. It does nothing when dose or its patient info is null,
        /// which leaves the field as it was for LoadPatientData's row check.
        /// </summary>
        private void LoadCurrentPtGuestDoseSchedule()
        {
            const string strProcName = "LoadCurrentPtGuestDoseSchedule";
            try
            {
                if (dose != null && dose.patientInfo != null)
                {

                    dsCurrentPtGuestDoseSchedule = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("guest_dose_schedule_retrieve_current_p", false, this.dose.patientInfo.PatientID)).Result;
                }
            }
            catch (TortaraException pEx)
            {
                pEx.CallStack.Push(CLASS_NAME, strProcName);
                throw pEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException pSQLEx)
            {
                throw new TortaraException("", CLASS_NAME, strProcName, pSQLEx);
            }
            catch (Exception pEx)
            {
                throw new TortaraException("", CLASS_NAME, strProcName, pEx);
            }
        }
    }
}
