/*
 * Keeps the daily activities screen in step with the main form's current patient and handles the
 * add, edit and delete buttons on its detail tabs. RefreshScreen either re-selects the current
 * patient in the patients grid or reloads only the grid of the visible detail tab whose refresh
 * flag is set, then clears the Needs flags and sets button states from the scheduled event count
 * and the inactive state. The add and edit handlers open other documents through
 * MainSDIForm.ShowDoc and set a per-tab refresh flag so a later refresh reloads that grid. The
 * delete handlers turn mbNeedsRefresh off while they delete, reload the grid and notify the main
 * form. Helper methods push their name onto a TortaraException's call stack and rethrow, or wrap
 * other exceptions, while click handlers pass errors to Error.Show.
 */
using System;
using Microsoft.Data.SqlClient;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Xceed.Grid;
using Xceed.Grid.Collections;
using Xceed.Utils.Collections;
using Tortara.Framework.Common;
using Solsalio.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.Forms;
using Tortara.Framework.ExceptionManagement;
using static Tortara.Framework.Common.Forms.Grid;
using Solsalio.Client;
using System.Threading.Tasks;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;

namespace Solsalio.Client {
    public partial class DailyActivities : MethCenteredSDIChildDoc, ISolsalioForm {

        /// <summary>
        /// Does its reload work only when the form is patient-aware and mbNeedsRefresh is set, and
        /// always ends by resetting the Needs flags and button states. Exceptions leave it as
        /// TortaraException, so callers see one exception type.
        /// </summary>
        public override void RefreshScreen() {
            const string METHOD_NAME = "RefreshScreen";
            // Stays 0 unless a grid row matches the main form's current patient, and that 0 is
            // what later triggers the clearing branch.
            int ilPatientId = 0;

            try {

                if (IsPatientAware) {
                    if (mbNeedsRefresh) {
                        if (NeedsPatientRefresh) {
                            // An ID of 0 means no patient is current, so the patients grid is
                            // reloaded and left with no selection.
                            if (MainSDIForm.CurrentPatientID == 0) {
                                InitPatientsGrid();
                                grdPatients.SelectedRows.Clear();
                            }
                            else if (grdPatients.DataRows.Count > 0) {
                                // Cell 0 of each row holds the patient ID. If CurrentPatientID is
                                // 57 and row 3's cell 0 reads "57", row 3 is selected, made
                                // current, scrolled to the top and CheckForFlags runs. The loop
                                // does not stop at a match, so with duplicate IDs the last
                                // matching row ends up selected and CheckForFlags runs once per
                                // match.
                                for (int i = 0; i < grdPatients.DataRows.Count; i++) {
                                    // A null or non-numeric cell value throws here, and the catch
                                    // blocks below wrap that in a TortaraException.
                                    int iPatientId = Convert.ToInt32(grdPatients.DataRows[i].Cells[0].Value.ToString());
                                    if (iPatientId == MainSDIForm.CurrentPatientID) {
                                        grdPatients.SelectedRows.Clear();
                                        ilPatientId = iPatientId;
                                        mlPatientId = ilPatientId;
                                        grdPatients.SelectedRows.Add(grdPatients.DataRows[i]);
                                        grdPatients.CurrentRow = grdPatients.DataRows[i];
                                        grdPatients.FirstVisibleRow = grdPatients.DataRows[i];
                                        CheckForFlags();
                                    }
                                }
                            }

                            // Reached with 0 when no patient is current, the grid is empty or no
                            // row matched. Detail fields are cleared before RowChange runs.
                            if (ilPatientId == 0) {
                                mlPatientId = 0;
                                grdPatients.SelectedRows.Clear();
                                ClearData();
                                RowChange();
                            }
                            checkInactive();
                        }
                        else {
                            // When the patient has not changed, only the grid on the visible tab
                            // is reloaded, and only if that tab's flag is set. Flags for hidden
                            // tabs are not touched here, so they take effect once their tab is
                            // selected and a refresh runs.
                            if (tabDetails.SelectedTab == tabPatientInfo) {
                                if (mbRefreshPatientInfo) {
                                    // The patient info tab has no grid of its own, so its flag
                                    // reloads the patients grid.
                                    InitPatientsGrid();
                                }
                            }
                            else if (tabDetails.SelectedTab == tabPendingOrders) {
                                if (mbRefreshPendingOrders) {
                                    InitPendingOrdersGrid();
                                }
                            }
                            else if (tabDetails.SelectedTab == tabScheduledEvents) {
                                if (mbRefreshScheduledEvents) {
                                    InitScheduledEventsGrid();
                                }
                            }
                            else if (tabDetails.SelectedTab == tabTxPlanGoals) {
                                if (mbRefreshTxPlanGoals) {
                                    InitTxPlanGoalsGrid();
                                }
                            }
                            else if (tabDetails.SelectedTab == tabDosingHistory) {
                                if (mbRefreshDosingHistory) {
                                    InitDosingHistoryGrid();
                                }
                            } else if (tabDetails.SelectedTab == tabDrugScreenResults) {
                                if (mbRefreshDrugScreenResults) {
                                    InitDrugScreenResultsGrid();
                                }
                            }
                            else if (tabDetails.SelectedTab == tabCurrentFlags) {
                                if (mbRefreshCurrentFlags) {
                                    InitCurrentFlagsGrid();
                                }
                            }
                        }
                    }
                }

                // These are cleared whether or not any branch above ran, even for a form that is
                // not patient-aware.
                NeedsPatientRefresh = false;
                NeedsDoseInfoRefresh = false;
                NeedsInventoryRefresh = false;
                NeedsPaymentInfoRefresh = false;
                NeedsRefreshing = false;


                // The base refresh runs after the flags are cleared.
                base.RefreshScreen();
                // Called again here so currentIsInactive follows the main form even when the
                // patient branch above was skipped.
                checkInactive();
                // The four scheduled-event buttons need at least one event row to act on.
                if (grdScheduledEvents.DataRows.Count <= 0)
                {
                    btnDeleteEvent.Enabled = false;
                    btnEditEvent.Enabled = false;
                    bntCompleteEvent.Enabled = false;
                    btnUpdateStatus.Enabled = false;
                }
                else
                {
                    btnDeleteEvent.Enabled = true;
                    btnEditEvent.Enabled = true;
                    bntCompleteEvent.Enabled = true;
                    btnUpdateStatus.Enabled = true;
                }

                // An inactive state overrides the block above and disables every listed add, edit
                // and delete button, including the event buttons.
                if (currentIsInactive) {
                    btnAddDrugScreen.Enabled = false;
                    btnAddEvent.Enabled = false;
                    btnAddFlag.Enabled = false;
                    btnAddOrder.Enabled = false;
                    btnCaseNotes.Enabled = false;
                    btnComplete.Enabled = false;
                    btnDelete.Enabled = false;
                    btnDeleteDrugScreen.Enabled = false;
                    btnDeleteEvent.Enabled = false;
                    btnDeleteFlag.Enabled = false;
                    btnDeletOrder.Enabled = false;
                    btnEditDrugScreen.Enabled = false;
                    btnEditEvent.Enabled = false;
                    btnEditFlag.Enabled = false;
                    btnEditOrder.Enabled = false;
                    btnEditPlan.Enabled = false;
                    btnEditTxPlan.Enabled = false;
                    btnUpdateStatus.Enabled = false;
                }
                else {
                    btnAddDrugScreen.Enabled = true;
                    btnAddEvent.Enabled = true;
                    btnAddFlag.Enabled = true;
                    btnAddOrder.Enabled = true;
                    btnCaseNotes.Enabled = true;
                    btnComplete.Enabled = true;
                    btnDelete.Enabled = true;
                    btnDeleteDrugScreen.Enabled = true;
                    // The delete, edit and status event buttons keep the row-count rule.
                    // bntCompleteEvent is not in this list and keeps the state set by the
                    // row-count block.
                    btnDeleteEvent.Enabled = grdScheduledEvents.DataRows.Count > 0;
                    btnDeleteFlag.Enabled = true;
                    btnDeletOrder.Enabled = true;
                    btnEditDrugScreen.Enabled = true;
                    btnEditEvent.Enabled = grdScheduledEvents.DataRows.Count > 0;
                    btnEditFlag.Enabled = true;
                    btnEditOrder.Enabled = true;
                    btnEditPlan.Enabled = true;
                    btnEditTxPlan.Enabled = true;
                    btnUpdateStatus.Enabled = grdScheduledEvents.DataRows.Count > 0;
                }
                // Runs after every enabled state above is set, so nothing in this method
                // overwrites what it changes.
                ApplySecurity();
            }
            catch (TortaraException nEx) {
                // An existing TortaraException gets this method's frame added. SqlException and
                // any other exception are wrapped with an empty message.
                nEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nEx;
            } catch (SqlException sEx) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sEx);
            }
            catch (Exception ex) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Copies MainSDIForm.isInactive into currentIsInactive, which RefreshScreen reads to
        /// disable the editing buttons.
        /// </summary>
        void checkInactive() {
            const string METHOD_NAME = "checkInactive";

            try {
                if (MainSDIForm.isInactive) {
                    currentIsInactive = true;
                }
                else {
                    currentIsInactive = false;
                }
            } catch (TortaraException nEx) {
                nEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nEx;
            } catch (SqlException sEx) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sEx);
            } catch (Exception ex) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Colors each balance box on its own: red when the amount parsed from its text is above
        /// zero, blue when it is zero or less or the box is empty. Text that parses to 12.5 turns
        /// red, and text that parses to 0 stays blue.
        /// </summary>
        void setCurrentBalanceLabelColor() {
            const string METHOD_NAME = "setCurrentBalanceLabelColor";

            try {
                // The length check keeps empty text away from the currency parser and leaves the
                // color blue.
                if (txtCurrentPatientBalance.Text.Length > 0) {
                    if (CommonMethods.RemoveCurrencyFormating(txtCurrentPatientBalance.Text) > 0) {
                        txtCurrentPatientBalance.ForeColor = Color.Red;
                    }
                    else {
                        txtCurrentPatientBalance.ForeColor = Color.Blue;
                    }
                }
                else {
                    txtCurrentPatientBalance.ForeColor = Color.Blue;
                }

                if (txtCurrentInsuranceBalance.Text.Length > 0) {
                    if (CommonMethods.RemoveCurrencyFormating(txtCurrentInsuranceBalance.Text) > 0) {
                        txtCurrentInsuranceBalance.ForeColor = Color.Red;
                    }
                    else {
                        txtCurrentInsuranceBalance.ForeColor = Color.Blue;
                    }
                }
                else {
                    txtCurrentInsuranceBalance.ForeColor = Color.Blue;
                }

            } catch (TortaraException nEx) {
                nEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nEx;
            } catch (SqlException sEx) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sEx);
            } catch (Exception ex) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        private void btnAddEvent_Click(
                                    object sender,
                                    System.EventArgs e) {
            const string METHOD_NAME = "btnAddEvent_Click";

            try {
                // Needs a selected patient row. CreateNewEvent gets the current time as both of
                // its date arguments and 0 as the event type.
                if (grdPatients.SelectedRows.Count > 0 && grdPatients.DataRows.Count > 0) {
                    CreateNewEvent(DateTime.Now, DateTime.Now, 0);
                    // The events grid is reloaded at once instead of through
                    // mbRefreshScheduledEvents.
                    InitScheduledEventsGrid();
                }
                else {
                    // Without a selected patient row nothing opens and only this message appears.
                    MessageBox.Show("Please Select the Patient from the Grid and Try Again", "Application Message");
                }
            }
            catch (TortaraException nEx) {
                nEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(nEx);
            }
            catch (SqlException sEx) {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sEx));
            }
            catch (Exception ex) {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        private void btnAddDrugScreen_Click(
                                    object sender,
                                    System.EventArgs e) {
            const string METHOD_NAME = "btnAddDrugScreen_Click";

            try {
                // Both a non-empty grid and a selected row are required before the drug screen
                // document is opened.
                if (grdPatients.DataRows.Count > 0 && grdPatients.SelectedRows.Count > 0) {
                    // Opened without an argument array and with false as the fifth argument,
                    // unlike the edit handler, which passes true and the patient and result IDs.
                    MainSDIForm.ShowDoc("Solsalio.Client.DrugScreenResults", "Drug Screen Results", null, "41", false);
                    // The flag is set after ShowDoc returns, so the next RefreshScreen with the
                    // drug screen tab visible reloads that grid.
                    mbRefreshDrugScreenResults = true;
                }
                else {
                    MessageBox.Show("Please Select the Patient from the Grid and Try Again", "Application Message");
                }
            }
            catch (TortaraException nEx) {
                nEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(nEx);
            }
            catch (SqlException sEx) {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sEx));
            }
            catch (Exception ex) {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        private void btnAddFlag_Click(
                                    object sender,
                                    System.EventArgs e) {
            const string METHOD_NAME = "btnAddFlag_Click";

            try {
                if (grdPatients.DataRows.Count > 0 && grdPatients.SelectedRows.Count > 0) {
                    // Same pattern as adding a drug screen. The flag makes the current flags grid
                    // reload on a later refresh.
                    MainSDIForm.ShowDoc("Solsalio.Client.FlagPatient", "Flag Patient", null, "28", false);
                    mbRefreshCurrentFlags = true;
                }
                else {
                    MessageBox.Show("Please Select the Patient from the Grid and Try Again", "Application Message");
                }
            }
            catch (TortaraException nEx) {
                nEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(nEx);
            }
            catch (SqlException sEx) {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sEx));
            }
            catch (Exception ex) {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        private void btnEditDrugScreen_Click(
                                    object sender,
                                    System.EventArgs e) {
            const string METHOD_NAME = "btnEditDrugScreen_Click";
            int iResultId = 0;

            try {
                // With no current row the click does nothing and shows no message.
                if (grdDrugScreenResults.CurrentRow != null) {
                    // The result ID comes from cell 0 of the current row. A current row that is
                    // not a DataRow fails the cast, and Error.Show reports that error.
                    iResultId = int.Parse(((Xceed.Grid.DataRow)grdDrugScreenResults.CurrentRow).Cells[0].Value.ToString());
                    // The argument array is null, then the patient ID, then the result ID.
                    MainSDIForm.ShowDoc("Solsalio.Client.DrugScreenResults", "Drug Screen Results", null, "41", true, new object[] { null, mlPatientId, iResultId });
                    mbRefreshDrugScreenResults = true;
                }
            }
            catch (TortaraException nEx) {
                nEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(nEx);
            }
            catch (SqlException sEx) {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sEx));
            }
            catch (Exception ex) {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        private void btnEditFlag_Click(
                                    object sender,
                                    System.EventArgs e) {
            const string METHOD_NAME = "btnEditFlag_Click";

            try {
                // Like the drug screen edit, nothing happens without a current row.
                if (grdCurrentFlags.CurrentRow != null) {
                    int iFlagId = int.Parse(((Xceed.Grid.DataRow)grdCurrentFlags.CurrentRow).Cells[0].Value.ToString());
                    // This argument array has two entries, the patient ID and the flag ID, with no
                    // leading null as in the drug screen edit.
                    MainSDIForm.ShowDoc("Solsalio.Client.FlagPatient", "Flag Patient", null, "28", true, new object[] { mlPatientId, iFlagId });
                    mbRefreshCurrentFlags = true;
                }
            }
            catch (TortaraException nEx) {
                nEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(nEx);
            }
            catch (SqlException sEx) {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sEx));
            }
            catch (Exception ex) {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        private void btnDeleteDrugScreen_Click(
                                    object sender,
                                    System.EventArgs e) {
            const string METHOD_NAME = "btnDeleteDrugScreen_Click";

            try {
                // While mbNeedsRefresh is false, a RefreshScreen call made during the delete or
                // the notification below skips the patient and tab reload branch.
                mbNeedsRefresh = false;
                // The grid is reloaded and the main form notified only when DeleteDrugScreenResult
                // returns true.
                if (DeleteDrugScreenResult()) {
                    mbRefreshDrugScreenResults = true;
                    InitDrugScreenResultsGrid();
                    // Notifies the main form after this form's grid is already up to date.
                    MainSDIForm.OnPatientChanged();
                }
                // Turned back on only after the delete and notification have run.
                mbNeedsRefresh = true;
            }
            catch (TortaraException nEx) {
                nEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(nEx);
            }
            catch (SqlException sEx) {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sEx));
            }
            catch (Exception ex) {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        private void btnDeleteFlag_Click(
                                    object sender,
                                    System.EventArgs e) {
            const string METHOD_NAME = "btnDeleteFlag_Click";

            try {
                // Same guard as the drug screen delete: refreshes started by the steps below skip
                // the reload branch.
                mbNeedsRefresh = false;
                // DeleteFlag returning false leaves the flags grid and the main form untouched.
                if (DeleteFlag()) {
                    mbRefreshCurrentFlags = true;
                    InitCurrentFlagsGrid();
                    MainSDIForm.OnPatientChanged();
                }
                mbNeedsRefresh = true;
            }
            catch (TortaraException nEx) {
                nEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(nEx);
            }
            catch (SqlException sEx) {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sEx));
            }
            catch (Exception ex) {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        private void btnDeletOrder_Click(
                                    object sender,
                                    System.EventArgs e) {
            const string METHOD_NAME = "btnDeletOrder_Click";

            try {
                // Same guard pattern for pending orders.
                mbNeedsRefresh = false;
                // Only a true result from DeleteOrder reloads the pending orders grid and notifies
                // the main form.
                if (DeleteOrder()) {
                    mbRefreshPendingOrders = true;
                    InitPendingOrdersGrid();
                    MainSDIForm.OnPatientChanged();
                }
                mbNeedsRefresh = true;
            }
            catch (TortaraException nEx) {
                nEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(nEx);
            }
            catch (SqlException sEx) {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sEx));
            }
            catch (Exception ex) {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Fills the shared arrayParameters list and calls the dosing_history_paging_retrieve_p
        /// procedure through RemoteDataAccessServiceWrapper.GetData on a thread-pool task. The
        /// caller blocks on Result and stores the data set in dsDosingHistory for later code to
        /// read. Because Result throws an AggregateException when the task fails, those failures
        /// reach the general catch and are wrapped.
        /// </summary>
        private void RetrieveDosingHistoryData() {
            const string METHOD_NAME = "RetrieveDosingHistoryData";

            try {
                // build parameters array
                arrayParameters.Clear();
                // The list is cleared first so no earlier call's parameters remain. It then takes
                // page number, page size, patient ID and dosed date from currentPage, pageSize,
                // mlPatientId and DosedDate.
                arrayParameters.Add(CommonMethods.CreateParamObject("@page_number", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, currentPage));
                arrayParameters.Add(CommonMethods.CreateParamObject("@page_size", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, pageSize));
                arrayParameters.Add(CommonMethods.CreateParamObject("@patient_id", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, mlPatientId));
                arrayParameters.Add(CommonMethods.CreateParamObject("@dosed_date", System.Data.SqlDbType.DateTime, 4, System.Data.ParameterDirection.Input, DosedDate));

                // Retrieve data
                dsDosingHistory = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("dosing_history_paging_retrieve_p", false, arrayParameters)).Result;
            }
            catch (TortaraException nEx) {
                nEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nEx;
            }
            catch (SqlException sEx) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sEx);
            }
            catch (Exception ex) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Blanks the patient summary fields, unchecks the weekday boxes and empties only the
        /// detail grids whose refresh flag is set. RefreshScreen calls it when no patient is
        /// selected, before RowChange.
        /// </summary>
        private void ClearData() {
            const string METHOD_NAME = "ClearData";

            try {
                txtAbsentDays.Text = "";
                txtCurrentDose.Text = "";
                txtCurrentInsuranceBalance.Text = "";
                txtCurrentPatientBalance.Text = "";
                txtCurrentPhase.Text = "";
                txtDosingScheduleType.Text = "";
                txtIntakeDose.Text = "";
                txtLastDoseAmount.Text = "";
                txtLastDoseTakeout.Text = "";
                txtMaxDose.Text = "";
                txtNoOfFlags.Text = "";
                txtNoOfPendingOrders.Text = "";
                dteIntakeDate.Text = "";
                dteLastDoseDate.Text = "";
                dteLastUrinalysisDate.Text = "";
                dteNextPhysicalDate.Text = "";
                dteNextReviewDate.Text = "";
                dteReturnDate.Text = "";
                dteTimeInTreatment.Text = "";
                chkFriday.Checked = false;
                chkMonday.Checked = false;
                chkSaturday.Checked = false;
                // One chained assignment unchecks the remaining four weekday boxes.
                chkSunday.Checked = chkThursday.Checked = chkTuesday.Checked = chkWednesday.Checked = false;
                // A grid whose refresh flag is false keeps its rows. The patients grid is never
                // cleared here.
                if (mbRefreshCurrentFlags) {
                    grdCurrentFlags.DataRows.Clear();
                }
                if (mbRefreshDosingHistory) {
                    grdDosingHistory.DataRows.Clear();
                }
                if (mbRefreshDrugScreenResults) {
                    grdDrugScreenResults.DataRows.Clear();
                }
                if (mbRefreshPendingOrders) {
                    grdPendingOrders.DataRows.Clear();
                }
                if (mbRefreshTxPlanGoals) {
                    grdTxPlanGoals.DataRows.Clear();
                }
                if (mbRefreshScheduledEvents)
                {
                    grdScheduledEvents.DataRows.Clear();
                }
                // The payer label is blanked along with the text boxes.
                lblCurrentPayerVal.Text = "";
            }
            catch (TortaraException nEx) {
                nEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nEx;
            }
            catch (SqlException sEx) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sEx);
            }
            catch (Exception ex) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Builds the shared dose-direction cell viewer through the common helper and stores it in
        /// cellDoseChangeDirection.
        /// </summary>
        private void InitCellImageViewer() {
            const string METHOD_NAME = "InitCellImageViewer";

            try {
                cellDoseChangeDirection = Solsalio.Common.Forms.Common.InitOrderIncreasingDecreasingCellViewer();
            }
            catch (TortaraException nEx) {
                nEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nEx;
            }
            catch (SqlException sEx) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sEx);
            }
            catch (Exception ex) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }
    }
}
