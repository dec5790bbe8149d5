/*
 * Handles the batch payment screen's button, checkbox, date and amount field events, and builds
 * the service line events that payments applied to grid rows post. Most handlers share one error
 * pattern: a TortaraException gets this class and method pushed onto its call stack, any other
 * exception is wrapped in a new TortaraException, and the result goes to Error.Show, while
 * AddManualCodeEvents throws instead so its caller reports the failure. Batch-only mode switches
 * the search filters between the batch ID lookup and the claim search fields. Changing either
 * claims date reloads the payer combo for that range, which in turn reloads the services combo.
 * Applied payments become ServiceLineEvent objects on BatchPaymentRow.ServiceLineEvents, which are
 * merged with the searched history in serviceLineEvents before the service line activity window
 * opens, and UpdateOwnedForm pushes later code events to that window.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Janus.Windows.GridEX;

using Tortara.Framework.Common;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Controls;
using Tortara.Framework.WebAPI.Shared.Models;
using Tortara.Framework.WebAPI.Billing.Shared;
using Tortara.Framework.WebAPI.Billing.Shared.BatchPayments;
using Tortara.Framework.Common.Forms;
using Telerik.WinControls.UI;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.Core.Shared;
using Solsalio.Client;
using GemBox.Spreadsheet;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Telerik.WinControls.UI.Docking;

namespace Solsalio.Client
{
    public partial class BillingBatchPayments : MethCenteredSDIChildDoc, ISolsalioForm
    {
        #region Events
        private void btnTransactionInfoFile_Click(object sender, EventArgs e)
        {
            // The name is paired with CLASS_NAME in every error this handler reports, so it should
            // keep matching the method if the method is renamed.
            string METHOD_NAME = "btnTransactionInfoFile_Click";

            try
            {
                // btnTransactionInfoExists_Click makes the same call, so both buttons show the
                // same transaction info.
                showTransactionInfo();
            }
            catch (TortaraException ex)
            {
                // A TortaraException keeps its original error and gains this class and method on
                // its call stack; every other exception is wrapped in a new one, so Error.Show
                // always receives a TortaraException.
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            finally
            {
                // Restores the default cursor whether or not showTransactionInfo succeeded, so a
                // wait cursor it sets does not stay after an error.
                this.Cursor = Cursors.Default;
            }
        }
        private void btnTransactionInfoExists_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnTransactionInfoExists_Click";

            try
            {
                showTransactionInfo();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void SetBatchOnlyMode(bool IsBatchOnly)
        {
            string METHOD_NAME = "SetBatchOnlyMode";

            try
            {
                // Batch-only mode leaves only the batch ID combo and its lookup button usable and
                // locks every claim search filter; the else branch is its exact mirror.
                if (IsBatchOnly)
                {
                    cboBatchID.Enabled = true;
                    nTxtClaimIdSearch.Enabled = false;
                    cboClaimsPatientSearch.Enabled = false;
                    cboClaimsRendering.Enabled = false;
                    cboClaimsPayer.Enabled = false;
                    cboClaimsService.Enabled = false;
                    dteClaimsMinDate.Enabled = false;
                    dteClaimsMaxDate.Enabled = false;
                    // Paid claims are always included when searching by batch, and the include
                    // paid box is cleared again on leaving batch-only mode, so a manual choice
                    // there does not survive the switch.
                    chkIncludePaid.Checked = true;
                    // When called from chkBatchOnly_CheckedChanged the box already holds this
                    // value; the line also lets a direct call bring the checkbox in line with the
                    // mode.
                    chkBatchOnly.Checked = true;
                    btnFindBatchID.Enabled = true;
                }
                else
                {
                    cboBatchID.Enabled = false;
                    nTxtClaimIdSearch.Enabled = true;
                    cboClaimsPatientSearch.Enabled = true;
                    cboClaimsRendering.Enabled = true;
                    cboClaimsPayer.Enabled = true;
                    cboClaimsService.Enabled = true;
                    dteClaimsMinDate.Enabled = true;
                    dteClaimsMaxDate.Enabled = true;
                    chkIncludePaid.Checked = false;
                    chkBatchOnly.Checked = false;
                    btnFindBatchID.Enabled = false;
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }
        private void chkBatchOnly_CheckedChanged(object sender, EventArgs e)
        {
            string METHOD_NAME = "chkBatchOnly_CheckedChanged";

            try
            {
                // The checkbox state alone decides the mode, so toggling it repeatedly just flips
                // the filters back and forth.
                if (chkBatchOnly.Checked)
                {
                    SetBatchOnlyMode(true);
                }
                else
                {
                    SetBatchOnlyMode(false);
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }

        }

        private void btnFindBatchID_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnFindBatchID_Click";

            try
            {
                // Passes the main form and this screen to the batch selection dialog, giving the
                // dialog a reference back to this screen.
                MainSDIForm.ShowDialogDoc("Solsalio.Client.BatchSelection", "Batch ID Selection", 245, false, 0, 0, new object[] { MainSDIForm, this });
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        private void AddManualCodeEvents(BatchPayment payment, BatchPaymentRow affectedGridRow)
        {
            string METHOD_NAME = "AddManualCodeEvents";

            try
            {
                // The payment event is always added; each code event below is added only when its
                // control holds a choice, so one call adds between one and four events.
                ServiceLineEvent servLineEvent = CreateServiceLineEvent(affectedGridRow, payment, 6, "", "", false);

                // The row's list stays null until its first event, so it is created on demand.
                if (affectedGridRow.ServiceLineEvents == null)
                {
                    affectedGridRow.ServiceLineEvents = new List<ServiceLineEvent>();
                }

                affectedGridRow.ServiceLineEvents.Add(servLineEvent);

                // Add the group code event if we selected one.
                if (cboGroupCode.SelectedIndex != 0)
                {
                    // Index 0 of the group code combo counts as no choice and adds nothing; the
                    // reason code combo below follows the same rule.
                    servLineEvent = CreateServiceLineEvent(affectedGridRow, payment, 8, "", "", false);

                    if (affectedGridRow.ServiceLineEvents == null)
                    {
                        affectedGridRow.ServiceLineEvents = new List<ServiceLineEvent>();
                    }

                    affectedGridRow.ServiceLineEvents.Add(servLineEvent);

                    // The open activity window is refreshed after each code event, but not after a
                    // payment event that has no code events with it.
                    UpdateOwnedForm();
                }

                // Add the reason code event if we selected one.
                if (cboReasonCode.SelectedIndex != 0)
                {
                    servLineEvent = CreateServiceLineEvent(affectedGridRow, payment, 10, "", "", false);

                    if (affectedGridRow.ServiceLineEvents == null)
                    {
                        affectedGridRow.ServiceLineEvents = new List<ServiceLineEvent>();
                    }

                    affectedGridRow.ServiceLineEvents.Add(servLineEvent);

                    UpdateOwnedForm();
                }

                // Add the remarks code event if we have text in the text box
                if (txtRemarksCode.Text.Length != 0)
                {
                    // The remarks code is free text, so any non-empty text, even a single space,
                    // adds an event.
                    servLineEvent = CreateServiceLineEvent(affectedGridRow, payment, 11, "", "", false);

                    if (affectedGridRow.ServiceLineEvents == null)
                    {
                        affectedGridRow.ServiceLineEvents = new List<ServiceLineEvent>();
                    }

                    affectedGridRow.ServiceLineEvents.Add(servLineEvent);

                    UpdateOwnedForm();
                }
            }
            catch (TortaraException ex)
            {
                // Unlike the handlers, this method throws failures to its caller after adding
                // itself to the call stack, so the caller's own handler reports them.
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }

        }

        private void dteClaimsMinDate_ValueChanged(object sender, EventArgs e)
        {
            string METHOD_NAME = "dteClaimsMinDate_ValueChanged";

            try
            {
                // The payer list depends on the claims date range, so a change at either end
                // reloads it.
                RefreshPayerCombo();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        private void dteClaimsMaxDate_ValueChanged(object sender, EventArgs e)
        {
            string METHOD_NAME = "dteClaimsMaxDate_ValueChanged";

            try
            {
                RefreshPayerCombo();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        private void RefreshPayerCombo()
        {
            string METHOD_NAME = "RefreshPayerCombo";

            try
            {
                var comboParams = new List<object>();
                // Zero stands for no payer when the combo's value is DBNull.
                int SelectedPayer = 0;
                if (cboClaimsPayer.SelectedValue != DBNull.Value)
                {
                    SelectedPayer = Convert.ToInt32(cboClaimsPayer.SelectedValue);
                }
                // first param is start date
                comboParams.Add(this.dteClaimsMinDate.Value);
                // last param is end date
                comboParams.Add(this.dteClaimsMaxDate.Value);

                // The handler is detached while the combo is refilled and reset, so these
                // programmatic changes do not trigger it; it is reattached before the final
                // selection, so that selection does.
                cboClaimsPayer.SelectedIndexChanged -= cboClaimsPayer_SelectedIndexChanged;
                // Fills the combo from the stored procedure, with the two dates as its parameters,
                // showing description and keeping id as the value.
                Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(cboClaimsPayer, MainSDIForm.Server, "batch_payments_payer_combo_box_retrieve_p", "description", "id", false, true, true, comboParams.ToArray());
                // Clears the selection before the services combo is enabled and reloaded against
                // it.
                cboClaimsPayer.SelectedIndex = -1;
                EnableClaimsServicesCombo();
                LoadClaimsServicesCombo();
                cboClaimsPayer.SelectedIndexChanged += cboClaimsPayer_SelectedIndexChanged;
                // If the saved payer was 12 and the combo now reports a different value, 12 is
                // selected again and cboClaimsPayer_SelectedIndexChanged runs; when the values
                // match, as when no payer was chosen and the unselected combo converts to 0, the
                // first entry is selected instead.
                if (Convert.ToInt32(cboClaimsPayer.SelectedValue) != SelectedPayer)
                {
                    cboClaimsPayer.SelectedValue = SelectedPayer;
                } else
                {
                    cboClaimsPayer.SelectedIndex = 0;
                }
                

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        private void ntxtDiscount_Leave(object sender, EventArgs e)
        {
            string METHOD_NAME = "ntxtDiscount_Leave";

            try
            {
                // ValidateCurrency's returned text replaces what was typed when focus leaves the
                // field; only the general catch is present, so even a TortaraException is wrapped
                // before it is shown.
                this.ntxtDiscount.Text = ValidateCurrency(this.ntxtDiscount.Text);
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }
        private void ntxtTransfer_Leave(object sender, EventArgs e)
        {
            string METHOD_NAME = "ntxtTransfer_Leave";

            try
            {
                // The transfer amount gets the same normalization as the discount.
                this.ntxtTransfer.Text = ValidateCurrency(this.ntxtTransfer.Text);
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }
        /// <summary>
        /// Removes every payment applied in this batch and shows the totals again.
        /// </summary>
        private void btnCancelAll_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnCancelAll_Click";

            try
            {
                // Deletion runs first so UpdateTotals works from what remains; if deletion throws,
                // the totals are not refreshed.
                DeleteAllAppliedPayments();
                UpdateTotals();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Opens the service line activity window for the current row, as the claims journal does;
        /// once open, row changes feed it through UpdateOwnedForm.
        /// </summary>
        private void btnGridDetails_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnGridDetails_Click";

            try
            {
                // With no current row there is nothing to show, so the click is ignored.
                if (bs.Current == null)
                {
                    return;
                }

                // Merging the searched history first means a row with no payments posted in this
                // batch can still open the window if the search returned events for its journal.
                AddServiceLineEventsToCurrentRow();
                BatchPaymentRow batchPaymentRow = (BatchPaymentRow)bs.Current;
                if (batchPaymentRow.ServiceLineEvents != null)
                {
                    // Only one activity window is opened; while OwnedForm is set, further clicks
                    // do nothing here.
                    if (OwnedForm == null)
                    {
                        // The window receives this screen, the row's claim ID and the row itself.
                        OwnedForm = MainSDIForm.ShowOwnedFormDoc("Solsalio.Client.BillingServiceLineActivity",
                            "Billing Service Line Activity - (Parent Tab: Batch Payments)", 182, false, 800, 900,
                            new object[] { this, batchPaymentRow.ClaimId, batchPaymentRow });
                    }
                }
                else
                {
                    // Reached only when the row has no event list of its own and the search
                    // returned no events for its service line journal.
                    MessageBox.Show("No Service Line Activity for this Service Line is currently supported.", "No Supported Service Line Activity", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Builds the service line event a payment applied to a grid row posts: its type, the row's
        /// claim and service line, the batch and check, the amount the type moves, and for a code
        /// event its code. Manual entry posts the payment (6) and its group, reason and remark
        /// codes (8, 10, 11) from the payment; an 835 posts its codes (28 to 30) from the row.
        /// </summary>
        private ServiceLineEvent CreateServiceLineEvent(BatchPaymentRow batchPaymentRow, BatchPayment payment, int serviceLineEventTypeId, string gridDesc, string detailsDesc, bool fromRemittance)
        {
            ServiceLineEvent slEvent = new ServiceLineEvent();

            slEvent.ClaimNaturalId = batchPaymentRow.ClaimId;
            slEvent.ServiceLineNaturalId = batchPaymentRow.ServiceLineId;
            slEvent.ServiceLineJournalId = batchPaymentRow.ServiceLineJournalId;
            slEvent.ServiceLineEventTypeId = serviceLineEventTypeId;
            // EntryDate records when the event was built, while EventDate uses the payment's
            // effective date and falls back to now when that date is null.
            slEvent.EntryDate = DateTime.Now;
            slEvent.EffectiveDate = payment.EffectiveDate;
            slEvent.EventDate = payment.EffectiveDate ?? DateTime.Now;
            slEvent.BatchNumber = payment.BatchNumber;
            // Check number and amount are stored as text; Convert.ToString turns a null value into
            // an empty string.
            slEvent.BatchCheckNumber = Convert.ToString(payment.CheckNumber);
            slEvent.BatchCheckAmount = Convert.ToString(payment.CheckAmount);
            slEvent.CommentText = payment.Comment;
            // The caller supplies both descriptions; AddManualCodeEvents passes empty strings.
            slEvent.GridDesc = gridDesc;
            slEvent.DetailsDesc = detailsDesc;

            // Each amount type copies its matching payment field into
            // PaymentAdjustmentTransferAmount, each code type sets BillingEDICode instead, and any
            // other type leaves both fields unset.
            if (serviceLineEventTypeId == (int)ServiceLineEvent.ServiceLineEventType.Payment)
            {
                slEvent.PaymentAdjustmentTransferAmount = payment.Payment.ToString();
            }
            else if (serviceLineEventTypeId == (int)ServiceLineEvent.ServiceLineEventType.Discount)
            {
                slEvent.PaymentAdjustmentTransferAmount = payment.Discount.ToString();
            }
            else if (serviceLineEventTypeId == (int)ServiceLineEvent.ServiceLineEventType.Transfer)
            {
                slEvent.PaymentAdjustmentTransferAmount = payment.Transfer.ToString();
            }
            else if (serviceLineEventTypeId == 8 || serviceLineEventTypeId == (int)ServiceLineEvent.ServiceLineEventType.AdjustmentGroupCode)
            {
                // Each code type matches either its literal manual ID or its enum member;
                // fromRemittance takes the row's code text, otherwise the payment's ID is
                // converted to text, so a manual reason code event with ReasonCodeId 45 gets
                // BillingEDICode "45".
                slEvent.BillingEDICode = fromRemittance ? batchPaymentRow.GroupCode : Convert.ToString(payment.GroupCodeId);
            }
            else if (serviceLineEventTypeId == 10 || serviceLineEventTypeId == (int)ServiceLineEvent.ServiceLineEventType.AdjustmentReasonCode)
            {
                slEvent.BillingEDICode = fromRemittance ? batchPaymentRow.ReasonCode : Convert.ToString(payment.ReasonCodeId);
            }
            else if (serviceLineEventTypeId == 11 || serviceLineEventTypeId == (int)ServiceLineEvent.ServiceLineEventType.RemarkCode)
            {
                // The remarks code is already text on both the row and the payment, so it is
                // copied without conversion.
                slEvent.BillingEDICode = fromRemittance ? batchPaymentRow.RemarksCode : payment.RemarksCode;
            }

            return slEvent;
        }

        /// <summary>
        /// Adds to the current row the service line events the search brought back for its service
        /// line journal, keeping the events already on the row (those posted in this batch).
        /// </summary>
        private void AddServiceLineEventsToCurrentRow()
        {
            BatchPaymentRow batchPaymentRow = bs.Current as BatchPaymentRow;
            // There is nothing to merge without a current row or before a search has filled
            // serviceLineEvents.
            if (batchPaymentRow == null || serviceLineEvents == null)
            {
                return;
            }

            foreach (ServiceLineEvent slEvent in serviceLineEvents)
            {
                // Events are matched to the row by service line journal ID, not by claim or
                // service line ID.
                if (slEvent.ServiceLineJournalId == batchPaymentRow.ServiceLineJournalId)
                {
                    if (batchPaymentRow.ServiceLineEvents == null)
                    {
                        batchPaymentRow.ServiceLineEvents = new List<ServiceLineEvent>();
                    }
                    // Contains stops a repeated click from adding the same history objects a
                    // second time.
                    if (!batchPaymentRow.ServiceLineEvents.Contains(slEvent))
                    {
                        batchPaymentRow.ServiceLineEvents.Add(slEvent);
                    }
                }
            }
        }
        /// <summary>
        /// Same normalization as the discount field, applied to the payment amount.
        /// </summary>
        private void ntxtPayment_Leave(object sender, EventArgs e)
        {
            string METHOD_NAME = "ntxtPayment_Leave";

            try
            {
                this.ntxtPayment.Text = ValidateCurrency(this.ntxtPayment.Text);
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }
        /// <summary>
        /// Same normalization as the discount field, applied to the check amount.
        /// </summary>
        private void ntxtCheckAmountPayment_Leave(object sender, EventArgs e)
        {
            string METHOD_NAME = "ntxtCheckAmountPayment_Leave";

            try
            {
                // If ValidateCurrency fails, the error is shown and the typed text stays as it
                // was.
                this.ntxtCheckAmountPayment.Text = ValidateCurrency(this.ntxtCheckAmountPayment.Text);
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }
        #endregion
    }
}
