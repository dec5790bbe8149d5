/*
 * Handles the user actions of the batch payment form: picking a payment mode, searching or loading
 * 835 remittance data, choosing a file or a processing-queue item, removing applied payments from
 * a grid row, clearing the batch, and showing 835 transmission details. The handlers share form
 * state. currentPaymentMode is set from the mode combo, and it decides which ID keys the rows in
 * gridRows and the entries in appliedPayments, and which loader the search button calls. The file
 * path text box and SelectedQueueItem feed the details view. The 835 results are held in
 * payment835ServiceLinesInfo until the next load or clear. Event handlers show errors themselves.
 * Helper methods push their name onto a TortaraException call stack, or wrap other exceptions in
 * one, and rethrow so the calling handler shows them.
 */
using System;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Threading.Tasks;

using Microsoft.Data.SqlClient;

using GemBox.Spreadsheet;

using PureComponents.NicePanel;

using Janus.Windows.GridEX;

using Xceed.Grid;
using Xceed.Editors;
using Xceed.SmartUI;
using Xceed.SmartUI.Controls.Toolbar;

using Tortara.Framework.Common;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Controls;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.EDI.Shared;
using Tortara.Framework.WebAPI.EDI;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Shared.ProcessingQueues;
using Tortara.Framework.WebAPI.Billing;
using Tortara.Framework.WebAPI.Billing.Shared;
using Tortara.Framework.WebAPI.Billing.Shared.BatchPayments;

using Solsalio.Common;
using Solsalio.Integration;
using Solsalio.Client;

namespace Solsalio.Client
{
    public partial class BillingBatchPayments : MethCenteredSDIChildDoc, ISolsalioForm
    {
        #region "Table Functions"

