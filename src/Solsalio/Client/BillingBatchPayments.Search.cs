/*
 * Holds the search, row-selection and reset logic of the batch payment form, all driven by
 * `currentPaymentMode`. `Search` reads the panel controls into optional filters and calls one of
 * three billing service methods, blocking until the result arrives. It fills `gridRows`, which is
 * bound through `bs` to `grdMain`, and other windows call the public `Update...` methods to push
 * changes back. `SaveCheck` and `DeleteAllAppliedPayments` handle the `appliedPayments` list,
 * either saving it or rolling its amounts and events back out of the grid rows. While rows change,
 * the handlers `grdMain_SelectedRowsChanged` and `bs_CurrentChanged` are detached and then
 * re-attached in `finally` blocks. Every method reports failures as a `TortaraException` tagged
 * with the class and method name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading.Tasks;

using Microsoft.Data.SqlClient;

using Xceed.Editors;
using Xceed.Grid;

using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Billing.Shared;
using Tortara.Framework.WebAPI.Billing.Shared.DTOs;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.EDI.Shared;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Identity.Client;
using Solsalio.Common;
using Solsalio.Common.Forms;
using Solsalio.Controls;
using Solsalio.Integration;
using Tortara.Framework.WebAPI.Accounting.Shared;
using Tortara.Framework.WebAPI.Billing.Shared.BatchPayments;

namespace Solsalio.Client
{
    public partial class BillingBatchPayments : MethCenteredSDIChildDoc, ISolsalioForm
    {
        #region Private Functions

        /// <summary>
        /// Empties the payment, discount, transfer and remarks inputs and sets both code combos
        /// back to their first entry. It also returns each associated label to its default colour,
        /// removing any colour that other code set on it.
        /// </summary>
        private void ClearPaymentControls()
        {
            string METHOD = "ClearPaymentControls";
            try
            {
                ntxtPayment.Text = "";
                ntxtDiscount.Text = "";
                ntxtTransfer.Text = "";
                // Setting `SelectedIndex` to 0 needs at least one item in the combo; an empty
                // combo throws `ArgumentOutOfRangeException`, which the general catch below wraps.
                cboGroupCode.SelectedIndex = 0;
                cboReasonCode.SelectedIndex = 0;
                txtRemarksCode.Text = "";

                // In WinForms, `Color.Empty` as `ForeColor` makes the label take its colour from
                // its parent again.
                ntxtPayment.AssociatedLabel.ForeColor = Color.Empty;
                ntxtDiscount.AssociatedLabel.ForeColor = Color.Empty;
                ntxtTransfer.AssociatedLabel.ForeColor = Color.Empty;
                this.cboGroupCode.AssociatedLabel.ForeColor = Color.Empty;
                this.cboReasonCode.AssociatedLabel.ForeColor = Color.Empty;
                txtRemarksCode.AssociatedLabel.ForeColor = Color.Empty;
            }
            catch (TortaraException tortaraException)
            {
                // A `TortaraException` already carries the failure, so this only records the class
                // and method on its call stack and rethrows it unchanged.
                tortaraException.CallStack.Push(CLASS_NAME, METHOD);
                throw;
            }
            catch (SqlException sqlException)
            {
                // This catch must stay above the general `Exception` catch, because it is the more
                // specific type; otherwise the compiler rejects it.
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD, exception);
            }
        }

        /// <summary>
        /// Finds the grid row whose key equals `rowId` and adds it to the grid selection. The key
        /// column depends on the mode: patient id for third party, claim id for claims, service
        /// line id for service lines, and journal id for both 835 modes. If no row matches, or the
        /// mode is none of these, nothing changes.
        /// </summary>
        public void SetSelectedRow(int rowId)
        {
            if (currentPaymentMode == paymentModes.ThirdParty)
            {
                foreach (DataRow aDataRow in this.grdMain.DataRows)
                {
                    if (Convert.ToDouble(aDataRow.Cells["patient_id"].Value) == rowId)
                    {
                        // The found row is added to the existing selection without clearing it.
                        // The loop stops at the first match, so duplicate keys select only the
                        // earliest row.
                        grdMain.SelectedRows.Add(aDataRow);
                        // `currentRow` is read from the grid's current row after the selection
                        // change, not from the loop variable.
                        currentRow = (DataRow)grdMain.CurrentRow;
                        break;
                    }
                }
            }
            else if (currentPaymentMode == paymentModes.Claims)
            {
                foreach (DataRow aDataRow in this.grdMain.DataRows)
                {
                    if (Convert.ToDouble(aDataRow.Cells["ClaimId"].Value) == rowId)
                    {
                        grdMain.SelectedRows.Add(aDataRow);
                        currentRow = (DataRow)grdMain.CurrentRow;
                        break;
                    }
                }
            }
            else if (currentPaymentMode == paymentModes.ServiceLines)
            {
                foreach (DataRow aDataRow in this.grdMain.DataRows)
                {
                    if (Convert.ToDouble(aDataRow.Cells["ServiceLineId"].Value) == rowId)
                    {
                        grdMain.SelectedRows.Add(aDataRow);
                        currentRow = (DataRow)grdMain.CurrentRow;
                        break;
                    }
                }
            }
            else if (currentPaymentMode == paymentModes.EightThreeFiveFile || currentPaymentMode == paymentModes.EightThreeFiveDB)
            {
                foreach (DataRow aDataRow in this.grdMain.DataRows)
                {
                    if (Convert.ToDouble(aDataRow.Cells["ServiceLineJournalId"].Value) == rowId)
                    {
                        grdMain.SelectedRows.Add(aDataRow);
                        currentRow = (DataRow)grdMain.CurrentRow;
                        break;
                    }
                }
            }
        }

        
        /// <summary>
        /// Sets the batch combo to `batchId`. `Search` later reads this combo into `BatchId`, but
        /// only the service line and 835 request sends it to the service.
        /// </summary>
        public void UpdateFromBatchSelection(int batchId)
        {
            string METHOD = "UpdateFromBatchSelection";
            try
            {
                // If no item carries this value, WinForms leaves the combo without a match rather
                // than throwing.
                cboBatchID.SelectedValue = batchId;
            }
            catch (TortaraException tortaraException)
            {
                tortaraException.CallStack.Push(CLASS_NAME, METHOD);
                throw;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD, exception);
            }
        }

        /// <summary>
        /// Takes a row sent back from the service line activity window and refreshes its status
        /// through `UpdateStatusRow` while the selection handlers are detached. The key used for
        /// `GetRow` depends on the mode: service line id in service line mode, journal id
        /// otherwise.
        /// </summary>
        public void UpdateFromSLActivities(BatchPaymentRow batchPaymentRow)
        {
            string METHOD = "UpdateFromSLActivities";
            try
            {
                BatchPaymentRow foundRow;
                if (currentPaymentMode == paymentModes.ServiceLines)
                {
                    foundRow = GetRow(batchPaymentRow.ServiceLineId);  
                }
                else
                {
                    foundRow = GetRow(batchPaymentRow.ServiceLineJournalId);
                }

                // Detached before `UpdateStatusRow`, so the status refresh cannot trigger the
                // selection and current-row handlers partway through.
                grdMain.SelectedRowsChanged -= grdMain_SelectedRowsChanged;
                bs.CurrentChanged -= bs_CurrentChanged;

                foundRow = batchPaymentRow;
                // `UpdateStatusRow` works on the row object passed in by the caller.
                UpdateStatusRow(foundRow, false);
            }
            catch (TortaraException tortaraException)
            {
                tortaraException.CallStack.Push(CLASS_NAME, METHOD);
                throw;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD, exception);
            }
            finally
            {
                // Removing a delegate that is not attached does nothing, so removing and then
                // adding leaves exactly one subscription of each handler. This holds whether or
                // not the try block got as far as detaching them.
                grdMain.SelectedRowsChanged -= grdMain_SelectedRowsChanged;
                bs.CurrentChanged -= bs_CurrentChanged;

                grdMain.SelectedRowsChanged += grdMain_SelectedRowsChanged;
                bs.CurrentChanged += bs_CurrentChanged;
            }
        }
        /// <summary>
        /// Stores the service line chosen in the manual matching window in
        /// `manualMatchedPayment835ServiceLine`. The `finally` block leaves each grid handler
        /// subscribed exactly once.
        /// </summary>
        public void UpdateFromManualMatching(Payment835ServiceLine payment835ServiceLine)
        {
            string METHOD = "UpdateFromManualMatching";
            try
            {
                manualMatchedPayment835ServiceLine = payment835ServiceLine;
            }
            catch (TortaraException tortaraException)
            {
                tortaraException.CallStack.Push(CLASS_NAME, METHOD);
                throw;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD, exception);
            }
            finally
            {
                // The same remove-then-add step as elsewhere, so each handler fires only once per
                // event.
                grdMain.SelectedRowsChanged -= grdMain_SelectedRowsChanged;
                bs.CurrentChanged -= bs_CurrentChanged;

                grdMain.SelectedRowsChanged += grdMain_SelectedRowsChanged;
                bs.CurrentChanged += bs_CurrentChanged;
            }
        }

        /// <summary>
        /// Search for batch record matching the specified search criteria.
        /// </summary>
        public void Search()
        {
            // Runs as one sequence: detach the handlers, unbind and empty the grid rows, build
            // filters for the current mode, call the service, then bind only if rows came back.
            // The `finally` block re-attaches the handlers on every exit path, including the early
            // returns for an invalid patient.
            string METHOD = "Search";
            try
            {
                // Detached first, so unbinding and clearing the rows does not run selection code
                // against rows that are being removed.
                grdMain.SelectedRowsChanged -= grdMain_SelectedRowsChanged;
                bs.CurrentChanged -= bs_CurrentChanged;
                
                // The binding source is cut loose before `gridRows` is cleared, so the grid never
                // shows the list while it is half emptied.
                bs.DataSource = null;
                gridRows.Clear();   //Wipe out Grid Rows

                if (currentPaymentMode == paymentModes.ThirdParty)
                {
                    #region Third Party SearchCriteria

                    int? PatientId;
                    decimal? maxBalance, minBalance;

                    // An empty or single-space entry means no patient filter. Text that matches no
                    // list item leaves `SelectedValue` null, so the user is warned and the search
                    // stops with the grid empty and unbound.
                    if (cboThirdPartyPatientSearch.Text != "" && cboThirdPartyPatientSearch.Text != " ")
                    {
                        if (cboThirdPartyPatientSearch.SelectedValue != null)    //Patient Id Exists.
                        {
                            PatientId = (int)(cboThirdPartyPatientSearch.SelectedValue);
                        }
                        else
                        {
                            PatientId = null;

                            MessageBox.Show("Please select a valid patient.", "Invalid Patient ID");
                            return;
                        }
                    }
                    else
                    {
                        PatientId = null;
                    }

                    if (ntxtThirdPartyMinBalance.Text != "" && ntxtThirdPartyMinBalance.Text != " ")
                    {
                        // Currency formatting is removed before `Convert.ToDecimal`. Text that
                        // still is not a number throws `FormatException`, which the general catch
                        // wraps.
                        minBalance = Convert.ToDecimal(Tortara.Framework.Common.CommonMethods.RemoveCurrencyFormating(ntxtThirdPartyMinBalance.Text));
                    }
                    else
                    {
                        // With no minimum typed and Include Paid unchecked, the minimum becomes
                        // 0.01, so only rows with a balance of at least one cent come back. With
                        // Include Paid checked, the minimum stays null and there is no lower
                        // bound.
                        if(chkIncludePaid.Checked == false)
                        {
                            minBalance = 0.01m;
                        }
                        else
                        {
                            minBalance = null;
                        }
                    }
                        

                    if (ntxtThirdPartyMaxBalance.Text != "" && ntxtThirdPartyMaxBalance.Text != " ")
                    {
                        maxBalance = Convert.ToDecimal(Tortara.Framework.Common.CommonMethods.RemoveCurrencyFormating(ntxtThirdPartyMaxBalance.Text));
                    }
                    else
                    {
                        maxBalance = null;
                    }
                    #endregion

                    var getBatchPaymentBalancesDTO = new GetBatchPaymentBalancesDTO
                    {
                        PatientId = PatientId,
                        MaxBalance = maxBalance,
                        MinBalance = minBalance
                    };

                    // `.Result` blocks the UI thread until the service answers. Running the async
                    // call through `Task.Run` keeps its continuations off the blocked UI context.
                    // A service failure surfaces as an `AggregateException`, which the general
                    // catch wraps.
                    var balanceRows = Task.Run(async () => await Tortara.Framework.WebAPI.Client.ServiceWrappers.BillingPaymentsServiceWrapper.GetBatchPaymentBalances(MainSDIForm.Server, getBatchPaymentBalancesDTO)).Result;
                    foreach (BatchPaymentRow row in balanceRows)
                    {
                        this.gridRows.Add(row);
                    }
                }
                else
                {
                    #region Claims/ServiceLines/835 SearchCriteria
                    int? ClaimId;
                    int? PatientId;
                    int? RenderingId;
                    int? PayerId;
                    int? BillableServiceId;
                    int? BatchId;
                    DateTime? ServiceMin;
                    DateTime? ServiceMax;

                    // `Convert.ToInt32` needs whole-number text here. Anything else throws
                    // `FormatException`, which becomes a `TortaraException` and aborts the search.
                    if (nTxtClaimIdSearch.Text != "")
                    {
                        ClaimId = Convert.ToInt32(nTxtClaimIdSearch.Text);
                    }
                    else
                    {
                        ClaimId = null;
                    }

                    // The same patient rule as the third party branch, applied to the claims
                    // patient combo.
                    if (cboClaimsPatientSearch.Text != "" && cboClaimsPatientSearch.Text != " ")
                    {
                        if (cboClaimsPatientSearch.SelectedValue != null)    //Patient Id Exists.
                        {
                            PatientId = (int)(cboClaimsPatientSearch.SelectedValue);
                        }
                        else
                        {
                            PatientId = null;

                            MessageBox.Show("Please select a valid patient.", "Invalid Patient ID");
                            return;
                        }
                    }
                    else
                    {
                        PatientId = null;
                    }

                    // The calendar reports "no date" as `DBNull.Value`, and that maps to an
                    // open-ended date range.
                    if (dteClaimsMinDate.BindableValue != DBNull.Value)
                    {
                        ServiceMin = this.dteClaimsMinDate.Value;
                    }
                    else
                    {
                        ServiceMin = null;
                    }

                    if (dteClaimsMaxDate.BindableValue != DBNull.Value)
                    {
                        ServiceMax = this.dteClaimsMaxDate.Value;
                    }
                    else
                    {
                        ServiceMax = null;
                    }

                    // Visible text is taken to mean a selected item, and the cast requires
                    // `SelectedValue` to hold an int.
                    if (cboClaimsRendering.Text.Trim().Length != 0)
                    {
                        RenderingId = (int)(cboClaimsRendering.SelectedValue);
                    }
                    else
                    {
                        RenderingId = null;
                    }

                    if (cboClaimsPayer.Text.Trim().Length != 0)
                    {
                        PayerId = (int)(cboClaimsPayer.SelectedValue);
                    }
                    else
                    {
                        PayerId = null;
                    }

                    // The service and batch filters need a real `SelectedValue` whose text is not
                    // blank. A combo showing text with no bound value gives null.
                    if (cboClaimsService.SelectedValue != null && cboClaimsService.SelectedValue.ToString().Trim().Length != 0) //combo has an asigned value
                    {
                        BillableServiceId = (int)(cboClaimsService.SelectedValue);
                    }
                    else
                    {
                        BillableServiceId = null;
                    }

                    if (cboBatchID.SelectedValue != null && cboBatchID.SelectedValue.ToString().Trim().Length != 0) //combo has an asigned value
                    {
                        BatchId = (int)(cboBatchID.SelectedValue);
                    }
                    else
                    {
                        BatchId = null;
                    }

                    // Read in every non-third-party mode, but sent to the service only in the
                    // service line and 835 request below.
                    bool UseBatchIDOnly = chkBatchOnly.Checked;
                    #endregion
                    if (currentPaymentMode == paymentModes.Claims)
                    {

                        // The claims request carries no batch id, batch-only flag or row
                        // threshold.
                        var getBatchPaymentDTO = new GetBatchPaymentDTO
                        {
                            IncludePaid = chkIncludePaid.Checked,
                            PatientId = PatientId,
                            RenderingProviderId = RenderingId,
                            PayerId = PayerId,
                            BillableServiceId = BillableServiceId,
                            ServiceFrom = ServiceMin,
                            ServiceTo = ServiceMax,
                            ClaimId = ClaimId
                        };
                        var claimRows = Task.Run(async () => await Tortara.Framework.WebAPI.Client.ServiceWrappers.BillingPaymentsServiceWrapper.GetBatchPaymentClaims(MainSDIForm.Server, getBatchPaymentDTO)).Result;
                        foreach (BatchPaymentRow row in claimRows)
                        {
                            gridRows.Add(row);
                        }

                        // Statuses are recomputed once after all claim rows are in the list.
                        this.UpdateStatusAllRows();

                    }
                    else
                    {
                        // The service line and 835 request adds the batch filter, the batch-only
                        // flag and the `ServiceLineRowByRowThresholdRows` preference as its
                        // row-by-row threshold.
                        var getBatchPaymentDTO = new GetBatchPaymentDTO
                        {
                            IncludePaid = chkIncludePaid.Checked,
                            PatientId = PatientId,
                            RenderingProviderId = RenderingId,
                            PayerId = PayerId,
                            BillableServiceId = BillableServiceId,
                            ServiceFrom = ServiceMin,
                            ServiceTo = ServiceMax,
                            ClaimId = ClaimId,
                            BatchId = BatchId,
                            UseBatchIDOnly = UseBatchIDOnly,
                            RowByRowThreshold = MainSDIForm.appObject.Preferences.GetIntPreference("ServiceLineRowByRowThresholdRows")
                        };

                        // One call returns the service lines, their events and whether the service
                        // chose row-by-row handling.
                        PaymentServiceLinesEventsDTO aPaymentServiceLinesEvents = Task.Run(async () => await Tortara.Framework.WebAPI.Client.ServiceWrappers.BillingPaymentsServiceWrapper.GetPaymentServiceLinesEvents(MainSDIForm.Server, getBatchPaymentDTO)).Result;

                        // `UsingRowByRow` and `serviceLineEvents` are kept in fields, so they
                        // outlive this search and are replaced by the next one.
                        UsingRowByRow = aPaymentServiceLinesEvents.UsingRowByRow;
                        List<PaymentServiceLine> serviceLines = aPaymentServiceLinesEvents.paymentServiceLines;
                        serviceLineEvents = aPaymentServiceLinesEvents.serviceLineEvents;

                        foreach (PaymentServiceLine serviceLine in serviceLines)
                        {
                            // Each service line is converted to a grid row by
                            // `fillBPRowFromPaymentSL` before it is added.
                            BatchPaymentRow row = fillBPRowFromPaymentSL(serviceLine);
                            gridRows.Add(row);
                        }

                        this.UpdateStatusAllRows();
                    }
                }

                // Rows are bound and the form moves to the ReadyToApply mode only when at least
                // one row came back. A search with no results leaves `bs` unbound and the mode
                // unchanged.
                if (this.gridRows.Count >= 1)
                {
                    bs.DataSource = this.gridRows;
                    this.SetOpMode(OpModes.ReadyToApply);
                }
            }
            catch (TortaraException tortaraException)
            {
                tortaraException.CallStack.Push(CLASS_NAME, METHOD);
                throw;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD, exception);
            }
            finally
            {
                // Runs after every outcome, including the early returns and exceptions, so the
                // grid is never left without its handlers.
                grdMain.SelectedRowsChanged -= grdMain_SelectedRowsChanged;
                bs.CurrentChanged -= bs_CurrentChanged;

                grdMain.SelectedRowsChanged += grdMain_SelectedRowsChanged;
                bs.CurrentChanged += bs_CurrentChanged;
            }
        }

        /// <summary>
        /// Removes every group template and then calls `UpdateGrouping`, so the grid is redrawn as
        /// a flat, ungrouped list.
        /// </summary>
        private void ResetGridGroupings()
        {
            string METHOD = "ResetGridGroupings";
            try
            {
                this.grdMain.GroupTemplates.Clear();
                this.grdMain.UpdateGrouping();
            }
            catch (TortaraException tortaraException)
            {
                tortaraException.CallStack.Push(CLASS_NAME, METHOD);
                throw;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD, exception);
            }
        }

        /// <summary>
        /// Decides whether the caller may go on, returning false only when saving fails with -1.
        /// Unsaved applied payments trigger a save prompt; answering No returns true and leaves
        /// `appliedPayments` as it is.
        /// </summary>
        private bool SaveCheck()
        {
            string METHOD = "SaveCheck";
            Int32 batchID = 0;
            try
            {
                // The `&&` short-circuits, so with an empty list the user is not prompted at all.
                if (this.appliedPayments.Count > 0 && MessageBox.Show("There are unsaved applied payments. Do you wish to save these payments?", "Batch Payments", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // A positive result is the new batch id and gets a confirmation message. A
                    // result of -1 means the underlying data changed elsewhere; 0 or any other
                    // value falls through without a message.
                    batchID = SaveData();
                    if (batchID > 0)
                    {
                        // The list is checked again after `SaveData` before the confirmation is
                        // shown.
                        if (this.appliedPayments.Count > 0)
                        {
                            MessageBox.Show("Applied payments have been saved as Batch ID: " + batchID, "Batch Payments", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        this.appliedPayments.Clear();
                        // After a save, any owned window is closed so it does not keep showing
                        // payments that were just cleared.
                        if (this.OwnedForm != null)
                        {

                            this.OwnedForm.Close();

                        }
                    }
                    else if (batchID == -1)
                    {
                        // On -1 the method returns early, so `appliedPayments` keeps its entries
                        // and the owned form stays open.
                        MessageBox.Show("Applied payments could not be saved. Changes to underlying data has been made on other screens or by other Users. Please refresh your search or reload your 835 transaction and start again.", "Batch Payments Not Saved", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }

                    // A result of 0 or any negative other than -1 also reaches this point, so the
                    // list is cleared and the owned form closed without a confirmation message.
                    this.appliedPayments.Clear();
                    if (this.OwnedForm != null)
                    {

                        this.OwnedForm.Close();

                    }
                }
                return true;
            }
            catch (TortaraException tortaraException)
            {
                tortaraException.CallStack.Push(CLASS_NAME, METHOD);
                throw;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD, exception);
            }
        }

        /// <summary>
        /// Resets the three search panels, treating each one differently. The claims panel resets
        /// everything except labels and the primary payer combo. The 835 panel resets only plain
        /// text boxes and calendars, and the third party panel resets every control except labels.
        /// </summary>
        private void ClearSearchCriteria()
        {
            string METHOD = "ClearSearchCriteria";
            try
            {
                foreach (Control aControl in panelClaimsSearch.Controls)
                {
                    // `GetType()` comparisons match the exact type only, so subclasses of the
                    // label or calendar controls are not caught here. The payer combo is skipped
                    // by its name.
                    if ((aControl.GetType() != typeof(NLabel)) && (aControl.Name.CompareTo("cboClaimsPayer") != 0)) //The exception is Primary Payer
                    {
                        aControl.ResetText();
                    }

                    // `ResetText` alone does not clear a calendar's bound value, so calendars also
                    // have `BindableValue` set to null.
                    if (aControl.GetType() == typeof(NJanusCalendar))
                    {
                        ((NJanusCalendar)aControl).BindableValue = null;
                    }
                }

                foreach (Control aControl in panel835Search.Controls)
                {
                    // In the 835 panel, only controls whose type is exactly `NSimpleTextBox` lose
                    // their text; combos and other inputs keep their values.
                    if (aControl.GetType() == typeof(NSimpleTextBox))
                    {
                        aControl.ResetText();
                    }

                    if (aControl.GetType() == typeof(NJanusCalendar))
                    {
                        ((NJanusCalendar)aControl).BindableValue = null;
                    }
                }
                foreach (Control aControl in panelThirdPartySearch.Controls)
                {
                    if (aControl.GetType() != typeof(NLabel))
                    {
                        aControl.ResetText();
                    }
                }
            }
            catch (TortaraException tortaraException)
            {
                tortaraException.CallStack.Push(CLASS_NAME, METHOD);
                throw;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD, exception);
            }
        }

        /// <summary>
        /// Undoes every applied payment. For each one it zeroes the payment, discount and transfer
        /// amounts on its grid row and removes that row's payment events of the listed type ids. It
        /// then empties the list and refreshes the grid and owned form. 835 modes look rows up by
        /// journal id, and service line mode by service line id.
        /// </summary>
        private void DeleteAllAppliedPayments()
        {
            string METHOD = "DeleteAllAppliedPayments";
            int count = 0;
            try
            {
                // The count is taken once before the loops, so the loops run over the list as it
                // was when the method started.
                count = this.appliedPayments.Count;

                if (currentPaymentMode == paymentModes.EightThreeFiveFile || currentPaymentMode == paymentModes.EightThreeFiveDB)
                {
                    for (int i = count - 1; i >= 0; i--)
                    {
                        Int32 ServiceLineJournalId = (Int32)this.appliedPayments[i].ServiceLineJournalId;

                        // Each statement looks the row up again through `GetServiceLineJournal`.
                        // If an applied payment has no matching row, an exception is thrown, which
                        // the general catch wraps.
                        gridRows.GetServiceLineJournal(ServiceLineJournalId).Payments = Decimal.Zero;
                        gridRows.GetServiceLineJournal(ServiceLineJournalId).Discounts = Decimal.Zero;
                        gridRows.GetServiceLineJournal(ServiceLineJournalId).Transfers = Decimal.Zero;
                        // `?.` skips removal when the row has no event list. Only events whose
                        // type id is 28, 29 or 30 are removed, and the rest stay.
                        gridRows.GetServiceLineJournal(ServiceLineJournalId).ServiceLineEvents?.RemoveAll(slEvent => slEvent.ServiceLineEventTypeId == 28);
                        gridRows.GetServiceLineJournal(ServiceLineJournalId).ServiceLineEvents?.RemoveAll(slEvent => slEvent.ServiceLineEventTypeId == 29);
                        gridRows.GetServiceLineJournal(ServiceLineJournalId).ServiceLineEvents?.RemoveAll(slEvent => slEvent.ServiceLineEventTypeId == 30);
                    }
                }
                else if (currentPaymentMode == paymentModes.ServiceLines)
                {
                    for (int i = count - 1; i >= 0; i--)
                    {
                        Int32 ServiceLineId = (Int32)this.appliedPayments[i].ServiceLineId;

                        gridRows.GetServiceLine(ServiceLineId).Payments = Decimal.Zero;
                        gridRows.GetServiceLine(ServiceLineId).Discounts = Decimal.Zero;
                        gridRows.GetServiceLine(ServiceLineId).Transfers = Decimal.Zero;
                        // Service line mode removes a wider set of event types: 6, 8, 10, 11, 28,
                        // 29 and 30.
                        gridRows.GetServiceLine(ServiceLineId).ServiceLineEvents?.RemoveAll(slEvent => slEvent.ServiceLineEventTypeId == 6);
                        gridRows.GetServiceLine(ServiceLineId).ServiceLineEvents?.RemoveAll(slEvent => slEvent.ServiceLineEventTypeId == 8);
                        gridRows.GetServiceLine(ServiceLineId).ServiceLineEvents?.RemoveAll(slEvent => slEvent.ServiceLineEventTypeId == 10);
                        gridRows.GetServiceLine(ServiceLineId).ServiceLineEvents?.RemoveAll(slEvent => slEvent.ServiceLineEventTypeId == 11);
                        gridRows.GetServiceLine(ServiceLineId).ServiceLineEvents?.RemoveAll(slEvent => slEvent.ServiceLineEventTypeId == 28);
                        gridRows.GetServiceLine(ServiceLineId).ServiceLineEvents?.RemoveAll(slEvent => slEvent.ServiceLineEventTypeId == 29);
                        gridRows.GetServiceLine(ServiceLineId).ServiceLineEvents?.RemoveAll(slEvent => slEvent.ServiceLineEventTypeId == 30);

                    }
                }

                // The list is cleared in every mode, including third party and claims, where no
                // grid row was changed above.
                this.appliedPayments.Clear();
                // `ResetBindings(false)` tells the grid to re-read the item values it shows,
                // without treating the list's schema as changed.
                bs.ResetBindings(false);
                // After the rollback, `UpdateOwnedForm` runs so the owned window can reflect the
                // emptied payment list.
                UpdateOwnedForm();
            }
            catch (TortaraException tortaraException)
            {
                tortaraException.CallStack.Push(CLASS_NAME, METHOD);
                throw;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD, exception);
            }
        }


        #endregion
    }
}
