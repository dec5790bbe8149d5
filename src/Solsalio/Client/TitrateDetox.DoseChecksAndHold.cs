/*
 * Validates and manages a titrate/detox dose schedule on the form. It checks per-dose change
 * amounts against the patient's dose type, rejects saves when the schedule is empty or its highest
 * per-row total exceeds the max dose, sets button states, and checks a stop-at dose against the
 * schedule direction. HoldRestart toggles the order between holding and active. Placing a hold may
 * first revert today's pending dose change and then sets the order status; restarting goes through
 * RestartOrder, which deletes the saved order, resets or regenerates the schedule and saves it
 * again. The methods share the form's titrateorder field and the lookup collections on
 * MainSDIForm, and each one wraps failures in a TortaraException carrying CLASS_NAME and its own
 * module name.
 */
namespace Solsalio.Client
{
    using Tortara.Framework.Common.Forms;
    using Tortara.Framework.Controls;
    using Tortara.Framework.ExceptionManagement;
    using Tortara.Framework.WebAPI.Client.ServiceWrappers;
    using Tortara.Framework.WebAPI.Client.ServiceWrappers.Inventory;
    using Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders;
    using Tortara.Framework.WebAPI.Client.ServiceWrappers.Patient;
    using Tortara.Framework.WebAPI.Inventory.Shared;
    using Tortara.Framework.WebAPI.Pharmacy.Shared.Orders;
    using System;
    using System.Data;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    public partial class TitrateDetox : MethCenteredSDIChildDoc, ISolsalioForm
    {
        /// <summary>
        /// Returns true only when a schedule row is selected and, for fixed-amount changes, the
        /// change (p minus d) for each dose whose d value is above zero comes back unchanged from
        /// CalculateMaxPartialDose. The first failing dose shows a stop message and returns false.
        /// When radFixedAmount is not checked, the method returns true without checking any
        /// amounts.
        /// </summary>
        private bool ValidateDoseAmtsForEdit(double d1, double d2, double d3, double d4, double p1, double p2, double p3, double p4)
        {
            string MODULE_NAME = "ValidateDoseAmtsForEdit";

            try
            {

                // iDoseType stays 0 unless the form's status is one of the three titrate/detox
                // states, so any other state looks up the dose type with Id 0, and Single() throws
                // unless exactly one such type exists.
                int iDoseType = 0;
                String DoseTypeNm = "";

                if (grdTDSchedule.CurrentRow != null)
                {

                    if (iTitrateDetoxValue == (int)TitrateDetoxStatus.enuTitrateDetox || iTitrateDetoxValue == (int)TitrateDetoxStatus.enuFinancialDetox || iTitrateDetoxValue == (int)TitrateDetoxStatus.enuReverseFinancialDetox)
                        iDoseType = titrateorder.doseInfo.iDoseType;

                    var dblSecondaryDoseType = MainSDIForm.doseTypeCollection.Where(d => d.Id == iDoseType).Single().SecondaryDoseType;

                    // Follows the SecondaryDoseType chain until it reaches a dose type whose
                    // SecondaryDoseType is 0 or less, and increments are then checked against that
                    // last type. Example: type 5 pointing to 7, with 7 pointing to 0, ends with
                    // iDoseType 7. The chain must end, or the loop keeps running.
                    while (MainSDIForm.doseTypeCollection.Where(d => d.Id == iDoseType).Single().SecondaryDoseType > 0)
                        iDoseType = MainSDIForm.doseTypeCollection.Where(d => d.Id == iDoseType).Single().SecondaryDoseType;


                    if (radFixedAmount.Checked)
                    {
                        // The smallest amount is used only in the messages, to tell the user the
                        // allowed increment.
                        double dbsmallestamt = (MainSDIForm.doseTypeCollection.Where(d => d.Id == iDoseType).Single()).SmallestAmount;

                        // Example: p1 = 60 and d1 = 45 give a change of 15, and the check passes
                        // only when CalculateMaxPartialDose(iDoseType, 15) returns exactly 15. The
                        // double comparison is exact. Doses whose d value is zero or below are
                        // skipped.
                        if (d1 > 0)
                            if (MainSDIForm.doseTypeCollection.CalculateMaxPartialDose(iDoseType, p1 - d1) != (p1 - d1))
                            {
                                MessageBox.Show("The Current 'Change Dose by XX mgs' value for the 1st Dose is not correct.  The Dose Type (" + DoseTypeNm + ")  that this patient is on does not allow his or her dose to change by this increment.  The change amount must be in increments of " + dbsmallestamt.ToString() + " mgs. Please adjust the change amount accordingly.", "Titrate/Detox", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                return false;
                            }
                        if (d2 > 0)
                            if (MainSDIForm.doseTypeCollection.CalculateMaxPartialDose(iDoseType, p2 - d2) != (p2 - d2))
                            {
                                MessageBox.Show("The Current 'Change Dose by XX mgs' value for the 2nd Dose is not correct.  The Dose Type (" + DoseTypeNm + ")  that this patient is on does not allow his or her dose to change by this increment.  The change amount must be in increments of " + dbsmallestamt.ToString() + " mgs. Please adjust the change amount accordingly.", "Titrate/Detox", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                return false;
                            }
                        if (d3 > 0)
                            if (MainSDIForm.doseTypeCollection.CalculateMaxPartialDose(iDoseType, p3 - d3) != (p3 - d3))
                            {
                                MessageBox.Show("The Current 'Change Dose by XX mgs' value for the 3rd Dose is not correct.  The Dose Type (" + DoseTypeNm + ")  that this patient is on does not allow his or her dose to change by this increment.  The change amount must be in increments of " + dbsmallestamt.ToString() + " mgs. Please adjust the change amount accordingly.", "Titrate/Detox", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                return false;
                            }
                        if (d4 > 0)
                            if (MainSDIForm.doseTypeCollection.CalculateMaxPartialDose(iDoseType, p4 - d4) != (p4 - d4))
                            {
                                MessageBox.Show("The Current 'Change Dose by XX mgs' value for the 4th Dose is not correct.  The Dose Type (" + DoseTypeNm + ")  that this patient is on does not allow his or her dose to change by this increment.  The change amount must be in increments of " + dbsmallestamt.ToString() + " mgs. Please adjust the change amount accordingly.", "Titrate/Detox", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                return false;
                            }
                    }
                    return true;
                }
                // Having no selected schedule row counts as invalid.
                return false;
            }
            catch (TortaraException ex)
            {
                // A TortaraException already carries its context, so this method only adds its own
                // frame to CallStack before rethrowing. SQL and other exceptions are wrapped in a
                // new TortaraException with an empty message.
                ex.CallStack.Push(CLASS_NAME, MODULE_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, MODULE_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, MODULE_NAME, ex);
            }
        }

        /// <summary>
        /// Entry point for saving. An empty schedule grid is rejected with a message; otherwise the
        /// schedule must pass CheckTitrateMaxDose before SaveTitrateInformation runs, and the
        /// save's result becomes this method's result.
        /// </summary>
        private bool ValidateSaveTitrateInformation()
        {
            string MODULE_NAME = "ValidateSaveTitrateInformation()";
            try
            {

                string sMessage;
                if (grdTDSchedule.DataRows.Count == 0)
                {
                    sMessage = "There are currently no records in the schedule. Please create a schedule and then try and save.";
                    MessageBox.Show(sMessage, "Titrate/Detox", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }
                else
                {
                    if (CheckTitrateMaxDose())
                        return SaveTitrateInformation();
                    else
                        return false;
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, MODULE_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, MODULE_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, MODULE_NAME, ex);
            }
        }

        /// <summary>
        /// Finds the largest sum of the four doses on any one detail row of titrateorder and
        /// rejects the schedule when that sum exceeds doseInfo.dblMaxDose. A max dose of 0 or less
        /// turns the check off, and an empty detail collection leaves the largest sum at 0, which
        /// passes.
        /// </summary>
        private bool CheckTitrateMaxDose()
        {
            string MODULE_NAME = "CheckTitrateMaxDose()";
            try
            {
                double dblMaxTitrateSchedule = 0.0D;
                double dblCurrentTitrateTotal = 0.0D;

                foreach (TitrateDetoxOrderDtl ttitem in titrateorder.titrateDetoxDtlOrderCollection)
                {
                    // A double's string form is never empty, so all four doses are added to the
                    // row total.
                    if (ttitem.dblDose1.ToString().Length > 0)
                        dblCurrentTitrateTotal = dblCurrentTitrateTotal + ttitem.dblDose1;
                    if (ttitem.dblDose2.ToString().Length > 0)
                        dblCurrentTitrateTotal = dblCurrentTitrateTotal + ttitem.dblDose2;
                    if (ttitem.dblDose3.ToString().Length > 0)
                        dblCurrentTitrateTotal = dblCurrentTitrateTotal + ttitem.dblDose3;
                    if (ttitem.dblDose4.ToString().Length > 0)
                        dblCurrentTitrateTotal = dblCurrentTitrateTotal + ttitem.dblDose4;

                    // Example: rows totalling 40 and 55 leave dblMaxTitrateSchedule at 55. The
                    // running total is reset to 0 before the next row.
                    if (dblCurrentTitrateTotal > dblMaxTitrateSchedule)
                        dblMaxTitrateSchedule = dblCurrentTitrateTotal;
                    dblCurrentTitrateTotal = 0;
                }

                // Example: a highest row of 55 with a max dose of 50 fails, and with a max dose of
                // 60 or 0 it passes. Equal values pass.
                if (dblMaxTitrateSchedule > titrateorder.doseInfo.dblMaxDose && titrateorder.doseInfo.dblMaxDose > 0)
                {
                    MessageBox.Show("The Titrate/Detox Schedule and the Max Dose Amount for this patient are invalid.  The Max Dose Amount (" + titrateorder.doseInfo.dblMaxDose.ToString() + ") must be the same or higher than the Titrate/Detox schedule's highest amount (" + dblMaxTitrateSchedule.ToString() + "). Please update the patient's Titrate/Detox schedule or change the Max Dose amount on the Dose Information tab (per doctor order).", "Titrate/Detox", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }
                else
                    return true;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, MODULE_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, MODULE_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, MODULE_NAME, ex);
            }

        }

        #region Helper

        /// <summary>
        /// Does nothing while the form is locked. The branches are tested in order, so inactive
        /// wins over invalid, and both win over the grid checks. Apart from enabling chkShowPast,
        /// this method only disables the schedule buttons; it never re-enables them.
        /// </summary>
        private void SetButtonState()
        {
            string MODULE_NAME = "SetButtonState()";
            try
            {
                if (!IsLocked)
                {
                    //Are we inactive?
                    if (MainSDIForm.isInactive)
                        LockControls(true);
                    else if (MainSDIForm.isInvalid && IsPatientAware)
                    {
                        ClearControls();
                        LockControls(true);
                    }
                    else if (grdTDSchedule.DataRows.Count == 0 && cboTitrateUpDownType.SelectedIndex <= -1)
                    {
                        // With no rows and no schedule type chosen, generate, delete-all, delete
                        // and save are all disabled.
                        btnGenerate.Enabled = false;
                        btnDeleteAll.Enabled = false;
                        btnDelete.Enabled = false;
                        btnSaveSchedule.Enabled = false;
                    }
                    else if (grdTDSchedule.DataRows.Count == 0 && cboTitrateUpDownType.SelectedIndex >= 0)
                    {
                        // Once a schedule type is chosen, btnGenerate is not touched here. The
                        // other buttons stay disabled while the grid is empty.
                        btnDeleteAll.Enabled = false;
                        btnDelete.Enabled = false;
                        btnSaveSchedule.Enabled = false;
                    }
                    else
                    {
                        // With rows present, single-row delete is still disabled here, and this
                        // method does not enable it.
                        chkShowPast.Enabled = true;
                        btnDelete.Enabled = false;
                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, MODULE_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, MODULE_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, MODULE_NAME, ex);
            }
        }

        /// <summary>
        /// Schedule type 1 requires StopAt not below currentdose, and type 2 requires it not above.
        /// Equal values pass both, and any other type passes without a check. Example: type 1 with
        /// StopAt 40 and a current dose of 60 fails, while type 2 with the same values passes.
        /// </summary>
        private bool ValidateTitrateUpDown(double StopAt, double currentdose, int iScheduleType)
        {
            string MODULE_NAME = "ValidateTitrateUpDown()";
            try
            {
                if (iScheduleType == 1) // increasing
                {
                    if (StopAt < currentdose)
                    {
                        MessageBox.Show("The Schedule Type you selected is an 'Increasing' schedule, however your 'Stop Dose At' value is currently LESS than the patient's current Dose. The 'Stop Dose At' value must be greater than the patient's dose, or you should change this Schedule Type to a 'Decreasing' Schedule Type.", "Titrate/Detox", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return false;
                    }
                    return true;
                }
                else if (iScheduleType == 2)// decreasing
                {
                    if (StopAt > currentdose)
                    {
                        MessageBox.Show("The Schedule Type you selected is a 'Decreasing' schedule, however your 'Stop Dose At' value is currently MORE than the patient's current Dose.  The 'Stop Dose At' value must be less than the patient's dose, or you should change this Schedule Type to an 'Increasing' Schedule Type. ", "Titrate/Detox", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return false;
                    }
                    return true;
                }
                return true;

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, MODULE_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, MODULE_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, MODULE_NAME, ex);
            }
        }

        /// <summary>
        /// Single() throws when DoseTypeID matches no dose type or more than one, and that error is
        /// rethrown wrapped in a TortaraException.
        /// </summary>
        public Tortara.Framework.WebAPI.Inventory.Shared.DoseType RetrieveDoseTypeData(int DoseTypeID)
        {
            string MODULE_NAME = "RetrieveDoseTypeData()";
            try
            {
                var singleDoseType = MainSDIForm.doseTypeCollection
                    .Where(d => d.Id == DoseTypeID)
                    .Single();

                return singleDoseType;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, MODULE_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, MODULE_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, MODULE_NAME, ex);
            }
            finally
            {
                // Resets the cursor on every exit, including when Single() throws, although this
                // method does not change the cursor itself.
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Chooses hold or restart from the order's current status, and btnHoldRestart's text is
        /// switched to match after each completed path. Placing a hold needs a saved order
        /// (lOrderID above 0) and a Yes answer; restarting needs only a Yes answer. Declining a
        /// confirmation leaves the order unchanged.
        /// </summary>
        private void HoldRestart()
        {
            string MODULE_NAME = "HoldRestart()";
            try
            {
                if (titrateorder.eOrderStatusID != (int)Tortara.Framework.WebAPI.Pharmacy.Shared.OrderStatuses.enuHolding)
                {
                    if (titrateorder.lOrderID > 0)
                    {
                        if (MessageBox.Show("You have selected to put this patient's Titrate/Detox schedule on hold. Are you sure you want to do this?", "Set Titrate Schedule on Hold?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {

                            long OrderDetailID = 0;
                            // Replaces titrateorder with a freshly retrieved order before its
                            // dose-change details are scanned.
                            titrateorder = RetrieveOrderData(true);

                            // Takes the first Pending detail whose processing date matches
                            // MainSDIForm.CurrentDate, compared as short date strings so the time
                            // of day is ignored. When none matches, OrderDetailID stays 0 and the
                            // revert step is skipped. A processing date that cannot be converted
                            // throws and is wrapped below.
                            foreach (OrderDoseChangeDtl oDDtl in titrateorder.oOrderDoseChangeDtlCollection)
                            {
                                if (oDDtl.eOrderStatusID == (int)Tortara.Framework.WebAPI.Pharmacy.Shared.OrderStatuses.enuPending)
                                {
                                    if (Convert.ToDateTime(oDDtl.sProcessingDate).ToShortDateString() == MainSDIForm.CurrentDate.ToShortDateString())
                                    {
                                        OrderDetailID = oDDtl.lOrderDetailID;
                                        break;
                                    }
                                }
                            }

                            if (OrderDetailID > 0)
                            {
                                // The collection is indexed by OrderDetailID here. Answering No
                                // skips the revert, but the order is still placed on hold below.
                                if (MessageBox.Show("The patient is currently scheduled to be receive the following dose(s) today:\nDose 1: " + titrateorder.oOrderDoseChangeDtlCollection[OrderDetailID].dblDose1Amount.ToString() + "\nDose 2: " + titrateorder.oOrderDoseChangeDtlCollection[OrderDetailID].dblDose2Amount.ToString() + "\nDose 3: " + titrateorder.oOrderDoseChangeDtlCollection[OrderDetailID].dblDose3Amount.ToString() + "\nDose 4: " + titrateorder.oOrderDoseChangeDtlCollection[OrderDetailID].dblDose4Amount.ToString() + "\n\nWould you like to revert them back to their previous dose(s) at the following levels?\nDose 1: " + titrateorder.oOrderDoseChangeDtlCollection[OrderDetailID].dblProcessDose1Amount.ToString() + "\nDose 2: " + titrateorder.oOrderDoseChangeDtlCollection[OrderDetailID].dblProcessDose2Amount.ToString() + "\nDose 3: " + titrateorder.oOrderDoseChangeDtlCollection[OrderDetailID].dblProcessDose3Amount.ToString() + "\nDose 4: " + titrateorder.oOrderDoseChangeDtlCollection[OrderDetailID].dblProcessDose4Amount.ToString(), "Revert Dose(s)?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    #region Update Doses

                                    // Each dose takes its previous (process) amount, and a process
                                    // amount of 0 is stored as -1 instead. Example: process
                                    // amounts of 60, 0, 0 and 0 set the doses to 60, -1, -1 and
                                    // -1.
                                    if (titrateorder.oOrderDoseChangeDtlCollection[OrderDetailID].dblProcessDose1Amount != 0)
                                        titrateorder.doseInfo.dblDose1 = titrateorder.oOrderDoseChangeDtlCollection[OrderDetailID].dblProcessDose1Amount;
                                    else
                                        titrateorder.doseInfo.dblDose1 = -1;

                                    if (titrateorder.oOrderDoseChangeDtlCollection[OrderDetailID].dblProcessDose2Amount != 0)
                                        titrateorder.doseInfo.dblDose2 = titrateorder.oOrderDoseChangeDtlCollection[OrderDetailID].dblProcessDose2Amount;
                                    else
                                        titrateorder.doseInfo.dblDose2 = -1;

                                    if (titrateorder.oOrderDoseChangeDtlCollection[OrderDetailID].dblProcessDose3Amount != 0)
                                        titrateorder.doseInfo.dblDose3 = titrateorder.oOrderDoseChangeDtlCollection[OrderDetailID].dblProcessDose3Amount;
                                    else
                                        titrateorder.doseInfo.dblDose3 = -1;

                                    if (titrateorder.oOrderDoseChangeDtlCollection[OrderDetailID].dblProcessDose4Amount != 0)
                                        titrateorder.doseInfo.dblDose4 = titrateorder.oOrderDoseChangeDtlCollection[OrderDetailID].dblProcessDose4Amount;
                                    else
                                        titrateorder.doseInfo.dblDose4 = -1;

                                    Cursor = Cursors.WaitCursor;
                                    // .Result blocks the UI thread until the save finishes. A
                                    // result other than 0 is a failed save: the hold stops there,
                                    // leaving today's detail and the order as they were.
                                    int iResult = Task.Run(() => DoseInfoServiceWrapper.SaveDoseInfo(titrateorder.doseInfo)).Result;
                                    // doseInfo is reloaded before the result is checked, so it is
                                    // refreshed even after a failed save.
                                    titrateorder.doseInfo = RetrieveDoseInfoData();
                                    if (iResult != 0)
                                    {
                                        MessageBox.Show("There was an error reverting the dose(s). Please try again.", "Error reverting dose(s)", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                        // Returning here skips the detail update and the hold, and
                                        // the finally block still resets the cursor.
                                        return;
                                    }

                                    #endregion

                                    #region Update Order Detail

                                    // The detail's status is set to Pending and sent to the
                                    // service, and Wait() holds the UI thread until the update
                                    // finishes.
                                    titrateorder.oOrderDoseChangeDtlCollection[OrderDetailID].eOrderStatusID = (int)Tortara.Framework.WebAPI.Pharmacy.Shared.OrderStatuses.enuPending;
                                    Task.Run(() => OrderDoseChangeDtlServiceWrapper.UpdateOrderDoseChangeDtl(titrateorder.oOrderDoseChangeDtlCollection[OrderDetailID])).Wait();
                                    Cursor = Cursors.WaitCursor;
                                    #endregion
                                }

                            }

                            Cursor = Cursors.WaitCursor;
                            // Only -1 is treated as failure; any other value counts as success.
                            // Like the other service calls, .Result waits on the UI thread.
                            int iHoldResults = Task.Run(() => OrderServiceWrapper.UpdateStatus((int)titrateorder.lOrderID, (int)Tortara.Framework.WebAPI.Pharmacy.Shared.OrderStatuses.enuHolding, MainSDIForm.appObject.UserID)).Result;
                            Cursor = Cursors.Default;

                            if (iHoldResults == -1)
                                MessageBox.Show("There was an error placing the order on hold. Please try again.", "Error placing schedule on hold", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            else
                            {
                                // After a hold, the order is reloaded, the grid is cleared and the
                                // generation state (iGenerationCount, dteCurrentMaxDate) is reset
                                // before loadInitialValues repopulates the form.
                                titrateorder = RetrieveOrderData(false);
                                ClearGrid();
                                iGenerationCount = 0;
                                dteCurrentMaxDate = "";
                                loadInitialValues();
                                btnHoldRestart.Text = "Restart";
                            }
                        }
                    }
                    else
                        MessageBox.Show("You cannot put a Titrate/Detox schedule on hold until the order has been saved. Normally, you do not put a Titrate/Detox schedule on hold at the same time you are entering it.", "Cannot put an unsaved schedule on hold.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // The generation state is reset before RestartOrder runs, so any schedule it
                    // generates starts from a count of 0 and an empty max date. titrateorder is
                    // then reloaded after RestartOrder has deleted and saved the order.
                    if (MessageBox.Show("You have selected to restart this patient's Titrate/Detox schedule.  If you continue, the system will delete the current 'Holding' schedule and regenerate a new schedule, based on the schedule settings already defined.  Would you like to continue with the restart?", "Restart Titrate Schedule?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        iGenerationCount = 0;
                        dteCurrentMaxDate = "";
                        RestartOrder();
                        titrateorder = RetrieveOrderData(false);
                        btnHoldRestart.Text = "Hold";
                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, MODULE_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, MODULE_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, MODULE_NAME, ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Deletes the stored order and starts over. For TitrateDown orders the existing grid rows
        /// stay, but every Holding status, in the grid and in the detail collection, becomes
        /// Pending. For other order types the grid is cleared and a new schedule is generated from
        /// the retrieved order. Both paths end with SaveTitrateInformation.
        /// </summary>
        private void RestartOrder()
        {
            string MODULE_NAME = "RestartOrder()";
            try
            {
                #region Get Start Date

                string dteStartDate = "";
                // Sorts the grid by its Change On column, ascending, before the rows are walked.
                grdTDSchedule.Columns[(int)gridColumns.colChangeOn].SortDirection = Xceed.Grid.SortDirection.Ascending;

                #endregion

                if (titrateorder.eOrderTypeID == (int)Tortara.Framework.WebAPI.Pharmacy.Shared.OrderTypes.TitrateDown)
                {
                    for (int i = 0; i < grdTDSchedule.DataRows.Count; i++)
                    {
                        // The status text must match exactly, so only cells reading "Holding" are
                        // changed, and every other status is left alone.
                        if (grdTDSchedule.DataRows[i].Cells[(int)gridColumns.colStatus].Value.ToString() == "Holding")
                        {
                            grdTDSchedule.DataRows[i].Cells[(int)gridColumns.colStatus].Value = "Pending";
                        }
                    }

                    foreach (TitrateDetoxOrderDtl ttDtl in titrateorder.titrateDetoxDtlOrderCollection)
                    {
                        if (ttDtl.sStatus == "Holding")
                        {
                            ttDtl.sStatus = "Pending";
                        }
                    }

                    #region Erase Order

                    Cursor = Cursors.WaitCursor;

                    // The delete reads titrateorder.lOrderID, and Wait() makes it finish before
                    // titrateorder is replaced with a new empty order.
                    Task.Run(() => OrderServiceWrapper.DeleteOrder((int)titrateorder.lOrderID, MainSDIForm.appObject.UserID)).Wait();

                    Cursor = Cursors.Default;

                    #endregion

                    // In this branch the grid is not cleared, so its rows, now Pending, stay in
                    // place while titrateorder becomes a new order with an empty detail
                    // collection.
                    titrateorder = new TitrateDetoxOrder();
                    TitrateDetoxDtlOrderCollection TitrateDetoxDtlOrderColl = new TitrateDetoxDtlOrderCollection();
                    titrateorder.titrateDetoxDtlOrderCollection = TitrateDetoxDtlOrderColl;
                }
                else
                {
                    foreach (TitrateDetoxOrderDtl ttDtl in titrateorder.titrateDetoxDtlOrderCollection)
                    {
                        if (Tortara.Framework.Common.CommonMethods.IsDateInFuture(ttDtl.dteChangeDate.ToShortDateString(), "", true, MainSDIForm.Server))
                        {

                            dteStartDate = ttDtl.dteChangeDate.ToShortDateString();
                            break;
                        }
                    }
                    if (dteStartDate.Length == 0)
                        dteStartDate = (MainSDIForm.CurrentDate.AddDays(1)).ToString();

                    #region Erase Order

                    Cursor = Cursors.WaitCursor;

                    // As in the other branch, the delete must finish before titrateorder changes.
                    Task.Run(() => OrderServiceWrapper.DeleteOrder((int)titrateorder.lOrderID, MainSDIForm.appObject.UserID)).Wait();

                    Cursor = Cursors.Default;

                    #endregion

                    // The grid is cleared after the delete, and ProcessTitrateGeneration(false)
                    // then rebuilds it from the order retrieved next.
                    ClearGrid();

                    titrateorder = new TitrateDetoxOrder();
                    TitrateDetoxDtlOrderCollection TitrateDetoxDtlOrderColl = new TitrateDetoxDtlOrderCollection();
                    titrateorder.titrateDetoxDtlOrderCollection = TitrateDetoxDtlOrderColl;

                    titrateorder = RetrieveOrderData(false);
                    ProcessTitrateGeneration(false);
                }
                // Both branches save here, after the schedule has been reset or regenerated.
                SaveTitrateInformation();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, MODULE_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, MODULE_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, MODULE_NAME, ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        #endregion
    }
}