        /// <summary>
        /// Removes every applied payment tied to the grid's current row, zeroes that row's
        /// payments, discounts and transfers, and then refreshes the owned form, the totals, the
        /// bound item and the status row. Which ID is matched depends on the mode: patient, claim,
        /// service line, service line journal (both 835 modes) or charge header. Errors are wrapped
        /// or tagged and rethrown to the caller.
        /// </summary>
        private void DeletePayments()
        {
            string PROC_NAME = "DeletePayments";

            try
            {
                int patientID;
                int claimID;
                int serviceLineID;
                int serviceLineJournalID;
                int chargeID;

                // The row is captured before anything changes so that UpdateStatusRow at the end
                // receives it.
                BatchPaymentRow row = GetRow(GetCurrentRowID());

                // Third-party balances mode has no early-return check: it always removes the
                // patient's entries and resets the totals.
                if (currentPaymentMode == paymentModes.ThirdPartyBalances)
                {
                    patientID = GetCurrentRowID();

                    // The loop walks backward so that RemoveAt never shifts an entry it has not
                    // yet visited. For example, with three entries where indexes 1 and 2 match, it
                    // removes 2 and then 1, and index 0 is still checked.
                    for (var i = appliedPayments.Count - 1; i >= 0; i--)
                    {
                        if (appliedPayments[i].PatientId == patientID)
                        {
                            appliedPayments.RemoveAt(i);
                        }
                    }

                    gridRows.GetPatient(patientID).Payments = decimal.Zero;
                    gridRows.GetPatient(patientID).Discounts = decimal.Zero;
                    gridRows.GetPatient(patientID).Transfers = decimal.Zero;
                }
                else if (currentPaymentMode == paymentModes.Claims)
                {
                    claimID = GetCurrentRowID();

                    // Returns without doing anything when the claim is not in the grid or when
                    // Remaining equals Outstanding, meaning nothing is applied to it. In that case
                    // the op mode, the totals and the status row are not refreshed either.
                    if (gridRows.ContainsClaim(claimID) == false || gridRows.GetClaim(claimID).Remaining == gridRows.GetClaim(claimID).Outstanding)
                    {
                        return;
                    }

                    for (var i = appliedPayments.Count - 1; i >= 0; i--)
                    {
                        if (appliedPayments[i].ClaimId == claimID)
                        {
                            appliedPayments.RemoveAt(i);
                        }
                    }

                    gridRows.GetClaim(claimID).Payments = decimal.Zero;
                    gridRows.GetClaim(claimID).Discounts = decimal.Zero;
                    gridRows.GetClaim(claimID).Transfers = decimal.Zero;
                }
                else if (currentPaymentMode == paymentModes.ServiceLines)
                {
                    serviceLineID = GetCurrentRowID();

                    // Same guard as the claim branch: a missing row, or one with nothing applied,
                    // ends the method early.
                    if (gridRows.ContainsServiceLine(serviceLineID) == false || gridRows.GetServiceLine(serviceLineID).Remaining == gridRows.GetServiceLine(serviceLineID).Outstanding)
                    {
                        return;
                    }

                    for (var i = appliedPayments.Count - 1; i >= 0; i--)
                    {
                        if (appliedPayments[i].ServiceLineId == serviceLineID)
                        {
                            appliedPayments.RemoveAt(i);
                        }
                    }

                    gridRows.GetServiceLine(serviceLineID).Payments = decimal.Zero;
                    gridRows.GetServiceLine(serviceLineID).Discounts = decimal.Zero;
                    gridRows.GetServiceLine(serviceLineID).Transfers = decimal.Zero;
                    // Also drops the row's patient responsibility, interest and total charges
                    // events when an event list exists; events of any other type stay.
                    if (gridRows.GetServiceLine(serviceLineID).ServiceLineEvents != null)
                    {
                        gridRows.GetServiceLine(serviceLineID).ServiceLineEvents.RemoveAll(
                            slEvent =>
                            slEvent.ServiceLineEventTypeId == (int)ServiceLineEvent.PredefinedServiceLineEventType.PatientResponsibilityAmount ||
                            slEvent.ServiceLineEventTypeId == (int)ServiceLineEvent.PredefinedServiceLineEventType.Interest ||
                            slEvent.ServiceLineEventTypeId == (int)ServiceLineEvent.PredefinedServiceLineEventType.TotalCharges);
                    }
                }
                else if (currentPaymentMode == paymentModes.EightThreeFiveFile || currentPaymentMode == paymentModes.EightThreeFiveDB)
                {
                    // The 835 file and 835 DB modes both key their rows and applied payments by
                    // service line journal ID.
                    serviceLineJournalID = GetCurrentRowID();

                    // Same early return as the other branches when the journal row is absent or
                    // untouched.
                    if (gridRows.ContainsServiceLineJournal(serviceLineJournalID) == false || gridRows.GetServiceLineJournal(serviceLineJournalID).Remaining == gridRows.GetServiceLineJournal(serviceLineJournalID).Outstanding)
                    {
                        return;
                    }

                    for (var i = appliedPayments.Count - 1; i >= 0; i--)
                    {
                        if (appliedPayments[i].ServiceLineJournalId == serviceLineJournalID)
                        {
                            appliedPayments.RemoveAt(i);
                        }
                    }

                    gridRows.GetServiceLineJournal(serviceLineJournalID).Payments = decimal.Zero;
                    gridRows.GetServiceLineJournal(serviceLineJournalID).Discounts = decimal.Zero;
                    gridRows.GetServiceLineJournal(serviceLineJournalID).Transfers = decimal.Zero;
                    // Clears the same three predefined event types as the service line branch.
                    if (gridRows.GetServiceLineJournal(serviceLineJournalID).ServiceLineEvents != null)
                    {
                        gridRows.GetServiceLineJournal(serviceLineJournalID).ServiceLineEvents.RemoveAll(
                            slEvent =>
                            slEvent.ServiceLineEventTypeId == (int)ServiceLineEvent.PredefinedServiceLineEventType.PatientResponsibilityAmount ||
                            slEvent.ServiceLineEventTypeId == (int)ServiceLineEvent.PredefinedServiceLineEventType.Interest ||
                            slEvent.ServiceLineEventTypeId == (int)ServiceLineEvent.PredefinedServiceLineEventType.TotalCharges);
                    }
                }
                else if (currentPaymentMode == paymentModes.Charges)
                {
                    // Charges are matched by ChargeHdrId, and no events are touched in this mode.
                    chargeID = GetCurrentRowID();

                    if (gridRows.ContainsCharge(chargeID) == false || gridRows.GetCharge(chargeID).Remaining == gridRows.GetCharge(chargeID).Outstanding)
                    {
                        return;
                    }

                    for (var i = appliedPayments.Count - 1; i >= 0; i--)
                    {
                        if (appliedPayments[i].ChargeHdrId == chargeID)
                        {
                            appliedPayments.RemoveAt(i);
                        }
                    }

                    gridRows.GetCharge(chargeID).Payments = decimal.Zero;
                    gridRows.GetCharge(chargeID).Discounts = decimal.Zero;
                    gridRows.GetCharge(chargeID).Transfers = decimal.Zero;
                }

                // Only when the whole batch has no applied payments left does the form return to
                // ReadyToApply; otherwise it keeps its current op mode.
                if (appliedPayments.Count <= 0)
                {
                    SetOpMode(OpModes.ReadyToApply);
                }

                UpdateOwnedForm();

                UpdateTotals();

                // Makes the bound grid re-read the current item so the zeroed amounts show.
                bs.ResetCurrentItem();

                // Third-party balances rows get no status row update.
                if (currentPaymentMode != paymentModes.ThirdPartyBalances)
                {
                    UpdateStatusRow(row, true);
                }
            }
            catch (TortaraException nex)
            {
                // Adds this method to the existing exception's call stack before passing it up.
                nex.CallStack.Push(CLASS_NAME, PROC_NAME);
                throw nex;
            }
            catch (SqlException sqlex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, PROC_NAME, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, PROC_NAME, ex);
            }
        }

        /// <summary>
        /// Returns the input unchanged when its digits parse as a decimal, and an empty string when
        /// they do not. Every non-digit character is removed before parsing, but the original text,
        /// not the stripped text, is what gets returned.
        /// </summary>
        private string ValidateCurrency(string amount)
        {
            string PROC_NAME = "ValidateCurrency";

            try
            {
                // Empty input skips parsing and is returned as is.
                if (amount.Length > 0)
                {
                    decimal result;
                    // Example: "$1,250.00" becomes "125000", which parses, so "$1,250.00" is
                    // returned. "abc" becomes "", which fails to parse, so "" is returned.
                    string newAmount = new string(amount.Where(c => char.IsDigit(c)).ToArray());
                    if (!decimal.TryParse(newAmount, out result))
                    {
                        return "";
                    }
                }
                return amount;
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, PROC_NAME, ex);
            }
        }
        #endregion "Table Functions"

        /// <summary>
        /// Runs the search for the current mode, then recalculates the totals and moves focus to
        /// the batch payment box. Any error is shown here, and the wait cursor is always reset in
        /// finally.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            string PROC_NAME = "btnSearch_Click";

            try
            {
                this.Cursor = Cursors.WaitCursor;

                if (currentPaymentMode == paymentModes.EightThreeFiveFile)
                {
                    // Dropping the previous 835 result and forcing a collection lets its memory be
                    // reclaimed before the new load allocates.
                    payment835ServiceLinesInfo = null;
                    GC.Collect();

                    Load835PaymentsFromFile();
                }
                else if (currentPaymentMode == paymentModes.EightThreeFiveDB)
                {
                    payment835ServiceLinesInfo = null;
                    GC.Collect();

                    Load835PaymentsFromDB();
                }
                else
                {
                    // Every non-835 mode, including None, goes through the general Search.
                    this.Search();
                }

                UpdateTotals();

                txtBatchPayment.Focus();


            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, PROC_NAME);
                Error.Show(nex);
            }

            catch (SqlException sqlex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, PROC_NAME, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, PROC_NAME, ex));
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// In processing-queue mode the button opens the queue picker; in every other mode it opens
        /// a file dialog. BrowseFiles' return value is ignored here.
        /// </summary>
        private void btnBrowseFiles_Click(object sender, EventArgs e)
        {
            if (cboPaymentMode.Text == PMTMODE_835_QUEUE)
            {
                ShowProcessingQueue();
            }
            else
            {
                BrowseFiles();
            }
        }

        /// <summary>
        /// Returns true and writes the chosen path into txtFilePath when the user confirms the
        /// dialog, and false on cancel. If an error is shown instead, rValue keeps its initial
        /// true.
        /// </summary>
        private bool BrowseFiles()
        {
            string PROC_NAME = "browseFiles";

            OpenFileDialog dlgOpenFile = null;
            bool rValue = true;

            try
            {
                dlgOpenFile = new OpenFileDialog();
                if (dlgOpenFile.ShowDialog() == DialogResult.OK)
                {
                    txtFilePath.Text = dlgOpenFile.FileName.ToString();
                    rValue = true;
                }
                else
                {
                    rValue = false;
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, PROC_NAME);
                Error.Show(nex);
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, PROC_NAME, ex));
            }
            finally
            {
                // The dialog is disposed whether or not a file was chosen.
                dlgOpenFile.Dispose();
            }
            return rValue;
        }

        #region "Combos"

        /// <summary>
        /// Changing the mode first asks SaveCheck. When it passes, the handler clears the applied
        /// payments and grid rows, maps the combo text to a payment mode and row collection type,
        /// enables the matching controls, and resets the payment controls, search criteria and
        /// fill-payment combo before going back to Search mode and rebinding. When SaveCheck fails,
        /// the previous selection is restored. The 835 detail button is hidden and any owned form
        /// closed in both cases.
        /// </summary>
        private void cboPaymentMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            string PROC_NAME = "cboPaymentMode_SelectedIndexChanged";

            try
            {
                if (SaveCheck())
                {
                    this.Cursor = Cursors.WaitCursor;

                    appliedPayments.Clear();
                    // gridRows may not exist yet, so every use in this handler is null-guarded.
                    if (gridRows != null)
                    {
                        gridRows.Clear();
                    }

                    // Modes are chosen by exact combo text, so these literals must match the
                    // combo's items.
                    if (cboPaymentMode.Text == "Third Party Balances")
                    {
                        currentPaymentMode = paymentModes.ThirdPartyBalances;
                        if (gridRows != null)
                        {
                            gridRows.Type = BatchPaymentRowCollection.Types.ThirdPartyBalance;
                        }
                        btnServiceLineActivities.Enabled = false;
                        panelBatchInfo.Enabled = true;
                        chkIncludePaid.Checked = false; // Reset for all previous options
                    }
                    else if (cboPaymentMode.Text == "Claims")
                    {
                        currentPaymentMode = paymentModes.Claims;
                        if (gridRows != null)
                        {
                            gridRows.Type = BatchPaymentRowCollection.Types.Claim;
                        }
                        btnServiceLineActivities.Enabled = true;
                        panelBatchInfo.Enabled = true;
                        chkIncludePaid.Checked = false; // Reset for all previous options
                    }
                    else if (cboPaymentMode.Text == "Service Lines")
                    {
                        currentPaymentMode = paymentModes.ServiceLines;
                        if (gridRows != null)
                        {
                            gridRows.Type = BatchPaymentRowCollection.Types.ServiceLine;
                        }
                        btnServiceLineActivities.Enabled = true;
                        panelBatchInfo.Enabled = true;
                        // Service Lines calls SetBatchOnlyMode(false) instead of resetting
                        // chkIncludePaid, so the check box keeps its earlier state in this mode.
                        SetBatchOnlyMode(false);
                    }
                    else if (cboPaymentMode.Text == "Charges")
                    {
                        currentPaymentMode = paymentModes.Charges;
                        if (gridRows != null)
                        {
                            gridRows.Type = BatchPaymentRowCollection.Types.Charge;
                        }
                        btnServiceLineActivities.Enabled = true;
                        panelBatchInfo.Enabled = true;
                        chkIncludePaid.Checked = false; // Reset for all previous options
                    }
                    else if (cboPaymentMode.Text == "835 File" || cboPaymentMode.Text == PMTMODE_835_QUEUE)
                    {
                        currentPaymentMode = paymentModes.EightThreeFiveFile;
                        if (gridRows != null)
                        {
                            gridRows.Type = BatchPaymentRowCollection.Types.EightThirtyFive;
                        }
                        btnServiceLineActivities.Enabled = true;
                        panelBatchInfo.Enabled = true;
                        // Both 835 modes force Include Paid on and lock it.
                        chkIncludePaid.Checked = true;
                        chkIncludePaid.Enabled = false;
                    }
                    else if (cboPaymentMode.Text == "835 Existing")
                    {
                        currentPaymentMode = paymentModes.EightThreeFiveDB;
                        if (gridRows != null)
                        {
                            gridRows.Type = BatchPaymentRowCollection.Types.EightThirtyFive;
                        }
                        btnServiceLineActivities.Enabled = true;
                        panelBatchInfo.Enabled = true;
                        chkIncludePaid.Checked = true;
                        chkIncludePaid.Enabled = false;
                    }
                    else
                    {
                        // Any unrecognised text gives mode None with batch info disabled;
                        // gridRows.Type is left as it was.
                        currentPaymentMode = paymentModes.None;
                        btnServiceLineActivities.Enabled = false;
                        panelBatchInfo.Enabled = false;
                        chkIncludePaid.Checked = false; // Reset for all previous options
                    }

                    // The accepted index is remembered so that a later change rejected by
                    // SaveCheck can roll back to it.
                    currentPaymentModeIndex = cboPaymentMode.SelectedIndex;

                    ClearPaymentControls();

                    ClearSearchCriteria();

                    SetSearchControls();

                    LoadFillPaymentCombo();

                    SetOpMode(OpModes.Search);

                    BindGrid();

                    UpdateTotals();
                }
                else
                {
                    // The handler is detached while the index is restored, so the programmatic
                    // change does not re-enter this method and ask SaveCheck again.
                    cboPaymentMode.SelectedIndexChanged -= new EventHandler(cboPaymentMode_SelectedIndexChanged);
                    cboPaymentMode.SelectedIndex = currentPaymentModeIndex;
                    cboPaymentMode.SelectedIndexChanged += new EventHandler(cboPaymentMode_SelectedIndexChanged);
                }

                // Hide control because we change out the options for other payment types
                btnShowFull835.Visible = false;
                btnShowFull835.Enabled = false;

                // Runs on both branches, so an owned form is closed even when the mode change was
                // rejected.
                if (OwnedForm != null)
                {
                    OwnedForm.Close();
                }

                // The text is read after any rollback, so the queue picker also opens when a
                // rejected change leaves the queue option selected.
                if (cboPaymentMode.Text == PMTMODE_835_QUEUE)
                {
                    ShowProcessingQueue();
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, PROC_NAME);
                Error.Show(nex);
            }
            catch (SqlException sqlex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, PROC_NAME, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, PROC_NAME, ex));
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Shows the processing-queue picker modally and stores the chosen item in
        /// SelectedQueueItem when the user confirms. Errors are tagged with this method, or
        /// wrapped, and rethrown to the caller.
        /// </summary>
        private void ShowProcessingQueue()
        {
            ProcessingQueue_BatchPayments pqBatchPayments = null;

            try
            {
                pqBatchPayments = new ProcessingQueue_BatchPayments(this.MainSDIForm);
                if (pqBatchPayments.ShowDialog() == DialogResult.OK)
                {
                    SelectedQueueItem = pqBatchPayments.SelectedItem;
                }
            }
            catch (Exception ex)
            {
                if (ex is TortaraException)
                {
                    ((TortaraException)ex).CallStack.Push("BillingBatchPayments", "ShowProcessingQueue");
                }
                else
                {
                    // Non-Tortara exceptions are wrapped so the caller always receives a
                    // TortaraException carrying this method's name.
                    ex = new TortaraException(string.Empty, "BillingBatchPayments", "ShowProcessingQueue", ex);
                }

                throw ex;
            }
            finally
            {
                // The dialog is disposed and the reference cleared even when ShowDialog throws.
                if (pqBatchPayments != null)
                {
                    pqBatchPayments.Dispose();
                    pqBatchPayments = null;
                }

                // This also runs after a cancel or an error, so the path box shows whatever
                // SelectedQueueItem holds at that point. On cancel that is the earlier selection;
                // with no item it is an empty string.
                if (SelectedQueueItem != null)
                {
                    txtFilePath.Text = SelectedQueueItem.ItemName + " (" + SelectedQueueItem.CreatedDate.ToString() + ")";
                }
                else
                {
                    txtFilePath.Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// The selected index is cast straight to fillPaymentOptions, so the combo's item order
        /// must follow the enum's order. Row defaults are only recalculated when the grid has rows.
        /// </summary>
        private void cboFillPayment_SelectedIndexChanged(object sender, EventArgs e)
        {
            string PROC_NAME = "cboFIllPayment_SelectedIndexChanged";

            try
            {
                currentFillPaymentOption = (fillPaymentOptions)cboFillPayment.SelectedIndex;
                if (this.gridRows.Count > 0)
                {
                    UpdatePaymentFieldsDefaults();
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, PROC_NAME);
                Error.Show(nex);
            }
            catch (SqlException sqlex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, PROC_NAME, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, PROC_NAME, ex));
            }
        }

        /// <summary>
        /// Loads the claim services for the chosen payer. A blank or single-space payer text
        /// instead empties and disables the services combo.
        /// </summary>
        private void cboClaimsPayer_SelectedIndexChanged(object sender, EventArgs e)
        {
            string PROC_NAME = "cboClaimsPayer_SelectedIndexChanged";

            try
            {
                // ONLY load claims services when thereis a claim payer selected or not blank
                if (cboClaimsPayer.Text != "" && cboClaimsPayer.Text != " ")
                {
                    EnableClaimsServicesCombo();
                    LoadClaimsServicesCombo();
                }
                else
                {
                    // Bindings and the data source are removed before the items are cleared so
                    // that nothing stays bound to the emptied combo.
                    cboClaimsService.DataBindings.Clear();
                    cboClaimsService.DataSource = null;
                    cboClaimsService.Items.Clear();
                    DisableClaimsServicesCombo();
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, PROC_NAME);
                Error.Show(nex);
            }
            catch (SqlException sqlex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, PROC_NAME, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, PROC_NAME, ex));
            }
        }

        #endregion "Combos"

        #region "Clear Payment Batch"
        /// <summary>
        /// Clears the batch only after SaveCheck approves; the EDI claim service line mappings are
        /// dropped with it. Batch-only mode is switched off and any owned form closed whether or
        /// not SaveCheck passed.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            string PROC_NAME = "btnClear_Click";
            try
            {
                if (SaveCheck())
                {
                    ClearAll();

                    SetOpMode(OpModes.Search);

                    ediClaimServiceLineMappings = null;

                    if (OwnedForm != null)
                    {
                        OwnedForm.Close();
                    }
                }

                SetBatchOnlyMode(false);

                if (OwnedForm != null)
                {
                    OwnedForm.Close();
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, PROC_NAME);
                Error.Show(nex);
            }
            catch (SqlException sqlex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, PROC_NAME, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, PROC_NAME, ex));
            }
        }

        /// <summary>
        /// Resets the whole batch: grid groupings, rows, applied payments, binding source, 835
        /// data, search criteria, payment controls and batch controls. The grid selection and
        /// binding-source change handlers are detached so the clearing does not fire them. Errors
        /// are shown here and not rethrown, so the caller carries on afterwards.
        /// </summary>
        private void ClearAll()
        {
            string PROC_NAME = "ClearAll";

            try
            {
                grdMain.SelectedRowsChanged -= new EventHandler(grdMain_SelectedRowsChanged);
                bs.CurrentChanged -= new EventHandler(bs_CurrentChanged);

                ResetGridGroupings();

                gridRows.Clear();
                if (appliedPayments.Count > 0)
                {
                    appliedPayments.Clear();
                }

                //get the bindingsoruce to clear so the binding btw the grid and the table is broken when
                //we recreate the table
                bs.Clear();

                BindGrid();

                UpdateTotals();

                payment835ServiceLinesInfo = null;

                ClearSearchCriteria();

                ClearPaymentControls();

                ClearBatchControls();

                GC.Collect();
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, PROC_NAME);
                Error.Show(nex);
            }
            catch (SqlException sqlex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, PROC_NAME, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, PROC_NAME, ex));
            }
            finally
            {
                // Each handler is removed once more before it is re-added. This leaves exactly one
                // subscription of each, even if something in the try block had already attached
                // them.
                grdMain.SelectedRowsChanged -= new EventHandler(grdMain_SelectedRowsChanged);
                bs.CurrentChanged -= new EventHandler(bs_CurrentChanged);

                grdMain.SelectedRowsChanged += new EventHandler(grdMain_SelectedRowsChanged);
                bs.CurrentChanged += new EventHandler(bs_CurrentChanged);
            }
        }

        #endregion "Clear Payment Batch"

        private void btnLoadStatus_Click(object sender, EventArgs e)
        {
            string PROC_NAME = "btnLoadStatus_Click";

            try
            {
                // Shows the general status text of the last 835 load in a 600 by 600 zoom window.
                new Tortara.Framework.Forms.TextZoom().Display(payment835ServiceLinesInfo.GeneralStatusString, "General 835 Load Status", 600, 600);
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, PROC_NAME);
                Error.Show(nex);
            }
            catch (SqlException sqlex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, PROC_NAME, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, PROC_NAME, ex));
            }
        }

        /// <summary>
        /// Enables the claims service combo together with its associated label. Any failure is
        /// rethrown as a TortaraException for the calling handler to show.
        /// </summary>
        private void EnableClaimsServicesCombo()
        {
            string PROC_NAME = "EnableClaimsServicesCombo";

            try
            {
                cboClaimsService.Enabled = true;
                cboClaimsService.AssociatedLabel.Enabled = true;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, PROC_NAME);
                throw nex;
            }
            catch (SqlException sqlex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, PROC_NAME, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, PROC_NAME, ex);
            }
        }

        /// <summary>
        /// Collects the 835 transmission text and sends it, with the selected receiver format ID,
        /// to the EDI service, then shows the returned details in a searchable text window. In file
        /// modes the text comes from the path in txtFilePath; in queue mode it comes from
        /// SelectedQueueItem. Every cancelled prompt ends the method without calling the service.
        /// </summary>
        private void btnDetails_Click(object sender, EventArgs e)
        {
            string PROC_NAME = "btnDetails_Click()";

            try
            {
                this.Cursor = Cursors.WaitCursor;

                string transmissionString = "";
                if (cboPaymentMode.Text != PMTMODE_835_QUEUE)
                {
                    // An empty path opens the file dialog first; cancelling it returns.
                    if (txtFilePath.Text.Length > 0 || BrowseFiles())
                    {
                        // A missing file gets one message and one chance to browse again;
                        // cancelling returns.
                        if (!System.IO.File.Exists(txtFilePath.Text))
                        {
                            MessageBox.Show("The File Path/Name entered does not exist, please browse for or enter another one.", "Batch Payments", MessageBoxButtons.OK, MessageBoxIcon.Information);

                            if (!BrowseFiles())
                            {
                                return;
                            }
                        }

                        bool valid = true;
                        // Repeats until the file has at least one line. An empty file prompts for
                        // another file, and cancelling that dialog ends the method.
                        while (valid)
                        {
                            string[] lines = System.IO.File.ReadAllLines(txtFilePath.Text);
                            if (lines.Length >= 1)
                            {
                                //Remove all line breaks
                                transmissionString = string.Join("", lines);
                                valid = false;
                            }
                            else
                            {
                                MessageBox.Show("The File Path/Name entered is invalid, please browse for or enter another one.", "Batch Payments", MessageBoxButtons.OK, MessageBoxIcon.Information);

                                if (!BrowseFiles())
                                {
                                    return;
                                }
                            }
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    // Queue mode needs both the path text and a selected item. Otherwise the
                    // picker is reopened and the method returns, so the user must click again
                    // after choosing.
                    if (string.IsNullOrEmpty(txtFilePath.Text) || SelectedQueueItem == null)
                    {
                        MessageBox.Show("No file selected from the processing queue. Please select a file and try your request again.", "Batch Payments", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        ShowProcessingQueue();

                        return;
                    }

                    string fileData;
                    // The queue item's bytes are decoded as UTF-8, CRLF line ends are turned into
                    // LF, and the text is split with empty lines dropped. Whitespace-only data
                    // gives null lines and is reported as invalid.
                    fileData = Encoding.UTF8.GetString(SelectedQueueItem.ItemData);
                    fileData = !string.IsNullOrWhiteSpace(fileData) ? fileData.Replace("\r\n", "\n") : null;

                    var lines = !string.IsNullOrWhiteSpace(fileData) ? fileData.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries) : null;

                    if (lines != null && lines.Length >= 1)
                    {
                        //Remove all line breaks
                        transmissionString = string.Join("", lines);
                    }
                    else
                    {
                        MessageBox.Show("The file entered is invalid, please select another one.", "Batch Payments", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        ShowProcessingQueue();

                        return;
                    }
                }

                // The receiver format combo must hold an int selected value; otherwise the
                // unboxing cast throws and the error is shown.
                int receiverFormatNID = (int)cboReceiverFormat.SelectedValue;

                // Blocks the UI thread until the service returns. A failure inside the task
                // surfaces through .Result as an AggregateException and is shown by the general
                // catch.
                string details = Task.Run(() => EDIServiceWrapper.Get835TransmissionDetails(MainSDIForm.Server, transmissionString, receiverFormatNID)).Result;

                SearchableText display = new SearchableText();
                display.StartPosition = FormStartPosition.CenterScreen;

                display.Display(details, "Transaction Details", 440, 660);
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, PROC_NAME);
                Error.Show(nex);
            }
            catch (SqlException sqlex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, PROC_NAME, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, PROC_NAME, ex));
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
    }
}
